/*
 * Defines only Pending = 1, so a default value of 0 matches no name.
 */
namespace DalvaLio.Models
{
    public enum VisaMedicalStatus
    {
        Pending = 1
    }
}
