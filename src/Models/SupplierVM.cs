/*
 * Holds a supplier's integer ID, name and contact details as plain strings.
 */
namespace DalvaLio.Models
{
    public class SupplierVM
    {
        public int SupplierID { get; set; }
        public string SupplierName { get; set; }
        public string PhoneNumber { get; set; }
        public string Email { get; set; }
        public string ContactPerson { get; set; }
        public string Address { get; set; }
    }
}
