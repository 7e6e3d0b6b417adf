/*
 * Defines MasterViewModel, which has no members, and MasterDropdownDDL, which only groups dropdown
 * option lists for master data so a view can take all of them from one object; each list is null
 * until a caller assigns it.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;

namespace DalvaLio.Models
{
    public class MasterViewModel
    {

    }

    public class MasterDropdownDDL
    {
        public List<SelectListItem> GenderGroupDDL { get; set; }
        public List<SelectListItem> MaritalGroupDDL { get; set; }
        public List<SelectListItem> CountryGroupDDL { get; set; }
        public List<SelectListItem> NationalityGroupDDL { get; set; }
        public List<SelectListItem> DepartmentGroupDDL { get; set; }
        public List<SelectListItem> DesignationGroupDDL { get; set; }
        public List<SelectListItem> LeaveCycleGroupDDL { get; set; }
        public List<SelectListItem> LocationGroupDDL { get; set; }
        public List<SelectListItem> ProjectGroupDDL { get; set; }
    }
}
