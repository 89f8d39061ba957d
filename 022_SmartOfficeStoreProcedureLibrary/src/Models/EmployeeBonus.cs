/*
 * Holds one bonus entry for an employee: the bonus, its calculation period, the pay month and the
 * total amount, plus display fields, with no behavior.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    public class EmployeeBonus
    {
        public int EmployeeBonusId { get; set; }
        public int EmployeeId { get; set; }
        public string EmployeeCode { get; set; }
        /// <summary>
        /// A string kept apart from the single int EmployeeId; this class sets no format for it.
        /// </summary>
        public string EmployeeIds { get; set; }
        public int BonusId { get; set; }
        public string BonusName { get; set; }
        public int CompanyId { get; set; }
        public DateTime CalculateFromDate { get; set; }
        public DateTime CalculateToDate { get; set; }
        public DateTime PayMonthYear { get; set; }
        public string EmployeeName { get; set; }
        public string EmployeePhotoVersion { get; set; }
        public string CompanySName { get; set; }
        public string DepartmentSName { get; set; }
        public decimal TotalBonusAmount { get; set; }
        public string Remarks { get; set; }
    }
}
