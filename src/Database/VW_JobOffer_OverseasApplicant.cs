/*
 * Read model of one overseas applicant's job offer state: identity, category, agency, client,
 * offer letter number, offer status code and an offer issued flag.
 */
namespace GASDatabase.Database
{
    using System;
    using System.ComponentModel.DataAnnotations;

    public partial class VW_JobOffer_OverseasApplicant
    {
        [Key]
        public int ApplicantID { get; set; }
        public string FullName { get; set; }
        public string IqumaID { get; set; }
        public string CategoryName { get; set; }
        public string AgencyName { get; set; }
        public string OfferLetterNo { get; set; }
        public Nullable<int> OfferStatus { get; set; }
        /// <summary>
        /// Separate from OfferStatus, and both are nullable, so either can be set without the
        /// other.
        /// </summary>
        public Nullable<bool> OfferIssued { get; set; }
        public string ClientName { get; set; }
        public Nullable<int> ProjectMonitorID { get; set; }
    }
}
