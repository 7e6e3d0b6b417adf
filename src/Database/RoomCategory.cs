/*
 * Entity for a room category and its capacity.
 */
namespace GASDatabase.Database
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations.Schema;

    public partial class RoomCategory
    {
        public int RoomCategoryID { get; set; }
        /// <summary>
        /// C# forbids a member sharing its class's name, so the property is called RoomCategory1
        /// and this attribute maps it back to the RoomCategory column.
        /// </summary>
        [Column("RoomCategory")]
        public string RoomCategory1 { get; set; }
        public Nullable<int> RoomCapacity { get; set; }
    }
}
