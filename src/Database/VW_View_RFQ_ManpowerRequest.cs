/*
 * Read model of one RFQ manpower request: employment type, agency, category, positions, expected
 * date, RFQ status, project monitor id and name, keyed by RFQ_ManpowerRequestID.
 */
namespace GASDatabase.Database
{
    using System;
    using System.ComponentModel.DataAnnotations;

    public partial class VW_View_RFQ_ManpowerRequest
    {
        [Key]
        public int RFQ_ManpowerRequestID { get; set; }
        public string EmployeementTypeName { get; set; }
        public string AgencyName { get; set; }
        public string CategoryName { get; set; }
        public Nullable<int> NoOfPositions { get; set; }
        /// <summary>
        /// Nullable DateTime, so a request may lack an expected date.
        /// </summary>
        public Nullable<System.DateTime> ExpectedDate { get; set; }
        public Nullable<int> RFQ_Status { get; set; }
        public Nullable<int> ProjectMonitorID { get; set; }
        public string ProjectName { get; set; }
    }
}
