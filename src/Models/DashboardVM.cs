/*
 * Declares two view-model classes with no behavior: DashboardVM, which carries no data, and
 * LocalDashboardVM, a set of counters grouped in pending/selected or assigned/returned pairs.
 */
using System.Web;
using System.Web.Mvc;
using GAS_Arabian_ERP_PM.Models;

namespace DalvaLio.Models
{
    public class DashboardVM
    {
        public DashboardVM()
        {

        }
    }

    /// <summary>
    /// TotalApplicants is a plain int, so it reads 0 when never set; every other counter is
    /// nullable and stays null until assigned.
    /// </summary>
    public class LocalDashboardVM
    {
        public int TotalApplicants { get; set; }
        public int? TotalPendingLocalApplicants { get; set; }
        public int? TotalSelectedLocalApplicants { get; set; }

        
        public int? PendingInterviews { get; set; }
        public int? SelectedInterviews { get; set; }

        public int? PendingSaftyorientation { get; set; }
        public int? SelectSaftyorientation { get; set; }

        public int? PendingPlantID { get; set; }
        public int? SelectPlantID { get; set; }

        public int? AssignedPPEKit { get; set; }
        public int? ReturnPPEKit { get; set; }

    }
}
