/*
 * Holds an applicant's offer checklist: whether airport transport and accommodation are needed,
 * and which accommodation type applies.
 */
namespace GASDatabase.Database
{
    using System;

    public partial class Employee_OfferCheckList
    {
        public int ID { get; set; }
        public Nullable<int> ApplicantID { get; set; }
        public string OfferLetterNo { get; set; }
        public Nullable<bool> AirportTransportRequired { get; set; }
        public Nullable<bool> AccomodationRequired { get; set; }
        /// <summary>
        /// This class does not tie it to AccomodationRequired, so each field is set and read on its
        /// own.
        /// </summary>
        public Nullable<int> AccomodationType { get; set; }
        public string CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public string ModifiedBy { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
    }
}
