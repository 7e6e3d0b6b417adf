/*
 * Read model of one project monitor with client, start and end dates, status code, location name
 * and coordinates, keyed by ProjectMonitorID.
 */
namespace GASDatabase.Database
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;

    public partial class VW_GetProjectMonitorData
    {
        [Key]
        public int ProjectMonitorID { get; set; }
        public string ClientName { get; set; }
        public Nullable<System.DateTime> Project_StartDate { get; set; }
        public Nullable<System.DateTime> Project_EndDate { get; set; }
        public Nullable<int> Project_Status { get; set; }
        public string LocationName { get; set; }
        /// <summary>
        /// Coordinates are strings, so any numeric use needs parsing by the caller.
        /// </summary>
        public string Latitude { get; set; }
        public string Longitude { get; set; }
        public Nullable<int> ID { get; set; }
    }
}
