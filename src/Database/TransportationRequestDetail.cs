/*
 * Stores one detail row tying an employee id to a request id, with creation fields; nothing here
 * checks that either id exists.
 */
namespace GASDatabase.Database
{
    using System;
    using System.Collections.Generic;

    public partial class TransportationRequestDetail
    {
        public int ID { get; set; }
        public Nullable<int> RequestID { get; set; }
        public Nullable<int> EmployeeID { get; set; }
        public Nullable<int> CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
    }
}
