/*
 * Read model of one warning letter with code and code type, date as a string, employee number and
 * name, reason and status, keyed by WarringID.
 */
namespace GASDatabase.Database
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;

    public partial class VW_WarriingLetterData
    {
        [Key]
        public int WarringID { get; set; }
        public Nullable<int> WarringCode { get; set; }
        public string WarringCodeType { get; set; }
        public string WarringDate { get; set; }
        public string EmployeeNumber { get; set; }
        public string FullName { get; set; }
        public string Reason { get; set; }
        public Nullable<int> Status { get; set; }
    }
}
