/*
 * Row shape of a room's id and number. RoomID is non-nullable, so it must not come back NULL.
 */
namespace GASDatabase.Database
{
    using System;
    using System.Collections.Generic;

    public partial class SP_GetRoomDetails_Result
    {
        public int RoomID { get; set; }
        public string RoomNumber { get; set; }
    }
}
