/*
 * Read model of one transport request joined to its project, purchase order, client, route,
 * project dates, two coordinate pairs, status, driver name and vehicle number, keyed by
 * TransportRequestID.
 */
namespace GASDatabase.Database
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;

    public partial class VW_GetTransportationReqDetails
    {
        [Key]
        public int TransportRequestID { get; set; }
        public Nullable<int> ProjectMonitorID { get; set; }
        public string ProjectName { get; set; }
        public string PurchaseOrderNumber { get; set; }
        public Nullable<int> CustomerID { get; set; }
        public string ClientName { get; set; }
        public string FromLocation { get; set; }
        public string ToLocation { get; set; }
        public string Project_StartDate { get; set; }
        public string Project_EndDate { get; set; }
        /// <summary>
        /// Two coordinate pairs sit side by side: the Building pair and the plain Latitude and
        /// Longitude pair, all strings.
        /// </summary>
        public string BuildingLatitude { get; set; }
        public string BuildingLongitude { get; set; }
        public string Latitude { get; set; }
        public string Longitude { get; set; }
        public Nullable<int> Status { get; set; }
        /// <summary>
        /// Nullable, so a request may have no driver id.
        /// </summary>
        public Nullable<int> DriverID { get; set; }
        public string FullName { get; set; }
        public string VehicleNumber { get; set; }
    }
}
