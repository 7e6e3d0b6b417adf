/*
 * Lists, creates and edits Building records through BuildingVM, copying fields between the view
 * model and the entity by hand. Create and Edit stamp audit fields before SaveChanges and then
 * redirect to Index. Index loads the full building list into ViewBag rather than passing a model
 * to the view.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using DalvaLio.Models;
using GASDatabase.Database;

namespace DalvaLio.Controllers
{
    public class BuildingController : Controller
    {
        FSDEntities db = new FSDEntities();
        // GET: Building
        public ActionResult Index()
        {
            // The projection is built as a query and runs only at ToList below, loading every
            // building with no filter or paging.
            var Buildinglist = db.Buildings.Select(build => new BuildingVM
            {
                BuildingID = build.BuildingID,
                BuildingnName = build.BuildingnName,
                Address = build.Address,
                BuildingLatitude = build.BuildingLatitude,
                BuildingLongitude = build.BuildingLongitude,
                IsActive = build.IsActive

            });
            ViewBag.Buildinglist = Buildinglist.ToList();
            return View();
        }

       
        [HttpGet]
        public ActionResult Create()
        {
            return View();
        }

       
        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Create(BuildingVM model) {

            try
            {
                // When validation fails, execution falls past the try block to the final return,
                // and the view is shown with no model.
                if (ModelState.IsValid)
                {
                    var create = new Building
                    {
                        BuildingnName = model.BuildingnName,
                        Address = model.Address,
                        IsActive = model.IsActive,
                        BuildingLatitude = model.BuildingLatitude,
                        BuildingLongitude = model.BuildingLongitude,
                        CreatedBy = CommonMethods.CurrentUserID.ToString(),
                        CreatedDate = DateTime.Now

                    };
                    db.Buildings.Add(create);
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

        // GET: Building/Edit/5
        public ActionResult Edit(int? BuildingID) {

            // Find looks up the primary key, and an ID that matches no building ends in a 404
            // response instead of an empty form.
            var Building = db.Buildings.Find(BuildingID);
            if (Building == null)
                return HttpNotFound();
            var model = new BuildingVM
            {
                BuildingID = Building.BuildingID,
                Address = Building.Address,
                BuildingnName = Building.BuildingnName,
                IsActive = Building.IsActive,
                BuildingLongitude = Building.BuildingLongitude,
                BuildingLatitude = Building.BuildingLatitude
            };

            return View(model);
        }

        // POST: Building/Edit/5
        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Edit(BuildingVM model)
        {
            if (ModelState.IsValid)
            {
                // The row is re-read by the posted BuildingID, so the ID carried by the form is
                // what ties the edit to a record. If no row matches or validation fails, the form
                // is shown again with the posted values.
                var build = db.Buildings.Where(x => x.BuildingID == model.BuildingID).FirstOrDefault();
                if (build != null)
                {
                    build.BuildingnName = model.BuildingnName;
                    build.Address = model.Address;
                    build.IsActive = model.IsActive;
                    build.BuildingLatitude = model.BuildingLatitude;
                    build.BuildingLongitude = model.BuildingLongitude;
                    build.ModifiedBy = "";
                    build.ModifiedDate = DateTime.Now;

                    db.SaveChanges();

                    return RedirectToAction("Index");
                }
            }

            return View(model);
        }

    }
}
