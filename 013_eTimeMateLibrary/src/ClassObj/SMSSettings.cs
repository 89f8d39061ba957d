/*
 * Combines SMS gateway settings (URL, credentials, sender id, message templates and a success
 * status value) with fields for one sent message log: employee, text, status, dates and mobile
 * number. IsSMSRequired is an int flag, and DownloadDate and LogDate are non-nullable DateTime, so
 * when unset they read DateTime.MinValue.
 */
using System;

namespace eTimeMate_Library.ClassObj {
    public class SMSSettings {
        public int Id { get; set; }
        public int IsSMSRequired { get; set; }
        public string SMSURL { get; set; }
        public string UserName { get; set; }
        public string SMSPassword { get; set; }
        public string SenderId { get; set; }
        public string FirstInText { get; set; }
        public string LastOutText { get; set; }
        public string AllInOutText { get; set; }
        public string NoPunchesText { get; set; }
        public string PresentText { get; set; }
        public string AbsentText { get; set; }
        public string SuccessStatusValue { get; set; }
        public string LateByText { get; set; }
        public string EarlyByText { get; set; }
        public string EmployeeCode { get; set; }
        public string MessageText { get; set; }
        public string MessageLogId { get; set; }
        public string EmployeeName { get; set; }
        public string Status { get; set; }
        public DateTime DownloadDate { get; set; }
        public DateTime LogDate { get; set; }
        public string SMSLogMobileNumber { get; set; }

    }
}
