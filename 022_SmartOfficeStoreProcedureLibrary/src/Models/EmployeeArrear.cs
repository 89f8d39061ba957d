/*
 * Holds one employee's arrear record for a payroll month: the period it covers, partial-month and
 * pay-day figures, the total amount, and display fields, with no logic of its own. Dates appear
 * twice, as DateTime values and as preformatted strings, and nothing ties each pair together, so
 * code that sets one must also set the other.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    public class EmployeeArrear
    {
        public int EmployeeId { get; set; }
        public string EmployeeCode { get; set; }
        public string EmployeeIds { get; set; }
        public int ArrearId { get; set; }
        public string ArrearName { get; set; }
        public int CompanyId { get; set; }
        public string EmployeeName { get; set; }
        public string EmployeePhotoVersion { get; set; }
        public string CompanySName { get; set; }
        public string DepartmentSName { get; set; }
        public int EmployeeArrearId { get; set; }
        public DateTime PayrollMonth { get; set; }
        public DateTime ArrearFromDate { get; set; }
        public DateTime ArrearToDate { get; set; }
        public DateTime ArrearRefMonth { get; set; }
        public DateTime ArrearPartialMonth { get; set; }
        public DateTime LastModifiedDate { get; set; }
        public decimal TotalArrearAmount { get; set; }
        public string FormattedPayrollMonth { get; set; }
        public string FormattedArrearFromDate { get; set; }
        public string FormattedArrearToDate { get; set; }
        public string FormattedArrearPartialMonth { get; set; }
        public string FormattedArrearRefMonth { get; set; }
        public bool IsOnDays { get; set; }
        public decimal ArrearPayDays { get; set; }
        public decimal ArrearPartialDays { get; set; }
        /// <summary>
        /// Starts as an empty list, so it is never null unless a caller assigns null.
        /// </summary>
        public List<Employee> EmployeeList { get; set; } = new List<Employee>();
    }
}
