/*
 * Holds one additional-deduction record for an employee or a group of employees, as plain
 * properties with no behaviour. An employee can be given three ways at once, through EmployeeId,
 * the EmployeeIds string and EmployeeList, and the class does not keep them in step.
 */
using System;
using System.Collections.Generic;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    public class EmployeeAdditionalDeduction
    {
        //Related to employee_additionaldeductions
        public int EmployeeAdditionalDeductionId { get; set; }
        public string EmployeeIds { get; set; }
        public int EmployeeId { get; set; }
        public int CompanyId { get; set; }
        public int AdditionalDeductionId { get; set; }
        public string EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public string EmployeePhotoVersion { get; set; }
        public string AdditionalDeductionName { get; set; }
        public string CompanySName { get; set; }
        public string DepartmentSName { get; set; }
        public string AccountNumber { get; set; }
        public DateTime PayMonth { get; set; }
        /// <summary>
        /// FormattedPayMonth and the other Formatted strings are set apart from their DateTime
        /// values and are not refreshed when those change.
        /// </summary>
        public string FormattedPayMonth { get; set; }
        public DateTime IssueDate { get; set; }
        public bool IsTaxable { get; set; }
        public bool IsIncludeInFFS { get; set; }
        public decimal Amount { get; set; }
        public int FormulaId { get; set; }
        public DateTime FromMonth { get; set; }
        public DateTime ToMonth { get; set; }
        public string FormattedFromMonth { get; set; }
        public string FormattedToMonth { get; set; }
        public List<Employee> EmployeeList { get; set; } = new List<Employee>();
    }
}
