/*
 * Holds one request for quotation for manpower: category, number of positions, dates, skills, a
 * salary range with its pay type, status, audit fields, dropdown option lists and display names.
 * It has no logic and every value comes from the caller.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;

namespace DalvaLio.Models
{
    public class RFQ_ManpowerRequestVM
    {
        public int RFQ_ManpowerRequestID { get; set; }
        public int? EmployeementTypeID { get; set; }
        /// <summary>
        /// RFQ_TO_Agency and AgencyID are separate nullable ints; the class does not relate them.
        /// </summary>
        public int? RFQ_TO_Agency { get; set; }
        public int? AgencyID { get; set; }

        public int? CategoryID { get; set; }
        public int? NoOfPositions { get; set; }
        public DateTime? RequestDate { get; set; }
        public DateTime? ExpectedDate { get; set; }
        public string RequiredSkills { get; set; }
        public int? SalaryPayType { get; set; }
        /// <summary>
        /// MinSalary and MaxSalary are independent nullable decimals; any rule that the minimum not
        /// exceed the maximum has to be kept outside this class.
        /// </summary>
        public decimal? MinSalary { get; set; }
        public decimal? MaxSalary { get; set; }
        public string RequestedBy { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? CreatedDate { get; set; }
        public string ModifiedBy { get; set; }
        public DateTime? ModifiedDate { get; set; }
        public string Remarks { get; set; }
        public int? RFQ_Status { get; set; }
        public List<SelectListItem> CategoryGroupDDL { get; set; }
        public List<SelectListItem> SupplierGroupDDL { get; set; }
        public List<SelectListItem> ManpowerAgencyGroupDDL { get; set; }
        public List<SelectListItem> EmployeeTypeGroupDDL { get; set; }
        public string CategoryName { get; set; }
        public string EmployeementTypeName { get; set; }
        public string AgencyName { get; set; }
        public string SalaryPayTypeName { get; set; }
        public int? ProjectMonitorID { get; set; }
        public string ProjectName { get; set; }
    }

}
