/*
 * Records an applicant's onboarding: the offer letter used, joining and arrival dates, and the
 * EmployeeID the applicant is linked to.
 */
namespace GASDatabase.Database
{
    using System;
    using System.Collections.Generic;

    public partial class EmployeeOnBoard
    {
        public int ID { get; set; }
        public Nullable<int> ApplicantID { get; set; }
        /// <summary>
        /// Text, like the OfferLetterNo fields of EmployeeOfferDetail and Employee_OfferCheckList.
        /// </summary>
        public string OfferLetterNo { get; set; }
        public Nullable<System.DateTime> JoiningDate { get; set; }
        public Nullable<System.DateTime> ArrivalDate { get; set; }
        public Nullable<int> EmployeeID { get; set; }
        public string CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public string ModifiedBy { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
    }
}
