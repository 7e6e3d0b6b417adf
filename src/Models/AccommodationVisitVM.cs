/*
 * Holds one visit request: an int RequestID, nullable building and visitor IDs beside name
 * strings, and the visit dates, time span and reason as plain strings.
 */
using System;

namespace DalvaLio.Models
{
    public class AccommodationVisitVM
    {
        public int RequestID { get; set; }
        public Nullable<int> BuildingID { get; set; }
        public string BuildingName { get; set; }
        public Nullable<int> VisiterEmployeeID { get; set; }
        public string EmployeeNumber { get; set; }
        public string FullName { get; set; }
        public string CategoryName { get; set; }
        public string VisitDates { get; set; }
        public string VisitTimeSpan { get; set; }
        public string Reason { get; set; }
    }
}
