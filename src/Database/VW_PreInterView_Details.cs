/*
 * Read model of one applicant's pre-interview entry: identity, category, agency, status, client
 * and customer id, employment type, interview type, interviewer and dates.
 */
namespace GASDatabase.Database
{
    using System;
    using System.ComponentModel.DataAnnotations;

    public partial class VW_PreInterView_Details
    {
        [Key]
        public int ApplicantID { get; set; }
        /// <summary>
        /// Not part of the key; ApplicantID alone is, so one row per applicant.
        /// </summary>
        public Nullable<int> ID { get; set; }
        public string FullName { get; set; }
        public string IqumaID { get; set; }
        public string CategoryName { get; set; }
        public string AgencyName { get; set; }
        public Nullable<int> Status { get; set; }
        public string ClientName { get; set; }
        public Nullable<int> CustomerID { get; set; }
        public Nullable<int> EmployeementTypeID { get; set; }
        public string EmployeementTypeName { get; set; }
        public string InterviewTypeName { get; set; }
        public string InterviewTakenBy { get; set; }
        /// <summary>
        /// All interview dates are held in a single string.
        /// </summary>
        public string InterviewDates { get; set; }
        public Nullable<int> ProjectMonitorID { get; set; }
    }
}
