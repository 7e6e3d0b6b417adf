/*
 * Holds one applicant's registration data as settable properties: personal and contact details,
 * employment and salary figures, file paths, onboarding fields, and six SelectListItem lists that
 * supply drop-down options. Most ID fields sit beside a matching name string, such as CategoryID
 * with CategoryName and SupplierID with SupplierName. No member has logic, so every value stays
 * null, 0 or false until something sets it.
 */
using System;
using System.Collections.Generic;
using System.Web.Mvc;

namespace DalvaLio.Models
{
    public class ApplicantCVRegistrationVM
    {
        public int ApplicantID { get; set; }
        public string FullName { get; set; }
        public string IqumaID { get; set; }
        public int? EmployeementTypeID { get; set; }
        public string EmployeementTypeName { get; set; }
        public int? CategoryID { get; set; }
        public string CategoryName { get; set; }
        public int? SupplierID { get; set; }
        public string SupplierName { get; set; }
        /// <summary>
        /// Unlike the nullable IDs, Nationality is a plain int and reads 0 when unset; 0 is also
        /// the Value of the prompt item that SystemCodeListDDL puts first.
        /// </summary>
        public int Nationality { get; set; }
        public string NationalityName { get; set; }
        /// <summary>
        /// Religion is a plain int too, so a 0 here cannot be told apart from a value that was
        /// never set.
        /// </summary>
        public int Religion { get; set; }
        public string ReligionName { get; set; }
        public DateTime? DOB { get; set; }
        public string Experience { get; set; }
        public string CurrentCompany { get; set; }
        public string CurrentPosition { get; set; }
        /// <summary>
        /// Both salary amounts are nullable decimals, so a missing amount stays null rather than 0.
        /// </summary>
        public decimal? CurrentSalary { get; set; }
        public decimal? ExpectedSalary { get; set; }
        public string MobileNumber { get; set; }
        public string AlternativePhNumb { get; set; }
        public string Email { get; set; }
        public string CV_FilePath { get; set; }
        public string Candi_Photo { get; set; }
        public string Passport_FilePath { get; set; }
        public int? ProjectMonitorID { get; set; }
        public string ClientName { get; set; }
        public int? Status { get; set; }
        public bool? EmployeeOnBoarding { get; set; }
        public DateTime? JoinedDate { get; set; }
        public DateTime? ArrivalDate { get; set; }
        public string OfferLetterNo { get; set; }
        public string EmployeeNumber { get; set; }
        /// <summary>
        /// Nothing here fills these option lists, so each is null until set.
        /// </summary>
        public List<SelectListItem> CategoryGroupDDL { get; set; }
        public List<SelectListItem> SupplierGroupDDL { get; set; }
        public List<SelectListItem> AgencyGroupDDL { get; set; }
        public List<SelectListItem> EmployeementTypeGroupDDL { get; set; }
        public List<SelectListItem> NationalityGroupDDL { get; set; }
        public List<SelectListItem> ReligionGroupDDL { get; set; }
    }
}
