/*
 * Read model of one accommodation visit, joining a building name with the visiting employee's
 * number, name and category, plus visit date, time and reason.
 */
namespace GASDatabase.Database
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;

    public partial class VW_AccommodationVisiterData
    {
        [Key]
        public int RequestID { get; set; }
        public string BuildingnName { get; set; }
        public Nullable<int> VisiterEmployeeID { get; set; }
        public string EmployeeNumber { get; set; }
        public string FullName { get; set; }
        public string CategoryName { get; set; }
        /// <summary>
        /// Date and time come as strings, so callers do any parsing.
        /// </summary>
        public string VisitDate { get; set; }
        public string VisitTime { get; set; }
        public string Reason { get; set; }
    }
}
