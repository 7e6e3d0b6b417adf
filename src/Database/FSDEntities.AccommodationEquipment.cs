/*
 * Adds the accommodation, equipment and transport entity sets, including the VW_ types, to the
 * partial FSDEntities class as Entity Framework DbSet properties. It also adds three methods that
 * wrap named procedures. Each wrapper passes the procedure name to the shared Procedure helper,
 * followed by alternating @ parameter names and argument values, and returns the typed list
 * unchanged. The wrappers add no checks of their own, so nullable arguments reach Procedure as
 * given, null included.
 */
namespace GASDatabase.Database
{
    using System;
    using System.Collections.Generic;
    using System.Data.Entity;

    public partial class FSDEntities
    {
        /// <summary>
        /// The sets are virtual, so a derived class or a test double can replace them.
        /// </summary>
        public virtual DbSet<Accommodation> Accommodations { get; set; }
        public virtual DbSet<AccommodationVisit> AccommodationVisits { get; set; }
        public virtual DbSet<EmployeeAcoommdation> EmployeeAcoommdations { get; set; }
        public virtual DbSet<Equipment> Equipments { get; set; }
        public virtual DbSet<EquipmentItemMobalization> EquipmentItemMobalizations { get; set; }
        public virtual DbSet<EquipmentMonitorDetail> EquipmentMonitorDetails { get; set; }
        public virtual DbSet<EquipmentMonitorItem> EquipmentMonitorItems { get; set; }
        public virtual DbSet<EquipmentMonitorMaster> EquipmentMonitorMasters { get; set; }
        public virtual DbSet<EquipmentType> EquipmentTypes { get; set; }
        public virtual DbSet<Equipment_ItemDetail> Equipment_ItemDetail { get; set; }
        public virtual DbSet<Equipment_Procurement> Equipment_Procurement { get; set; }
        public virtual DbSet<Equipment_Supplier> Equipment_Supplier { get; set; }
        public virtual DbSet<RoomCategory> RoomCategories { get; set; }
        public virtual DbSet<TransportRequest> TransportRequests { get; set; }
        public virtual DbSet<TransportationRequestDetail> TransportationRequestDetails { get; set; }
        public virtual DbSet<TransportationRequestMaster> TransportationRequestMasters { get; set; }
        /// <summary>
        /// The VW_ sets are declared and queried the same way as the table sets.
        /// </summary>
        public virtual DbSet<VW_AccommodationDetails> VW_AccommodationDetails { get; set; }
        public virtual DbSet<VW_AccommodationVisiterData> VW_AccommodationVisiterData { get; set; }
        public virtual DbSet<VW_EmployeeAccommodation> VW_EmployeeAccommodation { get; set; }
        public virtual DbSet<VW_EquipmentProcumnetDetaails> VW_EquipmentProcumnetDetaails { get; set; }
        public virtual DbSet<VW_EquipmentProejctDetails> VW_EquipmentProejctDetails { get; set; }
        public virtual DbSet<VW_EquipmentProjetsData> VW_EquipmentProjetsData { get; set; }
        public virtual DbSet<VW_EqupmentItemsDetails> VW_EqupmentItemsDetails { get; set; }
        public virtual DbSet<VW_GetProjectMonitorData> VW_GetProjectMonitorData { get; set; }
        public virtual DbSet<VW_GetTransportationReqDetails> VW_GetTransportationReqDetails { get; set; }
        public virtual DbSet<VW_GetTransportationRequestMaster> VW_GetTransportationRequestMaster { get; set; }

        /// <summary>
        /// Passes StartDate, EndDate and EquipmentMonitorID in that order, each paired with its @
        /// name.
        /// </summary>
        public virtual List<SP_EquipmentAvailablity_Result> SP_EquipmentAvailablity(Nullable<System.DateTime> StartDate, Nullable<System.DateTime> EndDate, Nullable<int> EquipmentMonitorID)
        {
            // Names and values are listed as alternating pairs, so each @ name comes directly
            // before the value it labels.
            return Procedure<SP_EquipmentAvailablity_Result>("SP_EquipmentAvailablity", "@StartDate", StartDate, "@EndDate", EndDate, "@EquipmentMonitorID", EquipmentMonitorID);
        }

        /// <summary>
        /// ID is a string here, unlike the int filters of the other wrappers.
        /// </summary>
        public virtual List<SP_GetEmployeeClientCaterogery_Result> SP_GetEmployeeClientCaterogery(string ID)
        {
            return Procedure<SP_GetEmployeeClientCaterogery_Result>("SP_GetEmployeeClientCaterogery", "@ID", ID);
        }

        /// <summary>
        /// Has a single filter; a null BuildingID is passed on as it is.
        /// </summary>
        public virtual List<SP_GetRoomDetails_Result> SP_GetRoomDetails(Nullable<int> BuildingID)
        {
            return Procedure<SP_GetRoomDetails_Result>("SP_GetRoomDetails", "@BuildingID", BuildingID);
        }
    }
}
