/*
 * Row shape for a local offer letter report: applicant, name, status, letter number, joining date
 * and a nullable EmployeeID.
 */
namespace GASDatabase.Database
{
    using System;
    using System.Collections.Generic;

    public partial class SP_LocalOfferLetterReport_Result
    {
        /// <summary>
        /// Non-nullable, so a NULL ApplicantID column throws when the rows are read.
        /// </summary>
        public int ApplicantID { get; set; }
        public string FullName { get; set; }
        public Nullable<int> Status { get; set; }
        public string OfferLetterNo { get; set; }
        public Nullable<System.DateTime> JoiningDate { get; set; }
        public Nullable<int> EmployeeID { get; set; }
    }
}
