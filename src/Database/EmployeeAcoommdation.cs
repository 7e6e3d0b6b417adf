/*
 * Records an employee's stay in a building room, with check-in and check-out dates, a status flag,
 * remarks and audit stamps.
 */
namespace GASDatabase.Database
{
    using System;
    using System.Collections.Generic;

    public partial class EmployeeAcoommdation
    {
        public int ID { get; set; }
        public Nullable<int> AccommodationID { get; set; }
        public Nullable<int> BuildingID { get; set; }
        public Nullable<int> RoomID { get; set; }
        /// <summary>
        /// The employee is matched by EmployeeNumber text, not EmployeeID, so lookups compare
        /// against Employee.EmployeeNumber.
        /// </summary>
        public string EmployeeNumber { get; set; }
        public Nullable<System.DateTime> CheckINDate { get; set; }
        /// <summary>
        /// Nullable; null leaves the stay with no recorded check-out.
        /// </summary>
        public Nullable<System.DateTime> CheckOutDate { get; set; }
        public Nullable<bool> Status { get; set; }
        public string Remarks { get; set; }
        public Nullable<int> CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public Nullable<int> ModifiedBy { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
    }
}
