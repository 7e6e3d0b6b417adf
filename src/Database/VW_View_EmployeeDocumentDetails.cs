/*
 * Read model of one applicant's document state: identity, category, supplier, document id, a
 * submitted flag, a submitted documents text and project monitor.
 */
namespace GASDatabase.Database
{
    using System;
    using System.ComponentModel.DataAnnotations;

    public partial class VW_View_EmployeeDocumentDetails
    {
        [Key]
        public int ApplicantID { get; set; }
        public string FullName { get; set; }
        public string IqumaID { get; set; }
        public string CategoryName { get; set; }
        public string SupplierName { get; set; }
        public Nullable<int> ApplicantDocumentID { get; set; }
        /// <summary>
        /// A nullable flag beside the SubmitedDocs text; the two are not kept in step here.
        /// </summary>
        public Nullable<bool> SubmitedDocument { get; set; }
        public string SubmitedDocs { get; set; }
        public Nullable<int> ProjectMonitorID { get; set; }
    }
}
