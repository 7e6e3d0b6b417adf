/*
 * Stores one document per row for an employee: its DocumentTypeID, a DocumentPath string and
 * creation stamps.
 */
namespace GASDatabase.Database
{
    using System;
    using System.Collections.Generic;

    public partial class EmployeesDcoument
    {
        public int ID { get; set; }
        public Nullable<int> EmployeeID { get; set; }
        public Nullable<int> DocumentTypeID { get; set; }
        public string DocumentPath { get; set; }
        public Nullable<int> CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
    }
}
