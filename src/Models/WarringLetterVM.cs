/*
 * Carries one warning letter between controllers and views. It holds the code, employee, reason,
 * date, status and audit fields, along with the code's type text and the employee's name and
 * number for display.
 */
using System;
using System.Web.Mvc;

namespace DalvaLio.Models
{
    public class WarringLetterVM
    {
        public int WarringID { get; set; }
        public int? WarringCode { get; set; }
        public int? EmployeeID { get; set; }
        public string Reason { get; set; }
        /// <summary>
        /// This is the string form of the date; WarringDate holds the nullable DateTime form.
        /// </summary>
        public string WarringDates { get; set; }
        public DateTime? WarringDate { get; set; }
        public int? Status { get; set; }
        /// <summary>
        /// Here the creator and modifier are nullable ints, while the other view models keep them
        /// as strings.
        /// </summary>
        public int? CreatedBy { get; set; }
        public DateTime? CreatedDate { get; set; }
        public int? ModifiedBy { get; set; }
        public DateTime? ModifiedDate { get; set; }

        public string WarringCodeType { get; set; }
        public string FullName { get; set; }
        public string EmployeeNumber { get; set; }
        public bool IsActive { get; set; }
    }
}
