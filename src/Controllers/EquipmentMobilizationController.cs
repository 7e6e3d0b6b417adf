/*
 * Mobilises and demobilises equipment items against an equipment monitor, using one Entity
 * Framework context for every read and write. Each flow has a GET action that fills the monitor
 * drop-down and a POST that renders a partial view of candidate item view models. The write
 * actions take a list of those view models back. Mobilisation marks each item's mobilisation row
 * active and adds one monitor-item row per calendar day up to the end date. Demobilisation marks
 * those day rows inactive from its own date onward and clears the item's monitor link.
 * GetProjectMonitor returns a monitor's start, end and actual dates as JSON.
 */
using DalvaLio.Controllers;
using DalvaLio.Models;
using GASDatabase.Database;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Web;
using System.Web.Mvc;

namespace DalvaLio.Controllers
{
    public class EquipmentMobilizationController : Controller
    {
        /// <summary>
        /// One context per controller instance; every action's queries and SaveChanges calls go
        /// through it, so entities loaded earlier in a request stay tracked by it.
        /// </summary>
        FSDEntities db = new FSDEntities();
       
        //************ Parsing Date Time *********//
        public static DateTime ParseDateTime(string ParseDate)
        {
            try
            {
                // Sets the current thread's culture to "en", and the setting stays for the rest of
                // the request; the callers' ToString/DateTime.Parse round trips and the plain
                // DateTime.Parse in DeMobalization use this culture.
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en");
                System.Globalization.CultureInfo enUS = new System.Globalization.CultureInfo("en-US");
                // Parsing is exact to MM/dd/yyyy under en-US, so a day-first or dash-separated
                // string throws FormatException, which the catch rethrows; the result has a
                // midnight time part.
                DateTime pDate = DateTime.ParseExact(ParseDate, "MM/dd/yyyy", System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
                enUS.DateTimeFormat.Calendar = new GregorianCalendar();
                return pDate;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        public ActionResult EquipmentMobilization()
        {
            // The view reads the monitor drop-down items from ViewBag.EquipmentMonitorID.
            ViewBag.EquipmentMonitorID = CommonMethods.GetEuipmentMonitorListDDL();

            return View();
        }

        [HttpPost]
        public ActionResult EquipmentMobilization(string Equip_StartDate, string Equip_EndDate, int EquipmentMonitorID)
        {
            try
            {
                // The date is formatted with the thread culture set inside ParseDateTime and
                // parsed back with that same culture, so startDate and endDate end up equal to the
                // ParseExact results.
                string sd = ParseDateTime(Equip_StartDate).ToString();
                string ed = ParseDateTime(Equip_EndDate).ToString();

                DateTime startDate = DateTime.Parse(sd);
                DateTime endDate = DateTime.Parse(ed);

                // The stored procedure gets the range and monitor, and its rows are filtered again
                // to the same monitor before mapping; IsActive.Value expects every returned row to
                // have a non-null IsActive.
                List<EquipmentMobalizationVM> EquipmentMobalization = db.SP_EquipmentAvailablity(startDate, endDate, EquipmentMonitorID).Where(e=> e.EquipmentMonitorID == EquipmentMonitorID).Select(e => new EquipmentMobalizationVM
                {
                    EquipmentMonitorID = e.EquipmentMonitorID,
                    Equipment_ItemID = e.Equipment_ItemID,
                    EquipmentTypeName = e.EquipmentTypeName,
                    EquipmentName = e.EquipmentName,
                    IsActive = e.IsActive.Value,
                    Capcity= e.Capcity,
                    EquipSupplierName= e.EquipmentGroup,
                    EuipmentOwnerType= e.EuipmentOwnerType
                }).ToList();
                 return PartialView("_EquipmentMobilization", EquipmentMobalization);
            }
            catch (Exception)
            {
                throw;
            }
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult InsertEquipmentMobilization(List<EquipmentMobalizationVM> model, string MobalizationDate, string Equip_EndDate, int EquipmentMonitorID)
        {
            try
            {
                // The mobilisation date is both the first day row written and the value stored on
                // each mobilisation row; mdate and mobaliDate parse the same string again to the
                // same value.
                string sd = ParseDateTime(MobalizationDate).ToString();
                string ed = ParseDateTime(Equip_EndDate).ToString();
                DateTime StartDate = DateTime.Parse(sd);
                DateTime EndDate = DateTime.Parse(ed);
                string mdate = ParseDateTime(MobalizationDate).ToString();
                DateTime mobaliDate= DateTime.Parse(mdate);
                // Inclusive day count: if the end date is two days after the mobilisation date,
                // Days is 2 and Dayss is 3, so three rows are written, for the first day and the
                // two after it.
                int Days = (EndDate.Date - StartDate.Date).Days;
                int Dayss = Days+ 1;
                DateTime STDate = new DateTime();
                foreach (var item in model)
                {
                    STDate = StartDate;
                    // A mobilisation row for this item and monitor must already exist;
                    // FirstOrDefault returns null otherwise and the next assignment throws.
                    var itemMobalization = db.EquipmentItemMobalizations.Where(x => x.Equipment_ItemID == item.Equipment_ItemID && x.EquipmentMonitorID == EquipmentMonitorID).FirstOrDefault();
                    itemMobalization.MobilizationDate = mobaliDate;
                    itemMobalization.Status = true;
                    db.SaveChanges();
                    // Pass i writes StartDate plus i−1 days. The first pass uses StartDate as is,
                    // and later passes move STDate forward one day before building the row. Each
                    // row is saved on its own, and no transaction wraps this method, so rows saved
                    // before an exception remain stored.
                    for (int i = 1; i <= Dayss; i++)
                    {
                        if (i == 1)
                        {
                            EquipmentMonitorItem mi = new EquipmentMonitorItem
                            {
                                EquipmentMonitorID = EquipmentMonitorID,
                                Equipment_ItemID = item.Equipment_ItemID,
                                StartDate = STDate,
                                MobalizationStatus = true,
                                CreatedBy = CommonMethods.CurrentUserID,
                                CreatedDate= DateTime.Now
                            };
                            db.EquipmentMonitorItems.Add(mi);
                            db.SaveChanges();
                        }
                        else
                        {
                            STDate= STDate.AddDays(1);
                            EquipmentMonitorItem mi = new EquipmentMonitorItem
                            {
                                EquipmentMonitorID = EquipmentMonitorID,
                                Equipment_ItemID = item.Equipment_ItemID,
                                StartDate = STDate,
                                MobalizationStatus = true,
                                CreatedBy = CommonMethods.CurrentUserID,
                                CreatedDate = DateTime.Now
                            };
                            db.EquipmentMonitorItems.Add(mi);
                            db.SaveChanges();
                        }
                    }
                }
               

                // The JSON string "Insert" is the only success result; exceptions propagate out of
                // the action.
                return Json("Insert", JsonRequestBehavior.AllowGet);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        public ActionResult EquipmentDeMobilization()
        {
            ViewBag.EquipmentMonitorID = CommonMethods.GetEuipmentMonitorListDDL();

            return View();
        }
        [HttpPost]
        public ActionResult EquipmentDeMobilization(int EquipmentMonitorID)
        {
            try
            {
               
                // Lists only this monitor's rows whose Status is true. Status.Value and
                // IsActive.Value expect those columns to be non-null in every matching row.
                List<EquipmentMobalizationVM> EquipmentMobalization = db.VW_EqupmentItemsDetails.Where(e => e.Status == true && e.EquipmentMonitorID == EquipmentMonitorID)
                    .Select(e => new EquipmentMobalizationVM
                {
                    EquipmentMonitorID = e.EquipmentMonitorID,
                    Equipment_ItemID = e.Equipment_ItemID,
                    EquipmentTypeName = e.EquipmentTypeName,
                    EquipmentName = e.EquipmentName,
                    IsActive = e.IsActive.Value,
                    Capcity = e.Capcity,
                    EquipSupplierName = e.EquipmentGroup,
                    EuipmentOwnerType = e.EuipmentOwnerType,
                    Status = e.Status.Value,
                    MobilizationDates=e.MobilizationDate
                }).ToList();
                return PartialView("_DeMobilizationEquipment", EquipmentMobalization);
            }
            catch (Exception)
            {
                throw;
            }
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult DeMobalization(List<EquipmentMobalizationVM> model, string DeMobalizationDate, string Equip_EndDate, int EquipmentMonitorID,string Remarks)
        {
            try
            {
                // The released range runs from the demobilisation date to the monitor end date,
                // inclusive, counted the same way as in InsertEquipmentMobilization.
                string sd = ParseDateTime(DeMobalizationDate).ToString();
                string ed = ParseDateTime(Equip_EndDate).ToString();
                DateTime StartDate = DateTime.Parse(sd);
                DateTime EndDate = DateTime.Parse(ed);
                string dmdate = ParseDateTime(DeMobalizationDate).ToString();
                // Unlike StartDate, DemobaliDate comes from DateTime.Parse on the raw string under
                // the thread culture ParseDateTime set to "en", not from ParseExact.
                DateTime DemobaliDate = DateTime.Parse(DeMobalizationDate);
                int Days = (EndDate.Date - StartDate.Date).Days;
                int Dayss = Days + 1;
                DateTime StDate = new DateTime();
                // All SaveChanges calls below commit or roll back together through this
                // transaction.
                using (var transaction = db.Database.BeginTransaction())
                {
                    foreach (var item in model)
                    {
                        StDate = StartDate;
                        // The mobilisation row for this item and monitor must exist, or the next
                        // assignment throws on null.
                        var itemMobalization = db.EquipmentItemMobalizations.Where(x => x.Equipment_ItemID == item.Equipment_ItemID && x.EquipmentMonitorID == EquipmentMonitorID).FirstOrDefault();
                        itemMobalization.DeMobilizationDate = DemobaliDate;
                        itemMobalization.Remarks = Remarks;
                        itemMobalization.Status = false;
                        db.SaveChanges();
                        for (int i = 1; i <= Dayss; i++)
                        {
                            // A day with no mobilised row (before the mobilisation or after its last day) has nothing to release.
                            if (i == 1)
                            {
                                // The match is on the exact StartDate value; it works because both
                                // the stored rows and StDate derive from midnight ParseExact
                                // results.
                                var emi = db.EquipmentMonitorItems.Where(x => x.EquipmentMonitorID == EquipmentMonitorID && x.Equipment_ItemID == item.Equipment_ItemID && x.StartDate == StDate && x.MobalizationStatus == true).FirstOrDefault();
                                if (emi == null) continue;
                                emi.MobalizationStatus = false;
                                emi.ModifiedBy = CommonMethods.CurrentUserID;
                                emi.ModifiedDate = DateTime.Now;
                                db.SaveChanges();
                            }
                            else
                            {
                                // StDate advances at the top of this branch, so the continue below
                                // on a missing row still moves the next pass on to the following
                                // day.
                                StDate = StDate.AddDays(1);
                                var emi = db.EquipmentMonitorItems.Where(x => x.EquipmentMonitorID == EquipmentMonitorID && x.Equipment_ItemID == item.Equipment_ItemID && x.StartDate == StDate && x.MobalizationStatus == true).FirstOrDefault();
                                if (emi == null) continue;
                                emi.MobalizationStatus = false;
                                emi.ModifiedBy = CommonMethods.CurrentUserID;
                                emi.ModifiedDate = DateTime.Now;
                                db.SaveChanges();

                            }
                        }
                        // After its day rows are released, the item's detail row loses its monitor
                        // link; that row must exist, or the assignment throws.
                        var itemDetail = db.Equipment_ItemDetail.Where(x => x.Equipment_ItemID == item.Equipment_ItemID).FirstOrDefault();
                        itemDetail.EquipmentMonitorID = null;
                        db.SaveChanges();

                    }
                    // Commit runs once, after every item is processed; an exception before it
                    // leaves the transaction uncommitted, and disposing it rolls back all the
                    // saves above.
                    transaction.Commit();
                }

                return Json("Insert", JsonRequestBehavior.AllowGet);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public ActionResult GetProjectMonitor(int EquipmentMonitorID)
        {
            // Projects the monitor's dates into view models, and Equip_StartDate.Value and
            // Equip_EndDate.Value expect non-null columns.
            List<EquipmentMonitorMasterVM> MonitorDates = db.EquipmentMonitorMasters.Where(pm => pm.EquipmentMonitorID == EquipmentMonitorID).Select(pm => new EquipmentMonitorMasterVM
            {
                Equip_StartDate = pm.Equip_StartDate.Value,
                Equip_EndDate = pm.Equip_EndDate.Value,
                Actual_Date = pm.Actual_Date,
            }).ToList();
            // A missing Actual_Date is filled with Equip_EndDate, so each returned item carries an
            // actual date.
            foreach (var item in MonitorDates) {
                if (!item.Actual_Date.HasValue) {
                    item.Actual_Date = item.Equip_EndDate;
                }
            }
            return Json(MonitorDates, JsonRequestBehavior.AllowGet);
        }
    }
}
