using System;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    /// <summary>
    /// The payroll-process screen's choices (months, employee filter, options) and, as read back,
    /// one employee's processed totals for a month.
    /// </summary>
    public class EmployeePayRollProcess
    {
        public DateTime SalaryFromMonth { get; set; }
        public DateTime SalaryToMonth { get; set; }
        public DateTime Fromdatepicker { get; set; }
        public DateTime Todatepicker { get; set; }
        public string ModeOfCalculation { get; set; }
        public bool IsTheoriticalCalculated { get; set; }
        public bool IsRecalculated { get; set; }

        /// <summary>
        /// Comma-separated employee ids; null when the employees are chosen by the filter below.
        /// </summary>
        public string EmployeeID { get; set; }
        public bool IsFilterEmployee { get; set; }
        public string EmployeeCode { get; set; }
        public bool IsExact { get; set; }
        public string EmployeeName { get; set; }
        public string EmployeeCategoryID { get; set; }
        public string EmployeeDesignation { get; set; }
        public string Location { get; set; }
        public string EmploymentType { get; set; }
        public string DepartmentId { get; set; }
        public string CompanyId { get; set; }
        public string SalaryStructureId { get; set; }

        public string EmployeePhotoVersion { get; set; }
        public DateTime PayrollMonth { get; set; }
        public decimal TotalEarning { get; set; }
        public decimal TotalDeduction { get; set; }
        public decimal NetEarning { get; set; }
    }
}
