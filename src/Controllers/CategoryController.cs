/*
 * Lists, creates and edits Category records through CategoryViewModel with hand-written field
 * copies. Index puts the whole category list in ViewBag. Create and Edit save with audit fields
 * and redirect back to Index, or redisplay the form when validation fails.
 */
using DalvaLio.Models;
using GASDatabase.Database;
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace DalvaLio.Controllers
{
    public class CategoryController : Controller
    {

        FSDEntities db = new FSDEntities();
        // GET: Category
        public ActionResult Index()
        {
            // IsActive is cast to bool inside the projection, and the query runs only when ToList
            // is called below.
            var Categorylist = db.Categories.Select(catg => new CategoryViewModel
            {

                CategoryID = catg.CategoryID,
                CategoryName = catg.CategoryName,
                IsActive = (bool)catg.IsActive

            });
            ViewBag.Categorylist = Categorylist.ToList();
            return View();
        }

        [HttpGet]
        public ActionResult Create()
        {          

            return View();

        }


        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Create(CategoryViewModel model)
        {
            try
            {
                // Only CategoryName and IsActive come from the form, and CreatedBy holds the
                // current user ID as text.
                if (ModelState.IsValid)
                {
                    var create = new Category
                    {
                       
                        CategoryName = model.CategoryName,
                        IsActive = model.IsActive,
                        CreatedBy = CommonMethods.CurrentUserID.ToString(),
                        CreatedDate = DateTime.Now

                    };
                    db.Categories.Add(create);
                    db.SaveChanges();

                    return RedirectToAction("Index");
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }



            // This point is reached only when validation fails, and the view gets no model.
            return View();
        }

        // GET: Category/Edit/5
        public ActionResult Edit(int?CategoryID)
        {
            // A key that matches no category yields a 404 instead of an empty form.
            var catg = db.Categories.Find(CategoryID);
            if (catg == null)
                return HttpNotFound();
            var model = new CategoryViewModel
            {
                CategoryID = catg.CategoryID,
                CategoryName = catg.CategoryName,
                IsActive = (bool)catg.IsActive
                
            };

            return View(model);
        }

        // POST: Category/Edit/5
        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Edit(CategoryViewModel model)
        {
            if (ModelState.IsValid)
            {
                // The posted CategoryID picks the row, and a missing row or invalid input sends
                // the posted values back to the form.
                var catg = db.Categories.Where(x => x.CategoryID == model.CategoryID).FirstOrDefault();
                if (catg != null)
                {
                    catg.CategoryName = model.CategoryName;
                    catg.IsActive = model.IsActive;
                    catg.ModifiedBy = "";
                    catg.ModifiedDate = DateTime.Now;

                    db.SaveChanges();

                    return RedirectToAction("Index");
                }
            }

            return View(model);
        }
    }
}
