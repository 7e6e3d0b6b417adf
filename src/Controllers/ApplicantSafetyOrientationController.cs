/*
 * Lists applicants' safety orientation records for a project monitor and applies one orientation
 * date and status to a batch of applicants. The GET Index fills two dropdowns.
 * ViewSaftyOrientation returns matching rows from VW_SaftyOrientationDetails as a partial view.
 * The POST Index takes the rows sent back and inserts or updates one ApplicantSafetyOrientations
 * row per applicant. A single FSDEntities context, created with the controller, is used by every
 * action.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using DalvaLio.Models;
using GASDatabase.Database;

namespace DalvaLio.Controllers
{
    public class ApplicantSafetyOrientationController : Controller
    {
        FSDEntities db = new FSDEntities();

        [HttpGet]
        public ActionResult Index()
        {
            // The ViewBag keys match the parameter names ProjectMonitorID and EmployeementTypeID
            // that ViewSaftyOrientation takes.
            ViewBag.ProjectMonitorID = CommonMethods.GetProjectMonitorListDDL();
            ViewBag.EmployeementTypeID = CommonMethods.GetEmployeementTypeAllListDDL();
            return View();
        }

        public ActionResult ViewSaftyOrientation(int ProjectMonitorID, int EmployeementTypeID)
        {
            // An EmployeementTypeID of 0 means no type filter, so every row for the project
            // monitor is returned; any other value also filters by type. Both branches project the
            // same fields, so EmployeeID reaches the partial view as ApplicantID and
            // EmployeeNumber as IqumaID.
            if (EmployeementTypeID == 0)
            {             
                var Applicant = db.VW_SaftyOrientationDetails
                           .Where(ap => ap.ProjectMonitorID == ProjectMonitorID)
                           .Select(ap => new ApplicantSafetyOrientationVM
                           {
                               ApplicantID = ap.EmployeeID,
                               FullName = ap.FullName,
                               IqumaID = ap.EmployeeNumber,
                               CategoryName = ap.CategoryName,
                               SupplierName = ap.AgencyName,
                               ClientName = ap.ClientName,
                               Status = ap.Status,
                               SafetyOrientationDates = ap.SafetyOrientationDates,
                               EmployeementTypeName = ap.EmployeementTypeName
                           }).ToList();

                return PartialView("_ViewApplSaftyOrientation", Applicant);
            }
            else
            {
                var Applicant = db.VW_SaftyOrientationDetails
                       .Where(ap => ap.ProjectMonitorID == ProjectMonitorID && ap.EmployeementTypeID == EmployeementTypeID)
                       .Select(ap => new ApplicantSafetyOrientationVM
                       {
                           ApplicantID = ap.EmployeeID,
                           FullName = ap.FullName,
                           IqumaID = ap.EmployeeNumber,
                           CategoryName = ap.CategoryName,
                           SupplierName = ap.AgencyName,
                           ClientName = ap.ClientName,
                           Status = ap.Status,
                           SafetyOrientationDates = ap.SafetyOrientationDates,
                           EmployeementTypeName = ap.EmployeementTypeName
                       }).ToList();

                return PartialView("_ViewApplSaftyOrientation", Applicant);
            }
        }


        [HttpPost]
        public ActionResult Index(List<ApplicantSafetyOrientationVM> model, string SafetyOrientationDate, int Status)
        {
            try
            {
                
                // The date text goes through CommonMethods.ParseDateTime, is turned back into a
                // string and is parsed again with DateTime.Parse under the current culture. If
                // either step throws, nothing is saved.
                string sd = CommonMethods.ParseDateTime(SafetyOrientationDate).ToString();
                DateTime SafetyDate = DateTime.Parse(sd);

                // Each posted applicant is handled as an upsert: the first orientation row for
                // that ApplicantID is updated in place, or a new row is created. SaveChanges runs
                // inside the loop, so rows handled before a failing item stay saved.
                foreach (var item in model)
                {
                    var SftyOrnt = db.ApplicantSafetyOrientations.Where(x => x.ApplicantID == item.ApplicantID).FirstOrDefault();

                    if (SftyOrnt == null)
                    {

                        var sftyOrientation = new ApplicantSafetyOrientation
                        {
                            ApplicantID = item.ApplicantID,
                            SafetyOrientationDate = SafetyDate,
                            Status = Status,
                            CreatedBy = CommonMethods.CurrentUserID.ToString(),
                            CreatedDate = DateTime.Now

                        };
                        db.ApplicantSafetyOrientations.Add(sftyOrientation);
                        db.SaveChanges();
                    }
                    else
                    {
                        // The existing row is loaded again and its date, status and modification
                        // fields are overwritten, while CreatedBy and CreatedDate keep their first
                        // values.
                        var SfatyOrnt = db.ApplicantSafetyOrientations.Where(x => x.ApplicantID == item.ApplicantID).FirstOrDefault();
                        SfatyOrnt.SafetyOrientationDate = SafetyDate;
                        SfatyOrnt.Status = Status;
                        SfatyOrnt.ModifiedBy = "";
                        SfatyOrnt.ModifiedDate = DateTime.Now;
                        db.SaveChanges();
                    }
                    

                    
                }
                // The same JSON string "Insert" is returned whether rows were inserted or updated,
                // or whether the posted list was empty.
                return Json("Insert", JsonRequestBehavior.AllowGet);

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }


    }
}
