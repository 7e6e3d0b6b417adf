/*
 * Entity for one interview scheduled for an applicant, holding its type, date, location, status
 * and an approval stamp. ID is the key by EF naming convention. ApplicantID is required, and the
 * remaining columns may be null.
 */
namespace GASDatabase.Database
{
    using System;

    public partial class InterviewPlan
    {
        public int ID { get; set; }
        public int ApplicantID { get; set; }
        public string InterviewTakenBy { get; set; }
        /// <summary>
        /// InterviewType and Status are kept as integer codes, and their meanings are not defined
        /// in this class.
        /// </summary>
        public Nullable<int> InterviewType { get; set; }
        public Nullable<System.DateTime> InterviewDate { get; set; }
        public string InterviewLocation { get; set; }
        public Nullable<int> Status { get; set; }
        public string ApprovalInterviewStatusBy { get; set; }
        public Nullable<System.DateTime> ApprovalInterviewStatusDate { get; set; }
        public string CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public string ModifiedBy { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
    }
}
