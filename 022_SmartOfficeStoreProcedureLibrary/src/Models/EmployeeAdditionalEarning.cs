/*
 * Holds one additional-earning record as plain properties. It has the same ids, formatted month
 * strings and employee list as the additional-deduction model, but no AccountNumber or
 * IsIncludeInFFS property.
 */
using System;
using System.Collections.Generic;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    public class EmployeeAdditionalEarning
    {
        //Related to employee_additionalearnings
        public int EmployeeAdditionalEarningId { get; set; }
        public string EmployeeIds { get; set; }
        public int EmployeeId { get; set; }
        public int CompanyId { get; set; }
        public int AdditionalEarningId { get; set; }
        public int FormulaId { get; set; }
        public string EmployeeCode { get; set; }

        public string AdditionalEarningName { get; set; }
        public string EmployeeName { get; set; }
        public string EmployeePhotoVersion { get; set; }
        public string CompanySName { get; set; }
        public string DepartmentSName { get; set; }
        public DateTime PayMonth { get; set; }
        public string FormattedPayMonth { get; set; }
        public DateTime FromMonth { get; set; }
        public DateTime ToMonth { get; set; }
        public string FormattedFromMonth { get; set; }
        public string FormattedToMonth { get; set; }
        public DateTime IssueDate { get; set; }
        public bool IsTaxable { get; set; }
        public decimal Amount { get; set; }
        /// <summary>
        /// Each instance gets its own empty list, so calling Add on a new object works without a
        /// null check, though the setter still accepts null.
        /// </summary>
        public List<Employee> EmployeeList { get; set; } = new List<Employee>();
    }
}
