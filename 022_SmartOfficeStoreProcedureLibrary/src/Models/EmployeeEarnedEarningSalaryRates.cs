/*
 * Holds one salary head amount earned by an employee in a given salary month, with company,
 * department and display fields. Each instance has a single SalaryHeadId, so several heads for one
 * month take several instances.
 */
using System;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    public class EmployeeEarnedEarningSalaryRates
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
        public int SalaryHeadId { get; set; }
        public string SalaryHeadName { get; set; }
        public decimal SalaryHeadAmount { get; set; }
        public string StringCode { get; set; }
        public int NumericCode { get; set; }
    }
}
