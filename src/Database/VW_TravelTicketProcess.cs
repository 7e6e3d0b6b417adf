/*
 * Read model of one travel ticket: applicant id and name, category, ticket number, route, arrival
 * date, agency and project monitor, keyed by ID.
 */
namespace GASDatabase.Database
{
    using System;
    using System.ComponentModel.DataAnnotations;

    public partial class VW_TravelTicketProcess
    {
        [Key]
        public int ID { get; set; }
        public Nullable<int> ApplicantID { get; set; }
        public string FullName { get; set; }
        public string CategoryName { get; set; }
        public string TicketNumber { get; set; }
        public string FromLocation { get; set; }
        public string ToLocation { get; set; }
        /// <summary>
        /// A nullable DateTime, unlike the string dates in several other models.
        /// </summary>
        public Nullable<System.DateTime> ArrivalDate { get; set; }
        public string TravelAgency { get; set; }
        public Nullable<int> ProjectMonitorID { get; set; }
    }
}
