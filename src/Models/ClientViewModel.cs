/*
 * Holds a client's contact details; the int ID and the string ClientID are two separate values.
 */
namespace DalvaLio.Models
{
    public class ClientViewModel
    {
        public int ID { get; set; }
        public string ClientID { get; set; }
        public string ClientName { get; set; }
        public string PhoneNumber { get; set; }
        public string Fax { get; set; }
        public string Email { get; set; }
        public string Address { get; set; }
        public bool IsActive { get; set; }
    }
}
