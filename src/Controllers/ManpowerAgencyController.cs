/*
 * Lists manpower agencies and creates new ones through one FSDEntities context per controller
 * instance, converting between ManpowerAgency and ManpowerAgencyVM. Index projects the agencies
 * into view models and passes them to the view in ViewBag.MPAgencylist. The create POST validates
 * the model, inserts the entity, queues a success notification and redirects to Index.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using DalvaLio.Extensions;
using DalvaLio.Models;
using GASDatabase.Database;

namespace DalvaLio.Controllers
{
    public class ManpowerAgencyController : Controller
    {
        FSDEntities db = new FSDEntities();
        // GET: ManpowerAgency
        public ActionResult Index()
        {
            // The listing leaves out AltrPhoneNumber and LandNumber, which Create still stores.
            var mpAgencies = db.ManpowerAgencies.Select(ma => new ManpowerAgencyVM
            {
                AgencyID = ma.AgencyID,
                AgencyName = ma.AgencyName,
                PhoneNumber = ma.PhoneNumber,
                Email = ma.Email,
                Website = ma.Website,
                Local = ma.Local,
                ContactPerson = ma.ContactPerson,
                Address = ma.Address,
            });

            ViewBag.MPAgencylist = mpAgencies.ToList();
            return View();
        }


        [HttpGet]
        public ActionResult Create()
        {
            return View();
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Create(ManpowerAgencyVM model)
        {
            try
            {
                if (ModelState.IsValid)
                {
                    // CreatedBy holds the current user ID as text, and CreatedOn holds the
                    // server's local time.
                    ManpowerAgency manpowerAgencyobj = new ManpowerAgency
                    {
                        AgencyName = model.AgencyName,
                        PhoneNumber = model.PhoneNumber,
                        AltrPhoneNumber = model.AltrPhoneNumber,
                        LandNumber = model.LandNumber,
                        Email = model.Email,
                        Website = model.Website,
                        ContactPerson = model.ContactPerson,
                        Local = model.Local,
                        Address = model.Address,
                        CreatedBy = CommonMethods.CurrentUserID.ToString(),
                        CreatedOn = DateTime.Now
                    };
                    db.ManpowerAgencies.Add(manpowerAgencyobj);
                    db.SaveChanges();


                    // The notification is added only after SaveChanges has returned, just before
                    // the redirect.
                    this.AddNotification("Inserted", NotificationType.SUCCESS);
                    return RedirectToAction("Index");
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            // On invalid input the form is shown again without passing the posted model back.
            return View();
        }
    }
}
