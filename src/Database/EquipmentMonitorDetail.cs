/*
 * Holds one line of an equipment monitor: owner, equipment, quantity, pay type and rate, and an
 * operator flag with its own rate.
 */
namespace GASDatabase.Database
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;

    public partial class EquipmentMonitorDetail
    {
        /// <summary>
        /// [Key] is needed because EMD_ID fits neither of Entity Framework's default key names.
        /// </summary>
        [Key]
        public int EMD_ID { get; set; }
        public Nullable<int> EquipmentMonitorID { get; set; }
        public Nullable<int> EuipmentOwner { get; set; }
        public Nullable<int> EquipmentID { get; set; }
        public Nullable<int> Quantity { get; set; }
        public Nullable<int> PayTypeID { get; set; }
        public Nullable<decimal> Rate { get; set; }
        public Nullable<bool> IsOperator { get; set; }
        public Nullable<decimal> OpeatorRate { get; set; }
        public Nullable<int> CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
    }
}
