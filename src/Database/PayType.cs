/*
 * Lookup entity naming each pay type. PayTypeID is the key by convention.
 */
namespace GASDatabase.Database
{
    using System;
    using System.Collections.Generic;

    public partial class PayType
    {
        public int PayTypeID { get; set; }
        public string PayTypeName { get; set; }
    }
}
