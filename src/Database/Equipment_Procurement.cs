/*
 * Records a procurement of equipment: the equipment, owner, supplier, quantity, active flag,
 * remarks and creation stamps.
 */
namespace GASDatabase.Database
{
    using System;
    using System.Collections.Generic;

    public partial class Equipment_Procurement
    {
        public int Equipment_ProcurementID { get; set; }
        public Nullable<int> EquipmentID { get; set; }
        public Nullable<int> EuipmentOwner { get; set; }
        public Nullable<int> EquipSupplierID { get; set; }
        /// <summary>
        /// One row covers Quantity units; Equipment_ItemDetail rows carry its
        /// Equipment_ProcurementID.
        /// </summary>
        public Nullable<int> Quantity { get; set; }
        public Nullable<bool> IsActive { get; set; }
        public string Reamrks { get; set; }
        public Nullable<int> CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
    }
}
