using System.Web.Mvc;
using System.ComponentModel.DataAnnotations;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    /// <summary>
    /// Represents a deduction data for salary transactions.
    /// </summary>
    public class Deduction
    {
        /// <summary>
        /// Gets or sets the deduction ID.
        /// </summary>
        public int DeductionId { get; set; }

        /// <summary>
        /// Gets or sets the employee ID.
        /// </summary>
        [Required]
        public int EmployeeId { get; set; }

        /// <summary>
        /// Gets or sets the department short name.
        /// </summary>
        public string DepartmentSName { get; set; }

        /// <summary>
        /// Gets or sets the deduction name.
        /// </summary>
        public string DeductionName { get; set; }

        /// <summary>
        /// Gets or sets the print deduction name.
        /// </summary>
        public string PrintDeductionName { get; set; }

        /// <summary>
        /// Gets or sets the deduction amount.
        /// </summary>
        public decimal DeductionAmount { get; set; }

        /// <summary>
        /// Gets or sets the display order ID.
        /// </summary>
        public int DisplayOrderId { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to pay in salary payslip.
        /// </summary>
        public bool IsPayInSalaryPayslip { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to show in total deduction.
        /// </summary>
        public bool IsShowInTotalDeduction { get; set; }

        /// <summary>
        /// Gets or sets the deduction type.
        /// </summary>
        public string DeductionType { get; set; }

        /// <summary>
        /// Gets or sets the JV code.
        /// </summary>
        public string JVCode { get; set; }

        /// <summary>
        /// Gets or sets the JV name.
        /// </summary>
        public string JVName { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to allow negative value.
        /// </summary>
        public bool IsAllowNegativeValue { get; set; }
    }

    /// <summary>
    /// Represents the salary head sheet for deductions.
    /// </summary>
    public class DeductionSalaryHeadSheet
    {
        /// <summary>
        /// Gets or sets the name of the deduction salary head.
        /// </summary>
        public string DeductionSalaryHeadName { get; set; }

        /// <summary>
        /// Gets or sets the amount of the deduction salary head.
        /// </summary>
        public decimal DeductionSalaryHeadAmount { get; set; }
    }

    /// <summary>
    /// Represents an earning entity.
    /// </summary>
    public class Earning
    {
        /// <summary>
        /// Gets or sets the earning identifier.
        /// </summary>
        public int EarningId { get; set; }

        /// <summary>
        /// Gets or sets the employee identifier.
        /// </summary>
        [Required]
        public int EmployeeId { get; set; }

        /// <summary>
        /// Gets or sets the department short name.
        /// </summary>
        public string DepartmentSName { get; set; }

        /// <summary>
        /// Gets or sets the earning name.
        /// </summary>
        public string EarningName { get; set; }

        /// <summary>
        /// Gets or sets the earning amount.
        /// </summary>
        public decimal EarningAmount { get; set; }

        /// <summary>
        /// Gets or sets the print earning name.
        /// </summary>
        public string PrintEarningName { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the earning is paid in the salary payslip.
        /// </summary>
        public bool IsPayInSalaryPayslip { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the earning is paid in the reimbursement payslip.
        /// </summary>
        public bool IsPayInReimbrusmentPayslip { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the earning is FBP taxable.
        /// </summary>
        public bool IsPayFBPTaxable { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the earning is an expense claim.
        /// </summary>
        public bool IsExpenseClaim { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the earning is shown in the gross rate.
        /// </summary>
        public bool IsShowInGrossRate { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the earning is FBP.
        /// </summary>
        public bool IsFBP { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the remaining amount is taxable at the end.
        /// </summary>
        public bool IsPayRemainingAmountTaxableAtEnd { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether negative values are allowed.
        /// </summary>
        public bool IsAllowNegativeValue { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the earning is paid in the salary.
        /// </summary>
        public bool IsPaidInSalary { get; set; }

        /// <summary>
        /// Gets or sets the mode of payment.
        /// </summary>
        public string ModeOfPayment { get; set; }

        /// <summary>
        /// Gets or sets the display order identifier.
        /// </summary>
        public int DisplayOrderId { get; set; }

        /// <summary>
        /// Gets or sets the earning type.
        /// </summary>
        public string EarningType { get; set; }

        /// <summary>
        /// Gets or sets the JV code.
        /// </summary>
        public string JVCode { get; set; }

        /// <summary>
        /// Gets or sets the JV name.
        /// </summary>
        public string JVName { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the earning is shown in other expenses.
        /// </summary>
        public bool IsShowInOtherExpense { get; set; }
    }

    /// <summary>
    /// Represents the earning salary head sheet.
    /// </summary>
    public class EarningSalaryHeadSheet
    {
        /// <summary>
        /// Gets or sets the name of the earning salary head.
        /// </summary>
        public string EarningSalaryHeadName { get; set; }

        /// <summary>
        /// Gets or sets the amount of the earning salary head.
        /// </summary>
        public decimal EarningSalaryHeadAmount { get; set; }
    }
}
