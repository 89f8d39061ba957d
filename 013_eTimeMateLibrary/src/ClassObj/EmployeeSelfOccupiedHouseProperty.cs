/*
 * Records one employee's self-occupied house property for a financial year: its loan and interest
 * figures, property value, eligible deduction, and construction and possession dates.
 */
using System;

namespace eTimeMate_Library.ClassObj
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
        public decimal PropertyValueAmount { get; set; }
        public decimal TotalEligibleDeduction { get; set; }
        public DateTime ConstructionCompletionDate { get; set; }
        public DateTime PosessionDate { get; set; }
        /// <summary>
        /// Each date appears twice, once as a DateTime and once as a string. The two forms are
        /// independent properties, and setting one does not update the other.
        /// </summary>
        public string ConstructionCompletionDateStr { get; set; }
        public string PosessionDateStr { get; set; }

    }
}
