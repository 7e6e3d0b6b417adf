/*
 * Records one mobilization of an Equipment_ItemDetail item to an equipment monitor, with start and
 * end dates, status, remarks and creation stamps.
 */
namespace GASDatabase.Database
{
    using System;
    using System.Collections.Generic;

    public partial class EquipmentItemMobalization
    {
        public int ID { get; set; }
        public Nullable<int> Equipment_ItemID { get; set; }
        public Nullable<int> EquipmentMonitorID { get; set; }
        public Nullable<bool> Status { get; set; }
        public Nullable<System.DateTime> MobilizationDate { get; set; }
        /// <summary>
        /// Nullable; null leaves the period open-ended.
        /// </summary>
        public Nullable<System.DateTime> DeMobilizationDate { get; set; }
        public string Remarks { get; set; }
        public Nullable<int> CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
    }
}
