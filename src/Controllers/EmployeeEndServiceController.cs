/*
 * Lists employee end-of-service records from a database view and adds new ones, using one
 * FSDEntities context per controller instance. Create fills its dropdowns from system code group
 * 16 and the employee list. The POST saves an Employee_EndService with Status 1 and the current
 * user as creator, then redirects to the list.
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
    public class EmployeeEndServiceController : Controller
    {
        FSDEntities db = new FSDEntities();
        // GET: EmployeeEndService
        public ActionResult Index()
        {
            // ToList runs the query here, so the view gets rows that are already loaded, through
            // ViewBag.EndServiceList rather than as the model.
            List<EndServiceVM> EndServiceList = db.VW_EmployeeEndService.Select(es => new EndServiceVM { ID=es.ID, EndServiceName = es.EndServiceName, LastDateWorks = es.LastDateWorks, StopSalaryDates = es.StopSalaryDates, FullName = es.FullName, Status = es.Status, Reason = es.Reason, EmployeeNumber = es.EmployeeNumber}).ToList();

            ViewBag.EndServiceList = EndServiceList;
            return View();
        }

        public ActionResult Create()
        {
            var endservicelist = SystemCommonMethod.GetSystemCode(16);
            ViewBag.EndServiceType = endservicelist.ToList();

            ViewBag.EmployeeID = CommonMethods.GetEmployeesListDDL();

            return View();
        }

        [HttpPost]
        public ActionResult Create(EndServiceVM model)
        {
            // Posted values are copied without a ModelState check, and every new record starts
            // with Status 1.
            try
            {
                Employee_EndService obj = new Employee_EndService
                {
                    EmployeeID = model.EmployeeID,
                    EndServiceType = model.EndServiceType,
                    LastDateWork = model.LastDateWork,
                    StopSalaryDate = model.StopSalaryDate,
                    Reason = model.Reason,
                    Status = 1,
                    CreatedBy = CommonMethods.CurrentUserID,
                    CreatedDate = DateTime.Now
                };

                db.Employee_EndService.Add(obj);
                db.SaveChanges();
                return this.RedirectToAction("Index");
            }
            catch (Exception)
            {
                
                // A bare throw rethrows the caught exception and keeps its original stack trace.
                throw;
            }
        }

    }
}
