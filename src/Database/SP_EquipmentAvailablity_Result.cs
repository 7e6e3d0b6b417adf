/*
 * Row shape for equipment availability results, holding ids, type and name, active flag, capacity,
 * group and owner type. Because columns fill properties by name, Capcity and EuipmentOwnerType
 * must match the query's column names exactly as spelt.
 */
namespace GASDatabase.Database
{
    using System;
    using System.Collections.Generic;

    public partial class SP_EquipmentAvailablity_Result
    {
        public Nullable<int> EquipmentMonitorID { get; set; }
        public Nullable<int> Equipment_ItemID { get; set; }
        public string EquipmentTypeName { get; set; }
        public string EquipmentName { get; set; }
        public Nullable<bool> IsActive { get; set; }
        public string Capcity { get; set; }
        public string EquipmentGroup { get; set; }
        public string EuipmentOwnerType { get; set; }
    }
}
