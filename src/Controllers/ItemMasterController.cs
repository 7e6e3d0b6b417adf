/*
 * Manages item master records. Index lists every item's ID and name, Create and Edit save ItemName
 * together with the current user and time, and Delete removes an item by ID. Each successful write
 * redirects back to Index. All actions use the one FSDEntities context held by the controller
 * instance.
 */
using DalvaLio.Filters;
using DalvaLio.Models;
using GASDatabase.Database;
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace DalvaLio.Controllers
{
    public class ItemMasterController : Controller
    {
        FSDEntities db = new FSDEntities();

        // GET: ItemMaster
        public ActionResult Index()
        { 
            // The projection runs in the database, so only the ID and name columns are loaded.
            var result = db.ItemMasters.Select(item => new ItemMasterVM
            {
                ItemID = item.ItemID,
                ItemName = item.ItemName,
            });

            ViewBag.ItemMasterlist = result.ToList();
            return View();
        }
       

        [HttpGet]
        public ActionResult Create()
        {           
            return View();
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Create(ItemMasterVM model)
        {
            try
            {
                if (ModelState.IsValid)
                {
                    // Only the name and the creation audit fields are set here.
                    ItemMaster it = new ItemMaster()
                    {
                        ItemName = model.ItemName,
                        CreatedBy = CommonMethods.CurrentUserID.ToString(),
                        CreatedOn = DateTime.Now,
                    };
                    db.ItemMasters.Add(it);
                    db.SaveChanges();

                    return RedirectToAction("Index");
                }
            }
            catch (Exception ex)
            {

                throw ex;
            }
            // Reached when validation fails; the posted values stay in ModelState, so the form
            // redisplays them.
            return View();
        }

        public ActionResult Edit(Nullable<int> ItemID)
        {
            // An ID with no item gives a 404 instead of an empty form.
            var dataitemmaster = db.ItemMasters.Find(ItemID);
            if (dataitemmaster == null)
                return HttpNotFound();
            var datavm = new ItemMasterVM()
            {
                ItemName = dataitemmaster.ItemName,
                ItemID = dataitemmaster.ItemID,
            };

            return View(datavm);
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Edit(ItemMasterVM model)
        {
            if (ModelState.IsValid)
            {
                // If the item no longer exists, control falls through and the form is shown again
                // with the posted values.
                var exist = db.ItemMasters.Where(x => x.ItemID == model.ItemID).FirstOrDefault();
                if (exist != null)
                {
                    exist.ItemName = model.ItemName;
                    exist.ModifiedBy = DalvaLio.Models.CommonMethods.CurrentUserID.ToString();
                    exist.ModifiedDate = DateTime.Now;

                    db.SaveChanges();

                    return RedirectToAction("Index");
                }
            }
            return View(model);
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Delete(int ItemID)
        {
            // An unknown ID is ignored, and the action still redirects to Index.
            var delete = db.ItemMasters.Where(x => x.ItemID == ItemID).FirstOrDefault();
            if (delete != null)
            {
                // Marking the entry Deleted makes the following SaveChanges remove the row.
                db.Entry(delete).State = System.Data.Entity.EntityState.Deleted;
                db.SaveChanges();
            }

            return RedirectToAction("Index");

        }
    }
}
