/*
 * Required makes validation fail when DepartmentName is null, empty or only whitespace.
 */
using System.ComponentModel.DataAnnotations;

namespace DalvaLio.Models
{
    public class DepartmentVM
    {
        public int DepartmentID { get; set; }
        [Required]
        public string DepartmentName { get; set; }
        public bool IsActive { get; set; }
    }
}
