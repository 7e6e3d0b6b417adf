/*
 * Read model of one stored document for an employee, with employee details, document type id and
 * name, and a path string to the document.
 */
namespace GASDatabase.Database
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;

    public partial class VW_EmployeeDocumentData
    {
        [Key]
        public int ID { get; set; }
        public Nullable<int> EmployeeID { get; set; }
        public string EmployeeNumber { get; set; }
        public string FullName { get; set; }
        public string EmployeementTypeName { get; set; }
        public string CategoryName { get; set; }
        public string AgencyName { get; set; }
        public Nullable<int> DocumentTypeID { get; set; }
        public string DocumentTypeName { get; set; }
        /// <summary>
        /// Just a string; nothing here resolves or checks the path.
        /// </summary>
        public string DocumentPath { get; set; }
    }
}
