/*
 * Summarises one employee advance. Issue date, principal, recovery start, installment count,
 * amounts paid and closing balance are all strings, and the list holds the payment rows.
 */
using System.Collections.Generic;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    public class EmployeeAdvanceSummary
    {
        public string IssueDate { get; set; }
        public string PrincipalAmount { get; set; }
        public string RecoverFrom { get; set; }
        public string NoOfInstallement { get; set; }
        public string TotalAmountPaid { get; set; }
        public string TotalInstallmentPaid { get; set; }
        public string ClosingBalance { get; set; }
        public string Remarks { get; set; }

        /// <summary>
        /// RemainingInstallment is the only numeric field, so it is the only one a caller can do
        /// arithmetic on without parsing.
        /// </summary>
        public int RemainingInstallment { get; set; }
        public List<EmployeeAdvancePaymentDetails> objEmployeeAdvancePaymentDetails { get; set; }
    }
}
