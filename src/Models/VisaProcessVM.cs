/*
 * Carries one applicant's visa and passport details between controllers and views. It holds the
 * visa type, number, amount and country, passport and ECR numbers, and offer and medical status.
 * Birth, visa expiry and passport expiry dates each appear twice, as a nullable DateTime and as a
 * string whose name adds an s. Five SelectListItem lists feed the form's dropdowns, and the name
 * fields hold display text.
 */
using System;
using System.Collections.Generic;
using System.Web.Mvc;

namespace DalvaLio.Models
{
    public class VisaProcessVM
    {
        public int ID { get; set; }
        public int? ApplicantID { get; set; }
        public DateTime? DateofBirth { get; set; }
        /// <summary>
        /// This is the string form of DateofBirth; the two expiry dates follow the same pairing.
        /// </summary>
        public string DateofBirths { get; set; }
        public string VisaType { get; set; }
        public string VisaNumber { get; set; }
        public string Country { get; set; }
        public decimal? VisaAmount { get; set; }
        public DateTime? VisaExpiredDate { get; set; }
        public string VisaExpiredDates { get; set; }
        public string PassportNumber { get; set; }
        public DateTime? PassportExpiredDate { get; set; }
        public string PassportExpiredDates { get; set; }
        public string ECRNumber { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? CreatedOn { get; set; }
        public string ModifiedBy { get; set; }
        public DateTime? ModifiedOn { get; set; }
        public string CandidateName { get; set; }
        public string OfferLetterNo { get; set; }
        public string OfferStatus { get; set; }
        public int? MedicalStatus { get; set; }
        /// <summary>
        /// This and the next three list properties, plus CountryListDDL, are the dropdown choices;
        /// the matching names such as VisaTypeName and CountryName are for display.
        /// </summary>
        public List<SelectListItem> VisaTypeGroupDDL { get; set; }
        public List<SelectListItem> CategoryListDDL { get; set; }
        public List<SelectListItem> ManpowerAgencyListDDL { get; set; }
        public List<SelectListItem> ApplicantListDDL { get; set; }
        public string VisaAgencyName { get; set; }
        public string MedicalStatusName { get; set; }
        public List<SelectListItem> CountryListDDL { get; set; }
        public string FullName { get; set; }
        public string CategoryName { get; set; }
        public string CountryName { get; set; }
        public string VisaTypeName { get; set; }
    }
}
