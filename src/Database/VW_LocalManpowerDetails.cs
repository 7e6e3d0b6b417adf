/*
 * Read model of one local applicant with name, IqumaID, category, supplier, nationality, religion,
 * status, client, employment type and project monitor, keyed by ApplicantID.
 */
namespace GASDatabase.Database
{
    using System;
    using System.ComponentModel.DataAnnotations;

    public partial class VW_LocalManpowerDetails
    {
        [Key]
        public int ApplicantID { get; set; }
        public string FullName { get; set; }
        public string IqumaID { get; set; }
        public string CategoryName { get; set; }
        /// <summary>
        /// Supplier name here, where the other applicant models carry AgencyName.
        /// </summary>
        public string SupplierName { get; set; }
        public string NationalityName { get; set; }
        public string ReligionName { get; set; }
        public Nullable<int> Status { get; set; }
        public string ClientName { get; set; }
        public Nullable<int> EmployeementTypeID { get; set; }
        public string EmployeementTypeName { get; set; }
        public Nullable<int> ProjectMonitorID { get; set; }
    }
}
