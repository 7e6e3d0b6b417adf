/*
 * Registers and lists local manpower applicants, either one at a time from a form or in bulk from
 * an Excel sheet. The bulk path takes two requests. UploadExcelFile saves the workbook, reads its
 * first sheet through OLE DB, drops rows whose IQAMA/PASSPORT value is already registered and
 * returns the rest in a partial view. UploadExcel then receives the rows back, resolves their text
 * names to database IDs and inserts them. InsertLocalManpower inserts a single applicant whose IDs
 * were already chosen on the form, and all actions share the controller's one entity context.
 */
using DalvaLio.Models;
using GASDatabase.Database;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Web;
using System.Web.Mvc;

namespace DalvaLio.Controllers
{
    public class ApplicantCVRegistrationController : Controller
    {
        /// <summary>
        /// Entity context created with each controller instance and used by every action below; the
        /// inserts in UploadExcel and InsertLocalManpower are committed through it.
        /// </summary>
        FSDEntities db = new FSDEntities();
        /// <summary>
        /// Builds a view model filled with the category, supplier, nationality, religion, agency
        /// and employment type dropdown lists, with Nationality and Religion starting at 0.
        /// </summary>
        public ApplicantCVRegistrationVM Model()
        {
            ApplicantCVRegistrationVM CeVM = new ApplicantCVRegistrationVM
            {
                CategoryGroupDDL = CommonMethods.GetCategoryListDDL(),
                SupplierGroupDDL = CommonMethods.GetSupplierListDDL(),
                NationalityGroupDDL = SystemCodeMethods.NationalityListDDL(),
                Nationality = 0,
                ReligionGroupDDL = SystemCodeMethods.ReliogionListDDL(),
                AgencyGroupDDL = CommonMethods.GetManpowerAgencyDDL(),
                EmployeementTypeGroupDDL = CommonMethods.GetEmployeementTypeListDDL(),
                Religion = 0,
            };
            return CeVM;
        }
        /// <summary>
        /// Parses a date written strictly as day/month/four-digit year, so "05/03/1990" becomes 5
        /// March 1990 while "1990-03-05" throws a FormatException that the catch rethrows. As a
        /// side effect it sets the current thread's culture to "en", which stays in force for later
        /// code on that thread.
        /// </summary>
        public static DateTime ParseDateTime(string ParseDate)
        {
            try
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en");
                CultureInfo provider = new CultureInfo("en-US");
                DateTime ParsedDateTime = DateTime.ParseExact(ParseDate, "dd/MM/yyyy", System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
                provider.DateTimeFormat.Calendar = new GregorianCalendar();

                return ParsedDateTime;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Shows the local manpower listing page, putting the project monitor and employment type
        /// lists in ViewBag for its filters.
        /// </summary>
        public ActionResult LocalManpowerDetails()
        {
            ViewBag.ProjectMonitorID = CommonMethods.GetProjectMonitorListDDL();
            ViewBag.EmployeementTypeID = CommonMethods.GetEmployeementTypeAllListDDL();
            return View();
        }
        /// <summary>
        /// Returns the applicant rows for one project monitor, where an EmployeementTypeID of 0
        /// drops the type filter: (ProjectMonitorID 4, type 0) lists every type under monitor 4,
        /// while (4, 2) lists only type 2. Both branches project the same view columns and render
        /// the same partial view.
        /// </summary>
        public ActionResult PartialLocalApplData(int ProjectMonitorID, int EmployeementTypeID)
        {
            var data = new List<ApplicantCVRegistrationVM>();
            if (EmployeementTypeID != 0)
            {
                data = db.VW_LocalManpowerDetails.Where(ap => ap.ProjectMonitorID == ProjectMonitorID && ap.EmployeementTypeID == EmployeementTypeID).Select(ap => new ApplicantCVRegistrationVM
                {
                    ApplicantID = ap.ApplicantID,
                    FullName = ap.FullName,
                    IqumaID = ap.IqumaID,
                    CategoryName = ap.CategoryName,
                    SupplierName = ap.SupplierName,
                    NationalityName = ap.NationalityName,
                    ReligionName = ap.ReligionName,
                    Status = ap.Status,
                    ClientName = ap.ClientName,
                    EmployeementTypeName = ap.EmployeementTypeName
                }).ToList();
                return PartialView("_LocalApplicantData", data);
            }
            else
            {
                var datas = db.VW_LocalManpowerDetails.Where(ap => ap.ProjectMonitorID == ProjectMonitorID).Select(ap => new ApplicantCVRegistrationVM
                {
                    ApplicantID = ap.ApplicantID,
                    FullName = ap.FullName,
                    IqumaID = ap.IqumaID,
                    CategoryName = ap.CategoryName,
                    SupplierName = ap.SupplierName,
                    NationalityName = ap.NationalityName,
                    ReligionName = ap.ReligionName,
                    Status = ap.Status,
                    ClientName = ap.ClientName,
                    EmployeementTypeName = ap.EmployeementTypeName
                }).ToList();
                return PartialView("_LocalApplicantData", datas);
            }
        }
        /// <summary>
        /// Shows the register form; ProjectMonitorData carries the full ProjectMonitorMasters rows
        /// alongside the dropdown list, for the view to use.
        /// </summary>
        [HttpGet]
        public ActionResult LocalManpowerRegister()
        {
            ViewBag.Nationality = SystemCodeMethods.NationalityListDDL();
            ViewBag.Religion = SystemCodeMethods.ReliogionListDDL();
            ViewBag.ProjectMonitorID = CommonMethods.GetProjectMonitorNotAllListDDL();
            ViewBag.ProjectMonitorData = db.ProjectMonitorMasters.ToList();
            ViewBag.CategoryID = CommonMethods.GetCategoryListDDL();
            ViewBag.SupplierID = CommonMethods.GetSupplierListDDL();
            return View();
        }
        /// <summary>
        /// Processes only the first non-null uploaded file, because every path inside the loop
        /// returns and later files are never read. A file that fails the extension check gets a
        /// JSON message, and if no posted entry is non-null the action ends with an empty JSON
        /// string.
        /// </summary>
        [HttpPost]
        public ActionResult UploadExcelFile()
        {
            if (Request.Files.Count > 0)
            {
                HttpFileCollectionBase files = Request.Files;
                foreach (string filename in files)
                {
                    HttpPostedFileBase file = Request.Files[filename];
                    if (file != null)
                    {
                        if (!CommonMethods.IsAllowedFile(file.FileName, ".xls", ".xlsx"))
                        {
                            return Json("Only .xls and .xlsx files can be uploaded");
                        }
                        string fname;

                        // Get the complete folder path and store the file inside it.
                        fname = Path.GetFileName(file.FileName);
                        // CreateDirectory does nothing when the folder already exists, so calling
                        // it on every upload is harmless.
                        Directory.CreateDirectory(Server.MapPath("~/Upload/"));
                        string filePath = Path.Combine(Server.MapPath("~/Upload/") + fname);
                        file.SaveAs(filePath);
                        string FileExtension = Path.GetExtension(fname).ToLowerInvariant();
                        string ConnectionString = String.Empty;
                        // The lowercased extension picks which configured connection string is
                        // used, and both are read from the application configuration.
                        switch (FileExtension)
                        {
                            case ".xls":
                                ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["Excel03ConString"].ConnectionString;
                                break;
                            case ".xlsx":
                                ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["Excel07ConString"].ConnectionString;
                                break;
                        }

                        // String.Format puts the saved file's path into the connection string's
                        // placeholder, so the OLE DB provider opens the file just written.
                        ConnectionString = String.Format(ConnectionString, filePath);
                        using (System.Data.OleDb.OleDbConnection connExcel = new System.Data.OleDb.OleDbConnection(ConnectionString))
                        {
                            using (System.Data.OleDb.OleDbCommand cmdExcel = new System.Data.OleDb.OleDbCommand())
                            {
                                using (System.Data.OleDb.OleDbDataAdapter odaExcel = new System.Data.OleDb.OleDbDataAdapter())
                                {
                                    System.Data.DataTable dt = new System.Data.DataTable();
                                    cmdExcel.Connection = connExcel;

                                    //Get the name of First Sheet
                                    connExcel.Open();
                                    System.Data.DataTable dtExcelSchema;
                                    // The schema table lists the workbook's sheets, and row 0 is
                                    // taken as the sheet to read; a workbook with no listed sheets
                                    // makes this throw.
                                    dtExcelSchema = connExcel.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables, null);
                                    string SheetName = dtExcelSchema.Rows[0]["TABLE_NAME"].ToString();
                                    connExcel.Close();

                                    //Read Data from First Sheet
                                    connExcel.Open();
                                    // The sheet name is used as a bracketed table name, so SELECT
                                    // * returns every column of that sheet; the lookup of
                                    // row["IQAMA/PASSPORT"] below relies on the sheet supplying a
                                    // column with that name.
                                    cmdExcel.CommandText = "SELECT * From [" + SheetName + "]";
                                    odaExcel.SelectCommand = cmdExcel;
                                    odaExcel.Fill(dt);
                                    connExcel.Close();
                                    // Runs one database query per row to check whether its
                                    // IQAMA/PASSPORT value is already registered. When no match
                                    // exists the query yields null, the comparison fails and the
                                    // row is kept.
                                    foreach (System.Data.DataRow row in dt.Rows)
                                    {
                                        string IqamaPassport = row["IQAMA/PASSPORT"].ToString();
                                        var exist = db.ApplicantCVRegistrations.Where(x => x.IqumaID == IqamaPassport).Select(x => x.IqumaID).FirstOrDefault();
                                        if (IqamaPassport == exist)
                                        {
                                            row.Delete();
                                        }
                                    }
                                    // Delete only marks rows during the loop, which keeps the
                                    // iteration over dt.Rows valid; AcceptChanges then removes the
                                    // marked rows, so the partial view sees only applicants not
                                    // yet registered.
                                    dt.AcceptChanges();

                                    ViewBag.Data = dt;
                                    // The filtered table reaches the view both through
                                    // ViewBag.Data and as the model.
                                    return PartialView("_AddLocalApplicant", ViewBag.Data as object);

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
        /// Inserts the rows posted back from the upload step, turning each text name into an ID.
        /// FirstOrDefault yields 0 when nothing matches, so an unknown category, nationality or
        /// religion is stored as 0 rather than rejected.
        /// </summary>
        public ActionResult UploadExcel(List<ApplicantCVRegistrationVM> model)
        {
            try
            {
                foreach (var item in model)
                {
                    int SupplierAgencyId = 0;
                    // Each lookup is a substring match that takes the first hit, so a CategoryName
                    // of "Weld" would also match a category named "Welder". Nationality and
                    // religion are both looked up in SYSCODESDs, separated by CODEM_ID 2 and 5.
                    int CategoryId = db.Categories.Where(c => c.CategoryName.Contains(item.CategoryName)).Select(c => c.CategoryID).FirstOrDefault();
                    int NationId = db.SYSCODESDs.Where(c => c.CODEM_ID == 2 && c.DESCRIPTION.Contains(item.NationalityName)).Select(c => c.CODE_REF).FirstOrDefault();
                    int RelId = db.SYSCODESDs.Where(c => c.CODEM_ID == 5 && c.DESCRIPTION.Contains(item.ReligionName)).Select(c => c.CODE_REF).FirstOrDefault();
                    int EmployeementId = db.EmployeementTypes.Where(et => et.EmployeementTypeName.Contains(item.EmployeementTypeName)).Select(et => et.EmployeementTypeID).FirstOrDefault();
                    // The resolved employment type decides where SupplierName is looked up: type 1
                    // searches Suppliers, type 2 searches ManpowerAgencies, and both results land
                    // in the same SupplierID column. Any other type, including 0 from a failed
                    // lookup, stores 0.
                    if (EmployeementId == 1)
                    {
                        SupplierAgencyId = db.Suppliers.Where(c => c.SupplierName.Contains(item.SupplierName)).Select(c => c.SupplierID).FirstOrDefault();
                    }
                    else if (EmployeementId == 2)
                    {
                        SupplierAgencyId = db.ManpowerAgencies.Where(c => c.AgencyName.Contains(item.SupplierName)).Select(c => c.AgencyID).FirstOrDefault();
                    }
                    else
                    {
                        SupplierAgencyId = 0;
                    }
                    // DOB and ProjectMonitorID come straight from the posted item, and Status
                    // starts at 1 for every new applicant, the same as in InsertLocalManpower.
                    var app = new ApplicantCVRegistration
                    {
                        EmployeementTypeID = EmployeementId,
                        FullName = item.FullName,
                        IqumaID = item.IqumaID,
                        CategoryID = CategoryId,
                        SupplierID = SupplierAgencyId,
                        DOB = item.DOB,
                        Nationality = NationId,
                        Religion = RelId,
                        ProjectMonitorID = item.ProjectMonitorID,
                        Status = 1,
                        CreatedBy = CommonMethods.CurrentUserID.ToString(),
                        CreatedDate = DateTime.Now,
                    };

                    db.ApplicantCVRegistrations.Add(app);
                    // SaveChanges runs once per item, so if a later item throws, the earlier items
                    // are already saved; the catch rethrows without removing them.
                    db.SaveChanges();
                }
                return Json("Insert", JsonRequestBehavior.AllowGet);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Inserts one applicant from the form. Unlike UploadExcel, it takes the IDs exactly as
        /// posted, with no name lookups, and sets Status 1 and the creating user and time itself.
        /// </summary>
        [HttpPost]
        public ActionResult InsertLocalManpower(ApplicantCVRegistrationVM model)
        {
            try
            {
                var app = new ApplicantCVRegistration
                {
                    FullName = model.FullName,
                    EmployeementTypeID = model.EmployeementTypeID,
                    IqumaID = model.IqumaID,
                    CategoryID = model.CategoryID,
                    SupplierID = model.SupplierID,
                    Nationality = model.Nationality,
                    Religion = model.Religion,
                    DOB = model.DOB,
                    ProjectMonitorID = model.ProjectMonitorID,
                    Status = 1,
                    CreatedBy = CommonMethods.CurrentUserID.ToString(),
                    CreatedDate = DateTime.Now,
                };

                db.ApplicantCVRegistrations.Add(app);
                db.SaveChanges();
                // The JSON string "Insert" is the success result returned by both insert actions.
                return Json("Insert", JsonRequestBehavior.AllowGet);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
