using System;

namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// A profile change asked for by an employee (table proll_ProfileDetailsAudit), with the
    /// employee, department and company names.
    /// </summary>
    public class HRMS_ProfileUpdates
    {
        public int ProfileDetailsAuditId { get; set; }
        public string EntityName { get; set; }
        public int EmployeeId { get; set; }
        public string OldValues { get; set; }
        public string TableName { get; set; }
        public int IsApproved { get; set; }
        public string NewValues { get; set; }
        public DateTime LastModifiedDate { get; set; }
        public int IsMarkAsRead { get; set; }
        public string EmployeeName { get; set; }
        public string EmployeeCode { get; set; }
        public string DepartmentSName { get; set; }
        public string DepartmentFName { get; set; }
        public string CompanySName { get; set; }
        public string CompanyFName { get; set; }
    }
}
