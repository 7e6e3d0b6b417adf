/*
 * Links an applicant to one document type, and optionally to an ApplicantDocumentMaster row
 * through ApplicantDocumentID.
 */
namespace GASDatabase.Database
{
    using System;

    public partial class ApplicantDocumentDetail
    {
        public int ID { get; set; }
        public Nullable<int> ApplicantDocumentID { get; set; }
        public Nullable<int> ApplicantID { get; set; }
        public Nullable<int> DocumentTypeID { get; set; }
        public string CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
    }
}
