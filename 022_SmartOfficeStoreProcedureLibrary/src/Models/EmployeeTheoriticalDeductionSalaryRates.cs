/*
 * Holds one theoretical deduction rate row: an employee with company and department details, a
 * salary month, and a single salary head with its amount.
 */
using System;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    public class EmployeeTheoriticalDeductionSalaryRates
    {
        public int EmployeeFixedEarningSalaryRateDetailsId { get; set; }
        public int EmployeeId { get; set; }
        public int CompanyId { get; set; }
        public int DepartmentId { get; set; }
        public string EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public string EmployeePhotoVersion { get; set; }
        public string CompanySName { get; set; }
        public string DepartmentSName { get; set; }
        public DateTime DOJ { get; set; }
        public DateTime SalaryMonthYear { get; set; }

        /// <summary>
        /// Only one head fits in each instance, so an employee with several heads needs several
        /// rows.
        /// </summary>
        public int SalaryHeadId { get; set; }
        public string SalaryHeadName { get; set; }
        public decimal SalaryHeadAmount { get; set; }
    }
}
