/*
 * Entity for a project with its code, name, active flag and audit stamps. ProjectID is the key by
 * convention.
 */
namespace GASDatabase.Database
{
    using System;
    using System.Collections.Generic;

    public partial class Project
    {
        public int ProjectID { get; set; }
        public string ProjectCode { get; set; }
        public string ProjectName { get; set; }
        /// <summary>
        /// Location holds an int id here, whereas ProjectMonitorMaster keeps Location as text.
        /// </summary>
        public Nullable<int> Location { get; set; }
        public bool IsActive { get; set; }
        public string CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public string ModifiedBy { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
    }
}
