/*
 * Row shape presenting a project monitor with resolved names for client, project, project manager,
 * site coordinator and location. It also holds the order number and value, the dates and the
 * coordinates.
 */
namespace GASDatabase.Database
{
    using System;
    using System.Collections.Generic;

    public partial class SP_View_ProjectMonitorInformation_Result
    {
        /// <summary>
        /// Non-nullable and matching ProjectMonitorMaster's key. Latitude and Longitude stay as
        /// text, as in that entity.
        /// </summary>
        public int ProjectMonitorID { get; set; }
        public string PurchaseOrderNumber { get; set; }
        public string ClientName { get; set; }
        public string ProjectName { get; set; }
        public Nullable<decimal> PurchaseOrderValue { get; set; }
        public string ProjectManagerName { get; set; }
        public string SiteCoOrdinaterName { get; set; }
        public Nullable<System.DateTime> Project_StartDate { get; set; }
        public Nullable<System.DateTime> Project_EndDate { get; set; }
        public string LocationName { get; set; }
        public string Latitude { get; set; }
        public string Longitude { get; set; }
    }
}
