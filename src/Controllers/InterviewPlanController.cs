/*
 * Serves the overseas interview planning screens. The GET action fills the dropdowns,
 * ViewInterviewPlan returns a partial list of applicants for one project monitor, and the POST
 * action creates or updates one plan per posted applicant. Interviewers are stored on each plan as
 * a comma-joined string of employee IDs, which ViewInterviewPlan splits and resolves back to
 * employee names for display. InterviewStatusApproval later changes the status of an existing plan
 * found by applicant ID. All actions share the one FSDEntities context held by the controller
 * instance, so SaveChanges writes whatever that context tracks.
 */
using DalvaLio.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data.Entity;
using System.Web.Mvc;
using DalvaLio.Logging;
using DalvaLio.Logger.Logging;
using GASDatabase.Database;

namespace DalvaLio.Controllers
{
    public class InterviewPlanController : Controller
    {
        /// <summary>
        /// MVC creates a controller per request by default, so this context lives for one request
        /// and is shared by every query and save in the action.
        /// </summary>
        FSDEntities db = new FSDEntities();

        /// <summary>
        /// Builds a fresh view model with the interview type list and no type chosen (0).
        /// </summary>
        public InterviewPlanVM Model()
        {
            var data = new InterviewPlanVM()
            {
                InterviewTypeGroupDDL = SystemCodeMethods.InterviewTypeListDDL(),
                InterviewType = 0,
            };

            return data;
        }

        public ActionResult OverseasInterviewPlan()
        {
            SelectList st = new SelectList(db.Employees, "EmployeeID", "FullName");
            List<SelectListItem> lstemp = st.ToList();
            // The placeholder goes first so the dropdown opens on it; a post with nothing picked
            // sends Value "0".
            lstemp.Insert(0, new SelectListItem { Selected = true, Text = "Select Interviwer", Value = "0" });
            ViewBag.EmployeeID = lstemp;

            ViewBag.InterviewType = SystemCodeMethods.InterviewTypeListDDL();
            // To Bind DDL
            ViewBag.ProjectMonitorID = CommonMethods.GetProjectMonitorListDDL();
            ViewBag.EmployeementTypeID = CommonMethods.GetEmployeementTypeAllListDDL(); 
          
            return View();
        }

        public ActionResult ViewInterviewPlan(int ProjectMonitorID, int EmployeementTypeID)
        {
            List<InterviewPlanVM> result = new List<Models.InterviewPlanVM>();
            // An EmployeementTypeID of 0 means every employment type, so only the project monitor
            // filter applies; both branches project the same fields.
            if (EmployeementTypeID == 0)
            {
                result = db.VW_Applicant_IneterviewPlan.Where(ap => ap.ProjectMonitorID == ProjectMonitorID).Select(ap => new InterviewPlanVM
                {
                    ApplicantID = ap.ApplicantID,
                    FullName = ap.FullName,

                    IqumaID = ap.IqumaID,

                    CategoryName = ap.CategoryName,
                    SupplierName = ap.AgencyName,
                    Status = ap.Status,

                    ClientName = ap.ClientName,

                    ID = ap.ID,
                    EmployeementTypeID = ap.EmployeementTypeID,
                    InterviewTypeName = ap.InterviewTypeName,

                    InterviewTakenBy = ap.InterviewTakenBy,
                    InterviewDates = ap.InterviewDates,
                    InterviewLocation = ap.InterviewLocation,
                    EmployeementTypeName = ap.EmployeementTypeName

                }).ToList();
            }

            else
            {
                result = db.VW_Applicant_IneterviewPlan.Where(ap => ap.ProjectMonitorID == ProjectMonitorID && ap.EmployeementTypeID == EmployeementTypeID).Select(ap => new InterviewPlanVM
                {
                    ApplicantID = ap.ApplicantID,
                    FullName = ap.FullName,

                    IqumaID = ap.IqumaID,

                    CategoryName = ap.CategoryName,
                    SupplierName = ap.AgencyName,
                    Status = ap.Status,

                    ClientName = ap.ClientName,

                    ID = ap.ID,
                    EmployeementTypeID = ap.EmployeementTypeID,
                    InterviewTypeName = ap.InterviewTypeName,

                    InterviewTakenBy = ap.InterviewTakenBy,
                    InterviewDates = ap.InterviewDates,
                    InterviewLocation = ap.InterviewLocation,
                    EmployeementTypeName = ap.EmployeementTypeName

                }).ToList();
            }
            // Replaces each row's stored ID string with employee names for display; rows with no
            // interviewers get an empty string.
            foreach (var item in result)
            {
                var resultemp = "";
                if (item.InterviewTakenBy == null)
                {
                    item.InterviewTaken = resultemp;
                }
                else 
                {
                    var list = item.InterviewTakenBy.Split(',');
                    foreach (var id in list)
                    {
                        int empid;
                        // Pieces that are not integers, such as the empty piece from ",,", are
                        // skipped.
                        if (!int.TryParse(id, out empid))
                            continue;
                        // This runs one query per ID per row, so cost grows with rows times
                        // interviewers.
                        var emp = db.Employees.Where(x => x.EmployeeID == empid).FirstOrDefault();
                        // IDs with no matching employee are dropped, so fewer names than IDs can
                        // appear.
                        if (emp == null)
                            continue;
                        var name = emp.FullName;
                        resultemp = resultemp + name + ",";
                    }
                    // For "3,7" naming NameA and NameB, the loop builds "NameA,NameB," and the
                    // trim gives "NameA,NameB"; if no ID resolves, the result is "".
                    resultemp = resultemp.Trim(',');
                    item.InterviewTaken = resultemp;
                    
                }
            }

            return PartialView("_ViewOverseasInterview", result);
        }

        /// <summary>
        /// model lists the applicants and model2 the interviewers; every applicant receives the
        /// same interviewers, date, type, location and status.
        /// </summary>
        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult OverseasInterviewPlan(List<InterviewPersonVM> model,List<InterviewTakingVM> model2, string InterviewDate,int InterviewType,int Status,string InterviewLocation)
        {
            try
            {
                var resultemp = "";
                // Joins the interviewer IDs, e.g. 3 and 7 give "3,7," then "3,7" after the trim;
                // an empty model2 gives "".
                foreach (var item in model2)
                {
                    resultemp=resultemp + item.InterviewTakenBy + ",";
                }
                 resultemp=resultemp.Trim(',');
                // The parsed date is formatted and read back with DateTime.Parse, so both steps
                // use the current culture.
                var intdate = CommonMethods.ParseDateTime(InterviewDate).ToString();
                var interviewDate = DateTime.Parse(intdate);

                foreach (var item in model)
                {
                    // At most one plan per applicant is used: an existing one is updated,
                    // otherwise a new one is inserted.
                    var getinterview = db.InterviewPlans.Where(x => x.ApplicantID == item.ApplicantID).FirstOrDefault();
                    if(getinterview == null)
                    {
                        InterviewPlan InterviewPlans = new InterviewPlan()
                        {
                            ApplicantID = item.ApplicantID,
                            InterviewTakenBy = resultemp,
                            InterviewType = InterviewType,
                            InterviewDate = interviewDate,
                            InterviewLocation = InterviewLocation,
                            Status = Status,
                            CreatedBy = CommonMethods.CurrentUserID.ToString(),
                            CreatedDate = DateTime.Now

                        };
                        db.InterviewPlans.Add(InterviewPlans);
                        // Each applicant is saved separately, so an exception partway leaves the
                        // earlier applicants already written.
                        db.SaveChanges();
                    }
                    else
                    {
                        var getinterviews = db.InterviewPlans.Where(x => x.ApplicantID == item.ApplicantID).FirstOrDefault();
                        getinterviews.InterviewTakenBy = resultemp;
                        getinterviews.InterviewDate = interviewDate;
                        getinterviews.InterviewLocation = InterviewLocation;
                        getinterviews.Status = Status;
                        getinterview.InterviewType = InterviewType;
                        getinterviews.ModifiedBy = CommonMethods.CurrentUserID.ToString();
                        getinterviews.ModifiedDate = DateTime.Now;
                        db.SaveChanges();
                    }

                } 

               
                
            }
            catch (Exception ex)
            {

                // Exceptions propagate, so "Insert" is returned only when every applicant was
                // saved.
                throw ex;
            }

            // The same "Insert" reply is sent whether the plans were inserted or updated.
            return Json("Insert", JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public JsonResult InterviewStatusApproval(int ID, int Status)
        {
            // ID is matched against ApplicantID, not the plan's own key; if no plan exists nothing
            // changes and the reply is still "sucess".
            var getapplicant = db.InterviewPlans.Where(x => x.ApplicantID == ID).FirstOrDefault();
            if (getapplicant!=null)
            {
                getapplicant.Status = Status;
                getapplicant.ApprovalInterviewStatusBy = CommonMethods.CurrentUserID.ToString();
                getapplicant.ApprovalInterviewStatusDate = DateTime.Now;

                db.SaveChanges();
            }

            return Json("sucess", JsonRequestBehavior.AllowGet);
        }


    }
}
