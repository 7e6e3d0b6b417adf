/*
 * Imports spreadsheets of employee room assignments, records check-ins and check-outs against
 * beds, and lists who occupies a room. UploadExcelFile saves the posted workbook, reads its first
 * sheet through OLE DB and returns it as a partial view for review. The Create POST then takes the
 * reviewed rows and, inside one database transaction, either closes an employee's open stay or
 * opens a new one on a bed whose Accommodation.Status is true. ParseDateTime turns the rows'
 * month-first date strings into DateTime values. All actions share the controller's single
 * FSDEntities context.
 */
using DalvaLio.Models;
using GASDatabase.Database;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Web;
using System.Web.Mvc;

namespace DalvaLio.Controllers
{
    public class EmployeeAccommdationController : Controller
    {
        /// <summary>
        /// One context per controller instance; every query and SaveChanges in the actions goes
        /// through it, so the Create POST's transaction covers all of its writes.
        /// </summary>
        FSDEntities db = new FSDEntities();
        public ActionResult Index()
        {
            return View();
        }
        /// <summary>
        /// Fills the building and room drop-down lists that the create view binds to by these
        /// ViewBag names.
        /// </summary>
        public ActionResult Create()
        {
            ViewBag.BuildingID = CommonMethods.GetBuildingListDDL();
            ViewBag.RoomID = CommonMethods.GetRoomListDDL();

            return View();
        }
        [HttpPost]
        public ActionResult UploadExcelFile()
        {
            // Only the first non-null posted file is processed, because the loop returns from
            // inside its first pass; if every entry is null, the method falls through and returns
            // an empty JSON string.
            if (Request.Files.Count > 0)
            {
                HttpFileCollectionBase Files = Request.Files;
                foreach (string file in Files)
                {
                    var postedFile = Request.Files[file];
                    if (postedFile != null)
                    {
                        string FileName = System.IO.Path.GetFileName(postedFile.FileName);
                        string Extension = System.IO.Path.GetExtension(FileName);
                        // The extension check is case-sensitive, so a file named ".XLSX" is
                        // refused here.
                        if (Extension != ".xls" && Extension != ".xlsx")
                        {
                            return Json("Unsupported file type");
                        }

                        // CreateDirectory returns the existing folder if it is already there, and
                        // a file with the same name in that folder is overwritten by SaveAs.
                        string FilePath = System.IO.Path.Combine(Directory.CreateDirectory(Server.MapPath("~/Upload/VisaDetails")).FullName, FileName);
                        postedFile.SaveAs(FilePath);

                        string ConnectionString = string.Empty;
                        switch (Extension)
                        {
                            case ".xls": //Excel 97-03.
                                ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["Excel03ConString"].ConnectionString;
                                break;
                            case ".xlsx": //Excel 07 and above.
                                ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["Excel07ConString"].ConnectionString;
                                break;
                        }
                        // The configured connection string is used as a format string, with the
                        // saved file's path passed as argument {0}.
                        ConnectionString = string.Format(ConnectionString, FilePath);
                        using (OleDbConnection con = new OleDbConnection(ConnectionString))
                        {
                            using (OleDbCommand cmd = new OleDbCommand())
                            {
                                using (OleDbDataAdapter sda = new OleDbDataAdapter())
                                {
                                    DataTable dt = new DataTable();
                                    cmd.Connection = con;
                                    con.Open();
                                    // The schema table lists the workbook's sheets; the name in
                                    // its first row is taken as the sheet to read, so a workbook
                                    // without sheets fails on Rows[0].
                                    DataTable dtExcelSchema = con.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);
                                    string SheetName = dtExcelSchema.Rows[0]["TABLE_NAME"].ToString();
                                    con.Close();

                                    //Read Data from the First Sheet.
                                    con.Open();
                                    // The sheet name is wrapped in brackets because OLE DB sheet
                                    // names can end in "$" or hold spaces.
                                    cmd.CommandText = "SELECT * From [" + SheetName + "]";
                                    sda.SelectCommand = cmd;
                                    // Fill opens the connection if it is closed, and the first row
                                    // becomes the column names of the DataTable that the partial
                                    // view renders.
                                    sda.Fill(dt);
                                    con.Close();
                                    ViewBag.Data = dt;
                                    return PartialView("_ViewUploadAccommodation", ViewBag.Data);
                                }
                            }
                        }

                    }
                }
            }
            else
            {
                return Json("No files to upload");
            }
            return Json("");
        }

        /// <summary>
        /// Accepts only the exact pattern "MM/dd/yyyy" (two-digit month, two-digit day, four-digit
        /// year); any other shape, or null, makes ParseExact throw, and the exception is rethrown
        /// to the caller.
        /// </summary>
        public static DateTime ParseDateTime(string ParseDate)
        {
            try
            {
                // This changes the culture of the whole request thread, and the Create POST's
                // later DateTime.Parse calls read their strings under this culture.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en");

                CultureInfo enUS = new CultureInfo("en-US");
                DateTime ToDateFormatRight = DateTime.ParseExact(ParseDate, "MM/dd/yyyy", CultureInfo.CreateSpecificCulture("en-US"));
                enUS.DateTimeFormat.Calendar = new GregorianCalendar();
                return ToDateFormatRight;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        [HttpPost]
        public ActionResult Create(List<AccommodationVM> model)
        {
            try
            {
                // Every row's SaveChanges runs inside this transaction; it is committed only after
                // all rows succeed, so an exception or the early "No free bed" return disposes it
                // uncommitted and undoes the earlier rows as well.
                using (var transaction = db.Database.BeginTransaction())
                {
                    foreach (var item in model)
                    {
                        {
                            // FirstOrDefault yields 0 when no building has this name, and the
                            // lookups below then search under building 0.
                            int BuildingID = db.Buildings.Where(b => b.BuildingnName == item.BuildingnName).Select(b => b.BuildingID).FirstOrDefault();

                            // A room number can exist in several buildings, so the room is matched
                            // only among rooms that have an Accommodation in the chosen building.
                            int RoomID = db.Rooms.Where(r => r.RoomNumber == item.RoomNumber && db.Accommodations.Any(a => a.BuildingID == BuildingID && a.RoomID == r.RoomID)).Select(r => r.RoomID).FirstOrDefault();

                            // An active stay is a record for this employee, building and room
                            // whose Status is true.
                            var checkempaccom = db.EmployeeAcoommdations.Where(x => x.BuildingID == BuildingID && x.RoomID == RoomID && x.EmployeeNumber == item.EmployeeNumber && x.Status == true).FirstOrDefault();
                            // A row for an employee with an active stay closes it only when a
                            // check-out date is given; if the date is missing, neither branch runs
                            // and the row is skipped.
                            if (checkempaccom != null && item.CheckOutDates != null)
                            {
                                var ToDateFormatRight = ParseDateTime(item.CheckOutDates).ToString("MM/dd/yyyy");
                                // The date is formatted back to "MM/dd/yyyy" and reparsed under
                                // the thread culture that ParseDateTime set, which reads the month
                                // first.
                                var Chkout = DateTime.Parse(ToDateFormatRight);
                                checkempaccom.CheckOutDate = Chkout;

                                checkempaccom.Status = false;
                                checkempaccom.Remarks = item.Remarks;
                                checkempaccom.ModifiedBy = CommonMethods.CurrentUserID;
                                checkempaccom.ModifiedDate = DateTime.Now;
                                db.SaveChanges();
                                var getaccomidfromchk = db.Accommodations.Where(x => x.AccommodationID == checkempaccom.AccommodationID).FirstOrDefault();
                                // Closing the stay sets the linked bed's Status back to true,
                                // which makes it selectable as free again by the lookup below.
                                getaccomidfromchk.Status = true;
                                db.SaveChanges();

                            }
                            else if (checkempaccom == null)
                            {

                                // Picks the first bed in this room whose Status is true; 0 means
                                // none is free, and the whole import stops with the message below.
                                int accomdaid = db.Accommodations.Where(x => x.BuildingID == BuildingID && x.RoomID == RoomID && x.Status == true).Select(x => x.AccommodationID).Distinct().FirstOrDefault();
                                if (accomdaid == 0)
                                    return Json("No free bed in room " + item.RoomNumber + " of " + item.BuildingnName);
                                var ToDateFormatRight = ParseDateTime(item.CheckINDates).ToString("MM/dd/yyyy");
                                var Chkin = DateTime.Parse(ToDateFormatRight);
                                // A row that carries both dates records a finished stay: the new
                                // record is saved with Status false and the bed stays available.
                                if (item.CheckOutDates != null)
                                {
                                    var chheck = ParseDateTime(item.CheckOutDates).ToString("MM/dd/yyyy");
                                    var check = DateTime.Parse(chheck);
                                    EmployeeAcoommdation empaccom = new EmployeeAcoommdation
                                    {
                                        AccommodationID = accomdaid,
                                        BuildingID = BuildingID,
                                        RoomID = RoomID,
                                        EmployeeNumber = item.EmployeeNumber,
                                        CheckINDate = Chkin,
                                        CheckOutDate = check,
                                        Status = false,
                                        Remarks = item.Remarks,
                                        CreatedBy = CommonMethods.CurrentUserID,
                                        CreatedDate = DateTime.Now

                                    };
                                    db.EmployeeAcoommdations.Add(empaccom);
                                    db.SaveChanges();
                                    var getaccomid = db.Accommodations.Where(x => x.AccommodationID == accomdaid).FirstOrDefault();
                                    getaccomid.Status = true;
                                    db.SaveChanges();

                                }
                                else
                                {
                                    // A row without a check-out date opens an active stay (Status
                                    // true) and then marks its bed unavailable by setting the
                                    // bed's Status to false.
                                    EmployeeAcoommdation empaccom = new EmployeeAcoommdation
                                    {
                                        AccommodationID = accomdaid,
                                        BuildingID = BuildingID,
                                        RoomID = RoomID,
                                        EmployeeNumber = item.EmployeeNumber,
                                        CheckINDate = Chkin,
                                        Remarks = item.Remarks,
                                        Status = true,
                                        CreatedBy = CommonMethods.CurrentUserID,
                                        CreatedDate = DateTime.Now

                                    };
                                    db.EmployeeAcoommdations.Add(empaccom);
                                    db.SaveChanges();
                                    var getaccomid = db.Accommodations.Where(x => x.AccommodationID == accomdaid).FirstOrDefault();
                                    getaccomid.Status = false;
                                    db.SaveChanges();
                                }

                            }


                        }
                    }
                    transaction.Commit();
                }


                // The same "Insert" reply is sent whether rows were added, closed or skipped.
                return Json("Insert", JsonRequestBehavior.AllowGet);

            }
            catch (Exception ex)
            {
                throw ex;
            }


        }
        /// <summary>
        /// Lists every record of the accommodation view for one building and room, open and closed
        /// stays alike, shaped as AccommodationVM rows for the partial view.
        /// </summary>
        public ActionResult ViewEmployeeAccomdation(int BuildingID, int RoomID)
        {
            var EmployeeAccommodationList = db.VW_EmployeeAccommodation.Where(emp => emp.BuildingID == BuildingID && emp.RoomID == RoomID).Select(emp => new AccommodationVM
            {

                BuildingnName = emp.BuildingnName,
                RoomCategory = emp.RoomCategory,
                RoomNumber = emp.RoomNumber,
                EmployeeNumber = emp.EmployeeNumber,
                FullName = emp.FullName,
                Status = emp.Status.Value,
                CheckINDates = emp.CheckINDates,
                CheckOutDates = emp.CheckOutDates,
                Remarks = emp.Remarks,


            }).ToList();


            return PartialView("_ViewEmployeeAccommodation", EmployeeAccommodationList);
        }

    }
}
