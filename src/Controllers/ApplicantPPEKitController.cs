/*
 * Records which protective kit types each applicant has been given, per project monitor. The GET
 * Index action fills the dropdowns, ViewPPEKitData returns the applicant list as a partial view,
 * and the POST Index action writes one ApplicantPPEKit row per applicant and kit type pair. Every
 * action reads and writes through the controller's single FSDEntities context. The POST action
 * saves after each row it adds or changes, so rows saved before an exception stay stored.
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
    public class ApplicantPPEKitController : Controller
    {
        /// <summary>
        /// One context per controller instance, shared by all actions below; every query and
        /// SaveChanges in this controller goes through it.
        /// </summary>
        FSDEntities db = new FSDEntities();
        // GET: ApplicantPPEKitController
        public ActionResult Index()
        {
            SelectList ItemIDDDL = new SelectList(db.ItemMasters, "ItemID", "ItemName");
            List<SelectListItem> ItemIDDDLItem = ItemIDDDL.ToList();
            // The placeholder goes in at index 0 with value "0", so the dropdown opens with
            // nothing chosen; a form that keeps it posts ItemID 0.
            ItemIDDDLItem.Insert(0, new SelectListItem { Selected = false, Text = "Select Item Name", Value = "0" });
            ViewBag.ItemID = ItemIDDDLItem;
            ViewBag.ProjectMonitorID = CommonMethods.GetProjectMonitorListDDL();
            ViewBag.EmployeementTypeID = CommonMethods.GetEmployeementTypeAllListDDL();
            return View();
        }
        public ActionResult ViewPPEKitData(int ProjectMonitorID, int EmployeementTypeID)
        {
            // An EmployeementTypeID of 0 means no employment-type filter: every applicant under
            // the chosen project monitor is listed, whatever the type.
            if (EmployeementTypeID == 0)
            {
                // The projection runs inside the database query; the view's EmployeeID becomes
                // ApplicantID and EmployeeNumber becomes IqumaID.
                List<ApplicantPPEKitVM> _ViewList = db.VW_ApplicantPPEKitDetails.Where(ap => ap.ProjectMonitorID == ProjectMonitorID).Select(ap => new ApplicantPPEKitVM
                {
                    ApplicantID = ap.EmployeeID,
                    FullName = ap.FullName,
                    IqumaID = ap.EmployeeNumber,
                    CategoryName = ap.CategoryName,
                    SupplierName = ap.AgencyName,
                    SubmitedDocs = ap.SubmitedDocs,
                    Status = ap.Status,
                    ClientName = ap.ClientName,
                    EmployeementTypeName = ap.EmployeementTypeName
                }).ToList();
                return PartialView("_ViewPPEKit", _ViewList);
            }
            else
            {
                // Same projection as above, with the employment type added to the filter.
                List<ApplicantPPEKitVM> _ViewList = db.VW_ApplicantPPEKitDetails
                                .Where(ap => ap.ProjectMonitorID == ProjectMonitorID
                            && ap.EmployeementTypeID == EmployeementTypeID)
                                .Select(ap => new ApplicantPPEKitVM
                                {
                                    ApplicantID = ap.EmployeeID,
                                    FullName = ap.FullName,
                                    IqumaID = ap.EmployeeNumber,
                                    CategoryName = ap.CategoryName,
                                    SupplierName = ap.AgencyName,
                                    SubmitedDocs = ap.SubmitedDocs,
                                    Status = ap.Status,
                                    ClientName = ap.ClientName,
                                    EmployeementTypeName = ap.EmployeementTypeName
                                }).ToList();
                return PartialView("_ViewPPEKit", _ViewList);
            }
        }
        [HttpPost]
        public ActionResult Index(List<ApplicantDocumentVM> model, List <ApplicantPPEKitVM> model2, int Status)
        {
            try
            {
                foreach (ApplicantDocumentVM item in model)
                {
                    // Finds out whether the applicant has any kit row at all, which decides
                    // between the first-time branch and the branches for existing applicants.
                    var queryFirst = db.ApplicantPPEKits.Where(x => x.ApplicantID == item.ApplicantID).FirstOrDefault();
                    if (queryFirst == null)
                    {
                        foreach (ApplicantPPEKitVM item2 in model2)
                        {
                            // This check also stops duplicates within one post: if model2 lists
                            // type A twice, the first pass adds and saves A, and the second pass
                            // finds it and skips it.
                            var applkit = db.ApplicantPPEKits.Where(x => x.ApplicantID == item.ApplicantID && x.PPEKitType == item2.PPEKitType).FirstOrDefault();
                            if (applkit == null)
                            {
                                ApplicantPPEKit appPleKit = new ApplicantPPEKit
                                {
                                    ApplicantID = (int)item.ApplicantID,
                                    PPEKitType = item2.PPEKitType,
                                    Status = Status,
                                    CreatedBy = CommonMethods.CurrentUserID.ToString(),
                                    CreatedDate = DateTime.Now
                                };
                                db.ApplicantPPEKits.Add(appPleKit);
                                // Saving here, before the next lookup, is what lets the check
                                // above see rows added earlier in this same loop.
                                db.SaveChanges();
                            }
                        }

                    }
                    else
                    {
                        // For an applicant who already has rows, Status 2 only updates pairs that
                        // already exist; kit types with no row are skipped, not added.
                        if (Status == 2)
                        {
                            foreach (ApplicantPPEKitVM item2 in model2)
                            {
                                var applkit = (from kit in db.ApplicantPPEKits where kit.ApplicantID == item.ApplicantID && kit.PPEKitType == item2.PPEKitType select kit).FirstOrDefault();
                                if (applkit == null)
                                {
                                    continue;
                                }
                                // The kit type equals the one matched on, so only Status and the
                                // modified fields actually change on the row.
                                applkit.PPEKitType = item2.PPEKitType;
                                applkit.Status = Status;
                                applkit.ModifiedBy = CommonMethods.CurrentUserID.ToString();
                                applkit.ModifiedDate = DateTime.Now;

                                db.SaveChanges();
                            }
                        }
                        else
                        {
                            // Status 1 only adds the missing pairs and leaves existing rows and
                            // their status as they are. Any status other than 1 or 2 writes
                            // nothing for an applicant who already has rows.
                            if (Status == 1)
                            {
                                foreach (ApplicantPPEKitVM item2 in model2)
                                {
                                    var applkit = db.ApplicantPPEKits.Where(x => x.ApplicantID == item.ApplicantID && x.PPEKitType == item2.PPEKitType).FirstOrDefault();
                                    if (applkit == null)
                                    {
                                        ApplicantPPEKit appPleKit = new ApplicantPPEKit
                                        {
                                            ApplicantID = (int)item.ApplicantID,
                                            PPEKitType = item2.PPEKitType,
                                            Status = Status,
                                            CreatedBy = CommonMethods.CurrentUserID.ToString(),
                                            CreatedDate = DateTime.Now
                                        };
                                        db.ApplicantPPEKits.Add(appPleKit);
                                        db.SaveChanges();
                                    }
                                }
                            }
                        }
                    }
                }
                // The reply is the same "Insert" string whether rows were added, updated or left
                // untouched.
                return Json("Insert", JsonRequestBehavior.AllowGet);
            }
            catch (Exception ex)
            {
                // Rethrowing does not undo anything: applicants handled before the failure keep
                // their saved rows.
                throw ex;
            }
        }
    }
}
