/*
 * Records one attendance entry for an employee on a project monitor: a start date, a status flag
 * and hours worked.
 */
namespace GASDatabase.Database
{
    using System;
    using System.Collections.Generic;

    public partial class EmployeeAttendance
    {
        public int ID { get; set; }
        public Nullable<int> ProjectMonitorID { get; set; }
        public Nullable<int> EmployeeID { get; set; }
        public Nullable<System.DateTime> StartDate { get; set; }
        public Nullable<bool> attStatus { get; set; }
        /// <summary>
        /// An int, so only whole hours can be stored.
        /// </summary>
        public Nullable<int> Hours { get; set; }
        public string CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
    }
}
