/*
 * Read model of one equipment project: client, project name, start and end dates as strings,
 * location and a nullable status, keyed by EquipmentMonitorID.
 */
namespace GASDatabase.Database
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;

    public partial class VW_EquipmentProjetsData
    {
        [Key]
        public int EquipmentMonitorID { get; set; }
        public string ClientName { get; set; }
        public string ProjectName { get; set; }
        public string Equip_StartDate { get; set; }
        public string Equip_EndDate { get; set; }
        public string Location { get; set; }
        public Nullable<int> Status { get; set; }
    }
}
