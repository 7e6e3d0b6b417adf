/*
 * Holds one document-submission header per applicant, with a submitted flag and create and modify
 * stamps.
 */
namespace GASDatabase.Database
{
    using System;
    using System.ComponentModel.DataAnnotations;

    public partial class ApplicantDocumentMaster
    {
        /// <summary>
        /// [Key] is needed because ApplicantDocumentID matches neither ID nor
        /// ApplicantDocumentMasterID.
        /// </summary>
        [Key]
        public int ApplicantDocumentID { get; set; }
        public Nullable<int> ApplicantID { get; set; }
        public Nullable<bool> SubmitedDocument { get; set; }
        public string CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public string ModifiedBy { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
    }
}
