/*
 * Read model of one employee with number, name, category, employment type, agency and a project
 * monitor text, keyed by EmployeeID.
 */
namespace GASDatabase.Database
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;

    public partial class VW_EmployeeNOTExistProject
    {
        [Key]
        public int EmployeeID { get; set; }
        public string EmployeeNumber { get; set; }
        public string FullName { get; set; }
        public Nullable<int> CategoryID { get; set; }
        public string CategoryName { get; set; }
        public Nullable<int> EmployeementTypeID { get; set; }
        public string EmployeementTypeName { get; set; }
        public string AgencyName { get; set; }
        /// <summary>
        /// A string here, unlike the integer ProjectMonitorID fields in other models.
        /// </summary>
        public string ProjectMonitor { get; set; }
    }
}
