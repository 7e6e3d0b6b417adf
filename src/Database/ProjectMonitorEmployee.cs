/*
 * Entity assigning an employee in a category to a project monitor from a start date. It carries
 * flags for mobilization, project extension and attStatus.
 */
namespace GASDatabase.Database
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;

    public partial class ProjectMonitorEmployee
    {
        /// <summary>
        /// PME_ID is marked as key because it fits no naming convention.
        /// </summary>
        [Key]
        public int PME_ID { get; set; }
        public Nullable<int> ProjectMonitorID { get; set; }
        public Nullable<int> EmployeeID { get; set; }
        public Nullable<int> Category { get; set; }
        public Nullable<System.DateTime> StartDate { get; set; }
        /// <summary>
        /// These three flags are nullable, so readers must treat null separately from false.
        /// </summary>
        public Nullable<bool> MobalizationStatus { get; set; }
        public Nullable<bool> ExtendProject { get; set; }
        public Nullable<bool> attStatus { get; set; }
        public string CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public string ModifiedBy { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
    }
}
