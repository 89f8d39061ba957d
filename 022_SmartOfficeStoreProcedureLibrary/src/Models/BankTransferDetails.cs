/*
 * Describes one bank transfer batch for a payroll month: the debit account, file name prefix,
 * value date, narration, employee count and total net earning. It also records whether the batch
 * is void and whether it includes only employees above zero.
 */
using System;
using System.Collections.Generic;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    public class BankTransferDetails
    {
        public int BankTransferId { get; set; }
        public DateTime PayrollMonth { get; set; }
        public string DebitAccountNumber { get; set; }
        public string FileNameStart { get; set; }
        public string ValueDate { get; set; }
        public string Naration { get; set; }
        public int TotalEmployeesIncluded { get; set; }
        public decimal NetEarning { get; set; }
        /// <summary>
        /// The included employees appear both as the EmployeeIds string and as
        /// objIncludedEmployees. Nothing in this class keeps the two in step.
        /// </summary>
        public string EmployeeIds { get; set; }
        public bool IsVoidTransfer { get; set; }
        public List<Employee> objIncludedEmployees { get; set; }
        public bool IsIncludeGreaterThanZeroEmployee { get; set; }
    }
}
