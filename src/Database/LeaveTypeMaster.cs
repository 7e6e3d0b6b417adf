/*
 * Lookup entity naming each leave type.
 */
namespace GASDatabase.Database
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;

    public partial class LeaveTypeMaster
    {
        /// <summary>
        /// Required because LeaveTypeID does not follow the LeaveTypeMasterID or ID convention.
        /// </summary>
        [Key]
        public int LeaveTypeID { get; set; }
        public string LeaveTypeName { get; set; }
    }
}
