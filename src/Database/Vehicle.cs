/*
 * Holds one vehicle row: type as an integer id, number, capacity, optional driver id, active flag,
 * and creation and modification fields.
 */
namespace GASDatabase.Database
{
    using System;
    using System.Collections.Generic;

    public partial class Vehicle
    {
        public int VehicleID { get; set; }
        /// <summary>
        /// Non-nullable, so every vehicle has a type id; it is 0 on a new instance.
        /// </summary>
        public int VehicleType { get; set; }
        public string VehicleNumber { get; set; }
        public Nullable<int> Capacity { get; set; }
        public Nullable<int> DriverID { get; set; }
        public bool IsActive { get; set; }
        public string CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public string ModifiedBy { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
    }
}
