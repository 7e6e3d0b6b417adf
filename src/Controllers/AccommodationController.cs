/*
 * Manages accommodation rows, one row per bed in a room, through one FSDEntities context per
 * controller instance. The GET Create builds a form model with building, room and room-category
 * dropdowns. The POST Create rejects a building and room pair that already has rows; otherwise it
 * writes as many rows as the chosen category's capacity. Index lists rows from a details view, and
 * two GET actions return employee and room lists as JSON. ChangeCheckOut closes the active
 * employee stay on a row and sets that row's Status back to true, the value Create gives new rows.
 */
using DalvaLio.Extensions;
using DalvaLio.Models;
using GASDatabase.Database;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Web.UI.WebControls;

namespace DalvaLio.Controllers
{
    public class AccommodationController : Controller
    {
        FSDEntities db = new FSDEntities();

        /// <summary>
        /// Here model load from Accommodation 
        /// </summary>
        /// <returns></returns>
        public AccommodationVM Model()
        {
            // Every selected ID starts at 0, and the lists are rebuilt on each call.
            var model = new AccommodationVM
            {
                BuildingListGroupDDL = CommonMethods.GetBuildingListDDL(),
                BuildingID = 0,
                RoomListGroupDDL = CommonMethods.GetRoomListDDL(),
                RoomID = 0,
                RoomCategoryListGroupDDL = CommonMethods.GetRoomCategoriesListDDL(),
                RoomCategoryID = 0

            };
            return model;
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
        public ActionResult Create(AccommodationVM model)
        {
            try
            {
                // Only building and room are matched, so any existing row for the room blocks the
                // insert, whatever category it has.
                var dataExistCheck = db.Accommodations.Where(x => x.BuildingID == model.BuildingID && x.RoomID == model.RoomID).Select(x => x.RoomID).FirstOrDefault();

                if (dataExistCheck == null)
                {
                    // The room category's capacity sets the bed count: capacity 4 writes four rows
                    // with the same building and room. With no matching category or a zero
                    // capacity, no rows are written and an error is shown.
                    var RoomCapacity = db.RoomCategories.Where(x => x.RoomCategoryID == model.RoomCategoryID).Select(x => x.RoomCapacity).FirstOrDefault();
                    // The negated test sends a zero or negative capacity into the error branch.
                    if (!(RoomCapacity > 0))
                    {
                        this.AddNotification("Choose a room category that has beds", NotificationType.ERROR);
                        // A fresh model is rendered here rather than the posted one, so the user's
                        // dropdown choices are not kept.
                        return View(Model());
                    }

                    // Each row is saved on its own, so if a save throws partway, the beds already
                    // saved stay in the table.
                    for (int i = 0; i < RoomCapacity; i++)
                    {

                        var newAccomdation = new Accommodation
                        {
                            BuildingID = model.BuildingID,
                            RoomID = model.RoomID,
                            RoomCategory = model.RoomCategoryID,
                            Status = true,
                            IsActive = true,
                            CreatedBy = CommonMethods.CurrentUserID.ToString(),
                            CreatedDate = DateTime.Now
                        };
                        db.Accommodations.Add(newAccomdation);
                        db.SaveChanges();


                    }
                    this.AddNotification("Insert", NotificationType.SUCCESS);
                    return RedirectToAction("Index");
                }
                else
                {
                    this.AddNotification("This room is already inserted in system", NotificationType.ERROR);
                    // As with the capacity error, the form comes back with fresh lists and no
                    // selections.
                    return View(Model());
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }


        }
        /// <summary>
        /// Accommodation list
        /// </summary>
        /// <returns></returns>
        public ActionResult Index()
        {
            // Every row of the details view is loaded with no filter and handed to the view
            // through ViewBag, not as the model.
            List<AccommodationVM> accomdationList = db.VW_AccommodationDetails
              .Select(accom => new AccommodationVM
              {
                  AccommodationID = accom.AccommodationID,
                  BuildingnName = accom.BuildingnName,
                  RoomNumber = accom.RoomNumber,
                  RoomCategory = accom.RoomCategory,
                  Status = accom.Status,
              }).ToList();
            ViewBag.AccomdationList = accomdationList;
            ViewBag.EmployeeID = CommonMethods.GetEmployeesListDDL();

            return View();
        }

        public ActionResult GetEmployees(string ID)
        {
            // The ID text goes to the stored procedure unchanged, and each result's IqumaID is
            // sent back as EmployeeNumber.
            var list = db.SP_GetEmployeeClientCaterogery(ID)
                        .Select(sm => new EmployeeViewModel
                        {
                            EmployeeNumber = sm.IqumaID,
                            FullName = sm.EmployeeName,
                        }
                        ).ToList();
            // MVC refuses to return JSON to a GET request unless AllowGet is given.
            return Json(list, JsonRequestBehavior.AllowGet);

        }
        public ActionResult GeRooms(int BuildingID)
        {
            // Only the ID and number of each room in the building are returned.
            var list = db.SP_GetRoomDetails(BuildingID)
                         .Select(sm => new RoomVM
                         {
                             RoomID = sm.RoomID,
                             RoomNumber = sm.RoomNumber,

                         }
                         ).ToList();
            return Json(list, JsonRequestBehavior.AllowGet);
        }
        [HttpPost]
        public JsonResult ChangeCheckOut(int AccommodationID, string CheckOutDate)
        {
            // The parsed date is turned into text and parsed again with DateTime.Parse, which
            // reads it with the current culture.
            var str = CommonMethods.ParseDateTime(CheckOutDate).ToString();
            DateTime dtime = DateTime.Parse(str);
            var accommodation = db.Accommodations.Where(x => x.AccommodationID == AccommodationID).FirstOrDefault();
            // Only the first stay on this row whose Status is true is closed. If either record is
            // missing, nothing is saved.
            var stay = db.EmployeeAcoommdations.Where(x => x.AccommodationID == AccommodationID && x.Status == true).FirstOrDefault();
            if (accommodation != null && stay != null)
            {
                stay.CheckOutDate = dtime;
                stay.Status = false;
                stay.ModifiedBy = CommonMethods.CurrentUserID;
                stay.ModifiedDate = DateTime.Now;
                accommodation.Status = true;
                db.SaveChanges();
            }

            // The same reply is sent whether or not anything was changed.
            return Json("sucess", JsonRequestBehavior.AllowGet);
        }
    }
}
