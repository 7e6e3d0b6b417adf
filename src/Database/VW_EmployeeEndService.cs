/*
 * Read model of one end-of-service entry for an employee: end service name, last working date,
 * stop-salary date, reason and a nullable status code.
 */
namespace GASDatabase.Database
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;

    public partial class VW_EmployeeEndService
    {
        [Key]
        public int ID { get; set; }
        public string EmployeeNumber { get; set; }
        public string FullName { get; set; }
        public string EndServiceName { get; set; }
        /// <summary>
        /// This date and StopSalaryDates both arrive as strings.
        /// </summary>
        public string LastDateWorks { get; set; }
        public string StopSalaryDates { get; set; }
        public string Reason { get; set; }
        public Nullable<int> Status { get; set; }
    }
}
