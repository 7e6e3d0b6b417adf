/*
 * A lookup row pairing DepartmentID with DepartmentName, plus an optional active flag and creation
 * and modification stamps.
 */
namespace GASDatabase.Database
{
    using System;
    using System.Collections.Generic;

    public partial class Department
    {
        public int DepartmentID { get; set; }
        public string DepartmentName { get; set; }
        /// <summary>
        /// Nullable, so a department can be marked neither active nor inactive.
        /// </summary>
        public Nullable<bool> IsActive { get; set; }
        public string CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public string ModifiedBy { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
    }
}
