/*
 * Row shape returned by FSDEntities.SP_Overseas_All_ApplicantInformation, filled by matching
 * column names. One flat row holds an overseas applicant's agency, category, interview, offer and
 * medical status. It also carries visa, ticket, airport transport, accommodation, joining and
 * employee details.
 */
namespace GASDatabase.Database
{
    using System;

    public partial class SP_Overseas_All_ApplicantInformation_Result
    {
        /// <summary>
        /// A non-nullable int, so one row with NULL here makes the whole lookup call throw instead
        /// of returning.
        /// </summary>
        public int ApplicantID { get; set; }
        public string FullName { get; set; }
        public string IqumaID { get; set; }
        public string AgencyName { get; set; }
        public string CategoryName { get; set; }
        public string EmployeementTypeName { get; set; }
        public Nullable<System.DateTime> InterviewDate { get; set; }
        public string InterviewTakenBy { get; set; }
        public string InterviewStatusName { get; set; }
        public string OfferLetterNo { get; set; }
        public Nullable<System.DateTime> OfferDate { get; set; }
        public Nullable<int> OfferStatus { get; set; }
        public string MedicalStatusName { get; set; }
        public string VisaNumber { get; set; }
        public string TicketNumber { get; set; }
        public string AirlinesName { get; set; }
        /// <summary>
        /// AirportTransport and Accomodation are nullable flags, so null, meaning no value in the
        /// column, stays distinct from false.
        /// </summary>
        public Nullable<bool> AirportTransport { get; set; }
        public Nullable<bool> Accomodation { get; set; }
        public string AccomodationTypeName { get; set; }
        public Nullable<System.DateTime> JoiningDate { get; set; }
        public Nullable<int> EmployeeID { get; set; }
        public string EmployeeNumber { get; set; }
        public string ProjectName { get; set; }
        public string ClientName { get; set; }
    }
}
