/*
 * Holds the equipment view models: the equipment catalogue and its types, procurement records, a
 * monitor master with per-equipment detail lines, mobilization records and a flattened
 * mobilization row. All are settable-property classes with no logic. Records refer to each other
 * through shared keys such as EquipmentID, EquipmentTypeID, EquipSupplierID, EquipmentMonitorID
 * and Equipment_ItemID, and several of them repeat display names such as EquipmentTypeName and
 * EquipSupplierName next to those keys. Dates often appear both as DateTime? and as a string
 * property ending in s, which nothing here keeps in step.
 */
using System;
using System.Web;
using GAS_Arabian_ERP_PM.Models;

namespace DalvaLio.Models
{
    /// <summary>
    /// EquipmentVM keeps both EquipmentTypeID and EquipmentTypeName, so the key and the display
    /// name are set independently.
    /// </summary>
    public class EquipmentVM
    {

        public int EquipmentID { get; set; }
        public Nullable<int> EquipmentTypeID { get; set; }
        public string EquipmentTypeName { get; set; }
        public string EquipmentName { get; set; }
        public string Capcity { get; set; }
        public string EquipmentDetail { get; set; }
        /// <summary>
        /// IsActive is a plain bool and defaults to false when unset.
        /// </summary>
        public bool IsActive { get; set; }
        public Nullable<int> CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public Nullable<int> ModifiedBy { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
    }
    /// <summary>
    /// Equipment_ProcurementVM links a type, an item and a supplier through nullable keys and adds
    /// display names for each of them.
    /// </summary>
    public class Equipment_ProcurementVM
    {
        public int Equipment_ProcurementID { get; set; }
        public Nullable<int> EquipmentTypeID { get; set; }        
        public Nullable<int> EquipmentID { get; set; }
        public Nullable<int> Quantity { get; set; }
        /// <summary>
        /// EuipmentOwner is an int? code; EquipSupplierID is a separate key.
        /// </summary>
        public Nullable<int> EuipmentOwner { get; set; }
        public Nullable<int> EquipSupplierID { get; set; }       

        public bool IsActive { get; set; }

        public string Reamrks { get; set; }

        public Nullable<int> CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public Nullable<int> ModifiedBy { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public string EquipmentTypeName { get; set; }
        public string EquipSupplierName { get; set; }
        public string EquipmentName { get; set; }
        public string Capcity { get; set; }
        /// <summary>
        /// Equipment_ItemID and EquipmentMonitorID are non-nullable here, so they read 0 when never
        /// assigned.
        /// </summary>
        public int Equipment_ItemID { get; set; }
        /// <summary>
        /// MobalizeStatus is a plain bool, unlike the bool? status in the mobilization record, so
        /// unset means false.
        /// </summary>
        public bool MobalizeStatus { get; set; }
        /// <summary>
        /// MobilizationDates and DeMobilizationDates are text, not DateTime values.
        /// </summary>
        public string MobilizationDates { get; set; }
         public string DeMobilizationDates { get; set; }
        public int EquipmentMonitorID { get; set; }
    }

    
    /// <summary>
    /// EquipmentTypeVM pairs a type key with its name and audit fields.
    /// </summary>
    public class EquipmentTypeVM
    {
        public int EquipmentTypeID { get; set; }
        public string EquipmentTypeName { get; set; }
        public Nullable<int> CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public Nullable<int> ModifiedBy { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
    }

    /// <summary>
    /// EquipmentMonitorMasterVM carries both ClientID and ClientName, and both Location and
    /// LocationName, each set separately.
    /// </summary>
    public class EquipmentMonitorMasterVM
    {
        public int EquipmentMonitorID { get; set; }

        public string ProjectName { get; set; }
        public string ClientName { get; set; }
        public string LocationName { get; set; }
        public Nullable<int> ClientID { get; set; }
        /// <summary>
        /// Equip_StartDate and Equip_EndDate are DateTime?, and Actual_Date is a further separate
        /// date.
        /// </summary>
        public Nullable<System.DateTime> Equip_StartDate { get; set; }
        public Nullable<System.DateTime> Equip_EndDate { get; set; }
        public Nullable<System.DateTime> Actual_Date { get; set; }
        public string Location { get; set; }
        public Nullable<int> Status { get; set; }
        /// <summary>
        /// ExtendProject and ExtendRemarks go together, but nothing here makes the remarks depend
        /// on the flag.
        /// </summary>
        public Nullable<bool> ExtendProject { get; set; }
        public string ExtendRemarks { get; set; }
        public Nullable<int> CreatedBy { get; set; }
        public Nullable<int> ModifiedBy { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }

        /// <summary>
        /// Equip_StartDates and Equip_EndDates are the text forms of the two dates above.
        /// </summary>
        public string Equip_StartDates { get; set; }
        public string Equip_EndDates { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
    }

    /// <summary>
    /// EquipmentMonitorDetailVM is one line under a monitor, linked by EquipmentMonitorID.
    /// </summary>
    public class EquipmentMonitorDetailVM
    {
        public int EMD_ID { get; set; }
        /// <summary>
        /// Count is a non-nullable int and Quantity a nullable one; nothing here ties the two
        /// together.
        /// </summary>
        public int Count { get; set; }
        public Nullable<int> Quantity { get; set; }
        public string Capcity { get; set; }
        public string EquipmentTypeName { get; set; }
        public string EquipSupplierName { get; set; }
        public string EquipmentName { get; set; }
        public string EuipmentOwnerType { get; set; }
        public Nullable<int> EquipmentMonitorID { get; set; }       
        public Nullable<int> EuipmentOwner { get; set; }
        public Nullable<int> EquipSupplierID { get; set; }        
        public Nullable<int> EquipmentID { get; set; }
        /// <summary>
        /// PayTypeID is the key and PayTypeName its text, set independently.
        /// </summary>
        public Nullable<int> PayTypeID { get; set; }
        public Nullable<decimal> Rate { get; set; }
        /// <summary>
        /// IsOperator and OpeatorRate are both nullable; the class does not require a rate when the
        /// flag is true.
        /// </summary>
        public Nullable<bool> IsOperator { get; set; }
        public Nullable<decimal> OpeatorRate { get; set; }
        public Nullable<int> CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public Nullable<int> ModifiedBy { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public string EquipmentDetail { get; set; }
        public string PayTypeName { get; set; }
    }

    /// <summary>
    /// EquipmentMonitorData links a monitor and an equipment item with a start date, a mobilization
    /// flag and an extension flag.
    /// </summary>
    public class EquipmentMonitorData
    { 
        public int  EM_ID { get; set; }
        public Nullable<int> EquipmentMonitorID { get; set; } 
        public Nullable<int> EquipmentID { get; set; }
        public Nullable<System.DateTime> StartDate { get; set; }
        public Nullable<bool> MobalizationStatus { get; set; }
        public Nullable<bool> ExtendProject { get; set; }
        public Nullable<int> CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public Nullable<int> ModifiedBy { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
    }

    /// <summary>
    /// EquipmentItemMobalizationVM records one item's mobilization and demobilization dates as
    /// DateTime? values, with a nullable status.
    /// </summary>
    public class EquipmentItemMobalizationVM
    {
        public int ID { get; set; }
        public Nullable<int> Equipment_ItemID { get; set; }
        public Nullable<int> EquipmentMonitorID { get; set; }
        public Nullable<bool> Status { get; set; }
        public Nullable<System.DateTime> MobilizationDate { get; set; }
        public Nullable<System.DateTime> DeMobilizationDate { get; set; }
        public string Remarks { get; set; }
        public Nullable<int> CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public Nullable<int> ModifiedBy { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
    }

    /// <summary>
    /// EquipmentMobalizationVM is a flattened display row: EquipmentOwner is a plain int,
    /// EuipmentOwnerType is its text, and Status is a non-nullable bool.
    /// </summary>
    public class EquipmentMobalizationVM
    {
        public Nullable<int> Equipment_ItemID { get; set; }
        public Nullable<int> EquipmentMonitorID { get; set; }
        public string Capcity { get; set; }
        public int EquipmentOwner { get; set; }
        public string EquipmentTypeName { get; set; }
        public string EquipSupplierName { get; set; }
        public string EquipmentName { get; set; }
        public string EquipmentDetail { get; set; }
        public bool IsActive { get; set; }
        public string EuipmentOwnerType { get; set; }

        public bool Status { get; set; }
        public string MobilizationDates { get; set; }
    }
}
