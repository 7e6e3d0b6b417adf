/*
 * Defines the equipment supplier form model, using data-annotation Required checks that MVC model
 * validation enforces when binding.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Web;
using GAS_Arabian_ERP_PM.Models;

namespace DalvaLio.Models
{
    public class EquipmentSupplierVM
    {
        public int EquipSupplierID { get; set; }
        /// <summary>
        /// Each Required attribute makes validation fail with the message "Required." when the
        /// bound value is null; for strings, an empty value also fails.
        /// </summary>
        [Required(ErrorMessage = @"Required.")]
        public string EquipSupplierName { get; set; }
        [Required(ErrorMessage = @"Required.")]
        public string PhoneNumber { get; set; }
        [Required(ErrorMessage = @"Required.")]
        public string Email { get; set; }
        [Required(ErrorMessage = @"Required.")]
        public string CRNumber { get; set; }
        [Required(ErrorMessage = @"Required.")]
        public string ContactPerson { get; set; }
        [Required(ErrorMessage = @"Required.")]
        public string Address { get; set; }
        /// <summary>
        /// IsActive is Nullable&lt;bool&gt;, so Required fails only when no value was bound, and
        /// false passes.
        /// </summary>
        [Required(ErrorMessage = @"Required.")]
        public Nullable<bool> IsActive { get; set; }
        /// <summary>
        /// CreatedBy, ModifiedBy and ModifiedDate carry no Required attribute, so they may be
        /// absent.
        /// </summary>
        public string CreatedBy { get; set; }
        /// <summary>
        /// CreatedDate is Required, so a posted form must include a date for it or validation
        /// fails.
        /// </summary>
        [Required(ErrorMessage = @"Required.")]
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public string ModifiedBy { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
    }
}
