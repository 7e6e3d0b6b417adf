/*
 * Holds one employee's bank account details as settable properties, with bank and branch stored as
 * numeric keys.
 */
using System.ComponentModel.DataAnnotations;
using System.Web;
using System.Web.Mvc;
using GAS_Arabian_ERP_PM.Models;

namespace DalvaLio.Models
{
    public class EmployeeBankDetailVM
    {
        public int ID { get; set; }
        public string EmployeeNo { get; set; }
        /// <summary>
        /// BankName and BankBranch are int?, so they hold numeric identifiers rather than display
        /// text.
        /// </summary>
        public int? BankName { get; set; }        
        public int? BankBranch { get; set; }
        public string BankCode { get; set; }        
        public string AccountNumber { get; set; }          
        public string ACPassbookCopy { get; set; }
    }

}
