/*
 * Carries one leave encashment application: who applied, for which year and leave type, the
 * encashed decimal amount, both parties' remarks, the status string, and the applied and decided
 * dates.
 */
using System;

namespace eTimeMate_Library.ClassObj
{
    public class AttEmployeeLeaveEncashment {
        public string EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public int LeaveYear { get; set; }
        
        public string LeaveTypeName { get; set; }
        public string LeaveTypeCode { get; set; }
        
        public decimal LeaveEncash { get; set; }
        public string EmployeeRemarks { get; set; }
        
        public string ManagerRemarks { get; set; }
        public string ApplicationStatus { get; set; }
        public DateTime AppliedDate { get; set; }
        public DateTime ApprovedDeclineDate { get; set; }
    }
}
