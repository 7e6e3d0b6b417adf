/*
 * Serves the home page and a chart-data endpoint. DailyOPS reads the daily employee totals of one
 * month from a stored procedure. It copies them into a four-column table and returns them as JSON,
 * one array per column rather than one per day.
 */
using DalvaLio.Models;
using GASDatabase.Database;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace DalvaLio.Controllers
{
    public class HomeController : Controller
    {
        GASDatabase.Database.FSDEntities db = new GASDatabase.Database.FSDEntities();
        public ActionResult Index()
        {
            return View();
        }

        #region Total Employee Detais By Date

        public ActionResult DailyOPS(ChartViewModel model)
        {
            System.Collections.Generic.List<object> iData = new System.Collections.Generic.List<object>();
            iData.Clear();

            try
            {

                //Reading the employee totals of the month
                List<ChartViewModel> cList = db.SP_MonthEmployee(model.MONTH, model.YEAR).Select(gr => new ChartViewModel
                {
                    Day = gr.Day,
                    TotalEmployee = gr.TotalEmployee,
                    LocalEmployee = gr.LocalEmployee,
                    OverseasEmployee = gr.OverseasEmployee

                }).ToList();

                // The table holds four integer columns in a fixed order, Day, Total, Local and
                // Overseas, and that order becomes the order of the arrays in the JSON.
                using (DataTable dt = new DataTable())
                {
                    dt.Columns.Add("Day", Type.GetType("System.Int32"));
                    dt.Columns.Add("Total", Type.GetType("System.Int32"));
                    dt.Columns.Add("Local", Type.GetType("System.Int32"));
                    dt.Columns.Add("Overseas", Type.GetType("System.Int32"));
                    dt.Clear();

                    foreach (var row in cList)
                    {
                        DataRow dr = dt.NewRow();
                        dr["Day"] = row.Day;
                        dr["Total"] = row.TotalEmployee;
                        dr["Local"] = row.LocalEmployee;
                        dr["Overseas"] = row.OverseasEmployee;

                        dt.Rows.Add(dr);
                    }

                    // Each column becomes one list of its values across all rows. Rows (1,10,6,4)
                    // and (2,12,7,5) give [[1,2],[10,12],[6,7],[4,5]]. A month with no rows gives
                    // four empty lists.
                    foreach (DataColumn dc in dt.Columns)
                    {

                        System.Collections.Generic.List<object> iColData = new System.Collections.Generic.List<object>();
                        iColData.Clear();
                        iColData = dt.Rows.Cast<DataRow>().Select(drr => drr[dc.ColumnName]).ToList();
                        iData.Add(iColData);

                    }
                }

                // AllowGet lets a plain GET request receive the JSON.
                return Json(iData, JsonRequestBehavior.AllowGet);

            }
            catch (Exception e)
            {
                throw e;
            }


        }

        #endregion Total Employee Detais By Date

    }
}
