namespace GASDatabase.Database
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    public partial class AccommodationVisit
    {
        [Key]
        public int RequestID { get; set; }
        public Nullable<int> BuildingID { get; set; }
        public Nullable<int> VisiterEmployeeID { get; set; }
        public Nullable<System.DateTime> VisitDate { get; set; }
        /// <summary>
        /// The SQLite provider has no time type, so the time of day is stored as text (hh:mm:ss)
        /// in the VisitTime column.
        /// </summary>
        [NotMapped]
        public Nullable<TimeSpan> VisitTime
        {
            get { return VisitTimeText == null ? (TimeSpan?)null : TimeSpan.Parse(VisitTimeText, System.Globalization.CultureInfo.InvariantCulture); }
            set { VisitTimeText = value == null ? null : value.Value.ToString("c"); }
        }
        [Column("VisitTime")]
        public string VisitTimeText { get; set; }
        public string Reason { get; set; }
        public Nullable<int> CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
    }
}
