/*
 * Entity linking a main module code to a screen code, where the screen code may be null.
 */
namespace GASDatabase.Database
{
    using System;
    using System.Collections.Generic;

    public partial class MenuScreenMaster
    {
        public int ID { get; set; }
        public string MainModuleCode { get; set; }
        public Nullable<int> Screen_Code { get; set; }
    }
}
