/*
 * Entity for one leave application by an employee, holding the leave type, date range, rejoin
 * date, reason and status.
 */
namespace GASDatabase.Database
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    public partial class LeaveRegisteration
    {
        /// <summary>
        /// The key is not database-generated, so the caller must assign a LeaveApplicationNo before
        /// saving. A number that already exists fails on save against the primary key.
        /// </summary>
        [Key, DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int LeaveApplicationNo { get; set; }
        public Nullable<int> LeaveTypeID { get; set; }
        public Nullable<int> EmployeeID { get; set; }
        public Nullable<System.DateTime> FromDate { get; set; }
        public Nullable<System.DateTime> ToDate { get; set; }
        public Nullable<System.DateTime> RejoinDate { get; set; }
        public string Reason { get; set; }
        public Nullable<int> Status { get; set; }
        public string CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
    }
}
