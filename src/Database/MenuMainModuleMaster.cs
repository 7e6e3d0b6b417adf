/*
 * Entity mapping a main module code to its display name. ID is the key by convention.
 */
namespace GASDatabase.Database
{
    using System;
    using System.Collections.Generic;

    public partial class MenuMainModuleMaster
    {
        public int ID { get; set; }
        public string MainModuleCode { get; set; }
        public string MainModuleName { get; set; }
    }
}
