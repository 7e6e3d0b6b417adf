/*
 * Entity for a request to fill positions. It holds the job title, category, project, location,
 * number of positions, employment type, proposed salary and department approval. ManpowerRequestID
 * is the key by convention.
 */
namespace GASDatabase.Database
{
    using System;

    public partial class ManpowerRequest
    {
        public int ManpowerRequestID { get; set; }
        public string JobTitle { get; set; }
        /// <summary>
        /// These ids are plain nullable ints with no navigation properties, so related names must
        /// be joined in queries.
        /// </summary>
        public Nullable<int> CategoryID { get; set; }
        public Nullable<int> ProjectID { get; set; }
        public Nullable<int> LocationID { get; set; }
        public Nullable<int> NoofPositions { get; set; }
        public Nullable<int> EmployeementTypeID { get; set; }
        public Nullable<int> RequestDepartment { get; set; }
        public string RequestedBy { get; set; }
        public Nullable<System.DateTime> RequestDate { get; set; }
        public Nullable<System.DateTime> ExpectedDate { get; set; }
        public Nullable<decimal> ProposedSalary { get; set; }
        public string RequiredSkills { get; set; }
        public string Reasonfor { get; set; }
        /// <summary>
        /// Approval status is an integer code, with the approver's name and date kept alongside it.
        /// </summary>
        public Nullable<int> DepartmentApprovalStatus { get; set; }
        public string DepartmentApprovalBy { get; set; }
        public Nullable<System.DateTime> DepartmentApprovalDate { get; set; }
        public string CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
    }
}
