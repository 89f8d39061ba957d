namespace SmartOfficeStoreProcedureLibrary.Models
{
    /// <summary>
    /// A joiner of the month with the salary heads allotted to them, listed as
    /// "Head:Amount&lt;br&gt;" pairs in SalaryHeadDescription.
    /// </summary>
    public class EmployeeSalaryHeadDetails
    {
        public int EmployeeId { get; set; }
        public string EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public string DepartmentFName { get; set; }
        public string Designation { get; set; }
        public string SalaryHeadDescription { get; set; }
    }
}
