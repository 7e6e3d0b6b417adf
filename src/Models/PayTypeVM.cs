/*
 * Pairs a pay type's int id with its name.
 */
using System.Web;

namespace DalvaLio.Models
{
    public class PayTypeVM
    {
        public int PayTypeID { get; set; }
        public string PayTypeName { get; set; }
    }
}
