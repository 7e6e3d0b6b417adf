/*
 * Entity granting one employee, under one role, access to one screen within a main module. It
 * carries a nullable Status flag and a creation stamp, and ID is the key by convention.
 */
namespace GASDatabase.Database
{
    using System;
    using System.Collections.Generic;

    public partial class MenuScreenAccess
    {
        public int ID { get; set; }
        public string MainModuleCode { get; set; }
        public int EmployeeID { get; set; }
        public int Screen_Code { get; set; }
        public int UserRoleID { get; set; }
        public Nullable<bool> Status { get; set; }
        public string CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
    }
}
