/*
 * Serves dashboard pages and one JSON feed for a monthly employee chart. Every action shares the
 * per-controller FSDEntities context. Most actions just return their view. LocalDashboard fills
 * ViewBag from a stored procedure, and DailyOPS turns stored-procedure rows into column arrays for
 * the client.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using DalvaLio.Models;
using GASDatabase.Database;
using System.Data;

namespace DalvaLio.Controllers
{
    public class DashboardController : Controller
    {
        /// <summary>
        /// MVC builds a controller per request, so all queries within one request share this
        /// context.
        /// </summary>
        FSDEntities db = new FSDEntities();

        #region DashoardMVC
        // GET: Dashboard
        public ActionResult LocalDashboard()
        {
            // Each stored-procedure row becomes a view model, and null counts become 0 so the view
            // can print them. TotalApplicants and the two PPE kit counts pass through as returned.
            List<LocalDashboardVM> LocalData = db.SP_Local_Dashboard().Select(cm => new LocalDashboardVM
            {
                TotalApplicants = cm.TotalApplicants,
                TotalPendingLocalApplicants = cm.TotalPendingLocalApplicants == null ? 0 : cm.TotalPendingLocalApplicants,
                TotalSelectedLocalApplicants = cm.TotalSelectedLocalApplicants == null ? 0 : cm.TotalSelectedLocalApplicants,
                PendingInterviews = cm.PendingInterviews == null ? 0 : cm.PendingInterviews,
                SelectedInterviews = cm.SelectedInterviews == null ? 0 : cm.SelectedInterviews,
                SelectSaftyorientation = cm.SelectSaftyorientation == null ? 0 : cm.SelectSaftyorientation,
                PendingSaftyorientation = cm.PendingSaftyorientation == null ? 0 : cm.PendingSaftyorientation,
                PendingPlantID = cm.PendingPlantID == null ? 0 : cm.PendingPlantID,
                SelectPlantID = cm.SelectPlantID==null?0: cm.SelectPlantID,
                AssignedPPEKit = cm.AssignedPPEKit,
                ReturnPPEKit = cm.ReturnPPEKit
            }
            ).ToList();

            // The view reads the list from ViewBag.LocalDashboardData, not from its model, so that
            // key must match the one the view uses.
            ViewBag.LocalDashboardData = LocalData;
            return View();
        }

        public ActionResult OverseasDashboard()
        {
            return View();
        }

        public ActionResult HRDashboard()
        {
            return View();
        }

        //project dashboard

        public ActionResult ProjectDashboard()
        {
            return View();
        }

        public ActionResult OperationDashboard()
        {
            return View();
        }

        public ActionResult SiteCoOrdinatorDashboard()
        {
            return View();
        }

        public ActionResult TransportationDashboard()
        {
            return View();
        }

        public ActionResult AdminDashboard()
        {
            return View();
        }

        public ActionResult Dashboard()
        {
            return View();
        }

        #endregion



        #region DashboardJson

        // daily employee counts for a month

        public ActionResult DailyOPS(ChartViewModel model)
        {
            List<object> Items = new List<object>();
            Items.Clear();

            #region select by below condition
            try
            {
                // Loads one row per day for the requested MONTH and YEAR; only those two fields of
                // the bound model are read here.
                var data = db.SP_MonthEmployee(model.MONTH, model.YEAR).Select(gr => new ChartViewModel
                {
                    Day = gr.Day,
                    TotalEmployee = gr.TotalEmployee,
                    LocalEmployee = gr.LocalEmployee,
                    OverseasEmployee = gr.OverseasEmployee
                }).ToList();

                // The DataTable fixes the column order Day, Total, Local, Overseas, which sets the
                // order of the arrays built below.
                using (DataTable dt = new DataTable())
                {
                    dt.Columns.Add("Day", Type.GetType("System.Int32"));
                    dt.Columns.Add("Total", Type.GetType("System.Int32"));
                    dt.Columns.Add("Local", Type.GetType("System.Int32"));
                    dt.Columns.Add("Overseas", Type.GetType("System.Int32"));
                    dt.Clear();

                    foreach (var item in data)
                    {
                        DataRow dr = dt.NewRow();
                        dr["Day"] = item.Day;
                        dr["Total"] = item.TotalEmployee;
                        dr["Local"] = item.LocalEmployee;
                        dr["Overseas"] = item.OverseasEmployee;
                        dt.Rows.Add(dr);
                    }

                    // Transposes rows into one list per column, in the order the columns were
                    // added. For days 1 and 2 with totals 10 and 12, locals 6 and 7 and overseas 4
                    // and 5, Items becomes [[1,2],[10,12],[6,7],[4,5]]. With no rows it is four
                    // empty lists.
                    foreach (DataColumn dc in dt.Columns)
                    {
                        List<object> datalist = new List<object>();
                        datalist.Clear();
                        datalist = dt.Rows.Cast<DataRow>().Select(drr => drr[dc.ColumnName]).ToList();
                        Items.Add(datalist);
                    }
                }

                // AllowGet lets the chart fetch this data with a GET request.
                return Json(Items, JsonRequestBehavior.AllowGet);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            #endregion
        }

        #endregion
    }
}
