/*
 * Stores one house property declared by an employee for a financial year: its address, whether it
 * is let out, and its annual values, tax, interest, repair charge and deduction amounts.
 */
namespace eTimeMate_Library.ClassObj
{
    public  class EmployeeLetOutHouseProperty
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
        /// NetAnnualValue and IncomeFromHP are stored values; the class does not compute them from
        /// the other fields.
        /// </summary>
        public decimal NetAnnualValue { get; set; }
        public decimal IncomeFromHP { get; set; }
        public decimal ITDeductionAmount { get; set; }
        public decimal RepairMaintainceCharge { get; set; }
    }
}
