/*
 * Shapes for menus and screen access: main modules, sub modules carrying their main module's code
 * and name, screens, and screen rows joined with module, role and employee fields. The classes
 * share string code fields such as MainModuleCode, and nothing here checks that they match.
 */
using System.Web;
using System.Web.Mvc;

namespace DalvaLio.Models
{
    public class MenuMainModuleMasterVM
    {
        public int ID { get; set; }
        public string MainModuleCode { get; set; }
        public string MainModuleName { get; set; }
        /// <summary>
        /// MenuSeries is nullable, so a main module may have no series value.
        /// </summary>
        public int? MenuSeries { get; set; }
    }
    public class SubMenuModuleMaster
    {
        public int ID { get; set; }
        public string MainModuleCode { get; set; }
        public string MainModuleName { get; set; }
        public string Module_Code { get; set; }
        public string Module_Name { get; set; }
    }
    /// <summary>
    /// ScreenVM repeats only the code and name fields of ScreenMasterVM.
    /// </summary>
    public class ScreenVM
    {
        public int Screen_Code { get; set; }
        public string Screen_Name { get; set; }
        
    }

    public class ScreenMasterVM
    {
        public int Screen_Code { get; set; }
        public string Screen_Name { get; set; }
        public string ControllerName { get; set; }
        public string ActionName { get; set; }
        public string MainModuleCode { get; set; }
        public string MainModuleName { get; set; }
        public string Module_Code { get; set; }
        public string Module_Name { get; set; }
        /// <summary>
        /// Status is a plain bool, so an unset screen row reads false.
        /// </summary>
        public bool Status { get; set; }
        public string ScreenURL { get; set; }
        public int UserRoleID { get; set; }
        public int EmployeeID { get; set; }
        public string FullName { get; set; }
        public string EmployeeNumber { get; set; }
        public string MenuIcon { get; set; }
    }
}
