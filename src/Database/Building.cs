/*
 * Describes a building with its name, address, coordinates and audit stamps.
 */
namespace GASDatabase.Database
{
    using System;
    using System.Collections.Generic;

    public partial class Building
    {
        public int BuildingID { get; set; }
        public string BuildingnName { get; set; }
        public string Address { get; set; }
        /// <summary>
        /// Latitude and longitude are strings, so they must be parsed before any numeric use.
        /// </summary>
        public string BuildingLatitude { get; set; }
        public string BuildingLongitude { get; set; }
        /// <summary>
        /// A non-nullable bool, so a new Building is inactive (false) until IsActive is set.
        /// </summary>
        public bool IsActive { get; set; }
        public string CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public string ModifiedBy { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
    }
}
