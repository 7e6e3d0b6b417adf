/*
 * Read model of one offer letter for an applicant: offer letter number, expiry date, total salary
 * as a nullable decimal and a nullable offer status code.
 */
namespace GASDatabase.Database
{
    using System;
    using System.ComponentModel.DataAnnotations;

    public partial class VW_EmployeeOfferDetails
    {
        [Key]
        public int ID { get; set; }
        public Nullable<int> ApplicantID { get; set; }
        public string FullName { get; set; }
        public string CategoryName { get; set; }
        public string OfferLetterNo { get; set; }
        public Nullable<System.DateTime> OfferExpireDate { get; set; }
        public Nullable<decimal> TotalSalary { get; set; }
        public Nullable<int> OfferStatus { get; set; }
    }
}
