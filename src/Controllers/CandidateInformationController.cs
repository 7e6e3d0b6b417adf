/*
 * Serves two views, Index and CandidateInform, with no model or data access.
 */
using System;
using System.Web;
using System.Web.Mvc;

namespace DalvaLio.Controllers
{
    public class CandidateInformationController : Controller
    {
        public ActionResult Index()
        {
            return View();
        }

        public ActionResult CandidateInform()
        {
            return View();
        }
    }
}
