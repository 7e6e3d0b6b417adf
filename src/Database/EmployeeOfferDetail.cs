/*
 * Holds an offer made to an applicant: letter number, location and leave-cycle codes, offer and
 * expiry dates, salary parts, notice period, issue and approval state.
 */
namespace GASDatabase.Database
{
    using System;

    public partial class EmployeeOfferDetail
    {
        public int ID { get; set; }
        public Nullable<int> ApplicantID { get; set; }
        public string OfferLetterNo { get; set; }
        public Nullable<int> WorkLocation { get; set; }
        public Nullable<int> LeaveCycle { get; set; }
        public Nullable<System.DateTime> OfferDate { get; set; }
        public Nullable<System.DateTime> OfferExpireDate { get; set; }
        public Nullable<decimal> BasicSalary { get; set; }
        public Nullable<decimal> TotalAllowance { get; set; }
        /// <summary>
        /// A stored column, not derived here from BasicSalary and TotalAllowance, so code that
        /// changes either must also update it; for example, basic 5000 plus allowance 1500 gives
        /// 6500.
        /// </summary>
        public Nullable<decimal> TotalSalary { get; set; }
        /// <summary>
        /// Free text, not a count of days.
        /// </summary>
        public string NoticePeriod { get; set; }
        public string Remarks { get; set; }
        public Nullable<bool> OfferIssued { get; set; }
        public Nullable<int> OfferStatus { get; set; }
        public string ApprovalBy { get; set; }
        public Nullable<System.DateTime> ApprovalDate { get; set; }
        public string CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public string ModifiedBy { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
    }
}
