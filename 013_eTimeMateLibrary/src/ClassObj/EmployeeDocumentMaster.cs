/*
 * Holds one employee document row, its dates and its alert settings as auto-properties. No member
 * computes another, so any day worked out from DocumentExpiredOnDate and EmailAlertSentBeforeDays
 * is left to the reader.
 */
using System;

namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// A document held for an employee (table EmployeeDocumentMaster): number, issuer, dates, value
    /// and the e-mail alert settings before it expires.
    /// </summary>
    public class EmployeeDocumentMaster
    {
        public string Description { get; set; }
        /// <summary>
        /// All five DateTime members default to DateTime.MinValue, so a missing date and an alert
        /// that was never sent both read as that value.
        /// </summary>
        public DateTime DocumentExpiredOnDate { get; set; }
        public string DocumentIssueCity { get; set; }
        public DateTime DocumentIssueDate { get; set; }
        public string DocumentIssuerCompany { get; set; }
        public int DocumentMasterId { get; set; }
        public string DocumentNumber { get; set; }
        public DateTime DocumentStartDate { get; set; }
        public string DocumentValue { get; set; }
        public int EmailAlertSentBeforeDays { get; set; }
        public string EmailNotificationMailIds { get; set; }
        public string EmployeeCode { get; set; }
        public int EmployeeDocumentMasterId { get; set; }
        public int EmployeeId { get; set; }
        public string EmployeeName { get; set; }
        /// <summary>
        /// IsEmailAlert is an int and IsForInsurance is a bool, so their checks differ in type.
        /// </summary>
        public int IsEmailAlert { get; set; }
        public bool IsForInsurance { get; set; }
        public DateTime LastEmailAlertSentOn { get; set; }
        public DateTime LastEmailNotificationSentOn { get; set; }
    }
}
