/*
 * Records one job applicant's registration: identity, employment type, category and supplier
 * references, salary figures, contact details and file fields. EmployeeID and EmployeeOnBoarding
 * tie the applicant to an Employee row once onboarded.
 */
namespace GASDatabase.Database
{
    using System;
    using System.ComponentModel.DataAnnotations;

    public partial class ApplicantCVRegistration
    {
        /// <summary>
        /// [Key] is needed because ApplicantID fits neither ID nor ApplicantCVRegistrationID, the
        /// names Entity Framework's default key convention looks for.
        /// </summary>
        [Key]
        public int ApplicantID { get; set; }
        public string FullName { get; set; }
        public string IqumaID { get; set; }
        public Nullable<int> EmployeementTypeID { get; set; }
        public Nullable<int> CategoryID { get; set; }
        public Nullable<int> SupplierID { get; set; }
        /// <summary>
        /// Nationality and Religion are stored as int codes rather than text.
        /// </summary>
        public Nullable<int> Nationality { get; set; }
        public Nullable<int> Religion { get; set; }
        public Nullable<System.DateTime> DOB { get; set; }
        public string Experience { get; set; }
        public string CurrentCompany { get; set; }
        public string CurrentPosition { get; set; }
        public Nullable<decimal> CurrentSalary { get; set; }
        public Nullable<decimal> ExpectedSalary { get; set; }
        public string MobileNumber { get; set; }
        public string AlternativePhNumb { get; set; }
        public string Email { get; set; }
        public string CV_FilePath { get; set; }
        public string Candi_Photo { get; set; }
        public string Passport_FilePath { get; set; }
        public Nullable<int> ProjectMonitorID { get; set; }
        public Nullable<int> EmployeeID { get; set; }
        public Nullable<bool> EmployeeOnBoarding { get; set; }
        public Nullable<int> Status { get; set; }
        public string CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
    }
}
