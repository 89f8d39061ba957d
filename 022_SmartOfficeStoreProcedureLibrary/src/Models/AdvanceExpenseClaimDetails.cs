/*
 * Holds one expense advance as plain get/set properties with no logic or validation, so every rule
 * about the values lies with the code that fills and reads it.
 */
using System;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    /// <summary>
    /// An expense advance against a travel request (table PRoll_EmployeeExpenseAdvance), with the
    /// employee and trip names of the listing.
    /// </summary>
    public class AdvanceExpenseClaimDetails
    {
        public int EmployeeExpenseAdvanceId { get; set; }
        public int EmployeeId { get; set; }
        public string EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public string EmployeePhotoVersion { get; set; }
        public int EmployeeTravelRequestID { get; set; }
        public string TripName { get; set; }
        public string AdvanceType { get; set; }
        public DateTime PayrollMonth { get; set; }
        /// <summary>
        /// Amount is an int while the pending, recovered and balance amounts below are decimal, so
        /// Amount can hold no fraction while they can; arithmetic between them converts Amount to
        /// decimal implicitly.
        /// </summary>
        public int Amount { get; set; }
        public decimal PendingReceiptAmount { get; set; }
        public string ModeOfPayment { get; set; }
        public string EmployeeRemarks { get; set; }
        public string ManagerRemarks { get; set; }
        public bool IsApproved { get; set; }
        public DateTime AppliedOn { get; set; }
        /// <summary>
        /// ApprovedOn, RecoveredBalanceAmountOn and BalanceRecoveredPayrollMonth are non-nullable,
        /// so unless set they stay DateTime.MinValue and can never be null.
        /// </summary>
        public DateTime ApprovedOn { get; set; }
        public string ApprovedBy { get; set; }
        public string LastModifiedBy_EmployeeId { get; set; }
        public decimal RecoveredBalanceAmount { get; set; }
        public DateTime RecoveredBalanceAmountOn { get; set; }
        public string EmployeeClaimStatus { get; set; }
        public int DeleteStatus { get; set; }
        public decimal BalanceAmountForProffSubmit { get; set; }
        public DateTime BalanceRecoveredPayrollMonth { get; set; }
    }
}
