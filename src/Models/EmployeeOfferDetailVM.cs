/*
 * Carries an applicant's offer: identifiers, dates, salary figures and audit fields, the
 * SelectListItem lists that feed the form's dropdowns, and display fields such as name, category
 * and agency.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web;
using System.Web.Mvc;
using GAS_Arabian_ERP_PM.Models;

namespace DalvaLio.Models
{
    public class EmployeeOfferDetailVM
    {
        public int ID { get; set; }
        public string ClientName { get; set; }
        /// <summary>
        /// Most keys and dates here are Nullable, so model binding leaves them null when the form
        /// omits them.
        /// </summary>
        public Nullable<int> ApplicantID { get; set; } 
        public Nullable<bool> OfferIssued { get; set; }
        public string OfferLetterNo { get; set; }      
        public Nullable<int> OfferType { get; set; }
        public Nullable<int> CategoryID { get; set; }
        public Nullable<int> WorkLocation { get; set; }
        public Nullable<int> LeaveCycle { get; set; }
        public Nullable<int> TravelSector { get; set; }
        public Nullable<System.DateTime> OfferDate { get; set; }
        /// <summary>
        /// OfferExpireDate is the only non-nullable date in the class, so if it is never set it
        /// holds DateTime.MinValue rather than null.
        /// </summary>
        public System.DateTime OfferExpireDate { get; set; }


        /// <summary>
        /// BasicSalary, TotalAllowance and TotalSalary are independent properties; nothing here
        /// derives the total from the other two, so whoever fills the model must keep them
        /// consistent.
        /// </summary>
        public Nullable<decimal> BasicSalary { get; set; }
        public Nullable<decimal> TotalAllowance { get; set; }
        public Nullable<decimal> TotalSalary { get; set; }
        public Nullable<int> OfferStatus { get; set; }
        public string NoticePeriod { get; set; }       
        public string Remarks { get; set; }
        public string CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public string ModifiedBy { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }


        /// <summary>
        /// Each dropdown list stays null until it is filled, so a view that iterates one needs it
        /// populated first.
        /// </summary>
        public List<SelectListItem> EmployeeTypeGroupDDL { get; set; }
        public List<SelectListItem> LocationGroupDDL { get; set; }
        public List<SelectListItem> LeaveCycleGroupDDL { get; set; }
        public List<SelectListItem> ApplicantListDDL { get; set; }
        public List<SelectListItem> CategoryListDDL { get; set; }        
        public List<SelectListItem> DesignationGroupDDL { get; set; }
        public string InterviewStatusName { get; set; }
        /// <summary>
        /// InterviewStatus is a non-nullable int that defaults to 0, and it is kept apart from its
        /// display text in InterviewStatusName.
        /// </summary>
        public int InterviewStatus { get; set; }

        public string FullName { get; set; }
        public string CategoryName { get; set; }
        public string EmployeementTypeName { get; set; }
        public string IqumaID { get; set; }
        public string AgencyName { get; set; }
        public string MobileNumber { get; set; }
    }
}
