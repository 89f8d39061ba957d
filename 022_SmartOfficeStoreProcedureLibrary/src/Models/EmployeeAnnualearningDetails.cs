/*
 * Shapes an employee's yearly earnings month by month. EmployeeAnnualearningDetailsDetails pairs
 * per-head yearly totals with a list of months, and each month holds one row per salary head.
 */
using System.Collections.Generic;
using System.Web;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    /// <summary>
    /// Groups the rows for one month under its SalaryMonthYear label.
    /// </summary>
    public class EmployeeYTDSummaryDetails
    {
        public string SalaryMonthYear { get; set; }
        public List<EmployeeYTDSummaryMonthly> EmployeeYTDSummaryMonthlyList { get; set; }
    }

    public class EmployeeAnnualearningDetailsDetails
    {
        public List<TotalYearlyEarningDeduction> TotalYearlyEarningDeductionList { get; set; }
        public List<EmployeeYTDSummaryDetails> EmployeeYTDSummaryDetailsList { get; set; }
    }

    /// <summary>
    /// Holds one salary head's total for the year, with IsEarningComponent telling earnings from
    /// deductions.
    /// </summary>
    public class TotalYearlyEarningDeduction
    {
        public int SalaryHeadId { get; set; }
        public string SalaryHeadName { get; set; }
        public decimal TotalAmount { get; set; }
        public bool IsEarningComponent { get; set; }
    }

    public class EmployeeYTDSummaryMonthly
    {
        public int SalaryHeadId { get; set; }
        public string SalaryHeadName { get; set; }
        public decimal SalaryHeadAmount { get; set; }
        public bool IsEarningComponent { get; set; }
        /// <summary>
        /// The month label is repeated on each row as well as on the enclosing
        /// EmployeeYTDSummaryDetails.
        /// </summary>
        public string SalaryMonthYear { get; set; }
    }
}
