/*
 * Adds the recruitment tables and two applicant lookups to the FSDEntities context. Each DbSet
 * exposes one entity class for LINQ queries and change tracking. Both methods pass one
 * @ApplicantID parameter to the shared Procedure helper, which loads the matching .sql file from
 * App_Data/Procedures and fills a result class from each row by column name. The rows come back as
 * a fully read List, so the query has already run when a method returns.
 */
namespace GASDatabase.Database
{
    using System;
    using System.Collections.Generic;
    using System.Data.Entity;

    public partial class FSDEntities
    {
        /// <summary>
        /// Because the context removes the pluralizing convention, each set maps by default to a
        /// table named exactly after its entity class, so ApplicantCVRegistrations reads the
        /// ApplicantCVRegistration table.
        /// </summary>
        public virtual DbSet<ApplicantCVRegistration> ApplicantCVRegistrations { get; set; }
        public virtual DbSet<ApplicantDocumentMaster> ApplicantDocumentMasters { get; set; }
        public virtual DbSet<ApplicantDocumentDetail> ApplicantDocumentDetails { get; set; }
        public virtual DbSet<ApplicantPPEKit> ApplicantPPEKits { get; set; }
        public virtual DbSet<ApplicantPlantID> ApplicantPlantIDs { get; set; }
        public virtual DbSet<ApplicantSafetyOrientation> ApplicantSafetyOrientations { get; set; }
        public virtual DbSet<DocumentType> DocumentTypes { get; set; }
        public virtual DbSet<EmployeeOfferDetail> EmployeeOfferDetails { get; set; }
        public virtual DbSet<EmployeeProjectMonitor> EmployeeProjectMonitors { get; set; }
        public virtual DbSet<Employee_OfferCheckList> Employee_OfferCheckList { get; set; }
        public virtual DbSet<InterviewPlan> InterviewPlans { get; set; }
        public virtual DbSet<ManpowerRequest> ManpowerRequests { get; set; }
        public virtual DbSet<PreInterview> PreInterviews { get; set; }
        public virtual DbSet<ProjectMonitorMaster> ProjectMonitorMasters { get; set; }
        public virtual DbSet<RFQ_ManpowerRequest> RFQ_ManpowerRequest { get; set; }
        public virtual DbSet<TravelTicketProcess> TravelTicketProcesses { get; set; }
        public virtual DbSet<VisaMedical> VisaMedicals { get; set; }
        public virtual DbSet<VisaProcess> VisaProcesses { get; set; }
        public virtual DbSet<VW_LocalManpowerDetails> VW_LocalManpowerDetails { get; set; }
        public virtual DbSet<VW_WorkVisitManpowerDetails> VW_WorkVisitManpowerDetails { get; set; }
        public virtual DbSet<VW_View_EmployeeDocumentDetails> VW_View_EmployeeDocumentDetails { get; set; }
        public virtual DbSet<VW_ApplicantPPEKitDetails> VW_ApplicantPPEKitDetails { get; set; }
        public virtual DbSet<VW_PlantIDDetails> VW_PlantIDDetails { get; set; }
        public virtual DbSet<VW_SaftyOrientationDetails> VW_SaftyOrientationDetails { get; set; }
        public virtual DbSet<VW_Applicant_IneterviewPlan> VW_Applicant_IneterviewPlan { get; set; }
        public virtual DbSet<VW_PreInterView_Details> VW_PreInterView_Details { get; set; }
        public virtual DbSet<VW_ViewManPowerRequest> VW_ViewManPowerRequest { get; set; }
        public virtual DbSet<VW_View_RFQ_ManpowerRequest> VW_View_RFQ_ManpowerRequest { get; set; }
        public virtual DbSet<VW_EmployeeOfferDetails> VW_EmployeeOfferDetails { get; set; }
        public virtual DbSet<VW_JobOffer_OverseasApplicant> VW_JobOffer_OverseasApplicant { get; set; }
        public virtual DbSet<VW_OnBoardChecklist_Overseas> VW_OnBoardChecklist_Overseas { get; set; }
        public virtual DbSet<VW_VisaMedicalTest> VW_VisaMedicalTest { get; set; }
        public virtual DbSet<VW_VisaMedical_OverseasApplicant> VW_VisaMedical_OverseasApplicant { get; set; }
        public virtual DbSet<VW_VisaProcessDetails> VW_VisaProcessDetails { get; set; }
        public virtual DbSet<VW_TravelTicketProcess> VW_TravelTicketProcess { get; set; }

        public virtual List<SP_Local_All_ApplicantInformation_Result> SP_Local_All_ApplicantInformation(Nullable<int> ApplicantID)
        {
            return Procedure<SP_Local_All_ApplicantInformation_Result>("SP_Local_All_ApplicantInformation", "@ApplicantID", ApplicantID);
        }

        /// <summary>
        /// Takes the same path as the local lookup but reads
        /// SP_Overseas_All_ApplicantInformation.sql. Its result class has a non-nullable
        /// ApplicantID, so a returned row with a NULL ApplicantID column makes the read throw.
        /// </summary>
        public virtual List<SP_Overseas_All_ApplicantInformation_Result> SP_Overseas_All_ApplicantInformation(Nullable<int> ApplicantID)
        {
            return Procedure<SP_Overseas_All_ApplicantInformation_Result>("SP_Overseas_All_ApplicantInformation", "@ApplicantID", ApplicantID);
        }
    }
}
