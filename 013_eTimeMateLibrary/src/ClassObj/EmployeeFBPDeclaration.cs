/*
 * Holds one employee's FBP declaration for one salary head and financial year, with the yearly
 * entitlement and the yearly total amount side by side; the class does not compare them.
 */
namespace eTimeMate_Library.ClassObj
{
   public class EmployeeFBPDeclaration
    {
        public int EmployeeFBPDeclarationId { get; set; }
        public int EmployeeId { get; set; }
        public int SalaryHeadId { get; set; }
        public string SalaryHeadName { get; set; }
        public string EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public decimal YearlyTotalEntitlement { get; set; }
        public decimal YearlyTotalAmount { get; set; }
        public int FinancialYear { get; set; }
    }
}
