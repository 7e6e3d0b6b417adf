/*
 * Holds one manpower agency's contact details and created and modified audit fields as plain
 * properties; AgencyID is a plain int, and the audit timestamps are nullable, so unset ones stay
 * null.
 */
using System;
using System.Web;
using System.Web.Mvc;

namespace DalvaLio.Models
{
    public class ManpowerAgencyVM
    {
        public int AgencyID { get; set; }
        public string AgencyName { get; set; }
        public string ContactPerson { get; set; }
        public string PhoneNumber { get; set; }
        public string AltrPhoneNumber { get; set; }
        public string LandNumber { get; set; }
        public string Email { get; set; }
        public string Website { get; set; }
        public string Local { get; set; }
        public string Address { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? CreatedOn { get; set; }
        public string ModifiedBy { get; set; }
        public DateTime? ModifiedOn { get; set; }
    }
}
