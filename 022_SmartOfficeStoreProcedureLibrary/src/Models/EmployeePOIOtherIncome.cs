/*
 * Records an employee's other income for a financial year: two named incomes, house property
 * income and housing loan interest, with proof, status and approval details.
 */
using System.Web;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    public class EmployeePOIOtherIncome
    {
        public int OtherIncomeId { get; set; }
        public int FinancialYear { get; set; }
        public int EmployeeId { get; set; }
        public decimal OtherIncome1 { get; set; }
        public decimal OtherIncome2 { get; set; }
        public string OtherIncome1Name { get; set; }
        public string OtherIncome2Name { get; set; }
        public bool IsProofSubmitted { get; set; }
        /// <summary>
        /// Each field ending in 1 belongs to the second income, and the field without the suffix
        /// belongs to the first. For example, Remarks1 and NoDocument1 go with OtherIncome2.
        /// </summary>
        public bool IsProofSubmitted1 { get; set; }
        public string Remarks { get; set; }
        public string Remarks1 { get; set; }
        public string Status { get; set; }
        public string Status1 { get; set; }
        public string Approved { get; set; }
        public string Approved1 { get; set; }
        public int NoDocument { get; set; }
        public int NoDocument1 { get; set; }
        public decimal IncomeFromHouseProperty { get; set; }
        public decimal InterestOnHousingLoan { get; set; }
    }
}
