/*
 * Gathers an employee's yearly pay. The lists hold earnings, deductions and one EmployeeYTDSummary
 * row per salary head, beside the year's total earning, total deduction and net pay.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    public class EmployeeAnnualEarning
    {
       
        public List<Earning> objAnnualEarning { get; set; }
        public List<Deduction> objAnnualDeduction { get; set; }
        public List<EmployeeYTDSummary> objEmployeeYTDSummaryList { get; set; }
        public decimal TotalEarning { get; set; }
        public decimal TotalDeduction { get; set; }
        /// <summary>
        /// NetPay is stored as given; nothing in this class works it out from TotalEarning and
        /// TotalDeduction.
        /// </summary>
        public decimal NetPay { get; set; }
    }

    /// <summary>
    /// Gives one salary head's amounts across a year in fixed columns, with IsEarningComponent
    /// telling an earning from a deduction.
    /// </summary>
    public class EmployeeYTDSummary 
    {
      
        public int SalaryHeadId { get; set; }
        public string SalaryHeadName { get; set; }
        public decimal TotalAmount { get; set; }
        /// <summary>
        /// The twelve month columns are separate properties rather than a list. A year always has
        /// exactly twelve slots, and nothing here ties TotalAmount to their sum.
        /// </summary>
        public decimal Month1TotalAmount { get; set; }
        public decimal Month2TotalAmount { get; set; }
        public decimal Month3TotalAmount { get; set; }
        public decimal Month4TotalAmount { get; set; }
        public decimal Month5TotalAmount { get; set; }
        public decimal Month6TotalAmount { get; set; }
        public decimal Month7TotalAmount { get; set; }
        public decimal Month8TotalAmount { get; set; }
        public decimal Month9TotalAmount { get; set; }
        public decimal Month10TotalAmount { get; set; }
        public decimal Month11TotalAmount { get; set; }
        public decimal Month12TotalAmount { get; set; }
        public bool IsEarningComponent { get; set; }
    }
}
