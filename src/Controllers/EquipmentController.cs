/*
 * Lists equipment with its type name and creates new equipment entries. Index joins Equipment to
 * EquipmentType and hands the list to the view through ViewBag. Because it is an inner join,
 * equipment whose type ID matches no type is left out. The Create form gets its type dropdown from
 * ViewBag, and the post checks the anti-forgery token and model state before saving.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using DalvaLio.Models;
using GASDatabase.Database;

namespace DalvaLio.Controllers
{
  public class EquipmentController : Controller
  {
    // GET: Equipment
    // List All Record
    FSDEntities db = new FSDEntities();

    public ActionResult Index()
    {
      // Deferred query; it runs once ToList is called below.
      var EqList = from e in db.Equipments

                   join eqt in db.EquipmentTypes on e.EquipmentTypeID equals eqt.EquipmentTypeID



                   select new EquipmentVM()
                   {
                     EquipmentID = e.EquipmentID,
                     EquipmentName = e.EquipmentName,
                     EquipmentTypeID = e.EquipmentTypeID,
                     EquipmentTypeName = eqt.EquipmentTypeName,
                     Capcity = e.Capcity,
                     EquipmentDetail = e.EquipmentDetail,
                     IsActive = (bool)e.IsActive
                   };

      ViewBag.Equipmentslist = EqList.ToList();


      return View();
    }


    [HttpGet]
    public ActionResult Create()
    {

      ViewBag.EquipmentTypeID = CommonMethods.GetEuipmentTypeListDDL();
      return View();
    }
    [HttpPost]
    [ValidateAntiForgeryToken]
    public ActionResult Create(EquipmentVM model)
    {
      try
      {
        // Only a valid model is saved, followed by a redirect to the list; an invalid one falls
        // through to redisplay the form.
        if (ModelState.IsValid)
        {
          Equipment eq = new Equipment
          {
            EquipmentTypeID = model.EquipmentTypeID,
            EquipmentName = model.EquipmentName,
            Capcity = model.Capcity,
            EquipmentDetail = model.EquipmentDetail,
            IsActive = model.IsActive,
            CreatedBy = CommonMethods.CurrentUserID,
           CreatedDate = DateTime.Now
          };
          db.Equipments.Add(eq);
          db.SaveChanges();
          return RedirectToAction("Index");
        }



      }
      catch (Exception ex)
      {
        throw ex;

      }
      // ViewBag is empty on a new request, so the type dropdown has to be rebuilt before the form
      // is shown again with the posted values.
      ViewBag.EquipmentTypeID = CommonMethods.GetEuipmentTypeListDDL();
      return View(model);
    }
  }
}
