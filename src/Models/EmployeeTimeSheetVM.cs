namespace DalvaLio.Models
{
    /// <summary>
    /// One row of an uploaded timesheet grid, as posted to SaveTimesheet.
    /// </summary>
    public class EmployeeTimeSheetVM
    {
        public int ProjectMonitorID { get; set; }
        public string EmployeeNumber { get; set; }
        public string FullName { get; set; }
        public int Month { get; set; }
        public int Year { get; set; }
        /// <summary>Hours worked per day of the month: Hours[0] is day 1; an empty cell is null.</summary>
        public System.Collections.Generic.List<int?> Hours { get; set; }
    }
}
