/*
 * Serves the MVC pages and AJAX posts that put employees onto a project monitor, take them off,
 * extend their stay past the project end, record daily attendance and report work history. Dates
 * arrive as "MM/dd/yyyy" strings. They go through ParseDateTime and a format-and-parse round trip,
 * then drive day-by-day loops that write or update one ProjectMonitorEmployee row per employee per
 * calendar day. The mobilize, de-mobilize and extension posts keep those day rows, the
 * per-employee EmployeeProjectMonitor link row and the Employee.ProjectMonitorID column in step,
 * and the attendance save later finds a day row by its exact date. Database work goes through the
 * shared db context, except the work-data report, which uses the raw SqlConnection that
 * connection() builds.
 */
using DalvaLio.Models;
using GASDatabase.Database;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace DalvaLio.Controllers
{

    public class EmployeeMobilizationController : Controller
    {
        /// <summary>
        /// One Entity Framework context per controller instance, which MVC creates per request.
        /// Each SaveChanges call below commits on its own, so an exception partway through a loop
        /// leaves the rows already saved in place.
        /// </summary>
        private FSDEntities db = new FSDEntities();
        /// <summary>
        /// Stays null until connection() assigns it; only GetLocalApplicantDetails uses it.
        /// </summary>
        SqlConnection con;

        /// <summary>
        /// Parses a strict "MM/dd/yyyy" string with en-US rules and returns that day at midnight;
        /// input in any other shape makes ParseExact throw, and the exception reaches the calling
        /// action. As a side effect it switches the current thread's culture to "en", which the
        /// callers' later ToString and DateTime.Parse calls rely on to read month before day.
        /// </summary>
        public static DateTime ParseDateTime(string ParseDate)
        {
            try
            {
                // Setting the thread culture here, before the callers format the result, makes
                // their format-then-parse round trip give back the same date instead of swapping
                // month and day.
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en");
                System.Globalization.CultureInfo _cultureUS;


                _cultureUS = new System.Globalization.CultureInfo("en-US");
                // With month 03 and day 04 in the string the result is March 4 at 00:00; the time
                // part is zero, which the exact StartDate matches elsewhere in this controller
                // depend on.
                DateTime ReturnDate = DateTime.ParseExact(ParseDate, "MM/dd/yyyy", System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
                _cultureUS.DateTimeFormat.Calendar = new System.Globalization.GregorianCalendar();

                return ReturnDate;
            }
            catch (Exception exc)
            {
                // A bad date string ends the request with this exception rather than falling back
                // to a default date.
                throw exc;
            }
        }

        /// <summary>
        /// Builds a new, unopened SqlConnection from the "FSDConnectionString" entry on each call;
        /// the caller opens and closes it. If the entry is missing, the indexer returns null and
        /// ToString throws.
        /// </summary>
        private void connection()
        {
            string constr = ConfigurationManager.ConnectionStrings["FSDConnectionString"].ToString();
            con = new SqlConnection(constr);
        }

        /// <summary>
        /// Fills the project and employment-type dropdowns for the mobilization search page; the
        /// POST overload returns the result list as a partial view.
        /// </summary>
        public ActionResult EmployeeMobilization()
        {
            ViewBag.ProjectMonitorID = CommonMethods.GetProjectMonitorNotAllListDDL();
            ViewBag.EmployeementTypeID = CommonMethods.GetEmployeementTypeAllListDDL();
            return View();
        }

        /// <summary>
        /// Lists employees that SP_New_EmployeeAvailablity reports as available for the project
        /// between the two dates. An EmployeementTypeID of 0 means no type filter; both branches
        /// map the same fields into the same partial.
        /// </summary>
        [HttpPost]
        public ActionResult EmployeeMobilization(string Project_StartDate, string Project_EndDate, int EmployeementTypeID, int ProjectMonitorID)
        {
            string st, et;
            // Each date is parsed strictly, turned into text with the "en" culture ParseDateTime
            // has just set, and parsed back with that same culture, so dtS and dtE hold the parsed
            // days at midnight.
            DateTime NdtStartDate = ParseDateTime(Project_StartDate);
            st = Convert.ToString(NdtStartDate);

            // NdtStartDate is reused here to hold the end date before its text is taken.
            NdtStartDate = ParseDateTime(Project_EndDate);
            et = Convert.ToString(NdtStartDate);

            DateTime dtS;
            DateTime dtE;
            dtS = DateTime.Parse(st);
            dtE = DateTime.Parse(et);

            try
            {
                if (EmployeementTypeID == 0)
                {
                    // IsActive.Value needs a non-null IsActive in every row the procedure returns;
                    // a null makes the projection throw.
                    List<EmployeeMobalizationVM> employees = db.SP_New_EmployeeAvailablity(dtS, dtE, ProjectMonitorID).Select(e => new EmployeeMobalizationVM
                    {
                        EmployeeID = e.EmployeeID,
                        EmployeeNumber = e.EmployeeNumber,
                        FullName = e.FullName,
                        CategoryName = e.CategoryName,
                        IsActive = e.IsActive.Value,
                        CategoryID = e.CategoryID,
                        EmployeementTypeName = e.EmployeementTypeName,
                        AgencyName = e.AgencyName
                    }).ToList();
                    return PartialView("_EmployeeMobilization", employees);
                }
                else
                {
                    // Same query and mapping as the branch above, keeping only rows whose
                    // EmployeementTypeID equals the selected type.
                    List<EmployeeMobalizationVM> employees = db.SP_New_EmployeeAvailablity(dtS, dtE, ProjectMonitorID).Where(e => e.EmployeementTypeID == EmployeementTypeID
                    ).Select(e => new EmployeeMobalizationVM
                    {
                        EmployeeID = e.EmployeeID,
                        EmployeeNumber = e.EmployeeNumber,
                        FullName = e.FullName,
                        CategoryName = e.CategoryName,
                        IsActive = e.IsActive.Value,
                        CategoryID = e.CategoryID,
                        EmployeementTypeName = e.EmployeementTypeName,
                        AgencyName = e.AgencyName
                    }).ToList();
                    return PartialView("_EmployeeMobilization", employees);
                }
                
            }
            catch (Exception)
            {
                throw;
            }
        }


        /// <summary>
        /// Mobilizes the posted employees on a project from MobalizationDate through
        /// Project_EndDate, both days included. For each employee it first sets MobilizationDate
        /// and Status true on the existing EmployeeProjectMonitor link row, then adds one
        /// ProjectMonitorEmployee day row with MobalizationStatus true for each day in the span. On
        /// success the client gets the JSON string "Insert".
        /// </summary>
        [HttpPost]
        public ActionResult AddProjectMonitorEmployee(List<EmployeeMobalizationVM> model, int ProjectMonitorID, string MobalizationDate, string Project_EndDate)
        {
            try
            {
                string s1 = ParseDateTime(MobalizationDate).ToString();
                string s2 = ParseDateTime(Project_EndDate).ToString();

                DateTime dtS = DateTime.Parse(s1);
                DateTime dtE = DateTime.Parse(s2);

                // parstdt comes from a second parse of MobalizationDate, so it holds the same
                // value as dtS.
                string NewDateS = ParseDateTime(MobalizationDate).ToString();
                DateTime parstdt = DateTime.Parse(NewDateS);

                // The count includes both ends. A start on the 1st and an end on the 5th gives 5 -
                // 1 = 4, plus 1 = 5 day rows. An end one day before the start gives -1 + 1 = 0, so
                // no day rows are written, though the link row is still updated.
                int Dayss = (dtE.Date - dtS.Date).Days;
                int Days = Dayss + 1;

                DateTime StDate = new DateTime();
                foreach (EmployeeMobalizationVM item in model)
                {
                    // Reset for every employee so each one gets the same run of dates starting at
                    // the mobilization day.
                    StDate = dtS;

                    // Needs an EmployeeProjectMonitor row for this employee and project, as
                    // NotAssignedProjectEmployees creates. When none exists, upPM is null and the
                    // next assignment throws.
                    EmployeeProjectMonitor upPM = db.EmployeeProjectMonitors.Where(x => x.EmployeeID == item.EmployeeID && x.ProjectMonitorID == ProjectMonitorID).FirstOrDefault();
                    upPM.MobilizationDate = parstdt;
                    upPM.Status = true;
                    db.SaveChanges();

                    // The first pass writes the start date itself; every later pass first moves
                    // StDate on by one day. With Days = 3 the rows get the start day, the next day
                    // and the day after.
                    for (int i = 1; i <= Days; i++)
                    {
                        if (i == 1)
                        {
                            ProjectMonitorEmployee projectMonitor = new ProjectMonitorEmployee();

                            projectMonitor.ProjectMonitorID = ProjectMonitorID;
                            projectMonitor.Category = item.CategoryID;
                            projectMonitor.EmployeeID = item.EmployeeID;
                            projectMonitor.StartDate = StDate;
                            projectMonitor.MobalizationStatus = true;
                            projectMonitor.CreatedBy = CommonMethods.CurrentUserID.ToString();
                            projectMonitor.CreatedDate = DateTime.Now;
                            db.ProjectMonitorEmployees.Add(projectMonitor);
                            db.SaveChanges();
                        }
                        else
                        {
                            StDate = StDate.AddDays(1);

                            ProjectMonitorEmployee projectMonitor = new ProjectMonitorEmployee();

                            projectMonitor.ProjectMonitorID = ProjectMonitorID;
                            projectMonitor.Category = item.CategoryID;
                            projectMonitor.EmployeeID = item.EmployeeID;
                            projectMonitor.StartDate = StDate;
                            projectMonitor.MobalizationStatus = true;
                            projectMonitor.CreatedBy = CommonMethods.CurrentUserID.ToString();
                            projectMonitor.CreatedDate = DateTime.Now;
                            db.ProjectMonitorEmployees.Add(projectMonitor);
                            db.SaveChanges();
                        }
                    }
                }

                // The same "Insert" string is returned however many rows were written; failures
                // reach the client as an exception instead.
                return Json("Insert", JsonRequestBehavior.AllowGet);
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        /// <summary>
        /// Fills the same dropdowns as the mobilization page, for the de-mobilization page.
        /// </summary>
        public ActionResult EmployeeDeMobalization()
        {
            ViewBag.ProjectMonitorID = CommonMethods.GetProjectMonitorNotAllListDDL();
            ViewBag.EmployeementTypeID = CommonMethods.GetEmployeementTypeAllListDDL();
            return View();
        }

        /// <summary>
        /// Lists the employees SP_EmployeeMobalizationData returns for a project, with 0 meaning
        /// every employment type. EmployeeID.Value and ProjectMonitorID.Value need both columns to
        /// be non-null in each row.
        /// </summary>
        public ActionResult EmployeeMobalizingData(int ProjectMonitorID, int EmployeementTypeID)
        {
            if (EmployeementTypeID == 0)
            {
                List<EmployeeMobalizationVM> model = db.SP_EmployeeMobalizationData(ProjectMonitorID).Select(e => new EmployeeMobalizationVM
                {
                    EmployeeID = e.EmployeeID.Value,
                    EmployeeNumber = e.EmployeeNumber,
                    FullName = e.FullName,
                    CategoryName = e.CategoryName,
                    EmployeementTypeName = e.EmployeementTypeName,
                    ProjectName = e.ProjectName,
                    ProjectMonitorID = e.ProjectMonitorID.Value,
                    MobilizationDates = e.MobilizationDates,
                    Status = e.Status,
                    AgencyName = e.AgencyName
                }).ToList();

                return PartialView("_DeMobalizationEmployee", model);
            }
            else
            {
                List<EmployeeMobalizationVM> model = db.SP_EmployeeMobalizationData(ProjectMonitorID).Where(e => e.EmployeementTypeID == EmployeementTypeID).Select(e => new EmployeeMobalizationVM
                {
                    EmployeeID = e.EmployeeID.Value,
                    EmployeeNumber = e.EmployeeNumber,
                    FullName = e.FullName,
                    CategoryName = e.CategoryName,
                    EmployeementTypeName = e.EmployeementTypeName,
                    ProjectName = e.ProjectName,
                    ProjectMonitorID = e.ProjectMonitorID.Value,
                    MobilizationDates = e.MobilizationDates,
                    Status = e.Status,
                    AgencyName = e.AgencyName
                }).ToList();

                return PartialView("_DeMobalizationEmployee", model);
            }
        }

        /// <summary>
        /// De-mobilizes the posted employees. It sets DeMobilizationDate, Remarks and Status false
        /// on each employee's link row, and clears MobalizationStatus on each active day row from
        /// DeMobalizationDate through Project_EndDate. Finally it nulls Employee.ProjectMonitorID,
        /// which is the condition NotAssignedProjectEmployees checks before assigning the employee
        /// again.
        /// </summary>
        [HttpPost]
        public ActionResult EmployeeDeMobalization(List<EmployeeMobalizationVM> model, int ProjectMonitorID, string DeMobalizationDate, string Project_EndDate, string Remarks)
        {
            try
            {
                string s1 = ParseDateTime(DeMobalizationDate).ToString();
                string s2 = ParseDateTime(Project_EndDate).ToString();

                DateTime dtS = DateTime.Parse(s1);
                DateTime dtE = DateTime.Parse(s2);

                string NewDateS = ParseDateTime(DeMobalizationDate).ToString();
                // Unlike dtS, parstdt is parsed straight from the raw string. It uses the thread
                // culture that the ParseDateTime calls above set to "en", which also reads month
                // first.
                DateTime parstdt = DateTime.Parse(DeMobalizationDate);

                // Same inclusive count as in mobilization: the de-mobilization day through the
                // project end day, both included.
                int Dayss = (dtE.Date - dtS.Date).Days;
                int Days = Dayss + 1;

                DateTime StDate = new DateTime();
                foreach (EmployeeMobalizationVM item in model)
                {
                    StDate = dtS;
                    // Needs the link row for this employee and project to exist; a null upEmp
                    // makes the assignments below throw.
                    EmployeeProjectMonitor upEmp = db.EmployeeProjectMonitors.Where(x => x.EmployeeID == item.EmployeeID && x.ProjectMonitorID == ProjectMonitorID).FirstOrDefault();

                    
                    upEmp.DeMobilizationDate = parstdt;
                    upEmp.Remarks = Remarks;
                    upEmp.Status = false;
                    db.SaveChanges();

                    // A day without an active row is skipped with continue. Because the one-day
                    // step sits at the top of the else branch, the next pass still moves on to the
                    // following date.
                    for (int i = 1; i <= Days; i++)
                    {
                        if (i == 1)
                        {
                            // StartDate must match exactly, so this depends on day rows being
                            // stored at midnight, as the mobilization and extension loops store
                            // them.
                            ProjectMonitorEmployee projectMonitor = db.ProjectMonitorEmployees.Where(x => x.ProjectMonitorID == ProjectMonitorID && x.EmployeeID == item.EmployeeID && x.StartDate == StDate && x.MobalizationStatus == true).FirstOrDefault();
                            if (projectMonitor == null) continue;
                            projectMonitor.MobalizationStatus = false;
                            projectMonitor.ModifiedBy = CommonMethods.CurrentUserID.ToString();
                            projectMonitor.ModifiedDate = DateTime.Now;
                            db.SaveChanges();
                        }
                        else
                        {
                            StDate = StDate.AddDays(1);
                            ProjectMonitorEmployee projectMonitor = db.ProjectMonitorEmployees.Where(x => x.ProjectMonitorID == ProjectMonitorID && x.EmployeeID == item.EmployeeID && x.StartDate == StDate && x.MobalizationStatus == true ).FirstOrDefault();
                            if (projectMonitor == null) continue;
                            projectMonitor.MobalizationStatus = false;
                            projectMonitor.ModifiedBy = CommonMethods.CurrentUserID.ToString();
                            projectMonitor.ModifiedDate = DateTime.Now;
                            db.SaveChanges();
                        }
                    }

                    // Clearing the employee's current project happens after the day rows, once per
                    // employee, and needs the Employee row to exist.
                    Employee tblEmp = db.Employees.Where(x => x.EmployeeID == item.EmployeeID).FirstOrDefault();
                    tblEmp.ProjectMonitorID = null;
                    db.SaveChanges();
                }

                return Json("Insert", JsonRequestBehavior.AllowGet);
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        /// <summary>
        /// Fills the dropdowns for the project-extension page.
        /// </summary>
        public ActionResult ProjectExtension()
        {
            ViewBag.ProjectMonitorID = CommonMethods.GetProjectMonitorNotAllListDDL();
            ViewBag.EmployeementTypeID = CommonMethods.GetEmployeementTypeAllListDDL();
            return View();
        }

        /// <summary>
        /// Lists a project's employees from VW_ProjectEmployeesData, narrowed to one employment
        /// type unless the type is 0. CategoryID is carried because the extension post copies
        /// item.CategoryID into each new day row.
        /// </summary>
        public ActionResult ProjectEmployeeData(int ProjectMonitorID, int EmployeementTypeID)
        {
            if (EmployeementTypeID == 0)
            {
                List<EmployeeMobalizationVM> model = db.VW_ProjectEmployeesData.Where(e => e.ProjectMonitorID == ProjectMonitorID).Select(e => new EmployeeMobalizationVM
                {
                    EmployeeID = e.EmployeeID,
                    EmployeeNumber = e.EmployeeNumber,
                    FullName = e.FullName,
                    CategoryName = e.CategoryName,
                    EmployeementTypeName = e.EmployeementTypeName,
                    ProjectName = e.ProjectName,
                    ProjectMonitorID = e.ProjectMonitorID,
                    AgencyName = e.AgencyName,
                    CategoryID = e.CategoryID,
                    MobilizationDates = e.MobilizationDates,
                    Status = e.Status
                }).ToList();

                return PartialView("_ProjectEmployeeData", model);
            }
            else
            {
                List<EmployeeMobalizationVM> model = db.VW_ProjectEmployeesData.Where(e => e.ProjectMonitorID == ProjectMonitorID && e.EmployeementTypeID == EmployeementTypeID).Select(e => new EmployeeMobalizationVM
                {
                    EmployeeID = e.EmployeeID,
                    EmployeeNumber = e.EmployeeNumber,
                    FullName = e.FullName,
                    CategoryName = e.CategoryName,
                    EmployeementTypeName = e.EmployeementTypeName,
                    ProjectName = e.ProjectName,
                    ProjectMonitorID = e.ProjectMonitorID,
                    AgencyName = e.AgencyName,
                    CategoryID = e.CategoryID,
                    MobilizationDates = e.MobilizationDates,
                    Status = e.Status
                }).ToList();

                return PartialView("_ProjectEmployeeData", model);
            }
        }

        /// <summary>
        /// Extends the posted employees past Project_EndDate up to ActualDate. Day rows flagged
        /// ExtendProject are added from the day after the end date through ActualDate. After all
        /// employees, the ProjectMonitorMaster row records ActualDate, the extension flag and
        /// Remarks.
        /// </summary>
        [HttpPost]
        public ActionResult ProjectExtension(List<EmployeeMobalizationVM> model, int ProjectMonitorID, string Project_EndDate, string ActualDate, string Remarks)
        {
            try
            {
                string s2 = ParseDateTime(Project_EndDate).ToString();
                string s3 = ParseDateTime(ActualDate).ToString();

                DateTime dtA = DateTime.Parse(s3);
                DateTime dtS = DateTime.Parse(s2);


                // Day rows start the day after Project_EndDate, because the mobilization loop's
                // range already includes the end date itself.
                dtS = dtS.AddDays(1);


                // Example: with the end on the 10th and ActualDate on the 13th, dtS becomes the
                // 11th, 13 - 11 = 2, plus 1 = 3 rows for the 11th, 12th and 13th. If ActualDate
                // equals the end date, Days is 0 and no day rows are written.
                int Dayss = (dtA.Date - dtS.Date).Days;
                int Days = Dayss + 1;

              

                DateTime setDate = new DateTime();

                foreach (EmployeeMobalizationVM item in model)
                {
                    setDate = dtS;
                    #region if already mobalized
                    // An employee who was assigned but never mobilized still has a link row with
                    // null MobilizationDate and Status; that row is marked mobilized from the
                    // first extension day. Already mobilized employees keep their link row as it
                    // is.
                    EmployeeProjectMonitor upPM = db.EmployeeProjectMonitors.Where(x => x.EmployeeID == item.EmployeeID && x.ProjectMonitorID == ProjectMonitorID && x.MobilizationDate == null && x.Status == null).FirstOrDefault();

                    if (upPM != null)
                    {
                        upPM.MobilizationDate = dtS;
                        upPM.Status = true;
                        db.SaveChanges();
                    }
                    #endregion

                    // Same day-stepping pattern as in mobilization: the first pass uses setDate,
                    // and later passes add one day before writing.
                    for (int i = 1; i <= Days; i++)
                    {
                        if (i == 1)
                        {
                            ProjectMonitorEmployee projectMonitor = new ProjectMonitorEmployee();

                            projectMonitor.ProjectMonitorID = ProjectMonitorID;
                            projectMonitor.Category = item.CategoryID;
                            projectMonitor.EmployeeID = item.EmployeeID;
                            projectMonitor.StartDate = setDate;
                            projectMonitor.MobalizationStatus = true;
                            projectMonitor.ExtendProject = true;
                            projectMonitor.CreatedBy = CommonMethods.CurrentUserID.ToString();
                            projectMonitor.CreatedDate = DateTime.Now;
                            db.ProjectMonitorEmployees.Add(projectMonitor);
                            db.SaveChanges();
                        }
                        else
                        {
                            setDate = setDate.AddDays(1);

                            ProjectMonitorEmployee projectMonitor = new ProjectMonitorEmployee();

                            projectMonitor.ProjectMonitorID = ProjectMonitorID;
                            projectMonitor.Category = item.CategoryID;
                            projectMonitor.EmployeeID = item.EmployeeID;
                            projectMonitor.StartDate = setDate;
                            projectMonitor.MobalizationStatus = true;
                            projectMonitor.ExtendProject = true;
                            projectMonitor.CreatedBy = CommonMethods.CurrentUserID.ToString();
                            projectMonitor.CreatedDate = DateTime.Now;
                            db.ProjectMonitorEmployees.Add(projectMonitor);
                            db.SaveChanges();
                        }
                    }
                }

                // Needs the ProjectMonitorMaster row to exist. It is saved only after every
                // employee's rows, so an exception earlier leaves the master's ActualDate
                // unchanged.
                ProjectMonitorMaster upProl = db.ProjectMonitorMasters.Where(x => x.ProjectMonitorID == ProjectMonitorID).FirstOrDefault();
                upProl.ActualDate = dtA;
                upProl.ExtendProject = true;
                upProl.ExtendRemarks = Remarks;
                db.SaveChanges();

                return Json("Insert", JsonRequestBehavior.AllowGet);
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }



        /// <summary>
        /// Puts the employees from VW_EmployeeNOTExistProject into ViewBag.EmployeeList and fills
        /// the project dropdown for the assignment page. Unlike the other pages, that dropdown
        /// comes from GetProjectMonitorListDDL.
        /// </summary>
        public ActionResult NotAssignedProjectEmployee()
        {
            List<EmployeeViewModel> em = db.VW_EmployeeNOTExistProject.Select(e => new EmployeeViewModel
            {
                EmployeeID = e.EmployeeID,
                EmployeeNumber = e.EmployeeNumber,
                FullName = e.FullName,
                CategoryName = e.CategoryName,
                EmployeementTypeName = e.EmployeementTypeName,
                CategoryID = e.CategoryID,
                EmployeementTypeID = e.EmployeementTypeID,
                AgencyName = e.AgencyName,
                ProjectMonitor = e.ProjectMonitor
            }).ToList();
            ViewBag.EmployeeList = em;
            ViewBag.ProjectMonitorID = CommonMethods.GetProjectMonitorListDDL();
            return View();
        }

        /// <summary>
        /// Assigns each posted employee whose Employee.ProjectMonitorID is null to the given
        /// project by adding an EmployeeProjectMonitor link row and setting that column; employees
        /// already on a project are passed over without notice. The new link row leaves
        /// MobilizationDate and Status unset, which is the state ProjectExtension looks for and
        /// AddProjectMonitorEmployee fills in.
        /// </summary>
        public ActionResult NotAssignedProjectEmployees(List<EmployeeVM> model, int ProjectMonitorID)
        {
            foreach (EmployeeVM item in model)
            {
                // Needs the Employee row to exist; a null upEmp makes the check below throw.
                Employee upEmp = db.Employees.Where(x => x.EmployeeID == item.EmployeeID).FirstOrDefault();
                if (upEmp.ProjectMonitorID == null)
                {
                    // The projected EmployeeID is nullable, so FirstOrDefault gives null when the
                    // employee has no link row with Status false, and HasValue is then false. True
                    // means the employee has at least one de-mobilized link.
                    if (db.EmployeeProjectMonitors.Where(x => x.EmployeeID == item.EmployeeID && x.Status == false).Select(x => x.EmployeeID).FirstOrDefault().HasValue)
                    {
                        // Stamps ModifiedBy and ModifiedDate on the first link row found for the
                        // employee. That lookup does not filter by Status or project. The stamp is
                        // saved before the new link is added.
                        EmployeeProjectMonitor tblProMon = db.EmployeeProjectMonitors.Where(x => x.EmployeeID == item.EmployeeID).FirstOrDefault();
                        tblProMon.ModifiedBy = CommonMethods.CurrentUserID.ToString();
                        tblProMon.ModifiedDate = DateTime.Now;
                        db.SaveChanges();

                        // From here on both branches do the same thing: they add a fresh link row
                        // and then point the Employee row at the project.
                        EmployeeProjectMonitor tblEmpl = new EmployeeProjectMonitor();
                        tblEmpl.EmployeeID = item.EmployeeID;
                        tblEmpl.ProjectMonitorID = ProjectMonitorID;
                        tblEmpl.CreatedBy = CommonMethods.CurrentUserID.ToString();
                        tblEmpl.CreatedDate = DateTime.Now;
                        db.EmployeeProjectMonitors.Add(tblEmpl);
                        db.SaveChanges();

                        upEmp.ProjectMonitorID = ProjectMonitorID;
                        db.SaveChanges();
                    }
                    else
                    {
                        EmployeeProjectMonitor tblEmpl = new EmployeeProjectMonitor();
                        tblEmpl.EmployeeID = item.EmployeeID;
                        tblEmpl.ProjectMonitorID = ProjectMonitorID;
                        tblEmpl.CreatedBy = CommonMethods.CurrentUserID.ToString();
                        tblEmpl.CreatedDate = DateTime.Now;
                        db.EmployeeProjectMonitors.Add(tblEmpl);
                        db.SaveChanges();

                        upEmp.ProjectMonitorID = ProjectMonitorID;
                        db.SaveChanges();
                    }
                }
            }
            return Json("Insert", JsonRequestBehavior.AllowGet);
        }


        /// <summary>
        /// Fills the category list and the project dropdown for the availability page.
        /// </summary>
        public ActionResult EmployeeAvailablity()
        {
            ViewBag.CategoryList = db.Categories.ToList();
            ViewBag.ProjectMonitorID = CommonMethods.GetProjectMonitorListDDL();
            return View();
        }

        /// <summary>
        /// Runs the same availability procedure as the mobilization search, filtered by category
        /// instead of employment type, and maps to EmployeeViewModel without type or agency fields.
        /// ViewBag.ProjectMID is filled before the partial is rendered.
        /// </summary>
        [HttpPost]
        public ActionResult EmployeeAvailablity(string Project_StartDate, string Project_EndDate, int Category,int ProjectMonitorID)
        {
            try
            {
                ViewBag.ProjectMID = CommonMethods.GetProjectMonitorNotAllListDDL();
                string s1 = ParseDateTime(Project_StartDate).ToString();
                string s2 = ParseDateTime(Project_EndDate).ToString();
                DateTime dtS = DateTime.Parse(s1);
                DateTime dtE = DateTime.Parse(s2);

                List<EmployeeViewModel> employees = db.SP_New_EmployeeAvailablity(dtS, dtE, ProjectMonitorID).Where(e => e.CategoryID == Category
                                                  ).Select(e => new EmployeeViewModel
                                                  {
                                                      EmployeeID = e.EmployeeID,
                                                      EmployeeNumber = e.EmployeeNumber,
                                                      FullName = e.FullName,
                                                      CategoryName = e.CategoryName,
                                                      IsActive = e.IsActive.Value,
                                                      CategoryID = e.CategoryID
                                                  }).ToList();
                return PartialView("_EmployeeAvailablity", employees);

            }
            catch (Exception)
            {

                throw;
            }


        }
      

        /// <summary>
        /// The attendance page's project list holds every ProjectMonitorMaster, with its ID and
        /// name.
        /// </summary>
        public ActionResult EmployeeAttendance()
        {
            ViewBag.PONumberList = db.ProjectMonitorMasters.Select(pm => new ProjectMonitorVM
            {
                ProjectMonitorID = pm.ProjectMonitorID,
                ProjectName = pm.ProjectName
            }).ToList();
    
            return View();
        }

        /// <summary>
        /// Loads one day's time sheet for a project through SP_GetEmployeeTimeSheet. Each StartDate
        /// becomes text using the thread culture that ParseDateTime set, and EmployeeID.Value needs
        /// a non-null ID in each row.
        /// </summary>
        [HttpPost]
        public ActionResult EmployeeAttendance(int ProjectMonitorID, string Project_StartDate)
        {
            try
            {
                string s1 = ParseDateTime(Project_StartDate).ToString();

                DateTime dtS = DateTime.Parse(s1);
 

                List<EmployeeTimeAttendanceVM> model = db.SP_GetEmployeeTimeSheet(dtS,  ProjectMonitorID).Select(emp => new EmployeeTimeAttendanceVM
                {
                    EmployeeID = emp.EmployeeID.Value,
                    EmployeeNumber = emp.EmployeeNumber,
                    FullName = emp.FullName,
                    StartDates = emp.StartDate.ToString(),
                    CategoryName = emp.CategoryName,
                    attStatus = emp.attStatus
                }).ToList();

                return PartialView("_EmployeeDayAttendance", model);

            }
            catch (Exception)
            {

                throw;
            }
            
        }

        /// <summary>
        /// Records attendance for one day. For each posted employee it adds an EmployeeAttendance
        /// row, then copies the same attStatus onto that employee's ProjectMonitorEmployee day row
        /// for the date.
        /// </summary>
        [HttpPost]
        public ActionResult SaveEmployeeAttendance(List<EmployeeTimeAttendanceVM> model, string Project_StartDate, int ProjectMonitorID)
        {
            // Every attendance row gets this fixed 8 hours, whatever its attStatus.
            int iHours = 8;

            string s1 = ParseDateTime(Project_StartDate).ToString();
            DateTime dtS= DateTime.Parse(s1);

            foreach (EmployeeTimeAttendanceVM item in model)
            {
                EmployeeAttendance tblAtt = new EmployeeAttendance();
                tblAtt.ProjectMonitorID = ProjectMonitorID;
                tblAtt.EmployeeID = item.EmployeeID;
                tblAtt.StartDate = dtS;
                tblAtt.attStatus = item.attStatus;
                tblAtt.Hours = iHours;
                tblAtt.CreatedBy = CommonMethods.CurrentUserID.ToString();
                tblAtt.CreatedDate = DateTime.Now;
                db.EmployeeAttendances.Add(tblAtt);
                db.SaveChanges();


                // The day row is matched on its exact StartDate, so it must already exist for that
                // date from mobilization or extension. If it does not, tblPr is null and the
                // assignment throws, after the attendance row has been saved.
                ProjectMonitorEmployee tblPr = db.ProjectMonitorEmployees.Where(x => x.StartDate  == dtS && x.ProjectMonitorID== ProjectMonitorID && x.EmployeeID == item.EmployeeID).FirstOrDefault();
                tblPr.attStatus = item.attStatus;
                db.SaveChanges();
            }
            return Json("Insert", JsonRequestBehavior.AllowGet);
            
        }

        /// <summary>
        /// Fills the employment-type and employee dropdowns for the work-details page.
        /// </summary>
        public ActionResult EmployeeWorkDetails()
        {
            ViewBag.EmployeementTypeID = CommonMethods.GetEmployeementTypeAllListDDL();
            ViewBag.EmployeeID = CommonMethods.GetAllEmployeesListDDL();
            return View();
        }
        
        /// <summary>
        /// Reports work rows between two dates through SP_EmployeeWorkData over a plain
        /// SqlConnection. EmployeeID is sent as a string parameter. Rows are then narrowed to one
        /// employment type in memory unless EmployeementTypeID is 0.
        /// </summary>
        public ActionResult GetLocalApplicantDetails(string StartDate, string EndDate, string EmployeeID, int EmployeementTypeID)
        {
            string st, et;
            DateTime NdtStartDate = ParseDateTime(StartDate);
            st = Convert.ToString(NdtStartDate);
            NdtStartDate = ParseDateTime(EndDate);
            et = Convert.ToString(NdtStartDate);

            DateTime dtS;
            DateTime dtE;
            dtS = DateTime.Parse(st);
            dtE = DateTime.Parse(et);

            // Must run before the command is built, because con is null until connection() assigns
            // it.
            connection();
          
            var qur1 = new SqlCommand("SP_EmployeeWorkData", con);
            qur1.CommandType = CommandType.StoredProcedure;
            qur1.Parameters.AddWithValue("@StartDate", dtS);
            qur1.Parameters.AddWithValue("@EndDate", dtE);
            qur1.Parameters.AddWithValue("@EmployeeID", EmployeeID);
            con.Open();
            SqlDataReader dr = qur1.ExecuteReader();
            List<EmployeeMobalizationVM> model = new List<EmployeeMobalizationVM>();
            // Rows are read inside try so the finally block closes con even when a conversion
            // throws, for example Convert.ToInt32 on a DBNull EmployeeID or EmployeementTypeID.
            try
            {
                while (dr.Read())
                {
                    // Columns are read by name, so the procedure must return every one listed
                    // here; a missing column makes the reader's indexer throw.
                    EmployeeMobalizationVM AW = new EmployeeMobalizationVM()
                    {              
                        EmployeeID = Convert.ToInt32(dr["EmployeeID"]),
                        StartDate = dr["StartDate"].ToString(),
                        EmployeeNumber = dr["EmployeeNumber"].ToString(),
                        FullName = dr["FullName"].ToString(),
                        attdStatus = dr["attdStatus"].ToString(),
                        CategoryName = dr["CategoryName"].ToString(),
                        EmployeementTypeName = dr["EmployeementTypeName"].ToString(),
                        EmployeementTypeID = Convert.ToInt32(dr["EmployeementTypeID"])
                    };
                    model.Add(AW);
                }
            }
            finally
            {
                con.Close();
            }

            // 0 keeps every row; any other value keeps only rows of that employment type.
            if (EmployeementTypeID == 0)
            {
                List<EmployeeMobalizationVM> workData = model.ToList();
                return PartialView("_EmployeeWorkData", workData);
            }
            else
            {
                List<EmployeeMobalizationVM> workData = model.Where(x => x.EmployeementTypeID == EmployeementTypeID).ToList();
                return PartialView("_EmployeeWorkData", workData);
            }          
        }

        /// <summary>
        /// Returns, as JSON, the project's start date, end date and ActualDate. When ActualDate is
        /// null (ProjectExtension is the action here that sets it), it falls back to
        /// Project_EndDate. Project_StartDate.Value and Project_EndDate.Value need both dates to be
        /// set.
        /// </summary>
        public ActionResult GetProjectMonitor(int ProjectMonitorID)
        {

            List<ProjectMonitorVM> xmodel = db.ProjectMonitorMasters.Where(pm => pm.ProjectMonitorID == ProjectMonitorID).Select(pm => new ProjectMonitorVM
            {
                Project_StartDate = pm.Project_StartDate.Value,
                Project_EndDate = pm.Project_EndDate.Value,
                ActualDate = pm.ActualDate
            }).ToList();

            foreach (ProjectMonitorVM item in xmodel)
            {
                // The fallback is applied after the list is loaded, so it changes only the
                // returned objects and not the stored master row.
                if (!item.ActualDate.HasValue)
                {
                    item.ActualDate = item.Project_EndDate;
                }
            }
            return Json(xmodel, JsonRequestBehavior.AllowGet);
        }
    }
}
