/*
 * Entity for a manpower request tied to a project monitor and an agency. It holds the category,
 * number of positions, dates, skills, pay type, salary range, remarks and status.
 * RFQ_ManpowerRequestID is the class name plus ID, so EF takes it as the key.
 */
namespace GASDatabase.Database
{
    using System;

    public partial class RFQ_ManpowerRequest
    {
        public int RFQ_ManpowerRequestID { get; set; }
        public Nullable<int> EmployeementTypeID { get; set; }
        public Nullable<int> ProjectMonitorID { get; set; }
        public Nullable<int> AgencyID { get; set; }
        public Nullable<int> CategoryID { get; set; }
        public Nullable<int> NoOfPositions { get; set; }
        public string RequestedBy { get; set; }
        public Nullable<System.DateTime> RequestDate { get; set; }
        public Nullable<System.DateTime> ExpectedDate { get; set; }
        public string RequiredSkills { get; set; }
        public Nullable<int> SalaryPayType { get; set; }
        /// <summary>
        /// The salary range is held as two separate nullable decimals, read together with
        /// SalaryPayType.
        /// </summary>
        public Nullable<decimal> MinSalary { get; set; }
        public Nullable<decimal> MaxSalary { get; set; }
        public string Remarks { get; set; }
        public Nullable<int> RFQ_Status { get; set; }
        public string CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
    }
}
