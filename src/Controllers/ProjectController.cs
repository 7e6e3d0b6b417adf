/*
 * Lists, creates, edits and deletes Project records through one FSDEntities context owned by the
 * controller. Index shows projects joined to their locations. Create and Edit copy the ProjectVM
 * fields onto a Project entity and redirect to Index after SaveChanges. Delete removes a project
 * by ID, and GetLocation loads the location list into ViewBag for the Edit form.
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
    public class ProjectController : Controller
    {
        FSDEntities db = new FSDEntities();
        public ActionResult Index()
        {
            // This is an inner join on Location, so projects whose Location matches no LocationID
            // are left out of the list.
            var result = (from proj in db.Projects
                          join loc in db.Locations on proj.Location equals loc.LocationID
                          select new ProjectVM
                          {
                              ProjectID = proj.ProjectID,
                              ProjectCode = proj.ProjectCode,
                              ProjectName = proj.ProjectName,
                              LocationName = loc.LocationName,
                              IsActive = proj.IsActive,
                              
                          });
            // ToList runs the query here and hands the view a materialized list through ViewBag.
            ViewBag.Projectlist = result.ToList();
            return View();
        }

        [HttpGet]
        public ActionResult Create()
        {
            // Passes the whole, unfiltered Locations set for the form's location choices.
            ViewBag.LocationID = db.Locations;
            return View();
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Create(ProjectVM model)
        {
            try
            {
                // When validation fails, execution falls through to View(), which is called
                // without the posted model.
                if (ModelState.IsValid)
                {
                    GASDatabase.Database.Project project = new GASDatabase.Database.Project();

                    project.ProjectCode = model.ProjectCode;
                    project.ProjectName = model.ProjectName;
                    project.Location = model.Location;
                    project.IsActive = model.IsActive;
                    project.CreatedBy = CommonMethods.CurrentUserID.ToString();
                    project.CreatedDate = DateTime.Now;
                    db.Projects.Add(project);
                    db.SaveChanges();

                    return RedirectToAction("Index");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return View();
        }

        public ActionResult Edit(int? ProjectID)
        {
            // Find looks up the project by primary key; an ID with no matching project returns
            // HttpNotFound.
            GASDatabase.Database.Project _Project = db.Projects.Find(ProjectID);
            if (_Project == null)
                return HttpNotFound();
            ProjectVM model = new ProjectVM();
            model.ProjectID = _Project.ProjectID;
            model.ProjectCode = _Project.ProjectCode;
            model.ProjectName = _Project.ProjectName;
            // GetLocation returns the project's Location unchanged and also loads the location
            // list into ViewBag.Locationdata for the view.
            model.Location = GetLocation(_Project.Location.Value);
            model.IsActive = _Project.IsActive;

            return View(model);
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Edit(ProjectVM model)
        {
            if (ModelState.IsValid)
            {
                // A missing project, like an invalid model, redisplays the form with the posted
                // model instead of redirecting.
                GASDatabase.Database.Project project = db.Projects.Where(x => x.ProjectID == model.ProjectID).FirstOrDefault();
                if (project != null)
                {
                    project.ProjectCode = model.ProjectCode;
                    project.ProjectName = model.ProjectName;
                    project.Location = model.Location;
                    project.IsActive = model.IsActive;
                    project.ModifiedBy = "";
                    project.ModifiedDate = DateTime.Now;
                    db.SaveChanges();
                    return RedirectToAction("Index");
                }
            }
            return View(model);
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Delete(int ProjectID)
        {
            GASDatabase.Database.Project project = db.Projects.Where(x => x.ProjectID == ProjectID).FirstOrDefault();
            if (project != null)
            {
                // Marking the entry Deleted removes the row on SaveChanges. An unknown ID changes
                // nothing and still redirects to Index.
                db.Entry(project).State = EntityState.Deleted;
                db.SaveChanges();
            }
            return RedirectToAction("Index");
        }

        #region Common Methods

        /// <summary>
        /// Sets ViewBag.Locationdata to LocationID and LocationName pairs as a deferred query,
        /// which runs only when the view enumerates it. The method returns its argument as is.
        /// </summary>
        public int GetLocation(int Location)
        {
            var Locationdata = db.Locations.Select(sr => new { LocationID = sr.LocationID, LocationName = sr.LocationName });

            ViewBag.Locationdata = Locationdata;

            return Location;
        }
        #endregion
    }
}
