/*
 * Lists equipment suppliers and adds new ones. Index projects every supplier row into a view model
 * and hands the list to the view through ViewBag. The GET Create shows an empty form. The POST
 * Create turns a valid form into a new supplier row, saves it, and sends the user back to Index.
 */
using DalvaLio.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using GASDatabase.Database;
namespace DalvaLio.Controllers
{
    public class EquipmentSupplierController : Controller
    {
        /// <summary>
        /// One data context per controller instance, shared by both actions of the request that
        /// created it.
        /// </summary>
        FSDEntities db = new FSDEntities();


        // GET: EquipmentSupplier
        /// <summary>
        /// This is to Get the Supplier List
        /// </summary>
        /// <returns></returns>
        #region Equipment Supplier

        public ActionResult Index()
        {


            // No filter is applied, so every supplier row is read; the query itself runs only when
            // ToList is called below.
            var query = db.Equipment_Supplier;
            // Binding the required Values to the model to show in Index View

            var Supplierlist = (from ma in query
                                select new EquipmentSupplierVM()
                                {
                                    EquipSupplierID = ma.EquipSupplierID,
                                    EquipSupplierName = ma.EquipSupplierName,
                                    PhoneNumber = ma.PhoneNumber,
                                    ContactPerson = ma.ContactPerson,
                                    Address = ma.Address,
                                    Email = ma.Email

                                });

            // The view reads this list from ViewBag rather than from a model.
            ViewBag.Supplierlist = Supplierlist.ToList();

            return View();
        }
        /// <summary>
        /// Adding NEW Equipment SUPPLIER to the system
        /// </summary>
        /// <returns></returns>

        [HttpGet]
        public ActionResult Create()
        {
            return View();
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Create(EquipmentSupplierVM model)
        {
            try
            {
                if (ModelState.IsValid)
                {
                    // CreatedBy is stored as the text form of the current user ID, and CreatedDate
                    // is the server's local time.
                    Equipment_Supplier es = new Equipment_Supplier()
                    {
                        EquipSupplierName= model.EquipSupplierName,
                        PhoneNumber = model.PhoneNumber,
                        Email = model.Email,
                        ContactPerson = model.ContactPerson,
                        Address = model.Address,

                        CreatedBy = CommonMethods.CurrentUserID.ToString(),
                        CreatedDate = DateTime.Now
                    };

                    db.Equipment_Supplier.Add(es);
                    // The row is written before the redirect so that Index lists the new supplier.
                    db.SaveChanges();
                    return RedirectToAction("Index");
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            // Reached only when ModelState is invalid; the form view is returned without passing
            // the posted model to it.
            return View();
        }

        #endregion EquipmentSupplier
    }
}
