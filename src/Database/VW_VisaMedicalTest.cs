/*
 * Read model of one visa medical test for an applicant: location, date, status code with its name,
 * and remarks, keyed by ID.
 */
namespace GASDatabase.Database
{
    using System;
    using System.ComponentModel.DataAnnotations;

    public partial class VW_VisaMedicalTest
    {
        [Key]
        public int ID { get; set; }
        public Nullable<int> ApplicantID { get; set; }
        public string FullName { get; set; }
        public string MedicalCheckupLocation { get; set; }
        public Nullable<System.DateTime> MedicalCheckupDate { get; set; }
        /// <summary>
        /// Code and name arrive together, so callers need no lookup.
        /// </summary>
        public Nullable<int> MedicalStatus { get; set; }
        public string MedicalStatusName { get; set; }
        public string Remarks { get; set; }
    }
}
