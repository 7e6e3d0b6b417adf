/*
 * Read model of one transportation request row with the linked request id, request date as a
 * string, route, reason, status, driver id, request type text and requester name, keyed by
 * RequestID.
 */
namespace GASDatabase.Database
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;

    public partial class VW_GetTransportationRequestMaster
    {
        [Key]
        public int RequestID { get; set; }
        public Nullable<int> TransportationRequestID { get; set; }
        public string RequestDates { get; set; }
        public string FromLocation { get; set; }
        public string ToLocation { get; set; }
        public string Reason { get; set; }
        public Nullable<int> Status { get; set; }
        public Nullable<int> DriverID { get; set; }
        public string TransportReqType { get; set; }
        public string RequestedBy { get; set; }
    }
}
