using System;

namespace DalvaLio.Models
{
    public class TransportationRequestVM
    {
        public int RequestID { get; set; }
        public Nullable<int> TransportationRequestID { get; set; }
        public string RequestDates { get; set; }
        public string FromLocation { get; set; }
        public string ToLocation { get; set; }
        public string Reason { get; set; }
        public int Status { get; set; }
        /// <summary>
        /// The assigned driver in the list; in a posted request's rows, the employee to transport.
        /// </summary>
        public Nullable<int> DriverID { get; set; }
        public string TransportReqType { get; set; }
        public string RequestedBy { get; set; }
    }
}
