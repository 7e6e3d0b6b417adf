/*
 * An MVC controller that records project monitors, their category detail lines and their
 * day-by-day employee assignments through one Entity Framework context and several stored
 * procedures. Create (POST) saves a master row and puts its generated id and purchase order number
 * into Session. AddProjectDetail reads those Session values, so it only works after Create in the
 * same session. AddProjectMonitorEmployee (GET) gathers the data for assigning employees. Its POST
 * marks each chosen employee as mobilized and writes one ProjectMonitorEmployee row per calendar
 * day of the range. The remaining actions edit or display the stored rows.
 */
using GASDatabase;
using GASDatabase.Database;
using GASDatabase.DBHandler;
using DalvaLio.Models;
using Microsoft.Reporting.WebForms;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.ComponentModel.DataAnnotations;
using System.Globalization;

namespace DalvaLio.Controllers
{
    public class ProjectMonitorController : Controller
    {
        /// <summary>
        /// One context per controller instance, shared by every action. Each SaveChanges call
        /// writes whatever that context is tracking at that moment.
        /// </summary>
        FSDEntities db = new FSDEntities();

        /// <summary>
        /// Parses strictly with the pattern MM/dd/yyyy in en-US, so month and day need two digits
        /// and the year four. A value such as "3/..." with a one-digit month raises a
        /// FormatException, which the catch rethrows.
        /// </summary>
        public static DateTime ParseDateTime(string ParseDate)
        {


            try
            {


                // Changes the culture of the current thread, not just this call. Later
                // culture-sensitive formatting and parsing on the thread, such as the ToString and
                // DateTime.Parse round trip in AddProjectMonitorEmployee, therefore uses "en".
                System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("en");

                CultureInfo us = new CultureInfo("en-US");

                DateTime pDate = DateTime.ParseExact(ParseDate,
                        "MM/dd/yyyy", (CultureInfo.CreateSpecificCulture("en-US")));


                us.DateTimeFormat.Calendar = new GregorianCalendar();

                return pDate;
            }
            catch (Exception ex)
            {
                throw ex;
            }


        }

        #region helper methods 
        /// <summary>
        /// Builds an otherwise empty view model whose only filled members are the dropdown lists.
        /// Each list comes from its own CommonMethods lookup.
        /// </summary>
        public ProjectMonitorVM Model()
        {

            var Model = new ProjectMonitorVM
            {
                /**************** For DDL List  *********************/
                CategoryGroupDDL = CommonMethods.GetCategoryListDDL(),
                CustomerGroupDDL = CommonMethods.GetCustomerListDDL(),
                SiteCoordinatorGroupDDL = CommonMethods.GetSiteCordinatorListDDL(),
                FinanceManagerGroupDDL = CommonMethods.GetFinanceManagerListDDL(),
                ProjectManagerGroupDDL = CommonMethods.GetProjectManagerListDDL(),
                ProjectTypeGroupDDL = CommonMethods.GetProjectTypeListDDL(),
                LocationGroupDDL = CommonMethods.GetLocationsListDDL(),
                /***********************End List*******************************/
            }; return Model;
        }
        #endregion


        /// <summary>
        /// Serves the create form. Besides the dropdown model, it puts the full category,
        /// employment type and pay type tables in ViewBag for the detail rows entered on the same
        /// page.
        /// </summary>
        public ActionResult Create()
        {
            try
            {

                ViewBag.Categories = db.Categories.ToList();
                ViewBag.EmployeementTypes = db.EmployeementTypes.ToList();
                ViewBag.PayTypes = db.PayTypes.ToList();

                return View(Model());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Copies the posted fields onto a new master entity, sets Project_Status to 1 and stamps
        /// the current user and local time before saving.
        /// </summary>
        [HttpPost]
        public ActionResult Create(ProjectMonitorVM model)
        {
            try
            {

                ProjectMonitorMaster pm = new ProjectMonitorMaster();
                pm.PurchaseOrderNumber = model.PurchaseOrderNumber;
                pm.ProjectID = model.ProjectID;
                pm.ProjectName = model.ProjectName;
                pm.CustomerID = model.CustomerID;
                pm.PurchaseOrderValue = model.PurchaseOrderValue;
                pm.ProjectManager = model.ProjectManager;
                pm.FinanceManager = model.FinanceManager;
                pm.SiteCoOrdinater = model.SiteCoOrdinater;
                pm.Project_StartDate = model.Project_StartDate;
                pm.Project_EndDate = model.Project_EndDate;
                pm.ProjectType = model.ProjectType;
                pm.Location = model.Location;
                pm.Latitude = model.Latitude;
                pm.Longitude = model.Longitude;
                pm.Project_Status = 1;
                pm.CreatedBy = CommonMethods.CurrentUserID.ToString();
                pm.CreatedDate = DateTime.Now;

                db.ProjectMonitorMasters.Add(pm);
                // The save runs before the id is read, because the generated ProjectMonitorID is
                // only filled into pm once the insert has completed.
                db.SaveChanges();


                int projectmonitorid = pm.ProjectMonitorID;
                // int.ToString never returns null, so this block runs after every successful save.
                // It re-reads the row just inserted to get its purchase order number for Session.
                if (projectmonitorid.ToString() != null)
                {
                    var u = db.ProjectMonitorMasters.Where(x => x.ProjectMonitorID == projectmonitorid).FirstOrDefault();
                    var s = u.PurchaseOrderNumber;
                    Session["PurchaseOrderNumber"] = s;
                }

                // These Session keys tie later AddProjectDetail calls to this project. Another
                // Create in the same session overwrites them, so later details attach to the newer
                // project.
                Session["PROJECTMONITORID"] = projectmonitorid;
                return Json("Inserted", JsonRequestBehavior.AllowGet);


            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Lists every project from the stored procedure. The casts on the start and end dates make
        /// a row with a null date throw InvalidOperationException when the list is materialized.
        /// </summary>
        public ActionResult Index()
        {
            List<ProjectMonitorVM> ProjectMonitorInformation = db.SP_View_ProjectMonitorInformation().Select(pm => new ProjectMonitorVM
            {
                ProjectMonitorID = pm.ProjectMonitorID,
                PurchaseOrderNumber = pm.PurchaseOrderNumber,
                ClientName = pm.ClientName,
                ProjectName = pm.ProjectName,
                PurchaseOrderValue = pm.PurchaseOrderValue,
                ProjectManagerName = pm.ProjectManagerName,
                SiteCoOrdinaterName = pm.SiteCoOrdinaterName,
                Project_StartDate = (DateTime)pm.Project_StartDate,
                Project_EndDate = (DateTime)pm.Project_EndDate,
                LocationName = pm.LocationName,
                Latitude = pm.Latitude,
                Longitude = pm.Longitude
            }
            
            ).ToList();


            ViewBag.ProjectMonitorInformation = ProjectMonitorInformation;
            return View();
        }


        #region ProjectDetails
        /// <summary>
        /// Returns a message instead of saving when no project id is in Session. Each detail row
        /// takes the project id and purchase order number from Session, not from the posted items.
        /// </summary>
        [HttpPost]
        public ActionResult AddProjectDetail(List<ProjectCategoryVM> model)
        {
            try
            {
                if (Session["PROJECTMONITORID"] == null)
                    return Json("Save the project first", JsonRequestBehavior.AllowGet);
                foreach (ProjectCategoryVM item in model)
                {
                    var projectid = Session["PROJECTMONITORID"].ToString();
                    var s = Session["PurchaseOrderNumber"].ToString();
                    ProjectMonitorDetail pd = new ProjectMonitorDetail();
                    pd.PurchaseOrderNumber = s;
                    pd.ProjectMonitorID = Convert.ToInt32(projectid);
                    pd.Category = item.Category;
                    pd.Quantity = item.Quantity;
                    pd.EmployeementTypeID = item.EmployeementTypeID;
                    pd.PayTypeID = item.PayTypeID;
                    pd.Price = item.Price;
                    pd.CreatedBy = CommonMethods.CurrentUserID.ToString();
                    pd.CreatedDate = DateTime.Now;
                    db.ProjectMonitorDetails.Add(pd);
                    // Saving inside the loop stores rows one at a time. If a later row fails, the
                    // earlier rows of the same post are already in the database.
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
        /// Matches on both PMD_ID and ProjectMonitorID, so a detail is only changed under the
        /// project given. When nothing matches, u is null and the first assignment throws
        /// NullReferenceException.
        /// </summary>
        public ActionResult UpdateProjectDetails(int ProjectMonitorID, int PMD_ID, int EmployeementTypeID, int CategoryID, int Quantity, int PayTypeID, decimal Price)
        {

            var u = db.ProjectMonitorDetails.Where(x => x.PMD_ID == PMD_ID && x.ProjectMonitorID == ProjectMonitorID).FirstOrDefault();
            u.EmployeementTypeID = EmployeementTypeID;
            u.Category = CategoryID;
            u.Quantity = Quantity;
            u.PayTypeID = PayTypeID;
            u.Price = Price;
            db.SaveChanges();

            // Returns the URL of the project's view page as JSON rather than redirecting, leaving
            // navigation to the caller.
            var url = Url.Action("ViewProjectMonitor", "ProjectMonitor", new { id = ProjectMonitorID });

            return Json(url, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Loads the master row through the same stored procedure as Index, filtered by id after it
        /// runs. It also loads the project's detail rows and the lookup tables used to edit them.
        /// </summary>
        public ActionResult ViewProjectMonitor(int id)
        {
            ViewBag.ProjectMaster = db.SP_View_ProjectMonitorInformation().Where(pm => pm.ProjectMonitorID == id).ToList();
            ViewBag.ProjectDetails = db.ProjectMonitorDetails.Where(d => d.ProjectMonitorID == id).ToList();
            ViewBag.Categories = db.Categories.ToList();
            ViewBag.EmployeementTypes = db.EmployeementTypes.ToList();
            ViewBag.PayTypes = db.PayTypes.ToList();
            return View();
        }

        #endregion

        #region Project Monitor Employee


        public ActionResult AddProjectMonitorEmployee(int ProjectMonitorID, DateTime StartDate, DateTime EndDate)
        {

            // An inner join on Clients, so a project whose CustomerID has no matching client
            // produces an empty ProjectMaster list.
            List<ProjectMonitorVM> ProjectMaster = (from pr in db.ProjectMonitorMasters join c in db.Clients on pr.CustomerID equals c.ID where pr.ProjectMonitorID == ProjectMonitorID select new ProjectMonitorVM { ProjectMonitorID = pr.ProjectMonitorID, ProjectName = pr.ProjectName, PurchaseOrderNumber = pr.PurchaseOrderNumber, ClientName = c.ClientName, Project_StartDate = pr.Project_StartDate.Value, Project_EndDate = pr.Project_EndDate.Value, ProjectID = pr.ProjectID }).ToList();

            // RemainEmployees is the requested quantity minus those already assigned. For example,
            // Quantity 5 with 3 assigned gives 2. A null AssignedEmployees makes the cast throw.
            List<ProjectMonitorDetailVM> ProjectCategoryDetails = db.SP_GetCouuntProjectEmployees(ProjectMonitorID).Select(pmd => new ProjectMonitorDetailVM
            {
                ProjectMonitorID = pmd.ProjectMonitorID,
                CategoryName = pmd.CategoryName,
                Quantity = pmd.Quantity,
                Category = (int)pmd.Category,
                EmployeementTypeName = pmd.EmployeementTypeName,
                AssignedEmployees = (int)pmd.AssignedEmployees,
                RemainEmployees = pmd.Quantity - ((int)pmd.AssignedEmployees)
            }).ToList();


            // Employees available for the requested StartDate to EndDate window of this project,
            // as decided by the stored procedure. They are passed to the view as the available
            // list.
            var employeelist = db.SP_New_EmployeeAvailablity(StartDate, EndDate, ProjectMonitorID).Select(e =>
                 new EmployeeViewModel
                 {
                     EmployeeID = e.EmployeeID,
                     EmployeeNumber = e.EmployeeNumber,
                     FullName = e.FullName,
                     CategoryName = e.CategoryName,
                     IsActive = (bool)e.IsActive,
                     CategoryID = e.CategoryID
                 }).ToList();

            // Employees already linked to the project, passed as the assigned list alongside the
            // available one.
            var MobEmployeeList = db.SP_GetPMEmployeeDetails(ProjectMonitorID).Select(pmemp =>
                 new ProjectMonitorDetailVM
                 {
                     EmployeeID = (int)pmemp.EmployeeID,
                     EmployeeNumber = pmemp.EmployeeNumber,
                     FullName = pmemp.FullName,
                     CategoryName = pmemp.CategoryName,
                     ProjectMonitorID = ProjectMonitorID
                 }).ToList();

            ViewBag.ProjectCategoryDetails = ProjectCategoryDetails;
            ViewBag.ProjectMaster = ProjectMaster;

            var model = new MultiPartialViewModel()
            {
                AvailbleEmplist = employeelist,
                AssignedEmplist = MobEmployeeList
            };


            return View(model);
        }

        [HttpPost]
        public ActionResult AddProjectMonitorEmployee(List<EmployeeAvailableListVM> model, int ProjectMonitorID, string Project_StartDate, string Project_EndDate)
        {
            try
            {

                // The strictly parsed dates are turned into strings with the thread culture and
                // parsed back with DateTime.Parse. The round trip relies on ParseDateTime having
                // set that culture to "en" just before.
                var frm = ParseDateTime(Project_StartDate).ToString();
                var to = ParseDateTime(Project_EndDate).ToString();

                DateTime ForStart = DateTime.Parse(frm);
                DateTime StartDate = new DateTime();
                DateTime toDate = DateTime.Parse(to);

                var s = ParseDateTime(Project_StartDate).ToString();

                DateTime MobAssign = DateTime.Parse(s);
                // The day count is inclusive of both ends. A start on day 1 and an end on day 3
                // give Days 2 and TotalDays 3. If the end is before the start, TotalDays is zero
                // or less and no daily rows are written.
                var Days = (toDate.Date - ForStart.Date).Days;
                var TotalDays = Days + 1;

                foreach (EmployeeAvailableListVM item in model)
                {

                    // Reset for each employee so every employee's daily rows begin at the project
                    // start, not where the previous employee's loop stopped.
                    StartDate = ForStart;
                    // Needs an existing link row for the employee and project. If none exists, emp
                    // is null and setting MobilizationDate throws, and rows saved for earlier
                    // employees stay saved.
                    var emp = db.EmployeeProjectMonitors.Where(x => x.EmployeeID == item.EmployeeID && x.ProjectMonitorID == ProjectMonitorID).FirstOrDefault();
                    // The mobilization date recorded is the parsed start date.
                    emp.MobilizationDate = MobAssign;
                    emp.Status = true;
                    db.SaveChanges();



                    // Day 1 uses the start date unchanged. Each later day first advances StartDate
                    // by one, so the inserted rows run from the start date through the end date,
                    // one per day.
                    for (int day = 1; day <= TotalDays; day++)
                    {
                        if (day == 1)
                        {

                            var pme = new ProjectMonitorEmployee();
                            pme.ProjectMonitorID = ProjectMonitorID;
                            pme.Category = item.Category;
                            pme.EmployeeID = item.EmployeeID;
                            pme.StartDate = StartDate;
                            pme.MobalizationStatus = true;
                            pme.CreatedBy = CommonMethods.CurrentUserID.ToString();
                            pme.CreatedDate = DateTime.Now;
                            db.ProjectMonitorEmployees.Add(pme);
                            db.SaveChanges();
                        }
                        else
                        {
                            StartDate = StartDate.AddDays(1);

                            var pme = new ProjectMonitorEmployee();
                            pme.ProjectMonitorID = ProjectMonitorID;
                            pme.Category = item.Category;
                            pme.EmployeeID = item.EmployeeID;
                            pme.StartDate = StartDate;
                            pme.MobalizationStatus = true;
                            pme.CreatedBy = CommonMethods.CurrentUserID.ToString();
                            pme.CreatedDate = DateTime.Now;
                            db.ProjectMonitorEmployees.Add(pme);
                            db.SaveChanges();

                        }
                    }



                }

                return Json("Insert", JsonRequestBehavior.AllowGet);




            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Shows one employee's daily rows for a project. The stored procedure's PME_ID goes into
        /// the PMD_ID member, and each row's StartDate is the day that row covers.
        /// </summary>
        public ActionResult GetEmployeeWorkDetails(int ProjectMonitorID, int EmployeeID)
        {


            List<ProjectMonitorDetailVM> EmployeeWorkDetails = db.SP_GetEmployeeWorkDetails(ProjectMonitorID, EmployeeID).
                 Select(emp => new ProjectMonitorDetailVM
                 {

                     PMD_ID = emp.PME_ID,
                     EmployeeID = (int)emp.EmployeeID,
                     EmployeeNumber = emp.EmployeeNumber,
                     FullName = emp.FullName,
                     CategoryName = emp.CategoryName,
                     Project_StartDate = (DateTime)emp.StartDate
                 }).ToList();


            ViewBag.EmployeeWorkDetails = EmployeeWorkDetails;

            return View();
        }

        #endregion
    }
}
