/*
 * Records an employee's assignment to a project monitor between mobilization and demobilization
 * dates, with status, remarks and audit stamps.
 */
namespace GASDatabase.Database
{
    using System;

    public partial class EmployeeProjectMonitor
    {
        public int ID { get; set; }
        public Nullable<int> EmployeeID { get; set; }
        public Nullable<int> ProjectMonitorID { get; set; }
        public Nullable<System.DateTime> MobilizationDate { get; set; }
        /// <summary>
        /// Nullable; null leaves the assignment with no end date.
        /// </summary>
        public Nullable<System.DateTime> DeMobilizationDate { get; set; }
        public Nullable<bool> Status { get; set; }
        public string Remarks { get; set; }
        public string CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public string ModifiedBy { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
    }
}
