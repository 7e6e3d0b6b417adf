/*
 * Turns overseas applicants into employees and records their onboarding, and produces a local
 * offer letter as a PDF download. The OverseasEmployeeOnBoard page offers the project monitor
 * list, and ViewOverseasOnBoard returns that monitor's applicants as a partial grid. The selected
 * rows are posted back with one joining date, one arrival date and one onboarding flag. For an
 * applicant with no EmployeeOnBoard row, the post creates Employee, EmployeeOnBoard and
 * EmployeeProjectMonitor rows in that order, then links the applicant record to the new employee.
 * Otherwise only the joining date is changed. OfferLetterReport fills an RDLC report from a stored
 * procedure and writes the rendered bytes straight to the response.
 */
using DalvaLio.Models;
using GASDatabase.Database;
using Microsoft.Reporting.WebForms;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Web;
using System.Web.Mvc;

namespace DalvaLio.Controllers
{
  public class EmployeeOnBoardController : Controller
  {
    /// <summary>
    /// Shared by every action of this controller instance for reads and saves.
    /// </summary>
    FSDEntities db = new FSDEntities();

    /// <summary>
    /// Builds a view model with only the applicant dropdown list filled.
    /// </summary>
    public EmployeeOnBoardVM Model()
    {

      EmployeeOnBoardVM IM = new EmployeeOnBoardVM
      {
        ApplicantListDDL = CommonMethods.GetApplicantDDL()

      };

      return IM;
    }
    public ActionResult OverseasEmployeeOnBoard()
    {
      ViewBag.ProjectMonitorID = CommonMethods.GetProjectMonitorListDDL();
      return View();
    }
    public ActionResult ViewOverseasOnBoard(int ProjectMonitorID)
    {

      // Maps one project monitor's onboarding view rows for the partial grid; AgencyName is
      // carried in SupplierName and JoiningDate in JoinedDate.
      List<ApplicantCVRegistrationVM> AttList = (from ap in db.VW_EmployeeOnBoarding_Overseas
                                                 where ap.ProjectMonitorID == ProjectMonitorID
                                                 select new ApplicantCVRegistrationVM()
                                                 {
                                                   ApplicantID = ap.ApplicantID,
                                                   FullName = ap.FullName,

                                                   IqumaID = ap.IqumaID,
                                                   CategoryName = ap.CategoryName,
                                                   SupplierName = ap.AgencyName,
                                                   EmployeeOnBoarding = ap.EmployeeOnBoarding,
                                                   Status = ap.Status,
                                                   JoinedDate = ap.JoiningDate,
                                                   OfferLetterNo = ap.OfferLetterNo,
                                                   EmployeeNumber = ap.EmployeeNumber,
                                                   ClientName = ap.ClientName,
                                                   ArrivalDate = ap.ArrivalDate
                                                 }).ToList();
      return PartialView("_ViewOverseasOnBoard", AttList);

    }
    /// <summary>
    /// JoiningDate, ArrivalDate and EmployeeOnBoarding are shared by all applicants in the posted
    /// list.
    /// </summary>
    [HttpPost]
    public ActionResult OverseasEmployeeOnBoard(List<EmployeeOnBoardVM> model, string JoiningDate, bool EmployeeOnBoarding, string ArrivalDate)
    {

      try
      {
        // Each date goes through CommonMethods.ParseDateTime, is turned to text and parsed back
        // with DateTime.Parse in the current culture. This happens before the loop, so a date that
        // fails to parse throws before any row is written.
        string j2 = CommonMethods.ParseDateTime(JoiningDate).ToString();
        DateTime jAct = DateTime.Parse(j2);

        string ad2 = CommonMethods.ParseDateTime(ArrivalDate).ToString();
        DateTime ArrivDate = DateTime.Parse(ad2);

        foreach (var item in model)
        {
          // Whether an onboarding row already exists for the applicant decides between creating
          // the employee and updating the joining date.
          var CheckList = db.EmployeeOnBoards
                       .Where(x => x.ApplicantID == item.ApplicantID).FirstOrDefault();
          if (CheckList == null)
          {
            // The applicant's registration supplies the new employee's data; its IqumaID becomes
            // EmployeeNumber, and SupplierID becomes AgencyID.
            ApplicantCVRegistration AC = db.ApplicantCVRegistrations
           .Where(x => x.ApplicantID == item.ApplicantID).FirstOrDefault();


            Employee emp = new Employee
            {
              EmployeeNumber = AC.IqumaID,
              FullName = AC.FullName,
              EmployeementTypeID = AC.EmployeementTypeID,



              AgencyID = AC.SupplierID,
              CategoryID = AC.CategoryID,
              Nationality = AC.Nationality,
              MobileNo = AC.MobileNumber,
              ProjectMonitorID = AC.ProjectMonitorID,

              IsActive = true,
              DirectRecruitment = false,
              CreatedBy = CommonMethods.CurrentUserID,
              CreatedDate = DateTime.Now
            };
            db.Employees.Add(emp);
            // Saving here lets Entity Framework fill emp.EmployeeID, which the onboarding and
            // project monitor rows below need.
            db.SaveChanges();

            int newEmployeeID = emp.EmployeeID;

            EmployeeOnBoard empOnboard = new EmployeeOnBoard
            {
              ApplicantID = item.ApplicantID,
              OfferLetterNo = item.OfferLetterNo,
              JoiningDate = jAct,
              ArrivalDate = ArrivDate,
              EmployeeID = newEmployeeID,
              CreatedBy = CommonMethods.CurrentUserID.ToString(),
              CreatedDate = DateTime.Now
             
            };
            db.EmployeeOnBoards.Add(empOnboard);
            // Each of the three inserts is saved separately, so a failure after the first save
            // leaves an Employee without its onboarding or project monitor row.
            db.SaveChanges();


            EmployeeProjectMonitor empProjectMonitor = new EmployeeProjectMonitor
            {
              EmployeeID = newEmployeeID,
              ProjectMonitorID = AC.ProjectMonitorID,
              CreatedBy = CommonMethods.CurrentUserID.ToString(),
              CreatedDate = DateTime.Now
            };
            db.EmployeeProjectMonitors.Add(empProjectMonitor);
            db.SaveChanges();


            if (AC != null)
            {
              // Links the applicant to the new employee, stores the posted onboarding flag and
              // sets Status to 2.
              AC.EmployeeID = newEmployeeID;
              AC.EmployeeOnBoarding = EmployeeOnBoarding;
              AC.Status = 2;
              db.SaveChanges();
            }

          }
          else if (EmployeeOnBoarding == true || EmployeeOnBoarding == false)
          {
            EmployeeOnBoard onBoard = db.EmployeeOnBoards
          .Where(x => x.ApplicantID == item.ApplicantID).FirstOrDefault();
            onBoard.JoiningDate = jAct;
            onBoard.ModifiedBy = "";
            onBoard.ModifiedDate = DateTime.Now;
            db.SaveChanges();
          }

        }
      
        // Replies with the JSON string "Insert" for both created and updated applicants.
        return Json("Insert", JsonRequestBehavior.AllowGet);
      }
      catch (Exception ex)
      {
        throw ex;
      }

    }


    public ActionResult OfferLetterReport(int ApplicantID)
    {
      try
      {
        Warning[] warnings;
        string[] streamIds;
        string mimeType = string.Empty;


        string encoding = string.Empty;
        string extension = string.Empty;



        // A separate context from db is used for the stored procedure call.
        FSDEntities fsd = new FSDEntities();
        // Maps the stored procedure's rows for the report; a null JoiningDate becomes
        // DateTime.MinValue through GetValueOrDefault.
        List<OfferLetterReportVM> OLR = fsd.SP_LocalOfferLetterReport(ApplicantID).Select(sm => new OfferLetterReportVM()
        {
          OfferLetterNo = sm.OfferLetterNo,
          JoiningDate = sm.JoiningDate.GetValueOrDefault(),
          ApplicantID = sm.ApplicantID,
          Status = sm.Status,
          FullName = sm.FullName,
          EmployeeID = sm.EmployeeID

        }).ToList();




        foreach (OfferLetterReportVM sm in OLR)
        {
          if (sm != null)
          {

            // Sets the thread culture to "en" for the rest of the work on this thread.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en");
            CultureInfo cultureUS = new CultureInfo("en-US");

            // The date is formatted as MM/dd/yyyy and parsed back with en-US, which yields the
            // same calendar date with the time of day dropped.
            string date2 = sm.JoiningDate.ToString("MM/dd/yyyy");
            var Eng_JoiningDate = DateTime.ParseExact(date2, "MM/dd/yyyy", CultureInfo.CreateSpecificCulture("en-US"));
            cultureUS.DateTimeFormat.Calendar = new GregorianCalendar();
            sm.JoiningDate = Eng_JoiningDate.Date;
          }
        }


        ReportViewer ReportViewer = new ReportViewer();
        ReportViewer.ProcessingMode = ProcessingMode.Local;
        // The report definition is resolved from the application's physical root plus the Reports
        // folder.
        ReportViewer.LocalReport.ReportPath = Request.MapPath(Request.ApplicationPath) + "Reports\\LocalApplicantOfferLetter.rdlc";

        // "DataSet1" has to match the dataset name declared inside the RDLC file, or the report
        // gets no data.
        ReportDataSource rds = new ReportDataSource("DataSet1", OLR);


        ReportViewer.LocalReport.DataSources.Add(rds);
        ReportViewer.SizeToReportContent = true;


        // Rendering to "pdf" returns the bytes and fills mimeType and extension, which the
        // response headers below use.
        byte[] bytes = ReportViewer.LocalReport.Render(
                "pdf", null, out mimeType, out encoding, out extension,
                out streamIds, out warnings);


        ViewBag.ReportViewer = ReportViewer;


        Response.Buffer = true;
        Response.Clear();
        Response.ContentType = mimeType;
        // Sends the PDF as an attachment whose file name contains the ApplicantID and the
        // extension reported by the renderer.
        Response.AddHeader("content-disposition", "attachment; filename= Offer Leteer - " + ApplicantID + "." + extension); Response.BinaryWrite(bytes);
        Response.Flush();

        // The response body is already written and flushed, so an empty result stops MVC from
        // rendering anything more.
        return new EmptyResult();

      }
      catch (Exception ex)
      {
        // On failure the exception message is written into the response, and the action then
        // returns a redirect to Home/Index.
        Response.Write(ex.Message.ToString());
      }


      return RedirectToAction("Index", "Home");
    }

  }
}
