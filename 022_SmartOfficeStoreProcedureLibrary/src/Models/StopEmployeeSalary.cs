using System;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    /// <summary>
    /// One row of PRoll_StopEmployeeSalary: an employee's salary stopped from PayrollMonth.
    /// EmployeeIds carries the comma-separated employees of a new stop.
    /// </summary>
    public class StopEmployeeSalary
    {
        public int StopEmployeeSalaryId { get; set; }
        public int EmployeeId { get; set; }
        public string EmployeeIds { get; set; }
        public string EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public DateTime PayrollMonth { get; set; }
        public string formattedPayrollMonth { get; set; }
        public DateTime LastModifiedDate { get; set; }
        public string LastModifiedBy { get; set; }
    }
}
