/*
 * Carries one attendance row per employee and project, holding the date both as a DateTime and as
 * text.
 */
using System;
using System.Web;

namespace DalvaLio.Models
{
    public class EmployeeTimeAttendanceVM
    {
        public string CategoryName { get; set; }
        public int EmployeeID { get; set; }
        public string EmployeeNumber { get; set; }
        public string FullName { get; set; }
        /// <summary>
        /// StartDate is the typed value and StartDates its text form; nothing here keeps the two in
        /// sync.
        /// </summary>
        public System.DateTime StartDate { get; set; }
        public string StartDates { get; set; }
        /// <summary>
        /// attStatus is bool?, so null stands apart from both true and false.
        /// </summary>
        public bool? attStatus { get; set; }
        public string ProjectID { get; set; }
        public int ProjectMonitorID { get; set; }
        public string ProjectName { get; set; }
        public string CustomerName { get; set; }
        public string PONumber { get; set; }
        public string Cateogery { get; set; }
        public string Supplier { get; set; }
        public int One { get; set; }
    }
}
