/*
 * Describes one employee expense claim for a payroll month. It holds the category and
 * sub-category, the invoice number, date and amount, the mode of payment, and the approval,
 * remarks and attached file names.
 */
using System;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    public class ExpenseClaim
    {
        public int EmployeeID { get; set; }
        public string EmployeeName { get; set; }
        public string EmployeePhotoVersion { get; set; }
        /// <summary>
        /// Employee is a separate string from EmployeeName and EmployeeCode; this class does not
        /// derive one from the others.
        /// </summary>
        public string Employee { get; set; }
        public string EmployeeCode { get; set; }
        public DateTime PayrollMonth { get; set; }
        /// <summary>
        /// RecordStatus is a bool here, while Company holds a status of the same name as an int.
        /// </summary>
        public bool RecordStatus { get; set; }
        public string ModeOfPayment { get; set; }
        public decimal Amount { get; set; }
        public string InvoiceNumber { get; set; }
        public DateTime InvoiceDate { get; set; }
        public bool IsApproved { get; set; }
        public string ApprovedBy { get; set; }
        public string EmployeeRemarks { get; set; }
        public string ManagerRemarks { get; set; }
        public int ExpenseSubCategoryId { get; set; }
        public string ExpenseSubCategory { get; set; }
        public int EmployeeExpenseClaimId { get; set; }
        public int ExpenseCategoryId { get; set; }
        public string ExpenseName { get; set; }
        /// <summary>
        /// ApprovedOn is non-nullable, so an unapproved claim can only carry DateTime.MinValue or
        /// some other placeholder date.
        /// </summary>
        public DateTime ApprovedOn { get; set; }

        /// <summary>
        /// FileNames is one string, so several attachments have to be packed into it and split by
        /// the reader.
        /// </summary>
        public string FileNames { get; set; }
    }
}
