/*
 * Registers a candidate CV record and stores up to three uploaded files for it on disk, in a
 * per-month, per-applicant folder. Model builds the dropdown lists that the Create and UploadFile
 * forms need, and it is reused when an upload is rejected. The POST Create first saves the record
 * to obtain its generated ApplicantID. It then builds the upload folder from that ID through
 * CreateFilePath, saves the files and writes their virtual paths back to the record with a second
 * SaveChanges.
 */
using DalvaLio.Extensions;
using DalvaLio.Models;
using GASDatabase.Database;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.IO;
namespace DalvaLio.Controllers
{
    public class CandidateCVRegisterController : Controller
    {
        FSDEntities db = new FSDEntities();

        /// <summary>
        /// Builds a fresh view model with every dropdown populated and with Nationality and
        /// Religion preset to 0, so the form's selections start there.
        /// </summary>
        public ApplicantCVRegistrationVM Model()
        {
            var model = new ApplicantCVRegistrationVM
            {

                CategoryGroupDDL = CommonMethods.GetCategoryListDDL(),
                AgencyGroupDDL = CommonMethods.GetManpowerAgencyDDL(),
                EmployeementTypeGroupDDL = CommonMethods.GetEmployeementTypeListDDL(),
                NationalityGroupDDL = SystemCodeMethods.NationalityListDDL(),
                Nationality = 0,
                ReligionGroupDDL = SystemCodeMethods.ReliogionListDDL(),
                 Religion = 0


                
        };

            return model;

        }


        // GET: CandidateRegister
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


        /// <summary>
        /// Returns an app-relative virtual path such as ~/Upload/CandiRegister/&lt;year&gt;/3/57
        /// for applicant 57 in month 3, with the month not zero-padded. It creates the physical
        /// folder first if it is missing. The year and month come from the moment of the call.
        /// </summary>
        public string CreateFilePath(int CandRegNo)
        {
            var dateTime = DateTime.Now;
            string filePath = "~/Upload/CandiRegister/" + dateTime.Year.ToString() + "/" + dateTime.Month.ToString() + "/" + CandRegNo.ToString();
            string p = Server.MapPath(filePath);
            if (!System.IO.Directory.Exists(p))
            {
                System.IO.Directory.CreateDirectory(p);
            }

            return filePath;

        }

        [HttpPost]
        public ActionResult Create(ApplicantCVRegistrationVM model, IEnumerable<HttpPostedFileBase> postedFile)
        {
            Int32 count = 0; 

            try { 
           
                // Every non-null file is checked by extension before anything is saved, so one
                // disallowed file rejects the whole post and no record is created.
                if (postedFile != null && postedFile.Any(file => file != null && !CommonMethods.IsAllowedFile(file.FileName, ".pdf", ".doc", ".docx", ".jpg", ".jpeg", ".png")))
                {
                    this.AddNotification("Only .pdf, .doc, .docx, .jpg, .jpeg or .png files can be uploaded", NotificationType.ERROR);
                    return View(Model());
                }
                var ApplicantCVRegstr = new ApplicantCVRegistration
                {
                    FullName = model.FullName,
                    EmployeementTypeID = model.EmployeementTypeID,
                    CategoryID = model.CategoryID,
                    SupplierID = model.SupplierID,
                    Nationality = model.Nationality,
                    Religion = model.Religion,
                    Experience = model.Experience,
                    CurrentCompany = model.CurrentCompany,
                    CurrentPosition = model.CurrentPosition,
                    CurrentSalary = model.CurrentSalary,
                    ExpectedSalary = model.ExpectedSalary,
                    IqumaID = model.IqumaID,
                    MobileNumber = model.MobileNumber,
                    AlternativePhNumb = model.AlternativePhNumb,
                    Email = model.Email,
                    Status = 1,
                    CreatedBy = CommonMethods.CurrentUserID.ToString(),
                    CreatedDate = DateTime.Now

                };

                db.ApplicantCVRegistrations.Add(ApplicantCVRegstr);
                db.SaveChanges();

                // ApplicantID is only filled in by the first SaveChanges; it names the upload
                // folder and identifies the row to update afterwards.
                int ApplicantID = ApplicantCVRegstr.ApplicantID;

                var CVReg = db.ApplicantCVRegistrations.Where(x => x.ApplicantID == ApplicantID).FirstOrDefault();

                var UpdateApplid = CVReg.ApplicantID;


                // Files are mapped by position: the first becomes the CV, the second the photo and
                // the third the passport. The counter also increases for null entries, so an empty
                // slot keeps later files in their places. Files past the third are written to
                // disk, but no path field receives them.
                foreach (HttpPostedFileBase file in postedFile)
                {
                    count++;
                    if (file != null)
                    {

                        string FileName = Path.GetFileName(file.FileName);
                        string FilePath = Path.Combine(CreateFilePath(ApplicantID), FileName);

                        if (count == 1)
                        {
                            model.CV_FilePath = FilePath;
                        }
                        else if (count == 2)
                        {
                            model.Candi_Photo = FilePath;
                        }
                        else if (count == 3)
                        {
                            model.Passport_FilePath = FilePath;
                        }
                        
                        // Server.MapPath turns the virtual path into a physical one, and a file of
                        // the same name already in that folder is replaced.
                        file.SaveAs(Server.MapPath(FilePath));
                    }


                }

                


                // The collected paths are stored in a second save, so a failure before this point
                // leaves the record from the first save without file paths.
                CVReg.CV_FilePath = model.CV_FilePath;
                CVReg.Candi_Photo = model.Candi_Photo;
                CVReg.Passport_FilePath = model.Passport_FilePath;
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
            return View();
        }
        

        [HttpGet]
        public ActionResult UploadFile()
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

        /// <summary>
        /// Unlike CreateFilePath, this returns the physical path of a per-month folder under
        /// ~/UploadExcel/CandiRegister, creating the folder when it is absent.
        /// </summary>
        public string CreateExcelFilePath()
        {
            var dateTime = DateTime.Now;
            var filePath = "~/UploadExcel/CandiRegister/" + dateTime.Year.ToString() + "/" + dateTime.Month.ToString();
            string p = Server.MapPath(filePath);
            if (!System.IO.Directory.Exists(p))
            {
                System.IO.Directory.CreateDirectory(p);
            }

            return Server.MapPath(filePath); ;

        }
    }
}
