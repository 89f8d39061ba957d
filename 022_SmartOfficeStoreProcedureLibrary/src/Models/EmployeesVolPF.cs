/*
 * Holds one PF setting for an employee between EffectiveFrom and EffectiveTo, along with display
 * fields.
 */
using System;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    public class EmployeesVolPF
    {
        public int EmployeeVolPFId { get; set; }
        public int EmployeeId { get; set; }
        public int CompanyId { get; set; }
        public string EmployeeIds { get; set; }
        public DateTime EffectiveFrom { get; set; }
        public DateTime EffectiveTo { get; set; }
        /// <summary>
        /// IsPFVolPercent sits beside both PFVolPercent and PFVolAmount; nothing here picks which
        /// one applies or clears the other.
        /// </summary>
        public bool IsPFVolPercent { get; set; }
        public double PFVolPercent { get; set; }
        public double PFVolAmount { get; set; }
        public int RecordStatus { get; set; }
        public string EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public string EmployeePhotoVersion { get; set; }
    }
}
