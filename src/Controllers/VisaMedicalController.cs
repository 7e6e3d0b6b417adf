/*
 * Records the results of applicants' medical checks. Model() builds the create form's view model,
 * with its status and applicant drop-downs and a Pending starting status. Index lists rows from
 * the VW_VisaMedicalTest view. On the overseas screen, the user chooses a project monitor,
 * ViewVisaMedical returns that monitor's applicants as a partial view, and the POST
 * OverseasVisaMedical applies one status to each posted applicant. For each applicant it inserts a
 * new record or updates the existing one, then answers with JSON.
 */
using DalvaLio.Models;
using GASDatabase.Database;
using System;
using System.Collections.Generic;
using System.Data.Entity.Validation;
using System.Linq;
using System.Web.Mvc;

namespace DalvaLio.Controllers
{
    public class VisaMedicalController : Controller
    {
        //
        // GET: /VisaMedical/Create
        FSDEntities db = new FSDEntities();

        public VisaMedicalVM Model()
        {
            // The status starts at Pending, so a new record has that status unless the form
            // changes it.
            VisaMedicalVM model = new VisaMedicalVM()
            {
                MedicalTestStatusGroupDDL = SystemCodeMethods.MedicalTestStatusListDDL(),
                MedicalStatus=(int)VisaMedicalStatus.Pending,
                ApplicantListDDL=CommonMethods.GetApplicantDDL()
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

        //
        // POST: /VisaMedical/Create
        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Create(VisaMedicalVM model)
        {
            try
            {
                // MedicalStatus comes from the posted form, which Model() preset to Pending on the
                // GET; ID is not set here.
                VisaMedical visa = new VisaMedical()
                {
                    ApplicantID = model.ApplicantID,
                    MedicalCheckupLocation = model.MedicalCheckupLocation,
                    MedicalCheckupDate = model.MedicalCheckupDate,
                    MedicalStatus = model.MedicalStatus,
                    Remarks = model.Remarks,
                    CreatedBy = CommonMethods.CurrentUserID.ToString(),
                    CreatedDate = DateTime.Now

                };
                // Add visa medical data
                db.VisaMedicals.Add(visa);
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
            // Get data from database.
            var VisaMedicallist = db.VW_VisaMedicalTest.Select(mt => new VisaMedicalVM()
            {
                ID = mt.ID,
                ApplicantID = mt.ApplicantID,
                FullName = mt.FullName,
                MedicalCheckupLocation = mt.MedicalCheckupLocation,
                MedicalCheckupDate = mt.MedicalCheckupDate ?? DateTime.MinValue,
                MedicalStatusName = mt.MedicalStatusName,
                MedicalStatus = mt.MedicalStatus,
                Remarks = mt.Remarks
            }).ToList();
            // Rows whose view has no checkup date carry DateTime.MinValue in the list, from the ??
            // fallback in the projection.
            ViewBag.VisaMedicallist = VisaMedicallist;
            return View();
        }


        public ActionResult OverseasVisaMedical()
        {
            // The monitor list fills the selector whose value is later passed to ViewVisaMedical
            // as ProjectMonitorID.
            ViewBag.ProjectMonitorID = CommonMethods.GetProjectMonitorListDDL();
            return View();
        }

        public ActionResult ViewVisaMedical(int ProjectMonitorID)
        {
            // The filter runs in the database, and ToList materializes the rows before rendering;
            // Passport is filled from the view's IqumaID column.
            var model = db.VW_VisaMedical_OverseasApplicant.Where(ap => ap.ProjectMonitorID == ProjectMonitorID).Select(ap => new VisaMedicalVM
            {
                ApplicantID = ap.ApplicantID,
                FullName = ap.FullName,
                Passport = ap.IqumaID,
                CategoryName = ap.CategoryName,
                AgencyName = ap.AgencyName,
                MedicalStatus = ap.MedicalStatus,
                MedicalIssued = ap.MedicalIssued,
                ClientName = ap.ClientName
            }).ToList();

            // Returns only the _ViewVisaMedical partial, not a full page with layout.
            return PartialView("_ViewVisaMedical", model);
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult OverseasVisaMedical(List<EmployeeOfferDetailVM> model, int Status)
        {
            try
            {
                // Each applicant gets an insert when it has no VisaMedical row; otherwise the
                // first matching row takes the new status. A null model list throws before
                // anything is saved.
                foreach (var item in model)
                {
                    var visa = db.VisaMedicals.Where(x => x.ApplicantID == item.ApplicantID).FirstOrDefault();
                    if (visa == null)
                    {
                        VisaMedical Vm = new VisaMedical()
                        {
                            ApplicantID = item.ApplicantID,
                            MedicalStatus = Status,
                            CreatedBy = CommonMethods.CurrentUserID.ToString(),
                            CreatedDate = DateTime.Now

                        };
                        // Add visa medical data
                        db.VisaMedicals.Add(Vm);
                        // SaveChanges runs once per applicant, so an exception partway through
                        // leaves earlier applicants already saved.
                        db.SaveChanges();
                    }

                    else
                    {
                        var Vms = db.VisaMedicals.Where(x => x.ApplicantID == item.ApplicantID).FirstOrDefault();
                        // Only the status and modification time change; location, date and remarks
                        // keep their stored values.
                        Vms.MedicalStatus = Status;
                        Vms.ModifiedBy = "";
                        Vms.ModifiedDate = DateTime.Now;
                        db.SaveChanges();
                    }


                }
            }
            catch (Exception ex)
            {

                throw ex;
            }
            // Responds with the JSON string "Insert" after the loop ends, whether rows were added
            // or updated.
            return Json("Insert", JsonRequestBehavior.AllowGet);
           
        }
    }
}
