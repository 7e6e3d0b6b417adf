/*
 * Read model of one user with employee id, number and full name, role name and a required active
 * flag, keyed by UserID.
 */
namespace GASDatabase.Database
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;

    public partial class VW_UsersInformation
    {
        [Key]
        public int UserID { get; set; }
        public int EmployeeID { get; set; }
        public string EmployeeNumber { get; set; }
        public string FullName { get; set; }
        public string UserRoleName { get; set; }
        public bool IsActive { get; set; }
    }
}
