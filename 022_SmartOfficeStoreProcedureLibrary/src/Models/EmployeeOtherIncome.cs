/*
 * Holds one employee's other income for a financial year: two named income slots plus house
 * property income and housing loan interest.
 */
namespace SmartOfficeStoreProcedureLibrary.Models
{
    public class EmployeeOtherIncome
    {
        public int OtherIncomeId { get; set; }
        public int FinancialYear { get; set; }
        public int EmployeeId { get; set; }
        /// <summary>
        /// Each amount pairs with the name property of the same number.
        /// </summary>
        public decimal OtherIncome1 { get; set; }
        public decimal OtherIncome2 { get; set; }
        public string OtherIncome1Name { get; set; }
        public string OtherIncome2Name { get; set; }
        public decimal IncomeFromHouseProperty { get; set; }
        public decimal InterestOnHousingLoan { get; set; }
    }
}
