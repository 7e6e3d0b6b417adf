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
        private FSDEntities db = new FSDEntities();
        // GET: ManpowerRFQ/Create
        [HttpGet]
        public ActionResult Create()
        {
            try
            {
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
                db.SaveChanges();
                return RedirectToAction("Index");
            }
            catch (Exception ex)
            { throw ex; }

        }
        public ActionResult Index()
        {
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

            return View();
        }

        public ActionResult Edit(int? RFQ_ManpowerRequestID)
        {

            ViewBag.PONumberList = db.ProjectMonitorMasters.Select(pm => new ProjectMonitorVM { ProjectMonitorID = pm.ProjectMonitorID, ProjectName = pm.ProjectName }).ToList();
            var getrequestDetail = db.RFQ_ManpowerRequest.Find(RFQ_ManpowerRequestID);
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
            };
            return View(model);
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Edit(DepartmentVM model)
        {
            if (ModelState.IsValid)
            {
                var dept = (db.Departments.Where(x => x.DepartmentID == model.DepartmentID)).FirstOrDefault();
                if (dept != null)
                {
                    dept.DepartmentName = model.DepartmentName;
                    dept.IsActive = model.IsActive;
                    dept.ModifiedBy = "";
                    dept.ModifiedDate = DateTime.Now;
                    db.SaveChanges();
                    return RedirectToAction("Index");
                }
            }
            return View(model);
        }
        public ActionResult GetProjectName(int ProjectMonitorID)
        {
            List<ProjectMonitorVM> ProjectName = db.ProjectMonitorMasters.Where(sm => sm.ProjectMonitorID == ProjectMonitorID).Select(sm => new ProjectMonitorVM
            {
                ProjectMonitorID = sm.ProjectMonitorID,
                ProjectName = sm.ProjectName
            }).ToList();

            return Json(ProjectName, JsonRequestBehavior.AllowGet);

        }
    }
}
