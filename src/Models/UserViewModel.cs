/*
 * Holds a user account with its employee and role, each as an ID beside display names, both
 * password fields as plain strings, and SelectListItem lists offering employees and roles for
 * drop-downs.
 */
using System.Collections.Generic;
using System.Web.Mvc;

namespace DalvaLio.Models
{
    public class UserViewModel
    {
        public int UserID { get; set; }
        public int EmployeeID { get; set; }
        public string EmployeeNumber { get; set; }
        public string EmployeeName { get; set; }
        public string FullName { get; set; }
        public int UserRoleID { get; set; }
        public string UserRoleName { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string OldPassword { get; set; }
        public bool IsActive { get; set; }
        public List<SelectListItem> EmployeeListGroupDDL { get; set; }
        public List<SelectListItem> UserroleListGroupDDL { get; set; }
    }
}
