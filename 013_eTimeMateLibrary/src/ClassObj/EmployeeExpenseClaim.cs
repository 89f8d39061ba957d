/*
 * Records one employee expense claim: the invoice, the payroll month it falls in, its approval
 * state and remarks, and the category and amount claimed.
 */
using System;

namespace eTimeMate_Library.ClassObj
{
    public class EmployeeExpenseClaim
    {
        public int EmployeeExpenseClaimId { get; set; }
        public int EmployeeId { get; set; }
        public DateTime PayrollMonth { get; set; }
        public string InvoiceNumber { get; set; }
        public DateTime InvoiceDate { get; set; }
        public bool IsApproved { get; set; }
        public string ApprovedBy { get; set; }
        public string ModeOfPayment { get; set; }
        /// <summary>
        /// A DateTime cannot be null, so an unapproved claim still holds a value here,
        /// DateTime.MinValue unless something sets it.
        /// </summary>
        public DateTime ApprovedOn { get; set; }
        public string EmployeeRemarks { get; set; }
        public string ManagerRemarks { get; set; }
        public string FileName { get; set; }

        public int ExpenseSubCategoryId { get; set; }
        public int ExpenseCategoryId { get; set; }
        public string ExpenseSubCategory { get; set; }
        /// <summary>
        /// Amount is an int, so it holds whole units only, unlike the decimal amounts in the other
        /// classes.
        /// </summary>
        public int Amount { get; set; }
    }
}
