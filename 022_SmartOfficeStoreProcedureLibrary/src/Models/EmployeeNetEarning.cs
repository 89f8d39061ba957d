/*
 * Holds one employee's net earning for a payroll month, together with display fields and payment
 * flags.
 */
using System;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    public class EmployeeNetEarning
    {
        public int EmployeeNetEarningId { get; set; }
        public string EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public string EmployeePhotoVersion { get; set; }
        public string DepartmentSName { get; set; }
        public string CompanySName { get; set; }
        public string ChequeNumber { get; set; }
        /// <summary>
        /// ModeOfPayment and the three IsPaidBy flags are stored separately; nothing keeps them
        /// consistent or limits the flags to a single true value.
        /// </summary>
        public string ModeOfPayment { get; set; }
        public DateTime PayrollMonth { get; set; }
        public decimal NetEarning { get; set; }
        public bool IsPayOut { get; set; }
        public bool IsPaidByCash { get; set; }
        public bool IsPaidByBankTransfer { get; set; }
        public bool IsPaidByCheque { get; set; }
    }
}
