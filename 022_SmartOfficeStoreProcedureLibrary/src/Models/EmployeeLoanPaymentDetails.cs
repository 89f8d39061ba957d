/*
 * Represents one monthly recovery line of an employee loan, linked by EmployeeLoanId and LoanId,
 * with the amount to recover and whether it has been recovered.
 */
using System;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    public class EmployeeLoanPaymentDetails
    {
        public int EmployeeLoanPaymentDetailId { get; set; }
        public int EmployeeId { get; set; }
        public int LoanId { get; set; }
        public int EmployeeLoanId { get; set; }
        public DateTime LoanRecoverMontYear { get; set; }
        /// <summary>
        /// This is a string form of LoanRecoverMontYear kept beside it; the class does not format
        /// one from the other.
        /// </summary>
        public string FormattedLoanRecoverMontYear { get; set; }
        public decimal LoanAmountToRecover { get; set; }
        public bool IsRecovered { get; set; }
        public DateTime LastModifiedDate { get; set; }
        public string LoanName { get; set; }
        public string EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public string EmployeePhotoVersion { get; set; }
        /// <summary>
        /// There are three separate adjust flags plus ExistingAdjustedMonth, and nothing prevents
        /// more than one flag from being true at once.
        /// </summary>
        public bool IsAdjustInNewMonth { get; set; }
        public bool IsAdjustInAllFutureMonth { get; set; }
        public bool IsAdjustInExistingMonth { get; set; }
        public DateTime ExistingAdjustedMonth { get; set; }
        public string Remarks { get; set; }
    }
}
