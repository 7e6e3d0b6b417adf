/*
 * Pairs an integer ItemID with an ItemName string.
 */
namespace DalvaLio.Models
{
    public class ItemMasterVM
    {
        public int ItemID { get; set; }
        public string ItemName { get; set; }
    }
}
