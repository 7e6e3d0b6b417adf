/*
 * Holds a client's contact details and audit stamps, keyed by an int ID with a separate text
 * ClientID.
 */
namespace GASDatabase.Database
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;

    public partial class Client
    {
        [Key]
        public int ID { get; set; }
        /// <summary>
        /// A text code, distinct from the int key ID; this class does not enforce its uniqueness.
        /// </summary>
        public string ClientID { get; set; }
        public string ClientName { get; set; }
        public string PhoneNumber { get; set; }
        public string Fax { get; set; }
        public string Email { get; set; }
        public string Address { get; set; }
        public Nullable<bool> IsActive { get; set; }
        public string CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public string ModifiedBy { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
    }
}
