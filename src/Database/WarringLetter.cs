/*
 * Stores one warning letter: code, employee id, date, reason, status and creation fields, keyed by
 * WarringID.
 */
namespace GASDatabase.Database
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;

    public partial class WarringLetter
    {
        [Key]
        public int WarringID { get; set; }
        /// <summary>
        /// A plain nullable int; no navigation property links it to a WarringCode object here.
        /// </summary>
        public Nullable<int> WarringCode { get; set; }
        public Nullable<int> EmployeeID { get; set; }
        public Nullable<System.DateTime> WarringDate { get; set; }
        public string Reason { get; set; }
        public Nullable<int> Status { get; set; }
        public Nullable<int> CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
    }
}
