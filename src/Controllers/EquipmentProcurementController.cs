using DalvaLio.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using GASDatabase.Database;

namespace DalvaLio.Controllers
{
    /// <summary>
    /// This Controll is for Equipment_Procurement (Add New Equipment to the System)
    /// </summary>
    public class EquipmentProcurementController : Controller
    {
       
        /// <summary>
        /// One context per controller instance. Every action here reads and writes through it, so
        /// rows added in Create stay tracked by it until SaveChanges.
        /// </summary>
        FSDEntities db = new FSDEntities();

        #region Index - All the List of equipments stored in the system
        [HttpGet]
        public ActionResult Index()
        {

            // The view already joins procurement, equipment, type and supplier, so no further
            // lookups are needed per row.
            var query = db.VW_EquipmentProcumnetDetaails;

            var Equipmentslist = (from e in query
                                  select new Equipment_ProcurementVM()
                                  {
                                      EquipmentID = e.EquipmentID,
                                      Equipment_ProcurementID = e.Equipment_ProcurementID,
                                      EquipmentTypeName = e.EquipmentTypeName,
                                      EquipmentName = e.EquipmentName,
                                      Quantity = e.Quantity,
                                      Reamrks = e.Reamrks,
                                      EquipSupplierName = e.EquipSupplierName,
                                      IsActive = e.IsActive.Value,
                                      Capcity = e.Capcity

                                  });
         
            // ToList runs the query here, so the view gets loaded rows rather than a live query.
            ViewBag.Equipmentslist = Equipmentslist.ToList(); //Equipment list will be in view.bag and fetched in view with the help of model

            return View();
            
        }
        #endregion Get All the list of equipment
        
        #region Create - to add new Equipment to the AC System
        [HttpGet]
        public ActionResult Create()
        {
            // All four dropdown lists have to be set whenever the Create view is rendered.
            ViewBag.EquipmentID = CommonMethods.GetEuipmentListDDL(); //Passing the list of equipment to the Dropdown in the view
            ViewBag.EquipmentTypeID = CommonMethods.GetEuipmentTypeListDDL();//passing equipment type list to the dropdown in the view
            ViewBag.EquipSupplierID = CommonMethods.GetEuipmentSupplierListDDL();//passing equipment supplier list to the Dropdown in the view
            ViewBag.EquipmentMonitorID = CommonMethods.GetEuipmentMonitorListDDL(); //passing equipment monitor list to the dropdown in the view

            return View();
        }

        /// <summary>
        /// to add new Equipment to the AC System
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Create(Equipment_ProcurementVM model)
        {
            try
            {
                if (ModelState.IsValid)
                {
                    //  Checking if the added equipment is owned by the Operator or the Supler, if by Operator, no supplier id will be stored
                    if (model.EuipmentOwner == 1)
                    {
                        model.EquipSupplierID = null;
                    }

                    // Adding newly added equipment to the Procuremnt table in the Database
                    Equipment_Procurement eq = new Equipment_Procurement()
                    {
                        EquipmentID = model.EquipmentID,
                        EuipmentOwner = model.EuipmentOwner,
                        EquipSupplierID = model.EquipSupplierID,
                        Quantity = model.Quantity,
                        IsActive = model.IsActive,
                        Reamrks = model.Reamrks,
                        CreatedBy = CommonMethods.CurrentUserID,
                        CreatedDate = DateTime.Now //Storing Current Date and the time
                    };
                    db.Equipment_Procurement.Add(eq);
                    // Saved first so the procurement row exists before item rows refer to its ID.
                    db.SaveChanges();

                    // After Saving Equipment Procurement, the ID of the added eqipment is read back from eq, which SaveChanges has set
                    int EqpProcurementID = eq.Equipment_ProcurementID;

                    //After the successfull storage of the ID in the Procurement table with, the below code stores the Qantity of the Equipment in the 
                    //Eqpment Item table (Which is to specify the availability of the  equipment)
                    if (EqpProcurementID.ToString() != null)
                    {
                        // The ID used below is the new procurement row's own. One item row and one
                        // mobilisation row are created per unit, so a Quantity of 3 gives three items
                        // and three mobilisations. Zero or a negative Quantity gives none.
                        for (int i = 0; i < model.Quantity; i++)
                        {
                            Equipment_ItemDetail equipment_Item = new Equipment_ItemDetail()
                            {
                                Equipment_ProcurementID = EqpProcurementID,
                                EquipmentMonitorID = model.EquipmentMonitorID,
                                EquipmentID = model.EquipmentID,
                                IsActive = model.IsActive,
                                CreatedBy = CommonMethods.CurrentUserID,
                                CreatedDate = DateTime.Now
                            };
                            db.Equipment_ItemDetail.Add(equipment_Item);
                            // Each item is saved on its own so that it has its ID to attach the
                            // mobilisation to.
                            db.SaveChanges();

                            // After Saving the Equipment into the Database (Right Away) the Equipment Item Id is read back from the saved item into another table to mobilize the equipment
                            int EquipmentItemID = equipment_Item.Equipment_ItemID;

                            if (EquipmentItemID.ToString() != null)
                            {
                                // The mobilisation takes the same monitor as the item it belongs
                                // to.
                                EquipmentItemMobalization eqmb = new EquipmentItemMobalization()
                                {
                                    Equipment_ItemID = EquipmentItemID,
                                    EquipmentMonitorID = model.EquipmentMonitorID,
                                    CreatedBy = CommonMethods.CurrentUserID,
                                    CreatedDate = DateTime.Now
                                };
                                db.EquipmentItemMobalizations.Add(eqmb);
                                // Every SaveChanges is its own commit, so a failure partway
                                // through leaves the rows saved before it in the database.
                                db.SaveChanges();
                            }
                        }
                    }

                    return RedirectToAction("Index");

                }
            }
            catch (Exception e)
            {
                // Rethrows so the error reaches the caller instead of the form being shown again.
                throw e;
            }
            // Reached only when ModelState is invalid: the GET action shows the form again with its four lists.
            return Create();
        }

        #endregion Method for adding new equipment to the AC system

        
        #region  Get the List of Items In Each equpment procurement
        /// <summary>
        /// This method is for filtering the number of iteams under each equipment procurement
        /// and get the list of items.
        /// </summary>
        /// <param name="Equipment_ProcurementID"></param>
        /// <returns></returns>
        public ActionResult ViewEqumentItemDetails(int Equipment_ProcurementID) //Passing the Eqipment Procurement ID into this view to show the list of Items under each equipment
        {

            //Binding in to Model
            var ItemList = (from itm in db.VW_EqupmentItemsDetails //getting the item equipment list and linking to the model
                            where itm.Equipment_ProcurementID == Equipment_ProcurementID //filtering data based on Procurement ID
                              
                              select new Equipment_ProcurementVM() // new Equipment_ProcurementVM() object is selected into the Vie Model in the View
                              {
                                  // One row per item of the given procurement. An unknown ID gives
                                  // an empty list.
                                  EquipmentTypeName = itm.EquipmentTypeName, //binding values to the specified properties
                                  EquipmentName = itm.EquipmentName,
                                  Capcity = itm.Capcity,
                                  IsActive = itm.IsActive.Value,    //Binding values to the specified properties
                                  MobilizationDates = itm.MobilizationDate, //Binding values to the specified properties
                                  DeMobilizationDates = itm.DeMobilizationDate, //Binding values to the specified properties
                              }).ToList();



            //    ------------------------- Binding End          
            ViewBag.ItemList = ItemList;
            return View();
        }

        #endregion Method for getting the list of Equipment Items

        // ############## METHODs Created for Getting DDL Values based on the Modular Values (To fill Respective Calues to the DDLs)
        #region
        //This method is to get the equipment of an equipment type
        public ActionResult GetSupplier(int EquipmentTypeID)
        {
            // Returns the equipment of the chosen type, to fill the equipment dropdown once a type
            // is selected.
            var VmList = db.Equipments.Where(sm => sm.EquipmentTypeID == EquipmentTypeID).Select(sm => new EquipmentVM()
            {
                EquipmentID = sm.EquipmentID,
                EquipmentTypeID = sm.EquipmentTypeID,
                EquipmentName = sm.EquipmentName
            }).ToList();


            // AllowGet lets the dropdown script fetch this with a GET request.
            return Json(VmList, JsonRequestBehavior.AllowGet);
        }

        
        #endregion Methods (GetSipplier, => to get values from equipment to DDL in the view
 
    }
}
