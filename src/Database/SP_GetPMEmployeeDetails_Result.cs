/*
 * Row shape of an employee's id, number, full name and category name, each filled from the column
 * of the same name.
 */
namespace GASDatabase.Database
{
    using System;
    using System.Collections.Generic;

    public partial class SP_GetPMEmployeeDetails_Result
    {
        public Nullable<int> EmployeeID { get; set; }
        public string EmployeeNumber { get; set; }
        public string FullName { get; set; }
        public string CategoryName { get; set; }
    }
}
