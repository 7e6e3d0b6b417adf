/*
 * Read model of one equipment item, linking a procurement id and a monitor id to type, name,
 * capacity, group, owner type, active and status flags, and mobilization and demobilization dates.
 */
namespace GASDatabase.Database
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;

    public partial class VW_EqupmentItemsDetails
    {
        [Key]
        public int Equipment_ItemID { get; set; }
        public Nullable<int> Equipment_ProcurementID { get; set; }
        public Nullable<int> EquipmentMonitorID { get; set; }
        public string EquipmentTypeName { get; set; }
        public string EquipmentName { get; set; }
        public string Capcity { get; set; }
        /// <summary>
        /// IsActive and Status are separate nullable flags; neither is derived from the other here.
        /// </summary>
        public Nullable<bool> IsActive { get; set; }
        public string EquipmentGroup { get; set; }
        public string EuipmentOwnerType { get; set; }
        public Nullable<bool> Status { get; set; }
        public string MobilizationDate { get; set; }
        public string DeMobilizationDate { get; set; }
    }
}
