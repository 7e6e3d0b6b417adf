/*
 * Holds one transport request row as plain settable properties with no logic, linking a request to
 * a project monitor, customer, driver and vehicle by integer ids.
 */
namespace GASDatabase.Database
{
    using System;
    using System.Collections.Generic;

    public partial class TransportRequest
    {
        /// <summary>
        /// The only non-nullable integer here, so every instance carries a value for it; every
        /// other link may be null.
        /// </summary>
        public int TransportRequestID { get; set; }
        public Nullable<int> ProjectMonitorID { get; set; }
        public Nullable<int> CustomerID { get; set; }
        public string FromLocation { get; set; }
        public Nullable<int> Status { get; set; }
        public Nullable<int> DriverID { get; set; }
        public Nullable<int> VehicleID { get; set; }
        public string CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public string ApprovalBy { get; set; }
        public Nullable<System.DateTime> ApprovalDate { get; set; }
    }
}
