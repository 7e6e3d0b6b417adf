/*
 * Holds a document's integer ID, name and path string.
 */
namespace DalvaLio.Models
{
    public class SampleDocumentVM
    {
        public int ID { get; set; }
        public string DocumentName { get; set; }
        public string DocumentPath { get; set; }
    }
}
