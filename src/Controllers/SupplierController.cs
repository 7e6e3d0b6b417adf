/*
 * Shows the supplier list and adds new suppliers. Index projects every Supplier row into a
 * SupplierVM and hands the list to the view through ViewBag instead of as the view model. The GET
 * Create shows an empty form. The POST Create turns a valid SupplierVM into a Supplier, stamps who
 * created it and when, saves it, and then redirects to Index so the new row shows up in the list.
 */
using GASDatabase.Database;
using DalvaLio.Models;
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace DalvaLio.Controllers
{
    public class SupplierController : Controller
    {
        // GET: Supplier
        private FSDEntities db = new FSDEntities();

        public ActionResult Index()
        {
            // Nothing is read from the database here; the query runs only when ToList is called
            // below.
            var Supplierlist = db.Suppliers.Select(ma => new SupplierVM
            {
                SupplierID = ma.SupplierID,
                SupplierName = ma.SupplierName,
                PhoneNumber = ma.PhoneNumber,
                ContactPerson = ma.ContactPerson,
                Address = ma.Address,
                Email = ma.Email
            });
            // This is where the query runs. The view reads ViewBag.Supplierlist, because View()
            // below passes no model.
            ViewBag.Supplierlist = Supplierlist.ToList();
            return View();
        }

        /// <summary>
        /// This method is Used to Load View Page For create Supplier
        /// </summary>
        [HttpGet]
        public ActionResult Create()
        {
            return View();
        }

        //<summary>
        //This Method is used to Create New Supplier
        //</summary>
        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Create(SupplierVM model)
        {
            try
            {
                // If validation fails, the form is shown again without the posted model, so the
                // view depends on what it reads from ModelState.
                if (ModelState.IsValid)
                {
                    Supplier supplier = new Supplier
                    {
                        SupplierName = model.SupplierName,
                        PhoneNumber = model.PhoneNumber,
                        Email = model.Email,
                        ContactPerson = model.ContactPerson,
                        Address = model.Address,
                        CreatedBy = CommonMethods.CurrentUserID.ToString(),
                        CreatedDate = DateTime.Now
                    };
                    db.Suppliers.Add(supplier);
                    db.SaveChanges();
                    // Redirecting after the save means a browser refresh reloads the list instead
                    // of posting the form again.
                    return RedirectToAction("Index");
                }
                else
                {
                    return View();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

    }
}
