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
            var emp = db.Designations.ToList();
            return Json(emp, JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public JsonResult Insert(Designation employee)
        {
            if (employee != null)
            {
                db.Designations.Add(employee);
                db.SaveChanges();
                return Json(new { success = true });
            }
            return Json(new { success = false });
        }

        [HttpPost]
        public JsonResult Update(Designation updatedEmployee)
        {
            var emp = db.Designations.Find(updatedEmployee.DesignationID);
            if (emp == null)
            {
                return Json(new { success = false });
            }

            emp.DesignationName = updatedEmployee.DesignationName;
            
            db.SaveChanges();
            return Json(new { success = true });
        }

        [HttpPost]
        public JsonResult Delete(int id)
        {
            var emp = db.Designations.Find(id);
            if (emp == null)
            {
                return Json(new { success = false });
            }
            db.Designations.Remove(emp);
            db.SaveChanges();
            return Json(new { success = true });
        }
    }
}
