/*
 * Serves the transportation request screens of an MVC app through one Entity Framework context
 * shared by all actions of the controller instance. The GET Index fills dropdown lists, and the
 * POST Index saves a request master row and then one detail row per posted employee, linked by the
 * master's key. EmployeeDetails renders employee rows from a stored procedure as a partial view,
 * and TransportationRequestData lists saved requests from a database view, together with driver
 * and vehicle lists.
 */
using DalvaLio.Models;
using GASDatabase.Database;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Web.Mvc;

namespace DalvaLio.Controllers
{
    public class TransportationRequestController : Controller
    {
        FSDEntities db = new FSDEntities();

        /// <summary>
        /// Accepts only the month-first MM/dd/yyyy shape, so a first field of 03 and a second of 07
        /// give month 3, day 7. Any other shape makes ParseExact throw a FormatException, which is
        /// rethrown to the caller.
        /// </summary>
        public static DateTime ParseDateTime(string ParseDate)
        {
            try
            {
                // This culture stays on the request thread after the method returns, so later
                // ToString and Parse calls on that thread format with it.
                System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("en");
                CultureInfo enUS = new CultureInfo("en-US");
                DateTime dt = DateTime.ParseExact(ParseDate,"MM/dd/yyyy",CultureInfo.CreateSpecificCulture("en-US"));
                enUS.DateTimeFormat.Calendar = new GregorianCalendar();
                return dt;
            }
            catch (Exception ex) 
            {
                throw ex;
            }
        }
        [HttpGet]
        public ActionResult Index()
        {
           ViewBag.ProjectMonitorID = CommonMethods.GetProjectMonitorListDDL();
            ViewBag.RequestBy = CommonMethods.GetAllEmployeesListDDL();

            // The list of system codes is taken from group 14.
            List<SystemCodeViewModel> syscode = SystemCommonMethod.GetSystemCode(14);
            ViewBag.TransportationRequestID = syscode.ToList();



            return View();
        }
        [HttpPost]
        public ActionResult Index(List<TransportationRequestVM> model, int TransportationRequestID, string RequestDate, string FromLocation, string ToLocation, int RequestBy,string Reason)
        {
            // Both the ToString and the Parse in this round trip use the thread culture set inside
            // ParseDateTime, so the text written here is read back in the same format.
            string newdate= ParseDateTime(RequestDate).ToString();
            DateTime parsedRequestDate = DateTime.Parse(newdate);

            // New requests start with Status 1 and are stamped with the current user and the
            // server time.
            var master = new TransportationRequestMaster
            {                     
                TransportationRequestID = TransportationRequestID,
                FromLocation = FromLocation,
                ToLocation = ToLocation,
                RequestBy = RequestBy,
                Reason = Reason,
                RequestDate = parsedRequestDate,
                Status = 1,
                CreatedBy = CommonMethods.CurrentUserID,
                CreatedOn = DateTime.Now
            };
            db.TransportationRequestMasters.Add(master);
            // The master is saved before any detail row so that RequestID holds its key when it is
            // read below.
            db.SaveChanges();

            int Id = master.RequestID;
            // With no employee rows posted the list is null, and the request is kept without employees.
            if (model != null)
            {

                foreach (var item in model)
                {
                    // The DriverID of each posted row is stored as the detail's EmployeeID.
                    var childItem = new TransportationRequestDetail
                    {
                        RequestID = Id,
                        EmployeeID = item.DriverID,
                        CreatedBy = CommonMethods.CurrentUserID,
                        CreatedDate = DateTime.Now
                    };

                    db.TransportationRequestDetails.Add(childItem);
                    // Each detail row is saved on its own, so if one save fails, the master and
                    // the earlier details stay saved.
                    db.SaveChanges();
                }
            }

            return Json("Insert", JsonRequestBehavior.AllowGet);
        }
        [HttpPost]
        public ActionResult EmployeeDetails(int Search)
        {
            // The cast of IsActive throws if the procedure returns a null for it.
            var Response = db.SP_GetEmployeeDetails(Search).Select(e => new EmployeeViewModel
            {
                EmployeeID = e.EmployeeID,
                EmployeeNumber = e.EmployeeNumber,
                FullName = e.FullName,
                EmployeementTypeName = e.EmployeementTypeName,
                CategoryName = e.CategoryName,
                AgencyName = e.AgencyName,
                ClientName = e.ClientName,
                IsActive = (bool)e.IsActive
            }).ToList();


            return PartialView("_TransportEmployee", Response);
        }

        public ActionResult  TransportationRequestData()
        {
            ViewBag.EmployeeID = CommonMethods.GetDriverListDDL();
            ViewBag.VehicleID = CommonMethods.GetVehicleListDDL();

            // Status.Value throws for a view row whose Status is null. The list goes to the view
            // through the ViewBag, not as the model.
            var TransportRequest = db.VW_GetTransportationRequestMaster.Select(trans => new TransportationRequestVM
            {
                RequestID=trans.RequestID,
                TransportationRequestID = trans.TransportationRequestID,
                RequestDates=trans.RequestDates,
                FromLocation=trans.FromLocation,
                ToLocation=trans.ToLocation,
                Reason=trans.Reason,
                Status=trans.Status.Value,
                DriverID=trans.DriverID,
                TransportReqType=trans.TransportReqType,
                RequestedBy=trans.RequestedBy
            }).ToList();

            ViewBag.TransportRequest = TransportRequest;
            return View();
        }




    }
}
