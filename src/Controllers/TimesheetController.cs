/*
 * Turns an uploaded Excel timesheet into attendance records in two round trips. UploadExcelFile
 * saves the first .xls or .xlsx file under ~/Upload/TimeSheet and reads its first sheet through
 * OLE DB into a DataTable. It then removes the day columns that do not exist in the posted month
 * and year, and returns the table to a partial view for preview. SaveTimesheet later receives the
 * rows as EmployeeTimeSheetVM items and, for each known employee and each day with hours, updates
 * or creates one EmployeeAttendance. ParseDateTime is a separate helper that parses day-first date
 * strings.
 */
using GASDatabase.Database;
using DalvaLio.Models;
using System;
using System.Collections.Generic;
using System.Configuration;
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
    public class TimesheetController : Controller
    {
        private FSDEntities db = new FSDEntities();

        /// <summary>
        /// Only the exact dd/MM/yyyy pattern is accepted, so 05/03 followed by a four-digit year
        /// gives day 5 of month 3. Any other layout throws. The call also changes the culture of
        /// the current thread, and that change stays in place after the method returns.
        /// </summary>
        public static DateTime ParseDateTime(string ParseDate)
        {
            try
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en");
                CultureInfo dateinfo = new CultureInfo("en-US");
                var dateTime = DateTime.ParseExact(ParseDate, "dd/MM/yyyy", CultureInfo.CreateSpecificCulture("en-US"));
                dateinfo.DateTimeFormat.Calendar = new GregorianCalendar();
                return dateTime;
            }
            catch(Exception ex)
            {
                throw ex;
            }
        }

        // GET: Timesheet
        public ActionResult Index()
        {
            return View();
        }

        // GET: Timesheet
        public ActionResult EmployeeTimesheet()
        {
            // This fills the ViewBag entry that the view binds to ProjectMonitorID. The same id
            // later comes back in SaveTimesheet.
            ViewBag.ProjectMonitorID = CommonMethods.GetProjectMonitorNotAllListDDL();
            return View();
        }



        [HttpPost]
        public ActionResult UploadExcelFile()
        {
            // Month and Year stay strings. Month is compared as text below, so "04" does not count
            // as April and no column would be removed for it.
            string Month = Request.Form["Month"];
            string Year = Request.Form["Year"];
            if (Request.Files.Count > 0)
            {
                    HttpFileCollectionBase files = Request.Files;
                    // The loop ends with a return at the first file that has an allowed extension.
                    // If every file is skipped, execution reaches the Json("") at the end.
                    foreach (string key in files)
                    {
                    HttpPostedFileBase file = Request.Files[key];

                    if (file != null)
                    {
                        string fname = Path.GetFileName(file.FileName);
                        string extension = Path.GetExtension(fname);
                        // The comparison is case-sensitive, so a file ending in ".XLSX" is
                        // skipped.
                        if (extension != ".xls" && extension != ".xlsx")
                        {
                            continue;
                        }

                        // CreateDirectory does nothing if the folder already exists. The file
                        // keeps the client's file name, so an upload with the same name replaces
                        // the earlier file.
                        var TimeSheetPath= Path.Combine(Directory.CreateDirectory(Server.MapPath("~/Upload/TimeSheet")).FullName, fname);

                        file.SaveAs(TimeSheetPath);

                        string conString = string.Empty;

                        switch (extension)
                        {
                            case ".xls":
                                // Both connection strings are read from configuration, and the {0}
                                // placeholder is filled with the saved path on the next step.
                                conString = ConfigurationManager.ConnectionStrings["Excel03ConString"].ConnectionString;
                                break;
                            case ".xlsx":
                                conString = ConfigurationManager.ConnectionStrings["Excel07ConString"].ConnectionString;
                                break;
                        }
                        conString = string.Format(conString, TimeSheetPath);

                        using (OleDbConnection connExcel = new OleDbConnection(conString))
                        {
                            using (OleDbCommand cmdExcel = new OleDbCommand())
                            {
                                using (OleDbDataAdapter odaExcel = new OleDbDataAdapter())
                                {
                                    DataTable dt = new DataTable();
                                    cmdExcel.Connection = connExcel;

                                    connExcel.Open();
                                    DataTable dtExcelSchema;
                                    // The schema table lists the workbook's sheets, and the first
                                    // one the provider reports is the one that gets read.
                                    dtExcelSchema = connExcel.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);
                                    string sheetName = dtExcelSchema.Rows[0]["TABLE_NAME"].ToString();
                                    connExcel.Close();

                                    connExcel.Open();
                                    // The sheet name from the schema is used in square brackets,
                                    // as the name of the table to select from.
                                    cmdExcel.CommandText = "SELECT * From [" + sheetName + "]";
                                    odaExcel.SelectCommand = cmdExcel;
                                    odaExcel.Fill(dt);
                                    connExcel.Close();






                                    // The columns are named after day numbers taken from the sheet
                                    // header, so extra days are removed by name. For example,
                                    // April loses "31". In February, a leap year such as 2000
                                    // loses "30" and "31", while 1900 is not a leap year because
                                    // it divides by 100 but not 400, so it also loses "29". Remove
                                    // throws if the sheet has no column with that name.
                                    if (Month == "4" || Month == "6" || Month == "9" || Month == "11")
                                    {
                                        dt.Columns.Remove("31");
                                    }
                                    else if (Month == "2")
                                    {
                                        int year = Convert.ToInt32(Year);
                                        if ((year % 4 == 0 && year % 100 != 0) || year % 400 == 0)
                                        {
                                            dt.Columns.Remove("30");
                                            dt.Columns.Remove("31");
                                        }
                                        else
                                        {
                                            dt.Columns.Remove("29");
                                            dt.Columns.Remove("30");
                                            dt.Columns.Remove("31");
                                        }
                                    }
                                    // This marks the rows as unchanged, so the table goes to the
                                    // view as plain data with no pending edits.
                                    dt.AcceptChanges();
                                    ViewBag.Data = dt;
                                }
                            }
                        }
                        return PartialView("_UploadTimesheet", ViewBag.Data);
                    }
                }
            }
            else
            {
                // The JSON message is sent only when the request has no files at all.
                return Json("No files to upload");
            }
            return Json("");
        }

        /// <summary>
        /// Each item is one employee's month, and Hours[d - 1] holds the hours for day d.
        /// </summary>
        public ActionResult SaveTimesheet(List<EmployeeTimeSheetVM> model)
        {
            try
            {
                foreach (EmployeeTimeSheetVM item in model)
                {
                    // An unknown EmployeeNumber leaves emp null, and the loop condition then skips
                    // that row entirely.
                    Employee emp = db.Employees.Where(e => e.EmployeeNumber == item.EmployeeNumber).FirstOrDefault();
                    for (int day = 1; emp != null && item.Hours != null && day <= item.Hours.Count; day++)
                    {
                        // A null hour leaves any existing attendance for that day untouched.
                        if (item.Hours[day - 1] == null)
                            continue;
                        // If Hours has more entries than the month has days, for example 31
                        // entries for April, this constructor throws on day 31.
                        DateTime date = new DateTime(item.Year, item.Month, day);
                        // The record for this employee and date is looked up so that uploading the
                        // same data again updates it instead of adding another record.
                        EmployeeAttendance att = db.EmployeeAttendances.Where(a => a.EmployeeID == emp.EmployeeID && a.StartDate == date).FirstOrDefault();
                        if (att == null)
                        {
                            att = new EmployeeAttendance { EmployeeID = emp.EmployeeID, StartDate = date, CreatedBy = CommonMethods.CurrentUserID.ToString(), CreatedDate = DateTime.Now };
                            db.EmployeeAttendances.Add(att);
                        }
                        att.ProjectMonitorID = item.ProjectMonitorID;
                        att.Hours = item.Hours[day - 1];
                        // A day with 0 hours is still saved, but attStatus is false.
                        att.attStatus = item.Hours[day - 1] > 0;
                    }
                }
                // All changes are saved in a single call after every item has been processed.
                db.SaveChanges();
                return Json("Insert", JsonRequestBehavior.AllowGet);
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }


    }

}
