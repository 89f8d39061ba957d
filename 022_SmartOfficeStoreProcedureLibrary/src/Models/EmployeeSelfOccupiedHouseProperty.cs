/*
 * Holds one self-occupied house property declaration for an employee and financial year. It covers
 * loan and interest figures, construction and possession dates, joint loan details and up to four
 * lenders.
 */
using System;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    public class EmployeeSelfOccupiedHouseProperty
    {
        public int EmployeeSelfOccupiedHousePropertyId { get; set; }
        public int EmployeeId { get; set; }
        public int FinancialYear { get; set; }
        public bool IsLoanSanctionBefore2016 { get; set; }
        public string PropertyAddress { get; set; }
        public decimal LoanSanctionAmount { get; set; }
        public decimal InterestPaidDuringYear { get; set; }
        public decimal InterestPaidDuringYearJointApplicant { get; set; }
        public decimal PropertyValueAmount { get; set; }
        /// <summary>
        /// TotalEligibleDeduction and EightyEEExemptedAmount are stored values; the class does not
        /// derive them from the interest fields.
        /// </summary>
        public decimal TotalEligibleDeduction { get; set; }
        public decimal EightyEEExemptedAmount { get; set; }

        /// <summary>
        /// Each date has a string twin, and the two are set separately. An unset DateTime reads as
        /// DateTime.MinValue.
        /// </summary>
        public DateTime ConstructionCompletionDate { get; set; }
        public DateTime PosessionDate { get; set; }
        public string ConstructionCompletionDateStr { get; set; }
        public string PosessionDateStr { get; set; }
        public bool IsJointLoan { get; set; }
        public decimal ContributionPer { get; set; }
        public string JointOwnerName { get; set; }
        public string JointOwnerRelationShip { get; set; }
        public decimal InterestPaidDuringPreConstruction { get; set; }
        /// <summary>
        /// Lenders occupy four fixed name and PAN slots, so a fifth lender has no place in this
        /// model.
        /// </summary>
        public string Lender1PANNo { get; set; }
        public string Lender1Name { get; set; }
        public string Lender2PANNo { get; set; }
        public string Lender2Name { get; set; }
        public string Lender3PANNo { get; set; }
        public string Lender3Name { get; set; }
        public string Lender4PANNo { get; set; }
        public string Lender4Name { get; set; }
    }
}
