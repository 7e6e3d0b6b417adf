/*
 * Row shape of two text columns, IqumaID and EmployeeName, filled by matching column names.
 */
namespace GASDatabase.Database
{
    using System;
    using System.Collections.Generic;

    public partial class SP_GetEmployeeClientCaterogery_Result
    {
        public string IqumaID { get; set; }
        public string EmployeeName { get; set; }
    }
}
