using System;

namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// A document template mail sent to an employee (table HRMS_DocumentTemplateMailHistory).
    /// </summary>
    public class EmployeeNotificationMailTriggerHistory
    {
        public int DocumentTemplateMailHistoryId { get; set; }
        public int EmployeeId { get; set; }
        public string EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public string DocumentTemplateType { get; set; }
        public DateTime MailTriggerOn { get; set; }
        public string MailResponse { get; set; }
    }
}
