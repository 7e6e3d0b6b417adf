/*
 * A lookup row pairing EquipmentTypeID, the ID that Equipment carries, with a name.
 */
namespace GASDatabase.Database
{
    using System;
    using System.Collections.Generic;

    public partial class EquipmentType
    {
        public int EquipmentTypeID { get; set; }
        public string EquipmentTypeName { get; set; }
    }
}
