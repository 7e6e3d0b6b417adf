/*
 * Row shape of dashboard counts for local applicants. It holds totals, pending and selected pairs
 * for interviews, safety orientation and plant IDs, and the assigned and returned PPE kits.
 */
namespace GASDatabase.Database
{
    using System;
    using System.Collections.Generic;

    public partial class SP_Local_Dashboard_Result
    {
        /// <summary>
        /// The only non-nullable count, so the query must give it a value even when there are no
        /// applicants.
        /// </summary>
        public int TotalApplicants { get; set; }
        public Nullable<int> TotalPendingLocalApplicants { get; set; }
        public Nullable<int> TotalSelectedLocalApplicants { get; set; }
        public Nullable<int> PendingInterviews { get; set; }
        public Nullable<int> SelectedInterviews { get; set; }
        public Nullable<int> PendingSaftyorientation { get; set; }
        public Nullable<int> SelectSaftyorientation { get; set; }
        public Nullable<int> PendingPlantID { get; set; }
        public Nullable<int> SelectPlantID { get; set; }
        public Nullable<int> AssignedPPEKit { get; set; }
        public Nullable<int> ReturnPPEKit { get; set; }
    }
}
