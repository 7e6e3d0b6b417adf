/*
 * Lists, creates, edits and deletes Department rows through the controller's FSDEntities context.
 * Writes stamp the current user id from CommonMethods and the server time into the created or
 * modified audit fields. Each successful write redirects back to Index.
 */
using DalvaLio.Extensions;
using DalvaLio.Models;
using GASDatabase.Database;
using System;
using System.Data.Entity;
using System.Linq;
using System.Web.Mvc;

namespace DalvaLio.Controllers
{
    public class DepartmentController : Controller
    {
        FSDEntities db = new FSDEntities();
        // GET: Department
        public ActionResult Index()
        {
            // Projects into DepartmentVM so the list view gets only the id, name and active flag;
            // the ToList below runs the query.
            var Departmentlist = db.Departments.Select(depart => new DepartmentVM
            {
                DepartmentID = depart.DepartmentID,
                DepartmentName = depart.DepartmentName,
                IsActive = depart.IsActive.Value,
            });
            ViewBag.Departmentlist = Departmentlist.ToList();
            return View();
        }

        [HttpGet]
        public ActionResult Create()
        {

            return View();
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Create(DepartmentVM model)
        {
            try
            {
                // With an invalid model nothing is saved and the Create view is rendered again.
                if (ModelState.IsValid)
                {
                    // Only the name and active flag come from the form. The creator id, stored as
                    // text, and the creation time are set here.
                    Department departmenttbl = new Department()
                    {
                        DepartmentName = model.DepartmentName,
                        IsActive = model.IsActive,
                        CreatedBy = CommonMethods.CurrentUserID.ToString(),
                        CreatedDate = DateTime.Now

                    };

                    db.Departments.Add(departmenttbl);
                    db.SaveChanges();
                    this.AddNotification("Inserted", NotificationType.SUCCESS);
                    return RedirectToAction("Index");

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return View();
        }

        public ActionResult Edit(int? DepartmentID)
        {

            // Returns 404 when no department has that key, so a stale link does not open an empty
            // form.
            Department department = db.Departments.Find(DepartmentID);
            if (department == null)
                return HttpNotFound();
            DepartmentVM departmentvm = new DepartmentVM()
            {
                DepartmentID = department.DepartmentID,
                DepartmentName = department.DepartmentName,
                IsActive = department.IsActive.Value,
            };
            return View(departmentvm);
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Edit(DepartmentVM model)
        {
            if ((ModelState.IsValid))
            {
                // The row is reloaded and only the name, active flag and modified fields change,
                // leaving CreatedBy and CreatedDate as they were.
                var departmenttbl = db.Departments.Where(x => x.DepartmentID == model.DepartmentID).FirstOrDefault();

                if (departmenttbl != null)
                {
                    departmenttbl.DepartmentName = model.DepartmentName;
                    departmenttbl.IsActive = model.IsActive;
                    departmenttbl.ModifiedBy = CommonMethods.CurrentUserID.ToString();
                    departmenttbl.ModifiedDate = DateTime.Now;
                    db.SaveChanges();
                    return RedirectToAction("Index");
                }

            }
            // Reached when validation fails or the id no longer exists; the posted values are
            // shown again.
            return View(model);
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Delete(int DepartmentID)
        {
            Department department = db.Departments.Where(x => x.DepartmentID == DepartmentID).FirstOrDefault();
            if (department != null)
            {
                // Marking the entry Deleted removes the row on SaveChanges. An unknown id skips
                // this and still redirects to Index.
                db.Entry(department).State = EntityState.Deleted;
                db.SaveChanges();
            }
            return RedirectToAction("Index");

        }
    }
}
