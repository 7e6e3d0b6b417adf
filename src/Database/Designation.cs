/*
 * A lookup row pairing DesignationID with DesignationName; it has no audit columns.
 */
namespace GASDatabase.Database
{
    using System;
    using System.Collections.Generic;

    public partial class Designation
    {
        public int DesignationID { get; set; }
        public string DesignationName { get; set; }
    }
}
