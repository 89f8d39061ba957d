/*
 * Runs one pass of a polling scheduler for the service: each enabled job whose schedule or
 * interval is due is run directly on the calling thread, and the rest are skipped. RunScheduler
 * loads the settings object objDataCollectorService2 if it is null, then reads last-run stamps,
 * schedule times and intervals from it. It then compares them with DateTime.Now through
 * CommonFunction.DateDiff to choose which jobs to call. A lock on thisLock and the
 * IsNonPushServiceRunning flag keep passes from overlapping. InsertWeeklyMailEntries sends one
 * mail and then records it as a row in a WeeklyMails table; SqlEscape prepares the text values for
 * that SQL.
 */
using System;
using System.IO;
using System.Linq;
using System.Diagnostics;
using System.ServiceProcess;
using eTimeMate_Library;
using eTimeMate_Library.Data_Access_Layler;
using System.Windows.Forms;
using System.ComponentModel;
using System.Timers;

namespace WindowsService1
{
    public partial class Service1 : System.ServiceProcess.ServiceBase
    {
        /// <summary>
        /// Work is done in a fixed order: device-log export or attendance send, then reset,
        /// employee sync, SMS, mail, parallel import and notification mails. Any exception from
        /// settings parsing or from a job ends the rest of the pass and goes to the outer catch.
        /// </summary>
        private void RunScheduler()
        {
            // Callers on other threads wait here until the running pass leaves the lock, so two
            // passes never evaluate the same settings at once.
            lock (thisLock)
            {
                try
                {
                    // A pass that finds the flag still set does nothing and returns quietly. Both
                    // the normal path and the outer catch clear the flag, so an exception does not
                    // leave the scheduler stuck.
                    if (IsNonPushServiceRunning == false)
                    {
                        IsNonPushServiceRunning = true;
                        if (objDataCollectorService2 == null)
                        {
                            if (objDataCollectorService2 == null)
                            {
                                try
                                {
                                    // If loading throws, the settings object and both parallel
                                    // export objects are cleared. This pass then skips all
                                    // scheduling, and the next pass sees null again and retries
                                    // the load.
                                    LoadDataCollectorAndParallelDatabaseSettings();
                                }
                                catch (Exception ex)
                                {
                                    WriteErrorlog(ex);
                                    objDataCollectorService2 = null;
                                    objParallelDatabaseExport = null;
                                    objParallelAttExport = null;
                                }

                            }
                        }

                        // From here on every value comes from the same settings object. A missing
                        // or unparsable stamp throws inside Convert.ToDateTime and ends the pass
                        // through the outer catch.
                        if (objDataCollectorService2 != null)
                        {
                            string strDeviceLogsLastRun = objDataCollectorService2.DeviceLogsLastRun;
                            string strDeviceLogsInterval = objDataCollectorService2.DeviceLogsInterval;
                            string strDeviceLogsScheduledTime = objDataCollectorService2.DeviceLogsScheduledTime;
                            DateTime dt;
                            // The stored stamp may carry a "Last Run at " prefix, which is
                            // stripped before parsing. A blank stamp is replaced with a fixed
                            // fallback date, so the device-log job counts as overdue.
                            dt = Convert.ToDateTime(string.IsNullOrWhiteSpace(strDeviceLogsLastRun) ? "2016-04-01" : strDeviceLogsLastRun.Replace("Last Run at ", ""));
                            dt = dt.Date;
                            // Keeps the date of the last run but swaps its time for the scheduled
                            // time. For example, a run stamped at 17:42 with a schedule of 09:30
                            // becomes 09:30 on that same day, so the day count below is measured
                            // from schedule to schedule.
                            dt = Convert.ToDateTime(dt.ToString("yyyy-MM-dd") + " " + objDataCollectorService2.DeviceLogsScheduledTime);
                            string strDeviceLogsLastRunSch = dt.ToString("yyyy-MM-dd HH:mm");

                            string strSyncEmpBioLastRun = objDataCollectorService2.SyncEmpBioLastRun;
                            string strSyncEmpInterval = Convert.ToString(objDataCollectorService2.SyncEmpInterval);
                            string objbool = Convert.ToString(objDataCollectorService2.SyncEmployeeBio);
                            int intSendAttLogsInterval = objDataCollectorService2.SendAttendanceLogsInterval;
                            string strSendAttLastRun = objDataCollectorService2.SendAttLogLastRun;
                            string strSendAttLastRunSch = objDataCollectorService2.SendAttLogSchedule;
                            // Unlike the device-log stamp, the attendance, reset and SMS/mail
                            // stamps have no blank fallback, so they must always hold a parseable
                            // date.
                            dt = Convert.ToDateTime(objDataCollectorService2.SendAttLogLastRun.Replace("Last Run at ", ""));
                            dt = dt.Date;
                            dt = Convert.ToDateTime(dt.ToString("yyyy-MM-dd") + " " + objDataCollectorService2.SendAttLogSchedule);
                            string strSendAttLogsLastRunSch = dt.ToString("yyyy-MM-dd HH:mm");

                            dt = Convert.ToDateTime(objDataCollectorService2.ResetCommandLastRun.Replace("Last Run at ", ""));
                            dt = dt.Date;
                            dt = Convert.ToDateTime(dt.ToString("yyyy-MM-dd") + " " + objDataCollectorService2.ResetCommandScheduleTime);
                            string strResetCommandLastRunSch = dt.ToString("yyyy-MM-dd HH:mm");

                            // A zero setting is treated as 1, so the daily device-log job needs a
                            // day difference greater than 1 before it runs.
                            int DataCollectionDaysInterval = objDataCollectorService2.DataCollectionDaysInterval == 0 ? 1 : objDataCollectorService2.DataCollectionDaysInterval;

                            if (string.IsNullOrWhiteSpace(strDeviceLogsLastRun))
                            {
                                strDeviceLogsLastRun = "2016-04-01";
                            }

                            // The export branches run only if device-log collection or log export
                            // is switched on.
                            bool bIsAllowExportDatabase = Convert.ToBoolean(objDataCollectorService2.IsCollectDeviceLogs) || Convert.ToBoolean(objDataCollectorService2.IsExportLogs);

                            bool IsTimeToRun;
                            // A time-only string such as "09:30" is parsed by Convert.ToDateTime
                            // as that time on today's date, so this check means "today's scheduled
                            // time has passed". The same reasoning applies to every schedule
                            // compare below.
                            IsTimeToRun = DateTime.Now >= Convert.ToDateTime(strDeviceLogsScheduledTime);
                            // The day count starts from the scheduled time on the last-run date,
                            // not from the raw last-run moment.
                            double days = CommonFunction.DateDiff(DateInterval.Day, Convert.ToDateTime(strDeviceLogsLastRunSch), DateTime.Now);

                            // Interval mode: a non-zero minute interval makes export run whenever
                            // more minutes than that have passed since the raw last-run stamp.
                            // Convert.ToInt16 throws on values above 32767, which ends the pass.
                            if ((Convert.ToBoolean(objDataCollectorService2.IsCollectDeviceLogs) || Convert.ToBoolean(objDataCollectorService2.IsExportLogs)) && strDeviceLogsInterval != "0" && CommonFunction.DateDiff(DateInterval.Minute, Convert.ToDateTime(strDeviceLogsLastRun), DateTime.Now) > Convert.ToInt16(strDeviceLogsInterval))
                            {
                                log.Info("{" + DateTime.Now.ToString() + "}" + "Logs Export Started with interval ");
                                SaveDownloadLogsFile();
                            }
                            else if (bIsAllowExportDatabase && IsTimeToRun && days > DataCollectionDaysInterval)
                            {
                                // Daily mode is used only when interval mode did not fire. It
                                // needs today's scheduled time to have passed and more days than
                                // DataCollectionDaysInterval since the last scheduled run.
                                log.Info("{" + DateTime.Now.ToString() + "}" + "Logs Export Started - ");
                                SaveDownloadLogsFile();
                            }
                            else if (Convert.ToBoolean(objDataCollectorService2.SendAttendanceLogs) && intSendAttLogsInterval == 0 && System.DateTime.Now >= Convert.ToDateTime(strSendAttLastRunSch) && CommonFunction.DateDiff(DateInterval.Day, Convert.ToDateTime(strSendAttLogsLastRunSch), DateTime.Now) > 1)
                            {
                                // Attendance sending with a zero interval is daily at its schedule
                                // time. Because of the else-if chain, it is reached only when
                                // neither export branch ran in this pass.
                                backgroundWorker_AttendanceLogs_DoWork();
                            }
                            else if (Convert.ToBoolean(objDataCollectorService2.SendAttendanceLogs) && intSendAttLogsInterval != 0 && CommonFunction.DateDiff(DateInterval.Minute, Convert.ToDateTime(strSendAttLogsLastRunSch), DateTime.Now) > intSendAttLogsInterval)
                            {
                                // A non-zero attendance interval switches to minutes, counted from
                                // the scheduled time on the last-run date rather than from the raw
                                // stamp.
                                backgroundWorker_AttendanceLogs_DoWork();
                            }

                            //Reset command
                            if (string.IsNullOrWhiteSpace(objDataCollectorService2.ResetCommandScheduleTime))
                            {
                                // A blank reset schedule defaults to midnight so that the
                                // Convert.ToDateTime calls below do not fail on it.
                                objDataCollectorService2.ResetCommandScheduleTime = "00:00";
                            }
                            // The reset job runs at most once in any span longer than one day, and
                            // only after today's scheduled time.
                            if (Convert.ToBoolean(objDataCollectorService2.IsResetCommand) && DateTime.Now >= Convert.ToDateTime(objDataCollectorService2.ResetCommandScheduleTime) && CommonFunction.DateDiff(DateInterval.Day, Convert.ToDateTime(strResetCommandLastRunSch), DateTime.Now) > 1)
                            {
                                backgroundWorker_ResetTransStamp_DoWork();
                            }

                            //Employee Sync
                            if (Convert.ToBoolean(objDataCollectorService2.IsEmployeeSync) && DateTime.Now >= Convert.ToDateTime(objDataCollectorService2.EmployeeSyncScheduleAt) && CommonFunction.DateDiff(DateInterval.Day, objDataCollectorService2.EmployeeSyncLastRun, DateTime.Now) > 1)
                            {
                                // EmployeeSyncLastRun is passed to DateDiff as it is, without the
                                // prefix stripping and schedule alignment used for the other
                                // stamps.
                                Process_EmployeeSynchronization();
                            }

                            //Send SMS To Employee

                            if (string.IsNullOrWhiteSpace(objDataCollectorService2.SendSMSLateLastRun))
                            {
                                // Blank stamps and schedules get defaults here so that later
                                // parsing of these fields does not throw.
                                objDataCollectorService2.SendSMSLateLastRun = "1900-01-01";
                            }

                            if (string.IsNullOrWhiteSpace(objDataCollectorService2.SendMailAllSchedule))
                            {
                                objDataCollectorService2.SendMailAllSchedule = "00:00";
                            }

                            if (string.IsNullOrWhiteSpace(objDataCollectorService2.CustomizeReportMailSchedule))
                            {
                                objDataCollectorService2.CustomizeReportMailSchedule = "00:00";
                            }
                            #region SendSMS Variables

                            if (string.IsNullOrWhiteSpace(objDataCollectorService2.SendSMSEarlyByScheduledTime))
                            {
                                objDataCollectorService2.SendSMSEarlyByScheduledTime = "00:00";
                            }

                            DateTime dtLastRundateTime_SMSFirst;
                            DateTime dtLastRundateTime_SMSLastOut;
                            DateTime dtLastRundateTime_SMSNoPunch;
                            DateTime dtLastRundateTime_SMSAllPunch;
                            DateTime dtLastRundateTime_SendMailLateEarly;
                            DateTime dtLastRundateTime_SendMailAbsent;
                            DateTime dtLastRundateTime_SendMailAll;
                            DateTime dtLastRundateTime_SendCustomizeReportMail;

                            // The first-in, last-out and no-punch SMS stamps are each set to their
                            // own scheduled time on the last-run date, the same way as the
                            // device-log stamp.
                            dt = Convert.ToDateTime(objDataCollectorService2.SendSMSForFirstInLastRun.Replace("Last Run at ", ""));
                            dt = dt.Date;
                            dtLastRundateTime_SMSFirst = Convert.ToDateTime(dt.ToString("yyyy-MM-dd") + " " + objDataCollectorService2.SendSMSFirstInScheduledTime);
                            dt = Convert.ToDateTime(objDataCollectorService2.SendSMSForLastOutLastRun.Replace("Last Run at ", ""));
                            dt = dt.Date;
                            dtLastRundateTime_SMSLastOut = Convert.ToDateTime(dt.ToString("yyyy-MM-dd") + " " + objDataCollectorService2.SendSMSLastOutScheduledTime);
                            dt = Convert.ToDateTime(objDataCollectorService2.SendSMSForNoPunchLastRun.Replace("Last Run at ", ""));
                            dt = dt.Date;
                            dtLastRundateTime_SMSNoPunch = Convert.ToDateTime(dt.ToString("yyyy-MM-dd") + " " + objDataCollectorService2.SendSMSNoPunchScheduledTime);
                            // The all-punch SMS keeps the full last-run timestamp, including its
                            // time, because it may run on a minute interval rather than once a
                            // day.
                            dtLastRundateTime_SMSAllPunch = Convert.ToDateTime(objDataCollectorService2.SendSMSForAllInOutLastRun.Replace("Last Run at ", ""));

                            // The late/early and absent mail stamps keep their raw time, so their
                            // day gap is measured from the actual last run.
                            dtLastRundateTime_SendMailLateEarly = Convert.ToDateTime(objDataCollectorService2.SendMailLateEarlyLastRun.Replace("Last Run at ", ""));
                            dtLastRundateTime_SendMailAbsent = Convert.ToDateTime(objDataCollectorService2.SendMailAbsentLastRun.Replace("Last Run at ", ""));

                            dt = Convert.ToDateTime(objDataCollectorService2.SendMailAllLastRun.Replace("Last Run at ", ""));
                            dt = dt.Date;
                            // Unlike the other schedules, this one is parsed and reformatted to
                            // HH:mm before it is joined to the date. This drops any seconds, so
                            // "07:15:30" becomes "07:15".
                            string strLastRundateTime_SendMailAll = dt.ToString("yyyy-MM-dd") + " " + Convert.ToDateTime(objDataCollectorService2.SendMailAllSchedule).ToString("HH:mm");
                            dtLastRundateTime_SendMailAll = Convert.ToDateTime(strLastRundateTime_SendMailAll);

                            dt = Convert.ToDateTime(objDataCollectorService2.CustomizeReportMailLastRun.Replace("Last Run at ", ""));
                            dt = dt.Date;
                            string strLastRundateTime_SendCustomizeReportMail = dt.ToString("yyyy-MM-dd") + " " + Convert.ToDateTime(objDataCollectorService2.CustomizeReportMailSchedule).ToString("HH:mm");
                            dtLastRundateTime_SendCustomizeReportMail = Convert.ToDateTime(strLastRundateTime_SendCustomizeReportMail);

                            if (objDataCollectorService2.SendSMSInterval > 0)
                            {
                                // With an interval, the all-punch SMS is due that many minutes
                                // after its last run; for example, a last run at 10:00 with an
                                // interval of 30 gives a due time of 10:30. With no interval, it
                                // is due on every pass while it is enabled.
                                dtLastRundateTime_SMSAllPunch = dtLastRundateTime_SMSAllPunch.AddMinutes(objDataCollectorService2.SendSMSInterval);
                            }
                            #endregion

                            // Each of the four SMS kinds checks its own schedule but calls the
                            // same SendDailySMS. If several are due in one pass, that method runs
                            // once for each.
                            if (Convert.ToBoolean(objDataCollectorService2.SendSMSIsFirstIn))
                            {
                                if (DateTime.Now >= Convert.ToDateTime(objDataCollectorService2.SendSMSFirstInScheduledTime) && CommonFunction.DateDiff(DateInterval.Day, dtLastRundateTime_SMSFirst, DateTime.Now) > 1)
                                {
                                    SendDailySMS();
                                }
                            }

                            if (Convert.ToBoolean(objDataCollectorService2.SendSMSIsLastOut))
                            {
                                if (DateTime.Now >= Convert.ToDateTime(objDataCollectorService2.SendSMSLastOutScheduledTime) && CommonFunction.DateDiff(DateInterval.Day, dtLastRundateTime_SMSLastOut, DateTime.Now) > 1)
                                {
                                    SendDailySMS();
                                }
                            }

                            if (Convert.ToBoolean(objDataCollectorService2.SendSMSIsNoPunches))
                            {
                                if (DateTime.Now >= Convert.ToDateTime(objDataCollectorService2.SendSMSNoPunchScheduledTime) && CommonFunction.DateDiff(DateInterval.Day, dtLastRundateTime_SMSNoPunch, DateTime.Now) > 1)
                                {
                                    SendDailySMS();
                                }
                            }

                            if (Convert.ToBoolean(objDataCollectorService2.SendSMSAllInOut))
                            {
                                // This check has no day gap, only the due time worked out above.
                                if (DateTime.Now >= dtLastRundateTime_SMSAllPunch)
                                {
                                    SendDailySMS();
                                }
                            }

                            //Send Mail
                            if (Convert.ToBoolean(objDataCollectorService2.SendMailAll))
                            {
                                // Mail to all employees follows the daily pattern: today's
                                // schedule has passed and more than one day has gone by since the
                                // last scheduled run.
                                if (DateTime.Now >= Convert.ToDateTime(objDataCollectorService2.SendMailAllSchedule) && CommonFunction.DateDiff(DateInterval.Day, dtLastRundateTime_SendMailAll, DateTime.Now) > 1)
                                {
                                    SendMailToAllEmployees();
                                }
                            }

                            // The customized report mail uses the same daily rule, with its
                            // schedule defaulted to midnight above.
                            if (Convert.ToBoolean(objDataCollectorService2.IsSendCustomizeReportMail) && DateTime.Now >= Convert.ToDateTime(objDataCollectorService2.CustomizeReportMailSchedule) && CommonFunction.DateDiff(DateInterval.Day, dtLastRundateTime_SendCustomizeReportMail, DateTime.Now) > 1)
                            {
                                SendCustomizeReportMail();
                            }

                            // Either the employee flag or the report-to flag enables the
                            // late/early mail, and both share one schedule time and one last-run
                            // stamp.
                            if (Convert.ToBoolean(objDataCollectorService2.SendMailLateEarly) || Convert.ToBoolean(objDataCollectorService2.SendMailReportToLate))
                            {
                                if (DateTime.Now >= Convert.ToDateTime(objDataCollectorService2.SendMailLateEarlySchTime) && CommonFunction.DateDiff(DateInterval.Day, dtLastRundateTime_SendMailLateEarly, DateTime.Now) > 1)
                                {
                                    SendMailLateComingEarlyGoing();
                                }
                            }

                            // The absent mail follows the same either-flag rule as the late/early
                            // mail, with its own schedule and stamp.
                            if (Convert.ToBoolean(objDataCollectorService2.SendMailAbsent) || Convert.ToBoolean(objDataCollectorService2.SendMailReportToAbsent))
                            {
                                if (DateTime.Now >= Convert.ToDateTime(objDataCollectorService2.SendMailAbsentSchTime) && CommonFunction.DateDiff(DateInterval.Day, dtLastRundateTime_SendMailAbsent, DateTime.Now) > 1)
                                {
                                    SendMailToAbsentees();
                                }
                            }

                            //Import Parallel Log
                            if (Convert.ToBoolean(objDataCollectorService2.IsImportParallelLog))
                            {
                                // A zero interval turns parallel import off even when the feature
                                // flag is set. Otherwise import runs when more minutes than the
                                // interval have passed since its last-run stamp.
                                if (objDataCollectorService2.ImportParallelLogInterval != 0 && CommonFunction.DateDiff(DateInterval.Minute, Convert.ToDateTime(objDataCollectorService2.ImportParallelLogLastRun), DateTime.Now) > objDataCollectorService2.ImportParallelLogInterval)
                                {
                                    DataCollectorWorkerProcessDAL dalImport = new DataCollectorWorkerProcessDAL();
                                    // Each run builds a new tenant context and a system user
                                    // marked as admin for the import call.
                                    dalImport.Process_ParallelImportDatabase(new eTimeMate_Library.ClassObj.TenantDbContext(), new eTimeMate_Library.ClassObj.SystemUser() { IsAdmin = 1 });
                                }
                            }
                            #region BirthdayMail
                            // The four notification mails use a different rule from the other
                            // jobs: a day difference of at least 1, measured against today's date
                            // at midnight, and no schedule time.
                            if (Convert.ToBoolean(objDataCollectorService2.SendBirthdayMail) && !objDataCollectorService2.IsSendBirthdayNotificationRunningMailRunning)
                            {
                                if (CommonFunction.DateDiff(DateInterval.Day, objDataCollectorService2.SendBirthdayMailLastRun, DateTime.Now.Date) >= 1)
                                {
                                    // The running flag is set before the call, so later passes
                                    // skip this mail while the flag stays set. This method never
                                    // clears it.
                                    objDataCollectorService2.IsSendBirthdayNotificationRunningMailRunning = true;
                                    WriteLogFile("SendNotificationMailToEmployees Started", objDataCollectorService2.CloudAccountName);
                                    SendNotificationMailToEmployees(objDataCollectorService2, "Birthday");
                                }
                            }
                            #endregion
                            #region ProbationMail
                            if (Convert.ToBoolean(objDataCollectorService2.SendProbationMail) && !objDataCollectorService2.IsSendConfirmationNotificationRunningMailRunning)
                            {
                                if (CommonFunction.DateDiff(DateInterval.Day, objDataCollectorService2.SendProbationMailLastRun, DateTime.Now.Date) >= 1)
                                {
                                    // The probation mail uses its own running flag, so it is
                                    // handled separately from the birthday mail.
                                    objDataCollectorService2.IsSendConfirmationNotificationRunningMailRunning = true;
                                    WriteLogFile("SendProbationMail Started", objDataCollectorService2.CloudAccountName);
                                    SendNotificationMailToEmployees(objDataCollectorService2, "Probation");
                                }
                            }
                            #endregion
                            #region WeddingAnniversaryMail
                            if (Convert.ToBoolean(objDataCollectorService2.SendWeddingAnniversaryMail) && !objDataCollectorService2.IsSendWeddingAnniversaryMailRunning)
                            {
                                if (CommonFunction.DateDiff(DateInterval.Day, objDataCollectorService2.WeddingAnniversaryMailLastRun, DateTime.Now.Date) >= 1)
                                {
                                    // The wedding anniversary mail has its own flag and its own
                                    // last-run stamp.
                                    objDataCollectorService2.IsSendWeddingAnniversaryMailRunning = true;
                                    WriteLogFile("SendWeddingAnniversaryMail Started", objDataCollectorService2.CloudAccountName);
                                    SendNotificationMailToEmployees(objDataCollectorService2, "WeddingAnniversary");
                                }
                            }
                            #endregion
                            #region AnnivarsaryMail
                            if (Convert.ToBoolean(objDataCollectorService2.SendAnnivarsaryMail) && objDataCollectorService2.IsSendWorkAnniversaryNotificationRunningMailRunning == false)
                            {
                                if (CommonFunction.DateDiff(DateInterval.Day, objDataCollectorService2.SendAnnivarsaryMailLastRun, DateTime.Now.Date) >= 1)
                                {
                                    // The work anniversary mail follows the same pattern of flag,
                                    // log line and shared sender, passing "Anniversary" as the
                                    // kind.
                                    objDataCollectorService2.IsSendWorkAnniversaryNotificationRunningMailRunning = true;
                                    WriteLogFile("SendAnnivarsaryMail Started", objDataCollectorService2.CloudAccountName);
                                    SendNotificationMailToEmployees(objDataCollectorService2, "Anniversary");
                                }
                            }
                            #endregion
                        }

                        // Reached only when the pass completes without an exception; the catch
                        // below clears the flag in the other case.
                        IsNonPushServiceRunning = false;
                    }
                }
                catch (Exception ex)
                {
                    string strErrorNow = ex.Message + Environment.NewLine + ex.StackTrace;
                    // The error is logged and the pass ends. Jobs after the failing step wait for
                    // a later pass.
                    WriteErrorlog(ex);
                    IsNonPushServiceRunning = false;
                }
            }
        }

        /// <summary>
        /// Writes an info line with the current time in braces, the message, and the company name
        /// after it.
        /// </summary>
        private void WriteLogFile(String strMessage, String CompanyName)
        {
            log.Info("{" + DateTime.Now.ToString() + "}" + strMessage + " and companyname-" + CompanyName);
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal; for example,
        /// it's becomes it''s. Null stays null, and string concatenation then adds nothing for it.
        /// </summary>
        private static string SqlEscape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Sends the mail first and then records it. A blank recipient, or one without "@", makes
        /// the method do nothing.
        /// </summary>
        public void InsertWeeklyMailEntries(string FromMailId, string SMTPHost, string Port, int EnableSSL, string DisplayName, string SMTPUserName, string SMTPPassword, string toMailId, string Subject, string BodyContent, int IsHTML, int IsHighPriority, string FileNameWithFullPath, string CloudAccountName, string BBCLassificationMailIds, string ReplytoMailIds = "", string CMailIds = "")
        {
            SettingsDAL objSettingsDAL = new SettingsDAL();
            try
            {
                if (!string.IsNullOrWhiteSpace(toMailId) && toMailId.Contains("@"))
                {
                    // Port must be numeric, or Convert.ToInt32 throws before anything is sent or
                    // stored. Any non-zero EnableSSL counts as true.
                    CommonFunction.SendmailString(FromMailId, SMTPHost, Convert.ToInt32(Port), Convert.ToBoolean(EnableSSL),
                                        SMTPUserName, SMTPPassword,
                                        toMailId, Subject, BodyContent, "", true, false);

                    // Single quotes in the body become "$" so the body can be placed in the
                    // literal without SqlEscape. The stored row therefore differs from the mail
                    // that was sent.
                    BodyContent = BodyContent.Replace("\'", "$");
                    try
                    {
                        // EnableSSL, IsHTML and IsHighPriority are written as quoted numbers, and
                        // IsMailSent is always stored as 0.
                        string query = "Insert into WeeklyMails(FromMailId,SMTPHost,Port,EnableSSL,DisplayName,SMTPUserName,SMTPPassword,toMailId,Subject,BodyContent,IsHTML,IsHighPriority,FileNameWithFullPath,IsMailSent,CloudAccountName,BCCMailIds,InsertedOn,ReplytoMailIds,CMailIds)" +
                                  " values('" + SqlEscape(FromMailId) + "','" + SqlEscape(SMTPHost) + "','" + SqlEscape(Port) + "','" + EnableSSL.ToString() + "','" + SqlEscape(DisplayName) + "','" + SqlEscape(SMTPUserName) + "','" + SqlEscape(SMTPPassword) + "','" + SqlEscape(toMailId) + "','" + SqlEscape(Subject) + "','" + BodyContent + "','" + IsHTML.ToString() + "','" + IsHighPriority.ToString() + "','" + SqlEscape(FileNameWithFullPath) + "',0,'" + SqlEscape(CloudAccountName) + "','" + SqlEscape(BBCLassificationMailIds) + "','" + (DateTime.Now.ToString("yyyy-MM-d HH:mm:ss")) + "','" + SqlEscape(ReplytoMailIds) + "','" + SqlEscape(CMailIds) + "')";
                        objSettingsDAL.ExecuteNonQuery(query);
                    }
                    catch (Exception)
                    {
                        // Any insert failure is taken to mean the table is missing, so the table
                        // is created. The row for this call is not inserted again.
                        string Query = "CREATE TABLE [dbo].[WeeklyMails](" + "[WeeklyMailsId] [int] IDENTITY(1,1) NOT NULL," + "[FromMailId] [varchar](200) NULL," + "[SMTPHost] [varchar](200) NULL,[Port] [varchar](200) NULL," + "[EnableSSL] [int] NULL,[DisplayName] [varchar](200) NULL,[SMTPUserName] [varchar](200) NULL,[SMTPPassword] [varchar](200) NULL," + "[toMailId] [varchar](200) NULL,[Subject] [varchar](1000) NULL,[BodyContent] [ntext] NULL,[IsHTML] [int] NULL,[IsHighPriority] [int] NULL," + "[FileNameWithFullPath] [varchar](200) NULL,[IsMailSent] [int] NULL,[CloudAccountName] [varchar](200) NULL,[BCCMailIds] [varchar](3900) NULL," +
                                                  "[InsertedOn] [datetime] NULL,[ReplytoMailIds] [varchar](500) NULL,[MailSentOn] [datetime] NULL,[CMailIds] [varchar](400) NULL,[ChecLater] [int] NULL,[MailResponse] [varchar](800) NULL,[DocumentTemplateMailHistoryId] [int] NULL" + ") ON [PRIMARY] TEXTIMAGE_ON [PRIMARY]";
                        objSettingsDAL.ExecuteNonQueryTryCatch(Query);
                    }
                }

            }
            catch (Exception ex)
            {
                // Failures, including mail send errors, are appended as a message-only line to a
                // text file in the service's base directory instead of being rethrown.
                File.AppendAllText(AppDomain.CurrentDomain.BaseDirectory + "InsertWeeklyMailEntriesLog.txt", ex.Message + Environment.NewLine);
            }
        }

    }
}
