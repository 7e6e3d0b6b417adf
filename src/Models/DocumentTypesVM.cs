/*
 * Pairs an integer DocumentTypeID with a DocumentTypeName string.
 */
namespace DalvaLio.Models
{
    public class DocumentTypesVM
    {
        public int DocumentTypeID { get; set; }
        public string DocumentTypeName { get; set; }
    }
}
