/*
 * Manages employee records: creating employees, searching them through a stored procedure,
 * switching their active flag, uploading and listing their documents, and counting employees per
 * category for a project. All actions share one FSDEntities context created with the controller,
 * so an Add is written only when the same action calls SaveChanges. Dropdown data comes from the
 * CommonMethods and SystemCodeMethods helpers. Model() builds the blank create form, and
 * CreateFilePath prepares an employee's upload folder before a document's path is stored and the
 * file is written.
 */
using DalvaLio.Models;
using GASDatabase.Database;
using System;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace DalvaLio.Controllers
{
    public class EmployeeController : Controller
    {
        /// <summary>
        /// MVC creates a controller for each request, so this context and the entities it tracks
        /// last for one request only.
        /// </summary>
        FSDEntities db = new FSDEntities();
      
        /// <summary>
        /// Fills every dropdown for the create form and sets the category, country and nationality
        /// selections to 0. The employment type, supplier and agency lists get no selection value
        /// here.
        /// </summary>
        public EmployeeViewModel Model()
        {
            EmployeeViewModel obj = new EmployeeViewModel
            {
                CategoryListGroupDDL = CommonMethods.GetCategoryListDDL(),
                CategoryID = 0,
                CountryListGroupDDL = SystemCodeMethods.CountryListDDL(),
                Country = 0,
                NationalityListGroupDDL = SystemCodeMethods.NationalityListDDL(),
                Nationality = 0,
                EmployeeTypeListGroupDDL = CommonMethods.GetEmployeementTypeListDDL(),
                SupplierListGroupDDL = CommonMethods.GetSupplierListDDL(),
                AgencyListGroupDDL = CommonMethods.GetManpowerAgencyDDL()
            };
            return obj;
        }

        [HttpGet]
        public ActionResult Create()
        {
            
            try {
                return View(Model());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        public ActionResult Create(EmployeeViewModel model)
        {
           
                   
            try
            {
                // AgencyID depends on the employment type. Type 1 takes SupplierID, type 2 takes
                // model.Id, and type 3 clears it. Any other type keeps whatever AgencyID was
                // posted. For example, type 1 with SupplierID 7 stores AgencyID 7.
                if (model.EmployeementTypeID == 1)
                {
                    model.AgencyID = model.SupplierID;
                }
                else if (model.EmployeementTypeID == 2)
                {
                    model.AgencyID = model.Id;
                }
                else if (model.EmployeementTypeID == 3)
                {
                    model.AgencyID = null;
                }

                // The creator comes from the current user, and every employee created here gets
                // DirectRecruitment and IsActive set to true.
                Employee emp = new Employee
                {
                    EmployeeNumber = model.EmployeeNumber,
                    FullName = model.FullName,
                    EmployeementTypeID = model.EmployeementTypeID,
                    CategoryID = model.CategoryID,
                    DateofBirth = model.DateofBirth,
                    Nationality = model.Nationality,
                    AgencyID= model.AgencyID,
                    MobileNo = model.MobileNo,
                    Email =    model.Email,
                    CreatedBy = CommonMethods.CurrentUserID,
                    CreatedDate = DateTime.Now,
                    DirectRecruitment = true,
                    IsActive = true
                };
               
                db.Employees.Add(emp);
                db.SaveChanges();
                // Redirecting after the save means a browser refresh reloads Index instead of
                // posting the form again.
                return RedirectToAction("Index");
            }
            catch (Exception ex)
            {

                throw ex;
            }


        }
        public ActionResult Index()
        {
            // The view reads its project monitor dropdown items from ViewBag under this key.
            ViewBag.ProjectMonitorID = CommonMethods.GetProjectMonitorListDDL();
            return View();

        }
        [HttpPost]
        public ActionResult  EmployeeDetails(int Search)
        {
            
            // The stored procedure runs with the Search value, and each row is projected into a
            // view model. The (bool) cast requires IsActive to be non-null in every row. ToList
            // runs the query before the partial view renders.
            var emp = db.SP_GetEmployeeDetails(Search).Select(e => new EmployeeViewModel
            {
                EmployeeID = e.EmployeeID,
                EmployeeNumber = e.EmployeeNumber,
                FullName = e.FullName,
                EmployeementTypeName = e.EmployeementTypeName,
                CategoryName = e.CategoryName,
                AgencyName = e.AgencyName,
                ClientName = e.ClientName,
                IsActive = (bool)e.IsActive
            }).ToList();

            return PartialView("_EmployeeInformation", emp);
        }

        [HttpPost]
        public JsonResult EmployeeIsActive(int empid, int Active)
        
        {
            // If no employee has this id, nothing changes and the same JSON string is still
            // returned.
            var record = db.Employees.Where(x => x.EmployeeID == empid).FirstOrDefault();
            
            if (record != null)
            {
                // Active 1 sets the flag and 2 clears it. Any other value leaves the flag as it
                // was, and SaveChanges then has nothing to write.
                if (Active == 1)
                {
                    record.IsActive = true;
                }
                else if (Active == 2)
                {
                    record.IsActive = false;
                }
                
                
                db.SaveChanges();
            }
            return Json("sucess", JsonRequestBehavior.AllowGet);
        }
        /// <summary>
        /// Returns the app-relative folder and first creates its physical counterpart if it is
        /// missing. For example, employee 42 gives ~/Upload/EmployeeDocs/42.
        /// </summary>
        public string CreateFilePath(int EmployeeID)
        {
            DateTime dt = DateTime.Now;
            string folderpath = "~/Upload/EmployeeDocs/" + EmployeeID;
            string strpath = Server.MapPath(folderpath);
            if (!Directory.Exists(strpath))
            {
                Directory.CreateDirectory(strpath);
            }
            return folderpath;
        }



        /// <summary>
        /// Fills the document-type and employee dropdowns. The POST action also calls this to show
        /// the form again after an upload that did not save.
        /// </summary>
        public ActionResult EmployeeDocument()
        {
            ViewBag.DocumentTypeID = CommonMethods.GetDcoumentTypeListDDL();
            ViewBag.EmployeeID = CommonMethods.GetEmployeesListDDL();
            return View();
        }

        [HttpPost]
        public ActionResult EmployeeDocument(EmployeeViewModel model, HttpPostedFileBase postedFile)
        {
            try
            {
                // An extension outside the listed set adds a model error, and that error makes the
                // IsValid check below fail.
                if (postedFile != null && !CommonMethods.IsAllowedFile(postedFile.FileName, ".pdf", ".doc", ".docx", ".jpg", ".jpeg", ".png"))
                    ModelState.AddModelError("postedFile", "Only PDF, Word and image files can be uploaded.");
                // When no file is posted, nothing is saved and control falls through to showing
                // the form again.
                if (ModelState.IsValid && postedFile !=null)
                {
                    // Path.GetFileName keeps only the name part of the client's file name before
                    // it is joined to the employee's folder.
                    string filePath = Path.GetFileName(postedFile.FileName);
                    // The stored path stays virtual (starting with ~/), and Server.MapPath turns
                    // it into a disk location when the file is written.
                    string strPath = Path.Combine(CreateFilePath(model.EmployeeID), filePath);

                    EmployeesDcoument docs = new EmployeesDcoument
                    {
                        EmployeeID = model.EmployeeID,
                        DocumentTypeID = model.DocumentTypeID,
                        DocumentPath = strPath,
                        CreatedBy = CommonMethods.CurrentUserID,
                        CreatedDate = DateTime.Now,
                    };

                    db.EmployeesDcouments.Add(docs);
                    db.SaveChanges();
                    // The database row is committed first, and only then is the file written to
                    // the mapped location.
                    postedFile.SaveAs(Server.MapPath(strPath));
                    return RedirectToAction("EmployeeDocument");
                }

            }
            catch (Exception ex)
            {

                    throw ex;
            }

            // Reached when validation fails or no file was sent. Calling the GET action rebuilds
            // the ViewBag dropdowns, and the view still sees this request's ModelState errors.
            return EmployeeDocument();
        }

        public ActionResult EmployeeDocumentDetails(int EmployeeID)
        {
            // Returns one row per stored document of the employee. The filter on EmployeeID
            // excludes rows where it is null, so every row read through .Value has a value.
            var employeelist = db.VW_EmployeeDocumentData.Where(e => e.EmployeeID == EmployeeID).Select(e => new EmployeeViewModel { Id = e.ID, EmployeeID = e.EmployeeID.Value, EmployeeNumber = e.EmployeeNumber, EmployeementTypeName = e.EmployeementTypeName, CategoryName= e.CategoryName, FullName = e.FullName, AgencyName=e.AgencyName, DocumentName=e.DocumentTypeName, DocumentTypeID = e.DocumentTypeID, DocumentPath = e.DocumentPath}).ToList();

            return PartialView("_ViewEmployeeDocument", employeelist);
        }

        public ActionResult EmployeeCategoryWise()
        {
            ViewBag.ProjectMonitorID = CommonMethods.GetProjectMonitorListDDL();
            return View();
        }

        [HttpPost]
        public ActionResult EmployeeCategoryWise(int ProjectMonitorID)
        {
            // Runs the per-category count procedure for the chosen project. The number placed in
            // CountCategory is read from the result's CategoryID column and cast to int.
            var emp = db.EmployeeCountCategoryWise(ProjectMonitorID).Select(cat => new ProjectMonitorVM { ProjectName = cat.ProjectName, ClientName = cat.ClientName, CategoryName = cat.CategoryName, CountCategory = (int)cat.CategoryID }).ToList();
                
                return PartialView("_EmployeeCategoryWise", emp);
        }
    }
}
