/*
 * Holds an equipment supplier's name, phone, email, contact person, address and creation stamps.
 */
namespace GASDatabase.Database
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;

    public partial class Equipment_Supplier
    {
        /// <summary>
        /// [Key] is needed because EquipSupplierID fits neither default key name;
        /// Equipment_Procurement refers to it by the same name.
        /// </summary>
        [Key]
        public int EquipSupplierID { get; set; }
        public string EquipSupplierName { get; set; }
        public string PhoneNumber { get; set; }
        public string Email { get; set; }
        public string ContactPerson { get; set; }
        public string Address { get; set; }
        public string CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
    }
}
