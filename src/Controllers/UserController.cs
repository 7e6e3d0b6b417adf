/*
 * Manages user accounts and sign-in for the web app through one Entity Framework context that
 * every action shares for the life of the controller. Login checks the encrypted password and then
 * fills session keys and the CommonMethods current-user values. Create, ChangePassword and
 * ForgotPassword rely on those values, and Logout clears the session. New and changed passwords go
 * through AESCryptography.Encrypt before they are stored or compared, so matching is done on
 * ciphertext. The listing actions hand their rows to views through ViewBag, and the lookup actions
 * return JSON.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using DalvaLio.Extensions;
using DalvaLio.Models;
using GASDatabase.Database;
using System.Text.RegularExpressions;
using System.Data.SqlClient;

namespace DalvaLio.Controllers
{
    public class UserController : Controller
    {
        /// <summary>
        /// One context per controller instance, released in Dispose, so entities loaded by one
        /// action are not reused by another request.
        /// </summary>
        FSDEntities db = new FSDEntities();
        /// <summary>
        /// Builds the empty form model for Create, with both dropdown sources filled and the
        /// selected employee and role IDs set to 0.
        /// </summary>
        public UserViewModel Model()
        {
            UserViewModel model = new UserViewModel
            {
                EmployeeListGroupDDL = CommonMethods.GetEmployeesListDDL(),
                EmployeeID = 0,
                UserroleListGroupDDL = CommonMethods.GetUserRolesListDDL(),
                UserRoleID = 0,
            };

            return model;
        }

        // GET: User
        public ActionResult Index()
        {
            // Each row of the users view becomes a UserViewModel, and the list goes to
            // ViewBag.UserList while the view itself gets no model.
            var data = from e in db.VW_UsersInformation
                       select new UserViewModel
                       {
                           EmployeeID = e.EmployeeID,
                           FullName = e.FullName,
                           UserRoleName = e.UserRoleName,
                           IsActive = e.IsActive,
                           EmployeeNumber = e.EmployeeNumber,
                       };
            ViewBag.UserList = data.ToList();
            return View();
        }


        public ActionResult Create()
        {
            try
            {
                return View(Model());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Create(UserViewModel model)
        {
            try
            {
                // The plain password from the form is encrypted before it goes into the entity,
                // and CreatedBy records the current user ID as text.
                var newUser = new User
                {
                    EmployeeID = model.EmployeeID,
                    UserRoleID = model.UserRoleID,
                    UserName = model.UserName,
                    Password = AESCryptography.Encrypt(model.Password),
                    IsActive = model.IsActive,
                    CreatedBy = CommonMethods.CurrentUserID.ToString(),
                    CreatedDate = DateTime.Now

                };
                // SaveChanges runs the insert; only on success does the redirect to Index happen,
                // and any exception is rethrown.
                db.Users.Add(newUser);
                db.SaveChanges();
                return RedirectToAction("Index");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        public ActionResult UserDetails()
        {
            // Inner joins drop any user whose EmployeeID or UserRoleID has no matching employee or
            // role row, so such users do not appear in the list.
            var userDetails = (from emp in db.Employees
                         join u in db.Users on emp.EmployeeID equals u.EmployeeID
                         join role in db.UserRoles on u.UserRoleID equals role.UserRoleID
                         select new UserViewModel
                         {
                             UserID = u.UserID,
                             EmployeeID = u.EmployeeID,
                             EmployeeNumber = emp.EmployeeNumber,
                             EmployeeName = emp.FullName,
                             UserRoleName = role.UserRoleName,
                             IsActive = u.IsActive,


                         }).ToList();



            ViewBag.UserDetails = userDetails;
            return View();
        }


        public ActionResult GetCategory(int EmployeeID)
        {
            // Returns the category names for one employee as a JSON array, which is empty when the
            // employee is unknown or has no matching category; AllowGet lets a plain GET request
            // read it.
            var data = from e in db.Employees
                       join c in db.Categories on e.CategoryID equals c.CategoryID
                       where e.EmployeeID == EmployeeID
                       select new CategoryViewModel
                       {
                           CategoryName = c.CategoryName
                       };
            return Json(data.ToList(),JsonRequestBehavior.AllowGet);
        }


        // GET: User/Edit
        public ActionResult Edit()
        {
            return View();
        }

        [AllowAnonymous]
        public ActionResult Login()
        {
            return View();
        }

        [HttpPost]
        [AllowAnonymous]
        public ActionResult Login(UserViewModel model)
        {
            // Stored passwords are ciphertext, so the typed password is encrypted the same way and
            // compared as strings in the query below; inactive users never match.
            string password = AESCryptography.Encrypt(model.Password);
            // An empty password signs no one in (change and forgot password store an empty one as NULL).
            var user = string.IsNullOrEmpty(model.Password) ? null : db.Users.Where(u => u.UserName == model.UserName && u.Password == password && u.IsActive).FirstOrDefault();
            if (user == null)
            {
                ViewBag.Error = "Invalid user name or password";
                return View();
            }
            // The employee and role lookups may return null, so the session values fall back: with
            // no role, UserRole is null, and with no employee, EmployeeName shows the user name
            // instead.
            var employee = db.Employees.Find(user.EmployeeID);
            var role = db.UserRoles.Find(user.UserRoleID);
            Session["UserID"] = user.UserID;
            Session["UserRoleID"] = user.UserRoleID;
            Session["UserRole"] = role == null ? null : role.UserRoleName;
            Session["EmployeeName"] = employee == null ? user.UserName : employee.FullName;
            Session["EmployeeID"] = user.EmployeeID;
            // Other actions read CurrentUserID (ChangePassword, and Create for CreatedBy), so it
            // must be set here at sign-in.
            CommonMethods.CurrentUserID = user.UserID;
            CommonMethods.CurrentEmployeeNumber = employee == null ? null : employee.EmployeeNumber;
            return RedirectToAction("Index", "Home");
        }

        public ActionResult ForgotPassword()
        {
            return View();
        }

        [HttpPost]
        public ActionResult ForgotPassword(ForgotViewModel model)
        {
            if (ModelState.IsValid)
            {
                // The user is matched by user name alone, and the new password replaces the stored
                // one once it has been encrypted.
                var currentUser = db.Users.Where(x=>x.UserName == model.UserName).FirstOrDefault();
                if (currentUser != null)
                {

                    currentUser.Password = AESCryptography.Encrypt(model.Password);
                    db.SaveChanges();
                    this.AddNotification("Successfully reset new password!", NotificationType.SUCCESS);
                    // On success the notification is shown after the redirect to Login, while a
                    // failed lookup re-renders the form with an error notification.
                    return RedirectToAction("Login");
                }
                else
                {
                    this.AddNotification("Please check your username to reset your password!", NotificationType.ERROR);
                    return View();
                }
               
            }
            return View();
        }
        public ActionResult Logout()
        {
            // The known keys are nulled before RemoveAll and Abandon clear and end the session.
            Session["UserID"] = null;
            Session["UserRoleID"] = null;
            Session["UserRole"] = null;
            Session["EmployeeName"] = null;
            Session["EmployeeID"] = null;
            Session.RemoveAll();
            Session.Abandon();
            // These headers tell the browser not to cache or store the response and mark it
            // already expired, so pages from the ended session are not served again from the
            // cache.
            Response.Cache.SetCacheability(HttpCacheability.NoCache);
            Response.Cache.SetExpires(DateTime.Now.AddSeconds(-1));
            Response.Cache.SetNoStore();
            Response.AppendHeader("Pragma", "no-cache");
            return RedirectToAction("Login");
        }



        public JsonResult ValidateEmail(string email)
        {
            if (!string.IsNullOrEmpty(email))
            {
                Regex r = new Regex(@"^[a-zA-Z0-9_.+-]+@(?:(?:[a-zA-Z0-9-]+\.)?[a-zA-Z]+\.)?(companymail)\.example$",
                    RegexOptions.IgnoreCase | RegexOptions.Compiled);

                bool IsMatch = r.IsMatch(email);
                if (IsMatch)
                {
                    // The result is sent as the JSON strings "true" or "false", not as booleans,
                    // and a null or empty address gives "false".
                    return Json("true", JsonRequestBehavior.AllowGet);
                }
                else
                {
                    return Json("false", JsonRequestBehavior.AllowGet);
                }
            }
            return Json("false", JsonRequestBehavior.AllowGet);
        }
        public ActionResult ChangePassword()
        {
            return View();
        }
        [HttpPost]
        public ActionResult ChangePassword(UserViewModel model)
        {
            int userid = CommonMethods.CurrentUserID;
            // The user whose ID is 1 is always refused here, before any lookup or password check.
            if( userid == 1 )
            {
                ViewBag.Error = "Not Allowed";
                return View();
            }
            else
            {

                var currentUser = db.Users.Where(c => c.UserID == CommonMethods.CurrentUserID).FirstOrDefault();
                if (currentUser != null)
                {

                    try
                    {

                        if (model != null)
                        {
                            // The old password is checked by encrypting it and comparing it with
                            // the stored ciphertext, in the same way Login does.
                            string encryptedOldPassword = AESCryptography.Encrypt(model.OldPassword);
                            if (encryptedOldPassword == currentUser.Password)
                            {
                                // A new password equal to the old one is refused before anything
                                // is written.
                                if (model.OldPassword == model.Password)
                                {
                                    ViewBag.Error = "Enter New Password";
                                    return View();
                                }
                                else
                                {
                                    string EncPassword = AESCryptography.Encrypt(model.Password);
                                    // Only UserID and Password are set, because this entity is
                                    // passed just to CommonMethods.ChangePassword and never added
                                    // to the context.
                                    User newModel = new User
                                    {
                                        UserID = CommonMethods.CurrentUserID,
                                        Password = EncPassword
                                    };

                                    int isValid = CommonMethods.ChangePassword(newModel);
                                    // A return value of 1 is treated as success; any other value
                                    // shows Invalid Password. Both messages use ViewBag.Error.
                                    if (isValid == 1)
                                    {
                                        ViewBag.Error = "Password Updated Successfully";
                                        // Clearing ModelState makes the view render empty fields
                                        // rather than the posted passwords.
                                        ModelState.Clear();
                                        return View();
                                    }
                                    else
                                    {
                                        ViewBag.Error = "Invalid Password";
                                        ModelState.Clear();
                                        return View();
                                    }


                                }

                            }

                            else
                            {
                                ViewBag.Error = "Invalid Password";
                                return View();
                            }

                        }
                    }
                    catch (Exception ex)
                    {
                            throw ex;

                    }

                }
                // Reached when there is no current user row or the posted model is null; the form
                // is shown again with no message.
                return View();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The context is disposed only on an explicit dispose, not from a finalizer path.
            if (disposing)
            {
                db.Dispose();
            }
            base.Dispose(disposing);
        }


        
    }
}
