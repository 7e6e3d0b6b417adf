/*
 * Read model of one vehicle with type name, number, capacity, a required active flag and the
 * assigned driver's id and name, keyed by VehicleID.
 */
namespace GASDatabase.Database
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;

    public partial class VW_VehicleDetails
    {
        [Key]
        public int VehicleID { get; set; }
        public string VehicleTypeName { get; set; }
        public string VehicleNumber { get; set; }
        public Nullable<int> Capacity { get; set; }
        public bool IsActive { get; set; }
        public Nullable<int> DriverID { get; set; }
        public string FullName { get; set; }
    }
}
