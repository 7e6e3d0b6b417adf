/*
 * Serves the local and overseas applicant registration pages; each action takes no input and
 * returns its default view with no model.
 */
using DalvaLio.Models;
using System.Security.Cryptography;
using System.Web;
using System.Web.Mvc;

namespace DalvaLio.Controllers
{
    public class RecruitmentController : Controller
    {
        #region LocalApplicantRegister
        public ActionResult LocalApplicantRegister()
        {
            return View();
        }
        #endregion LocalApplicantRegister

        #region OverseasApplicantRegister
        public ActionResult OverseasApplicantRegister()
        {
            return View();
        }
        #endregion OverseasApplicantRegister
    }
}
