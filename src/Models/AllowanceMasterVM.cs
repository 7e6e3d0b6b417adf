/*
 * Pairs an integer ID with an AllowanceName string and has no logic.
 */
namespace DalvaLio.Models
{
    public class AllowanceMasterVM
    {
        public int ID { get; set; }
        public string AllowanceName { get; set; }
    }
}
