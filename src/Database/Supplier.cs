/*
 * Entity holding a supplier's name, phone, email, contact person, address and creation stamp.
 * SupplierID is the key by convention and, as an int key, is database-generated by default.
 */
namespace GASDatabase.Database
{
    using System;
    using System.Collections.Generic;

    public partial class Supplier
    {
        public int SupplierID { get; set; }
        public string SupplierName { get; set; }
        public string PhoneNumber { get; set; }
        public string Email { get; set; }
        public string ContactPerson { get; set; }
        public string Address { get; set; }
        public string CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
    }
}
