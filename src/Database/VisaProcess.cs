/*
 * Stores one visa record for an applicant: passport number, birth date, passport expiry, visa
 * type, number, country, amount and expiry, an ECR number, and creation fields.
 */
namespace GASDatabase.Database
{
    using System;

    public partial class VisaProcess
    {
        public int ID { get; set; }
        public Nullable<int> ApplicantID { get; set; }
        public string PassportNumber { get; set; }
        public Nullable<System.DateTime> DateofBirth { get; set; }
        public Nullable<System.DateTime> PassportExpiredDate { get; set; }
        public string VisaType { get; set; }
        public string VisaNumber { get; set; }
        public string Country { get; set; }
        /// <summary>
        /// Decimal, so money amounts keep exact decimal digits.
        /// </summary>
        public Nullable<decimal> VisaAmount { get; set; }
        public Nullable<System.DateTime> VisaExpiredDate { get; set; }
        public string ECRNumber { get; set; }
        public string CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedOn { get; set; }
    }
}
