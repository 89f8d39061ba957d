/*
 * Holds one employee's yearly FBP totals for a salary head in a financial year, covering declared,
 * total, actual and entitlement amounts. FinancialYear is a plain int with no format enforced.
 */
namespace SmartOfficeStoreProcedureLibrary.Models
{
    public class EmployeeFBPDeclarationMonthly
    {
        public int EmployeeFBPMonthlyId { get; set; }
        public int EmployeeId { get; set; }
        public int SalaryHeadId { get; set; }
        public decimal AnnualDeclared { get; set; }
        public decimal YearlyTotalAmount { get; set; }
        public decimal YearlyActualAmount { get; set; }
        public decimal YearlyTotalEntitlement { get; set; }
        public decimal FBPDeclaredAmount { get; set; }
        public int FinancialYear { get; set; }
        public string SalaryHeadName { get; set; }
        public string Remarks { get; set; }
    }
}
