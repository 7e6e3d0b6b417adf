/*
 * Represents one equipment item tied to an Equipment_Procurement row and, optionally, an equipment
 * monitor, with an active flag.
 */
namespace GASDatabase.Database
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;

    public partial class Equipment_ItemDetail
    {
        /// <summary>
        /// [Key] is needed because Equipment_ItemID is not Equipment_ItemDetailID.
        /// </summary>
        [Key]
        public int Equipment_ItemID { get; set; }
        public Nullable<int> Equipment_ProcurementID { get; set; }
        public Nullable<int> EquipmentMonitorID { get; set; }
        public Nullable<int> EquipmentID { get; set; }
        public Nullable<bool> IsActive { get; set; }
        public Nullable<int> CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
    }
}
