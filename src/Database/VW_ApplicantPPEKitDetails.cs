/*
 * Read model of one employee's PPE kit entry with name, number, category, agency, client,
 * employment type, project monitor and a text of submitted docs, keyed by EmployeeID.
 */
namespace GASDatabase.Database
{
    using System;
    using System.ComponentModel.DataAnnotations;

    public partial class VW_ApplicantPPEKitDetails
    {
        [Key]
        public int EmployeeID { get; set; }
        public string FullName { get; set; }
        public string EmployeeNumber { get; set; }
        public string CategoryName { get; set; }
        public string AgencyName { get; set; }
        public Nullable<int> Status { get; set; }
        public string ClientName { get; set; }
        public Nullable<int> EmployeementTypeID { get; set; }
        public string EmployeementTypeName { get; set; }
        public Nullable<int> ProjectMonitorID { get; set; }
        /// <summary>
        /// Free text; nothing here splits or checks its contents.
        /// </summary>
        public string SubmitedDocs { get; set; }
    }
}
