/*
 * Manages two levels of codes. Master rows (SYSCODESM) are identified by CODEM_ID, and detail rows
 * (SYSCODESD) are identified by CODEM_ID together with CODE_REF. Both levels use
 * SystemCodeViewModel. The GET actions for create and edit return partial views. A POST with
 * invalid input, or one that hits a save error, returns the same partial with the posted model and
 * any errors. A successful POST redirects to a list. SystemDetail lists the details of one master
 * and puts its id in ViewBag, so the view can pass it on when adding a detail. All actions share
 * the dbHRMS context held by the controller instance.
 */
using GASDatabase.Database;
using DalvaLio.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace DalvaLio.Controllers
{
    public class SystemCodeController : Controller
    {
        /// <summary>
        /// A new controller, and so a new context, is created for each request, so this context is
        /// shared only by the actions run in that request.
        /// </summary>
        FSDEntities dbHRMS = new FSDEntities();


        public ActionResult Index()
        {

            // Masters are sorted by CODEM_ID, and ToList runs the query at once, so the view gets
            // a finished list.
            List<SystemCodeViewModel> sysmasterlist = dbHRMS.SYSCODESMs.OrderBy(m => m.CODEM_ID).Select(sym => new SystemCodeViewModel
            {
                CODEM_ID = sym.CODEM_ID,
                DESCRIPTION = sym.DESCRIPTION

            }).ToList();
            ViewBag.Sysmasterlist = sysmasterlist;
            return View();
        }

        [HttpGet]
              
        public ActionResult Create()
        {
            // The partial is returned without a model, so the form starts out blank.
            return PartialView("_SystemMCode");
        }


        [HttpPost]
        public ActionResult Create(SystemCodeViewModel model)
        {
           
            try
            {
                // If the model is invalid, no exception is thrown and control falls through to the
                // final return, which shows the posted values with their validation messages.
                if (ModelState.IsValid)
                {
                    var systemMaster = new SYSCODESM
                    {
                        CODEM_ID = model.CODEM_ID,
                        DESCRIPTION = model.DESCRIPTION,
                        CREATED_BY = 1032,
                        CREATION_DATE = DateTime.Now
                    };
                    dbHRMS.SYSCODESMs.Add(systemMaster);
                    dbHRMS.SaveChanges();
                    return RedirectToAction("Index");
                }
            }
            catch (Exception)
            {
                // An empty key makes this a model-level error, so it appears in the validation
                // summary and not next to a field.
                ModelState.AddModelError("", "The master code was not saved.");
            }

            return PartialView("_SystemMCode", model);
        }

        [HttpGet]
        public ActionResult EditMasterCode(int id)
        {
          
            try
            {
                // Find looks the row up by the entity's key. A missing id gives a 404, not an
                // empty form.
                SYSCODESM sysmaster = dbHRMS.SYSCODESMs.Find(id);
                if (sysmaster == null)
                    return HttpNotFound();
                SystemCodeViewModel model = new SystemCodeViewModel
                {
                    CODEM_ID = sysmaster.CODEM_ID,
                    DESCRIPTION = sysmaster.DESCRIPTION,
                };
                return PartialView("_EditSystemMCode",model);
            }
            catch (Exception)
            {

                // A bare throw passes the error on and keeps its original stack trace.
                throw;
            }
            
        }

        /// <summary>
        /// The row to change is found by CODEM_ID, so the code itself cannot be changed here; only
        /// DESCRIPTION is updated. If no row matches, nothing is saved and the action still
        /// redirects to Index.
        /// </summary>
        public ActionResult EditMasterCode(SystemCodeViewModel model)
        {
            try
            {
                if (ModelState.IsValid)
                {
                    SYSCODESM systemMaster = dbHRMS.SYSCODESMs.Where(x => x.CODEM_ID == model.CODEM_ID).FirstOrDefault();

                    if (systemMaster != null)
                    {
                        systemMaster.DESCRIPTION = model.DESCRIPTION;
                        dbHRMS.SaveChanges();
                        return RedirectToAction("Index");
                    }
                    return RedirectToAction("Index");
                }
            }
            catch (Exception)
            {
                ModelState.AddModelError("", "The master code was not saved.");
            }

            return PartialView("_EditSystemMCode", model);
        }


        // GET: Systemcode/Details/5
        public ActionResult SystemDetail(int? id)
        {
            // This keeps only the details whose CODEM_ID equals the id passed in. For example, id
            // 7 lists every detail row of master 7.
            List<SystemCodeViewModel> sysdetaillist = dbHRMS.SYSCODESDs.Where(m => m.CODEM_ID == id)
                .Select(sysdetail => new SystemCodeViewModel
                {
                    CODEM_ID = sysdetail.CODEM_ID,
                    CODE_REF = sysdetail.CODE_REF,
                    DESCRIPTION = sysdetail.DESCRIPTION,
                    EFFECTIVE = sysdetail.EFFECTIVE

                }).ToList();

            ViewBag.Sysdetaillist = sysdetaillist;
            // The master id is kept for the view, which needs it to add or edit details of this
            // master.
            ViewBag.sysmastercode = id;
            return View();
        }


        [HttpGet]
       
        public ActionResult Add()
        {
            // An empty form is returned, and CODEM_ID has to reach it from the view. SystemDetail
            // provides that value in ViewBag.sysmastercode.
            return PartialView("_SystemDetailCode");
        }

    
        [HttpPost]
        public ActionResult Add(SystemCodeViewModel model)
        {
          
            try
            {
                if (ModelState.IsValid)
                {
                    var systemdetail = new SYSCODESD
                    {
                        CODEM_ID = model.CODEM_ID,
                        CODE_REF = model.CODE_REF,
                        DESCRIPTION = model.DESCRIPTION,
                        EFFECTIVE = model.EFFECTIVE,
                        CREATED_BY = 1032,
                        CREATION_DATE = DateTime.Now

                    };
                    dbHRMS.SYSCODESDs.Add(systemdetail);
                    dbHRMS.SaveChanges();
                    // The redirect goes back to the detail list of the same master, using its
                    // CODEM_ID, and not to the master list.
                    return RedirectToAction("SystemDetail", "SystemCode", new { id = model.CODEM_ID });
                }
            }
            catch (Exception)
            {
                ModelState.AddModelError("", "The detail code was not saved.");
            }

            return PartialView("_SystemDetailCode", model);
        }

        [HttpGet]
       
        public ActionResult EditDetailCode(int id, int codeRef)
        {

            try
            {
                // A detail row is found only by CODEM_ID and CODE_REF together. For example, id 7
                // with codeRef 2 matches just the row (7, 2).
                SYSCODESD sysdetaile = dbHRMS.SYSCODESDs.FirstOrDefault(x => x.CODEM_ID == id && x.CODE_REF == codeRef);
                if (sysdetaile == null)
                    return HttpNotFound();
                SystemCodeViewModel model = new SystemCodeViewModel
                {
                    CODEM_ID = sysdetaile.CODEM_ID,
                    CODE_REF = sysdetaile.CODE_REF,
                    DESCRIPTION = sysdetaile.DESCRIPTION,
                    EFFECTIVE = sysdetaile.EFFECTIVE
                };
                return PartialView("_EditSystemDCode",model);
            }
            catch (Exception)
            {

                throw;
            }
            
        }

        public ActionResult EditDetailCode(SystemCodeViewModel model)
        {
            try
            {
                if (ModelState.IsValid)
                {
                    // The pair CODEM_ID and CODE_REF picks the row and is never changed. Only
                    // DESCRIPTION and EFFECTIVE are copied from the model.
                    SYSCODESD systemdetail = dbHRMS.SYSCODESDs.Where(x => x.CODEM_ID == model.CODEM_ID && x.CODE_REF == model.CODE_REF).FirstOrDefault();

                    if (systemdetail != null)
                    {
                        systemdetail.DESCRIPTION = model.DESCRIPTION;
                        systemdetail.EFFECTIVE = model.EFFECTIVE;
                        dbHRMS.SaveChanges();
                        // Both the success path and the path where no row matched redirect to the
                        // master Index, not back to SystemDetail.
                        return RedirectToAction("Index");
                    }
                    return RedirectToAction("Index");
                }
            }
            catch (Exception)
            {
                ModelState.AddModelError("", "The detail code was not saved.");
            }

            return PartialView("_EditSystemDCode", model);
        }

    }
}
