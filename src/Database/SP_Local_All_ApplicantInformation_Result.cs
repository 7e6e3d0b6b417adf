/*
 * Row shape returned by FSDEntities.SP_Local_All_ApplicantInformation, where each property is
 * filled from the result column of the same name. One flat row gathers an applicant's supplier,
 * category and interview details. It also carries submitted documents, safety orientation, PPE
 * kit, plant ID, selection, offer and employee data.
 */
namespace GASDatabase.Database
{
    using System;

    public partial class SP_Local_All_ApplicantInformation_Result
    {
        /// <summary>
        /// Nullable here, unlike the overseas result, so a NULL ApplicantID column does not stop
        /// the read.
        /// </summary>
        public Nullable<int> ApplicantID { get; set; }
        public string FullName { get; set; }
        public string IqumaID { get; set; }
        public string SupplierName { get; set; }
        public string CategoryName { get; set; }
        public string EmployeementTypeName { get; set; }
        public Nullable<System.DateTime> InterviewDate { get; set; }
        public string InterviewTypeName { get; set; }
        public string InterviewTakenBy { get; set; }
        public string InterviewStatusName { get; set; }
        /// <summary>
        /// SubmitedDocs and SubmitedDocuments are two separate text columns, and each must keep its
        /// own column name.
        /// </summary>
        public string SubmitedDocs { get; set; }
        public string SubmitedDocuments { get; set; }
        public string SafetyOrientationDates { get; set; }
        public string SaftyOrientationStatusName { get; set; }
        public string PPEKit { get; set; }
        public string PlantIDName { get; set; }
        public string SelectionStatus { get; set; }
        public string OfferLetterNo { get; set; }
        public Nullable<System.DateTime> JoiningDate { get; set; }
        public Nullable<int> EmployeeID { get; set; }
        public string EmployeeNumber { get; set; }
        public string ProjectName { get; set; }
        public string ClientName { get; set; }
    }
}
