/*
 * Holds one receipt against an expense advance as plain get/set properties without logic; it
 * points back to its advance only through EmployeeExpenseAdvanceId.
 */
using System;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    /// <summary>
    /// A receipt submitted against an expense advance (table PRoll_EmployeeExpenseAdvanceReceipt),
    /// with the employee and trip of the advance in the listings.
    /// </summary>
    public class EmployeeExpenseAdvanceReceipt
    {
        public int EmployeeExpenseAdvanceReceiptId { get; set; }
        public int EmployeeExpenseAdvanceId { get; set; }
        public int EmployeeId { get; set; }
        public string EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public string EmployeePhotoVersion { get; set; }
        public string TripName { get; set; }
        public DateTime TripFromDate { get; set; }
        public DateTime TripToDate { get; set; }
        /// <summary>
        /// Amount is an int, so a receipt amount here has no fractional part, unlike the decimal
        /// PendingReceiptAmount on AdvanceExpenseClaimDetails.
        /// </summary>
        public int Amount { get; set; }
        public DateTime InvoiceDate { get; set; }
        public string ReceiptFileName { get; set; }
        public bool IsApproved { get; set; }
        /// <summary>
        /// IsApproved has only two values, and ReceiptClaimStatus is a separate string; nothing
        /// here keeps the two in step, and ApprovedOrDeclineOn stays DateTime.MinValue when unset.
        /// </summary>
        public DateTime ApprovedOrDeclineOn { get; set; }
        public string ApproveOrDeclinedBy { get; set; }
        public string EmployeeRemarks { get; set; }
        public string ManagerRemarks { get; set; }
        public DateTime AppliedOn { get; set; }
        public string ReceiptClaimStatus { get; set; }
        public int DeleteStatus { get; set; }
        public string LastModifiedBy_EmployeeId { get; set; }
    }
}
