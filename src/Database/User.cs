/*
 * Holds one user account row linking an employee id and a role id to a user name, a password
 * string and an active flag.
 */
namespace GASDatabase.Database
{
    using System;
    using System.Collections.Generic;

    public partial class User
    {
        public int UserID { get; set; }
        public int EmployeeID { get; set; }
        public int UserRoleID { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        /// <summary>
        /// A plain bool, so a value is always present; it is false on a new instance.
        /// </summary>
        public bool IsActive { get; set; }
        public string CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
    }
}
