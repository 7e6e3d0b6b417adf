/*
 * Records which document types each applicant under a project monitor has submitted, and stores
 * uploaded applicant photos. The GET Index fills the document type and project monitor dropdowns,
 * and ViewApplicantDocs returns the applicant grid for one monitor. The POST Index takes the
 * applicants in `model`, the chosen types in `model2` and one submitted flag. For each applicant
 * it creates or updates a master row, then rebuilds that applicant's detail rows from `model2`.
 * Every action works through the single `FSDEntities` context held in `db`.
 */
using GASDatabase.Database;
using DalvaLio.Models;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace DalvaLio.Controllers
{
    public class ApplicantDocumentController : Controller
    {
        /// <summary>
        /// Created along with the controller, so every action on one instance queries and saves
        /// through this same context.
        /// </summary>
        FSDEntities db = new FSDEntities();
        // GET: ApplicantDocument
        public ActionResult Index()
        {
            SelectList ddl = new SelectList(db.DocumentTypes, "DocumentTypeID", "DocumentTypeName");
            List<SelectListItem> emptyentity = ddl.ToList();
            // The placeholder goes in at index 0, so it is listed ahead of every real document
            // type and has the value "0".
            emptyentity.Insert(0, (new SelectListItem { Text = "Select DocumentType", Value = "0", Selected = false }));
            ViewBag.DocumentTypeID = emptyentity;

            ViewBag.ProjectMonitorID = CommonMethods.GetProjectMonitorListDDL();
            return View();
        }

        /// <summary>
        /// Rows come from `VW_View_EmployeeDocumentDetails`, filtered to the given monitor, and
        /// each row carries the applicant's existing master ID and submission values for the
        /// partial grid.
        /// </summary>
        public ActionResult ViewApplicantDocs(int ProjectMonitorID)
        {
            var applicanttable = (from ap in db.VW_View_EmployeeDocumentDetails
                                  where ap.ProjectMonitorID == ProjectMonitorID
                                  select new ApplicantDocumentVM()
                                  {
                                      ApplicantID = ap.ApplicantID,
                                      FullName = ap.FullName,
                                      IqumaID = ap.IqumaID,
                                      CategoryName = ap.CategoryName,
                                      SupplierName = ap.SupplierName,
                                      ApplicantDocumentID=ap.ApplicantDocumentID,
                                      SubmitedDocument=ap.SubmitedDocument,
                                      SubmitedDocs=ap.SubmitedDocs
                                  }).ToList();
            return PartialView("_ViewApplicantDocs", applicanttable);
        }

        /// <summary>
        /// Every applicant in `model` gets the same `SubmitedDocument` flag and the same set of
        /// detail rows, one per entry in `model2`. For example, 3 applicants and 2 document types
        /// give 3 masters and 6 detail rows.
        /// </summary>
        [HttpPost]
        public ActionResult Index(List<ApplicantDocumentVM> model, List<ApplicantDocumentVM> model2, bool SubmitedDocument)
        {
            try
            {
                foreach (var item in model)
                {
                    // The lookup takes the first master found for the applicant, so the code works
                    // with a single master row per applicant.
                    var Empinform = db.ApplicantDocumentMasters.Where(x => x.ApplicantID == item.ApplicantID).FirstOrDefault();
                    if (Empinform == null)
                    {
                        ApplicantDocumentMaster net = new ApplicantDocumentMaster()
                        {
                            ApplicantID = item.ApplicantID,
                            SubmitedDocument = SubmitedDocument,
                            CreatedBy = CommonMethods.CurrentUserID.ToString(),
                            CreatedDate = DateTime.Now
                        };
                        db.ApplicantDocumentMasters.Add(net);
                        // Saving here, before the detail rows are built, lets the key assigned on
                        // insert be read back from `net.ApplicantDocumentID`.
                        db.SaveChanges();

                        var ApplicantDocumentID = net.ApplicantDocumentID;
                        // Each detail row links to the new master and is saved on its own.
                        foreach (var item2 in model2)
                        {
                            ApplicantDocumentDetail net1 = new ApplicantDocumentDetail()
                            {
                                ApplicantID = item.ApplicantID,
                                DocumentTypeID = item2.DocumentTypeID,
                                ApplicantDocumentID = ApplicantDocumentID,
                                CreatedBy = CommonMethods.CurrentUserID.ToString(),
                                CreatedDate = DateTime.Now
                            };
                            db.ApplicantDocumentDetails.Add(net1);
                            db.SaveChanges();
                        }
                    }
                    else
                    {
                        if (SubmitedDocument==true || SubmitedDocument==false)
                        {
                            // The applicant's master is read again here, and its flag and modified
                            // audit fields are overwritten.
                            var Empinform1 = db.ApplicantDocumentMasters.Where(x => x.ApplicantID == item.ApplicantID).FirstOrDefault();
                            Empinform1.SubmitedDocument = SubmitedDocument;
                            Empinform1.ModifiedBy = CommonMethods.CurrentUserID.ToString();
                            Empinform1.ModifiedDate = DateTime.Now;
                            db.SaveChanges();

                            // The master's existing detail rows are all deleted first and then
                            // recreated from `model2`. Afterwards the details match `model2`
                            // exactly, and an empty `model2` leaves the applicant with no detail
                            // rows.
                            var ApplicantDocumentDetails = db.ApplicantDocumentDetails.Where(x=> x.ApplicantDocumentID == Empinform1.ApplicantDocumentID).ToList();
                            foreach(var itemv in ApplicantDocumentDetails)
                            {
                                db.ApplicantDocumentDetails.Remove(itemv);
                                db.SaveChanges();
                            }
                        foreach (var item2 in model2)
                        {
                            ApplicantDocumentDetail documentDetail = new ApplicantDocumentDetail()
                            {
                                ApplicantID = item.ApplicantID,
                                DocumentTypeID = item2.DocumentTypeID,
                                ApplicantDocumentID= Empinform1.ApplicantDocumentID,
                                CreatedBy = CommonMethods.CurrentUserID.ToString(),
                                CreatedDate = DateTime.Now
                            };
                            db.ApplicantDocumentDetails.Add(documentDetail);
                            db.SaveChanges();
                        }
                    }

                    }
                }

                // The insert path and the update path both return the same "Insert" JSON.
                return Json("Insert", JsonRequestBehavior.AllowGet);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        public ActionResult UploadPhoto()
        {
            try
            {
                if (Request.Files.Count > 0)
                {
                    var file = Request.Files;
                    // Enumerating `Request.Files` yields the form field keys, and each key is then
                    // used to fetch its posted file.
                    foreach (string fileName in file)
                    {
                        HttpPostedFileBase fileContent = Request.Files[fileName];
                        if (fileContent != null)
                        {
                            // `GetFileName` drops any directory part that the client sent and
                            // keeps only the name.
                            string photoFileName = System.IO.Path.GetFileName(fileContent.FileName);
                            // The type is judged from the file name's extension through
                            // `MimeMapping`, not from the content. For example, "a.jpg" maps to
                            // image/jpeg and is saved, while "a.pdf" maps to application/pdf and
                            // is skipped without any error.
                            if (!MimeMapping.GetMimeMapping(photoFileName).StartsWith("image/", StringComparison.OrdinalIgnoreCase))
                            {
                                continue;
                            }

                            // The photo folder is created on first use.
                            string photoFolder = Server.MapPath("~/ApplicantPhoto/");
                            if (!Directory.Exists(photoFolder))
                            {
                                Directory.CreateDirectory(photoFolder);
                            }

                            // The file is saved under its own uploaded name inside the photo
                            // folder, and `Combine` receives one string that has already been
                            // joined.
                            string path = System.IO.Path.Combine(photoFolder + photoFileName);
                            fileContent.SaveAs(path);
                        }
                    }
                }
                // The action returns "Insert" even when no file was posted or every file was
                // skipped.
                return Json("Insert", JsonRequestBehavior.AllowGet);
            }
            catch (Exception ex)
            { throw ex; }
        }
    }
}
