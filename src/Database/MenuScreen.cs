/*
 * Entity for a screen, holding its name and the controller and action it opens.
 */
namespace GASDatabase.Database
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;

    public partial class MenuScreen
    {
        /// <summary>
        /// Screen_Code is marked as key because it fits no EF naming convention.
        /// </summary>
        [Key]
        public int Screen_Code { get; set; }
        public string Screen_Name { get; set; }
        public string ControllerName { get; set; }
        public string ActionName { get; set; }
    }
}
