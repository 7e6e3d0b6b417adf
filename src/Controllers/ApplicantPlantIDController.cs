/*
 * Tracks a plant ID status for each applicant, one ApplicantPlantID row per applicant. The GET
 * Index action fills the project monitor and employment type dropdowns. ViewApplPlantData returns
 * the filtered applicant list as a partial view. The POST Index action inserts or updates the row
 * for each posted applicant, using the one Status value sent with the post and the shared
 * FSDEntities context.
 */
using DalvaLio.Models;
using GASDatabase.CustomProcedures;
using GASDatabase.Database;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace DalvaLio.Controllers
{
    public class ApplicantPlantIDController : Controller
    {
        /// <summary>
        /// One context per controller instance, used by the list query and by the insert and update
        /// logic.
        /// </summary>
        FSDEntities db = new FSDEntities();
        // GET: ApplicantPlantID
        public ActionResult Index()
        {
            ViewBag.ProjectMonitorID = CommonMethods.GetProjectMonitorListDDL();
            ViewBag.EmployeementTypeID = CommonMethods.GetEmployeementTypeAllListDDL();
            return View();
        }
        public ActionResult ViewApplPlantData(int ProjectMonitorID, int EmployeementTypeID)
        {
            try
            {
                // An EmployeementTypeID of 0 means no employment-type filter: every applicant
                // under the project monitor is returned.
                if (EmployeementTypeID == 0)
                {
                    // The projection runs in the database; EmployeeID becomes ApplicantID and
                    // EmployeeNumber becomes IqumaID.
                    List<ApplicantPlantIDVM> _ViewList = db.VW_PlantIDDetails.Where(ap => ap.ProjectMonitorID == ProjectMonitorID).Select(ap => new ApplicantPlantIDVM
                    {
                        ApplicantID = ap.EmployeeID,
                        FullName = ap.FullName,
                        IqumaID = ap.EmployeeNumber,
                        CategoryName = ap.CategoryName,
                        SupplierName = ap.AgencyName,
                        Status = ap.Status,
                        ClientName = ap.ClientName,
                        EmployeementTypeName = ap.EmployeementTypeName
                    }).ToList();
                    return PartialView("_ViewPlantID", _ViewList);
                }
                else
                {
                    // Same projection, narrowed to one employment type.
                    List<ApplicantPlantIDVM> _ViewList = db.VW_PlantIDDetails
                                    .Where(ap => ap.ProjectMonitorID == ProjectMonitorID
                                && ap.EmployeementTypeID == EmployeementTypeID)
                                    .Select(ap => new ApplicantPlantIDVM
                                    {
                                        ApplicantID = ap.EmployeeID,
                                        FullName = ap.FullName,
                                        IqumaID = ap.EmployeeNumber,
                                        CategoryName = ap.CategoryName,
                                        SupplierName = ap.AgencyName,
                                        Status = ap.Status,
                                        ClientName = ap.ClientName,
                                        EmployeementTypeName = ap.EmployeementTypeName
                                    }).ToList();
                    return PartialView("_ViewPlantID", _ViewList);
                }
            }
            catch(Exception ex)
            {
                throw ex;
            }
        }
        [HttpPost]
        public ActionResult Index(List<ApplicantPlantIDVM> model, int Status)
        {
            try
            {
                foreach (ApplicantPlantIDVM item in model)
                {
                    // Any existing row for the applicant sends it to the update branch; no row
                    // means a new row is created.
                    var queryFirst = db.ApplicantPlantIDs.Where(x => x.ApplicantID == item.ApplicantID).FirstOrDefault();
                    if (queryFirst == null)
                    {
                        ApplicantPlantID appPlantID = new ApplicantPlantID
                        {
                            ApplicantID = (int)item.ApplicantID,
                            Status = Status,
                            CreatedBy = CommonMethods.CurrentUserID.ToString(),
                            CreatedDate = DateTime.Now
                        };
                        db.ApplicantPlantIDs.Add(appPlantID);
                        // Each applicant is saved on its own, so a failure partway through leaves
                        // earlier applicants already stored.
                        db.SaveChanges();
                    }
                    else
                    {
                        // This fetches the same first match as the lookup above. If an applicant
                        // has several rows, only that one gets the new status and the others keep
                        // their old values.
                        var applantIdupdate = db.ApplicantPlantIDs.Where(x => x.ApplicantID == item.ApplicantID).FirstOrDefault();
                        applantIdupdate.Status = Status;
                        applantIdupdate.ModifiedBy = CommonMethods.CurrentUserID.ToString();
                        applantIdupdate.ModifiedDate = DateTime.Now;
                        db.SaveChanges();
                    }
                }
                // The reply is "Insert" for both inserts and updates.
                return Json("Insert", JsonRequestBehavior.AllowGet);
            }
            catch (Exception ex)
            {
                // Rethrows after earlier per-item saves have already been committed.
                throw ex;
            }
        }
    }
}
