/*
 * Records employee visits to accommodation buildings. Index reads every row of a visitor view into
 * ViewBag. The GET Create puts building and employee dropdowns in ViewBag. The POST Create turns
 * the posted date and time strings into a DateTime and a TimeSpan, saves one AccommodationVisit
 * and redirects to Index. When validation fails, it rebuilds the dropdowns and shows the form
 * again with the posted values.
 */
using DalvaLio.Models;
using GASDatabase.Database;
using System;
using System.Linq;
using System.Web.Mvc;

namespace DalvaLio.Controllers
{
    public class AccommodationVisitController : Controller
    {
        FSDEntities db = new FSDEntities();

        // GET: AccommodationVisit
        public ActionResult Index()
        {
            var visiterslist = db.VW_AccommodationVisiterData
                .Select(av=> new AccommodationVisitVM
                {
                    RequestID = av.RequestID,
                    BuildingName = av.BuildingnName,
                    VisiterEmployeeID = av.VisiterEmployeeID,
                    EmployeeNumber = av.EmployeeNumber,
                    FullName = av.FullName,
                    CategoryName = av.CategoryName,
                    VisitDates = av.VisitDate,
                    VisitTimeSpan = av.VisitTime,
                    Reason = av.Reason
                }).ToList();
            ViewBag.Visiterslist = visiterslist;
            return View();
        }

        [HttpGet]
        public ActionResult Create()
        {
            // The ViewBag keys match the model's BuildingID and VisiterEmployeeID properties.
            ViewBag.BuildingID = CommonMethods.GetBuildingListDDL();
            ViewBag.VisiterEmployeeID = CommonMethods.GetEmployeesListDDL();
            return View();
        }

        //POST: AccommodationVisit/Create
        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Create(AccommodationVisitVM model)
        {
            try
            {
                if (ModelState.IsValid)
                {
                   
                    //Convert String to date format
                    var str = CommonMethods.ParseDateTime(model.VisitDates).ToString();
                    DateTime dt = DateTime.Parse(str);
                    //Convert String to Time Format
                    DateTime dtime = DateTime.Parse(model.VisitTimeSpan);
                    TimeSpan ts = dtime.TimeOfDay;

                    var addNew = new AccommodationVisit
                    {
                        BuildingID = model.BuildingID,
                        VisiterEmployeeID = model.VisiterEmployeeID,
                        VisitDate = dt,
                        VisitTime = ts,
                        Reason = model.Reason,
                        CreatedBy = CommonMethods.CurrentUserID,
                        CreatedDate = DateTime.Now
                    };
                    db.AccommodationVisits.Add(addNew);
                    db.SaveChanges();
                    return RedirectToAction("Index");
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
            // This is reached only when validation fails; the lists are rebuilt because ViewBag
            // does not carry over between requests.
            ViewBag.BuildingID = CommonMethods.GetBuildingListDDL();
            ViewBag.VisiterEmployeeID = CommonMethods.GetEmployeesListDDL();
            return View(model);
        }
    }
}
