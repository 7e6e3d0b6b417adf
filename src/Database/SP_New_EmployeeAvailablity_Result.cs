/*
 * Row shape describing an employee's number, name, category, active flag, employment type and
 * agency.
 */
namespace GASDatabase.Database
{
    using System;
    using System.Collections.Generic;

    public partial class SP_New_EmployeeAvailablity_Result
    {
        public int EmployeeID { get; set; }
        public string EmployeeNumber { get; set; }
        public string FullName { get; set; }
        /// <summary>
        /// EmployeeID and CategoryID are non-nullable, so a NULL in either column throws when the
        /// row is read.
        /// </summary>
        public int CategoryID { get; set; }
        public string CategoryName { get; set; }
        public Nullable<bool> IsActive { get; set; }
        public Nullable<int> EmployeementTypeID { get; set; }
        public string EmployeementTypeName { get; set; }
        public string AgencyName { get; set; }
    }
}
