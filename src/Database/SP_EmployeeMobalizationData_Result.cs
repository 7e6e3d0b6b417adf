/*
 * Row shape for employee mobilization query results: ids for the employee, project monitor and
 * employment type, plus display names and a status flag. When read through Database.SqlQuery, each
 * column fills the property of the same name.
 */
namespace GASDatabase.Database
{
    using System;
    using System.Collections.Generic;

    public partial class SP_EmployeeMobalizationData_Result
    {
        public Nullable<int> EmployeeID { get; set; }
        public Nullable<int> ProjectMonitorID { get; set; }
        public Nullable<int> EmployeementTypeID { get; set; }
        public string EmployeeNumber { get; set; }
        public string FullName { get; set; }
        public string CategoryName { get; set; }
        public string EmployeementTypeName { get; set; }
        public string ProjectName { get; set; }
        public string AgencyName { get; set; }
        /// <summary>
        /// This is a string rather than a DateTime, so its dates arrive in whatever text form the
        /// query produces.
        /// </summary>
        public string MobilizationDates { get; set; }
        public Nullable<bool> Status { get; set; }
    }
}
