/*
 * Maintains a menu catalogue and grants screen access to employees. The catalogue has main
 * modules, sub-modules under a main-module code, screens (name, controller and action), and the
 * screens mapped to a main module. GET actions load lists into ViewBag for their views. POST form
 * actions copy the posted model into a new entity, save it and redirect to the matching details
 * list. Ajax endpoints return dropdown items as JSON for cascading selects: role to employees, and
 * main module to sub-modules or not-yet-granted screens. All actions share one FSDEntities
 * context, which lives as long as the controller instance and is released in Dispose.
 */
using DalvaLio.Models;
using GASDatabase.Database;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace DalvaLio.Controllers
{
    public class ScreenAccessController : Controller
    {
        /// <summary>
        /// Shared by every action on this instance; entities added or loaded here stay tracked
        /// until Dispose releases the context.
        /// </summary>
        FSDEntities db = new FSDEntities();

        /// <summary>
        /// Shows the blank form for a new main module.
        /// </summary>
        public ActionResult MainMenuModule()
        {
            return View();
        }
        /// <summary>
        /// Saves the code and name as a new main module and redirects to the list on success. If
        /// model state is invalid, the same view is returned with no model passed.
        /// </summary>
        [HttpPost]
        public ActionResult MainMenuModule(MenuMainModuleMasterVM model)
        {
            try
            {
                if (ModelState.IsValid)
                {
                    MenuMainModuleMaster objcms = new MenuMainModuleMaster()
                    {
                        MainModuleCode = model.MainModuleCode,
                        MainModuleName = model.MainModuleName,
                    };
                    db.MenuMainModuleMasters.Add(objcms);
                    db.SaveChanges();

                    return RedirectToAction("MainMenuModuleDetails");
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }

            return View();
        }
        public ActionResult MainMenuModuleDetails()
        {
            // The projection runs in the database; the ToList below runs the query once, and the
            // view reads that list from ViewBag.Menulist.
            var Mainmenulist = db.MenuMainModuleMasters.Select(menu => new MenuMainModuleMasterVM
            {
                MainModuleCode = menu.MainModuleCode,
                MainModuleName = menu.MainModuleName
            });
            ViewBag.Menulist = Mainmenulist.ToList();

            return View();
        }
        public ActionResult SubMenuModule()
        {
            // Supplies the parent options for the sub-module form, so a posted sub-module carries
            // an existing MainModuleCode.
            ViewBag.MainMenuList = db.MenuMainModuleMasters.Select(pm => new MenuMainModuleMasterVM
            {
                MainModuleCode = pm.MainModuleCode,
                MainModuleName = pm.MainModuleName

            }).ToList();
            return View();
        }

        /// <summary>
        /// The posted MainModuleCode links the new sub-module to its parent; SubMenuModuleDetails
        /// joins on it and GetSubmenulist filters on it.
        /// </summary>
        [HttpPost]
        public ActionResult SubMenuModule(SubMenuModuleMaster model)
        {
            try
            {
                if (ModelState.IsValid)
                {
                    MenuModuleMaster objcms = new MenuModuleMaster()
                    {
                        MainModuleCode = model.MainModuleCode,
                        Module_Code = model.Module_Code,
                        Module_Name = model.Module_Name,
                    };
                    db.MenuModuleMasters.Add(objcms);
                    db.SaveChanges();

                    return RedirectToAction("SubMenuModuleDetails");
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }

            return View();
        }
        public ActionResult SubMenuModuleDetails()
        {
            // This is an inner join, so a sub-module whose MainModuleCode matches no main module
            // is left out. A main module appears once per sub-module: a main module with two
            // sub-modules yields two rows that both carry its name.
            var Submenulist = from menu in db.MenuMainModuleMasters
                              join sub in db.MenuModuleMasters on menu.MainModuleCode equals sub.MainModuleCode
                              select new SubMenuModuleMaster
                              {
                                  ID = sub.ID,
                                  MainModuleCode = menu.MainModuleCode,
                                  MainModuleName = menu.MainModuleName,
                                  Module_Code = sub.Module_Code,
                                  Module_Name = sub.Module_Name
                              };
            ViewBag.SubMenulist = Submenulist.ToList();
            return View();
        }


        public ActionResult MenuScreen()
        {
            return View();
        }
        [HttpPost]
        public ActionResult MenuScreen(ScreenMasterVM model)
        {
            try
            {
                if (ModelState.IsValid)
                {
                    // The type is fully qualified because inside this class the bare name
                    // MenuScreen refers to the action method.
                    GASDatabase.Database.MenuScreen objcms = new GASDatabase.Database.MenuScreen()
                    {
                        Screen_Name = model.Screen_Name,
                        ControllerName = model.ControllerName,
                        ActionName = model.ActionName,
                    };
                    db.MenuScreens.Add(objcms);
                    db.SaveChanges();

                    return RedirectToAction("MenuScreenDetails");
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }

            return View();
        }
        /// <summary>
        /// Lists every screen with its code, name, controller and action.
        /// </summary>
        public ActionResult MenuScreenDetails()
        {
            var Screenslist = db.MenuScreens.Select(menu => new ScreenMasterVM
            {
                Screen_Code = menu.Screen_Code,
                Screen_Name = menu.Screen_Name,
                ControllerName = menu.ControllerName,
                ActionName = menu.ActionName
            });

            ViewBag.Screenslist = Screenslist.ToList();
            return View();
        }


        /// <summary>
        /// Fills both dropdowns for the screen-to-module mapping page; the view posts the chosen
        /// screens to InsertScreenMaster.
        /// </summary>
        public ActionResult ScreenMaster()
        {
           
            List<MenuMainModuleMasterVM> menu = db.MenuMainModuleMasters.Select(pm => new MenuMainModuleMasterVM
            {
                MainModuleCode = pm.MainModuleCode,
                MainModuleName = pm.MainModuleName

            }).ToList();

            ViewBag.MainmenuList = menu;


            List<ScreenMasterVM> Screenlist = db.MenuScreens.Select(s => new ScreenMasterVM
            {
                Screen_Code = s.Screen_Code,
                Screen_Name = s.Screen_Name

            }).ToList();

            ViewBag.ScreenList = Screenlist;


            return View();

        }

        /// <summary>
        /// Adds one MenuScreenMaster row per posted screen under the given MainModuleCode. It saves
        /// after each item, so if the third item fails, the first two stay saved. Nothing checks
        /// for existing pairs, so posting a screen twice stores two rows. On success it returns the
        /// JSON string "Insert" to the Ajax caller.
        /// </summary>
        [HttpPost]
        public ActionResult InsertScreenMaster(List<ScreenVM> model, string MainModuleCode, string Module_Code)
        {
            try
            {
                if (ModelState.IsValid)
                {
                    foreach (ScreenVM item in model)
                    {
                        MenuScreenMaster privileges = new MenuScreenMaster
                        {
                            MainModuleCode = MainModuleCode,
                            Screen_Code = item.Screen_Code,
                        };

                        db.MenuScreenMasters.Add(privileges);
                        db.SaveChanges();

                    }
                    return Json("Insert", JsonRequestBehavior.AllowGet);
                }

                return View();
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        public ActionResult ScreenMasterDetails()
        {

            // With two inner joins, a mapping row is listed only when both its main module and its
            // screen still exist.
            var Screenmasterlist = from s in db.MenuScreenMasters
                                   join m in db.MenuMainModuleMasters on s.MainModuleCode equals m.MainModuleCode
                                   join screen in db.MenuScreens on s.Screen_Code equals screen.Screen_Code
                                   select new ScreenMasterVM
                                   {
                                       Screen_Code=screen.Screen_Code,
                                       MainModuleName = m.MainModuleName,
                                       Screen_Name = screen.Screen_Name
                                      
                                   };

            ViewBag.ScreenMasterlist = Screenmasterlist.ToList();

            return View();
        }


        [HttpGet]
        public ActionResult ScreenAccess()
        {
            // The role list drives GetEmployeelist and the main-module list drives
            // GetScreenNamelist, giving the cascade role → employee → screens.
            ViewBag.UserRoleList = db.UserRoles.Select(pm => new UserViewModel
            {
                UserRoleID = pm.UserRoleID,
                UserRoleName = pm.UserRoleName,
               

            }).ToList();
            ViewBag.MainmenuList = db.MenuMainModuleMasters.Select(pm => new MenuMainModuleMasterVM
            {
                MainModuleCode = pm.MainModuleCode,
                MainModuleName = pm.MainModuleName

            }).ToList();


            return View();
        }

        /// <summary>
        /// There is no model-state check here. Each posted screen becomes one access row for the
        /// employee, role and module, with the posted Status, the current user's id and local
        /// server time. Rows are saved one by one, so a failure partway keeps the earlier ones.
        /// </summary>
        [HttpPost]
        public ActionResult ScreenAccess(List<ScreenVM> model, int UserRoleID, string MainModuleCode, int EmployeeID,bool Status)
        {
            try
            {
                foreach (ScreenVM item in model)
                {
                    MenuScreenAccess privileges = new MenuScreenAccess
                    {
                        MainModuleCode = MainModuleCode,
                        EmployeeID=EmployeeID,
                        Screen_Code = item.Screen_Code,
                        UserRoleID=UserRoleID,
                        Status=Status,
                        CreatedBy = CommonMethods.CurrentUserID.ToString(),
                        CreatedDate = DateTime.Now
                    };

                    db.MenuScreenAccesses.Add(privileges);
                    db.SaveChanges();

                }
                return Json("Insert", JsonRequestBehavior.AllowGet);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the view with no data loaded.
        /// </summary>
        public ActionResult ScreenAccessDetails()
        {
            return View();
        }

        /// <summary>
        /// Builds sub-module dropdown items for one main module.
        /// </summary>
        public ActionResult GetSubmenulist(string MainModuleCode)
        {
            var operationDetails = (from item in db.MenuModuleMasters
                                    where item.MainModuleCode == MainModuleCode
                                    select new SubMenuModuleMaster
                                    {
                                        Module_Code = item.Module_Code,
                                        Module_Name = item.Module_Name,

                                    }).ToList();
            SelectList selectModelTypes = new SelectList(operationDetails, "Module_Code", "Module_Name");

            List<SelectListItem> lstddl = selectModelTypes.ToList();

            // A placeholder with value "0" is put first and selected, and a "*" item is put
            // second. For modules A and B the result is [placeholder, *, A, B].
            lstddl.Insert(0, new SelectListItem()
            {
                Text = "Select Module Name",
                Value = "0",
                Selected = true
            });
            lstddl.Insert(1, new SelectListItem()
            {
                Text = "*",
                Value = "*"
            });
            return Json(lstddl, JsonRequestBehavior.AllowGet);
        }
        public ActionResult GetScreenNamelist(string MainModuleCode, int EmployeeID)
        {
            // Takes the screens mapped to the main module and drops any the employee already has
            // an access row for in that module, whatever that row's Status is. The subquery is
            // part of the same database query. Reading Screen_Code needs .Value because it is
            // nullable on the mapping table.
            var operationDetails = (from item in db.MenuScreenMasters
                                    join s in db.MenuScreens on item.Screen_Code equals s.Screen_Code
                                    where item.MainModuleCode == MainModuleCode && !db.MenuScreenAccesses.Where(u => u.EmployeeID == EmployeeID && u.MainModuleCode == MainModuleCode).Select(u => u.Screen_Code).Contains(item.Screen_Code.Value)
                                    select new ScreenMasterVM
                                    {
                                        Screen_Code = item.Screen_Code.Value,
                                        Screen_Name = s.Screen_Name
                                    }).ToList();
            SelectList selectModelTypes = new SelectList(operationDetails, "Screen_Code", "Screen_Name");

            List<SelectListItem> lstddl = selectModelTypes.ToList();

            // Only a placeholder is added here, with no "*" item, so the list is the placeholder
            // followed by the remaining screens.
            lstddl.Insert(0, new SelectListItem()
            {
                Text = "Select Screen Name",
                Value = "0",
                Selected = true
            });


            return Json(lstddl, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// The value is EmployeeID and the text is the employee number and full name joined by a
        /// hyphen, so number 1024 shows as "1024-" followed by the name. Only users whose
        /// UserRoleID matches and whose EmployeeID has an Employees row are listed.
        /// </summary>
        public ActionResult GetEmployeelist(int UserRoleID)
        {
            var operationDetails = (from item in db.Users
                                    join s in db.Employees on item.EmployeeID equals s.EmployeeID
                                    where item.UserRoleID == UserRoleID
                                    select new ScreenMasterVM
                                    {
                                        EmployeeID = item.EmployeeID,
                                        FullName = s.EmployeeNumber + "-" + s.FullName
                                    }).ToList();
            SelectList selectModelTypes = new SelectList(operationDetails, "EmployeeID", "FullName");

            List<SelectListItem> lstddl = selectModelTypes.ToList();

            lstddl.Insert(0, new SelectListItem()
            {
                Text = "Select Employee",
                Value = "0",
                Selected = true
            });
            return Json(lstddl, JsonRequestBehavior.AllowGet);
        }
        [HttpPost]
        public JsonResult EmployeeAccessIsActive(int empid,int Active)
        {
           
            // ToList loads the rows first, so the loop edits tracked entities rather than a live
            // query. An Active of 1 sets Status to true and 2 sets it false; any other value
            // changes nothing but still calls SaveChanges. An employee with no rows gets the same
            // "sucess" reply.
            foreach (var check in db.MenuScreenAccesses.Where(x => x.EmployeeID  == empid).ToList())
            {
                if(Active==1)
                {
                    check.Status = true;
                }
                else if(Active==2)
                {
                    check.Status = false;
                }
                db.SaveChanges();
            }
           
            return Json("sucess", JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// MVC disposes the controller after the request, which releases the shared context along
        /// with the controller's own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                db.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
