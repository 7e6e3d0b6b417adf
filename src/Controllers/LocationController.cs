/*
 * Lists, creates, edits and deletes Location rows through one FSDEntities context per controller
 * instance, mapping between the Location entity and LocationVM in both directions. Index projects
 * the rows into view models and hands them to the view through ViewBag. The POST actions require
 * an anti-forgery token, write through the shared context, and redirect to Index once SaveChanges
 * succeeds.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using DalvaLio.Models;
using GASDatabase.Database;

namespace DalvaLio.Controllers
{
    public class LocationController : Controller
    {
        /// <summary>
        /// Every action in this controller reads and saves through this one context, so SaveChanges
        /// commits whatever it is tracking at that moment.
        /// </summary>
        FSDEntities db = new FSDEntities();
        // GET: Location
        public ActionResult Index()
        {
            // The Select becomes part of the database query, so only the mapped columns are read,
            // and nothing runs until ToList below.
            var locations = db.Locations.Select(loc => new LocationVM
            {
                LocationID = loc.LocationID,
                LocationName = loc.LocationName,
                Latitude = loc.Latitude,
                Longitude = loc.Longitude,
                IsActive = loc.IsActive,
            });

            // The view gets no model and must read the list under exactly this ViewBag key.
            ViewBag.Locationlist = locations.ToList();
            return View();
        }

        [HttpGet]
        public ActionResult Create()
        {
            return View();
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Create(LocationVM model)
        {
            try
            {
                // When validation fails nothing is saved, and View() is returned without the
                // posted model.
                if (ModelState.IsValid)
                {
                    //Convert View Model to model class
                    Location obj = new Location
                    {
                        LocationName = model.LocationName,
                        IsActive = model.IsActive,
                        Latitude = model.Latitude,
                        Longitude = model.Longitude,
                        CreatedBy = CommonMethods.CurrentUserID.ToString(),
                        CreatedDate = DateTime.Now
                    };
                    // CreatedBy stores the current user ID as text, and CreatedDate stores the
                    // server's local time.
                    db.Locations.Add(obj);
                    db.SaveChanges();
                    return RedirectToAction("Index");
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return View();
        }

        public ActionResult Edit(int? LocationID)
        {
            // An ID that matches no row gets HTTP 404 instead of the form.
            Location obj = db.Locations.Find(LocationID);
            if (obj == null)
                return HttpNotFound();
            // The audit fields are not copied into the view model.
            LocationVM model = new LocationVM
            {
                LocationID = obj.LocationID,
                LocationName = obj.LocationName,
                IsActive = obj.IsActive,
                Latitude = obj.Latitude,
                Longitude = obj.Longitude
            };
            return View(model);
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Edit(LocationVM model)
        {
            if (ModelState.IsValid)
            {
                // The posted LocationID decides which row is updated; if it matches nothing, the
                // form is shown again with no error added.
                var obj = db.Locations.Where(x => x.LocationID == model.LocationID).FirstOrDefault();
                if (obj != null)
                {
                    obj.LocationName = model.LocationName;
                    obj.IsActive = model.IsActive;
                    obj.Latitude = model.Latitude;
                    obj.Longitude = model.Longitude;                    
                    obj.ModifiedBy = "";
                    obj.ModifiedDate = DateTime.Now;
                    // Change tracking saves only the properties assigned above, so CreatedBy and
                    // CreatedDate keep their stored values.
                    db.SaveChanges();
                    return RedirectToAction("Index");
                }
            }
            return View(model);
        }


        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Delete(int LocationID)
        {
            // A missing ID skips the delete and still redirects, so posting the same ID a second
            // time just returns to Index.
            var obj = db.Locations.Where(x => x.LocationID == LocationID).FirstOrDefault();

            if (obj != null)
            {
                db.Entry(obj).State = System.Data.Entity.EntityState.Deleted;
                db.SaveChanges();
            }

            return RedirectToAction("Index");

        }
    }
}
