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
    }
}
