/*
 * Read model of one manpower request: job title, department, designation, project, number of
 * positions, requesting department and a nullable department approval status.
 */
namespace GASDatabase.Database
{
    using System;
    using System.ComponentModel.DataAnnotations;

    public partial class VW_ViewManPowerRequest
    {
        [Key]
        public int ManpowerRequestID { get; set; }
        public string JobTitle { get; set; }
        public string DepartmentName { get; set; }
        public string DesignationName { get; set; }
        public string ProjectName { get; set; }
        public Nullable<int> NoofPositions { get; set; }
        public string RequestDepartmentName { get; set; }
        public Nullable<int> DepartmentApprovalStatus { get; set; }
    }
}
