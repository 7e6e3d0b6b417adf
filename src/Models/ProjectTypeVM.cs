/*
 * Pairs an integer ProjectTypeID with a ProjectTypeName string.
 */
namespace DalvaLio.Models
{
    public class ProjectTypeVM
    {
        public int ProjectTypeID { get; set; }
        public string ProjectTypeName { get; set; }
    }
}
