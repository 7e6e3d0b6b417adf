/*
 * Read model of one equipment procurement line: equipment id, type, name, capacity, quantity,
 * remarks, supplier name and an active flag, keyed by Equipment_ProcurementID.
 */
namespace GASDatabase.Database
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;

    public partial class VW_EquipmentProcumnetDetaails
    {
        [Key]
        public int Equipment_ProcurementID { get; set; }
        public Nullable<int> EquipmentID { get; set; }
        public string EquipmentTypeName { get; set; }
        public string EquipmentName { get; set; }
        /// <summary>
        /// Capacity is free text, not a number.
        /// </summary>
        public string Capcity { get; set; }
        public Nullable<int> Quantity { get; set; }
        public string Reamrks { get; set; }
        public string EquipSupplierName { get; set; }
        public Nullable<bool> IsActive { get; set; }
    }
}
