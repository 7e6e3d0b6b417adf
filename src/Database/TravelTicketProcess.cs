/*
 * Carries one ticket record for an applicant, with passport, ticket, route, arrival date, buyer
 * and agency, plus creation fields.
 */
namespace GASDatabase.Database
{
    using System;

    public partial class TravelTicketProcess
    {
        public int ID { get; set; }
        public Nullable<int> ApplicantID { get; set; }
        public string PassportNumber { get; set; }
        public string TicketNumber { get; set; }
        public string FromLocation { get; set; }
        public string ToLocation { get; set; }
        /// <summary>
        /// Nullable, so a row may have no arrival date.
        /// </summary>
        public Nullable<System.DateTime> ArrivalDate { get; set; }
        public string PurchasedBy { get; set; }
        public string TravelAgency { get; set; }
        public string CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
    }
}
