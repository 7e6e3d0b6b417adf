/*
 * Entity for a named site with coordinates and an active flag. LocationID is the key by
 * convention.
 */
namespace GASDatabase.Database
{
    using System;
    using System.Collections.Generic;

    public partial class Location
    {
        public int LocationID { get; set; }
        public string LocationName { get; set; }
        /// <summary>
        /// Latitude and Longitude are stored as text, so any numeric use needs parsing first.
        /// </summary>
        public string Latitude { get; set; }
        public string Longitude { get; set; }
        public bool IsActive { get; set; }
        public string CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public string ModifiedBy { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
    }
}
