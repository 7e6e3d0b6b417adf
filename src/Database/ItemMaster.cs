/*
 * Entity for a named item with creation and modification stamps.
 */
namespace GASDatabase.Database
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;

    public partial class ItemMaster
    {
        /// <summary>
        /// Needed because ItemID matches neither ItemMasterID nor ID, the names EF would take as
        /// key by convention.
        /// </summary>
        [Key]
        public int ItemID { get; set; }
        public string ItemName { get; set; }
        public string CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedOn { get; set; }
        public string ModifiedBy { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
    }
}
