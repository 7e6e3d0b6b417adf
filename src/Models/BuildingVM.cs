/*
 * Holds a building's ID, name, address and active flag; latitude and longitude are strings, not
 * numbers.
 */
namespace DalvaLio.Models
{
    public class BuildingVM
    {
        public int BuildingID { get; set; }
        public string BuildingnName { get; set; }
        public string Address { get; set; }
        public string BuildingLatitude { get; set; }
        public string BuildingLongitude { get; set; }
        public bool IsActive { get; set; }
    }
}
