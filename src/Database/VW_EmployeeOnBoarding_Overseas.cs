/*
 * Read model of one overseas applicant's onboarding state: identity, category, agency, client,
 * offer letter and employee numbers, an onboarding flag, status, and joining and arrival dates.
 */
namespace GASDatabase.Database
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;

    public partial class VW_EmployeeOnBoarding_Overseas
    {
        [Key]
        public int ApplicantID { get; set; }
        public Nullable<int> ProjectMonitorID { get; set; }
        public string FullName { get; set; }
        public string IqumaID { get; set; }
        public string CategoryName { get; set; }
        public string AgencyName { get; set; }
        /// <summary>
        /// Nullable bool, so three states: true, false or not set.
        /// </summary>
        public Nullable<bool> EmployeeOnBoarding { get; set; }
        public Nullable<int> Status { get; set; }
        /// <summary>
        /// Real DateTime values here, not strings as in several other models.
        /// </summary>
        public Nullable<System.DateTime> JoiningDate { get; set; }
        public Nullable<System.DateTime> ArrivalDate { get; set; }
        public string OfferLetterNo { get; set; }
        public string EmployeeNumber { get; set; }
        public string ClientName { get; set; }
    }
}
