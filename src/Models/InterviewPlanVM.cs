/*
 * Carries one interview record for MVC views: the interview's own fields, the applicant's details
 * and dropdown option lists, all as plain auto-properties with no logic. Most ids sit beside a
 * matching display-name string, so a caller showing a record fills both. InterviewTakingVM and
 * InterviewPersonVM each hold one field of the same name, InterviewTakenBy or ApplicantID, for
 * code that needs only that value.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;

namespace DalvaLio.Models
{
    public class InterviewPlanVM
    {
        /// <summary>
        /// ID is nullable, so it can stay empty before a record exists, while ApplicantID,
        /// EmployeeID and ClientID are plain ints that read 0 until assigned.
        /// </summary>
        public int? ID { get; set; }
        public int ApplicantID { get; set; }
        public int EmployeeID { get; set; }
        public int? InterviewType { get; set; }
        public string InterviewTypeName { get; set; }
        public int ClientID { get; set; }
        public string InterviewLocation { get; set; }
        public string InterviewTakenBy { get; set; }
        public DateTime? InterviewDate { get; set; }
        /// <summary>
        /// Both strings are set to null at construction; they sit beside the typed InterviewDate
        /// and InterviewTime, and nothing here keeps the two forms in step.
        /// </summary>
        public string InterviewDates { get; set; } = null;
        public string InterviewTimeSpan { get; set; } = null;
        public TimeSpan? InterviewTime { get; set; }
        public int? Status { get; set; }
        public int? InterviewStatus { get; set; }
        public string InterviewStatusName { get; set; }
        public string Feedback { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? CreatedDate { get; set; }
        public string ModifiedBy { get; set; }
        public DateTime? ModifiedDate { get; set; }
        public string AppliedPosition { get; set; }
        /// <summary>
        /// Neither option list has an initializer, so each stays null until a caller fills it.
        /// </summary>
        public List<SelectListItem> InterviewTypeGroupDDL { get; set; }
        public List<SelectListItem> ApplicantListDDL { get; set; }
        public bool? InterviewAvailablity { get; set; }
        public int? EmployeementTypeID { get; set; }
        public string EmployeementTypeName { get; set; }
        public string FullName { get; set; }
        public string IqumaID { get; set; }
        public int CategoryID { get; set; }
        public string CategoryName { get; set; }
        public int SupplierID { get; set; }
        public string SupplierName { get; set; }
        public DateTime? DOB { get; set; }
        public int Nationality { get; set; }
        public string NationalityName { get; set; }
        public int Religion { get; set; }
        public string ReligionName { get; set; }
        public string MobileNumber { get; set; }
        public string ClientName { get; set; }
        public string InterviewTaken { get; set; }
        public int ProjectMonitorID { get; set; }

    }

    public class InterviewTakingVM
    {
        public string InterviewTakenBy { get; set; }
    }

    public class InterviewPersonVM
    {
        public int ApplicantID { get; set; }
    }
}
