/*
 * Entity holding an agency's contact details: phone numbers, email, website, contact person and
 * address, plus a creation stamp.
 */
namespace GASDatabase.Database
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;

    public partial class ManpowerAgency
    {
        /// <summary>
        /// AgencyID follows neither the ManpowerAgencyID nor the ID convention, so the key is
        /// marked explicitly. Being an int key, it is database-generated by default.
        /// </summary>
        [Key]
        public int AgencyID { get; set; }
        public string AgencyName { get; set; }
        public string PhoneNumber { get; set; }
        public string AltrPhoneNumber { get; set; }
        public string LandNumber { get; set; }
        public string Email { get; set; }
        public string Website { get; set; }
        public string ContactPerson { get; set; }
        public string Local { get; set; }
        public string Address { get; set; }
        public string CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedOn { get; set; }
    }
}
