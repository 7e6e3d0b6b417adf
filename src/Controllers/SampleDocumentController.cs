/*
 * Uploads sample documents and lists them. The POST action validates the model and accepts only
 * PDF, Word and Excel extensions. It builds a unique file name, commits a record holding the
 * app-relative path, then writes the file to the mapped disk location and redirects to the list.
 * CreateFilePath makes sure the target folder exists before any path is built.
 */
using DalvaLio.Extensions;
using DalvaLio.Models;
using GASDatabase.Database;
using System;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace DalvaLio.Controllers
{
    public class SampleDocumentController : Controller
    {
        FSDEntities db = new FSDEntities();
        /// <summary>
        /// Returns the app-relative folder rather than a disk path, so it can be stored and mapped
        /// again later; the physical folder is created on first call.
        /// </summary>
        public string CreateFilePath()
        {
            DateTime now = DateTime.Now;
            String FilePath = "~/SampleDocument/";
            var FolderPath = Server.MapPath(FilePath);
            if (!Directory.Exists(FolderPath))
            {
                Directory.CreateDirectory(FolderPath);
            }
            return FilePath;
        }
        public ActionResult Index()
        {
            return View();
        }
        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Index(SampleDocumentVM model, HttpPostedFileBase postedFile)
        {
            try
            {
                if (ModelState.IsValid)
                {
                    if (postedFile != null)
                    {
                        if (!CommonMethods.IsAllowedFile(postedFile.FileName, ".pdf", ".doc", ".docx", ".xls", ".xlsx"))
                        {
                            this.AddNotification("Only PDF, Word and Excel files can be uploaded.", NotificationType.ERROR);
                            return View(model);
                        }
                        // For an upload named C:\docs\a.pdf, GetFileName keeps a.pdf, giving 32
                        // hex digits, an underscore, then a.pdf; the GUID prefix keeps same-named
                        // uploads apart.
                        string fileName = Guid.NewGuid().ToString("N") + "_" + Path.GetFileName(postedFile.FileName);
                        // Gives ~/SampleDocument/ plus the name; this virtual form is stored in
                        // the record and later mapped to disk.
                        string path = Path.Combine(CreateFilePath(), fileName);

                        SampleDocument doc = new SampleDocument
                        {
                            DocumentName = model.DocumentName,
                            DocumentPath = path
                        };
                        db.SampleDocuments.Add(doc);
                        db.SaveChanges();
                        // The record is saved first, and the file is written afterwards to the
                        // physical location of the same path.
                        postedFile.SaveAs(Server.MapPath(path));
                        return RedirectToAction("SampleDocument");
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            // Reached when validation fails or no file was posted; the form comes back without the
            // entered values.
            return View();
        }
        public ActionResult SampleDocument()
        {
            // Projects every stored document into view models for the list page; ToList runs the
            // query before the view renders.
            var query = db.SampleDocuments.Select(doc => new SampleDocumentVM()
            {
                ID = doc.ID,
                DocumentName = doc.DocumentName,
                DocumentPath = doc.DocumentPath
            });

            ViewBag.DocsList = query.ToList();
            return View();
        }
    }
}
