/*
 * Carries one vehicle between controllers and views. It holds the record's own fields, display
 * text such as the type name and driver name, audit fields, and the list of choices for the
 * vehicle type dropdown.
 */
using System;
using System.Collections.Generic;
using System.Web.Mvc;

namespace DalvaLio.Models
{
    public class VehicleVM
    {
        public int VehicleID { get; set; }
        /// <summary>
        /// This holds the numeric type; VehicleTypeName holds its display text.
        /// </summary>
        public int VehicleType { get; set; }
        public string VehicleNumber { get; set; }
        public int EmployeeID { get; set; }
        public string VehicleTypeName { get; set; }
        public int? Capacity { get; set; }
        public bool IsActive { get; set; }
        public string Remarks { get; set; }
        public string DriverName { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? CreatedDate { get; set; }
        public string ModifiedBy { get; set; }
        public DateTime? ModifiedDate { get; set; }
        public List<SelectListItem> VechileTypeGroupDDL { get; set; }
    }
}
