/*
 * Handles manpower requests: a create form filled with dropdown data, the insert of a posted
 * request, a listing read from the VW_ViewManPowerRequest view, and a department approval step.
 * Model builds the form's view model by loading category, location, project and employment-type
 * lists from CommonMethods and setting the selected IDs to 0. Index and the GET approval page run
 * the same projection and pass the result in ViewBag.MPRequestlist. The approval POST updates one
 * ManpowerRequest row by ID and answers with JSON.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using DalvaLio.Models;
using GASDatabase.Database;

namespace DalvaLio.Controllers
{
    public class ManpowerRequestController : Controller
    {
        FSDEntities db = new FSDEntities();
        // GET: ManpowerRequest

        #region MPRequstByEngineering

        public ManpowerRequestVM Model()
        {
            // The create form needs these dropdown lists, so the GET Create builds its view model
            // here rather than sending an empty one.
            ManpowerRequestVM model = new ManpowerRequestVM();
            model.CategoryListDDL = CommonMethods.GetCategoryListDDL();
            model.LocationGroupDDL = CommonMethods.GetLocationsListDDL();
            // The selected location, project and employment-type IDs start at 0 before the form is
            // first shown.
            model.LocationID = 0;
            model.ProjectGroupDDL = CommonMethods.GetProjectListDDL();
            model.ProjectID = 0;
            model.EmployeeTypeGroupDDL = CommonMethods.GetEmployeementTypeListDDL();
            model.EmployeementTypeID = 0;

            return model;
        }

        [HttpGet]
        public ActionResult Create()
        {
            try
            {
                //Get the master data
                ManpowerRequestVM model = Model();

                //Return the View
                return View(model);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        [HttpPost]
        public ActionResult Create(ManpowerRequestVM model)
        {
            // DepartmentApprovalStatus and the approval fields are not set here, so a new request
            // keeps the entity's defaults until the approval action sets them.
            try
            {
                //Convert View Model to model class
                ManpowerRequest objModel = new ManpowerRequest
                {
                    JobTitle = model.JobTitle,
                    CategoryID = model.CategoryID,
                    ProjectID = model.ProjectID,
                    LocationID = model.LocationID,
                    NoofPositions = model.NoofPositions,
                    EmployeementTypeID = model.EmployeementTypeID,
                    RequestDepartment = model.RequestDepartment,

                    //engineering
                    RequestedBy = model.RequestedBy, // dept
                    RequestDate = model.RequestDate, // dept
                    ExpectedDate = model.ExpectedDate, //dept
                    ProposedSalary = model.ProposedSalary, //dept
                    RequiredSkills = model.RequiredSkills, //dept
                    Reasonfor = model.Reasonfor, //dept
                    CreatedBy = "",
                    CreatedDate = DateTime.Now
                };

                //Save Info
                db.ManpowerRequests.Add(objModel);
                // After the insert the browser is redirected to Index, which rereads the list from
                // the database view.
                db.SaveChanges();
                return RedirectToAction("Index");

            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion
        public ActionResult Index()
        {           
            // Names such as DepartmentName and ProjectName come already resolved from the database
            // view instead of from ManpowerRequest columns.
            var mprequests = db.VW_ViewManPowerRequest.Select(mpreq => new ManpowerRequestVM
            {
                ManpowerRequestID = mpreq.ManpowerRequestID,
                JobTitle = mpreq.JobTitle,
                DepartmentName = mpreq.DepartmentName,
                DesignationName = mpreq.DesignationName,
                ProjectName = mpreq.ProjectName,
                NoofPositions = mpreq.NoofPositions,
                RequestDepartmentName = mpreq.RequestDepartmentName,
                DepartmentApprovalStatus = mpreq.DepartmentApprovalStatus

            });
            ViewBag.MPRequestlist = mprequests.ToList();
            return View();
        }


        public ActionResult ManpowerDeptApproval()
        {
            // This is the same query and ViewBag key as Index with no filter, so the approval page
            // lists every row of the view, approved or not.
            var mprequests = db.VW_ViewManPowerRequest.Select(mpreq => new ManpowerRequestVM
            {
                ManpowerRequestID = mpreq.ManpowerRequestID,
                JobTitle = mpreq.JobTitle,
                DepartmentName = mpreq.DepartmentName,
                DesignationName = mpreq.DesignationName,
                ProjectName = mpreq.ProjectName,
                NoofPositions = mpreq.NoofPositions,
                RequestDepartmentName = mpreq.RequestDepartmentName,
                DepartmentApprovalStatus = mpreq.DepartmentApprovalStatus

            });
            ViewBag.MPRequestlist = mprequests.ToList();
            return View();
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public JsonResult ManpowerDeptApproval(int ManpowerRequestID, int DepartmentApprovalStatus)
        {
            // An ID that matches no row changes nothing and still gets the same JSON reply.
            ManpowerRequest objModel = db.ManpowerRequests.Where(x => x.ManpowerRequestID == ManpowerRequestID).FirstOrDefault();
            if(objModel != null)
            {
                // The status is stored as the posted integer, with no range check here.
                objModel.DepartmentApprovalStatus = DepartmentApprovalStatus;
                objModel.DepartmentApprovalBy = "";
                // The approval date is the server's local time.
                objModel.DepartmentApprovalDate = DateTime.Now;

                //Save
                db.SaveChanges();
            }
            // Json needs no JsonRequestBehavior argument here, because that setting matters only
            // for GET requests.
            return Json("sucess");
        }
    }
}
