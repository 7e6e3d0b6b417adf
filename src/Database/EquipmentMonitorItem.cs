/*
 * Links an Equipment_ItemDetail item to an equipment monitor, with a start date, a mobalization
 * flag and create and modify stamps.
 */
namespace GASDatabase.Database
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;

    public partial class EquipmentMonitorItem
    {
        /// <summary>
        /// [Key] is needed because EM_ID fits neither default key name.
        /// </summary>
        [Key]
        public int EM_ID { get; set; }
        public Nullable<int> EquipmentMonitorID { get; set; }
        public Nullable<int> Equipment_ItemID { get; set; }
        public Nullable<System.DateTime> StartDate { get; set; }
        public Nullable<bool> MobalizationStatus { get; set; }
        public Nullable<int> CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public Nullable<int> ModifiedBy { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
    }
}
