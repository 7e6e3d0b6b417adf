/*
 * Read model of one accommodation entry with building name, room number, room category and a
 * required status flag, keyed by AccommodationID.
 */
namespace GASDatabase.Database
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;

    public partial class VW_AccommodationDetails
    {
        [Key]
        public int AccommodationID { get; set; }
        public string BuildingnName { get; set; }
        public string RoomNumber { get; set; }
        public string RoomCategory { get; set; }
        public bool Status { get; set; }
    }
}
