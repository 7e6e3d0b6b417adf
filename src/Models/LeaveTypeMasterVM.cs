/*
 * Pairs an integer LeaveTypeID with a LeaveTypeName string.
 */
namespace DalvaLio.Models
{
    public class LeaveTypeMasterVM
    {
        public int LeaveTypeID { get; set; }
        public string LeaveTypeName { get; set; }
    }
}
