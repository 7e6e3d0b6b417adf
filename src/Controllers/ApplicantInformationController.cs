/*
 * Shows information about local and overseas applicants. The list pages fill a project monitor
 * dropdown, and the Get…Details actions return grids filtered by monitor from two database views.
 * The …Data actions call a stored procedure for one applicant and map its rows into
 * `ApplicationInformationVM`. They then turn the comma-separated employee IDs in
 * `InterviewTakenBy` into comma-separated full names, which the view receives through ViewBag.
 * Every action uses the single `FSDEntities` context in `db`.
 */
using GASDatabase.Database;
using DalvaLio.Models;
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace DalvaLio.Controllers
{
    public class ApplicantInformationController : Controller
    {
        /// <summary>
        /// All actions share this one context for their views, stored procedures and `Employees`
        /// lookups.
        /// </summary>
        FSDEntities db = new FSDEntities();
        // GET: ApplicantInformation
        public ActionResult Index()
        {
            return View();
        }

        public ActionResult LocalApplicantInfor()
        {
            ViewBag.ProjectMonitorID = CommonMethods.GetProjectMonitorListDDL();
            return View();
        }

        /// <summary>
        /// Local applicants come from `VW_LocalManpowerDetails`, and only rows for the chosen
        /// monitor go into the partial.
        /// </summary>
        public ActionResult GetLocalApplicantDetails(int ProjectMonitorID)
        {
            var applicanttable = (from ap in db.VW_LocalManpowerDetails
                                  where ap.ProjectMonitorID == ProjectMonitorID
                                  select new ApplicantCVRegistrationVM()
                                  {
                                      ApplicantID = ap.ApplicantID,
                                      FullName = ap.FullName,
                                      IqumaID = ap.IqumaID,
                                      CategoryName = ap.CategoryName,
                                      SupplierName = ap.SupplierName,
                                      NationalityName = ap.NationalityName,
                                      ReligionName = ap.ReligionName,
                                      Status = ap.Status,
                                      ClientName =ap.ClientName
                                  }).ToList();
            return PartialView("_LocalApplicantInformation", applicanttable);
        }

        /// <summary>
        /// Overseas rows have no supplier, so `AgencyName` is placed into `SupplierName`, letting
        /// the grid show the same column for both kinds of applicant.
        /// </summary>
        public ActionResult GetOverseasApplicantDetails(int ProjectMonitorID)
        {
            var applicanttable = (from mpreq in db.VW_WorkVisitManpowerDetails
                                  where mpreq.ProjectMonitorID == ProjectMonitorID
                                  select new ApplicantCVRegistrationVM()
                                  {
                                      ApplicantID = mpreq.ApplicantID,
                                      FullName = mpreq.FullName,
                                      IqumaID = mpreq.IqumaID,
                                      SupplierName = mpreq.AgencyName,
                                      CategoryName = mpreq.CategoryName,
                                      MobileNumber = mpreq.MobileNumber,
                                      Email = mpreq.Email,
                                      Status = mpreq.Status,
                                      ClientName = mpreq.ClientName
                                  }).ToList();
            return PartialView("_OverseasApplicantInformation", applicanttable);
        }

        /// <summary>
        /// The procedure can return several rows for one applicant. Each row is mapped, then given
        /// a readable list of interviewer names before the list is handed to the view.
        /// </summary>
        public ActionResult LocalApplicantData(int ApplicantID)
        {
            var applicanttable = (from ap in db.SP_Local_All_ApplicantInformation(ApplicantID)
                                  select new ApplicationInformationVM()
                                  {
                                      // `.Value` needs the procedure to return a non-null
                                      // `ApplicantID`; a null value throws
                                      // `InvalidOperationException`.
                                      ApplicantID = ap.ApplicantID.Value,
                                      FullName = ap.FullName,
                                      IqumaID = ap.IqumaID,
                                      SupplierName = ap.SupplierName,
                                      CategoryName = ap.CategoryName,
                                      EmployeementTypeName = ap.EmployeementTypeName,
                                      InterviewDate = ap.InterviewDate,
                                      InterviewStatusName = ap.InterviewStatusName,
                                      InterviewTakenBy = ap.InterviewTakenBy,
                                      InterviewTypeName = ap.InterviewTypeName,
                                      SubmitedDocs = ap.SubmitedDocs,
                                      SafetyOrientationDates = ap.SafetyOrientationDates,
                                      SaftyOrientationStatusName = ap.SaftyOrientationStatusName,
                                      JoiningDate = ap.JoiningDate,
                                      OfferLetterNo = ap.OfferLetterNo,
                                      EmployeeID = ap.EmployeeID,
                                      EmployeeNumber = ap.EmployeeNumber,
                                      SubmitedDocuments = ap.SubmitedDocuments,
                                      ProjectName = ap.ProjectName,
                                      ClientName = ap.ClientName,
                                      PPEKit = ap.PPEKit,
                                      PlantIDName = ap.PlantIDName,
                                      SelectionStatus = ap.SelectionStatus
                                  }).ToList();
            // `InterviewTaken` holds the converted form of `InterviewTakenBy`, which stores
            // employee IDs as text.
            foreach (var item in applicanttable)
            {
                var IntBy = "";
                // A null ID list gives an empty name list instead of a null.
                if (item.InterviewTakenBy == null)
                {
                    item.InterviewTaken = IntBy;
                }
                else
                {
                    // Each comma-separated part is treated as one employee ID.
                    string[] Interview = item.InterviewTakenBy.Split(',');
                    foreach (var item1 in Interview)
                    {
                        int empid;
                        // Parts that do not parse as an integer, such as empty parts from ",,",
                        // are skipped. `TryParse` accepts surrounding spaces, so " 5" still reads
                        // as 5.
                        if (!int.TryParse(item1, out empid))
                            continue;
                        // One database query runs per ID, and IDs with no matching employee are
                        // skipped.
                        var employee = db.Employees.Where(x => x.EmployeeID == empid).FirstOrDefault();
                        if (employee == null)
                            continue;
                        var FulName = employee.FullName;
                        IntBy = IntBy + FulName + ",";
                    }
                    // Every name is appended followed by a comma, and `Trim` then removes the
                    // commas at both ends. For example, "12,x,30", where 12 is A and 30 is B,
                    // builds "A,B," and becomes "A,B". If no ID matches, the result is an empty
                    // string.
                    IntBy = IntBy.Trim(',');
                    item.InterviewTaken = IntBy;
                }
            }
            // The list travels through ViewBag, and the view is returned with no model.
            ViewBag.LocalManpoerInfor = applicanttable;
            return View();
        }

        /// <summary>
        /// This is the overseas counterpart of `LocalApplicantInfor`: it fills only the monitor
        /// dropdown, and the grid is loaded separately through `GetOverseasApplicantDetails`.
        /// </summary>
        public ActionResult OverseasApplicantInfor()
        {
            ViewBag.ProjectMonitorID = CommonMethods.GetProjectMonitorListDDL();
            return View();
        }

        /// <summary>
        /// `ApplicantID` is assigned directly here, without `.Value`, and the mapped fields follow
        /// the overseas steps such as offer, medical, visa, ticket and accommodation.
        /// </summary>
        public ActionResult OverseasApplicantData(int ApplicantID)
        {
            var applicanttable = (from ap in db.SP_Overseas_All_ApplicantInformation(ApplicantID)
                                  select new ApplicationInformationVM()
                                  {
                                      ApplicantID = ap.ApplicantID,
                                      FullName = ap.FullName,
                                      IqumaID = ap.IqumaID,
                                      AgencyName = ap.AgencyName,
                                      CategoryName = ap.CategoryName,
                                      EmployeementTypeName = ap.EmployeementTypeName,
                                      InterviewDate = ap.InterviewDate,
                                      InterviewStatusName = ap.InterviewStatusName,
                                      InterviewTakenBy = ap.InterviewTakenBy,
                                      OfferLetterNo = ap.OfferLetterNo,
                                      OfferDate=ap.OfferDate,
                                      OfferStatus=ap.OfferStatus,
                                      MedicalStatusName = ap.MedicalStatusName,
                                      VisaNumber=ap.VisaNumber,
                                      TicketNumber = ap.TicketNumber,
                                      AirlinesName = ap.AirlinesName,
                                      AirportTransport=ap.AirportTransport,
                                      Accomodation=ap.Accomodation,
                                      AccomodationTypeName = ap.AccomodationTypeName,
                                      JoiningDate = ap.JoiningDate,
                                      EmployeeID = ap.EmployeeID,
                                      EmployeeNumber = ap.EmployeeNumber,
                                      ProjectName = ap.ProjectName,
                                      ClientName  =ap.ClientName
                                  }).ToList();
            // The ID-to-name conversion is the same as in `LocalApplicantData`: unparsable or
            // unknown IDs are skipped, and commas are trimmed from both ends.
            foreach (var item in applicanttable)
            {
                var IntBy = "";
                if (item.InterviewTakenBy==null)
                {
                    item.InterviewTaken = IntBy;
                }
                else
                {
                    string[] Interview = item.InterviewTakenBy.Split(',');
                    foreach (var item1 in Interview)
                    {
                        int empid;
                        if (!int.TryParse(item1, out empid))
                            continue;
                        var employee = db.Employees.Where(x => x.EmployeeID == empid).FirstOrDefault();
                        if (employee == null)
                            continue;
                        var FulName = employee.FullName;
                        IntBy = IntBy + FulName + ",";
                    }
                    IntBy = IntBy.Trim(',');
                    item.InterviewTaken = IntBy;
                }
            }
            // The overseas list is stored under its own ViewBag key, `OverseasManpowerInfor`,
            // which is separate from the local page's `LocalManpoerInfor`.
            ViewBag.OverseasManpowerInfor = applicanttable;
            return View();
        }
    }
}
