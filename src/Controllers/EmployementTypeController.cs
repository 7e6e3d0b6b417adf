/*
 * Lists, creates and edits employment types through one FSDEntities context per controller
 * instance. Index projects every type into EmployeementTypeVM for ViewBag.EmployementTypelist. The
 * POST Create and Edit actions require an anti-forgery token and write only when ModelState is
 * valid. They redirect to Index after a save and show the form again otherwise.
 */
using DalvaLio.Models;
using GASDatabase.Database;
using System;
using System.Data.Entity;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace DalvaLio.Controllers
{
    public class EmployementTypeController : Controller
    {
        FSDEntities db = new FSDEntities();
       
        public ActionResult Index()
        {
            // The query is deferred until ToList below, and the (bool) cast there requires
            // IsActive to be non-null in each row.
            var record = db.EmployeementTypes.Select(employementType => new EmployeementTypeVM
            {
                EmployeementTypeID = employementType.EmployeementTypeID,
                EmployeementTypeName=employementType.EmployeementTypeName,
                IsActive = (bool)employementType.IsActive

            });

            ViewBag.EmployementTypelist = record.ToList();
            return View();
        }

        [HttpGet]
        public ActionResult Create()
        {
            return View();
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Create(EmployeementTypeVM model)
        {
            try
            {
                if (ModelState.IsValid)
                {
                    // CreatedBy is stored as a string, so the current user id is converted with
                    // ToString.
                    EmployeementType employementType = new EmployeementType
                    {
                        EmployeementTypeName = model.EmployeementTypeName,
                        IsActive = model.IsActive,
                        CreatedBy = CommonMethods.CurrentUserID.ToString(),
                        CreatedDate = DateTime.Now
                    };
                    db.EmployeementTypes.Add(employementType);
                    db.SaveChanges();
                    return RedirectToAction("Index");
                }
            }
            catch (Exception ex)
            {

                throw ex; ;
            }

            // Returned without a model when validation fails. ModelState still carries the posted
            // values and their errors for the form helpers.
            return View();

        }

        public ActionResult Edit(int? EmployeementTypeID)
        {

            // Find looks in the context's tracked entities first and otherwise queries by primary
            // key.
            var emp = db.EmployeementTypes.Find(EmployeementTypeID);
            EmployeementTypeVM model = new EmployeementTypeVM
            {
                EmployeementTypeID = emp.EmployeementTypeID,
                EmployeementTypeName = emp.EmployeementTypeName,
                IsActive = (bool)emp.IsActive
            };
            return View(model);
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Edit(EmployeementTypeVM model)
        {
            if (ModelState.IsValid)
            {
                // If no type has this id, control falls through and the form is shown again with
                // the posted model.
                var record = db.EmployeementTypes.Where(x => x.EmployeementTypeID == model.EmployeementTypeID).FirstOrDefault();
                if (record != null)
                {
                    record.EmployeementTypeName = model.EmployeementTypeName;
                    record.IsActive = model.IsActive;
                    // ModifiedBy is set to an empty string, while ModifiedDate records the time of
                    // this save.
                    record.ModifiedBy = "";
                    record.ModifiedDate = DateTime.Now;
                    db.SaveChanges();
                    return RedirectToAction("Index");
                }
            }
            return View(model);
        }

    }
}
