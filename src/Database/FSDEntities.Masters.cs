/*
 * Adds the master and lookup entity sets to the partial FSDEntities class. Among them are
 * buildings, categories, clients, departments, employees, menus and screen access, projects,
 * rooms, suppliers, users and roles, vehicles, and WarringCode and WarringLetter rows. Two
 * wrappers forward to the shared Procedure helper in the same way as the other partial classes:
 * the procedure name, then @name and value pairs, returning the typed list.
 */
namespace GASDatabase.Database
{
    using System;
    using System.Collections.Generic;
    using System.Data.Entity;

    public partial class FSDEntities
    {
        /// <summary>
        /// The sets are virtual, so a derived class or a test double can override them.
        /// </summary>
        public virtual DbSet<AllowanceMaster> AllowanceMasters { get; set; }
        public virtual DbSet<Building> Buildings { get; set; }
        public virtual DbSet<Category> Categories { get; set; }
        public virtual DbSet<Client> Clients { get; set; }
        public virtual DbSet<Department> Departments { get; set; }
        public virtual DbSet<Designation> Designations { get; set; }
        public virtual DbSet<EmployeementType> EmployeementTypes { get; set; }
        public virtual DbSet<Employee> Employees { get; set; }
        public virtual DbSet<ItemMaster> ItemMasters { get; set; }
        public virtual DbSet<Location> Locations { get; set; }
        public virtual DbSet<ManpowerAgency> ManpowerAgencies { get; set; }
        /// <summary>
        /// Five menu-related sets follow; this class declares no relationships between them.
        /// </summary>
        public virtual DbSet<MenuMainModuleMaster> MenuMainModuleMasters { get; set; }
        public virtual DbSet<MenuModuleMaster> MenuModuleMasters { get; set; }
        public virtual DbSet<MenuScreen> MenuScreens { get; set; }
        public virtual DbSet<MenuScreenMaster> MenuScreenMasters { get; set; }
        public virtual DbSet<MenuScreenAccess> MenuScreenAccesses { get; set; }
        public virtual DbSet<Project> Projects { get; set; }
        public virtual DbSet<ProjectType> ProjectTypes { get; set; }
        public virtual DbSet<Room> Rooms { get; set; }
        public virtual DbSet<SampleDocument> SampleDocuments { get; set; }
        public virtual DbSet<SYSCODESD> SYSCODESDs { get; set; }
        public virtual DbSet<SYSCODESM> SYSCODESMs { get; set; }
        public virtual DbSet<Supplier> Suppliers { get; set; }
        public virtual DbSet<UserRole> UserRoles { get; set; }
        public virtual DbSet<User> Users { get; set; }
        public virtual DbSet<Vehicle> Vehicles { get; set; }
        public virtual DbSet<WarringCode> WarringCodes { get; set; }
        public virtual DbSet<WarringLetter> WarringLetters { get; set; }
        public virtual DbSet<VW_UsersInformation> VW_UsersInformation { get; set; }
        public virtual DbSet<VW_VehicleDetails> VW_VehicleDetails { get; set; }
        public virtual DbSet<VW_WarriingLetterData> VW_WarriingLetterData { get; set; }

        /// <summary>
        /// Takes no arguments, so Procedure gets only the name SP_Local_Dashboard.
        /// </summary>
        public virtual List<SP_Local_Dashboard_Result> SP_Local_Dashboard()
        {
            return Procedure<SP_Local_Dashboard_Result>("SP_Local_Dashboard");
        }

        /// <summary>
        /// MONTH and YEAR are separate nullable ints rather than one DateTime. This wrapper checks
        /// neither, so a MONTH such as 13 reaches the procedure unchanged.
        /// </summary>
        public virtual List<SP_MonthEmployee_Result> SP_MonthEmployee(Nullable<int> MONTH, Nullable<int> YEAR)
        {
            return Procedure<SP_MonthEmployee_Result>("SP_MonthEmployee", "@MONTH", MONTH, "@YEAR", YEAR);
        }
    }
}
