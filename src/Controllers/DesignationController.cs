/*
 * Exposes Designation rows as JSON for a client-side page. GetEmployee returns all of them, while
 * Insert, Update and Delete reply with a success flag.
 */
using GASDatabase.Database;
using System.Linq;
using System.Web.Mvc;

namespace DalvaLio.Controllers
{
    public class DesignationController : Controller
    {
        FSDEntities db = new FSDEntities();

        [HttpGet]
        public ActionResult Create()
        {
            return View();
        }

        [HttpGet]
        public JsonResult GetEmployee()
        {
            // Serializes the entities themselves, so every mapped property is sent.
            var designations = db.Designations.ToList();
            return Json(designations, JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public JsonResult Insert(Designation employee)
        {
            if (employee != null)
            {
                // The posted entity is added as bound, with every field taken from the request.
                db.Designations.Add(employee);
                db.SaveChanges();
                return Json(new { success = true });
            }
            return Json(new { success = false });
        }

        [HttpPost]
        public JsonResult Update(Designation updatedEmployee)
        {
            var designation = db.Designations.Find(updatedEmployee.DesignationID);
            if (designation == null)
            {
                return Json(new { success = false });
            }

            // Only the name is copied onto the loaded row; other posted fields are ignored.
            designation.DesignationName = updatedEmployee.DesignationName;
            
            db.SaveChanges();
            return Json(new { success = true });
        }

        [HttpPost]
        public JsonResult Delete(int id)
        {
            // A missing id yields success false rather than an error.
            var designation = db.Designations.Find(id);
            if (designation == null)
            {
                return Json(new { success = false });
            }
            db.Designations.Remove(designation);
            db.SaveChanges();
            return Json(new { success = true });
        }
    }
}
