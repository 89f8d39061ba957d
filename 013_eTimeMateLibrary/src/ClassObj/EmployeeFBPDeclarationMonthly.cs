/*
 * Carries an FBP declaration for one employee, salary head and financial year, with the annual
 * declared amount, the yearly entitlement and remarks.
 */
namespace eTimeMate_Library.ClassObj
{
    public class EmployeeFBPDeclarationMonthly
    {
        public int EmployeeId { get; set; }
        public int SalaryHeadId { get; set; }
        public decimal AnnualDeclared { get; set; }
        public decimal YearlyTotalEntitlement { get; set; }
        public int FinancialYear { get; set; }
        public string Remarks { get; set; }
    }
}
