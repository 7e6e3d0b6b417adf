/*
 * Lookup entity naming each project type. ProjectTypeID is the key by convention.
 */
namespace GASDatabase.Database
{
    using System;
    using System.Collections.Generic;

    public partial class ProjectType
    {
        public int ProjectTypeID { get; set; }
        public string ProjectTypeName { get; set; }
    }
}
