/*
 * Records an employee's end of service: an int type code, last working day, salary stop date,
 * reason, status and creation stamps.
 */
namespace GASDatabase.Database
{
    using System;
    using System.Collections.Generic;

    public partial class Employee_EndService
    {
        public int ID { get; set; }
        public Nullable<int> EmployeeID { get; set; }
        public Nullable<int> EndServiceType { get; set; }
        public Nullable<System.DateTime> LastDateWork { get; set; }
        /// <summary>
        /// Kept separate from LastDateWork, so salary can stop on a different day.
        /// </summary>
        public Nullable<System.DateTime> StopSalaryDate { get; set; }
        public string Reason { get; set; }
        public Nullable<int> Status { get; set; }
        public Nullable<int> CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
    }
}
