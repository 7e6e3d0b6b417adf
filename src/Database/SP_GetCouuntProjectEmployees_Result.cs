/*
 * Row shape giving, for each project monitor and category, a Quantity and an AssignedEmployees
 * count.
 */
namespace GASDatabase.Database
{
    using System;
    using System.Collections.Generic;

    public partial class SP_GetCouuntProjectEmployees_Result
    {
        public int ProjectMonitorID { get; set; }
        public Nullable<int> Category { get; set; }
        public string CategoryName { get; set; }
        /// <summary>
        /// Quantity and ProjectMonitorID are non-nullable, so a NULL in either column makes the
        /// read throw.
        /// </summary>
        public int Quantity { get; set; }
        public string EmployeementTypeName { get; set; }
        public Nullable<int> AssignedEmployees { get; set; }
    }
}
