/*
 * Flattens one employee's mobilization row into settable properties: identity, category,
 * employment type, project, client and agency, plus a status and remarks.
 */
namespace DalvaLio.Models
{
    public class EmployeeMobalizationVM
    {
        public int EmployeeID { get; set; }
        public string StartDate { get; set; }
        public string FullName { get; set; }
        public string EmployeeNumber { get; set; }
        /// <summary>
        /// attdStatus is a string here, unlike the bool? Status below.
        /// </summary>
        public string attdStatus { get; set; }
        public string CategoryName { get; set; }
        public string EmployeementTypeName { get; set; }
        public int ProjectMonitorID { get; set; }
        public int PME_ID { get; set; }
        public string ProjectName { get; set; }
        public string ClientName { get; set; }
        public bool IsActive { get; set; }
        public int CategoryID { get; set; }
        public string AgencyName { get; set; }

        /// <summary>
        /// MobilizationDates is text, so any date formatting happens wherever it is set.
        /// </summary>
        public string MobilizationDates { get; set; }
        /// <summary>
        /// Status is bool?, so it has three states: true, false and null when unset.
        /// </summary>
        public bool? Status { get; set; }

        public string Remarks { get; set; }
        public string ProjectMonitor { get; set; }

        public int EmployeementTypeID { get; set; }
    }
}
