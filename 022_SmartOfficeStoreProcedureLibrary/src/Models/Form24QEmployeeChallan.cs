/*
 * Links employees to a Form 24Q challan for a payroll month, with the gross and tax amounts both
 * as per-employee strings and as decimal challan totals.
 */
using System;
using System.Web;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    public class Form24QEmployeeChallan
    {
        public int Form24QChallanEmployeeId { get; set; }
        public int EmployeeId { get; set; }
        public DateTime PayrollMonth { get; set; }
        /// <summary>
        /// EmployeeIds, TotalTaxDeductedAmounts and GrossTotalAmounts are packed strings, and their
        /// entries match up by position.
        /// </summary>
        public string EmployeeIds { get; set; }
        public int Form24QChallanDetailsId { get; set; }
        public string TotalTaxDeductedAmounts { get; set; }
        public string GrossTotalAmounts { get; set; }
        public decimal GrossSalaryChallan { get; set; }
        public decimal TotalTaxDeductedChallan { get; set; }

      
    }
}
