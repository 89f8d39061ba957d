using System;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    /// <summary>
    /// A previous employer of an employee (table EmployeePreviousEmployment);
    /// EmploymentDocumentName is the stored file name of the proof.
    /// </summary>
    public class EmployeePreviousEmployment
    {
        public int EmployeePreviousEmploymentId { get; set; }
        public int EmployeeId { get; set; }
        public string CompanyName { get; set; }
        public string Designation { get; set; }
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        public decimal ReleventExperience { get; set; }
        public string PFMemberId { get; set; }
        public string CompanyAddress { get; set; }
        public string NatureOfDuties { get; set; }
        public string LeavingReason { get; set; }
        public string EmploymentDocumentName { get; set; }
    }
}
