/*
 * Holds a room's integer ID, room number string and active flag.
 */
namespace DalvaLio.Models
{
    public class RoomVM
    {
        public int RoomID { get; set; }
        public string RoomNumber { get; set; }
        public bool IsActive { get; set; }
    }
}
