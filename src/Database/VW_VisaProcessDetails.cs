/*
 * Read model of one visa record: applicant id and name, category, passport and visa numbers, visa
 * expiry date, country and project monitor, keyed by ID.
 */
namespace GASDatabase.Database
{
    using System;
    using System.ComponentModel.DataAnnotations;

    public partial class VW_VisaProcessDetails
    {
        [Key]
        public int ID { get; set; }
        public Nullable<int> ApplicantID { get; set; }
        public string FullName { get; set; }
        public string CategoryName { get; set; }
        public string PassportNumber { get; set; }
        public string VisaNumber { get; set; }
        public Nullable<System.DateTime> VisaExpiredDate { get; set; }
        public string Country { get; set; }
        public Nullable<int> ProjectMonitorID { get; set; }
    }
}
