/*
 * Holds one travel ticket record with paired fields: FromLocation beside FromLocations, and
 * ArrivalDate, a nullable DateTime, beside ArrivalDates, a string. Each field of a pair is set on
 * its own, and nothing here keeps the two in step.
 */
using System;

namespace DalvaLio.Models
{
    public class TravelTicketProcessVM
    {
        public int ID { get; set; }
        public int? ApplicantID { get; set; }
        public string FullName { get; set; }
        public string CategoryName { get; set; }
        public string PassportNumber { get; set; }
        public string TicketNumber { get; set; }
        public string FromLocation { get; set; }
        public string FromLocations { get; set; }
        public string ToLocation { get; set; }
        public DateTime? ArrivalDate { get; set; }
        public string ArrivalDates { get; set; }
        public string PurchasedBy { get; set; }
        public string TravelAgency { get; set; }
    }
}
