/*
 * One row of an offer letter report; JoiningDate is non-nullable, so an unset value reads
 * DateTime.MinValue.
 */
using System;
using System.Web;

namespace DalvaLio.Models
{
    public class OfferLetterReportVM
    {
        public int ApplicantID { get; set; }

        public string FullName { get; set; }
        public int? Status { get; set; }
        public string OfferLetterNo { get; set; }
        public DateTime JoiningDate { get; set; }
        public int? EmployeeID { get; set; }
    }
}
