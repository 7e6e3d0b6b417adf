/*
 * Enums is a class with only an empty constructor and no members.
 */
using System.Web;

namespace DalvaLio.Models
{
    public class Enums
    {
        public Enums()
        {

        }
    }
}
