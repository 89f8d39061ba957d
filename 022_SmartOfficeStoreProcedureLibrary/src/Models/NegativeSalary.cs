namespace SmartOfficeStoreProcedureLibrary.Models
{
    /// <summary>
    /// An employee whose net earning for a payroll month is below zero.
    /// </summary>
    public class NegativeSalary
    {
        public int EmployeeId { get; set; }
        public string EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public decimal NegativeNetSalary { get; set; }
    }
}
