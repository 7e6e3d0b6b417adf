/*
 * Lists warning letters and records new ones against an employee and a warning code. Index reads
 * the VW_WarriingLetterData view into WarringLetterVM items for the view. Create fills employee
 * and warning-code dropdowns; the POST saves a letter as Pending with creator and time, or refills
 * the dropdowns and redisplays the form when the model is invalid.
 */
using DalvaLio.Models;
using GASDatabase.Database;
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace DalvaLio.Controllers
{
    public class WarringLetterController : Controller
    {
        private FSDEntities db = new FSDEntities();

        public ActionResult Index()
        {
            var WarringLetter = db.VW_WarriingLetterData.Select(w => new WarringLetterVM
            {
                WarringID = w.WarringID,
                WarringCode = w.WarringCode,
                WarringCodeType = w.WarringCodeType,
                WarringDates=w.WarringDate,
                FullName = w.FullName,
                Status = w.Status,
                Reason = w.Reason,
                EmployeeNumber = w.EmployeeNumber


            }).ToList();


            ViewBag.WarringLetter = WarringLetter;
            return View();
        }

        public ActionResult Create()
        {
            // Dropdown sources travel in ViewBag, which lasts one request, so the POST path fills
            // them again before redisplaying.
            ViewBag.EmployeeID = CommonMethods.GetEmployeesListDDL();
            ViewBag.WarringCode = CommonMethods.GetWarringCodeListDDL();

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
                    // Every new letter starts with status Pending, stored as its number 1.
                    WarringLetter warring = new WarringLetter
                    {

                        WarringCode = model.WarringCode,
                        EmployeeID = model.EmployeeID,
                        WarringDate = model.WarringDate,
                        Reason = model.Reason,
                        Status = (int)Status.Pending,
                        CreatedBy = CommonMethods.CurrentUserID,
                        CreatedDate = DateTime.Now
                    };

                    db.WarringLetters.Add(warring);
                    db.SaveChanges();

                    return RedirectToAction("Index");
                }

            }
            catch (Exception)
            {
                // A bare throw rethrows with the original stack trace kept.
                throw;
            }
            ViewBag.EmployeeID = CommonMethods.GetEmployeesListDDL();
            ViewBag.WarringCode = CommonMethods.GetWarringCodeListDDL();
            return View(model);
        }
    }
}
