/*
 * Holds an employee's core record: EmployeeNumber and name, type and category references,
 * nationality, agency, contacts, ProjectMonitorID and flags.
 */
namespace GASDatabase.Database
{
    using System;
    using System.Collections.Generic;

    public partial class Employee
    {
        public int EmployeeID { get; set; }
        /// <summary>
        /// EmployeeNumber is text separate from the int key; EmployeeAcoommdation identifies
        /// employees by this string, not by EmployeeID.
        /// </summary>
        public string EmployeeNumber { get; set; }
        public string FullName { get; set; }
        public Nullable<int> EmployeementTypeID { get; set; }
        public Nullable<int> CategoryID { get; set; }
        public Nullable<System.DateTime> DateofBirth { get; set; }
        public Nullable<int> Nationality { get; set; }
        public Nullable<int> AgencyID { get; set; }
        public string MobileNo { get; set; }
        public string Email { get; set; }
        public Nullable<int> ProjectMonitorID { get; set; }
        public Nullable<bool> DirectRecruitment { get; set; }
        public Nullable<bool> IsActive { get; set; }
        /// <summary>
        /// CreatedBy is an int here, unlike the string CreatedBy of ApplicantCVRegistration.
        /// </summary>
        public Nullable<int> CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
    }
}
