/*
 * Records employee leave applications through one FSDEntities context held by the controller
 * instance. The GET Create action supplies employee and leave-type dropdowns, and the POST Create
 * inserts a registration with status 1 and redirects to Index. Index lists the registrations
 * joined to their employees and leave types.
 */
using DalvaLio.Models;
using GASDatabase.Database;
using System;
using System.Data.Entity;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace DalvaLio.Controllers
{
    public class LeaveRegisterationController : Controller
    {
        FSDEntities db = new FSDEntities();

        /// <summary>
        /// Leave types are filled from GetLeaveCycleListDDL, and both selection IDs start at 0.
        /// </summary>
        public LeaveRegisterationVM Model()
        {
            var model = new LeaveRegisterationVM()
            {
                EmployeeListGroupDDL = CommonMethods.GetAllEmployeesListDDL(),
                EmployeeID=0,
                LeaveTpeListGroupDDL=CommonMethods.GetLeaveCycleListDDL(),
                LeaveTypeID=0
            };
            return model;
        } 

        public ActionResult Index()
        {
            // The inner joins keep only registrations whose EmployeeID and LeaveTypeID both match
            // existing rows, so a registration missing either match is left out of the list.
            // ToList runs the query before the view renders.
            var leavereg = (from lr in db.LeaveRegisterations
                            join emp in db.Employees
                            on lr.EmployeeID equals emp.EmployeeID
                            join ltype in db.LeaveTypeMasters on
                            lr.LeaveTypeID equals ltype.LeaveTypeID
                            select new LeaveRegisterationVM
                            {
                             LeaveApplicationNo=lr.LeaveApplicationNo,
                             LeaveTypeID=lr.LeaveTypeID,
                             LeaveTypeName=ltype.LeaveTypeName,
                             EmployeeName=emp.FullName,
                             FromDate=lr.FromDate,
                             ToDate=lr.ToDate,
                             Status=lr.Status
                            }).ToList();
            // The list reaches the view through ViewBag, and the view gets no model.
            ViewBag.LeaveRegList = leavereg;
            return View();
        }

        public ActionResult Create()
        {
            return View(Model());
        }

        [HttpPost]
        public ActionResult Create(LeaveRegisterationVM model)
        {
            try
            {
                // Copies the posted fields onto a new entity with Status 1, taking the creator
                // from the current user ID and the creation time from the server clock.
                db.LeaveRegisterations.Add(new LeaveRegisteration
                {
                    LeaveApplicationNo = model.LeaveApplicationNo,
                    LeaveTypeID = model.LeaveTypeID,
                    EmployeeID = model.EmployeeID,
                    FromDate = model.FromDate,
                    ToDate = model.ToDate,
                    RejoinDate = model.RejoinDate,
                    Reason = model.Reason,
                    Status=1,
                    CreatedBy = CommonMethods.CurrentUserID.ToString(),
                    CreatedDate = DateTime.Now
                });
                // If saving fails, the exception is rethrown and the redirect to Index is never
                // reached.
                db.SaveChanges();
                return RedirectToAction("Index");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
