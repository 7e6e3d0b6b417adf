/*
 * Pairs an integer RoomCategoryID with a RoomCategory string.
 */
namespace DalvaLio.Models
{
    public class RoomCategoryVM
    {
        public int RoomCategoryID { get; set; }
        public string RoomCategory { get; set; }
    }
}
