/*
 * Holds a category's integer ID, name and active flag.
 */
namespace DalvaLio.Models
{
    public class CategoryViewModel
    {
        public int CategoryID { get; set; }
        public string CategoryName { get; set; }
        public bool IsActive { get; set; }
    }
}
