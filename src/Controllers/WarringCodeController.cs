/*
 * Lists, creates and edits warning-code records in the WarringCodes table. Index projects each
 * code into WarringLetterVM for the list view. Create stores the type and active flag with creator
 * and time. Edit loads a code by its WarringCode1 value, shows it, and on post updates type,
 * active flag and modifier fields.
 */
using DalvaLio.Models;
using GASDatabase.Database;
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace DalvaLio.Controllers
{
    public class WarringCodeController : Controller
    {
        /// <summary>
        /// Context shared by this controller's actions.
        /// </summary>
        private FSDEntities db = new FSDEntities();
        
        public ActionResult Index()
        {
            // The query is deferred and runs only at ToList below.
            var warringCode = db.WarringCodes.Select(w => new WarringLetterVM { WarringCode = w.WarringCode1,
                WarringCodeType = w.WarringCodeType, IsActive = w.IsActive.Value });

            ViewBag.WarringCodelist = warringCode.ToList();
            return View();
        }

        [HttpGet]
        public ActionResult Create()
        {
            return View();
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Create(WarringLetterVM model)
        {
            try
            {
                if (ModelState.IsValid)
                {
                    // Only type and active flag come from the form; the model's WarringCode value
                    // is not copied to the new record.
                    WarringCode code = new WarringCode
                    {
                        WarringCodeType = model.WarringCodeType,
                        IsActive = model.IsActive,
                        CreatedBy = CommonMethods.CurrentUserID,
                        CreatedDate = DateTime.Now
                    };
                    db.WarringCodes.Add(code);
                    db.SaveChanges();
                    return RedirectToAction("Index");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            // An invalid model redisplays the form without passing the model back, so entered
            // values are not shown again.
            return View();
        }

        public ActionResult Edit(int? WarringCode)
        {
            var code = db.WarringCodes.Find(WarringCode);
            // An id that matches no record returns 404.
            if (code == null)
                return HttpNotFound();
            var model = new WarringLetterVM
            {
                WarringCode = code.WarringCode1,
                WarringCodeType = code.WarringCodeType,
                IsActive = code.IsActive.Value
            };
            return View(model);
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Edit(WarringLetterVM model)
        {
            if (ModelState.IsValid)
            {
                // The record is located again from the posted code; if none matches, the form is
                // shown again with the posted values.
                WarringCode code = db.WarringCodes.Where(x => x.WarringCode1 == model.WarringCode).FirstOrDefault();
                if (code != null)
                {
                    code.WarringCodeType = model.WarringCodeType;
                    code.IsActive = model.IsActive;
                    code.ModifiedBy = CommonMethods.CurrentUserID;
                    code.ModifiedDate = DateTime.Now;
                    db.SaveChanges();
                    return RedirectToAction("Index");
                }
            }
            return View(model);
        }
      
    }
}
