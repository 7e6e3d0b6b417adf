/*
 * Lists, creates and edits vehicles. The list reads the VW_VehicleDetails view, which supplies the
 * vehicle type name and driver name, while writes go to the Vehicles table. Each form render fills
 * two ViewBag sources, the vehicle type codes and the driver list. The POST actions refill them
 * before redisplaying a failed form, because ViewBag does not carry over between requests. The
 * view model's EmployeeID carries the driver and maps to the entity's DriverID in both directions.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Validation;
using System.Linq;
using System.Web.Mvc;
using DalvaLio.Models;
using GASDatabase.Database;

namespace DalvaLio.Controllers
{
    public class VehicleController : Controller
    {
        //
        // GET: /Vehicle/
        FSDEntities db = new FSDEntities();

        public ActionResult Index()
        {
            // Get data from database.
            var Vehicleslist = db.VW_VehicleDetails.Select(v => new VehicleVM()
            {
                VehicleID = v.VehicleID,
                VehicleTypeName = v.VehicleTypeName,
                VehicleNumber = v.VehicleNumber,
                Capacity = v.Capacity,
                IsActive = v.IsActive,
                EmployeeID = v.DriverID.Value,
                DriverName=v.FullName
            }).ToList();
            // The driver ID from the view is copied into EmployeeID, and the driver's FullName
            // into DriverName, so each row carries both the key and the display name.
            ViewBag.Vehicleslist = Vehicleslist;
            return View();
        }
        //
        // GET: /Vehicle/Create
        [HttpGet]
        public ActionResult Create()
        {


            // ToList copies the returned list before it goes into ViewBag; the other actions store
            // the list from GetSystemCode as it is.
            List<SystemCodeViewModel> SysCode = SystemCommonMethod.GetSystemCode(13); // 13 For Vehicle Type
            ViewBag.VehicleType = SysCode.ToList();
            ViewBag.EmployeeID =CommonMethods.GetDriverListDDL();
            return View();
        }

        //
        // POST: /Vehicle/Create
        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Create(VehicleVM model)
        {
            try
            {
                // Only a valid model is saved; an invalid one leaves the try block and reaches the
                // code that rebuilds the drop-downs and redisplays the form.
                if (ModelState.IsValid)
                {
                    // VehicleID is not set here; the EmployeeID chosen on the form becomes the
                    // vehicle's DriverID.
                    Vehicle vehicle = new Vehicle()
                    {
                        VehicleType = model.VehicleType,
                        VehicleNumber = model.VehicleNumber,
                        Capacity = model.Capacity,
                        IsActive = model.IsActive,
                        DriverID = model.EmployeeID,
                        CreatedBy = CommonMethods.CurrentUserID.ToString(),
                        CreatedDate = DateTime.Now

                    };
                    // Add vehicle data
                    db.Vehicles.Add(vehicle);
                    db.SaveChanges();
                    return RedirectToAction("Index");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            // ViewBag starts empty on the POST request, so both lists must be filled again or the
            // redisplayed form has no drop-down items.
            ViewBag.VehicleType = SystemCommonMethod.GetSystemCode(13); // 13 For Vehicle Type
            ViewBag.EmployeeID = CommonMethods.GetDriverListDDL();
            return View(model);
        }

        //
        // GET: /Vehicle/Edit/5
        public ActionResult Edit(int? VehicleID)
        {
            var vehicleInfo = db.Vehicles.Find(VehicleID);
            // An ID that matches no vehicle returns 404 before any view model is built.
            if (vehicleInfo == null)
                return HttpNotFound();
            VehicleVM model = new VehicleVM()
            {
                VehicleID = vehicleInfo.VehicleID,
                VehicleType = vehicleInfo.VehicleType,
                VehicleNumber = vehicleInfo.VehicleNumber,
                Capacity = vehicleInfo.Capacity,
                IsActive = vehicleInfo.IsActive,
                EmployeeID = vehicleInfo.DriverID.Value
            };
            // The same two drop-down sources as Create, so the edit form can show the stored type
            // and driver among the choices.
            ViewBag.VehicleType = SystemCommonMethod.GetSystemCode(13); // 13 For Vehicle Type
            ViewBag.EmployeeID = CommonMethods.GetDriverListDDL();
            return View(model);
        }

        //
        // POST: /Vehicle/Edit
        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Edit(VehicleVM model)
        {
            // As in Create, an invalid model or an ID with no matching vehicle reaches the lines
            // below that refill the drop-downs and redisplay the form.
            if (ModelState.IsValid)
            {
                // Get Vehicle information by ID
                var Vehicles = db.Vehicles.Where(x => x.VehicleID == model.VehicleID).FirstOrDefault();

                if (Vehicles != null)
                {
                    // Edit data
                    Vehicles.VehicleType = model.VehicleType;
                    Vehicles.VehicleNumber = model.VehicleNumber;
                    Vehicles.Capacity = model.Capacity;
                    Vehicles.IsActive = model.IsActive;
                    // The driver is replaced by whatever EmployeeID the form posted.
                    Vehicles.DriverID = model.EmployeeID;
                    Vehicles.ModifiedBy = "";
                    Vehicles.ModifiedDate = DateTime.Now;
                    // send edited data to DBContext
                    db.SaveChanges();
                    // The redirect happens only after SaveChanges succeeds; if SaveChanges throws,
                    // the exception leaves the action.
                    return RedirectToAction("Index");
                }
            }
            ViewBag.VehicleType = SystemCommonMethod.GetSystemCode(13); // 13 For Vehicle Type
            ViewBag.EmployeeID = CommonMethods.GetDriverListDDL();
            return View(model);
        }
    }
}
