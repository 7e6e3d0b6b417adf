/*
 * Lists, adds and edits rooms through an entity context that lives as long as the controller
 * instance. Index projects the rooms into view models and hands them to the view through ViewBag.
 * Create and Edit each pair a GET that renders a form with a POST. The POST checks the
 * anti-forgery token and model state, writes through the context, then redirects to Index. Edit's
 * POST re-reads the row by key, so only the number and active flag change.
 */
using DalvaLio.Models;
using GASDatabase.Database;
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace DalvaLio.Controllers
{
    public class RoomController : Controller
    {
        /// <summary>
        /// Shared by every action on this instance; entities it loads stay tracked, so SaveChanges
        /// commits edits made to them.
        /// </summary>
        private FSDEntities db=new FSDEntities();
        #region Index
        public ActionResult Index()
        {
            // The projection runs inside the database query, so only these three columns are read;
            // ToList executes it.
            var query = db.Rooms.Select(room => new RoomVM()
            {
                RoomID = room.RoomID,
                RoomNumber = room.RoomNumber,
                IsActive = room.IsActive
            });

            ViewBag.Roomlist = query.ToList();

            return View();
        }
        #endregion Index

        #region Create
        [HttpGet]
        public ActionResult Create()
        {
            return View();
        }
        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Create(RoomVM model)
        {
            try
            {
                if (ModelState.IsValid)
                {
                    // Audit fields are set on the server: the creator is the current user ID as
                    // text and the date is local server time.
                    Room room = new Room()
                    {
                        RoomNumber = model.RoomNumber,
                        IsActive = model.IsActive,
                        CreatedBy = CommonMethods.CurrentUserID.ToString(),
                        CreatedDate = DateTime.Now
                    };

                    db.Rooms.Add(room);
                    db.SaveChanges();
                    return RedirectToAction("Index");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            // Reached only when validation fails; the form is rendered again without the posted
            // values.
            return View();
        }
        #endregion Create

        #region Edit
        public ActionResult Edit(int? RoomID)
        {
            // Looks up by primary key; no match returns 404 instead of an empty form.
            Room room = db.Rooms.Find(RoomID);
            if (room == null)
                return HttpNotFound();
            RoomVM model = new RoomVM
            {
                RoomID = room.RoomID,
                RoomNumber = room.RoomNumber,
                IsActive = room.IsActive
            };
            return View(model);
        }
        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Edit(RoomVM model)
        {
            if (ModelState.IsValid)
            {
                // Loads a tracked row so SaveChanges updates it in place; an unknown RoomID skips
                // the update and redisplays the form.
                var modelObj = db.Rooms.Where(x => x.RoomID == model.RoomID)
                    .FirstOrDefault();

                if (modelObj != null)
                {
                    modelObj.RoomNumber = model.RoomNumber;
                    modelObj.IsActive = model.IsActive;
                    modelObj.ModifiedBy =""; 
                    modelObj.ModifiedDate = DateTime.Now;
                    db.SaveChanges();
                    return RedirectToAction("Index");
                }

            }
            return View(model);
        }
        #endregion Edit

    }
}
