/*
 * Holds a location's ID, name and active flag, with latitude and longitude as strings.
 */
namespace DalvaLio.Models
{
    public class LocationVM
    {
        public int LocationID { get; set; }
        public string LocationName { get; set; }
        public string Latitude { get; set; }
        public string Longitude { get; set; }
        public bool IsActive { get; set; }
    }
}
