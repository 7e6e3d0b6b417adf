/*
 * Maps an allowance name to its integer ID as a row.
 */
namespace GASDatabase.Database
{
    using System;
    using System.Collections.Generic;

    public partial class AllowanceMaster
    {
        public int ID { get; set; }
        public string AllowanceName { get; set; }
    }
}
