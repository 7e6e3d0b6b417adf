/*
 * Records an applicant's safety orientation date with an int status and audit stamps; every column
 * but ID may be null.
 */
namespace GASDatabase.Database
{
    using System;

    public partial class ApplicantSafetyOrientation
    {
        public int ID { get; set; }
        public Nullable<int> ApplicantID { get; set; }
        public Nullable<System.DateTime> SafetyOrientationDate { get; set; }
        public Nullable<int> Status { get; set; }
        public string CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public string ModifiedBy { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
    }
}
