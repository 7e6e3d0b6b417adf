/*
 * Read model of one employee on one project, with category, employment type, number, name,
 * project, agency, mobilization dates and status.
 */
namespace GASDatabase.Database
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    public partial class VW_ProjectEmployeesData
    {
        /// <summary>
        /// Composite key part 0; with ProjectMonitorID as part 1 the pair is unique, so an employee
        /// can appear once per project monitor.
        /// </summary>
        [Key, Column(Order = 0)]
        public int EmployeeID { get; set; }
        [Key, Column(Order = 1)]
        public int ProjectMonitorID { get; set; }
        public int CategoryID { get; set; }
        public Nullable<int> EmployeementTypeID { get; set; }
        public string EmployeeNumber { get; set; }
        public string FullName { get; set; }
        public string CategoryName { get; set; }
        public string EmployeementTypeName { get; set; }
        public string ProjectName { get; set; }
        public string AgencyName { get; set; }
        public string MobilizationDates { get; set; }
        public Nullable<bool> Status { get; set; }
    }
}
