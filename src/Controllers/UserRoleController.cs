/*
 * Lists, creates and edits user role records through one context instance held per controller
 * object. Each action reads or writes the UserRoles set, then either renders a view or redirects
 * to Index. The list page gets its rows through ViewBag, while Create and Edit exchange a
 * UserViewModel with their views. New rows record the current user and local time, and edits
 * record the local time.
 */
using DalvaLio.Models;
using GASDatabase.Database;
using System;
using System.Data.Entity.Validation;
using System.Linq;
using System.Web.Mvc;

namespace DalvaLio.Controllers
{
    public class UserRoleController : Controller
    {

        /// <summary>
        /// A new controller, and so a new context, is built for each request; Edit changes entities
        /// this context tracks, so SaveChanges writes only the changed properties.
        /// </summary>
        FSDEntities db = new FSDEntities();
       

        public ActionResult Index()
        {
            // Get data from database.
            var Userrolelist = db.UserRoles.Select(u => new UserViewModel() {UserRoleID = u.UserRoleID, UserRoleName = u.UserRoleName,IsActive = u.IsActive.Value}).ToList();
            // ToList runs the projection as one query here, so the view receives a finished list
            // rather than a live query.
            ViewBag.Userrolelist = Userrolelist;
            return View();
        }
        
        //
        // GET: /UserRole/Create
        [HttpGet]
        public ActionResult Create()
        {

            return View();
        }

        //
        // POST: /UserRole/Create
        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Create(UserViewModel model)
        {
            try
            {
                    // UserRoleID is not set here; CreatedBy stores the current user ID as text.
                    UserRole userrole = new UserRole()
                    {
                       
                        UserRoleName = model.UserRoleName,
                        IsActive = model.IsActive,
                        CreatedBy = CommonMethods.CurrentUserID.ToString(),
                        CreatedDate = DateTime.Now
                        
                    };
                    // Add user role data
                    db.UserRoles.Add(userrole);
                    db.SaveChanges();
                    // Redirecting after the save means a browser refresh on the list page repeats
                    // a GET, not the insert.
                    return RedirectToAction("Index");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        //
        // GET: /UserRole/Edit/5
        public ActionResult Edit(int? UserRoleID)
        {
            // Find checks the context's tracked entities before querying the database by key.
            var userroleInfo = db.UserRoles.Find(UserRoleID);
            UserViewModel model = new UserViewModel()
            {
               UserRoleID = userroleInfo.UserRoleID,
               UserRoleName = userroleInfo.UserRoleName,
               IsActive = userroleInfo.IsActive.Value
            };
            return View(model);
        }

        //
        // POST: /UserRole/Edit
        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Edit(UserViewModel model)
        {
            // Both an invalid model and an ID that matches no role fall through to redisplay the
            // form with the posted values.
            if (ModelState.IsValid)
            {
                // Get user role information by ID
                var Userroles = db.UserRoles.Where(x => x.UserRoleID == model.UserRoleID).FirstOrDefault();

                if (Userroles != null)
                {
                    // Edit data
                    Userroles.UserRoleName = model.UserRoleName;
                    Userroles.IsActive = model.IsActive;
                    Userroles.ModifiedBy = "";
                    Userroles.ModifiedDate = DateTime.Now;
                    // send edited data to DBContext
                    db.SaveChanges();
                    return RedirectToAction("Index");
                }
            }
            return View(model);
        }
    }
}
