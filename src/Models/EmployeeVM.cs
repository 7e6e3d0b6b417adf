/*
 * Groups the employee view models: a broad profile model with dropdown lists and document fields,
 * a model carrying only an ID, passport and ID-document details, benefits, experience,
 * qualifications, a name-and-number pair for dropdowns, an offer checklist and an end-of-service
 * record. All are settable-property classes with no logic. Nullable properties stay null when
 * model binding finds no value, while plain int, bool and DateTime properties fall back to 0,
 * false and DateTime.MinValue. Audit fields differ in type between classes, int in some and string
 * in others.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web;
using System.Web.Mvc;
using GAS_Arabian_ERP_PM.Models;

namespace DalvaLio.Models
{
    /// <summary>
    /// EmployeeViewModel mixes editable keys such as Country, CategoryID and AgencyID with matching
    /// display names, so the key and the name can be set separately and may disagree.
    /// </summary>
    public class EmployeeViewModel
    {
        public int Id { get; set; }
        public int UserID { get; set; }
       
        public string FullName { get; set; }
        public string CategoryName { get; set; }
        public Nullable<int> Country { get; set; }
        public Nullable<int> Nationality { get; set; }
        public Nullable<int> CategoryID { get; set; }
        public Nullable<System.DateTime> DateofBirth { get; set; }
        public Nullable<int> EmployeementTypeID { get; set; }
        public Nullable<int> AgencyID { get; set; }
        public string VisaNo { get; set; }
        public Nullable<System.DateTime> ArrivalDate { get; set; }
        public string AgencyName { get; set; }
        public string MobileNo { get; set; }
        public string Email { get; set; }
        public string EmployeeImg_FilePath { get; set; }
        /// <summary>
        /// CreatedBy and ModifiedBy are int? here, unlike the string audit fields in the offer and
        /// benefit models.
        /// </summary>
        public int? CreatedBy { get; set; }
        public DateTime? CreatedDate { get; set; }
        public int? ModifiedBy { get; set; }
        public DateTime? ModifiedDate { get; set; }
        // Employee Info
        public int IqamaNo { get; set; }
        public int EmployeeID { get; set; }
        public string EmployeeNumber { get; set; }
        public string EmployeeName { get; set; }
        public int SupplierID { get; set; }
        public Nullable<System.DateTime> IqamaIssueDate { get; set; }
        public Nullable<System.DateTime> IqamaExpiryDate { get; set; }

        /// <summary>
        /// The SelectListItem lists are null until filled, and each one pairs with a key property
        /// such as Country or CategoryID.
        /// </summary>
        public List<SelectListItem> CountryListGroupDDL { get; set; }
        public List<SelectListItem> EmployeeTypeListGroupDDL { get; set; }
        public List<SelectListItem> NationalityListGroupDDL { get; set; }
        public List<SelectListItem> CategoryListGroupDDL { get; set; }
        public List<SelectListItem> SupplierListGroupDDL { get; set; }
        public List<SelectListItem> AgencyListGroupDDL { get; set; }

        public bool IsActive { get; set; }
        public string ClientName { get; set; }
        public string EmployeementTypeName { get; set; }
        public Nullable<int> ProjectMonitorID { get; set; }
        public string ProjectMonitor { get; set; }
        /// <summary>
        /// DocumentTypeID, DocumentPath and DocumentName describe a single attached document.
        /// </summary>
        public Nullable<int> DocumentTypeID { get; set; } 
        public string DocumentPath { get; set; }
        public string DocumentName { get; set; }
    }

    /// <summary>
    /// EmployeeVM carries only an employee key.
    /// </summary>
    public class EmployeeVM
    {
        public int EmployeeID { get; set; }
    }


    /// <summary>
    /// EmployeeInfoVM uses non-nullable dates for the passport and nullable dates for the IqamaNo
    /// record, so unset passport dates read as DateTime.MinValue.
    /// </summary>
    public class EmployeeInfoVM
    {

        public int Id { get; set; }
        public string EmployeeNo { get; set; }
        public string PassportNo { get; set; }
        public string Passport_FilePath { get; set; }
        public System.DateTime PassportIssueDate { get; set; }
        public System.DateTime PassportExpDate { get; set; }
        public int IqamaNo { get; set; }
        public Nullable<System.DateTime> IqamaIssueDate { get; set; }
        public Nullable<System.DateTime> IqamaExpiryDate { get; set; }

        /// <summary>
        /// CreatedBy and CreatedDate are non-nullable here, so they default to 0 and
        /// DateTime.MinValue when never set.
        /// </summary>
        public int CreatedBy { get; set; }
        public DateTime CreatedDate { get; set; }
        public int? ModifiedBy { get; set; } 
        public DateTime? ModifiedDate { get; set; }

        public List<SelectListItem> GenderGroupDDL { get; set; }
        public List<SelectListItem> MaritalGroupDDL { get; set; }
        public List<SelectListItem> CountryGroupDDL { get; set; }
        public List<SelectListItem> NationalityGroupDDL { get; set; }
        public List<SelectListItem> DepartGroupDDL { get; set; }
        public List<SelectListItem> DesignationGroupDDL { get; set; }
        public List<SelectListItem> LeaveCycleGroupDDL { get; set; }

    }

    /// <summary>
    /// Emp_BenifitsVM keys a benefit by EmployeeNo; BenifitType is an int? code.
    /// </summary>
    public class Emp_BenifitsVM
    {
       
        public int ID { get; set; }
        public string EmployeeNo { get; set; }
        public string EmployeeName { get; set; }
        public int? BenifitType { get; set; }
        public string DESCRIPTION { get; set; }
        public string Remarks { get; set; }
        public string CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedOn { get; set; }
    }


    /// <summary>
    /// FromYear and ToYear are int?; YearofExperience is a separate string that nothing here
    /// computes from them.
    /// </summary>
    public class EmployeeExperienceVM
    {
        public int ID { get; set; }
        public string EmployeeNo { get; set; }
        public string EmployeeName { get; set; }
        public int? FromYear { get; set; }
        public int? ToYear { get; set; }
        public string YearofExperience { get; set; }
        public string CompanyName { get; set; }
        public string ExperienceSoftcopy { get; set; }
    }

    /// <summary>
    /// EmployeeDropdownlist pairs a number with a name, the shape needed for a dropdown's value and
    /// text.
    /// </summary>
    public class EmployeeDropdownlist
    {
       
        public string EmployeeNo { get; set; }
        public string EmployeeName { get; set; }        
    }

    /// <summary>
    /// Qualification is an int? code; CerificateCopy holds a file reference as a string.
    /// </summary>
    public class EmpQualificationVM
    {

        public int ID { get; set; }
        public string EmployeeNo { get; set; }
        public string EmployeeName { get; set; }
        public int? Qualification { get; set; }
        public int? FromYear { get; set; }
        public int? ToYear { get; set; }
        public string UniverSity { get; set; }
        public string CerificateCopy { get; set; }
        public string DESCRIPTION { get; set; }

    }

    /// <summary>
    /// EmpOfferCheckListVM stores OfferStatus as a string, unlike the int? of the offer model.
    /// </summary>
    public class EmpOfferCheckListVM
    {
        
        public int ID { get; set; }
        public Nullable<int> ApplicantID { get; set; }
        public string ClientName { get; set; }
        public string OfferLetterNo { get; set; }
        public string OfferStatus { get; set; }
        public Nullable<bool> AirportTransportRequired { get; set; }
        public Nullable<bool> AccomodationRequired { get; set; }
        /// <summary>
        /// AccomodationType is an int? key, and its text form is AccomdType.
        /// </summary>
        public Nullable<int> AccomodationType { get; set; }
        public string CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public string ModifiedBy { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }

        public List<SelectListItem> ApplicantListDDL { get; set; }
        public List<SelectListItem> AccommodationTypeGroupDDL { get; set; }

        public string FullName { get; set; }
        public string CategoryName { get; set; }
        public string AccomdType { get; set; }
        public string Passport { get; set; }
        public string AgencyName { get; set; }
    }

    /// <summary>
    /// EndServiceVM holds each date twice, once as DateTime? and once as text in the matching
    /// property ending in s.
    /// </summary>
    public class EndServiceVM
    {

        public int ID { get; set; }
        public Nullable<int> EmployeeID { get; set; }
        public Nullable<int> EndServiceType { get; set; }
        public string EndServiceName { get; set; }
        public Nullable<System.DateTime> LastDateWork { get; set; }
        public Nullable<System.DateTime> StopSalaryDate { get; set; }
        public string LastDateWorks { get; set; }
        public string StopSalaryDates { get; set; }
        public string Reason { get; set; }
        public Nullable<int> CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public Nullable<int> ModifiedBy { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        /// <summary>
        /// Status, ApprovalBy and ApprovalDate are all nullable, so each one is null until it is
        /// set.
        /// </summary>
        public Nullable<int> Status { get; set; }
        public Nullable<int> ApprovalBy { get; set; }
        public Nullable<System.DateTime> ApprovalDate { get; set; }

        public string FullName { get; set; }
        public string EmployeeNumber { get; set; }
    }
}
