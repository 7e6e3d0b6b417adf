/*
 * Holds an employment type's integer ID, name and active flag.
 */
namespace DalvaLio.Models
{
    public class EmployeementTypeVM
    {
        public int EmployeementTypeID { get; set; }
        public string EmployeementTypeName { get; set; }
        public bool IsActive { get; set; }
    }
}
