/*
 * Read model of one work visit applicant with name, IqumaID, agency, category, mobile number,
 * email, status, client and project monitor, keyed by ApplicantID.
 */
namespace GASDatabase.Database
{
    using System;
    using System.ComponentModel.DataAnnotations;

    public partial class VW_WorkVisitManpowerDetails
    {
        [Key]
        public int ApplicantID { get; set; }
        public string FullName { get; set; }
        public string IqumaID { get; set; }
        public string AgencyName { get; set; }
        public string CategoryName { get; set; }
        public string MobileNumber { get; set; }
        public string Email { get; set; }
        public Nullable<int> Status { get; set; }
        public string ClientName { get; set; }
        public Nullable<int> ProjectMonitorID { get; set; }
    }
}
