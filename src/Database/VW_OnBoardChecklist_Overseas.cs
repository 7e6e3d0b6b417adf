/*
 * Read model of one overseas applicant's onboarding checklist: identity, category, agency, client,
 * offer letter number, and whether accommodation and airport transport are required.
 */
namespace GASDatabase.Database
{
    using System;
    using System.ComponentModel.DataAnnotations;

    public partial class VW_OnBoardChecklist_Overseas
    {
        [Key]
        public int ApplicantID { get; set; }
        public string FullName { get; set; }
        public string IqumaID { get; set; }
        public string CategoryName { get; set; }
        public string AgencyName { get; set; }
        public string OfferLetterNo { get; set; }
        public Nullable<bool> AccomodationRequired { get; set; }
        public Nullable<bool> AirportTransportRequired { get; set; }
        /// <summary>
        /// A nullable integer code; its values are not defined here.
        /// </summary>
        public Nullable<int> AccomodationType { get; set; }
        public string ClientName { get; set; }
        public Nullable<int> ProjectMonitorID { get; set; }
    }
}
