/*
 * Holds one accommodation record: building, room and room category as int IDs beside their name
 * strings, an employee number and name, remarks, a Status flag and three SelectListItem lists of
 * drop-down options.
 */
using System.Collections.Generic;
using System.Web.Mvc;

namespace DalvaLio.Models
{
    public class AccommodationVM
    {
        public int AccommodationID { get; set; }
        public int BuildingID { get; set; }
        public int RoomID { get; set; }
        public int RoomCategoryID { get; set; }
        public List<SelectListItem> BuildingListGroupDDL { get; set; }
        public List<SelectListItem> RoomListGroupDDL { get; set; }
        public List<SelectListItem> RoomCategoryListGroupDDL { get; set; }
        public string BuildingnName { get; set; }
        public string RoomNumber { get; set; }
        public string RoomCategory { get; set; }
        public bool Status { get; set; }
        public string EmployeeNumber { get; set; }
        public string FullName { get; set; }
        /// <summary>
        /// Check-in and check-out dates are strings, so no date is parsed or checked here.
        /// </summary>
        public string CheckINDates { get; set; }
        public string CheckOutDates { get; set; }
        public string Remarks { get; set; }
    }
}
