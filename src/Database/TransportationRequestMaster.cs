/*
 * Holds one transportation request row with route, reason, requester, request date and status,
 * plus creation fields, and no behaviour beyond property access.
 */
namespace GASDatabase.Database
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;

    public partial class TransportationRequestMaster
    {
        /// <summary>
        /// [Key] marks RequestID as the primary key rather than TransportationRequestID, which is
        /// nullable.
        /// </summary>
        [Key]
        public int RequestID { get; set; }
        public Nullable<int> TransportationRequestID { get; set; }
        public string FromLocation { get; set; }
        public string ToLocation { get; set; }
        public Nullable<int> RequestBy { get; set; }
        public string Reason { get; set; }
        public Nullable<System.DateTime> RequestDate { get; set; }
        public Nullable<int> Status { get; set; }
        public Nullable<int> CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedOn { get; set; }
    }
}
