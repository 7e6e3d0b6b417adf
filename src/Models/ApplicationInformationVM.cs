/*
 * Gathers one applicant's progress through the hiring steps into one flat record: mostly display
 * strings such as names, statuses and reference numbers, plus a few nullable dates, flags and IDs.
 * Nothing here computes or checks any value, and each property is null until set.
 */
using System;

namespace DalvaLio.Models
{
    public class ApplicationInformationVM
    {
        public int ApplicantID { get; set; }
        public string FullName { get; set; }
        public string IqumaID { get; set; }
        public string SupplierName { get; set; }
        public string AgencyName { get; set; }
        public string CategoryName { get; set; }
        public string EmployeementTypeName { get; set; }
        public DateTime? InterviewDate { get; set; }
        public string InterviewTypeName { get; set; }
        public string InterviewTakenBy { get; set; }
        public string InterviewTaken { get; set; }
        public string InterviewStatusName { get; set; }
        public string SubmitedDocs { get; set; }
        /// <summary>
        /// SubmitedDocs and SubmitedDocuments are separate strings; setting one leaves the other
        /// unchanged.
        /// </summary>
        public string SubmitedDocuments { get; set; }
        public string SafetyOrientationDates { get; set; }
        public string SaftyOrientationStatusName { get; set; }
        public string PPEKit { get; set; }
        public string PlantIDName { get; set; }
        public string SelectionStatus { get; set; }
        public string OfferLetterNo { get; set; }
        public DateTime? OfferDate { get; set; }
        /// <summary>
        /// OfferStatus is a nullable int, unlike the other statuses here, which are name strings.
        /// </summary>
        public int? OfferStatus { get; set; }
        public string MedicalStatusName { get; set; }
        public string VisaNumber { get; set; }
        public string TicketNumber { get; set; }
        public string AirlinesName { get; set; }
        /// <summary>
        /// AirportTransport and Accomodation are nullable bools, so null stays distinct from false.
        /// </summary>
        public bool? AirportTransport { get; set; }
        public bool? Accomodation { get; set; }
        public string AccomodationTypeName { get; set; }
        public DateTime? JoiningDate { get; set; }
        public int? EmployeeID { get; set; }
        public string EmployeeNumber { get; set; }
        public string ProjectName { get; set; }
        public string ClientName { get; set; }
    }
}
