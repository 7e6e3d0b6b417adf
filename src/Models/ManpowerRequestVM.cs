/*
 * Holds one manpower request for MVC views: what is asked for, who requested it, department and HR
 * approval users and dates, audit fields, dropdown option lists and display names for the ids. It
 * has no logic; every value is set by the caller.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;

namespace DalvaLio.Models
{
    public class ManpowerRequestVM
    {
        public int ManpowerRequestID { get; set; }
        public string JobTitle { get; set; }
        /// <summary>
        /// CategoryID is a plain int and reads 0 until assigned, while the other ids here are
        /// nullable.
        /// </summary>
        public int CategoryID { get; set; }
        public int? ProjectID { get; set; }
        public int? LocationID { get; set; }
        public int? status { get; set; }
        public int? NoofPositions { get; set; }
        public int? EmployeementTypeID { get; set; }
        public int? RequestDepartment { get; set; }
        public string RequestedBy { get; set; }

        public DateTime? RequestDate { get; set; }

        public DateTime? ExpectedDate { get; set; }
        /// <summary>
        /// ProposedSalary stands apart from the MinSalary and MaxSalary pair further down; the
        /// class ties none of these together.
        /// </summary>
        public decimal? ProposedSalary { get; set; }
        public string RequiredSkills { get; set; }
        public string Reasonfor { get; set; }
        public string DepartmentApprovalBy { get; set; }
        public DateTime? DepartmentApprovalDate { get; set; }
        public string HRApprovalBy { get; set; }
        public DateTime? HRApprovalDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? CreatedDate { get; set; }
        public string ModifiedBy { get; set; }
        public DateTime? ModifiedDate { get; set; }
        /// <summary>
        /// Six option lists for dropdowns; each stays null until assigned.
        /// </summary>
        public List<SelectListItem> DepartmentGroupDDL { get; set; }
        public List<SelectListItem> DesignationGroupDDL { get; set; }
        public List<SelectListItem> LocationGroupDDL { get; set; }
        public List<SelectListItem> ProjectGroupDDL { get; set; }
        public List<SelectListItem> EmployeeTypeGroupDDL { get; set; }
        public List<SelectListItem> CategoryListDDL { get; set; }
        public string DesignationName { get; set; }
        public string DepartmentName { get; set; }
        public string ProjectName { get; set; }
        public string RequestDepartmentName { get; set; }
        /// <summary>
        /// The status is a nullable int, so an unset value is null rather than 0.
        /// </summary>
        public int? DepartmentApprovalStatus { get; set; }
        public decimal? MinSalary { get; set; }
        public decimal? MaxSalary { get; set; }
    }
}
