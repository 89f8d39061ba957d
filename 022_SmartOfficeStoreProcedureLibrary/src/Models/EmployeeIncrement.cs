/*
 * Holds one salary increment for an employee and salary head: the date it takes effect, the
 * increase by amount and by percentage, old and new gross and CTC, a status string and a rejected
 * flag. Nothing here computes the new figures from the old ones.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    public class EmployeeIncrement
    {
        public int EmployeeIncrementId { get; set; }
        public int EmployeeId { get; set; }
        public int CompanyId { get; set; }
        public int SalaryHeadId { get; set; }
        public string SalaryHeadName { get; set; }
        public string EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public string EmployeePhotoVersion { get; set; }
        public string DepartmentSName { get; set; }
        public string Status { get; set; }
        public DateTime EffectiveFrom { get; set; }
        public decimal IncrementByAmount { get; set; }
        public decimal IncrementByPercentage { get; set; }
        public decimal OldGross { get; set; }
        public decimal OldCTC { get; set; }
        public decimal NewGross { get; set; }
        public decimal NewCTC { get; set; }
        public bool IsRejected { get; set; }
    }
}
