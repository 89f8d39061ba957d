/*
 * Records one house property for an employee and financial year, with a flag for whether it is let
 * out and the money figures around it, all held as decimals.
 */
namespace SmartOfficeStoreProcedureLibrary.Models
{
    public class EmployeeLetOutHouseProperty
    {
        public int EmployeeLetOutHousePropertyId { get; set; }
        public int EmployeeId { get; set; }
        public int FinancialYear { get; set; }
        public string Address { get; set; }
        public decimal GrossAnnualValue { get; set; }
        public bool IsLetOut { get; set; }
        public decimal MuncipalTaxPaid { get; set; }
        public decimal LetOutInterest { get; set; }
        /// <summary>
        /// NetAnnualValue and IncomeFromHP are stored values; nothing here computes them from the
        /// other amounts.
        /// </summary>
        public decimal NetAnnualValue { get; set; }
        public decimal IncomeFromHP { get; set; }
        public decimal ITDeductionAmount { get; set; }
        public decimal RepairMaintainceCharge { get; set; }
    }
}
