/*
 * Keeps an int status per applicant in ApplicantPlantID rows, with creation and modification
 * stamps.
 */
namespace GASDatabase.Database
{
    using System;

    public partial class ApplicantPlantID
    {
        public int ID { get; set; }
        /// <summary>
        /// Non-nullable, as in ApplicantPPEKit; the other applicant entities allow a null
        /// ApplicantID.
        /// </summary>
        public int ApplicantID { get; set; }
        public Nullable<int> Status { get; set; }
        public string CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public string ModifiedBy { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
    }
}
