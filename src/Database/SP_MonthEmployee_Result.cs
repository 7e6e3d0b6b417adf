/*
 * Row shape of per-day employee totals split into local and overseas. All four columns are
 * non-nullable ints.
 */
namespace GASDatabase.Database
{
    using System;
    using System.Collections.Generic;

    public partial class SP_MonthEmployee_Result
    {
        public int Day { get; set; }
        public int TotalEmployee { get; set; }
        public int LocalEmployee { get; set; }
        public int OverseasEmployee { get; set; }
    }
}
