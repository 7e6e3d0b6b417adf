/*
 * Pairs an integer DesignationID with a DesignationName string.
 */
namespace DalvaLio.Models
{
    public class DesignationVM
    {
        public int DesignationID { get; set; }
        public string DesignationName { get; set; }
    }
}
