/*
 * A salary hold for an employee and company: the hold month and remarks, then a release mode,
 * release month and release remarks. It also carries display fields and an id string plus an
 * employee list for acting on several employees.
 */
using System;
using System.Collections.Generic;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    public class HoldEmployeesSalary
    {
        public int HoldEmployeeSalaryId { get; set; }
        public int EmployeeId { get; set; }
        public int CompanyId { get; set; }
        public DateTime HoldPayrollMonth { get; set; }
        public string HoldRemarks { get; set; }
        public string ReleaseMode { get; set; }
        public DateTime ReleasePayrollMonth { get; set; }
        public string ReleaseRemarks { get; set; }
        public string EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public string EmployeePhotoVersion { get; set; }
        /// <summary>
        /// Preformatted month strings stored next to the DateTime fields. The two are not kept in
        /// step.
        /// </summary>
        public string FormattedHoldPayrollMonth { get; set; }
        public string FormattedReleasePayrollMonth { get; set; }
        public string EmployeeIds { get; set; }
        /// <summary>
        /// Starts as an empty list, so it can be added to or iterated without a null check until
        /// something assigns null. It is not synchronised with EmployeeId or EmployeeIds.
        /// </summary>
        public List<Employee> EmployeeList { get; set; } = new List<Employee>();
    }
}
