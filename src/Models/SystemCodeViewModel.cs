/*
 * Holds one system-code row as GetSystemCode copies it; EFFECTIVE is a nullable bool.
 */
namespace DalvaLio.Models
{
    public class SystemCodeViewModel
    {
        public int CODEM_ID { get; set; }
        public int CODE_REF { get; set; }
        public string DESCRIPTION { get; set; }
        public bool? EFFECTIVE { get; set; }
    }
}
