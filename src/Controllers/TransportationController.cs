/*
 * MVC controller for transport requests that moves each request from creation to approval. Index
 * supplies project and building lists to its view, and GetProjectMonitor returns one project's
 * client, dates, status and coordinates as JSON. Create stores a request with status 1.
 * TransportRequestData lists every request with map links and the driver and vehicle dropdowns,
 * and TransportRequestApproval then writes the driver, vehicle and new status onto a stored
 * request. Every action in one controller instance shares the single context in db.
 */
using DalvaLio.Models;
using GASDatabase.Database;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace DalvaLio.Controllers
{
    public class TransportationController : Controller
    {
        /// <summary>
        /// One context per controller instance. SaveChanges writes every change that context is
        /// tracking, so edits made in one action are saved by that action's own call.
        /// </summary>
        FSDEntities db = new FSDEntities();
        // GET: Transportation
        public ActionResult Index()
        {
            // Only ID and name are projected, so the view's dropdowns get a light list of all
            // projects and, on the next line, all buildings.
            ViewBag.PONumberList = db.ProjectMonitorMasters.Select(pm => new ProjectMonitorVM { ProjectMonitorID = pm.ProjectMonitorID, ProjectName = pm.ProjectName }).ToList();
            ViewBag.Buildings = db.Buildings.Select(pm => new BuildingVM { BuildingID = pm.BuildingID, BuildingnName = pm.BuildingnName }).ToList();
            return View();
        }
        public ActionResult GetProjectMonitor(int ProjectMonitorID)
            {
                // The filter is on a single ID, but the result is still a list, so the caller gets
                // an empty JSON array when nothing matches. The Value calls read the nullable
                // start and end dates as plain dates.
                List<ProjectMonitorVM> ProjectMonitorList = db.VW_GetProjectMonitorData.Where(pm => pm.ProjectMonitorID == ProjectMonitorID).Select(pm => new ProjectMonitorVM
                {
                    ProjectMonitorID = pm.ProjectMonitorID,
                    ClientName = pm.ClientName,
                    Project_StartDate = pm.Project_StartDate.Value,
                    Project_EndDate = pm.Project_EndDate.Value,
                    Project_Status = pm.Project_Status,
                    LocationName = pm.LocationName,
                    Latitude = pm.Latitude,
                    Longitude = pm.Longitude,
                    CustomerID = pm.ID
                }).ToList();
                // AllowGet lets the action answer plain GET calls with JSON; without it MVC
                // refuses JSON over GET.
                return Json(ProjectMonitorList, JsonRequestBehavior.AllowGet);
        }
        [HttpPost]
        public ActionResult Create(int ProjectMonitorID,int CustomerID,int FromLocation)
        {
            // FromLocation comes in as an int and is stored as text. Status 1 is the starting
            // value, which TransportRequestApproval later overwrites. CreatedBy and CreatedDate
            // record the current user and server time.
            TransportRequest objTraRequest = new TransportRequest {
                                                                    ProjectMonitorID = ProjectMonitorID,
                                                                    CustomerID = CustomerID,
                                                                    FromLocation = FromLocation.ToString(),
                                                                    Status = 1,
                                                                    CreatedBy = CommonMethods.CurrentUserID.ToString(),
                                                                    CreatedDate = DateTime.Now
                                                                 };
            db.TransportRequests.Add(objTraRequest);
            db.SaveChanges();
           // The reply is the fixed text "Insert" once SaveChanges returns.
           return Json("Insert",JsonRequestBehavior.AllowGet);
        }
        public ActionResult TransportRequestData()
        {
            ViewBag.EmployeeID = CommonMethods.GetDriverListDDL();
            ViewBag.VehicleID = CommonMethods.GetVehicleListDDL();
            // The links are built by joining strings. From uses the building's coordinates and To
            // uses the project location. For example, latitude 12.5 and longitude 77.1 give a
            // place link ending in 12.5,77.1. DirectionMap joins both pairs into one route link.
            List<TransportRequestVM> TransportRequestlist = db.VW_GetTransportationReqDetails.Select(trans => new TransportRequestVM
            {
                TransportRequestID = trans.TransportRequestID,
                ProjectMonitorID = trans.ProjectMonitorID,
                ProjectName = trans.ProjectName,
                PurchaseOrderNumber = trans.PurchaseOrderNumber,
                CustomerID = trans.CustomerID,
                CustomerName = trans.ClientName,
                FromLocation = trans.FromLocation,
                ToLocation = trans.ToLocation,
                Project_StartDates = trans.Project_StartDate,
                Project_EndDates = trans.Project_EndDate,
                FromMap = "https://www.google.com/maps/place/"+trans.BuildingLatitude+","+ trans.BuildingLongitude,
                ToMap = "https://www.google.com/maps/place/" + trans.Latitude + "," + trans.Longitude,
                DirectionMap = "https://www.google.com/maps/dir/?api=1&origin=" + trans.BuildingLatitude + "," + trans.BuildingLongitude + "&destination=" + trans.Latitude + "," + trans.Longitude,
                Status = trans.Status,
                DriverID = trans.DriverID,
                DriverName = trans.FullName,
                VehicleNumber = trans.VehicleNumber,
            }).ToList();
           ViewBag.TransportRequest = TransportRequestlist;
            return View();
        }
        [HttpPost]
        public JsonResult TransportRequestApproval(int TransportRequestID,int VehicleID,int EmployeeID,int Status)
        {
            // FirstOrDefault gives null for an unknown ID. Nothing is then saved, but the same
            // reply is still returned.
            TransportRequest objTraRequest = db.TransportRequests.Where(x => x.TransportRequestID == TransportRequestID).FirstOrDefault();
            if (objTraRequest!=null)
            {
                objTraRequest.DriverID = EmployeeID;
                objTraRequest.VehicleID = VehicleID;
                // Status takes whatever value the client posts.
                objTraRequest.Status = Status;
                objTraRequest.ApprovalBy = CommonMethods.CurrentUserID.ToString();
                objTraRequest.ApprovalDate = DateTime.Now;
                db.SaveChanges();
            }
            return Json("sucess", JsonRequestBehavior.AllowGet);
        }
        public ActionResult ViewTransportEmployeeData(int ProjectMonitorID)
        {
            // ProjectMonitorID comes from the action's parameter, not from the procedure's row, so
            // every item carries the requested ID.
            List<ProjectMonitorDetailVM> ProjectMonitoremplist = db.SP_GetPMEmployeeDetails(ProjectMonitorID).Select(pmemp => new ProjectMonitorDetailVM
            {
                EmployeeID = pmemp.EmployeeID.Value,
                EmployeeNumber = pmemp.EmployeeNumber,
                FullName = pmemp.FullName,
                CategoryName = pmemp.CategoryName,
                ProjectMonitorID = ProjectMonitorID
            }).ToList();
            ViewBag.TransportEmpData = ProjectMonitoremplist;
            return View();
        }
    }
}
