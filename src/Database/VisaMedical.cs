/*
 * Stores one visa medical record for an applicant: checkup location, date, status code and
 * remarks, with creation and modification fields.
 */
namespace GASDatabase.Database
{
    using System;

    public partial class VisaMedical
    {
        public int ID { get; set; }
        public Nullable<int> ApplicantID { get; set; }
        public string MedicalCheckupLocation { get; set; }
        public Nullable<System.DateTime> MedicalCheckupDate { get; set; }
        /// <summary>
        /// An integer code only; names for it are not defined here.
        /// </summary>
        public Nullable<int> MedicalStatus { get; set; }
        public string Remarks { get; set; }
        public string CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public string ModifiedBy { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
    }
}
