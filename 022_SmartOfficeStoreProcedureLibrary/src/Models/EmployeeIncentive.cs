/*
 * Holds one incentive payment for an employee: the incentive, the months it is paid from and to,
 * the issue date and the amount, with display fields and no behavior.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    public class EmployeeIncentive
    {
        public int EmployeeIncentiveId { get; set; }
        public string EmployeeIds { get; set; }
        public int EmployeeId { get; set; }
        public int CompanyId { get; set; }
        public int IncentiveId { get; set; }
        public string EmployeeCode { get; set; }
        public string IncentiveName { get; set; }
        public string EmployeeName { get; set; }
        public string EmployeePhotoVersion { get; set; }
        public string CompanySName { get; set; }
        public string DepartmentSName { get; set; }
        public DateTime PayFromMonth { get; set; }
        public DateTime PayToMonth { get; set; }
        /// <summary>
        /// Strings set apart from PayFromMonth and PayToMonth; nothing here keeps them in step with
        /// the DateTime values.
        /// </summary>
        public string FormattedPayFromMonth { get; set; }
        public string FormattedPayToMonth { get; set; }
        public DateTime IssueDate { get; set; }
        public decimal Amount { get; set; }
    }
}
