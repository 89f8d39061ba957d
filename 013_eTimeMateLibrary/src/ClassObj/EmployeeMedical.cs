using System;

namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// A medical record of an employee (table proll_EmployeeMedical).
    /// </summary>
    public class EmployeeMedical
    {
        public int EmployeeMedicalId { get; set; }
        public int EmployeeId { get; set; }
        public string HealthIssue { get; set; }
        public string ConditionName { get; set; }
        public DateTime DiagnosisDate { get; set; }
        public DateTime Treatmentend { get; set; }
        public string FileName { get; set; }
    }
}
