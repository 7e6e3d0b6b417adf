/*
 * Describes an applicant being onboarded: the accepted offer, joining and arrival dates, stored
 * file references, the assigned employee identity and audit fields, plus the applicant dropdown
 * list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web;
using System.Web.Mvc;
using GAS_Arabian_ERP_PM.Models;

namespace DalvaLio.Models
{
    public class EmployeeOnBoardVM
    {
        public int ID { get; set; }
        public Nullable<int> ApplicantID { get; set; }
        public string FullName { get; set; }
        public string OfferLetterNo { get; set; }
        /// <summary>
        /// OfferStatus is a non-nullable int here, so an unset value reads as 0 instead of null.
        /// </summary>
        public int OfferStatus { get; set; }
        public string CategoryName { get; set; }
        public Nullable<decimal> TotalSalary { get; set; }
        public Nullable<System.DateTime> JoiningDate { get; set; }        
        /// <summary>
        /// OfferLetterFile and CodeofConductFile are strings that refer to stored files rather than
        /// holding file content.
        /// </summary>
        public string OfferLetterFile { get; set; }
        public string CodeofConductFile { get; set; }
        public Nullable<System.DateTime> ArrivalDate { get; set; }
        /// <summary>
        /// EmployeeID defaults to 0 until an employee record is assigned.
        /// </summary>
        public int EmployeeID { get; set; }
        public string EmployeeNumber { get; set; }
        public string CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public string ModifiedBy { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }

        public List<SelectListItem> ApplicantListDDL { get; set; }
    }

}
