/*
 * Records, per applicant, whether airport transport and accommodation are needed and which
 * accommodation type applies, as Employee_OfferCheckList rows. The single-applicant path runs
 * through the Create form, whose dropdowns come from Model, then redirects to Index. The bulk path
 * starts on the OfferChecklist page, loads one project monitor's applicants through
 * ViewOfferChkList, and posts them back with one shared set of flags. That post inserts a row for
 * each new applicant or overwrites the existing row. GetApplicantData serves an applicant's offer
 * letter numbers as JSON.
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
  public class EmpOfferCheckListController : Controller
  {
    /// <summary>
    /// One context per controller instance; MVC creates a controller per request, so all queries
    /// and saves in one action share this context and its tracked entities.
    /// </summary>
    FSDEntities db = new FSDEntities();
    /// <summary>
    /// Builds the create-form view model with the applicant and accommodation-type dropdown lists
    /// filled, and AccomodationType starting at 0.
    /// </summary>
    public EmpOfferCheckListVM Model()
    {

      EmpOfferCheckListVM IM = new EmpOfferCheckListVM
      {
        ApplicantListDDL = CommonMethods.GetApplicantDDL(),
        AccommodationTypeGroupDDL = SystemCodeMethods.AccomdationTypeListDDL(),
        AccomodationType =0

      };

      return IM;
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
    /// <summary>
    /// Adds one checklist row from the posted form without looking for an existing row for the same
    /// applicant, so each successful post adds a row; CreatedBy stores the current user ID as text.
    /// </summary>
    [HttpPost]
    public ActionResult Create(EmpOfferCheckListVM model)
    {
      try
      {

        Employee_OfferCheckList emp = new Employee_OfferCheckList
        {
          ApplicantID = model.ApplicantID,

          OfferLetterNo = model.OfferLetterNo,
          AirportTransportRequired = model.AirportTransportRequired,
          AccomodationRequired = model.AccomodationRequired,
          AccomodationType = model.AccomodationType,

          CreatedBy = CommonMethods.CurrentUserID.ToString(),
          CreatedDate = DateTime.Now
        };
        db.Employee_OfferCheckList.Add(emp);
        db.SaveChanges();
      }
      catch (Exception ex)
      {
        throw ex;

      }
      return RedirectToAction("Index");
    }
    public ActionResult Index()
    {
      // Keeps only view rows where at least one of the three checklist fields is non-null, so
      // applicants without any checklist data are not listed.
      return View(db.VW_OnBoardChecklist_Overseas.Where(x => x.AccomodationRequired != null || x.AirportTransportRequired != null || x.AccomodationType != null).ToList());
    }
    /// <summary>
    /// Returns a JSON array with one object per offer detail row of the applicant, each carrying
    /// only OfferLetterNo; an applicant with no offer gives an empty array.
    /// </summary>
    public ActionResult GetApplicantData(int ApplicantID)
    {
      List<EmpOfferCheckListVM> Offer = (from offer in db.EmployeeOfferDetails
                                         where offer.ApplicantID == ApplicantID
                                         select new EmpOfferCheckListVM()
                                         {
                                           OfferLetterNo = offer.OfferLetterNo
                                         }).ToList();
      return Json(Offer, JsonRequestBehavior.AllowGet);
    }

    public ActionResult OfferChecklist()
    {
      // Only the project monitor dropdown is prepared here; the applicant grid arrives later from
      // ViewOfferChkList.
      ViewBag.ProjectMonitorID = CommonMethods.GetProjectMonitorListDDL();
      return View();
    }


    public ActionResult ViewOfferChkList(int ProjectMonitorID)
    {

      // Projects one project monitor's rows into view models for the partial grid; the view's
      // IqumaID is carried in the Passport property.
      List<EmpOfferCheckListVM> AttList = (from ap in db.VW_OnBoardChecklist_Overseas
                                           where ap.ProjectMonitorID == ProjectMonitorID
                                           select new EmpOfferCheckListVM
                                           {
                                             ApplicantID = ap.ApplicantID,
                                             FullName = ap.FullName,
                                             Passport = ap.IqumaID,
                                             CategoryName = ap.CategoryName,
                                             AgencyName = ap.AgencyName,
                                             OfferLetterNo = ap.OfferLetterNo,
                                             AccomodationRequired = ap.AccomodationRequired,
                                             AirportTransportRequired = ap.AirportTransportRequired,
                                             AccomodationType = ap.AccomodationType,
                                             ClientName = ap.ClientName
                                           }).ToList();
      return PartialView("_ViewOfferChkList", AttList);

    }

    /// <summary>
    /// The two flags and Status are applied to every applicant in the list, with Status stored as
    /// AccomodationType. Each applicant is saved on its own, so an exception partway leaves earlier
    /// applicants already written.
    /// </summary>
    [HttpPost]
    public ActionResult OfferChecklist(List<EmpOfferCheckListVM> model, bool AirportTransportRequired, bool AccomodationRequired, int Status)
    {

      try
      {
        foreach (var item in model)
        {
          // The applicant's first existing checklist row, if any, decides between insert and
          // update.
          var CheckList = db.Employee_OfferCheckList
           .Where(x => x.ApplicantID == item.ApplicantID).FirstOrDefault();
          if (CheckList == null)
          {
            Employee_OfferCheckList emp = new Employee_OfferCheckList
            {
              ApplicantID = item.ApplicantID,
              OfferLetterNo = item.OfferLetterNo,
              AirportTransportRequired = AirportTransportRequired,
              AccomodationRequired = AccomodationRequired,
              AccomodationType = Status,

              CreatedBy = CommonMethods.CurrentUserID.ToString(),
              CreatedDate = DateTime.Now
            };
            db.Employee_OfferCheckList.Add(emp);
            db.SaveChanges();
          }

          else if (AirportTransportRequired == true || AirportTransportRequired == false || AccomodationRequired == true || AccomodationRequired == false)
          {
            // Queries the same first row again; it overwrites the flags and type and sets the
            // modification fields.
            Employee_OfferCheckList AC = db.Employee_OfferCheckList
                  .Where(x => x.ApplicantID == item.ApplicantID).FirstOrDefault();
            AC.AirportTransportRequired = AirportTransportRequired;
            AC.AccomodationRequired = AccomodationRequired;
            AC.AccomodationType = Status;
            AC.ModifiedBy = "";
            AC.ModifiedDate = DateTime.Now;
            db.SaveChanges();
          }


        }
      }
      catch (Exception ex)
      {
        throw ex;
      }
      // Replies with the JSON string "Insert" whether rows were inserted or updated.
      return Json("Insert", JsonRequestBehavior.AllowGet);
    }
  }
}
