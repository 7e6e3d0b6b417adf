/*
 * Manages job offer records for applicants, reading and writing the EmployeeOfferDetails set
 * through one FSDEntities context held by the controller instance. The GET Create action fills a
 * view model with dropdown lists. The POST Create inserts one offer with status 1 and redirects to
 * Index, which lists rows from the VW_EmployeeOfferDetails view. ApprovalStatus changes an
 * existing offer's status from an AJAX post and answers with JSON. The overseas flow loads project
 * monitors for a dropdown, returns a partial list of applicants for the chosen monitor, and then
 * takes a posted batch that inserts or updates one offer per applicant.
 */
using DalvaLio.Models;
using GASDatabase.Database;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace DalvaLio.Controllers
{
    public class JobOfferController : Controller
    {
        /// <summary>
        /// Every action in this class reads and saves through this single context, so each action's
        /// changes are persisted only by its own SaveChanges call.
        /// </summary>
        FSDEntities db = new FSDEntities();
        /// <summary>
        /// Builds the view model for the GET Create view: the dropdown sources come from
        /// CommonMethods, and the selection fields OfferType, WorkLocation and LeaveCycle start at
        /// 0.
        /// </summary>
        public EmployeeOfferDetailVM Model()
        {
            var model = new EmployeeOfferDetailVM()
            {
             CategoryListDDL=CommonMethods.GetCategoryListDDL(),
             ApplicantListDDL=CommonMethods.GetApplicantDDL(),
             OfferType=0,
             
             LocationGroupDDL=CommonMethods.GetLocationsListDDL(),
             WorkLocation=0,
             LeaveCycleGroupDDL=CommonMethods.GetLeaveCycleListDDL(),
             LeaveCycle=0
            };
            return model;
        }

        public ActionResult Create()
        {
            try
            {
                return View(Model());
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        [HttpPost]
        public ActionResult Create(EmployeeOfferDetailVM model, System.Web.HttpPostedFileBase postedFile)
        {
            try
            {
                // Copies the posted fields onto a new offer entity with OfferStatus 1, and takes
                // the creator from CommonMethods.CurrentUserID and the creation time from the
                // server clock.
                db.EmployeeOfferDetails.Add(new EmployeeOfferDetail
                {
                    ApplicantID = model.ApplicantID,
                    OfferLetterNo = model.OfferLetterNo,
                    WorkLocation = model.WorkLocation,
                    LeaveCycle = model.LeaveCycle,
                    OfferDate = model.OfferDate,
                    OfferExpireDate = model.OfferExpireDate,
                    BasicSalary = model.BasicSalary,
                    TotalAllowance = model.TotalAllowance,
                    TotalSalary = model.TotalSalary,
                    NoticePeriod = model.NoticePeriod,
                    Remarks = model.Remarks,
                    OfferStatus = 1,
                    CreatedBy = CommonMethods.CurrentUserID.ToString(),
                    CreatedDate = DateTime.Now
                });
                // The insert runs here; if it throws, the catch rethrows and the redirect to Index
                // is never reached.
                db.SaveChanges();
                return RedirectToAction("Index");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public ActionResult Index()
        {
            // ToList runs the query at once, before the view renders. A null OfferExpireDate
            // becomes DateTime.MinValue, so the list never carries a null expiry.
            var employee = (from emp in db.VW_EmployeeOfferDetails
                            select new EmployeeOfferDetailVM
                            {
                             ID=emp.ID,
                             ApplicantID=emp.ApplicantID,
                             FullName=emp.FullName,
                             CategoryName=emp.CategoryName,
                             OfferLetterNo=emp.OfferLetterNo,
                             OfferExpireDate=emp.OfferExpireDate ?? DateTime.MinValue,
                             TotalSalary=emp.TotalSalary,
                             OfferStatus=emp.OfferStatus
                            }).ToList();
            // The list reaches the view through ViewBag, and the view itself is rendered without a
            // model.
            ViewBag.EmployeeOfferDetails = employee;
            return View();
        }

        /// <summary>
        /// Sets the status of the offer with the given ID and stamps ApprovalDate with the current
        /// time. If no offer has that ID, nothing is saved, and the same JSON string is returned in
        /// both cases, so the response cannot tell the two apart.
        /// </summary>
        [HttpPost]
        public JsonResult ApprovalStatus(int ID,int Status)
        {
            EmployeeOfferDetail employeee = db.EmployeeOfferDetails.Where(x => x.ID == ID).FirstOrDefault();
            if (employeee != null)
            {
                employeee.OfferStatus = Status;
                employeee.ApprovalBy = "";
                employeee.ApprovalDate = DateTime.Now;
                db.SaveChanges();
            }
            return Json("sucess", JsonRequestBehavior.AllowGet);
        }


        public ActionResult OverseasJobOffer()
        {
            ViewBag.ProjectMonitorID = CommonMethods.GetProjectMonitorListDDL();
            return View();
        }

        /// <summary>
        /// Returns the partial view with one row per applicant in VW_JobOffer_OverseasApplicant for
        /// the chosen project monitor; an ID that matches no rows yields an empty list.
        /// </summary>
        public ActionResult ViewApplicantOfferData(int ProjectMonitorID)
        {
            var applicant = (from ap in db.VW_JobOffer_OverseasApplicant where ap.ProjectMonitorID == ProjectMonitorID
                             select new EmployeeOfferDetailVM()
                             {
                             ApplicantID=ap.ApplicantID,FullName=ap.FullName,IqumaID=ap.IqumaID,
                             CategoryName=ap.CategoryName, AgencyName=ap.AgencyName, OfferStatus=ap.OfferStatus,
                             OfferIssued=ap.OfferIssued, ClientName=ap.ClientName, OfferLetterNo=ap.OfferLetterNo
                             }).ToList();
            return PartialView("_ViewApplicantOfferData", applicant);
        }
        /// <summary>
        /// Applies a single offer date, issued flag and status to every applicant in the posted
        /// list. The date text first goes through CommonMethods.ParseDateTime, and the string form
        /// of that result is then parsed into offerDate.
        /// </summary>
        [HttpPost]
        public ActionResult OverseasJobOffer(List<EmployeeOfferDetailVM> model, string OfferDate, Boolean OfferIssued, int Status)
        {
            try
            {
                DateTime offerDate = DateTime.Parse(CommonMethods.ParseDateTime(OfferDate).ToString());
                foreach (var item in model)
                {
                    // Offers are matched by ApplicantID and the first match is taken, so each
                    // applicant is handled here as having at most one offer row.
                    EmployeeOfferDetail getEmpOffer = db.EmployeeOfferDetails.Where(x => x.ApplicantID == item.ApplicantID).FirstOrDefault();
                    if (getEmpOffer == null)
                    {
                        // The letter number joins the applicant ID and the short date text of
                        // offerDate in the server's current culture, so applicant 42 gets "42/"
                        // followed by that date text.
                        db.EmployeeOfferDetails.Add(new EmployeeOfferDetail
                        {
                            ApplicantID = item.ApplicantID,
                            OfferIssued = OfferIssued,
                            OfferDate = offerDate,
                            OfferStatus=Status,
                            OfferLetterNo = item.ApplicantID + "/" + offerDate.Date.ToShortDateString(),
                            CreatedBy = CommonMethods.CurrentUserID.ToString(),
                            CreatedDate = DateTime.Now
                        });
                        // Each item is saved inside the loop, so if a later item throws, the items
                        // before it stay saved.
                        db.SaveChanges();
                    }else if (OfferIssued == true || OfferIssued == false)
                    {
                        // An existing offer has its issued flag, date and status overwritten with
                        // the posted values, and its modification time is set to now.
                        EmployeeOfferDetail updateApplicantData = db.EmployeeOfferDetails.Where(x => x.ApplicantID == item.ApplicantID).FirstOrDefault();
                        updateApplicantData.OfferIssued = OfferIssued;
                        updateApplicantData.OfferDate = offerDate;
                        updateApplicantData.OfferStatus = Status;
                        updateApplicantData.ModifiedBy = "";
                        updateApplicantData.ModifiedDate = DateTime.Now;
                        db.SaveChanges();
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            // This point is reached only after every item has been processed, because any
            // exception is rethrown first.
            return Json("Insert", JsonRequestBehavior.AllowGet);
        }
    }
}
