/*
 * Models for monitoring projects and the staff placed on them. ProjectMonitorVM holds a project's
 * header, category-line fields and names for display; ProjectMonitorDetailVM holds category-line
 * and employee fields and carries the same ProjectMonitorID field. MultiPartialViewModel puts two
 * lists into one object for a view, and the smaller classes carry narrow slices such as employee
 * availability, service dates and mobilization. None has logic.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;

namespace DalvaLio.Models
{
    public class ProjectMonitorVM
    {
        public int ProjectMonitorID { get; set; }
        /// <summary>
        /// ProjectID is a string here, unlike the int? ProjectID of ManpowerRequestVM, so copying
        /// between them needs a conversion.
        /// </summary>
        public string ProjectID { get; set; }
        public string PurchaseOrderNumber { get; set; }
        public string ProjectName { get; set; }
        public int? CustomerID { get; set; }
        public decimal? PurchaseOrderValue { get; set; }
        public string ProjectManager { get; set; }
        public string FinanceManager { get; set; }
        /// <summary>
        /// Non-nullable DateTimes read DateTime.MinValue until set; StartDate and EndDate further
        /// down are separate strings that nothing here keeps in step with them.
        /// </summary>
        public DateTime Project_StartDate { get; set; }
        public DateTime Project_EndDate { get; set; }
        public int? ProjectType { get; set; }
        public string SiteCoOrdinater { get; set; }
        public string Location { get; set; }
        public string Latitude { get; set; }
        public string Longitude { get; set; }
        public int? Project_Status { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? CreatedDate { get; set; }
        public string ModifiedBy { get; set; }
        public DateTime? ModifiedDate { get; set; }
        public List<SelectListItem> CustomerGroupDDL { get; set; }
        public List<SelectListItem> ProjectManagerGroupDDL { get; set; }
        public List<SelectListItem> FinanceManagerGroupDDL { get; set; }
        public List<SelectListItem> SiteCoordinatorGroupDDL { get; set; }
        public List<SelectListItem> ProjectTypeGroupDDL { get; set; }
        public List<SelectListItem> LocationGroupDDL { get; set; }
        public List<SelectListItem> CategoryGroupDDL { get; set; }
        /// <summary>
        /// Category, Quantity, PayTypeID and EmployeementTypeID carry the same names as
        /// ProjectCategoryVM's fields; as plain ints they read 0 until set.
        /// </summary>
        public int Category { get; set; }
        public int CountCategory { get; set; }
        public int PayTypeID { get; set; }
        public int EmployeementTypeID { get; set; }
        public int Quantity { get; set; }

        public string CategoryName { get; set; }
        public string EmployeementTypeName { get; set; }
        public string ProjectManagerName { get; set; }
        public string SiteCoOrdinaterName { get; set; }
        public string LocationName { get; set; }
        public string ClientName { get; set; }
        public string FinanceManagerName { get; set; }
        public string ProjectTypeName { get; set; }
        public string StartDate { get; set; }
        public string EndDate { get; set; }
        public DateTime? ActualDate { get; set; }
    }


    public class ProjectMonitorDetailVM
    {
        public int PMD_ID { get; set; }
        public int ProjectMonitorID { get; set; }
        public string ProjectName { get; set; }
        public string PurchaseOrderNumber { get; set; }
        public int Category { get; set; }
        public int Quantity { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? CreatedDate { get; set; }
        public string ModifiedBy { get; set; }
        public DateTime? ModifiedDate { get; set; }
        public string CategoryName { get; set; }

        /// <summary>
        /// Category-line fields and employee fields share this one class; whichever a caller leaves
        /// unset read 0, null or DateTime.MinValue.
        /// </summary>
        public int EmployeeID { get; set; }
        public string EmployeeNumber { get; set; }
        public string FullName { get; set; }
        public DateTime Project_StartDate { get; set; }
        public DateTime Project_EndDate { get; set; }
        public int EmployeementTypeID { get; set; }
        public string EmployeementTypeName { get; set; }

        public string PayTypeName { get; set; }
        public decimal? Price { get; set; }
        /// <summary>
        /// Both counts are plain ints set by the caller; this class does not derive RemainEmployees
        /// from Quantity and AssignedEmployees.
        /// </summary>
        public int AssignedEmployees { get; set; }
        public int RemainEmployees { get; set; }
    }

    public class MultiPartialViewModel
    {
        /// <summary>
        /// Neither list is created here, so both are null until assigned.
        /// </summary>
        public List<EmployeeViewModel> AvailbleEmplist { get; set; }
        public List<ProjectMonitorDetailVM> AssignedEmplist { get; set; }
    }



    /// <summary>
    /// One category line: how many people of a category, on which employment and pay type, at what
    /// Price; Price is its only nullable field.
    /// </summary>
    public class ProjectCategoryVM
    {
        public int Category { get; set; }
        public int Quantity { get; set; }
        public int EmployeementTypeID { get; set; }
        public int PayTypeID { get; set; }
        public decimal? Price { get; set; }
    }

    public class EmployeeAvailableListVM
    {
        public int Category { get; set; }
        public string CategoryName { get; set; }
        public int EmployeeID { get; set; }
        public string EmployeeNumber { get; set; }
        public string FullName { get; set; }
    }

    public class GetServiceDatesEmpAvailablityVM
    {
        /// <summary>
        /// av_date is kept as a string, so any date parsing or comparison is left to the code that
        /// reads it.
        /// </summary>
        public string av_date { get; set; }
        public int Category { get; set; }
        public int EmployeeID { get; set; }
        public string EmployeeNumber { get; set; }
    }

    public class ServiceDatesVM
    {
        /// <summary>
        /// EmpNo and ServiceDate are both strings; ServiceDate is not typed as a date.
        /// </summary>
        public string EmpNo { get; set; }
        public string ServiceDate { get; set; }
    }

    public class EmployeeProjectMonitorVM
    {
        public int ID { get; set; }
        public int? EmployeeID { get; set; }
        public int? ProjectMonitorID { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? CreatedDate { get; set; }
        public string ModifiedBy { get; set; }
        public DateTime? ModifiedDate { get; set; }
        /// <summary>
        /// Status is a nullable bool with three states, true, false or null when unset; the
        /// mobilization and demobilization dates are nullable too.
        /// </summary>
        public bool? Status { get; set; }
        public DateTime? MobilizationDate { get; set; }
        public DateTime? DeMobilizationDate { get; set; }
    }
}
