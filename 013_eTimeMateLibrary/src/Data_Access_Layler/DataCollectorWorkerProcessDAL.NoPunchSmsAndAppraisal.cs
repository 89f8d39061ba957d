/*
 * Runs two scheduled jobs for one tenant of the data collector service: texting employees who have
 * no punches on a day, and queuing performance-appraisal reminder mails; a shared SendSMS routine
 * sends each text through a configured HTTP gateway. The no-punch job walks day by day from the
 * day after its last run up to today. For each day it reads device logs and working employees
 * through DataGridDAL, calls SendSMS for each employee without a log, and bulk-saves that day's
 * message log. SendSMS fills a message template, calls the gateway URL once per comma-separated
 * number, judges the reply by its text and records a per-day or per-log send flag. The reminder
 * job reads its day windows from Perform_MasterSettings and adds one mail entry per matching
 * review; both jobs store their last-run value in settings and on the DataCollectorService object,
 * then clear its running flag.
 */
using System;
using System.Linq;
using System.Data;
using System.Drawing.Imaging;
using System.Net;
using eTimeMate_Library;
using System.Net.Sockets;
using System.IO;
using eTimeMate_Library.ClassObj;
using System.Collections;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class DataCollectorWorkerProcessDAL : eTimeMate.DatabaseGlobal
    {
        /// <summary>
        /// No-punch SMS job: reads the days on which no-punch texts are held back (ExcludeSMSDays,
        /// when its IsNoPunch switch is on) and texts the employees without punches for each day
        /// since the last run. The running flag is cleared when the run ends, also when it stopped
        /// at an excluded day or at a day without logs, so that the next pass retries that day.
        /// </summary>
        private void SendSMSforNOPunches(DataCollectorService objDataCollectorService, TenantDbContext objTenantDbContext, SystemUser objSystemUser)
        {
            try
            {
                SettingsDAL objSettingsDAL = new SettingsDAL(objTenantDbContext, objSystemUser);
                ExcludeSMSDays objExcludeSMSDays = objSettingsDAL.GetExcludeSMSDaysDetails();
                // When IsNoPunch is off the list is empty, so no day is held back; a null
                // ExcludeDays becomes "" so the Contains test in the day loop does not throw.
                string NoPunchExludeDays = Convert.ToBoolean(objExcludeSMSDays.IsNoPunch) ? (objExcludeSMSDays.ExcludeDays ?? "") : "";
                SendSMSAsPerDateForNoPunch(NoPunchExludeDays, objDataCollectorService, objTenantDbContext, objSystemUser);
            }
            catch (Exception ex)
            {
                // The exception is logged with its stack trace and not rethrown.
                WriteLogFile("SendSMSforNOPunches---->" + ex.Message + Environment.NewLine + ex.StackTrace, objDataCollectorService.CloudAccountName, "");
            }
            // This sits after the try/catch, so the flag is also cleared when an exception was
            // caught and logged.
            objDataCollectorService.IsSendSMSIsNoPunchesRunning = false;
        }

        /// <summary>
        /// Walks each day from the day after SendSMSForNoPunchLastRun through today. If the last
        /// run was day D and today is D+3, days D+1, D+2 and D+3 are handled in that order. If the
        /// last run is today, sd is later than ed and the loop body never runs.
        /// </summary>
        private void SendSMSAsPerDateForNoPunch(string NoPunchExludeDays, DataCollectorService objDataCollectorService, TenantDbContext objTenantDbContext, SystemUser objSystemUser)
        {
            SettingsDAL objSettingsDAL = new SettingsDAL(objTenantDbContext, objSystemUser);
            SMSSettings objSMSSettings = objSettingsDAL.GetSMSSettingsDetails(objDataCollectorService.CloudAccountName);
            DateTime sd = Convert.ToDateTime(objDataCollectorService.SendSMSForNoPunchLastRun).AddDays(1);
            DateTime ed = DateTime.Now.Date;
            for (DateTime i = sd; i <= ed; i = i.AddDays(1))
            {
                // Contains is a substring test on the raw setting, so any separator works as long
                // as each day appears in yyyy-MM-dd form. Returning instead of continuing leaves
                // every later day unprocessed as well.
                if (NoPunchExludeDays.Contains(i.ToString("yyyy-MM-dd")))
                {
                    return;
                }
                EmployeeDAL objEmployeeDAL = new EmployeeDAL(objTenantDbContext, objSystemUser);
                DataTable dt_DeviceLogs = new DataTable();
                DataGridDAL dgd = new DataGridDAL(objTenantDbContext, objSystemUser);
                // The filter brackets dates with # and spans 00:00 to 23:59 of the day; the same
                // day is also passed as the from and to arguments of getDataGridRecords.
                string Devicelogs_filterExpression = "LogDate>=#" + i.ToString("yyyy-MM-dd") + " 00:00# and LogDate<=#" + i.ToString("yyyy-MM-dd") + " 23:59#";
                // Only employees with RecordStatus 1 and Status 'Working' are checked. The filter
                // does not depend on the day, but it is read again for every day of the loop.
                string Employee_filterExpression = "Employees.RecordStatus=1 and Status='Working'";
                WriteLogFile("Devicelogs_filterExpression - ." + Devicelogs_filterExpression, objDataCollectorService.CloudAccountName, "");
                dt_DeviceLogs = dgd.getDataGridRecords("DeviceLog", Devicelogs_filterExpression, i.ToString("yyyy-MM-dd"), i.ToString("yyyy-MM-dd"), objDataCollectorService.CloudAccountName);
                // With no logs for the whole day every employee would count as having no punch, so
                // the run stops here instead of texting everyone.
                if (dt_DeviceLogs.Rows.Count == 0)
                {
                    WriteLogFile("No Log Exists for Date- ." + i.ToString("yyyy-MM-dd") + " So No SMS Trigger.", objDataCollectorService.CloudAccountName, "");
                    return;
                }
                DataTable dt_Employee = dgd.getDataGridRecords("Employee", Employee_filterExpression, "", "", objDataCollectorService.CloudAccountName);
                WriteLogFile("Devicelogs Records Count - ." + dt_DeviceLogs.Rows.Count.ToString(), objDataCollectorService.CloudAccountName, "");
                // Rows are collected here and written in one bulk insert after all of the day's
                // employees are done; the column order must match the Rows.Add calls below.
                DataTable MsgLogdt = new DataTable();
                MsgLogdt.Columns.Add("DownloadDate", typeof(System.DateTime));
                MsgLogdt.Columns.Add("EmployeeCode", typeof(System.String));
                MsgLogdt.Columns.Add("MessageText", typeof(System.String));
                MsgLogdt.Columns.Add("Status", typeof(System.String));
                MsgLogdt.Columns.Add("IsSuccess", typeof(System.Int32));
                MsgLogdt.Columns.Add("LogDate", typeof(System.String));
                MsgLogdt.Columns.Add("SMSLogMobileNumber", typeof(System.String));
                // Passed with the table to BulkInsertMessageLogs; each key maps a column to a
                // column of the same name.
                Hashtable htMsgLogdt = new Hashtable();
                htMsgLogdt.Add("DownloadDate", "DownloadDate");
                htMsgLogdt.Add("EmployeeCode", "EmployeeCode");
                htMsgLogdt.Add("MessageText", "MessageText");
                htMsgLogdt.Add("Status", "Status");
                htMsgLogdt.Add("IsSuccess", "IsSuccess");
                htMsgLogdt.Add("LogDate", "LogDate");
                htMsgLogdt.Add("SMSLogMobileNumber", "SMSLogMobileNumber");
                foreach (DataRow dtr in dt_Employee.Rows)
                {
                    // Single quotes in the code are doubled so the Select expression stays a valid
                    // string literal; AB'1 becomes 'AB''1'. Only the number of matches is used
                    // below, not their order.
                    DataRow[] row = dt_DeviceLogs.Select("EmployeeCode='" + (dtr["EmployeeCode"].ToString().Replace("'", "''")) + "'", "LogDate asc");
                    // Reads any earlier no-punch record for this employee and day. It runs before
                    // the punch check, so there is one query per active employee per day.
                    DataTable NoPunchLogsdt = dgd.getDataGridRecords("EmployeeNoPunchSMSDetails", "LogDate=#" + i.ToString("yyyy-MM-dd") + "# and EmployeeId=" + (dtr["EmployeeId"].ToString()), "", "", objDataCollectorService.CloudAccountName);
                    // Only employees with no log on this day get a text; an employee with any
                    // punch is skipped.
                    if (row.Length == 0)
                    {
                        if (NoPunchLogsdt.Rows.Count > 0)
                        {
                            // An empty or false SMSFlag means no text is on record for this day,
                            // so one is sent; a true flag stops a repeat. A DBNull flag gives ""
                            // from ToString, and that first test catches it before
                            // Convert.ToBoolean runs.
                            if (NoPunchLogsdt.Rows[0]["SMSFlag"].ToString() == "" || NoPunchLogsdt.Rows[0]["SMSFlag"] == null || Convert.ToBoolean(NoPunchLogsdt.Rows[0]["SMSFlag"]) == false)
                            {
                                // DeviceLogId is "0" and the day string (yyyy-MM-dd) goes in as
                                // LogDateTime; direction, device name and location are empty.
                                Tuple<string, string, string> objoutputdata = SendSMS("NoPunches", objSMSSettings, "0", dtr["ContactNo"].ToString(), dtr["EmployeeId"].ToString(), dtr["EmployeeCode"].ToString(), dtr["EmployeeCodeInDevice"].ToString(), dtr["EmployeeName"].ToString(), i.ToString("yyyy-MM-dd"), "", "", "", objDataCollectorService.CloudAccountName);
                                // SendSMS returns an empty response when the number or the
                                // template is empty, so those cases add no log row.
                                if (!string.IsNullOrWhiteSpace(objoutputdata.Item2))
                                {
                                    MsgLogdt.Rows.Add(DateTime.Now, dtr["EmployeeCode"].ToString(), objoutputdata.Item1, objoutputdata.Item2, objoutputdata.Item3, i.ToString("yyyy-MM-dd"), dtr["ContactNo"].ToString());
                                }
                            }
                        }
                        else
                        {
                            // No earlier record exists for this employee and day, so the text is
                            // sent with no flag check.
                            Tuple<string, string, string> objoutputdata = SendSMS("NoPunches", objSMSSettings, "0", dtr["ContactNo"].ToString(), dtr["EmployeeId"].ToString(), dtr["EmployeeCode"].ToString(), dtr["EmployeeCodeInDevice"].ToString(), dtr["EmployeeName"].ToString(), i.ToString("yyyy-MM-dd"), "", "", "", objDataCollectorService.CloudAccountName);
                            if (!string.IsNullOrWhiteSpace(objoutputdata.Item2))
                            {
                                MsgLogdt.Rows.Add(DateTime.Now, dtr["EmployeeCode"].ToString(), objoutputdata.Item1, objoutputdata.Item2, objoutputdata.Item3, i.ToString("yyyy-MM-dd"), dtr["ContactNo"].ToString());
                            }
                        }
                    }
                }
                // The last-run date is saved after every processed day, not once at the end. If a
                // later day stops the loop, the days already handled are not repeated. The stored
                // value is the date just processed, so after a partial catch-up the next run
                // starts at the first day not yet processed.
                objSettingsDAL.UpdateSettingsScaler("DataCollectorService", "SendSMSForNoPunchLastRun", i.ToString("yyyy-MM-dd"), objDataCollectorService.CloudAccountName);
                // The in-memory value and the stored setting both parse back to the start of the
                // following day when the run begins.
                objDataCollectorService.SendSMSForNoPunchLastRun = i.ToString("yyyy-MM-dd HH:mm:ss");
                objDataCollectorService.IsSendSMSIsNoPunchesRunning = false;
                // A day on which no text produced a reply skips the bulk insert entirely.
                if (MsgLogdt.Rows.Count > 0)
                {
                    SettingsDAL objSettingsDAL1 = new SettingsDAL(objTenantDbContext, objSystemUser);
                    objSettingsDAL1.BulkInsertMessageLogs(MsgLogdt, htMsgLogdt, "", objDataCollectorService.CloudAccountName);
                }
            }
        }
        /// <summary>
        /// Fills the template chosen by MessageType, calls the gateway for each number in
        /// MobileNumber, and returns the message text, the last gateway reply and "1" or "0". An
        /// empty MobileNumber skips all of this and returns ("", "", "1"). An unmatched MessageType
        /// or an empty template returns three empty strings.
        /// </summary>
        public Tuple<string, string, string> SendSMS(string MessageType, SMSSettings objSMSSettings, string DeviceLogId, string MobileNumber, string EmployeeId, string EmployeeCode, string EmployeeDeviceCode, string EmployeeName, string LogDateTime, string AttDirection, string DeviceSName, string DeviceLocation, string CloudAccountName)
        {
            // LogDateTime is reformatted to dd-MMM-yyyy HH:mm:ss below, so the caller's original
            // string is kept here for UpdateDeviceLogSMSFlag.
            string tempLastDateTime = LogDateTime;
            // The DAL objects here are built from the account name alone, with a lowercased
            // database name and an admin user, not from the caller's context.
            TenantDbContext objTenantDbContext = new TenantDbContext() { DatabaseName = CloudAccountName.ToLower() };
            SystemUser objSystemUser = new SystemUser() { IsAdmin = 1 };
            MessageLogDAL objMessageLogDAL = new MessageLogDAL(objTenantDbContext, objSystemUser);
            string response = "";
            string currentMessageText = string.Empty;
            int ISSuccess = 1;
            if (MobileNumber != "")
            {
                // csLogDate keeps the parsed value for the 12-hour text and for the yyyy-MM-dd day
                // passed to InsertEmployeeNoPunchSMSDetails.
                DateTime csLogDate = Convert.ToDateTime(LogDateTime);
                string LogTime = "";
                string LogDate = "";
                string LogDate12Hrs = "";
                if (LogDateTime != "")
                {
                    // A no-punch call passes a day with no time, so LogTime becomes 00:00:00,
                    // LogDateTime ends in 00:00:00 and the 12-hour form ends in 12:00:00 AM.
                    LogTime = Convert.ToDateTime(LogDateTime).ToString("HH:mm:ss");
                    LogDate = Convert.ToDateTime(LogDateTime).ToString("dd-MMM-yyyy");
                    LogDateTime = Convert.ToDateTime(LogDateTime).ToString("dd-MMM-yyyy HH:mm:ss");
                    LogDate12Hrs = Convert.ToDateTime(csLogDate).ToString("dd-MMM-yyyy hh:mm:ss tt");
                }
                // The stored password is decrypted for the URL; the log line below masks it as
                // ****.
                string Password = CommonFunction.Decrypt(objSMSSettings.SMSPassword);
                // Each type takes its own template from SMSSettings and replaces $$Name$$ tokens
                // with plain text. A token absent from the template is left untouched. $$LogDate$$
                // cannot match inside $$LogDateTime$$ because the closing $$ differs, so the
                // replace order does not change the result.
                if (MessageType == "FirstIn")
                {
                    currentMessageText = objSMSSettings.FirstInText.Replace("$$EmployeeCode$$", EmployeeCode)
                        .Replace("$$DeviceSName$$", DeviceSName)
                        .Replace("$$AttDirection$$", AttDirection)
                        .Replace("$$EmployeeName$$", EmployeeName)
                            .Replace("$$LogDateTime12Hrs$$", LogDate12Hrs)
                        .Replace("$$LogDate$$", LogDate)
                        .Replace("$$LogTime$$", LogTime)
                        .Replace("$$LogDateTime$$", LogDateTime)
                             .Replace("$$DeviceLocation$$", DeviceLocation);

                }
                else if (MessageType == "LastOut")
                {
                    currentMessageText = objSMSSettings.LastOutText.Replace("$$EmployeeCode$$", EmployeeCode)
                        .Replace("$$DeviceSName$$", DeviceSName)
                        .Replace("$$AttDirection$$", AttDirection)
                        .Replace("$$EmployeeName$$", EmployeeName)
                            .Replace("$$LogDateTime12Hrs$$", LogDate12Hrs)
                        .Replace("$$LogDate$$", LogDate)
                        .Replace("$$LogTime$$", LogTime)
                        .Replace("$$LogDateTime$$", LogDateTime)
                             .Replace("$$DeviceLocation$$", DeviceLocation);
                }
                else if (MessageType == "AllInOut")
                {
                    currentMessageText = objSMSSettings.AllInOutText.Replace("$$EmployeeCode$$", EmployeeCode)
                        .Replace("$$DeviceSName$$", DeviceSName)
                        .Replace("$$AttDirection$$", AttDirection)
                        .Replace("$$EmployeeName$$", EmployeeName)
                        .Replace("$$LogDateTime12Hrs$$", LogDate12Hrs)
                        .Replace("$$LogDateTime12Hrs$$", LogDate12Hrs)
                        .Replace("$$LogDate$$", LogDate)
                        .Replace("$$LogTime$$", LogTime)
                        .Replace("$$LogDateTime$$", LogDateTime)
                             .Replace("$$DeviceLocation$$", DeviceLocation);
                }
                else if (MessageType == "NoPunches")
                {
                    currentMessageText = objSMSSettings.NoPunchesText.Replace("$$EmployeeCode$$", EmployeeCode)
                        .Replace("$$DeviceSName$$", DeviceSName)
                        .Replace("$$AttDirection$$", AttDirection)
                        .Replace("$$EmployeeName$$", EmployeeName)
                        .Replace("$$LogDate$$", LogDate)
                        .Replace("$$LogTime$$", LogTime)
                        .Replace("$$LogDateTime$$", LogDateTime)
                             .Replace("$$DeviceLocation$$", DeviceLocation);
                }
                // Covers both an unmatched MessageType and an empty template; the caller sees an
                // empty response and writes no log row.
                if (string.IsNullOrWhiteSpace(currentMessageText))
                {
                    return Tuple.Create("", "", "");
                }
                // Each comma-separated number gets its own request and its own flag write; spaces
                // around numbers are not trimmed. response is overwritten per number, so the reply
                // returned is the last number's.
                foreach (string num in MobileNumber.Split(','))
                {

                    try
                    {
                        // The message text is URL-encoded; the number is inserted as it is. "##"
                        // in the template becomes "&" after all substitutions.
                        string sendMessageAddress = objSMSSettings.SMSURL.Replace("$$UserName$$", objSMSSettings.UserName)
                       .Replace("$$Password$$", Password)
                       .Replace("$$SenderId$$", objSMSSettings.SenderId)
                       .Replace("$$MobileNumber$$", num)
                       .Replace("$$MessageText$$", Uri.EscapeDataString(currentMessageText))
                        .Replace("##", "&");
                        // Starts as "1": a reply that matches none of the tests below counts as
                        // success.
                        string IsSuccess = "1";
                        WriteLogFile("SendMessageAddress-->" + (string.IsNullOrEmpty(Password) ? sendMessageAddress : sendMessageAddress.Replace(Password, "****")), CloudAccountName, "");
                        using (WebClient client = new WebClient())
                        {
                            // DownloadString issues a GET to the filled URL, and the whole reply
                            // body is kept as the response.
                            response = client.DownloadString(sendMessageAddress);

                            // A reply fails only if it contains "invalid" and contains neither
                            // "success" nor "sent", ignoring case. "Invalid number" fails, while
                            // "Invalid sender, message sent" passes on to the later tests.
                            if (response.ToLower().Contains("invalid") && !response.ToLower().Contains("success") && !response.ToLower().Contains("sent"))
                            {
                                IsSuccess = "0";
                                ISSuccess = 0;
                            }
                            else if (response.Contains(objSMSSettings.SuccessStatusValue))
                            {
                                IsSuccess = "1";
                                ISSuccess = 1;
                            }
                            else if (response.Contains("Status=0,"))
                            {
                                IsSuccess = "1";
                                ISSuccess = 1;
                            }
                            else if (response.ToLower().Contains("success"))
                            {
                                IsSuccess = "1";
                                ISSuccess = 1;
                            }
                            else if (response.ToLower().Contains("sent"))
                            {
                                IsSuccess = "1";
                                ISSuccess = 1;
                            }
                        }
                        // The flag writes use a new DeviceDAL on the same lowercased account
                        // database.
                        DeviceDAL objDeviceDAL = new DeviceDAL(new TenantDbContext() { DatabaseName = CloudAccountName.ToLower() }, new SystemUser() { IsAdmin = 1 });
                        // No-punch texts are recorded per employee and yyyy-MM-dd day through
                        // InsertEmployeeNoPunchSMSDetails. Every other type updates the device
                        // log's SMS flag, keyed by the device employee code and the original
                        // LogDateTime.
                        if (MessageType == "NoPunches")
                        {
                            objDeviceDAL.InsertEmployeeNoPunchSMSDetails(EmployeeId, csLogDate.ToString("yyyy-MM-dd"), IsSuccess, CloudAccountName);
                        }
                        else
                        {
                            objDeviceDAL.UpdateDeviceLogSMSFlag(EmployeeDeviceCode, tempLastDateTime, IsSuccess, CloudAccountName);
                        }


                    }
                    catch (Exception ex1)
                    {
                        try
                        {
                            // A network or gateway error becomes the returned response, so it is
                            // logged as that message's status. Such a failure writes no send-flag
                            // row. ISSuccess is set to 0.
                            ISSuccess = 0;
                            response = ex1.Message;
                        }
                        catch (Exception ex2)
                        {
                        }

                    }
                }

            }
            // Item3 is "1" unless a failure was seen. With several numbers it can carry an earlier
            // number's failure that no later reply reset.
            return Tuple.Create(currentMessageText, response, ISSuccess.ToString());
        }
        /// <summary>
        /// Reads four reminder windows, then for each window above zero selects open reviews within
        /// it and adds one mail per row. Afterwards it stores the current time as the last run and
        /// clears the running flag.
        /// </summary>
        public void SendReminderForPerformceApprasail(DataCollectorService objDataCollectorService, TenantDbContext objTenantDbContext, SystemUser objSystemUser)
        {
            string CloudAccountName = objDataCollectorService.CloudAccountName;
            string strSQL = "Select * from Perform_MasterSettings";
            DataTable dtDataTable = new DataTable();
            DataGridDAL objDataGridDAL = new DataGridDAL(objTenantDbContext, objSystemUser);
            // Perform_MasterSettings is read whole, and each row overwrites the four values, so
            // the last row wins. An empty table leaves all four at 0, which turns every reminder
            // off.
            dtDataTable = objDataGridDAL.getDataGridRecordsWithSQL(strSQL, CloudAccountName);
            int remindBeforeEmployee = 0;
            int remindAfterEmployee = 0;
            int remindBeforeManager = 0;
            int remindAfterManager = 0;
            SettingsDAL objSettingsDAL = new SettingsDAL(objTenantDbContext, objSystemUser);
            SMTPMailSetting objSMTPMailSetting = objSettingsDAL.GetMailSettingsDetails(CloudAccountName);
            foreach (DataRow row in dtDataTable.Rows)
            {
                // DBNull becomes 0, which disables that reminder; Convert.ToInt16 throws for
                // values outside the Int16 range.
                remindBeforeEmployee = row["RemindBeforeEmployee"] != DBNull.Value ? Convert.ToInt16(row["RemindBeforeEmployee"]) : 0;
                remindAfterEmployee = row["RemindAfterEmployee"] != DBNull.Value ? Convert.ToInt16(row["RemindAfterEmployee"]) : 0;
                remindBeforeManager = row["RemindBeforeManager"] != DBNull.Value ? Convert.ToInt16(row["RemindBeforeManager"]) : 0;
                remindAfterManager = row["RemindAfterManager"] != DBNull.Value ? Convert.ToInt16(row["RemindAfterManager"]) : 0;
            }
            DataTable dataTable = new DataTable();
            if (remindBeforeEmployee > 0)
            {
                // DaysGap is the number of days until SelfAssesmentEndDate. The inner filter keeps
                // gaps up to the setting and the outer one drops overdue forms. With a setting of
                // 3, forms due in 0, 1, 2 or 3 days get a mail on each run, while one due
                // yesterday (gap -1) does not. Only self reviews whose LastUpdatedon is still null
                // are selected.
                strSQL = "select * from (SELECT      distinct Perform_EmployeesPerformReview.EmployeeId,Perform_ReviewForm.ReviewFormId,ReviewFormName,SelfAssesmentEndDate,EmployeeName,Email,DateDiff(day,getdate(),Perform_ReviewForm.SelfAssesmentEndDate) as DaysGap FROM            Perform_EmployeesPerformReview INNER JOIN Employees ON Perform_EmployeesPerformReview.EmployeeId = Employees.EmployeeId INNER JOIN Perform_ReviewForm ON Perform_EmployeesPerformReview.ReviewFormId = Perform_ReviewForm.ReviewFormId  where DateDiff(day,getdate(),SelfAssesmentEndDate)<=" + remindBeforeEmployee + " and ParticipantType='Self' and Perform_EmployeesPerformReview.LastUpdatedon is null) as a where   DaysGap>=0";
                dtDataTable = objDataGridDAL.getDataGridRecordsWithSQL(strSQL, CloudAccountName);
                foreach (DataRow row in dtDataTable.Rows)
                {
                    DateTime SelfAssesmentEndDate = Convert.ToDateTime(row["SelfAssesmentEndDate"]);
                    string ReviewFormName = Convert.ToString(row["ReviewFormName"]);
                    string EmployeeName = Convert.ToString(row["EmployeeName"]);
                    string Email = Convert.ToString(row["Email"]);
                    string DaysGap = Convert.ToString(row["DaysGap"]);
                    string Subject = "Due days for Performence form " + ReviewFormName + " Due days -" + DaysGap;
                    string Body = "Hi " + EmployeeName + "," + Environment.NewLine + " This is a friendly reminder that your performance Self Assesment is due on " + SelfAssesmentEndDate.ToString("dd-MMM-yyyy") + ". if you have already completed your self assessment then please ignore this.";
                    // Each matching row adds one entry through InsertWeeklyMailEntries, using the
                    // SMTP settings read once before the queries.
                    objSettingsDAL.InsertWeeklyMailEntries(objSMTPMailSetting.SenderEmail, objSMTPMailSetting.HostName, objSMTPMailSetting.SMTPPort.ToString(), Convert.ToInt16(objSMTPMailSetting.EnableSSL), "HR", objSMTPMailSetting.SenderEmailUserName, objSMTPMailSetting.SenderEmailPassword, Email, Subject, Body, 1, 1, "", CloudAccountName, "", "", "", 0);
                }
            }
            if (remindAfterEmployee > 0)
            {
                // Same query with the DateDiff operands swapped, so DaysGap counts days past the
                // end date; with a setting of 2, forms 0, 1 or 2 days overdue are mailed. A form
                // due today has gap 0 in both queries and gets both mails when both settings are
                // on.
                strSQL = "select * from (SELECT      distinct Perform_EmployeesPerformReview.EmployeeId,Perform_ReviewForm.ReviewFormId,ReviewFormName,SelfAssesmentEndDate,EmployeeName,Email,DateDiff(day,SelfAssesmentEndDate,getdate()) as DaysGap FROM            Perform_EmployeesPerformReview INNER JOIN Employees ON Perform_EmployeesPerformReview.EmployeeId = Employees.EmployeeId INNER JOIN Perform_ReviewForm ON Perform_EmployeesPerformReview.ReviewFormId = Perform_ReviewForm.ReviewFormId  where DateDiff(day,SelfAssesmentEndDate,getdate())<=" + remindAfterEmployee + " and ParticipantType='Self' and Perform_EmployeesPerformReview.LastUpdatedon is null) as a where   DaysGap>=0";
                dataTable = new DataTable();
                dtDataTable = objDataGridDAL.getDataGridRecordsWithSQL(strSQL, CloudAccountName);
                foreach (DataRow row in dtDataTable.Rows)
                {
                    DateTime SelfAssesmentEndDate = Convert.ToDateTime(row["SelfAssesmentEndDate"]);
                    string ReviewFormName = Convert.ToString(row["ReviewFormName"]);
                    string EmployeeName = Convert.ToString(row["EmployeeName"]);
                    string Email = Convert.ToString(row["Email"]);
                    string DaysGap = Convert.ToString(row["DaysGap"]);

                    string Subject = "over Due days for Performence form " + ReviewFormName + " over days -" + DaysGap;
                    // The body inserts the overdue day count, not the end date.
                    string Body = "Hi " + EmployeeName + "," + Environment.NewLine + " This is a friendly reminder that your performance Self Assesment is over due on " + DaysGap + ". if you have already completed your self assessment then please ignore this.";
                    objSettingsDAL.InsertWeeklyMailEntries(objSMTPMailSetting.SenderEmail, objSMTPMailSetting.HostName, objSMTPMailSetting.SMTPPort.ToString(), Convert.ToInt16(objSMTPMailSetting.EnableSSL), "HR", objSMTPMailSetting.SenderEmailUserName, objSMTPMailSetting.SenderEmailPassword, Email, Subject, Body, 1, 1, "", CloudAccountName, "", "", "", 0);
                }
            }
            if (remindBeforeManager > 0)
            {
                // Joins Employees twice: on ManagerId for the recipient's Email, and as
                // Employees_1 on EmployeeId for the reviewed employee's name. Non-self participant
                // rows are selected with ManagerAssesmentEndDate as the deadline, and the gap
                // bounds work as in the employee reminder.
                strSQL = "select * from (SELECT DISTINCT Perform_EmployeesPerformReview.EmployeeId, Perform_EmployeesPerformReview.ManagerId, Perform_ReviewForm.ReviewFormId, Perform_ReviewForm.ReviewFormName, Perform_ReviewForm.ManagerAssesmentEndDate, Employees.Email, DATEDIFF(day, GETDATE(), Perform_ReviewForm.ManagerAssesmentEndDate) AS DaysGap, Employees_1.EmployeeName AS EmployeeName FROM            Perform_EmployeesPerformReview INNER JOIN Employees ON Perform_EmployeesPerformReview.ManagerId = Employees.EmployeeId INNER JOIN Perform_ReviewForm ON Perform_EmployeesPerformReview.ReviewFormId = Perform_ReviewForm.ReviewFormId INNER JOIN Employees AS Employees_1 ON Perform_EmployeesPerformReview.EmployeeId = Employees_1.EmployeeId WHERE        (DATEDIFF(day, GETDATE(), Perform_ReviewForm.ManagerAssesmentEndDate) <= " + remindBeforeManager + ") AND (Perform_EmployeesPerformReview.ParticipantType <> 'Self') AND (Perform_EmployeesPerformReview.LastUpdatedon IS NULL)) as a where   DaysGap>=0";
                dataTable = new DataTable();
                dtDataTable = objDataGridDAL.getDataGridRecordsWithSQL(strSQL, CloudAccountName);
                foreach (DataRow row in dtDataTable.Rows)
                {
                    DateTime ManagerAssesmentEndDate = Convert.ToDateTime(row["ManagerAssesmentEndDate"]);
                    string ReviewFormName = Convert.ToString(row["ReviewFormName"]);
                    string EmployeeName = Convert.ToString(row["EmployeeName"]);
                    string Email = Convert.ToString(row["Email"]);
                    string DaysGap = Convert.ToString(row["DaysGap"]);

                    string Subject = "Due days for Performence form " + ReviewFormName + " Due days -" + DaysGap + " EmployeeName-" + EmployeeName;
                    string Body = "Hi," + Environment.NewLine + "The review form " + ReviewFormName + " for " + EmployeeName + " Manager Assesment is due with in " + DaysGap + " days. please make sure to provide your comments and rating";
                    objSettingsDAL.InsertWeeklyMailEntries(objSMTPMailSetting.SenderEmail, objSMTPMailSetting.HostName, objSMTPMailSetting.SMTPPort.ToString(), Convert.ToInt16(objSMTPMailSetting.EnableSSL), "HR", objSMTPMailSetting.SenderEmailUserName, objSMTPMailSetting.SenderEmailPassword, Email, Subject, Body, 1, 1, "", CloudAccountName, "", "", "", 0);
                }
            }
            if (remindAfterManager > 0)
            {
                // Overdue counterpart that counts days past ManagerAssesmentEndDate, bounded by
                // RemindAfterManager.
                strSQL = "select * from (SELECT DISTINCT Perform_EmployeesPerformReview.EmployeeId, Perform_EmployeesPerformReview.ManagerId, Perform_ReviewForm.ReviewFormId, Perform_ReviewForm.ReviewFormName,Perform_ReviewForm.ManagerAssesmentEndDate, Employees.Email, DATEDIFF(day, Perform_ReviewForm.ManagerAssesmentEndDate, GETDATE()) AS DaysGap, Employees_1.EmployeeName AS EmployeeName FROM            Perform_EmployeesPerformReview INNER JOIN Employees ON Perform_EmployeesPerformReview.ManagerId = Employees.EmployeeId INNER JOIN Perform_ReviewForm ON Perform_EmployeesPerformReview.ReviewFormId = Perform_ReviewForm.ReviewFormId INNER JOIN Employees AS Employees_1 ON Perform_EmployeesPerformReview.EmployeeId = Employees_1.EmployeeId WHERE        (DATEDIFF(day, Perform_ReviewForm.ManagerAssesmentEndDate, GETDATE()) <= " + remindAfterManager + ") AND (Perform_EmployeesPerformReview.ParticipantType <> 'Self') AND (Perform_EmployeesPerformReview.LastUpdatedon IS NULL)) as a where   DaysGap>=0";
                dataTable = new DataTable();
                dtDataTable = objDataGridDAL.getDataGridRecordsWithSQL(strSQL, CloudAccountName);
                foreach (DataRow row in dtDataTable.Rows)
                {
                    DateTime ManagerAssesmentEndDate = Convert.ToDateTime(row["ManagerAssesmentEndDate"]);
                    string ReviewFormName = Convert.ToString(row["ReviewFormName"]);
                    string EmployeeName = Convert.ToString(row["EmployeeName"]);
                    string Email = Convert.ToString(row["Email"]);
                    string DaysGap = Convert.ToString(row["DaysGap"]);
                    string Body = "Hi," + Environment.NewLine + "The review form " + ReviewFormName + " for " + EmployeeName + " Manager Assesment is over due with in " + DaysGap + " days. please make sure to provide your comments and rating";
                    string Subject = "over Due days for Performence form " + ReviewFormName + " over Due days -" + DaysGap + " EmployeeName-" + EmployeeName;
                    objSettingsDAL.InsertWeeklyMailEntries(objSMTPMailSetting.SenderEmail, objSMTPMailSetting.HostName, objSMTPMailSetting.SMTPPort.ToString(), Convert.ToInt16(objSMTPMailSetting.EnableSSL), "HR", objSMTPMailSetting.SenderEmailUserName, objSMTPMailSetting.SenderEmailPassword, Email, Subject, Body, 1, 1, "", CloudAccountName, "", "", "", 0);
                }
            }
            // An exception in any query or insert above propagates before these lines, so neither
            // the last-run value nor the running flag is updated in that case.
            objSettingsDAL.UpdateSettingsScaler("DataCollectorService", "SendPerformenceReminderLastRun", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), CloudAccountName);
            objDataCollectorService.SendPerformenceReminderLastRun = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            objDataCollectorService.IsSendPerformenceReminderRunning = false;
        }
    }
}
