/*
 * Carries one applicant's visa medical check between controllers and views. It holds the check's
 * location, date, status and remarks, along with audit fields. It also has dropdown lists for test
 * statuses and applicants, and display fields such as the applicant's name, passport, category and
 * agency.
 */
using System;
using System.Collections.Generic;
using System.Web.Mvc;

namespace DalvaLio.Models
{
    public class VisaMedicalVM
    {
        public int ID { get; set; }
        public string ClientName { get; set; }
        public int? ApplicantID{ get; set; }
        public string MedicalCheckupLocation { get; set; }
        /// <summary>
        /// This date is not nullable, unlike the audit dates, so an unset value reads as
        /// DateTime.MinValue.
        /// </summary>
        public DateTime MedicalCheckupDate{ get; set; }
        /// <summary>
        /// This holds the numeric status; MedicalStatusName holds its display text.
        /// </summary>
        public int? MedicalStatus { get; set; }
        public string MedicalStatusName { get; set; }
        public string Remarks { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? CreatedDate { get; set; }
        public string ModifiedBy { get; set; }
        public DateTime? ModifiedDate{ get; set; }

        public List<SelectListItem> MedicalTestStatusGroupDDL { get; set; }
        public List<SelectListItem> ApplicantListDDL { get; set; }
        public string FullName { get; set; }
        public string Passport { get; set; }
        public string CategoryName { get; set; }
        public string AgencyName { get; set; }
        public bool? MedicalIssued { get; set; }
    }
}
