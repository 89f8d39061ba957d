/*
 * Carries a whole configuration row plus per-account run flags as one mutable set of
 * auto-properties with no logic. Schedules, intervals and last-run marks sit side by side for each
 * job, but their types are mixed: some last-run values are DateTime while most are strings, and
 * the on/off switches are a mix of int and bool. The Running flags at the end only hold state;
 * nothing in this class sets or clears them. A flag left true therefore stays true until the code
 * using it resets it.
 */
using System;

namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// Settings of the data collector and mailer service, one row of the DataCollectorService table
    /// (read by SettingsDAL.GetDataCollectorServiceDetails), plus the per-account run state that the
    /// worker keeps while a job runs. Last-run values kept as strings are "yyyy-MM-dd HH:mm:ss" or
    /// "yyyy-MM-dd"; schedule times are "HH:mm".
    /// </summary>
    public class DataCollectorService
    {
        /// <summary>
        /// This switch is a bool, while most switches below are int, so a reader must use the
        /// matching type for each.
        /// </summary>
        public bool IsResignEmpNotPFor { get; set; }
        /// <summary>
        /// An unset DateTime last-run value is DateTime.MinValue, so the time since the last run on
        /// a fresh object comes out as a span of roughly two thousand years.
        /// </summary>
        public DateTime ResignEmpNotPForLastRun { get; set; }
        public DateTime LastCompOffLapseUpdatedOn { get; set; }
        /// <summary>
        /// Int switches such as this one accept any integer; the type does not limit them to 0 and
        /// 1.
        /// </summary>
        public int IsExportLogs { get; set; }
        public int IsCollectDeviceLogs { get; set; }
        public int IsFTPUpload { get; set; }
        public int IsProxyEnable { get; set; }
        public int IsPrefix { get; set; }
        public int CreateFileLastDownload { get; set; }
        public int IsDownloadOnCloud { get; set; }
        public int IsCaptureLogs { get; set; }
        /// <summary>
        /// The schedule time, last run and interval for device logs are all strings, so the
        /// interval has to be parsed before any arithmetic.
        /// </summary>
        public string DeviceLogsScheduledTime { get; set; }
        public string DeviceLogsLastRun { get; set; }
        public string DeviceLogsInterval { get; set; }
        public string ExportDevicelogsPath { get; set; }
        public string FTPDeviceLogsPath { get; set; }
        public string FTPAttendanceLogsPath { get; set; }
        public string FTPProxyServer { get; set; }
        /// <summary>
        /// The proxy port is a string here, while SSHPort further down is an int.
        /// </summary>
        public string FTPProxyPort { get; set; }
        public string FTPUserName { get; set; }
        public string FileNameFormat { get; set; }
        public string PrefixText { get; set; }
        public string FileExtension { get; set; }
        public string FieldSeparator { get; set; }
        /// <summary>
        /// The device ids come as one string, and splitting it is up to the reader;
        /// CheckMisedLogsDays below is also a string.
        /// </summary>
        public string CheckedDeviceIds { get; set; }
        public string CheckMisedLogsDays { get; set; }
        public string FTPPassword { get; set; }
        public int SendSMSIsFirstIn { get; set; }
        public int SendSMSIsLastOut { get; set; }
        public int SendSMSIsNoPunches { get; set; }
        public int SendSMSAllInOut { get; set; }
        public string SendSMSFirstInScheduledTime { get; set; }
        public string SendSMSLastOutScheduledTime { get; set; }
        public string SendSMSNoPunchScheduledTime { get; set; }
        /// <summary>
        /// SendSMSInterval is an int, unlike DeviceLogsInterval, which is a string.
        /// </summary>
        public int SendSMSInterval { get; set; }
        /// <summary>
        /// Each SMS kind keeps its own string last-run mark: first in, last out, no punch and all
        /// in/out.
        /// </summary>
        public string SendSMSForFirstInLastRun { get; set; }
        public string SendSMSForLastOutLastRun { get; set; }
        public string SendSMSForNoPunchLastRun { get; set; }
        public string SendSMSForAllInOutLastRun { get; set; }
        public string SendMailLateEarlySchTime { get; set; }
        public string SendMailAbsentSchTime { get; set; }
        public int SendMailLateEarly { get; set; }
        public int SendMailAbsent { get; set; }
        public string SendMailLateEarlyLastRun { get; set; }
        public string SendMailAbsentLastRun { get; set; }
        public int IsClearAfterDownload { get; set; }
        public int SendMailReportToLate { get; set; }
        public int SendMailReportToAbsent { get; set; }
        public int SendMailAll { get; set; }
        public string SendMailAllLastRun { get; set; }
        public string SendMailAllSchedule { get; set; }
        public int IsSendCustomizeReportMail { get; set; }
        public string CustomizeReportMailLastRun { get; set; }
        public string CustomizeReportMailSchedule { get; set; }
        public int IsCustomizeReportMailManager { get; set; }
        /// <summary>
        /// This is an int id, and zero is what a fresh object carries.
        /// </summary>
        public int CustomizeAttendanceReportId { get; set; }
        public int SendAttendanceLogs { get; set; }
        public string SendAttLogLastRun { get; set; }
        public string SendAttLogSchedule { get; set; }
        public string AttFieldSeparator { get; set; }
        public string AttFileNameFormat { get; set; }
        public int AttIsPrefix { get; set; }
        public string AttPrefixText { get; set; }
        public string AttFileExtension { get; set; }
        public string ExportAttlogsPath { get; set; }
        public int StartFromLastRunForAttLogs { get; set; }
        public int SyncEmployeeBio { get; set; }
        public string SyncEmpBioLastRun { get; set; }
        public int SyncEmpInterval { get; set; }
        public int IsResetCommand { get; set; }
        public string ResetCommandLastRun { get; set; }
        public string ResetCommandScheduleTime { get; set; }
        public int SendSMSIsLateBy { get; set; }
        public string SendSMSLateLastRun { get; set; }
        public string SendSMSLateByScheduledTime { get; set; }
        public int SendSMSIsEarlyBy { get; set; }
        public string SendSMSEarlyLastRun { get; set; }
        public string SendSMSEarlyByScheduledTime { get; set; }
        /// <summary>
        /// IsValidateSAPDuplicate is a bool while IsValidateEmployeeCode beside it is an int.
        /// </summary>
        public bool IsValidateSAPDuplicate { get; set; }
        public int IsValidateEmployeeCode { get; set; }
        public int IsIncludeCurrentDayInMailer { get; set; }
        public int IsIncludeLastRunAutoMailer { get; set; }
        /// <summary>
        /// This defaults to 0 on a new object, so it needs a value from storage before it means a
        /// length.
        /// </summary>
        public int MaxEmployeeCodeLength { get; set; }
        /// <summary>
        /// Several mail ids share one string, and splitting them is up to the reader.
        /// </summary>
        public string NotifiedEmailIds { get; set; }
        /// <summary>
        /// Day counts and intervals such as these are ints, so they can be used in arithmetic
        /// directly.
        /// </summary>
        public int DataCollectionDaysInterval { get; set; }
        public int BackDaysRecalculation { get; set; }
        public bool IsMakeSinglefile { get; set; }
        public bool IsSetDirection { get; set; }
        public int DaysBeforeExportFile { get; set; }
        public int IsEmployeeSync { get; set; }
        public string EmployeeSyncScheduleAt { get; set; }
        /// <summary>
        /// EmployeeSyncLastRun is a DateTime while the schedule beside it is a string, so the
        /// schedule must be parsed before the two can be compared.
        /// </summary>
        public DateTime EmployeeSyncLastRun { get; set; }
        public int SendAttendanceLogsInterval { get; set; }
        public bool IsMakeSinglefileAttLogs { get; set; }
        public string SinglefileAttLogs_FileName { get; set; }
        public string SinglefileDeviceLogs_FileName { get; set; }
        public int IsImportParallelLog { get; set; }
        public DateTime ImportParallelLogLastRun { get; set; }
        public int ImportParallelLogInterval { get; set; }
        public int ImportParallelBackDays { get; set; }
        /// <summary>
        /// The greeting and reminder mails each pair an int or bool switch with a string last-run
        /// mark, and some also carry a BCC text.
        /// </summary>
        public int SendWeeklyMail { get; set; }
        public string SendWeeklyMailLastRun { get; set; }
        public int SendBirthdayMail { get; set; }
        public string SendBirthdayMailLastRun { get; set; }
        public string BirthdayMailBCCclassification { get; set; }
        public int SendAnnivarsaryMail { get; set; }
        public string SendAnnivarsaryMailLastRun { get; set; }
        public string AnnivarsaryMailBCCclassification { get; set; }
        public int SendProbationMail { get; set; }
        public int SendWeddingAnniversaryMail { get; set; }
        public string WeddingAnniversaryMailLastRun { get; set; }
        public string WeddingAnniversaryMailBCC { get; set; }
        public string SendProbationMailLastRun { get; set; }
        public string ProbationMailBCCclassification { get; set; }
        public string CloseAndEscalateTicketLastRun { get; set; }
        public string SendPerformenceReminderLastRun { get; set; }
        public int IsSendReminderForReportingManager { get; set; }
        public string SendReportingManagerReminderLastRun { get; set; }
        /// <summary>
        /// The last-run marks of the offline-device, document-expiration and holiday mails are
        /// DateTime, not string.
        /// </summary>
        public DateTime SendOfflineDeviceMailLastRun { get; set; }
        public bool IsSendDocumentExpirationMail { get; set; }
        public DateTime DocumentExpirationMailLastRun { get; set; }
        public DateTime SendHolidayMailLastRun { get; set; }
        /// <summary>
        /// The SFTP settings hold the host as a string and the port as an int; IsSFTPUpload is a
        /// separate int switch from IsFTPUpload.
        /// </summary>
        public int IsSFTPUpload { get; set; }
        public string SSHHostName { get; set; }
        public int SSHPort { get; set; }
        public int IsSendOfflineDeviceMail { get; set; }
        public bool SendHolidayMail { get; set; }
        public int IsSendPerformenceReminderMail { get; set; }

        // Account this object belongs to (cloud mode), its last login and its mail subscription.
        public string CloudAccountName { get; set; }
        /// <summary>
        /// This reads DateTime.MinValue until a login time is given.
        /// </summary>
        public DateTime LastLogin { get; set; }
        public bool ISubscribeForCloudMailService { get; set; }

        // Set while the matching job runs, so that a timer tick does not start it twice.
        public bool IsSendLateComingEarlyGoingMailRunning { get; set; }
        /// <summary>
        /// Each flag pairs with one job, and like the others it starts false, so a fresh object
        /// blocks no job.
        /// </summary>
        public bool IsSendAbsentNotificationRunningMailRunning { get; set; }
        public bool IsSendAllEmployeeMailRunning { get; set; }
        public bool IsSendCustomizeReportMailRunning { get; set; }
        public bool IsSendWeeklyNotificationRunningMailRunning { get; set; }
        public bool IsSendBirthdayNotificationRunningMailRunning { get; set; }
        public bool IsSendWorkAnniversaryNotificationRunningMailRunning { get; set; }
        public bool IsSendConfirmationNotificationRunningMailRunning { get; set; }
        public bool IsSendWeddingAnniversaryMailRunning { get; set; }
        public bool IsSendHolidayNotificationRunningMailRunning { get; set; }
        public bool IsSendDocumentExpirationMailRunning { get; set; }
        public bool IsSendOfflineDeviceMailRunning { get; set; }
        public bool IsSendPerformenceReminderRunning { get; set; }
        public bool IsReportingManagerReminderRunning { get; set; }
        public bool IsCloseAndEscalateTicketRunning { get; set; }
        public bool IsResignEmpNotPForRunning { get; set; }
        public bool IsExecuteLapseCompoffRunning { get; set; }
        public bool IsSendAllInOutSMSRunning { get; set; }
        /// <summary>
        /// This is the last flag in the set; a new job needs its own flag added here to get the
        /// same guard.
        /// </summary>
        public bool IsSendSMSIsNoPunchesRunning { get; set; }
    }
}
