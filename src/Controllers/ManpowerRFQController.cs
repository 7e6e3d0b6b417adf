/*
 * Creates, lists and edits manpower request-for-quotation records through an Entity Framework
 * context that lives as long as the controller. GET actions load dropdown sources into the view
 * model and a project list into ViewBag. POST actions copy view-model fields onto the tracked
 * entity, call SaveChanges and redirect to Index. Index reads from a database view that already
 * carries display names, and GetProjectName serves project data as JSON for script calls.
 */
using DalvaLio.Models;
using GASDatabase.Database;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace DalvaLio.Controllers
{
    public class ManpowerRFQController : Controller
    {
        /// <summary>
        /// Builds an empty create-form model with its dropdown sources filled and the category,
        /// agency and employment-type selections set to 0, so the form opens with nothing chosen.
        /// </summary>
        public RFQ_ManpowerRequestVM Model()
        {
            RFQ_ManpowerRequestVM model = new RFQ_ManpowerRequestVM()
            {
                CategoryGroupDDL = CommonMethods.GetCategoryListDDL(),
                CategoryID = 0,
                SupplierGroupDDL = CommonMethods.GetSupplierListDDL(),
                AgencyID=0,
                ManpowerAgencyGroupDDL = CommonMethods.GetManpowerAgencyDDL(),
                EmployeeTypeGroupDDL=CommonMethods.GetEmployeementTypeListDDL(),
                EmployeementTypeID=0
            };

            return model;
        }
        /// <summary>
        /// One context per controller instance, shared by every action that instance handles.
        /// </summary>
        private FSDEntities db = new FSDEntities();
        // GET: ManpowerRFQ/Create
        [HttpGet]
        public ActionResult Create()
        {
            try
            {
                // The project list reaches the view through ViewBag, not the model, so Edit GET
                // runs the same query.
                ViewBag.PONumberList = db.ProjectMonitorMasters.Select(pm => new ProjectMonitorVM { ProjectMonitorID = pm.ProjectMonitorID, ProjectName = pm.ProjectName }).ToList();
                return View(Model());
            }
            catch (Exception ex)
            { throw ex; }
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Create(RFQ_ManpowerRequestVM model)
        {
            try
            {
                // New requests start with RFQ_Status 1, and the creator and creation time are
                // stamped on the server rather than taken from the form.
                RFQ_ManpowerRequest entryTable = new RFQ_ManpowerRequest
                {
                    EmployeementTypeID = model.EmployeementTypeID,
                    ProjectMonitorID = model.ProjectMonitorID,
                    AgencyID = model.AgencyID,
                    CategoryID = model.CategoryID,
                    NoOfPositions = model.NoOfPositions,
                    RequestedBy = model.RequestedBy,
                    RequestDate = model.RequestDate,
                    ExpectedDate = model.ExpectedDate,
                    RequiredSkills = model.RequiredSkills,
                    SalaryPayType = model.SalaryPayType,
                    MinSalary = model.MinSalary,
                    MaxSalary = model.MaxSalary,
                    Remarks = model.Remarks,
                    RFQ_Status = 1,
                    CreatedBy = CommonMethods.CurrentUserID.ToString(),
                    CreatedDate = DateTime.Now
                };
                db.RFQ_ManpowerRequest.Add(entryTable);
                // SaveChanges inserts the row; if it throws, the catch rethrows and no redirect
                // happens.
                db.SaveChanges();
                return RedirectToAction("Index");
            }
            catch (Exception ex)
            { throw ex; }

        }
        public ActionResult Index()
        {
            // The query is only built here; it runs in the database when ToList is called below.
            var RFQ_Requestlist = db.VW_View_RFQ_ManpowerRequest.Select(mpreq => new RFQ_ManpowerRequestVM
            {
                RFQ_ManpowerRequestID = mpreq.RFQ_ManpowerRequestID,
                EmployeementTypeName=mpreq.EmployeementTypeName,
                AgencyName=mpreq.AgencyName,
                CategoryName=mpreq.CategoryName,
                NoOfPositions=mpreq.NoOfPositions,
                ExpectedDate=mpreq.ExpectedDate,
                RFQ_Status=mpreq.RFQ_Status,
                ProjectMonitorID=mpreq.ProjectMonitorID,
                ProjectName=mpreq.ProjectName
            });

            ViewBag.RFQ_Requestlist = RFQ_Requestlist.ToList();

            // No model is passed, so the view reads the list from ViewBag.RFQ_Requestlist.
            return View();
        }

        public ActionResult Edit(int? RFQ_ManpowerRequestID)
        {

            ViewBag.PONumberList = db.ProjectMonitorMasters.Select(pm => new ProjectMonitorVM { ProjectMonitorID = pm.ProjectMonitorID, ProjectName = pm.ProjectName }).ToList();
            // An id with no matching row falls through to HttpNotFound.
            var getrequestDetail = db.RFQ_ManpowerRequest.Find(RFQ_ManpowerRequestID);
            if (getrequestDetail == null)
            {
                return HttpNotFound();
            }
            // Dropdown sources are rebuilt on every load because a posted form returns only the
            // selected values, not the lists.
            RFQ_ManpowerRequestVM model = new RFQ_ManpowerRequestVM
            {
                RFQ_ManpowerRequestID = getrequestDetail.RFQ_ManpowerRequestID,
                EmployeementTypeID = getrequestDetail.EmployeementTypeID,
                AgencyID = getrequestDetail.AgencyID,
                CategoryID = getrequestDetail.CategoryID,
                NoOfPositions = getrequestDetail.NoOfPositions,
                RequestDate = getrequestDetail.RequestDate,
                ExpectedDate = getrequestDetail.ExpectedDate,
                RequiredSkills = getrequestDetail.RequiredSkills,
                SalaryPayType = getrequestDetail.SalaryPayType,
                MinSalary = getrequestDetail.MinSalary,
                MaxSalary = getrequestDetail.MaxSalary,
                ProjectMonitorID = getrequestDetail.ProjectMonitorID,
                RequestedBy = getrequestDetail.RequestedBy,
                Remarks = getrequestDetail.Remarks,
                RFQ_Status = getrequestDetail.RFQ_Status,
                CategoryGroupDDL = CommonMethods.GetCategoryListDDL(),
                ManpowerAgencyGroupDDL = CommonMethods.GetManpowerAgencyDDL(),
                EmployeeTypeGroupDDL = CommonMethods.GetEmployeementTypeListDDL()
            };
            return View(model);
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Edit(RFQ_ManpowerRequestVM model)
        {
            // If validation fails or the row is not found, control reaches the final return. It
            // reloads the record from the database, so the submitted changes are not shown again.
            if (ModelState.IsValid)
            {
                var rfq = db.RFQ_ManpowerRequest.Find(model.RFQ_ManpowerRequestID);
                if (rfq != null)
                {
                    // RFQ_Status, CreatedBy and CreatedDate are not copied, so they keep their
                    // stored values.
                    rfq.EmployeementTypeID = model.EmployeementTypeID;
                    rfq.ProjectMonitorID = model.ProjectMonitorID;
                    rfq.AgencyID = model.AgencyID;
                    rfq.CategoryID = model.CategoryID;
                    rfq.NoOfPositions = model.NoOfPositions;
                    rfq.RequestedBy = model.RequestedBy;
                    rfq.RequestDate = model.RequestDate;
                    rfq.ExpectedDate = model.ExpectedDate;
                    rfq.RequiredSkills = model.RequiredSkills;
                    rfq.SalaryPayType = model.SalaryPayType;
                    rfq.MinSalary = model.MinSalary;
                    rfq.MaxSalary = model.MaxSalary;
                    rfq.Remarks = model.Remarks;
                    // The entity was loaded through Find and is tracked, so SaveChanges writes
                    // only the changed columns.
                    db.SaveChanges();
                    return RedirectToAction("Index");
                }
            }
            return Edit(model.RFQ_ManpowerRequestID);
        }
        public ActionResult GetProjectName(int ProjectMonitorID)
        {
            // Returns every project whose id matches, which can be an empty list that serializes
            // as [] for an unknown id.
            List<ProjectMonitorVM> ProjectName = db.ProjectMonitorMasters.Where(sm => sm.ProjectMonitorID == ProjectMonitorID).Select(sm => new ProjectMonitorVM
            {
                ProjectMonitorID = sm.ProjectMonitorID,
                ProjectName = sm.ProjectName
            }).ToList();

            // AllowGet is needed because MVC's Json result refuses GET requests by default.
            return Json(ProjectName, JsonRequestBehavior.AllowGet);

        }
    }
}
