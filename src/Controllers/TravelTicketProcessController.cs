/*
 * Imports a travel-ticket spreadsheet, filters its rows against the database and saves the chosen
 * rows as ticket records. UploadExcelFile saves the uploaded workbook, reads its first sheet over
 * OLE DB and drops rows whose PASSPORT has no matching applicant or already has a ticket. The
 * remaining rows go to a partial view, and the posted Create then stores each entry with a
 * day-first arrival date from ParseDateTime. All actions share one data context. Index,
 * ViewTravelTicketData and GetApplicantData list saved tickets for a project monitor and visa
 * numbers for an applicant.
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
using System.Web;
using System.Web.Mvc;
using System.Web.SessionState;


namespace DalvaLio.Controllers
{
    public class TravelTicketProcessController : Controller
    {

        /// <summary>
        /// One context is created per controller instance, and every action below reads and writes
        /// through it.
        /// </summary>
        private FSDEntities db = new FSDEntities();

        public ActionResult Create()
        {
            try
            {

                return View();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        [HttpPost]
        public ActionResult UploadExcelFile()
        {

            // Only one file is processed: the first non-null posted file reaches the return on the
            // partial view inside the loop. If every entry is null, the method falls through to an
            // empty JSON string.
            if (Request.Files.Count > 0)
            {
                var fileCollection = Request.Files;

                foreach (string file in fileCollection)
                {
                    var getPostedFile = Request.Files[file];
                    if (getPostedFile != null)
                    {
                        var fileName = Path.GetFileName(getPostedFile.FileName);
                        string extension = Path.GetExtension(fileName);
                        // The comparison is ordinal and case-sensitive, so a name ending in
                        // ".XLSX" gets this rejection message.
                        if (extension != ".xls" && extension != ".xlsx")
                        {
                            return Json("Only Excel files (.xls, .xlsx) can be uploaded");
                        }
                        // CreateDirectory returns the existing folder if it is already there, so
                        // the upload folder always exists before SaveAs. The file keeps its
                        // original name.
                        var path = Path.Combine(Directory.CreateDirectory(Server.MapPath("~/Upload/TravelTicket")).FullName, fileName);
                        getPostedFile.SaveAs(path);
                        string connectionString = string.Empty;
                        switch (extension)
                        {
                            case ".xls": //Excel 97-03
                                connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["Excel03ConString"].ConnectionString;
                                break;
                            case ".xlsx": //Excel 07 and above
                                connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["Excel07ConString"].ConnectionString;
                                break;

                        }
                        // The configured connection string is used as a format template, with the
                        // saved file's path as its argument.
                        connectionString = string.Format(connectionString, path);

                        using (OleDbConnection conExcel = new OleDbConnection(connectionString))
                        {
                            using (OleDbCommand cmdExcel = new OleDbCommand())
                            {
                                using (OleDbDataAdapter odaExcel = new OleDbDataAdapter())
                                {
                                    DataTable dt = new DataTable();
                                    cmdExcel.Connection = conExcel;

                                    //Get the name of First Sheet
                                    conExcel.Open();
                                    DataTable dtExcelSchema = conExcel.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);
                                    // A workbook with no tables in its schema leaves Rows empty,
                                    // and this index throws.
                                    string sheetName = dtExcelSchema.Rows[0]["TABLE_NAME"].ToString();
                                    conExcel.Close();

                                    //Read Data from First Sheet
                                    conExcel.Open();
                                    cmdExcel.CommandText = "SELECT * From [" + sheetName + "]";
                                    odaExcel.SelectCommand = cmdExcel;
                                    // Fill accepts changes as it loads by default, so every row
                                    // starts Unchanged. Delete below therefore only marks rows,
                                    // which lets the foreach loops keep enumerating.
                                    odaExcel.Fill(dt);
                                    conExcel.Close();                                   
                                    // Keeps only rows whose PASSPORT equals some applicant's
                                    // IqumaID. With no match, ppNo is null and the row is marked
                                    // for deletion.
                                    foreach (DataRow dr in dt.Rows)
                                    {
                                        string pp = dr["PASSPORT"].ToString();
                                        string ppNo = db.ApplicantCVRegistrations.Where(ap => ap.IqumaID == pp).Select(ap => ap.IqumaID).FirstOrDefault();
                                        if(pp != ppNo)
                                        {
                                            dr.Delete();
                                        }
                                    }
                                    // AcceptChanges physically removes the rows marked Deleted.
                                    // Without it, the next loop would read a deleted row's column
                                    // and throw.
                                    dt.AcceptChanges();

                                    // Drops rows whose passport already has a ticket record. For
                                    // sheet rows A, B and C, where A has no applicant and B
                                    // already has a ticket, only C reaches the view.
                                    foreach (DataRow dr in dt.Rows)
                                    {
                                        string pp = dr["PASSPORT"].ToString();
                                        string ppNo = db.TravelTicketProcesses.Where(ap => ap.PassportNumber == pp ).Select(ap => ap.PassportNumber).FirstOrDefault();
                                        if (pp == ppNo)
                                        {
                                            dr.Delete();
                                        }
                                    }                                  
                                    dt.AcceptChanges();

                                    ViewBag.Data = dt;
                                }
                            }
                        }
                        // The filtered table is passed as the partial view's model.
                        return PartialView("_TravelTicket", ViewBag.Data);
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
        /// Parses a day-first "dd/MM/yyyy" string, so the first two digits are the day and the next
        /// two the month. Input in any other shape throws FormatException.
        /// </summary>
        public static DateTime ParseDateTime(string ParseDate)
        {
            try
            {
                // This sets the culture for the rest of the request thread, so the ToString and
                // DateTime.Parse in the posted Create run under it.
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en");
                CultureInfo USculture = new CultureInfo("en-US");
                DateTime ParsedDate = DateTime.ParseExact(ParseDate, "dd/MM/yyyy", CultureInfo.CreateSpecificCulture("en-US"));
                USculture.DateTimeFormat.Calendar = new GregorianCalendar();
                return ParsedDate;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        [HttpPost]
        public ActionResult Create(List<TravelTicketProcessVM> model)
        {
            try
            {
                foreach (var item in model)
                    {
                    // An applicant is matched by comparing the row's passport with IqumaID. With
                    // no match, aplid is 0.
                    int aplid = db.ApplicantCVRegistrations.Where(x => x.IqumaID == item.PassportNumber).Select(x => x.ApplicantID).FirstOrDefault();
                    // A new ticket is added only when the lookup for an existing ticket row for
                    // this applicant yields null.
                    if (db.TravelTicketProcesses.Where(x => x.ApplicantID == aplid).Select(x=>x.ApplicantID).FirstOrDefault()==null)
                    {
                        // The date makes a round trip: it is parsed day-first, formatted under the
                        // thread culture set by ParseDateTime, then parsed back under that same
                        // culture.
                        string ParseArrivalDate = ParseDateTime(item.ArrivalDates).ToString();
                        DateTime ArrivalDate = DateTime.Parse(ParseArrivalDate);
                        TravelTicketProcess travel = new TravelTicketProcess()
                        {
                            ApplicantID = aplid,
                            PassportNumber = item.PassportNumber,
                            TicketNumber = item.TicketNumber,
                            FromLocation = item.FromLocation,
                            ToLocation = item.ToLocation,
                            ArrivalDate = ArrivalDate,
                            PurchasedBy = item.PurchasedBy,
                            TravelAgency = item.TravelAgency,
                            CreatedBy = CommonMethods.CurrentUserID.ToString(),
                            CreatedDate = DateTime.Now
                        };
                        db.TravelTicketProcesses.Add(travel);
                        // Saving inside the loop commits each ticket on its own. If a later item
                        // fails, the tickets saved before it stay in the database.
                        db.SaveChanges();
                    }
                }
                // "Insert" is returned even when every item was skipped as already ticketed.
                return Json("Insert", JsonRequestBehavior.AllowGet);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public ActionResult Index()
        {
            // Fills the project-monitor dropdown list that Index's view reads from ViewBag.
            ViewBag.ProjectMonitorID = CommonMethods.GetProjectMonitorListDDL();
            return View();
        }
        public ActionResult ViewTravelTicketData(int ProjectMonitorID)
        {
            // Builds the grid rows from VW_TravelTicketProcess for one project monitor. The view's
            // FromLocation is copied into the view model's FromLocations property.
            List<TravelTicketProcessVM> getTicketDatas = db.VW_TravelTicketProcess.Where(mt => mt.ProjectMonitorID == ProjectMonitorID).Select(mt => new TravelTicketProcessVM
            {
                ID = mt.ID,
                ApplicantID = mt.ApplicantID,
                FullName = mt.FullName,
                CategoryName = mt.CategoryName,
                TicketNumber = mt.TicketNumber,
                FromLocations = mt.FromLocation,
                ToLocation = mt.ToLocation,
                ArrivalDate = mt.ArrivalDate.Value,
                TravelAgency = mt.TravelAgency
            }).ToList();
            return PartialView("_ViewTravelTicketData", getTicketDatas);
        }
        public ActionResult GetApplicantData(int ApplicantID)
        {
            // Returns the visa numbers of every visa record for the applicant, as a JSON list that
            // is empty when none exist. AllowGet lets the list be fetched with a GET request.
            List<VisaProcessVM> visaData = db.VisaProcesses.Where(visa => visa.ApplicantID == ApplicantID).Select(visa => new VisaProcessVM
            {
                VisaNumber = visa.VisaNumber
            }).ToList();
            return Json(visaData, JsonRequestBehavior.AllowGet);
        }
    }
}
