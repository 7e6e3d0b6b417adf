/*
 * Read model of one employee's room assignment: building and room ids and names, employee number
 * and name, status, check-in and check-out dates and remarks.
 */
namespace GASDatabase.Database
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;

    public partial class VW_EmployeeAccommodation
    {
        [Key]
        public int ID { get; set; }
        public Nullable<int> BuildingID { get; set; }
        public Nullable<int> RoomID { get; set; }
        public string BuildingnName { get; set; }
        public string RoomCategory { get; set; }
        public string RoomNumber { get; set; }
        public string EmployeeNumber { get; set; }
        public string FullName { get; set; }
        public Nullable<bool> Status { get; set; }
        /// <summary>
        /// Both dates are strings; an empty or null check-out value is passed through as is.
        /// </summary>
        public string CheckINDates { get; set; }
        public string CheckOutDates { get; set; }
        public string Remarks { get; set; }
    }
}
