/*
 * Holds one accommodation slot as a row: a building and room pairing, a room category code, two
 * nullable flags and creation stamps.
 */
namespace GASDatabase.Database
{
    using System;
    using System.Collections.Generic;

    public partial class Accommodation
    {
        public int AccommodationID { get; set; }
        public Nullable<int> BuildingID { get; set; }
        public Nullable<int> RoomID { get; set; }
        public Nullable<int> RoomCategory { get; set; }
        public Nullable<bool> Status { get; set; }
        public Nullable<bool> IsActive { get; set; }
        /// <summary>
        /// CreatedBy is text here, while AccommodationVisit keeps an int CreatedBy.
        /// </summary>
        public string CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
    }
}
