/*
 * Holds one transport request: nullable project, customer, status and driver IDs, most beside a
 * display name, plus locations, start and end dates and three map values, all as strings.
 */
using System;

namespace DalvaLio.Models
{
    public class TransportRequestVM
    {
        public int TransportRequestID { get; set; }
        public Nullable<int> ProjectMonitorID { get; set; }
        public string ProjectName { get; set; }
        public string PurchaseOrderNumber { get; set; }
        public Nullable<int> CustomerID { get; set; }
        public string CustomerName { get; set; }
        public string FromLocation { get; set; }
        public string ToLocation { get; set; }
        /// <summary>
        /// The project dates are strings, so nothing here parses or checks them.
        /// </summary>
        public string Project_StartDates { get; set; }
        public string Project_EndDates { get; set; }
        public string FromMap { get; set; }
        public string ToMap { get; set; }
        public string DirectionMap { get; set; }
        public Nullable<int> Status { get; set; }
        public Nullable<int> DriverID { get; set; }
        public string DriverName { get; set; }
        public string VehicleNumber { get; set; }
    }
}
