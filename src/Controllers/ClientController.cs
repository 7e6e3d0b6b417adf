/*
 * Lists, creates and edits Client records through ClientViewModel. Each row has two identifiers:
 * ID is the primary key used by Find and by the Edit lookup, while ClientID is an ordinary
 * editable field that Create and Edit copy from the form. Index loads every client into ViewBag,
 * and the Create and Edit posts save, stamp audit fields and redirect there.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using DalvaLio.Models;
using GASDatabase.Database;


namespace DalvaLio.Controllers
{
    public class ClientController : Controller
    {
        FSDEntities db = new FSDEntities();
        // GET: Client
        public ActionResult Index()
        {
            // Fax is left out of the listing projection, and the query runs only at ToList.
            var Clientlist = db.Clients.Select(ma => new ClientViewModel
            {
                
                ID = ma.ID,
                ClientID = ma.ClientID,
                ClientName = ma.ClientName,
                PhoneNumber = ma.PhoneNumber,
                Email = ma.Email,
                Address = ma.Address,
                IsActive = (bool)ma.IsActive

            });
            ViewBag.Clientlist = Clientlist.ToList();
            return View();
        }


        [HttpGet]
        public ActionResult Create()
        {
            return View();
        }


        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Create(ClientViewModel model)
        {
            try
            {
                if (ModelState.IsValid)
                {
                    // Fax is stored on create, and CreatedBy is the current user ID converted to
                    // text.
                    var client = new Client
                    {
                        ClientID = model.ClientID,
                        ClientName = model.ClientName,
                        PhoneNumber = model.PhoneNumber,
                        Fax = model.Fax,
                        Email = model.Email,
                        Address = model.Address,
                        IsActive = model.IsActive,
                        CreatedBy = CommonMethods.CurrentUserID.ToString(),
                        CreatedDate = DateTime.Now

                    };
                    db.Clients.Add(client);
                    db.SaveChanges();

                    return RedirectToAction("Index");
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }



            // This point is reached only when validation fails, and no model is passed back to the
            // view.
            return View();
        }

        // GET: Client/Edit/5
        public ActionResult Edit(int? ID)
        {
            // Find looks up the primary key ID, not ClientID.
            var client = db.Clients.Find(ID);
            var model = new ClientViewModel
            {
                ID = client.ID,
                ClientID = client.ClientID,
                ClientName = client.ClientName,
                PhoneNumber = client.PhoneNumber,
              
                Email = client.Email,
                Address = client.Address,
                IsActive = (bool)client.IsActive
            };

            return View(model);
        }

        // POST: Client/Edit/5
        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Edit(ClientViewModel model)
        {
            if (ModelState.IsValid)
            {
                // The row is matched on the posted ID, so changing ClientID in the form edits that
                // value rather than selecting another client. If no row matches, the form is
                // redisplayed with the posted values.
                var client = db.Clients.Where(x => x.ID == model.ID).FirstOrDefault();
                if (client != null)
                {
                    client.ClientID = model.ClientID;
                    client.ClientName = model.ClientName;
                    client.PhoneNumber = model.PhoneNumber;
                    client.Email = model.Email;
                    client.Address = model.Address;
                    client.IsActive = model.IsActive;
                    client.ModifiedBy = "";
                    client.ModifiedDate = DateTime.Now;

                    db.SaveChanges();

                    return RedirectToAction("Index");
                }
            }

            return View(model);
        }

    }
}
