/*
 * Holds an applicant's display strings and a nullable Status; SafetyOrientationDates is a string,
 * so any date text set here is kept unchecked.
 */
using System;

namespace DalvaLio.Models
{
    public class ApplicantSafetyOrientationVM
    {
        public int? ApplicantID { get; set; }
        public string FullName { get; set; }
        public string IqumaID { get; set; }
        public string CategoryName { get; set; }
        public string SupplierName { get; set; }
        public string ClientName { get; set; }
        public string EmployeementTypeName { get; set; }
        public string SafetyOrientationDates { get; set; }
        public int? Status { get; set; }
    }
}
