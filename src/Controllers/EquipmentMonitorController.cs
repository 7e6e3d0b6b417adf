/*
 * An MVC controller that builds a list of equipment rows in session state, one posted row per
 * request, and then saves a master record with its detail rows to the database. Index clears the
 * session list and fills the dropdowns. AddEuipmentDetail looks up names, appends a row keyed by
 * Count and returns the "_AddEquipment" partial with the whole list, and DeleteRow removes rows by
 * that key. SaveEquipment writes the master fields and detail rows taken from the post, not from
 * the session, inside one transaction. Two read actions load saved records from database views for
 * display.
 */
using DalvaLio.Models;
using GASDatabase.Database;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Web.UI;

namespace DalvaLio.Controllers
{
    public class EquipmentMonitorController : Controller
    {
        /// <summary>
        /// One context per controller instance, shared by every query and save in the actions
        /// below.
        /// </summary>
        FSDEntities db = new FSDEntities();

        /// <summary>
        /// Accepts only the exact form "MM/dd/yyyy" with US culture, so month comes first and each
        /// part needs its full digits. A one-digit month or day, or dashes, throws FormatException,
        /// and a null string throws ArgumentNullException; the catch rethrows either.
        /// </summary>
        public static DateTime ParseDateTime(string ParseDate)
        {
            try
            {
                // This changes the culture of the current thread for the rest of its work, not
                // only for this parse; the parse below passes its own culture anyway.
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en");
                System.Globalization.CultureInfo provider = new System.Globalization.CultureInfo("en-US");
                System.DateTime dateTime = DateTime.ParseExact(ParseDate, "MM/dd/yyyy", System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
                provider.DateTimeFormat.Calendar = new System.Globalization.GregorianCalendar();
                return dateTime;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// Starts a fresh entry form; each ViewBag key holds a dropdown list for the view.
        /// </summary>
        public ActionResult Index()
        {
            ViewBag.ID = CommonMethods.GetCustomerListDDL();
            ViewBag.EquipmentID = CommonMethods.GetEuipmentListDDL();
            ViewBag.EquipmentTypeID = CommonMethods.GetEuipmentTypeListDDL();
            ViewBag.PayTypeID = CommonMethods.GetPaytypeListDDL();
            // Clearing the list sends the next AddEuipmentDetail call into its first-row branch,
            // so rows from an earlier form are dropped.
            Session["Equipment_list"] = null;
            return View();
        }
        /// <summary>
        /// Builds one row from the posted fields plus looked-up names, adds it to the session list
        /// and returns every row so far.
        /// </summary>
        public ActionResult AddEuipmentDetail(EquipmentMonitorDetailVM model)
        {
            // The `as` cast yields null when nothing is stored yet or after Index cleared the
            // list.
            var datalist = Session["Equipment_list"] as List<EquipmentMonitorDetailVM>;

            // FirstOrDefault gives null when no equipment has this ID or its type row is missing,
            // and the copies from equipmentvm below then throw NullReferenceException.
            var equipmentvm = (from c in db.Equipments
                               join et in db.EquipmentTypes on c.EquipmentTypeID equals et.EquipmentTypeID
                               where c.EquipmentID == model.EquipmentID
                               select new EquipmentVM
                               {
                                   EquipmentTypeName = et.EquipmentTypeName,
                                   EquipmentName = c.EquipmentName,
                                   Capcity = c.Capcity,
                                   EquipmentDetail = c.EquipmentDetail,
                               }).FirstOrDefault();

            // When no pay type matches, the name is null and the row keeps that null name.
            var paytype = (from c in db.PayTypes
                           where c.PayTypeID == model.PayTypeID
                           select c.PayTypeName).FirstOrDefault();

            List<EquipmentMonitorDetailVM> vm = new List<EquipmentMonitorDetailVM>();
            int count = 0;
            // First-row branch: a new list goes into session and the row's Count starts at 1.
            if (datalist == null)
            {
                EquipmentMonitorDetailVM euipmentmonitor = new EquipmentMonitorDetailVM();
                euipmentmonitor.EquipmentID = model.EquipmentID;
                euipmentmonitor.EuipmentOwner = model.EuipmentOwner;
                // Owner codes 1 and 2 map to labels; any other value leaves the label unset.
                if (model.EuipmentOwner == 1)
                {
                    euipmentmonitor.EuipmentOwnerType = "Zenbrook-Own";
                }
                else if (model.EuipmentOwner == 2)
                {
                    euipmentmonitor.EuipmentOwnerType = "Supplier";
                }

                euipmentmonitor.EquipmentName = equipmentvm.EquipmentName;
                euipmentmonitor.EquipmentTypeName = equipmentvm.EquipmentTypeName;
                euipmentmonitor.Capcity = equipmentvm.Capcity;
                euipmentmonitor.EquipmentDetail = equipmentvm.EquipmentDetail;

                euipmentmonitor.PayTypeID = model.PayTypeID;
                euipmentmonitor.PayTypeName = paytype;

                euipmentmonitor.Rate = model.Rate;
                euipmentmonitor.IsOperator = model.IsOperator;
                euipmentmonitor.Quantity = model.Quantity;
                euipmentmonitor.Count = 1;

                // The operator rate is copied only when IsOperator is true; otherwise the row
                // keeps the default value.
                if (euipmentmonitor.IsOperator == true)
                {
                    euipmentmonitor.OpeatorRate = model.OpeatorRate;
                }

                vm.Add(euipmentmonitor);
                // Session holds vm itself, while datalist becomes a copy made by ToList; both hold
                // the same row object.
                Session["Equipment_list"] = vm;
                datalist = vm.ToList();
            }
            else
            {
                // Second and later rows: for example, rows with Counts 1, 2 and 4 give the new row
                // 5, and a list emptied by DeleteRow gives 0 + 1 = 1 through DefaultIfEmpty.
                EquipmentMonitorDetailVM euipmentmonitor = new EquipmentMonitorDetailVM();
                euipmentmonitor.EquipmentID = model.EquipmentID;
                euipmentmonitor.EuipmentOwner = model.EuipmentOwner;
                if (model.EuipmentOwner == 1)
                {
                    euipmentmonitor.EuipmentOwnerType = "Zenbrook-Own";
                }
                else if (model.EuipmentOwner == 2)
                {
                    euipmentmonitor.EuipmentOwnerType = "Supplier";
                }

                euipmentmonitor.EquipmentName = equipmentvm.EquipmentName;
                euipmentmonitor.EquipmentTypeName = equipmentvm.EquipmentTypeName;
                euipmentmonitor.Capcity = equipmentvm.Capcity;
                euipmentmonitor.EquipmentDetail = equipmentvm.EquipmentDetail;

                euipmentmonitor.PayTypeID = model.PayTypeID;
                euipmentmonitor.PayTypeName = paytype;

                euipmentmonitor.Rate = model.Rate;
                euipmentmonitor.IsOperator = model.IsOperator;
                euipmentmonitor.Quantity = model.Quantity;
                if (euipmentmonitor.IsOperator == true)
                {
                    euipmentmonitor.OpeatorRate = model.OpeatorRate;
                }

                // One more than the highest Count in the list, so each row has its own for DeleteRow.
                euipmentmonitor.Count = datalist.Select(x => x.Count).DefaultIfEmpty(count).Max() + 1;
                // datalist is the same object stored in session, so adding to it updates the
                // session list without storing it again.
                datalist.Add(euipmentmonitor);
            }

            // Only the equipment dropdowns are refilled for the partial; the customer and pay-type
            // lists are not.
            ViewBag.EquipmentID = CommonMethods.GetEuipmentListDDL();
            ViewBag.EquipmentTypeID = CommonMethods.GetEuipmentTypeListDDL();

            // The partial gets a new list holding every row so far, not only the added one.
            return PartialView("_AddEquipment", datalist.ToList());
        }

        /// <summary>
        /// Removes every session row whose Count matches and answers "Delete" even when nothing
        /// matched. When no list is in session, RemoveAll throws NullReferenceException. AllowGet
        /// lets a GET request receive the JSON.
        /// </summary>
        public ActionResult DeleteRow(int Count)
        {
            var datalist = Session["Equipment_list"] as List<EquipmentMonitorDetailVM>;
            int removecount = datalist.RemoveAll(x => x.Count == Count);
            return Json("Delete", JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Inserts the master row first so its generated key can be set on each detail row. Status
        /// is set to 1 on creation, and the dates are taken as bound in model2.
        /// </summary>
        [HttpPost]
        public ActionResult SaveEquipment(List<EquipmentMonitorDetailVM> model, EquipmentMonitorMasterVM model2)
        {
            try
            {
                // The transaction spans every SaveChanges below; if one throws, leaving the using
                // block disposes the uncommitted transaction and rolls back all writes.
                using (var transaction = db.Database.BeginTransaction())
                {
                    EquipmentMonitorMaster emm = new EquipmentMonitorMaster
                    {
                        ProjectName = model2.ProjectName,
                        ClientID = model2.ClientID,
                        Equip_StartDate = model2.Equip_StartDate,
                        Equip_EndDate = model2.Equip_EndDate,
                        Location = model2.Location,
                        Status = 1,
                        CreatedBy = CommonMethods.CurrentUserID,
                        CreatedDate = System.DateTime.Now

                    };
                    db.EquipmentMonitorMasters.Add(emm);
                    db.SaveChanges();

                    // The new ID is read back from emm, which SaveChanges has given the new row's key.
                    int EUID = emm.EquipmentMonitorID;

                    if (EUID.ToString() != null)
                    {
                        // A null detail list from model binding throws here, and the transaction then
                        // keeps the master row from being committed without details.
                        foreach (var item in model)
                        {
                            EquipmentMonitorDetail emd = new EquipmentMonitorDetail
                            {
                                EquipmentMonitorID = EUID,
                                EuipmentOwner = item.EuipmentOwner,
                                EquipmentID = item.EquipmentID,
                                Quantity = item.Quantity,
                                PayTypeID = item.PayTypeID,
                                Rate = item.Rate,
                                IsOperator = item.IsOperator,
                                OpeatorRate = item.OpeatorRate,
                                CreatedBy = CommonMethods.CurrentUserID,
                                CreatedDate = System.DateTime.Now
                            };

                            db.EquipmentMonitorDetails.Add(emd);
                            // Each detail row is saved on its own, but within the transaction: a failure
                            // part way commits neither the master row nor the earlier details.
                            db.SaveChanges();
                        }
                    }
                    // Commit runs only after every detail row has been saved, and the "Insert"
                    // reply follows it.
                    transaction.Commit();
                }

                return Json("Insert", JsonRequestBehavior.AllowGet);
            }
            catch (Exception Ex)
            {
                throw Ex;
            }

        }

        /// <summary>
        /// Loads every saved master record from the view with no filter or paging and passes the
        /// list to the view through ViewBag. The view's date columns go into Equip_StartDates and
        /// Equip_EndDates, not the Equip_StartDate fields that SaveEquipment reads.
        /// </summary>
        public ActionResult ViewEqipmentDetails()
        {
            var EqipmentsList = (from pm in db.VW_EquipmentProjetsData
                                 select new EquipmentMonitorMasterVM
                                 {
                                     EquipmentMonitorID = pm.EquipmentMonitorID,
                                     ClientName = pm.ClientName,
                                     ProjectName = pm.ProjectName,
                                     Equip_StartDates = pm.Equip_StartDate,
                                     Equip_EndDates = pm.Equip_EndDate,
                                     Location = pm.Location,
                                     Status = pm.Status,
                                 }).ToList();

            ViewBag.EqipmentsList = EqipmentsList.ToList();

            return View();
        }

        /// <summary>
        /// Reads one record's header and detail rows from two views filtered by the same ID. An
        /// unknown ID gives two empty lists rather than an error, and the header stays a list even
        /// though at most one record is expected.
        /// </summary>
        public ActionResult ViewEquipmentMonitorData(int EquipmentMonitorID)
        {
            var EquipmentMonitorInformation = (from pm in db.VW_EquipmentProjetsData
                                               where pm.EquipmentMonitorID == EquipmentMonitorID
                                               select new EquipmentMonitorMasterVM
                                               {
                                                   EquipmentMonitorID = pm.EquipmentMonitorID,
                                                   ClientName = pm.ClientName,
                                                   ProjectName = pm.ProjectName,
                                                   Equip_StartDates = pm.Equip_StartDate,
                                                   Equip_EndDates = pm.Equip_EndDate,
                                                   Location = pm.Location,
                                                   Status = pm.Status,
                                               }).ToList();

            // The view supplies type, equipment and pay-type names already joined, so no lookup
            // like the one in AddEuipmentDetail is needed.
            var EquipmentDetails = (from pm in db.VW_EquipmentProejctDetails
                                    where pm.EquipmentMonitorID == EquipmentMonitorID
                                    select new EquipmentMonitorDetailVM
                                    {
                                        EquipmentMonitorID = pm.EquipmentMonitorID,
                                        EMD_ID = pm.EMD_ID,
                                        EuipmentOwner = pm.EuipmentOwner,
                                        EquipmentTypeName = pm.EquipmentTypeName,
                                        EquipmentName = pm.EquipmentName,
                                        Capcity = pm.Capcity,
                                        EquipmentDetail = pm.EquipmentDetail,
                                        Quantity = pm.Quantity,
                                        PayTypeName = pm.PayTypeName,
                                        Rate = pm.Rate,
                                        IsOperator = pm.IsOperator,
                                        OpeatorRate = pm.OpeatorRate,
                                    }).ToList();

            ViewBag.EquipmentMonitorInformation = EquipmentMonitorInformation.ToList();

            ViewBag.EquipmentDetails = EquipmentDetails.ToList();

            return View();
        }

    }
}
