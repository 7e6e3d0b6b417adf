/*
 * Holds a project; Location is an int ID, and its name goes in LocationName.
 */
namespace DalvaLio.Models
{
    public class ProjectVM
    {
        public int ProjectID { get; set; }
        public string ProjectCode { get; set; }
        public string ProjectName { get; set; }
        public int Location { get; set; }
        public string LocationName { get; set; }
        public bool IsActive { get; set; }
    }
}
