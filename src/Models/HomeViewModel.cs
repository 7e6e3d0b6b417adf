/*
 * Carries home-page counters for customers, sales orders, complaints and employees.
 */
using System.Web;

namespace DalvaLio.Models
{
    public class HomeViewModel
    {
        /// <summary>
        /// TotalActiveCustomers is a plain int that defaults to 0; the other counters are nullable
        /// and stay null when unset.
        /// </summary>
        public int TotalActiveCustomers { get; set; }
        public int? TotalSalesOrders { get; set; }
        public int? TotalPendingSales { get; set; }
        public int? TotalApprovedSales { get; set; }
        public int? TotalBlockedCustomer { get; set; }

        public int? TotalPendingComplaints { get; set; }
        public int? TotalClosedComplaints { get; set; }
        public int? TotalEmployees { get; set; }
    }
}
