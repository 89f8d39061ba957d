/*
 * Describes one earning with its amount, its display position and the flags and payment mode that
 * say where and how it is paid.
 */
using System.ComponentModel.DataAnnotations;

namespace eTimeMate_Library.ClassObj
{
    public class Earning
    {
        public int EarningId { get; set; }
        /// <summary>
        /// Required rejects null, empty and whitespace-only names, but only when DataAnnotations
        /// validation runs; a plain assignment is not checked.
        /// </summary>
        [Required]
        public string EarningName { get; set; }
        public decimal EarningAmount { get; set; }
        public bool IsPayInSalaryPayslip { get; set; }
        public bool IsPayInReimbrusmentPayslip { get; set; }
        public bool IsPayFBPTaxable { get; set; }
        public bool IsShowInGrossRate { get; set; }
        public bool IsPaidInSalary { get; set; }
        public string ModeOfPayment { get; set; }
        public int DisplayOrderId { get; set; }

    }
}
