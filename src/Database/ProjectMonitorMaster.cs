/*
 * Entity for a purchase-order project record. It holds the customer, order value, managers,
 * planned and actual dates, type, location, coordinates, status and extension details.
 * ProjectMonitorDetail and ProjectMonitorEmployee rows carry a ProjectMonitorID matching this key.
 */
namespace GASDatabase.Database
{
    using System;
    using System.ComponentModel.DataAnnotations;

    public partial class ProjectMonitorMaster
    {
        /// <summary>
        /// Marked explicitly because EF would only look for ProjectMonitorMasterID or ID.
        /// </summary>
        [Key]
        public int ProjectMonitorID { get; set; }
        public string PurchaseOrderNumber { get; set; }
        /// <summary>
        /// ProjectID is text here, while Project.ProjectID is an int, so comparing the two needs a
        /// conversion.
        /// </summary>
        public string ProjectID { get; set; }
        public string ProjectName { get; set; }
        public Nullable<int> CustomerID { get; set; }
        public Nullable<decimal> PurchaseOrderValue { get; set; }
        public string ProjectManager { get; set; }
        public string FinanceManager { get; set; }
        public string SiteCoOrdinater { get; set; }
        public Nullable<System.DateTime> Project_StartDate { get; set; }
        public Nullable<System.DateTime> Project_EndDate { get; set; }
        public Nullable<System.DateTime> ActualDate { get; set; }
        public Nullable<int> ProjectType { get; set; }
        public string Location { get; set; }
        /// <summary>
        /// The coordinates are text, as they are in Location.
        /// </summary>
        public string Latitude { get; set; }
        public string Longitude { get; set; }
        public Nullable<int> Project_Status { get; set; }
        public Nullable<bool> ExtendProject { get; set; }
        public string ExtendRemarks { get; set; }
        public string CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
    }
}
