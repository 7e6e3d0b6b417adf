/*
 * Holds nullable MONTH and YEAR, an int Day, and three employee counts as integers.
 */
namespace DalvaLio.Models
{
    public class ChartViewModel
    {
        public int? MONTH { get; set; }
        public int? YEAR { get; set; }
        public int Day { get; set; }
        public int TotalEmployee { get; set; }
        public int LocalEmployee { get; set; }
        public int OverseasEmployee { get; set; }
    }
}
