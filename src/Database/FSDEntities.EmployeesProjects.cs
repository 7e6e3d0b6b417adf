/*
 * Adds the employee, leave, pay-type and project-monitor entity sets to the partial FSDEntities
 * class, with ten methods that wrap named procedures about employees, offers and project monitors.
 * Every wrapper passes its arguments unchanged to the shared Procedure helper, as the procedure
 * name followed by @name and value pairs, and returns the typed list it gets back. The wrappers
 * differ only in procedure name, parameter list and result type. A new wrapper follows the same
 * pattern with its own result class. SP_View_ProjectMonitorInformation passes no pairs at all.
 */
namespace GASDatabase.Database
{
    using System;
    using System.Collections.Generic;
    using System.Data.Entity;

    public partial class FSDEntities
    {
        /// <summary>
        /// Each set is virtual, so a derived class or a test double can override it.
        /// </summary>
        public virtual DbSet<EmployeeAttendance> EmployeeAttendances { get; set; }
        public virtual DbSet<EmployeeOnBoard> EmployeeOnBoards { get; set; }
        public virtual DbSet<Employee_EndService> Employee_EndService { get; set; }
        public virtual DbSet<EmployeesDcoument> EmployeesDcouments { get; set; }
        public virtual DbSet<LeaveRegisteration> LeaveRegisterations { get; set; }
        public virtual DbSet<LeaveTypeMaster> LeaveTypeMasters { get; set; }
        public virtual DbSet<PayType> PayTypes { get; set; }
        public virtual DbSet<ProjectMonitorDetail> ProjectMonitorDetails { get; set; }
        public virtual DbSet<ProjectMonitorEmployee> ProjectMonitorEmployees { get; set; }
        public virtual DbSet<VW_EmployeeDocumentData> VW_EmployeeDocumentData { get; set; }
        public virtual DbSet<VW_EmployeeEndService> VW_EmployeeEndService { get; set; }
        public virtual DbSet<VW_EmployeeNOTExistProject> VW_EmployeeNOTExistProject { get; set; }
        public virtual DbSet<VW_EmployeeOnBoarding_Overseas> VW_EmployeeOnBoarding_Overseas { get; set; }
        public virtual DbSet<VW_ProjectEmployeesData> VW_ProjectEmployeesData { get; set; }

        /// <summary>
        /// Results come back as EmployeeCountCategoryWise_Result rows carrying project, client and
        /// category names.
        /// </summary>
        public virtual List<EmployeeCountCategoryWise_Result> EmployeeCountCategoryWise(Nullable<int> ProjectMonitorID)
        {
            return Procedure<EmployeeCountCategoryWise_Result>("EmployeeCountCategoryWise", "@ProjectMonitorID", ProjectMonitorID);
        }

        public virtual List<SP_EmployeeMobalizationData_Result> SP_EmployeeMobalizationData(Nullable<int> ProjectMonitorID)
        {
            return Procedure<SP_EmployeeMobalizationData_Result>("SP_EmployeeMobalizationData", "@ProjectMonitorID", ProjectMonitorID);
        }

        public virtual List<SP_GetCouuntProjectEmployees_Result> SP_GetCouuntProjectEmployees(Nullable<int> ProjectMonitorID)
        {
            return Procedure<SP_GetCouuntProjectEmployees_Result>("SP_GetCouuntProjectEmployees", "@ProjectMonitorID", ProjectMonitorID);
        }

        /// <summary>
        /// Despite its name, Search is a nullable int, so callers cannot pass free text.
        /// </summary>
        public virtual List<SP_GetEmployeeDetails_Result> SP_GetEmployeeDetails(Nullable<int> Search)
        {
            return Procedure<SP_GetEmployeeDetails_Result>("SP_GetEmployeeDetails", "@Search", Search);
        }

        /// <summary>
        /// Takes a single StartDate, unlike the availability wrappers, which take both a start and
        /// an end date.
        /// </summary>
        public virtual List<SP_GetEmployeeTimeSheet_Result> SP_GetEmployeeTimeSheet(Nullable<System.DateTime> StartDate, Nullable<int> ProjectMonitorID)
        {
            return Procedure<SP_GetEmployeeTimeSheet_Result>("SP_GetEmployeeTimeSheet", "@StartDate", StartDate, "@ProjectMonitorID", ProjectMonitorID);
        }

        /// <summary>
        /// Sends both ProjectMonitorID and EmployeeID, either of which may be null.
        /// </summary>
        public virtual List<SP_GetEmployeeWorkDetails_Result> SP_GetEmployeeWorkDetails(Nullable<int> ProjectMonitorID, Nullable<int> EmployeeID)
        {
            return Procedure<SP_GetEmployeeWorkDetails_Result>("SP_GetEmployeeWorkDetails", "@ProjectMonitorID", ProjectMonitorID, "@EmployeeID", EmployeeID);
        }

        public virtual List<SP_GetPMEmployeeDetails_Result> SP_GetPMEmployeeDetails(Nullable<int> ProjectMonitorID)
        {
            return Procedure<SP_GetPMEmployeeDetails_Result>("SP_GetPMEmployeeDetails", "@ProjectMonitorID", ProjectMonitorID);
        }

        /// <summary>
        /// Filters by ApplicantID, the key of ApplicantCVRegistration, rather than by a project
        /// monitor.
        /// </summary>
        public virtual List<SP_LocalOfferLetterReport_Result> SP_LocalOfferLetterReport(Nullable<int> ApplicantID)
        {
            return Procedure<SP_LocalOfferLetterReport_Result>("SP_LocalOfferLetterReport", "@ApplicantID", ApplicantID);
        }

        /// <summary>
        /// Has the same three-argument shape as SP_EquipmentAvailablity, but is filtered by
        /// ProjectMonitorID instead of EquipmentMonitorID.
        /// </summary>
        public virtual List<SP_New_EmployeeAvailablity_Result> SP_New_EmployeeAvailablity(Nullable<System.DateTime> StartDate, Nullable<System.DateTime> EndDate, Nullable<int> ProjectMonitorID)
        {
            return Procedure<SP_New_EmployeeAvailablity_Result>("SP_New_EmployeeAvailablity", "@StartDate", StartDate, "@EndDate", EndDate, "@ProjectMonitorID", ProjectMonitorID);
        }

        /// <summary>
        /// Takes no arguments, so Procedure receives only the procedure name.
        /// </summary>
        public virtual List<SP_View_ProjectMonitorInformation_Result> SP_View_ProjectMonitorInformation()
        {
            return Procedure<SP_View_ProjectMonitorInformation_Result>("SP_View_ProjectMonitorInformation");
        }
    }
}
