/*
 * Holds an applicant's identity strings with document fields; the IDs and the SubmitedDocument
 * flag are nullable, so null (unset) differs from 0 or false.
 */
using System;

namespace DalvaLio.Models
{
    public class ApplicantDocumentVM
    {
        public int? ApplicantID { get; set; }
        public string FullName { get; set; }
        public string IqumaID { get; set; }
        public string CategoryName { get; set; }
        public string SupplierName { get; set; }
        public int? ApplicantDocumentID { get; set; }
        public bool? SubmitedDocument { get; set; }
        public string SubmitedDocs { get; set; }
        public int? DocumentTypeID { get; set; }
    }
}
