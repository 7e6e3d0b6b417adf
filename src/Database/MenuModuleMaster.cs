/*
 * Entity naming a module and tying it to its main module through the MainModuleCode text value. ID
 * is the key by convention.
 */
namespace GASDatabase.Database
{
    using System;
    using System.Collections.Generic;

    public partial class MenuModuleMaster
    {
        public int ID { get; set; }
        public string MainModuleCode { get; set; }
        public string Module_Code { get; set; }
        public string Module_Name { get; set; }
    }
}
