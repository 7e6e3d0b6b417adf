/*
 * Static helpers for the MVC controllers: current-user values kept in session, a fixed-zone clock,
 * a month-first date parser, a file-extension check, a password update and many builders of
 * drop-down option lists. Each list builder opens its own FSDEntities context and projects one
 * table, sometimes filtered or joined, into a view model with an id and a label. It runs the query
 * with ToList and passes the rows to SelectList, which reads the two named properties by
 * reflection. The items then get a placeholder with value "0" at index 0, and some builders add a
 * second option at index 1. The session members read HttpContext.Current, so they only see stored
 * values while a request with session state is running.
 */
namespace DalvaLio.Models
{
    using DalvaLio.DatabaseModels;
    using DalvaLio.DatabaseModels.Equipment;
    using GASDatabase.Database;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Entity;
    using System.Globalization;
    using System.Linq;
    using System.Threading;
    using System.Web;
    using System.Web.Mvc;
    public class CommonMethods
    {
        private FSDEntities db = new FSDEntities();
        // The signed-in user of the current request, kept in its session (0 / null where there is none).
        public static int CurrentUserID
        {
            // Convert.ToInt32 turns a null object into 0, so both a missing session and a session
            // without a "UserID" key read as 0, never as an exception.
            get { return Convert.ToInt32(Session == null ? null : Session["UserID"]); }
            // The setter dereferences Session directly, so it needs a live request with session
            // state; outside one Session is null and the assignment throws NullReferenceException.
            set { Session["UserID"] = value; }
        }
        public static string CurrentEmployeeNumber
        {
            // The "as string" cast yields null both when the key is absent and when something
            // other than a string was stored under it.
            get { return Session == null ? null : Session["EmployeeNumber"] as string; }
            // Like the UserID setter, this needs a request with session state, because Session is
            // not checked for null here.
            set { Session["EmployeeNumber"] = value; }
        }
        /// <summary>
        /// Shared by the two properties above; HttpContext.Current is null outside request
        /// processing, for example on a background thread, and Session is also null when the
        /// handler has no session state.
        /// </summary>
        private static System.Web.SessionState.HttpSessionState Session
        {
            // Returning null here lets the getters fall back to 0 or null instead of throwing when
            // no request is active.
            get { return HttpContext.Current == null ? null : HttpContext.Current.Session; }
        }
        /// <summary>
        /// Returns the current wall-clock time of the "Arab Standard Time" zone, whatever the
        /// server's own zone is.
        /// </summary>
        public static DateTime TimeZones()
        {
            DateTime utcTime;
            DateTime arabTime;
            utcTime = DateTime.UtcNow;
            // FindSystemTimeZoneById reads the machine's time zone data and throws
            // TimeZoneNotFoundException if this id is not registered there.
            TimeZoneInfo arabZone = TimeZoneInfo.FindSystemTimeZoneById("Arab Standard Time");
            // The converted value has DateTimeKind.Unspecified, so it must not be passed through
            // another local or UTC conversion. With the zone's fixed +3 offset, 09:00 UTC becomes
            // 12:00.
            arabTime = TimeZoneInfo.ConvertTimeFromUtc(utcTime, arabZone);
            return arabTime;
        }
        /// <summary>
        /// Parses a string that must be month first, in exactly two digits for month and day and
        /// four for the year; a single-digit part or any other layout throws.
        /// </summary>
        public static DateTime ParseDateTime(string ParseDate)
        {
            try
            {
                // Changes the culture of the current thread, which then applies to later
                // formatting and parsing on that thread too, not only inside this method.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en");
                var culture = new CultureInfo("en-US");
                // The explicit en-US provider makes this parse independent of the thread culture
                // set above. A null input throws ArgumentNullException, and a string not matching
                // the pattern throws FormatException.
                DateTime date = DateTime.ParseExact(ParseDate, "MM/dd/yyyy",
                CultureInfo.CreateSpecificCulture("en-US"));
                culture.DateTimeFormat.Calendar = new GregorianCalendar();
                return date;
            }
            catch (Exception ex)
            {
                // Any parse error reaches the caller; nothing is swallowed or turned into a
                // default date.
                throw ex;
            }
        }
        /// <summary>True when the file name ends in one of the given extensions (".pdf", ...), in any case.</summary>
        public static bool IsAllowedFile(string fileName, params string[] extensions)
        {
            // GetExtension returns the extension with its leading dot, and only the file name is
            // lower-cased, so entries in extensions must be lower-case with the dot. For example,
            // "Scan.PDF" matches ".pdf" but not ".PDF". A null name or a name without an extension
            // becomes "", which matches only if "" is passed.
            return extensions.Contains(System.IO.Path.GetExtension(fileName ?? "").ToLowerInvariant());
        }
        /// <summary>
        /// Builds the employee list with an extra "All" option; labels are the employee number, "-
        /// " and the full name, and values are EmployeeIDs.
        /// </summary>
        public static List<SelectListItem> GetAllEmployeesListDDL()
        {
            FSDEntities db = new FSDEntities();
            // The projection runs in the database and ToList executes it at once, so the rows are
            // loaded before the context is left.
            var ddlObj = db.Employees.Select(emp => new EmployeeViewModel
            {
                EmployeeID = emp.EmployeeID,
                EmployeeName = emp.EmployeeNumber + "- " + emp.FullName
            }
              ).ToList();
            // The strings "EmployeeID" and "EmployeeName" are read by reflection, so renaming a
            // view model property without changing these strings breaks at run time, not at
            // compile time.
            SelectList ddlCollection = new SelectList(ddlObj, "EmployeeID", "EmployeeName");
            List<SelectListItem> DDL = ddlCollection.ToList();
            // The placeholder posts 0, so controllers treat 0 as no choice made; it is marked
            // Selected so it shows first.
            DDL.Insert(0, new SelectListItem { Selected = true, Text = "Select Employee Name", Value = "0" });
            // "All" posts -1, so a receiving action can tell it from both the placeholder (0) and
            // any real EmployeeID.
            DDL.Insert(1, new SelectListItem { Text = "All", Value = "-1" });
            return DDL;
        }
        /// <summary>
        /// Same list as the builder above but without the "All" option, for forms that need one
        /// real employee.
        /// </summary>
        public static List<SelectListItem> GetEmployeesListDDL()
        {
            FSDEntities db = new FSDEntities();
            var ddlObj = db.Employees.Select(emp => new EmployeeViewModel
            {
                EmployeeID = emp.EmployeeID,
                EmployeeName = emp.EmployeeNumber + "- " + emp.FullName
            }
              ).ToList();
            SelectList ddlCollection = new SelectList(ddlObj, "EmployeeID", "EmployeeName");
            List<SelectListItem> DDL = ddlCollection.ToList();
            DDL.Insert(0, new SelectListItem { Selected = true, Text = "Select Employee Name", Value = "0" });
            return DDL;
        }
        public static List<SelectListItem> GetSiteCordinatorListDDL()
        {
            FSDEntities db = new FSDEntities();
            // Only employees with CategoryID 5 are listed; the labels use the same number-and-name
            // format as the full employee list.
            var ddlObj = db.Employees.Where(emp => emp.CategoryID == 5).Select(emp => new EmployeeViewModel
            {
                EmployeeID = emp.EmployeeID,
                EmployeeName = emp.EmployeeNumber + "- " + emp.FullName
            }
              ).ToList();
            SelectList ddlCollection = new SelectList(ddlObj, "EmployeeID", "EmployeeName");
            List<SelectListItem> DDL = ddlCollection.ToList();
            // Unlike the other builders, this placeholder is not marked Selected, although it
            // still comes first in the list.
            DDL.Insert(0, new SelectListItem { Selected = false, Text = "Select Employee Name", Value = "0" });
            return DDL;
        }
        public static List<SelectListItem> GetFinanceManagerListDDL()
        {
            FSDEntities db = new FSDEntities();
            // Same shape as the site list above, filtered to CategoryID 1059, and its placeholder
            // is marked Selected.
            var ddlObj = db.Employees.Where(emp => emp.CategoryID == 1059).Select(emp => new EmployeeViewModel
            {
                EmployeeID = emp.EmployeeID,
                EmployeeName = emp.EmployeeNumber + "- " + emp.FullName
            }
              ).ToList();
            SelectList ddlCollection = new SelectList(ddlObj, "EmployeeID", "EmployeeName");
            List<SelectListItem> DDL = ddlCollection.ToList();
            DDL.Insert(0, new SelectListItem { Selected = true, Text = "Select Employee Name", Value = "0" });
            return DDL;
        }
        public static List<SelectListItem> GetProjectManagerListDDL()
        {
            FSDEntities db = new FSDEntities();
            // Filtered to CategoryID 1060; otherwise identical to the other employee builders.
            var ddlObj = db.Employees.Where(emp => emp.CategoryID == 1060).Select(emp => new EmployeeViewModel
            {
                EmployeeID = emp.EmployeeID,
                EmployeeName = emp.EmployeeNumber + "- " + emp.FullName
            }
              ).ToList();
            SelectList ddlCollection = new SelectList(ddlObj, "EmployeeID", "EmployeeName");
            List<SelectListItem> DDL = ddlCollection.ToList();
            DDL.Insert(0, new SelectListItem { Selected = true, Text = "Select Employee Name", Value = "0" });
            return DDL;
        }
        public static List<SelectListItem> GetUserRolesListDDL()
        {
            FSDEntities db = new FSDEntities();
            // Role values are UserRoleIDs and labels are the role names, with the usual
            // placeholder 0 in front.
            var ddlObj = db.UserRoles.Select(role => new UserViewModel
            {
                UserRoleID = role.UserRoleID,
                UserRoleName = role.UserRoleName
            }
              ).ToList();
            SelectList ddlCollection = new SelectList(ddlObj, "UserRoleID", "UserRoleName");
            List<SelectListItem> DDL = ddlCollection.ToList();
            DDL.Insert(0, new SelectListItem { Selected = true, Text = "Select UserRole Name", Value = "0" });
            return DDL;
        }
        public static List<SelectListItem> GetDesignationListDDL()
        {
            FSDEntities db = new FSDEntities();
            // Designations are listed in the order the database returns them, since there is no
            // ordering clause.
            var ddlObj = db.Designations.Select(desig => new DesignationVM
            {
                DesignationID = desig.DesignationID,
                DesignationName = desig.DesignationName
            }
              ).ToList();
            SelectList ddlCollection = new SelectList(ddlObj, "DesignationID", "DesignationName");
            List<SelectListItem> DDL = ddlCollection.ToList();
            DDL.Insert(0, new SelectListItem { Selected = true, Text = "Select Designation", Value = "0" });
            return DDL;
        }
        public static List<SelectListItem> GetDepartmentListDDL()
        {
            FSDEntities db = new FSDEntities();
            // Departments are listed by id and name, with the usual placeholder 0 in front.
            var ddlObj = db.Departments.Select(dept => new DepartmentVM
            {
                DepartmentID = dept.DepartmentID,
                DepartmentName = dept.DepartmentName
            }
              ).ToList();
            SelectList ddlCollection = new SelectList(ddlObj, "DepartmentID", "DepartmentName");
            List<SelectListItem> DDL = ddlCollection.ToList();
            DDL.Insert(0, new SelectListItem { Selected = true, Text = "Select Department", Value = "0" });
            return DDL;
        }
        public static List<SelectListItem> GetProjectListDDL()
        {
            FSDEntities db = new FSDEntities();
            // Projects are listed by ProjectID and ProjectName, with the usual placeholder 0 in
            // front.
            var ddlObj = db.Projects.Select(p => new ProjectVM
            {
                ProjectID = p.ProjectID,
                ProjectName = p.ProjectName
            }
              ).ToList();
            SelectList ddlCollection = new SelectList(ddlObj, "ProjectID", "ProjectName");
            List<SelectListItem> DDL = ddlCollection.ToList();
            DDL.Insert(0, new SelectListItem { Selected = true, Text = "Select Project", Value = "0" });
            return DDL;
        }
        public static List<SelectListItem> GetLocationsListDDL()
        {
            FSDEntities db = new FSDEntities();
            // Locations are listed by id and name, with the usual placeholder 0 in front.
            var ddlObj = db.Locations.Select(loc => new LocationVM
            {
                LocationID = loc.LocationID,
                LocationName = loc.LocationName
            }
              ).ToList();
            SelectList ddlCollection = new SelectList(ddlObj, "LocationID", "LocationName");
            List<SelectListItem> DDL = ddlCollection.ToList();
            DDL.Insert(0, new SelectListItem { Selected = true, Text = "Select Location", Value = "0" });
            return DDL;
        }
        public static List<SelectListItem> GetEmployeementTypeListDDL()
        {
            FSDEntities db = new FSDEntities();
            // Employment types are listed by id and name, with only the placeholder added.
            var ddlObj = db.EmployeementTypes.Select(emptype => new EmployeementTypeVM
            {
                EmployeementTypeID = emptype.EmployeementTypeID,
                EmployeementTypeName = emptype.EmployeementTypeName
            }
              ).ToList();
            SelectList ddlCollection = new SelectList(ddlObj, "EmployeementTypeID", "EmployeementTypeName");
            List<SelectListItem> DDL = ddlCollection.ToList();
            DDL.Insert(0, new SelectListItem { Selected = true, Text = "Select EmployeementType", Value = "0" });
            return DDL;
        }
        public static List<SelectListItem> GetEmployeementTypeAllListDDL()
        {
            FSDEntities db = new FSDEntities();
            // Same rows as the builder above, with an extra "All" item inserted after the
            // placeholder.
            var ddlObj = db.EmployeementTypes.Select(emptype => new EmployeementTypeVM
            {
                EmployeementTypeID = emptype.EmployeementTypeID,
                EmployeementTypeName = emptype.EmployeementTypeName
            }
              ).ToList();
            SelectList ddlCollection = new SelectList(ddlObj, "EmployeementTypeID", "EmployeementTypeName");
            List<SelectListItem> DDL = ddlCollection.ToList();
            DDL.Insert(0, new SelectListItem { Selected = true, Text = "Select EmployeementType", Value = "0" });
            DDL.Insert(1, new SelectListItem { Text = "All", Value = "0" });
            return DDL;
        }
        public static List<SelectListItem> GetLeaveCycleListDDL()
        {
            FSDEntities db = new FSDEntities();
            // Leave types are listed by id and name, with the usual placeholder 0 in front.
            var ddlObj = db.LeaveTypeMasters.Select(lc => new LeaveTypeMasterVM
            {
                LeaveTypeID = lc.LeaveTypeID,
                LeaveTypeName = lc.LeaveTypeName
            }
              ).ToList();
            SelectList ddlCollection = new SelectList(ddlObj, "LeaveTypeID", "LeaveTypeName");
            List<SelectListItem> DDL = ddlCollection.ToList();
            DDL.Insert(0, new SelectListItem { Selected = true, Text = "Select LeaveType Name", Value = "0" });
            return DDL;
        }
        public static List<SelectListItem> GetManpowerAgencyDDL()
        {
            FSDEntities db = new FSDEntities();
            // Manpower agencies are listed by AgencyID and name, with the usual placeholder 0 in
            // front.
            var ddlObj = db.ManpowerAgencies.Select(mpa => new ManpowerAgencyVM
            {
                AgencyID = mpa.AgencyID,
                AgencyName = mpa.AgencyName
            }
              ).ToList();
            SelectList ddlCollection = new SelectList(ddlObj, "AgencyID", "AgencyName");
            List<SelectListItem> DDL = ddlCollection.ToList();
            DDL.Insert(0, new SelectListItem { Selected = true, Text = "Select Manpower AgencyName", Value = "0" });
            return DDL;
        }
        public static List<SelectListItem> GetApplicantDDL()
        {
            FSDEntities db = new FSDEntities();
            // Applicants whose EmployeementTypeID is 2 or 3 are kept, and each appears under its
            // full name with ApplicantID as the value.
            var ddlObj = db.ApplicantCVRegistrations.Where(applicant => applicant.EmployeementTypeID == 2 || applicant.EmployeementTypeID == 3).Select(applicant => new ApplicantCVRegistrationVM
            {
                ApplicantID = applicant.ApplicantID,
                FullName = applicant.FullName
            }
              ).ToList();
            SelectList ddlCollection = new SelectList(ddlObj, "ApplicantID", "FullName");
            List<SelectListItem> DDL = ddlCollection.ToList();
            DDL.Insert(0, new SelectListItem { Selected = true, Text = "Select Applicant Name", Value = "0" });
            return DDL;
        }
        public static List<SelectListItem> GetLocalApplicantDDL()
        {
            FSDEntities db = new FSDEntities();
            // Narrower than the builder above: only applicants with EmployeementTypeID 2 are
            // listed.
            var ddlObj = db.ApplicantCVRegistrations.Where(applicant => applicant.EmployeementTypeID == 2).Select(applicant => new ApplicantCVRegistrationVM
            {
                ApplicantID = applicant.ApplicantID,
                FullName = applicant.FullName
            }
              ).ToList();
            SelectList ddlCollection = new SelectList(ddlObj, "ApplicantID", "FullName");
            List<SelectListItem> DDL = ddlCollection.ToList();
            DDL.Insert(0, new SelectListItem { Selected = true, Text = "Select Applicant Name", Value = "0" });
            return DDL;
        }
        public static List<SelectListItem> GetInterviewSelectedDDL()
        {
            FSDEntities db = new FSDEntities();
            // This is an inner join, so only applicants that have an interview plan with Status 2
            // appear; an applicant with several such plans appears once per plan.
            var ddlObj = (from itp in db.InterviewPlans
                          join reg in db.ApplicantCVRegistrations on itp.ApplicantID equals reg.ApplicantID
                          where itp.Status == 2 && itp.Status == 2
                          select new ApplicantCVRegistrationVM
                          {
                              ApplicantID = reg.ApplicantID,
                              FullName = reg.FullName
                          }
              ).ToList();

            SelectList ddlCollection = new SelectList(ddlObj, "ApplicantID", "FullName");
            List<SelectListItem> DDL = ddlCollection.ToList();
            DDL.Insert(0, new SelectListItem { Selected = true, Text = "Select Applicant Name", Value = "0" });
            return DDL;
        }
        public static List<SelectListItem> GetAllowanceMasterDDL()
        {
            FSDEntities db = new FSDEntities();
            // Allowances are listed with their ID as the value and their name as the label.
            var ddlObj = db.AllowanceMasters.Select(allow => new AllowanceMasterVM
            {
                ID = allow.ID,
                AllowanceName = allow.AllowanceName
            }
              ).ToList();
            SelectList ddlCollection = new SelectList(ddlObj, "ID", "AllowanceName");
            List<SelectListItem> DDL = ddlCollection.ToList();
            DDL.Insert(0, new SelectListItem { Selected = true, Text = "Select Allowance Name", Value = "0" });
            return DDL;
        }
        public static List<SelectListItem> GetBuildingListDDL()
        {
            FSDEntities db = new FSDEntities();
            // The view model property is spelled BuildingnName, and the SelectList call below must
            // use the same spelling to find it.
            var ddlObj = db.Buildings.Select(building => new BuildingVM
            {
                BuildingID = building.BuildingID,
                BuildingnName = building.BuildingnName
            }
              ).ToList();
            SelectList ddlCollection = new SelectList(ddlObj, "BuildingID", "BuildingnName");
            List<SelectListItem> DDL = ddlCollection.ToList();
            DDL.Insert(0, new SelectListItem { Selected = true, Text = "Select Building Name", Value = "0" });
            return DDL;
        }
        public static List<SelectListItem> GetRoomListDDL()
        {
            FSDEntities db = new FSDEntities();
            // Rooms are labelled by RoomNumber, not by a name, with RoomID as the value.
            var ddlObj = db.Rooms.Select(room => new RoomVM
            {
                RoomID = room.RoomID,
                RoomNumber = room.RoomNumber
            }
              ).ToList();
            SelectList ddlCollection = new SelectList(ddlObj, "RoomID", "RoomNumber");
            List<SelectListItem> DDL = ddlCollection.ToList();
            DDL.Insert(0, new SelectListItem { Selected = true, Text = "Select Room Number", Value = "0" });
            return DDL;
        }
        public static List<SelectListItem> GetCategoryListDDL()
        {
            FSDEntities db = new FSDEntities();
            // Categories are listed by CategoryID and name, with the usual placeholder 0 in front.
            var ddlObj = db.Categories.Select(category => new CategoryViewModel
            {
                CategoryID = category.CategoryID,
                CategoryName = category.CategoryName
            }
              ).ToList();
            SelectList ddlCollection = new SelectList(ddlObj, "CategoryID", "CategoryName");
            List<SelectListItem> DDL = ddlCollection.ToList();
            DDL.Insert(0, new SelectListItem { Selected = true, Text = "Select Category Name", Value = "0" });
            return DDL;
        }
        public static List<SelectListItem> GetSupplierListDDL()
        {
            FSDEntities db = new FSDEntities();
            // Suppliers are listed by id and name, with the usual placeholder 0 in front.
            var ddlObj = db.Suppliers.Select(item => new SupplierVM
            {
                SupplierID = item.SupplierID,
                SupplierName = item.SupplierName
            }
              ).ToList();
            SelectList ddlCollection = new SelectList(ddlObj, "SupplierID", "SupplierName");
            List<SelectListItem> DDL = ddlCollection.ToList();
            DDL.Insert(0, new SelectListItem { Selected = true, Text = "Select Supplier Name", Value = "0" });
            return DDL;
        }
        public static List<SelectListItem> GetCustomerListDDL()
        {
            FSDEntities db = new FSDEntities();
            // Clients are listed with their ID as the value and ClientName as the label.
            var ddlObj = db.Clients.Select(item => new ClientViewModel
            {
                ID = item.ID,
                ClientName = item.ClientName
            }
              ).ToList();
            SelectList ddlCollection = new SelectList(ddlObj, "ID", "ClientName");
            List<SelectListItem> DDL = ddlCollection.ToList();
            DDL.Insert(0, new SelectListItem { Selected = true, Text = "Select Client Name", Value = "0" });
            return DDL;
        }
        public static List<SelectListItem> GetCustomerAllListDDL()
        {
            FSDEntities db = new FSDEntities();
            var ddlObj = db.Clients.Select(item => new ClientViewModel
            {
                ID = item.ID,
                ClientName = item.ClientName
            }
              ).ToList();
            SelectList ddlCollection = new SelectList(ddlObj, "ID", "ClientName");
            List<SelectListItem> DDL = ddlCollection.ToList();
            DDL.Insert(0, new SelectListItem { Selected = true, Text = "Select Client Name", Value = "0" });
            // This "All" option posts the text "All", not a number, so the receiving parameter
            // must accept a string to see it.
            DDL.Insert(1, new SelectListItem { Text = "All", Value = "All" });
            return DDL;
        }
        /// <summary>
        /// Project types are listed by id and name, with the usual placeholder 0 in front.
        /// </summary>
        public static List<SelectListItem> GetProjectTypeListDDL()
        {
            FSDEntities db = new FSDEntities();
            var ddlObj = db.ProjectTypes.Select(item => new ProjectTypeVM
            {
                ProjectTypeID = item.ProjectTypeID,
                ProjectTypeName = item.ProjectTypeName
            }
              ).ToList();
            SelectList ddlCollection = new SelectList(ddlObj, "ProjectTypeID", "ProjectTypeName");
            List<SelectListItem> DDL = ddlCollection.ToList();
            DDL.Insert(0, new SelectListItem { Selected = true, Text = "Select Project Type", Value = "0" });
            return DDL;
        }
        public static List<SelectListItem> GetProjectMonitorListDDL()
        {
            FSDEntities db = new FSDEntities();
            // The inner join with Clients drops project monitors whose CustomerID has no matching
            // client, although no client column is used in the labels.
            var ddlObj = (from item in db.ProjectMonitorMasters
                          join
                            cl in db.Clients on item.CustomerID equals cl.ID
                          select new ProjectMonitorVM
                          {
                              ProjectMonitorID = item.ProjectMonitorID,
                              ProjectName = item.ProjectName
                          }
              ).ToList();
            SelectList ddlCollection = new SelectList(ddlObj, "ProjectMonitorID", "ProjectName");
            List<SelectListItem> DDL = ddlCollection.ToList();
            DDL.Insert(0, new SelectListItem { Selected = true, Text = "Select Project Name", Value = "0" });
            // "All" posts -1, which is separate from the placeholder's 0 and from real
            // ProjectMonitorIDs.
            DDL.Insert(1, new SelectListItem { Text = "All", Value = "-1" });
            return DDL;
        }
        public static List<SelectListItem> GetProjectMonitorNotAllListDDL()
        {
            FSDEntities db = new FSDEntities();
            // Same join and rows as the builder above, without the "All" option.
            var ddlObj = (from item in db.ProjectMonitorMasters
                          join
                            cl in db.Clients on item.CustomerID equals cl.ID
                          select new ProjectMonitorVM
                          {
                              ProjectMonitorID = item.ProjectMonitorID,
                              ProjectName = item.ProjectName
                          }
              ).ToList();
            SelectList ddlCollection = new SelectList(ddlObj, "ProjectMonitorID", "ProjectName");
            List<SelectListItem> DDL = ddlCollection.ToList();
            DDL.Insert(0, new SelectListItem { Selected = true, Text = "Select Project Name", Value = "0" });
            return DDL;
        }
        public static List<SelectListItem> GetPaytypeListDDL()
        {
            FSDEntities db = new FSDEntities();
            // Pay types are listed by id and name, with the usual placeholder 0 in front.
            var ddlObj = db.PayTypes.Select(item => new PayTypeVM
            {
                PayTypeID = item.PayTypeID,
                PayTypeName = item.PayTypeName
            }
              ).ToList();
            SelectList ddlCollection = new SelectList(ddlObj, "PayTypeID", "PayTypeName");
            List<SelectListItem> DDL = ddlCollection.ToList();
            DDL.Insert(0, new SelectListItem { Selected = true, Text = "Select PayType", Value = "0" });
            return DDL;
        }
        /// <summary>
        /// Lists the sub-modules whose MainModuleCode equals the given code; values are Module_Code
        /// strings, not numeric ids.
        /// </summary>
        public static List<SelectListItem> GetSubMenuListDDL(string MainModuleCode)
        {
            FSDEntities db = new FSDEntities();
            var ddlObj = db.MenuModuleMasters.Where(item => item.MainModuleCode == MainModuleCode).Select(item => new SubMenuModuleMaster
            {
                Module_Code = item.Module_Code,
                Module_Name = item.Module_Name
            }
              ).ToList();
            SelectList ddlCollection = new SelectList(ddlObj, "Module_Code", "Module_Name");
            List<SelectListItem> DDL = ddlCollection.ToList();
            DDL.Insert(0, new SelectListItem { Selected = true, Text = "Select Project Name", Value = "0" });
            // A "*" item with value "*" follows the placeholder, so the receiving code sees either
            // "0", "*" or a module code.
            DDL.Insert(1, new SelectListItem { Text = "*", Value = "*" });
            return DDL;
        }
        public static List<SelectListItem> GetVehicleListDDL()
        {
            FSDEntities db = new FSDEntities();
            // Vehicles are joined to SYSCODESDs rows in group 13 by their VehicleType code. A
            // vehicle without a matching code row is left out, and one with several matches
            // appears once per match.
            var ddlObj = (from item in db.Vehicles
                          join
                            sy in db.SYSCODESDs on item.VehicleType equals sy.CODE_REF where sy.CODEM_ID ==13
                          select new VehicleVM
                          {
                              // The label puts the code description, a dash and the vehicle number
                              // together, for example "<description>-<number>".
                              VehicleID = item.VehicleID,
                              VehicleNumber = sy.DESCRIPTION+ "-"+ item.VehicleNumber
                          }
              ).ToList();
            SelectList ddlCollection = new SelectList(ddlObj, "VehicleID", "VehicleNumber");
            List<SelectListItem> DDL = ddlCollection.ToList();
            DDL.Insert(0, new SelectListItem { Selected = true, Text = "Select Vehicle", Value = "0" });
            return DDL;
        }
        public static List<SelectListItem> GetDriverListDDL()
        {
            FSDEntities db = new FSDEntities();
            // The join with Categories plus the filter keeps only employees in category 7. The
            // label is bound through FullName, as number, "-" and name with no space, unlike the
            // other employee lists.
            var ddlObj = (from item in db.Employees
                          join c in db.Categories on item.CategoryID equals c.CategoryID
                          where c.CategoryID == 7
                          select new EmployeeViewModel
                          {
                              EmployeeID = item.EmployeeID,
                              FullName = item.EmployeeNumber + "-" + item.FullName
                          }
              ).ToList();
            SelectList ddlCollection = new SelectList(ddlObj, "EmployeeID", "FullName");
            List<SelectListItem> DDL = ddlCollection.ToList();
            DDL.Insert(0, new SelectListItem { Selected = true, Text = "Select Driver", Value = "0" });
            return DDL;
        }
        public static List<SelectListItem> GetWarringCodeListDDL()
        {
            FSDEntities db = new FSDEntities();
            // The entity column WarringCode1 becomes the option value and WarringCodeType becomes
            // the label.
            var ddlObj = db.WarringCodes.Select(item => new WarringLetterVM
            {
                WarringCode = item.WarringCode1,
                WarringCodeType = item.WarringCodeType
            }
              ).ToList();
            SelectList ddlCollection = new SelectList(ddlObj, "WarringCode", "WarringCodeType");
            List<SelectListItem> DDL = ddlCollection.ToList();
            DDL.Insert(0, new SelectListItem { Selected = true, Text = "Select Warring Type", Value = "0" });
            return DDL;
        }
        public static List<SelectListItem> GetRoomCategoriesListDDL()
        {
            FSDEntities db = new FSDEntities();
            // The entity property RoomCategory1 is copied into the view model's RoomCategory,
            // which is the name used by SelectList below.
            var ddlObj = db.RoomCategories.Select(item => new RoomCategoryVM
            {
                RoomCategoryID = item.RoomCategoryID,
                RoomCategory = item.RoomCategory1
            }
              ).ToList();
            SelectList ddlCollection = new SelectList(ddlObj, "RoomCategoryID", "RoomCategory");
            List<SelectListItem> DDL = ddlCollection.ToList();
            DDL.Insert(0, new SelectListItem { Selected = true, Text = "Select Room Category", Value = "0" });
            return DDL;
        }
        public static List<SelectListItem> GetDcoumentTypeListDDL()
        {
            FSDEntities db = new FSDEntities();
            // Document types are listed by id and name, with the usual placeholder 0 in front.
            var ddlObj = db.DocumentTypes.Select(dt => new DocumentTypesVM
            {
                DocumentTypeID = dt.DocumentTypeID,
                DocumentTypeName = dt.DocumentTypeName
            }
              ).ToList();
            SelectList ddlCollection = new SelectList(ddlObj, "DocumentTypeID", "DocumentTypeName");
            List<SelectListItem> DDL = ddlCollection.ToList();
            DDL.Insert(0, new SelectListItem { Selected = true, Text = "Select Document Name", Value = "0" });
            return DDL;
        }
        /// <summary>
        /// Returns 1 when a user with the given UserID exists and its password was saved, and 0
        /// when the argument is null or no such user exists.
        /// </summary>
        public static int ChangePassword(User user)
        {
            try
            {
                if (user != null)
                {
                    // A short-lived context in a using block, unlike the list builders, so the
                    // connection is released as soon as the update ends.
                    using (FSDEntities db = new FSDEntities())
                    {
                        User obj = db.Users.Where(x => x.UserID == user.UserID).FirstOrDefault();
                        if (obj != null)
                        {

                            // The value is copied as given, so the caller must pass it in whatever
                            // form the Users table keeps.
                            obj.Password = user.Password;

                        }
                        // When no user was found nothing is tracked as changed, so this save
                        // writes nothing.
                        db.SaveChanges();
                        return obj != null ? 1 : 0;
                    }
                }
                return 0;
            }
            catch (Exception ex)
            {
                // Database and save errors reach the caller instead of becoming a 0 result.
                throw ex;
            }
        }
        public static List<SelectListItem> GetEuipmentTypeListDDL()
        {
            FSDEntities db = new FSDEntities();
            // Equipment types are listed by id and name, with the usual placeholder 0 in front.
            var ddlObj = db.EquipmentTypes.Select(eqpt => new EquipmentTypeVM
            {
                EquipmentTypeID = eqpt.EquipmentTypeID,
                EquipmentTypeName = eqpt.EquipmentTypeName
            }
              ).ToList();
            SelectList ddlCollection = new SelectList(ddlObj, "EquipmentTypeID", "EquipmentTypeName");
            List<SelectListItem> DDL = ddlCollection.ToList();
            DDL.Insert(0, new SelectListItem { Selected = true, Text = "Select Equipment Type", Value = "0" });
            return DDL;
        }
        public static List<SelectListItem> GetEuipmentSupplierListDDL()
        {
            FSDEntities db = new FSDEntities();
            // Equipment suppliers come from Equipment_Supplier, separate from the general
            // Suppliers list above.
            var ddlObj = db.Equipment_Supplier.Select(eqpt => new EquipmentSupplierVM
            {
                EquipSupplierID = eqpt.EquipSupplierID,
                EquipSupplierName = eqpt.EquipSupplierName
            }
              ).ToList();
            SelectList ddlCollection = new SelectList(ddlObj, "EquipSupplierID", "EquipSupplierName");
            List<SelectListItem> DDL = ddlCollection.ToList();
            DDL.Insert(0, new SelectListItem { Selected = true, Text = "Select Supplier Name", Value = "0" });
            return DDL;
        }
        public static List<SelectListItem> GetEuipmentListDDL()
        {
            FSDEntities db = new FSDEntities();
            // Equipment items are listed by EquipmentID and name, with the usual placeholder 0 in
            // front.
            var ddlObj = db.Equipments.Select(eqpt => new EquipmentVM
            {
                EquipmentID = eqpt.EquipmentID,
                EquipmentName = eqpt.EquipmentName
            }
              ).ToList();
            SelectList ddlCollection = new SelectList(ddlObj, "EquipmentID", "EquipmentName");
            List<SelectListItem> DDL = ddlCollection.ToList();
            DDL.Insert(0, new SelectListItem { Selected = true, Text = "Select Equipment Name", Value = "0" });
            return DDL;
        }
        public static List<SelectListItem> GetEuipmentMonitorListDDL()
        {
            FSDEntities db = new FSDEntities();
            // Equipment monitor records are labelled by their ProjectName, with EquipmentMonitorID
            // as the value.
            var ddlObj = db.EquipmentMonitorMasters.Select(eqpt => new EquipmentMonitorMasterVM
            {
                EquipmentMonitorID = eqpt.EquipmentMonitorID,
                ProjectName = eqpt.ProjectName
            }
              ).ToList();
            SelectList ddlCollection = new SelectList(ddlObj, "EquipmentMonitorID", "ProjectName");
            List<SelectListItem> DDL = ddlCollection.ToList();
            DDL.Insert(0, new SelectListItem { Selected = true, Text = "Select Project Name", Value = "0" });
            // "No Project" posts -1, so a caller can tell an explicit choice of no project from
            // the unchosen placeholder 0.
            DDL.Insert(1, new SelectListItem { Text = "No Project", Value = "-1" });
            

            return DDL;
        }
    }
}
