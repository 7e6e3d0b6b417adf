/*
 * Handles interview planning for job applicants. The GET Index fills dropdown lists in ViewBag.
 * The POST Index writes one PreInterview row per applicant and can create an Employee from the
 * applicant's CV record. ViewPreInterview lists planned interviews as a partial view. All actions
 * share the controller's single FSDEntities context. Interviewers are stored in
 * PreInterview.InterviewTakenBy as a comma-separated list of employee IDs: the POST builds that
 * string, and ViewPreInterview splits it back and turns each ID into a name.
 */
using DalvaLio.Models;
using GASDatabase.Database;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace DalvaLio.Controllers
{
    public class PreInterviewController : Controller
    {
        /// <summary>
        /// One Entity Framework context per controller instance, so entities loaded by a query stay
        /// tracked and are written by any later SaveChanges call on the same context.
        /// </summary>
        FSDEntities db = new FSDEntities();

        public ActionResult Index()
        {


            // Builds the interviewer dropdown from all employees, with EmployeeID as the value and
            // FullName as the text.
            SelectList InterviewerList = new SelectList(db.Employees, "EmployeeID", "FullName");
            List<SelectListItem> InterviewerListItems = InterviewerList.ToList();
            // Inserts a placeholder at position 0 with value 0 and marks it selected, so the list
            // opens on the prompt and not on the first employee.
            InterviewerListItems.Insert(0, (new SelectListItem { Text = "Select Interviwer", Value = "0", Selected = true }));
            ViewBag.EmployeeID = InterviewerListItems;

            ViewBag.InterviewType = SystemCodeMethods.InterviewTypeListDDL();
            ViewBag.ClientID = CommonMethods.GetCustomerListDDL();
            ViewBag.ProjectMonitorID = CommonMethods.GetProjectMonitorListDDL();
            ViewBag.EmployeementTypeID = CommonMethods.GetEmployeementTypeAllListDDL();
            return View();
        }
        [HttpPost]
        public ActionResult Index(List<InterviewPersonVM> model, List<InterviewTakingVM> model2, InterviewPlanVM model3)
        {
            try
            {

                // Joins every InterviewTakenBy value from model2 with commas. For interviewers 5
                // and 9 the loop gives "5,9," and Trim removes the trailing comma to leave "5,9".
                // An empty model2 gives an empty string.
                string InterviewTakenBy = "";
                foreach (var item in model2)
                {
                    InterviewTakenBy = InterviewTakenBy + item.InterviewTakenBy + ",";
                }
                InterviewTakenBy = InterviewTakenBy.Trim(',');
                // The parsed date is turned into a string and parsed again with DateTime.Parse, so
                // the round trip depends on the current culture's date format. The single
                // resulting value is shared by every applicant.
                var ds = CommonMethods.ParseDateTime(model3.InterviewDates).ToString();
                DateTime interviewDate = DateTime.Parse(ds);
                foreach (var item in model)
                {
                    // Update or insert per applicant: the first PreInterview with this ApplicantID
                    // is updated, and if there is none a new one is created.
                    PreInterview obj = db.PreInterviews.Where(x => x.ApplicantID == item.ApplicantID).FirstOrDefault();
                    if (obj == null)
                    {
                        PreInterview obj2 = new PreInterview();
                        obj2.ApplicantID = item.ApplicantID;
                        obj2.InterviewTakenBy = InterviewTakenBy;
                        obj2.InterviewType = model3.InterviewType;
                        obj2.InterviewLocation = model3.InterviewLocation;
                        obj2.InterviewDate = interviewDate;
                        obj2.Status = model3.Status;
                        obj2.ClientID = model3.ClientID;
                        obj2.ProjectMonitorID = model3.ProjectMonitorID;
                        obj2.CreatedBy = CommonMethods.CurrentUserID.ToString();
                        obj2.CreatedDate = DateTime.Now;
                        // SaveChanges runs inside the loop for each applicant, so if a later
                        // applicant throws, the rows already saved for earlier applicants remain.
                        db.PreInterviews.Add(obj2);
                        db.SaveChanges();
                    }
                    else
                    {
                        // The update path sets the same fields as the insert except
                        // ProjectMonitorID, which keeps its stored value. It records ModifiedBy
                        // and ModifiedDate instead of CreatedBy and CreatedDate.
                        obj.InterviewTakenBy = InterviewTakenBy;
                        obj.InterviewDate = interviewDate;
                        obj.ClientID = model3.ClientID;
                        obj.InterviewType = model3.InterviewType;
                        obj.InterviewLocation = model3.InterviewLocation;
                        obj.Status = model3.Status;
                        obj.ModifiedBy = CommonMethods.CurrentUserID.ToString();
                        obj.ModifiedDate = DateTime.Now;
                        db.SaveChanges();
                    }

                    // An Employee is created only when the submitted status is 2 and the submitted
                    // employment type is 1.
                    if (model3.Status == 2)
                    {
                        if (model3.EmployeementTypeID == 1)
                        {
                            // Applicants with no CV registration are skipped here, but their
                            // PreInterview row has already been saved above.
                            var applData = db.ApplicantCVRegistrations.Where(x => x.ApplicantID == item.ApplicantID).FirstOrDefault();
                            if (applData == null)
                                continue;
                            Employee obj3 = new Employee();
                            // The new employee's fields come from the CV record, including its own
                            // EmployeementTypeID and ProjectMonitorID, not from the values
                            // submitted in model3.
                            obj3.EmployeeNumber = applData.IqumaID;
                            obj3.FullName = applData.FullName;
                            obj3.EmployeementTypeID = applData.EmployeementTypeID;
                            obj3.AgencyID = applData.SupplierID;
                            obj3.CategoryID = applData.CategoryID;
                            obj3.Nationality = applData.Nationality;
                            obj3.MobileNo = applData.MobileNumber;
                            obj3.ProjectMonitorID = applData.ProjectMonitorID;
                            obj3.IsActive = true;
                            obj3.DirectRecruitment = false;
                            obj3.CreatedBy = CommonMethods.CurrentUserID;
                            obj3.CreatedDate = DateTime.Now;
                            db.Employees.Add(obj3);
                            db.SaveChanges();
                            // EmployeeID is read only after SaveChanges, which is when Entity
                            // Framework fills in a store-generated key. The project-monitor link
                            // row and the CV record then receive that new ID.
                            int newEmployeeID = obj3.EmployeeID;
                            EmployeeProjectMonitor obj4 = new EmployeeProjectMonitor();
                            obj4.EmployeeID = newEmployeeID;
                            obj4.ProjectMonitorID = applData.ProjectMonitorID;
                            obj4.CreatedBy = CommonMethods.CurrentUserID.ToString();
                            obj4.CreatedDate = DateTime.Now;
                            db.EmployeeProjectMonitors.Add(obj4);
                            db.SaveChanges();
                            if (applData != null)
                            {
                                // Writes the new EmployeeID and the submitted status back onto the
                                // applicant's CV record.
                                applData.EmployeeID = newEmployeeID;
                                applData.Status = model3.Status;
                                db.SaveChanges();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }



            // Returns the fixed JSON string "Insert" whether rows were added or updated.
            return Json("Insert", JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Returns the _ViewPreInterview partial for one project monitor. An EmployeementTypeID of
        /// 0 means no filter on employment type, while any other value restricts rows to that type.
        /// Both branches project the same fields from VW_PreInterView_Details.
        /// </summary>
        public ActionResult ViewPreInterview(int ProjectMonitorID, int EmployeementTypeID)
        {
            var data = new List<InterviewPlanVM>();
            if (EmployeementTypeID == 0)
            {
                data = db.VW_PreInterView_Details.Where(ap => ap.ProjectMonitorID == ProjectMonitorID).Select(ap => new InterviewPlanVM
                {
                    ApplicantID = ap.ApplicantID,
                    FullName = ap.FullName,
                    IqumaID = ap.IqumaID,
                    CategoryName = ap.CategoryName,
                    SupplierName = ap.AgencyName,
                    Status = ap.Status,
                    ID = ap.ID,
                    ClientName = ap.ClientName,
                    InterviewTypeName = ap.InterviewTypeName,
                    InterviewTakenBy = ap.InterviewTakenBy,
                    InterviewDates = ap.InterviewDates,
                    ClientID = (int)ap.CustomerID,
                    EmployeementTypeName = ap.EmployeementTypeName

                }).ToList();
            }
            else
            {
                data = db.VW_PreInterView_Details.Where(ap => ap.ProjectMonitorID == ProjectMonitorID && ap.EmployeementTypeID == EmployeementTypeID).Select(ap => new InterviewPlanVM
                {
                    ApplicantID = ap.ApplicantID,
                    FullName = ap.FullName,
                    IqumaID = ap.IqumaID,
                    CategoryName = ap.CategoryName,
                    SupplierName = ap.AgencyName,
                    Status = ap.Status,
                    ID = ap.ID,
                    ClientName = ap.ClientName,
                    InterviewTypeName = ap.InterviewTypeName,
                    InterviewTakenBy = ap.InterviewTakenBy,
                    InterviewDates = ap.InterviewDates,
                    ClientID = (int)ap.CustomerID,
                    EmployeementTypeName = ap.EmployeementTypeName

                }).ToList();
            }
            // Replaces each row's comma-separated interviewer IDs with employee names. For
            // "5,x,9", "x" fails TryParse and is skipped, and an ID with no matching Employee is
            // skipped too, so the result is the remaining names joined by commas. A null
            // InterviewTakenBy gives an empty string.
            foreach (var item in data)
            {
                string interviewers = "";


                if (item.InterviewTakenBy == null)
                {
                    item.InterviewTaken = interviewers;
                }
                else
                {
                    string[] empIDs = item.InterviewTakenBy.Split(',');
                    foreach (var id in empIDs)
                    {
                        int empid;
                        if (!int.TryParse(id, out empid))
                            continue;
                        // Runs one Employees query per ID in every row.
                        var emp = db.Employees.Where(x => x.EmployeeID == empid).FirstOrDefault();
                        if (emp == null)
                            continue;
                        string name = emp.FullName;
                        interviewers = interviewers + name + ",";
                    }
                    interviewers = interviewers.Trim(',');
                    item.InterviewTaken = interviewers;
                }


            }
            return PartialView("_ViewPreInterview", data);
        }




    }
}
