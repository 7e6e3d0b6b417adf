/*
 * Holds one leave application for MVC views: leave type and employee as nullable ids with display
 * names, the date range, status, audit fields and two dropdown option lists.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;

namespace DalvaLio.Models
{
    public class LeaveRegisterationVM
    {
        public int LeaveApplicationNo { get; set; }
        public int? LeaveTypeID { get; set; }
        public string LeaveTypeName { get; set; }
        public string EmployeeName { get; set; }
        public int? EmployeeID { get; set; }
        /// <summary>
        /// All three dates are nullable, so each can be unset on its own; any ordering between them
        /// is kept outside this class.
        /// </summary>
        public DateTime? FromDate { get; set; }
        public DateTime? ToDate { get; set; }
        public DateTime? RejoinDate { get; set; }
        public string Reason { get; set; }
        public string Remarks { get; set; }
        public int? Status { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? CreatedDate { get; set; }
        public string ModifiedBy { get; set; }
        public DateTime? ModifiedDate { get; set; }
        public List<SelectListItem> EmployeeListGroupDDL { get; set; }
        public List<SelectListItem> LeaveTpeListGroupDDL { get; set; }
    }
}
