/*
 * Holds one gratuity payment for an employee: service years, salary base, gratuity, exempted and
 * taxable amounts, and cheque or payment details. It inherits GratuityLeaveMaxAmountDetails and
 * adds its own fields.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    public class EmployeeGratuityDisbrusment: GratuityLeaveMaxAmountDetails
    {
        public int EmployeeGratuityDisbrusmentId { get; set; }
        public int EmployeeId { get; set; }
        public int CompanyId { get; set; }
        public int FormulaId { get; set; }
        public string EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public string EmployeePhotoVersion { get; set; }
        public string SalaryConsidered { get; set; }
        public string PaymentMode { get; set; }
        /// <summary>
        /// DOJ and DOR are strings, so no date parsing or ordering check happens here.
        /// </summary>
        public string DOJ { get; set; }
        public string DOR { get; set; }
        public string DateOfPaymentStr { get; set; }
        public DateTime DateOfPayment { get; set; }
        public string ChequeDDNo { get; set; }
        public decimal MaxAmount { get; set; }
        public int NoOfYears { get; set; }
        public decimal Salary { get; set; }
        public decimal GratuityAmount { get; set; }
        /// <summary>
        /// Nothing here keeps ExemptedAmount plus TaxableAmount equal to GratuityAmount; callers
        /// set all three.
        /// </summary>
        public decimal ExemptedAmount { get; set; }
        public decimal TaxableAmount { get; set; }
        public DateTime ChequeDDDate { get; set; }
        public string ChequeDDDateStr { get; set; }
        public DateTime PayMonth { get; set; }
        public string PayMonthStr { get; set; }
    }
}
