/*
 * Holds one employee's final settlement: notice period figures, pay for up to three payroll
 * months, encashment of up to six leave types, up to three pending loans, advances, extra earnings
 * and extra deductions, plus gratuity, expense claim amount, payment details and display fields.
 * Each repeated item is a fixed numbered slot rather than a collection, so the number suffix is
 * what ties an id, name, amount and balance together, and a seventh leave type or fourth loan
 * needs new properties. An unused slot reads as 0, DateTime.MinValue or null. The class computes
 * nothing.
 */
using System;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    public class EmployeeFinalSettlementDetails
    {
        public int EmployeeFinalSettlementDetailsId { get; set; }

        public int EmployeeId { get; set; }

        public int FormulaId { get; set; }

        public DateTime SettlementDoneOn { get; set; }

        public DateTime ResginationSubmittedOn { get; set; }

        public DateTime DateOfLeaving { get; set; }

        public decimal TotalNoticePeriodDays { get; set; }

        public decimal NoticePeriodDaysServed { get; set; }

        /// <summary>
        /// Nothing here derives it from TotalNoticePeriodDays and NoticePeriodDaysServed; a caller
        /// that changes either must also set this and ShortFallAmount.
        /// </summary>
        public decimal ShortFallNotice { get; set; }

        public decimal ShortFallAmount { get; set; }

        /// <summary>
        /// First of three payroll-month slots; PayrollMonth1, PayrollMonth1DaysWorked,
        /// PayrollMonth1Amount and EarningType1 describe the same month, and slots 2 and 3 follow
        /// the same pattern.
        /// </summary>
        public DateTime PayrollMonth1 { get; set; }

        public decimal PayrollMonth1DaysWorked { get; set; }

        public decimal PayrollMonth1Amount { get; set; }

        public string EarningType1 { get; set; }

        public DateTime PayrollMonth2 { get; set; }

        public decimal PayrollMonth2DaysWorked { get; set; }

        public decimal PayrollMonth2Amount { get; set; }

        public string EarningType2 { get; set; }

        public DateTime PayrollMonth3 { get; set; }

        public decimal PayrollMonth3DaysWorked { get; set; }

        public decimal PayrollMonth3Amount { get; set; }

        public string EarningType3 { get; set; }

        /// <summary>
        /// First of six leave encashment slots. Slot 1 spans EncachLeaveTypeId1,
        /// EncachLeaveTypeId1Code, LeaveType1EncashLeavedAmount, LeaveType1EncashBalance and
        /// EncachLeaveTypeName1, which sit in different parts of the class; keep all five aligned
        /// when editing a slot.
        /// </summary>
        public int EncachLeaveTypeId1 { get; set; }

        public string EncachLeaveTypeId1Code { get; set; }

        public decimal LeaveType1EncashLeavedAmount { get; set; }

        public int EncachLeaveTypeId2 { get; set; }

        public string EncachLeaveTypeId2Code { get; set; }

        public decimal LeaveType2EncashLeavedAmount { get; set; }

        public int EncachLeaveTypeId3 { get; set; }

        public string EncachLeaveTypeId3Code { get; set; }

        public decimal LeaveType3EncashLeavedAmount { get; set; }

        public int EncachLeaveTypeId4 { get; set; }

        public string EncachLeaveTypeId4Code { get; set; }

        public decimal LeaveType4EncashLeavedAmount { get; set; }

        public int EncachLeaveTypeId5 { get; set; }

        public string EncachLeaveTypeId5Code { get; set; }

        public decimal LeaveType5EncashLeavedAmount { get; set; }

        public int EncachLeaveTypeId6 { get; set; }

        public string EncachLeaveTypeId6Code { get; set; }

        public decimal LeaveType6EncashLeavedAmount { get; set; }

        /// <summary>
        /// First of three loan slots; the id and amount here pair with PendingLoanName1 further
        /// down by their shared number.
        /// </summary>
        public int PendingLoan1Id { get; set; }

        public decimal PendingLoan1Amount { get; set; }

        public int PendingLoan2Id { get; set; }

        public decimal PendingLoan2Amount { get; set; }

        public int PendingLoan3Id { get; set; }

        public decimal PendingLoan3Amount { get; set; }

        /// <summary>
        /// Balances for the six leave slots, matched to EncachLeaveTypeId1 through 6 by number.
        /// </summary>
        public decimal LeaveType1EncashBalance { get; set; }

        public decimal LeaveType2EncashBalance { get; set; }

        public decimal LeaveType3EncashBalance { get; set; }

        public decimal LeaveType4EncashBalance { get; set; }

        public decimal LeaveType5EncashBalance { get; set; }

        public decimal LeaveType6EncashBalance { get; set; }

        /// <summary>
        /// Three advance slots, each an id and amount here with PendingAdvanceName1 to 3 later in
        /// the class.
        /// </summary>
        public int PendingAdvance1Id { get; set; }

        public decimal PendingAdvance1Amount { get; set; }

        public int PendingAdvance2Id { get; set; }

        public decimal PendingAdvance2Amount { get; set; }

        public int PendingAdvance3Id { get; set; }

        public decimal PendingAdvance3Amount { get; set; }

        /// <summary>
        /// The three extra earning slots carry only an id and amount, with no name property, unlike
        /// the deduction slots below.
        /// </summary>
        public int AdditionalEarning1Id { get; set; }

        public decimal AdditionalEarning1Amount { get; set; }

        public int AdditionalEarning2Id { get; set; }

        public decimal AdditionalEarning2Amount { get; set; }

        public int AdditionalEarning3Id { get; set; }

        public decimal AdditionalEarning3Amount { get; set; }

        /// <summary>
        /// Each deduction slot keeps its id, name and amount together.
        /// </summary>
        public int AdditionalDeduction1Id { get; set; }
        public string AdditionalDeduction1Name { get; set; }

        public decimal AdditionalDeduction1Amount { get; set; }

        public int AdditionalDeduction2Id { get; set; }
        public string AdditionalDeduction2Name { get; set; }

        public decimal AdditionalDeduction2Amount { get; set; }

        public int AdditionalDeduction3Id { get; set; }
        public string AdditionalDeduction3Name { get; set; }

        public decimal AdditionalDeduction3Amount { get; set; }

        /// <summary>
        /// An int, so a partial year of service cannot be held here.
        /// </summary>
        public int NoOfYears { get; set; }

        public decimal GratuityAmount { get; set; }

        /// <summary>
        /// PaymentMode and ModeOfPayment are separate strings; nothing here makes them agree.
        /// </summary>
        public string PaymentMode { get; set; }

        public decimal ExpenseClaimAmount { get; set; }

        public string PendingLoanName1 { get; set; }

        public string PendingLoanName2 { get; set; }

        public string PendingLoanName3 { get; set; }

        public string PendingAdvanceName1 { get; set; }

        public string PendingAdvanceName2 { get; set; }

        public string PendingAdvanceName3 { get; set; }

        public string EncachLeaveTypeName1 { get; set; }

        public string EncachLeaveTypeName2 { get; set; }

        public string EncachLeaveTypeName3 { get; set; }

        public string EncachLeaveTypeName4 { get; set; }

        public string EncachLeaveTypeName5 { get; set; }

        public string EncachLeaveTypeName6 { get; set; }
        public string EmployeeName { get; set; }
        public string EmployeePhotoVersion { get; set; }
        public string EmployeeCode { get; set; }
        public string CompanySName { get; set; }
        public string DepartmentSName { get; set; }
        public string ModeOfPayment { get; set; }
        public string FinancialInstitutionName { get; set; }
        public string BankAccountNumber { get; set; }
        public string ChequeNumber { get; set; }
        /// <summary>
        /// Defaults to false; the class does not tie it to the notice-period figures above.
        /// </summary>
        public bool IsnoticeRequired { get; set; }
        public string ReasonforLeaving { get; set; }
    }
}
