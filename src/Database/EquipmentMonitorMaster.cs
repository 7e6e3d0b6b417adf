/*
 * Heads an equipment monitor: project name, client, planned start and end dates, an actual date,
 * location, status and creation stamps. Detail, item and mobilization rows carry its
 * EquipmentMonitorID.
 */
namespace GASDatabase.Database
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;

    public partial class EquipmentMonitorMaster
    {
        /// <summary>
        /// [Key] is needed because the key is not named EquipmentMonitorMasterID.
        /// </summary>
        [Key]
        public int EquipmentMonitorID { get; set; }
        public string ProjectName { get; set; }
        public Nullable<int> ClientID { get; set; }
        public Nullable<System.DateTime> Equip_StartDate { get; set; }
        public Nullable<System.DateTime> Equip_EndDate { get; set; }
        public Nullable<System.DateTime> Actual_Date { get; set; }
        public string Location { get; set; }
        public Nullable<int> Status { get; set; }
        public Nullable<int> CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
    }
}
