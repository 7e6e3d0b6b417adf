/*
 * Row shape pairing an employee's number, name and category with a start date and the attStatus
 * flag that ProjectMonitorEmployee also carries.
 */
namespace GASDatabase.Database
{
    using System;
    using System.Collections.Generic;

    public partial class SP_GetEmployeeTimeSheet_Result
    {
        public Nullable<int> EmployeeID { get; set; }
        public string EmployeeNumber { get; set; }
        public string FullName { get; set; }
        public string CategoryName { get; set; }
        public Nullable<System.DateTime> StartDate { get; set; }
        public Nullable<bool> attStatus { get; set; }
    }
}
