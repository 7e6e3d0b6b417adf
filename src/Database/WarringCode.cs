/*
 * Defines one warning code with its type text, an optional active flag and audit fields holding
 * integer user ids.
 */
namespace GASDatabase.Database
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    public partial class WarringCode
    {
        /// <summary>
        /// C# bars a member named like its class, so the property is WarringCode1 and Column maps
        /// it to the WarringCode column.
        /// </summary>
        [Key, Column("WarringCode")]
        public int WarringCode1 { get; set; }
        public string WarringCodeType { get; set; }
        public Nullable<bool> IsActive { get; set; }
        public Nullable<int> CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public Nullable<int> ModifiedBy { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
    }
}
