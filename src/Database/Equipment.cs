/*
 * Describes one equipment entry with a type reference, name, capacity and detail text, an active
 * flag and creation stamps.
 */
namespace GASDatabase.Database
{
    using System;
    using System.Collections.Generic;

    public partial class Equipment
    {
        public int EquipmentID { get; set; }
        public Nullable<int> EquipmentTypeID { get; set; }
        public string EquipmentName { get; set; }
        /// <summary>
        /// Capcity is text, not a number.
        /// </summary>
        public string Capcity { get; set; }
        public string EquipmentDetail { get; set; }
        public Nullable<bool> IsActive { get; set; }
        public Nullable<int> CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
    }
}
