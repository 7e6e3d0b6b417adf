/*
 * The row shape returned by FSDEntities.EmployeeCountCategoryWise: project, client and category
 * names together with the CategoryID.
 */
namespace GASDatabase.Database
{
    using System;
    using System.Collections.Generic;

    public partial class EmployeeCountCategoryWise_Result
    {
        public string ProjectName { get; set; }
        public string ClientName { get; set; }
        public string CategoryName { get; set; }
        public Nullable<int> CategoryID { get; set; }
    }
}
