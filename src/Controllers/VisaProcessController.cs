/*
 * Imports visa details from an uploaded Excel workbook, saves the chosen rows as visa process
 * records, and serves read-only visa, offer and medical data. UploadExcelFile saves the file and
 * reads its first schema sheet through OLE DB. It then drops rows whose PASSPORT is not a
 * registered applicant or already has a visa process, and renders the rest in the _ApplicantVisa
 * partial. The POST Create receives those rows back as VisaProcessVM items and inserts one record
 * per applicant who has none yet. Its dates are read through ParseDateTime in dd/MM/yyyy form.
 * Every action shares the one FSDEntities context held by the controller instance.
 */
using DalvaLio.Extensions;
using DalvaLio.Models;
using GASDatabase.Database;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Web;
using System.Web.Mvc;
using System.IO;
using System.Data;
using System.Data.OleDb;
using System.Configuration;
using System.Data.Entity;

namespace DalvaLio.Controllers
{
    public class VisaProcessController : Controller
    {
        /// <summary>
        /// One context per controller instance, used by every action; the per-row lookups below
        /// each send their own query through it.
        /// </summary>
        private FSDEntities db = new FSDEntities();
        [HttpGet]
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
            // A request with no files gets a JSON message, not a view.
            if (Request.Files.Count > 0)
            {
                HttpFileCollectionBase uploadedFiles = Request.Files;
                // Only the first non-null file is handled, because both the extension check and
                // the partial view return from inside this loop.
                foreach (string file in uploadedFiles)
                {
                    HttpPostedFileBase postedfile = Request.Files[file];
                    if (postedfile != null)
                    {
                        string filename = Path.GetFileName(postedfile.FileName);
                        string extension = Path.GetExtension(filename);
                        // The comparison is ordinal, so an upper-case extension such as ".XLSX" is
                        // rejected too.
                        if (extension != ".xls" && extension != ".xlsx")
                        {
                            return Json("Only .xls and .xlsx files can be uploaded");
                        }

                        // CreateDirectory makes the upload folder if it is missing and returns it,
                        // so the path is valid on a fresh server; the file keeps its client file
                        // name.
                        string filepath = Path.Combine(Directory.CreateDirectory(Server.MapPath("~/Upload/VisaDetails")).FullName, filename);
                        postedfile.SaveAs(filepath);

                        // The configured Excel connection string is picked by extension;
                        // string.Format then puts the saved file path into its {0} slot.
                        string conString = string.Empty;
                        switch (extension)
                        {
                            case ".xls":
                                conString = ConfigurationManager.ConnectionStrings["Excel03ConString"].ConnectionString; //For below Excel 97-2003 Version file    
                                break;
                            case ".xlsx":
                                conString = ConfigurationManager.ConnectionStrings["Excel07ConString"].ConnectionString; //For above Excel 97-2003 Version file    
                                break;
                        }

                        conString = string.Format(conString, filepath);
                        using (OleDbConnection excel_con = new OleDbConnection(conString))
                        {
                            using (OleDbCommand excel_cmd = new OleDbCommand())
                            {
                                using (OleDbDataAdapter excelAdapter = new OleDbDataAdapter())
                                {
                                    DataTable excelDataTable = new DataTable();

                                    excel_cmd.Connection = excel_con;
                                    excel_con.Open();

                                    // The schema table lists the workbook's sheets, and the
                                    // TABLE_NAME in its first row is the sheet that gets read; a
                                    // workbook with no sheets makes Rows[0] throw.
                                    DataTable excelSchema = excel_con.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);
                                    string excelSheet = excelSchema.Rows[0]["TABLE_NAME"].ToString();
                                    excel_con.Close();


                                    //Read Data from First Sheet into a DataTable
                                    excel_con.Open();
                                    // Brackets let a sheet name with spaces or a trailing '$'
                                    // stand as the table name.
                                    excel_cmd.CommandText = "SELECT * From [" + excelSheet + "]";
                                    excelAdapter.SelectCommand = excel_cmd;
                                    excelAdapter.Fill(excelDataTable);
                                    excel_con.Close();


                                    // Delete on a freshly filled row only marks it Deleted and
                                    // leaves it in Rows, so deleting while iterating with foreach
                                    // does not break the loop.
                                    foreach (DataRow row in excelDataTable.Rows)
                                    {

                                        // The sheet must have a PASSPORT column; an empty cell
                                        // reads as "" because DBNull converts to an empty string.
                                        var PassportNumber = row["PASSPORT"].ToString();
                                        var RegisteredPassport = db.ApplicantCVRegistrations.Where(ap => ap.IqumaID == PassportNumber).Select(ap => ap.IqumaID).FirstOrDefault();

                                        // FirstOrDefault gives null when no applicant's IqumaID
                                        // matches, so an unknown passport such as "A123" compares
                                        // unequal to null and its row is removed.
                                        if (PassportNumber != RegisteredPassport)
                                        {
                                            // Delete those rows whose passport does not exist among the registered applicants
                                            row.Delete();

                                        }

                                    }

                                    // Removes the marked rows for good; without it the next loop
                                    // would read PASSPORT from Deleted rows and throw.
                                    excelDataTable.AcceptChanges();
                                    foreach (DataRow row in excelDataTable.Rows)
                                    {



                                        var PassportNumber = row["PASSPORT"].ToString();
                                        // Second filter: a passport that already appears in
                                        // VisaProcesses is dropped, so only registered applicants
                                        // without a visa process remain.
                                        var ExistingPassport = db.VisaProcesses.Where(ap => ap.PassportNumber == PassportNumber).Select(ap => ap.PassportNumber).FirstOrDefault();

                                        if (PassportNumber == ExistingPassport)
                                        {
                                            // Delete those rows whose passport already has a visa process
                                            row.Delete();

                                        }

                                    }
                                    excelDataTable.AcceptChanges();
                                    // The filtered table is both placed in ViewBag and passed as
                                    // the partial view's model.
                                    ViewBag.Data = excelDataTable;
                                }
                            }


                        }




                        // Returns after the first non-null file, so any further uploaded files are
                        // ignored.
                        return PartialView("_ApplicantVisa", ViewBag.Data);
                                    }
                    }
            }
            else
            {
                return Json("No files to upload");
            }
            // Reached only when every entry in the file collection was null.
            return Json("");
        }

        /// <summary>
        /// Parses a date written exactly as day/month/year, e.g. "05/03/1990" gives 5 March 1990,
        /// while "5/3/1990" or "1990-03-05" throws FormatException, which is rethrown.
        /// </summary>
        public static DateTime ParseDateTime(string ParseDate)
        {
            DateTime ParsedDateTime;
            try
            {
                // Sets the culture of the whole current thread, and it stays set after return;
                // Create relies on this when it formats and parses these dates again.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en");
                CultureInfo dateInfo = new CultureInfo("en-US");

                
                ParsedDateTime = DateTime.ParseExact(ParseDate, "dd/MM/yyyy",
                                    System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
                dateInfo.DateTimeFormat.Calendar = new GregorianCalendar();
               
                return ParsedDateTime;
            }
            catch (Exception ex)
            {
                throw ex;
            }


        }
        /// <summary>
        /// Saves posted rows as visa process records, skipping applicants who already have one.
        /// </summary>
        [HttpPost]
        public ActionResult Create(List<VisaProcessVM> model)
        {


            try
            {
                foreach (VisaProcessVM item in model)
                {
                    // The applicant is found by matching IqumaID to the row's passport number, the
                    // same match used to filter the upload.
                    var aplid = db.ApplicantCVRegistrations.Where(x => x.IqumaID == item.PassportNumber).Select(x => x.ApplicantID).FirstOrDefault();
                    // This duplicate check is by ApplicantID, while the upload filter checked by
                    // passport number.
                    var ExistApplicants = db.VisaProcesses.Where(x => x.ApplicantID == aplid).Select(x => x.ApplicantID).FirstOrDefault();

                    // No visa process exists for this applicant, so a new record is built.
                    if (!ExistApplicants.HasValue)
                    {
                        var DateofBirths = ParseDateTime(item.DateofBirths).ToString();
                        var PassportExpiredDates = ParseDateTime(item.PassportExpiredDates).ToString();
                        var VisaExpiredDates = ParseDateTime(item.VisaExpiredDates).ToString();


                        // The date round-trips through ToString and DateTime.Parse under the
                        // thread culture set in ParseDateTime, so the text written is read back in
                        // the same format.
                        DateTime DateofBirth = DateTime.Parse(DateofBirths);
                        DateTime PassportExpiredDate = DateTime.Parse(PassportExpiredDates);
                        DateTime VisaExpiredDate = DateTime.Parse(VisaExpiredDates);




                        GASDatabase.Database.VisaProcess Vp = new GASDatabase.Database.VisaProcess
                        {
                            ApplicantID = aplid,
                            DateofBirth = DateofBirth,
                            VisaType = item.VisaType,
                            VisaNumber = item.VisaNumber,
                            Country = item.Country,
                            VisaAmount = item.VisaAmount,
                            VisaExpiredDate = VisaExpiredDate,
                            PassportNumber = item.PassportNumber,
                            PassportExpiredDate = PassportExpiredDate,
                            ECRNumber = item.ECRNumber,
                            CreatedBy = CommonMethods.CurrentUserID.ToString(),
                            CreatedOn = DateTime.Now
                        };
                        db.VisaProcesses.Add(Vp);
                        // Saving per item means rows added before a later failure remain stored
                        // when the exception propagates.
                        db.SaveChanges();

                    }

                }


                // "Insert" is returned even when every item was skipped as already existing.
                return Json("Insert", JsonRequestBehavior.AllowGet);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        // GET: VisaProcess
        public ActionResult Index()
        {
            // Dropdown source for choosing a project monitor, whose ID then drives
            // ViewEmpVisaData.
            ViewBag.ProjectMonitorID = CommonMethods.GetProjectMonitorListDDL();
            return View();
        }

        public ActionResult ViewEmpVisaData(int ProjectMonitorID)
        {
            // Lists visa details for one project monitor from the VW_VisaProcessDetails view,
            // mapped to VisaProcessVM for the partial view.
            var visaDetails = db.VW_VisaProcessDetails.Where(mt => mt.ProjectMonitorID == ProjectMonitorID).Select(
               mt => new VisaProcessVM
               {
                   ID = mt.ID,
                   ApplicantID = mt.ApplicantID,
                   FullName = mt.FullName,
                   CategoryName = mt.CategoryName,
                   VisaNumber = mt.VisaNumber,
                   PassportNumber = mt.PassportNumber,
                   VisaExpiredDate = mt.VisaExpiredDate.Value,
                   CountryName = mt.Country

               }).ToList();
            return PartialView("_ViewEmpVisaData", visaDetails);
        }

        public ActionResult GetApplicantData(int ApplicantID)
        {
            // Pairs each offer of the applicant with its medical-test rows; ToList runs the join
            // in the database before OfferStatus.ToString is applied in memory, and an applicant
            // with no offer or no medical row yields an empty list.
            var ed = db.EmployeeOfferDetails.Where(applicant=>applicant.ApplicantID==ApplicantID).Join(db.VW_VisaMedicalTest,applicant=>applicant.ApplicantID,medical=>medical.ApplicantID,(applicant,medical)=>new {applicant,medical}).ToList().Select(x=>new VisaProcessVM {OfferLetterNo=x.applicant.OfferLetterNo,OfferStatus=x.applicant.OfferStatus.ToString(),MedicalStatus=x.medical.MedicalStatus,MedicalStatusName=x.medical.MedicalStatusName}).ToList();
            return Json(ed, JsonRequestBehavior.AllowGet);
        }



    }
}
