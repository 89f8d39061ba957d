namespace SmartOfficeStoreProcedureLibrary.Models
{
    /// <summary>
    /// An employee's IT declaration lock (table Proll_ITDeclarationIsRelesedLock, IsRelesedLock 0
    /// or 1) or tax regime for a financial year, with the employee's names for the listings.
    /// </summary>
    public class ITDeclarationIsLock
    {
        public int EmployeeId { get; set; }
        public string EmployeeIds { get; set; }
        public string EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public int CompanyId { get; set; }
        public string CategorySName { get; set; }
        public string CompanySName { get; set; }
        public string DepartmentSName { get; set; }
        public int FinancialYear { get; set; }
        public int IsRelesedLock { get; set; }
        public int IsNewTaxRegime { get; set; }
    }
}
