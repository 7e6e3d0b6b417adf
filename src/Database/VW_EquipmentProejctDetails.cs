/*
 * Read model of one equipment line on a project: owner, type, name, capacity, detail, quantity,
 * pay type, rate, and an operator flag with its own rate.
 */
namespace GASDatabase.Database
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;

    public partial class VW_EquipmentProejctDetails
    {
        [Key]
        public int EMD_ID { get; set; }
        public Nullable<int> EquipmentMonitorID { get; set; }
        public Nullable<int> EuipmentOwner { get; set; }
        public string EquipmentTypeName { get; set; }
        public string EquipmentName { get; set; }
        public string Capcity { get; set; }
        public string EquipmentDetail { get; set; }
        public Nullable<int> Quantity { get; set; }
        public string PayTypeName { get; set; }
        public Nullable<decimal> Rate { get; set; }
        /// <summary>
        /// Nothing here ties this flag to OpeatorRate; either can be set without the other.
        /// </summary>
        public Nullable<bool> IsOperator { get; set; }
        public Nullable<decimal> OpeatorRate { get; set; }
    }
}
