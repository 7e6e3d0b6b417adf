/*
 * Entity for one line of a project monitor's purchase order, holding category, quantity,
 * employment type, pay type and price.
 */
namespace GASDatabase.Database
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;

    public partial class ProjectMonitorDetail
    {
        /// <summary>
        /// PMD_ID is marked explicitly because it matches no EF key convention.
        /// </summary>
        [Key]
        public int PMD_ID { get; set; }
        /// <summary>
        /// Ties this line to its ProjectMonitorMaster by value.
        /// </summary>
        public Nullable<int> ProjectMonitorID { get; set; }
        public string PurchaseOrderNumber { get; set; }
        public Nullable<int> Category { get; set; }
        public Nullable<int> Quantity { get; set; }
        public Nullable<int> EmployeementTypeID { get; set; }
        public Nullable<int> PayTypeID { get; set; }
        public Nullable<decimal> Price { get; set; }
        public string CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
    }
}
