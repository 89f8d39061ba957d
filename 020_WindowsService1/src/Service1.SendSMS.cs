/*
 * Sends attendance SMS for one day in three modes: the last punch of the day, every punch, and
 * employees with no punch. Each mode method returns at once if the date is in its exclusion
 * collection. Otherwise it loads that day's device logs and the employees with RecordStatus=1 and
 * Status 'Working' as DataTables, picks the rows that still need a message, and calls SendSMS for
 * each one. SendSMS fills the configured template, calls the gateway URL once per comma-separated
 * number, sorts the reply into success or failure, and writes the sent flag back through
 * DeviceDAL. The mode method then saves its last-run time and bulk-inserts the collected message
 * log rows.
 */
using eTimeMate_Library;
using ClassObj = eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using log4net;
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Net;

namespace WindowsService1
{


    public partial class Service1:System.ServiceProcess.ServiceBase
    {
        /// <summary>
        /// Sends one message per employee for their latest punch on FromDate, and only if that
        /// punch has not already been flagged as sent. objSMSSettings supplies the template and
        /// gateway. objMasterDetail and SendSMSForLastOutLastRun are not read in this method.
        /// </summary>
        private void SendSMSAsPerDateForLastOut(DateTime FromDate, ClassObj.SMSSettings objSMSSettings, ClassObj.MasterDetail objMasterDetail, DateTime SendSMSForLastOutLastRun)
        {
            // The exclusion check compares the date as a "yyyy-MM-dd" string, so the exclusion
            // entries must use that exact format.
            if (LastOutExludeDays.Contains(FromDate.ToString("yyyy-MM-dd"))) { return; }

            EmployeeDAL objEmployeeManagement = new EmployeeDAL();
            DataTable objEmployees = new DataTable();

            DataGridDAL objDataGridManagement = new DataGridDAL();
            // Builds a DataTable-style date filter covering 00:00 to 23:59 of FromDate. The same
            // day is also passed as the from and to arguments of getDataGridRecords.
            string Devicelogs_filterExpression = "LogDate>=#" + FromDate.ToString("yyyy-MM-dd") + " 00:00# and LogDate<=#" + FromDate.ToString("yyyy-MM-dd") + " 23:59#";
            string EmployeesFilterExpression = "Employees.RecordStatus=1 and Status='Working'";
            log.Info("{" + DateTime.Now.ToString() + "}Devicelogs_filterExpression - ." + Devicelogs_filterExpression);
            log.Info("{" + DateTime.Now.ToString() + "}EmployeesFilterExpression- ." + EmployeesFilterExpression);
            var objDeviceLogs = objDataGridManagement.getDataGridRecords("DeviceLog", Devicelogs_filterExpression, FromDate.ToString("yyyy-MM-dd"), FromDate.ToString("yyyy-MM-dd"), "");
            var objEmployees1 = objDataGridManagement.getDataGridRecords("Employee", EmployeesFilterExpression, "", "", "");
            log.Info("{" + DateTime.Now.ToString() + "}LastOut   Total EmployeeCount - ." + objEmployees1.Rows.Count.ToString());
            log.Info("{" + DateTime.Now.ToString() + "}LastOut   Total DeviceLogsCount - ." + objDeviceLogs.Rows.Count.ToString());
            // In-memory buffer for message log rows. The column order here must match the object
            // arrays added below, because rows are added by position.
            DataTable objSMSLogsDataTable = new DataTable();
            objSMSLogsDataTable.Columns.Add("DownloadDate", typeof(DateTime));
            objSMSLogsDataTable.Columns.Add("EmployeeCode", typeof(string));
            objSMSLogsDataTable.Columns.Add("MessageText", typeof(string));
            objSMSLogsDataTable.Columns.Add("Status", typeof(string));
            objSMSLogsDataTable.Columns.Add("IsSuccess", typeof(int));
            objSMSLogsDataTable.Columns.Add("LogDate", typeof(string));
            objSMSLogsDataTable.Columns.Add("SMSLogMobileNumber", typeof(string));
            // Maps each buffer column to a column of the same name for the bulk insert.
            Hashtable objMappings = new Hashtable();
            objMappings.Add("DownloadDate", "DownloadDate");
            objMappings.Add("EmployeeCode", "EmployeeCode");
            objMappings.Add("MessageText", "MessageText");
            objMappings.Add("Status", "Status");
            objMappings.Add("IsSuccess", "IsSuccess");
            objMappings.Add("LogDate", "LogDate");
            objMappings.Add("SMSLogMobileNumber", "SMSLogMobileNumber");
            foreach (DataRow dr2 in objEmployees1.Rows)
            {
                // Sorting by LogDate descending puts the employee's latest punch of the day first,
                // so FirstOrDefault picks the last-out record. The employee code is placed inside
                // quotes in the filter.
                DataRow[] DeviceLogArray = objDeviceLogs.Select("EmployeeCode='" + dr2["EmployeeCode"].ToString() + "'", "LogDate desc");
                DataRow objDeviceLog = DeviceLogArray.FirstOrDefault();

                // Employees with no punch that day get no last-out message.
                if (DeviceLogArray.Length > 0)
                {
                    // A blank or false SMSFlag means no message has been recorded for this log
                    // yet. A true flag skips the employee, which stops a rerun from sending the
                    // same message again.
                    if (objDeviceLog["SMSFlag"].ToString() == "" || objDeviceLog["SMSFlag"] == null || !Convert.ToBoolean(objDeviceLog["SMSFlag"]))
                    {
                        log.Info("{" + DateTime.Now.ToString() + "}LastOut   entered LogDate and  - AttDirection and SMSFlag" + objDeviceLog["LogDate"].ToString() + "," + objDeviceLog["AttDirection"].ToString() + "," + objDeviceLog["SMSFlag"].ToString());
                        // DeviceLogArray[0] is the same row as objDeviceLog, so the device name
                        // and location come from the latest punch. LogDate is passed in its
                        // ToString form, and SendSMS uses that same text to find the log when it
                        // updates the flag.
                        var SMSStatus1 = SendSMS("LastOut", objSMSSettings, objDeviceLog["DeviceLogId"].ToString(), dr2["ContactNo"].ToString(), dr2["EmployeeId"].ToString(), dr2["EmployeeCode"].ToString(), dr2["EmployeeCodeInDevice"].ToString(),
dr2["EmployeeName"].ToString(), objDeviceLog["LogDate"].ToString(), objDeviceLog["AttDirection"].ToString(), DeviceLogArray[0]["DeviceSName"].ToString(), DeviceLogArray[0]["LocationCode"].ToString());
                        // Item2 is the gateway reply or the error text. It is blank when the
                        // template is empty or the mobile number is blank, and in those cases
                        // nothing is logged.
                        if (!string.IsNullOrWhiteSpace(SMSStatus1.Item2))
                        {
                            objSMSLogsDataTable.Rows.Add(new object[] { DateTime.Now, dr2["EmployeeCode"].ToString(), SMSStatus1.Item1, SMSStatus1.Item2, SMSStatus1.Item3, objDeviceLog["LogDate"].ToString(), dr2["ContactNo"].ToString() });
                        }
                    }
                }
            }
            // The last-run time is saved after the loop whether or not any message was sent, using
            // minute precision.
            SaveLastRunSettings("SendSMSForLastOutLastRun", DateTime.Now.ToString("yyyy-MM-dd HH:mm"));
            if (objSMSLogsDataTable.Rows.Count > 0)
            {
                SettingsDAL objSettings = new SettingsDAL();
                // Skips the database call when there is nothing to insert.
                objSettings.BulkInsertMessageLogs(objSMSLogsDataTable, objMappings, strCurrentAccountPath, "");
            }
        }
    

/// <summary>
/// Sends a message for every punch on FromDate that is not yet flagged. It first rewrites
/// AttDirection for devices set to alternate in and out. objMasterDetail and
/// SendSMSForAllInOutLastRun are not read in this method.
/// </summary>
private void SendSMSAsPerDateForAllInOut(DateTime FromDate, ClassObj.SMSSettings objSMSSettings, ClassObj.MasterDetail objMasterDetail, DateTime SendSMSForAllInOutLastRun)
        {
            DeviceDAL objDeviceManagement = new DeviceDAL();
            // Same "yyyy-MM-dd" exclusion check as the other modes, but against the all-in/out
            // list.
            if (AllInOutExludeDays.Contains(FromDate.ToString("yyyy-MM-dd"))) { return; }

            EmployeeDAL objEmployeeManagement = new EmployeeDAL();
            DataTable objEmployees = new DataTable();

            DataGridDAL objDataGridManagement = new DataGridDAL();
            string Devicelogs_filterExpression = "LogDate>=#" + FromDate.ToString("yyyy-MM-dd") + " 00:00# and LogDate<=#" + FromDate.ToString("yyyy-MM-dd") + " 23:59#";
            string EmployeesFilterExpression = "Employees.RecordStatus=1 and Status='Working'";
            log.Info("{" + DateTime.Now.ToString() + "}Devicelogs_filterExpression - ." + Devicelogs_filterExpression);
            log.Info("{" + DateTime.Now.ToString() + "}EmployeesFilterExpression- ." + EmployeesFilterExpression);
            var objDeviceLogs = objDataGridManagement.getDataGridRecords("DeviceLog", Devicelogs_filterExpression, FromDate.ToString("yyyy-MM-dd"), FromDate.ToString("yyyy-MM-dd"), "");
            var objEmployees1 = objDataGridManagement.getDataGridRecords("Employee", EmployeesFilterExpression, "", "", "");
            // Every device row is loaded with no filter. Its DeviceDirection decides whether punch
            // directions are recomputed below.
            var objDevices1 = objDataGridManagement.getDataGridRecords("Device", "", "", "", "");
            log.Info("{" + DateTime.Now.ToString() + "}Devicelogs Records Count - " + objDeviceLogs.Rows.Count + " and Employees Records Count -" + objEmployees1.Rows.Count + " and Device Records Count - " + objDevices1.Rows.Count);
            // Walks each day from FromDate up to today for every employee and device pair. The
            // AttDirection values it changes live only in the in-memory objDeviceLogs rows, and
            // the sending loop reads them there.
            for (DateTime i = FromDate.Date; i <= DateTime.Now.Date; i = i.AddDays(1))
            {
                foreach (DataRow dr1 in objEmployees1.Rows)
                {
                    string EmployeeId = dr1["EmployeeId"].ToString();
                    foreach (DataRow dr2 in objDevices1.Rows)
                    {
                        string DeviceId1 = dr2["DeviceId"].ToString();

                        // The text is compared exactly, including the backslash, against the
                        // stored direction name.
                        if (dr2["DeviceDirection"].ToString() == "Alternate In\\Out Device")
                        {
                            // Selects one employee's punches on one device for day i, with no
                            // sort, so they are numbered in the order Select returns them.
                            DataRow[] logsforid = objDeviceLogs.Select("DeviceId=" + DeviceId1 + " and EmployeeId=" + EmployeeId + " and LogDate>='" + i.ToString("yyyy-MM-dd") + " 00:00:00' and LogDate<='" + i.ToString("yyyy-MM-dd") + " 23:59:59'");
                            int i1 = 0;
                            foreach (DataRow dlr in logsforid)
                            {
                                i1++;
                                string DeviceLodId1 = dlr["DeviceLogId"].ToString();
                                DataRow drres3 = objDeviceLogs.Select("DeviceLogId=" + DeviceLodId1).FirstOrDefault();
                                if (drres3 != null)
                                {
                                    // Odd positions become "in" and even positions become "out".
                                    // For example, three punches on the same day give in, out, in.
                                    if (i1 % 2 == 0)
                                    {
                                        drres3["AttDirection"] = "out";
                                    }
                                    else
                                    {
                                        drres3["AttDirection"] = "in";
                                    }
                                }
                            }
                        }
                    }
                }
            }

            DataTable objSMSLogsDataTable = new DataTable();
            objSMSLogsDataTable.Columns.Add("DownloadDate", typeof(DateTime));
            objSMSLogsDataTable.Columns.Add("EmployeeCode", typeof(string));
            objSMSLogsDataTable.Columns.Add("MessageText", typeof(string));
            objSMSLogsDataTable.Columns.Add("Status", typeof(string));
            objSMSLogsDataTable.Columns.Add("IsSuccess", typeof(int));
            objSMSLogsDataTable.Columns.Add("LogDate", typeof(string));
            objSMSLogsDataTable.Columns.Add("SMSLogMobileNumber", typeof(string));
            Hashtable objMappings = new Hashtable();
            objMappings.Add("DownloadDate", "DownloadDate");
            objMappings.Add("EmployeeCode", "EmployeeCode");
            objMappings.Add("MessageText", "MessageText");
            objMappings.Add("Status", "Status");
            objMappings.Add("IsSuccess", "IsSuccess");
            objMappings.Add("LogDate", "LogDate");
            objMappings.Add("SMSLogMobileNumber", "SMSLogMobileNumber");

            foreach (DataRow dr2 in objEmployees1.Rows)
            {
                // Ascending order sends messages in punch order, earliest first.
                DataRow[] DeviceLogArray = objDeviceLogs.Select("EmployeeCode='" + dr2["EmployeeCode"].ToString() + "'", "LogDate asc");
                if (DeviceLogArray.Length > 0)
                {
                    foreach (DataRow objDeviceLog in DeviceLogArray)
                    {
                        // Only logs without a true SMSFlag are sent. Blank or false means not yet
                        // sent.
                        if (objDeviceLog["SMSFlag"].ToString() == "" || objDeviceLog["SMSFlag"] == null || !Convert.ToBoolean(objDeviceLog["SMSFlag"]))
                        {
                            string EmployeeCodeInDevice = dr2["EmployeeCodeInDevice"].ToString();
                            DateTime logdate = Convert.ToDateTime(objDeviceLog["LogDate"]);
                            string logdatestr= logdate.ToString("yyyy-MM-dd HH:mm:ss");
                            // Marks the log as sent ("1") before the send happens. SendSMS then
                            // overwrites the flag with the actual result, and it matches the log
                            // by this same "yyyy-MM-dd HH:mm:ss" text.
                            objDeviceManagement.UpdateDeviceLogSMSFlag(EmployeeCodeInDevice, logdatestr, "1","");
                            // The direction passed here is the value rewritten above for alternate
                            // devices, or the stored value otherwise.
                            var SMSStatus1 = SendSMS("AllInOut", objSMSSettings, objDeviceLog["DeviceLogId"].ToString(), dr2["ContactNo"].ToString(), dr2["EmployeeId"].ToString(), dr2["EmployeeCode"].ToString(), EmployeeCodeInDevice,
dr2["EmployeeName"].ToString(), logdatestr, objDeviceLog["AttDirection"].ToString(), objDeviceLog["DeviceSName"].ToString(), objDeviceLog["LocationCode"].ToString());
                            if (!string.IsNullOrWhiteSpace(SMSStatus1.Item2))
                            {
                                objSMSLogsDataTable.Rows.Add(new object[] { DateTime.Now, dr2["EmployeeCode"].ToString(), SMSStatus1.Item1, SMSStatus1.Item2, SMSStatus1.Item3, objDeviceLog["LogDate"].ToString(), dr2["ContactNo"].ToString() });
                            }
                        }
                    }
                }

            }
            // Saved after processing regardless of outcome, in the same format as the other modes.
            SaveLastRunSettings("SendSMSForAllInOutLastRun", DateTime.Now.ToString("yyyy-MM-dd HH:mm"));
            log.Info("{" + DateTime.Now.ToString() + "}objSMSLogsDataTable.Rows.Count - " + objSMSLogsDataTable.Rows.Count.ToString());
            if (objSMSLogsDataTable.Rows.Count > 0)
            {
                SettingsDAL objSettings = new SettingsDAL();
                objSettings.BulkInsertMessageLogs(objSMSLogsDataTable, objMappings, strCurrentAccountPath, "");
            }
        }
        /// <summary>
        /// Sends a no-punch message to each working employee who has no device log on FromDate. A
        /// record in EmployeeNoPunchSMSDetails stops a repeat once it is flagged true.
        /// objMasterDetail and SendSMSForNoPunchLastRun are not read in this method.
        /// </summary>
        private void SendSMSAsPerDateForNoPunch(DateTime FromDate, ClassObj.SMSSettings objSMSSettings, ClassObj.MasterDetail objMasterDetail, DateTime SendSMSForNoPunchLastRun)
        {
            if (NoPunchExludeDays.Contains(FromDate.ToString("yyyy-MM-dd"))) { return; }

            EmployeeDAL objEmployeeManagement = new EmployeeDAL();
            DataTable objEmployees = new DataTable();

            DataGridDAL objDataGridManagement = new DataGridDAL();
            string Devicelogs_filterExpression = "LogDate>=#" + FromDate.ToString("yyyy-MM-dd") + " 00:00# and LogDate<=#" + FromDate.ToString("yyyy-MM-dd") + " 23:59#";
            string EmployeesFilterExpression = "Employees.RecordStatus=1 and Status='Working'";
            log.Info("{" + DateTime.Now.ToString() + "}Devicelogs_filterExpression - ." + Devicelogs_filterExpression);
            log.Info("{" + DateTime.Now.ToString() + "}EmployeesFilterExpression- ." + EmployeesFilterExpression);
            var objDeviceLogs = objDataGridManagement.getDataGridRecords("DeviceLog", Devicelogs_filterExpression, FromDate.ToString("yyyy-MM-dd"), FromDate.ToString("yyyy-MM-dd"), "");
            // If nobody punched at all that day, no employee gets a message and the last-run
            // setting is left unchanged.
            if(objDeviceLogs.Rows.Count==0)
            {
                log.Info("{" + DateTime.Now.ToString() + "}No Log Exists for Date- ." + FromDate.ToString("yyyy-MM-dd") + " So No SMS Trigger.");
                return;
            }
            var objEmployees1 = objDataGridManagement.getDataGridRecords("Employee", EmployeesFilterExpression, "", "", "");
            log.Info("{" + DateTime.Now.ToString() + "}Devicelogs Records Count - ." + objDeviceLogs.Rows.Count.ToString());
            log.Info("{" + DateTime.Now.ToString() + "}Employees Records Count - ." + objEmployees1.Rows.Count.ToString());
            DataTable objSMSLogsDataTable = new DataTable();
            objSMSLogsDataTable.Columns.Add("DownloadDate", typeof(DateTime));
            objSMSLogsDataTable.Columns.Add("EmployeeCode", typeof(string));
            objSMSLogsDataTable.Columns.Add("MessageText", typeof(string));
            objSMSLogsDataTable.Columns.Add("Status", typeof(string));
            objSMSLogsDataTable.Columns.Add("IsSuccess", typeof(int));
            objSMSLogsDataTable.Columns.Add("LogDate", typeof(string));
            objSMSLogsDataTable.Columns.Add("SMSLogMobileNumber", typeof(string));
            Hashtable objMappings = new Hashtable();
            objMappings.Add("DownloadDate", "DownloadDate");
            objMappings.Add("EmployeeCode", "EmployeeCode");
            objMappings.Add("MessageText", "MessageText");
            objMappings.Add("Status", "Status");
            objMappings.Add("IsSuccess", "IsSuccess");
            objMappings.Add("LogDate", "LogDate");
            objMappings.Add("SMSLogMobileNumber", "SMSLogMobileNumber");
            foreach (DataRow dr2 in objEmployees1.Rows)
            {
                // Only the length of this array is used. An empty result means the employee has no
                // punch that day.
                DataRow[] DeviceLogArray = objDeviceLogs.Select("EmployeeCode='" + dr2["EmployeeCode"].ToString() + "'", "LogDate asc");

                // This query runs once per employee, including employees who did punch. It fetches
                // any earlier no-punch SMS record for this date and employee.
                DataTable objDataSMSSentDetails = objDataGridManagement.getDataGridRecords("EmployeeNoPunchSMSDetails", "LogDate=#" + FromDate.ToString("yyyy-MM-dd") + "# and EmployeeId=" + dr2["EmployeeId"].ToString(), "", "", "");
                if (DeviceLogArray.Length == 0)
                {
                    if (objDataSMSSentDetails.Rows.Count > 0)
                    {
                        // A record exists but its flag is blank or false, so the earlier send did
                        // not succeed and the message is sent again.
                        if (objDataSMSSentDetails.Rows[0]["SMSFlag"].ToString() == "" || objDataSMSSentDetails.Rows[0]["SMSFlag"] == null || !Convert.ToBoolean(objDataSMSSentDetails.Rows[0]["SMSFlag"]))
                        {
                            // DeviceLogId is "0" and the direction, device and location are blank
                            // because there is no punch. The date alone is passed as the log time,
                            // so it reads as midnight.
                            var SMSStatus1 = SendSMS("NoPunches", objSMSSettings, "0", dr2["ContactNo"].ToString(), dr2["EmployeeId"].ToString(), dr2["EmployeeCode"].ToString(), dr2["EmployeeCodeInDevice"].ToString(),
    dr2["EmployeeName"].ToString(), FromDate.ToString("yyyy-MM-dd"), "", "", "");
                            if (!string.IsNullOrWhiteSpace(SMSStatus1.Item2))
                            {
                                objSMSLogsDataTable.Rows.Add(new object[] { DateTime.Now, dr2["EmployeeCode"].ToString(), SMSStatus1.Item1, SMSStatus1.Item2, SMSStatus1.Item3, FromDate.ToString("yyyy-MM-dd"), dr2["ContactNo"].ToString() });
                            }
                        }
                    }
                    else
                    {
                        // No earlier record for this date, so this is the first attempt. SendSMS
                        // inserts the detail record with the result.
                        var SMSStatus1 = SendSMS("NoPunches", objSMSSettings, "0", dr2["ContactNo"].ToString(), dr2["EmployeeId"].ToString(), dr2["EmployeeCode"].ToString(), dr2["EmployeeCodeInDevice"].ToString(),
dr2["EmployeeName"].ToString(), FromDate.ToString("yyyy-MM-dd"), "", "", "");
                        if (!string.IsNullOrWhiteSpace(SMSStatus1.Item2))
                        {
                            objSMSLogsDataTable.Rows.Add(new object[] { DateTime.Now, dr2["EmployeeCode"].ToString(), SMSStatus1.Item1, SMSStatus1.Item2, SMSStatus1.Item3, FromDate.ToString("yyyy-MM-dd"), dr2["ContactNo"].ToString() });
                        }
                    }

                }

            }
            // Only reached when the day had at least one log, because of the early return above.
            SaveLastRunSettings("SendSMSForNoPunchLastRun", DateTime.Now.ToString("yyyy-MM-dd HH:mm"));
            if (objSMSLogsDataTable.Rows.Count > 0)
            {
                SettingsDAL objSettings = new SettingsDAL();
                objSettings.BulkInsertMessageLogs(objSMSLogsDataTable, objMappings, strCurrentAccountPath, "");
            }
        }

       

        /// <summary>
        /// Builds the message for MessageType ("FirstIn", "LastOut", "AllInOut" or "NoPunches") and
        /// sends it to each comma-separated number. It returns the message text, the last reply or
        /// error text, and "1" or "0". An unknown MessageType leaves the text empty and returns
        /// three empty strings.
        /// </summary>
        public Tuple<string,string,string> SendSMS(string MessageType, ClassObj.SMSSettings objSMSSettings, string DeviceLogId, string MobileNumber, string EmployeeId, string EmployeeCode, string EmployeeDeviceCode,
string EmployeeName, string LogDateTime, string AttDirection, string DeviceSName, string DeviceLocation)
        {
            string LogDateTimeOriginal = LogDateTime;
            // The message log DAL is recreated on every call and stored in a class field. It is
            // built with an admin system user.
            objMessageLogManagement = new MessageLogDAL(new ClassObj.TenantDbContext(), new ClassObj.SystemUser() { IsAdmin = 1 });
            string str = "";
            string NewMessageText = string.Empty;
            int IsSuccess = 1;
            // A blank number skips parsing and sending altogether. The result then carries an
            // empty reply, so callers log nothing.
            if (MobileNumber != "")
            {
                // LogDateTime is parsed here before the blank check below, so a value that is not
                // a date throws at this point.
                DateTime LogdateTime12Hrs = Convert.ToDateTime(LogDateTime);
                string LogTime = "";
                string LogDate1 = "";
                string LogDateTime12Hr = "";
                // Derives each display format from one parse. For example, a punch at 14:05:09
                // gives LogTime "14:05:09", LogDateTime in the dd-MMM-yyyy HH:mm:ss form, and the
                // 12-hour form ending "02:05:09 PM".
                if (LogDateTime != "")
                {
                    LogTime = Convert.ToDateTime(LogDateTime).ToString("HH:mm:ss");
                    LogDate1 = Convert.ToDateTime(LogDateTime).ToString("dd-MMM-yyyy");
                    LogDateTime = Convert.ToDateTime(LogDateTime).ToString("dd-MMM-yyyy HH:mm:ss");
                    LogDateTime12Hr = Convert.ToDateTime(LogdateTime12Hrs).ToString("dd-MMM-yyyy hh:mm:ss tt");
                }

                // The stored gateway password is decrypted on every call and only inserted into
                // the URL.
                string SMSPassword = CommonFunction.Decrypt(objSMSSettings.SMSPassword);
                // Each mode has its own template. Tokens of the form $$Name$$ are replaced by
                // plain string substitution, so a token missing from the template is simply not
                // used.
                if (MessageType == "FirstIn")
                {
                    NewMessageText = objSMSSettings.FirstInText.Replace("$$EmployeeCode$$", EmployeeCode).Replace("$$DeviceSName$$", DeviceSName).Replace("$$AttDirection$$", AttDirection).Replace("$$EmployeeName$$", EmployeeName).Replace("$$LogDateTime12Hrs$$", LogDateTime12Hr).Replace("$$LogDate$$", LogDate1).Replace("$$LogTime$$", LogTime).Replace("$$LogDateTime$$", LogDateTime).Replace("$$DeviceLocation$$", DeviceLocation);
                }
                else if (MessageType == "LastOut")
                {
                   NewMessageText = objSMSSettings.LastOutText.Replace("$$EmployeeCode$$", EmployeeCode).Replace("$$DeviceSName$$", DeviceSName).Replace("$$AttDirection$$", AttDirection).Replace("$$EmployeeName$$", EmployeeName).Replace("$$LogDateTime12Hrs$$", LogDateTime12Hr).Replace("$$LogDate$$", LogDate1).Replace("$$LogTime$$", LogTime).Replace("$$LogDateTime$$", LogDateTime).Replace("$$DeviceLocation$$", DeviceLocation);
                }
                else if (MessageType == "AllInOut")
                {
                    // The all-in/out template receives the AttDirection that the caller may have
                    // recomputed.
                    NewMessageText = objSMSSettings.AllInOutText.Replace("$$EmployeeCode$$", EmployeeCode).Replace("$$DeviceSName$$", DeviceSName).Replace("$$AttDirection$$", AttDirection).Replace("$$EmployeeName$$", EmployeeName).Replace("$$LogDateTime12Hrs$$", LogDateTime12Hr).Replace("$$LogDateTime12Hrs$$", LogDateTime12Hr).Replace("$$LogDate$$", LogDate1).Replace("$$LogTime$$", LogTime).Replace("$$LogDateTime$$", LogDateTime).Replace("$$DeviceLocation$$", DeviceLocation);
                }
                else if (MessageType == "NoPunches")
                {
                    // The no-punch template has no 12-hour token replacement, and its direction,
                    // device and location values are blank.
                    NewMessageText = objSMSSettings.NoPunchesText.Replace("$$EmployeeCode$$", EmployeeCode).Replace("$$DeviceSName$$", DeviceSName).Replace("$$AttDirection$$", AttDirection).Replace("$$EmployeeName$$", EmployeeName).Replace("$$LogDate$$", LogDate1).Replace("$$LogTime$$", LogTime).Replace("$$LogDateTime$$", LogDateTime).Replace("$$DeviceLocation$$", DeviceLocation);

                }
                // An empty or whitespace template means nothing is sent and no flag is written.
                if(string.IsNullOrWhiteSpace(NewMessageText))
                {
                    log.Info(MessageType + " template is blank, For blank template meessage cannot be sent.");
                    return Tuple.Create("","", "");
                }
                // Each number gets its own request and its own flag write. str and IsSuccess are
                // overwritten on each pass, so the returned values come from the last number.
                foreach (string MobileNumberSplited in MobileNumber.Split(','))
                {
                    try
                    {
                        // The gateway URL is a template. Credentials, number, message and punch
                        // fields are substituted first, and only then is every "##" turned into
                        // "&". Templates can therefore write query separators as "##". The message
                        // and employee name are URL-encoded, but any "##" inside other fields also
                        // becomes "&".
                        string URL = objSMSSettings.SMSURL.Replace("$$UserName$$", objSMSSettings.UserName).Replace("$$Password$$", SMSPassword)
                            .Replace("$$SenderId$$", objSMSSettings.SenderId).Replace("$$MobileNumber$$", MobileNumberSplited).Replace("$$MessageText$$", Uri.EscapeDataString(NewMessageText))
                            .Replace("$$EmployeeCode$$", EmployeeCode).Replace("$$DeviceSName$$", DeviceSName).Replace("$$AttDirection$$", AttDirection).Replace("$$EmployeeName$$", Uri.EscapeDataString(EmployeeName))
                            .Replace("$$LogDate$$", LogDate1).Replace("$$LogTime$$", LogTime).Replace("$$LogDateTime$$", LogDateTime).Replace("$$DeviceLocation$$", DeviceLocation).Replace("##", "&");
                        // The flag value starts as sent. It stays "1" if the reply matches none of
                        // the checks below.
                        string IsSMSSuccess = "1";

                        using (WebClient client = new WebClient())
                        {
                            // Sets the process-wide TLS versions allowed for outgoing requests
                            // before this request is made.
                            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                            log.Info("{" + DateTime.Now.ToString() + "}" + string.Format("Before sending SMS - EmployeeCode-{0},LogDate-{1}", EmployeeCode, LogdateTime12Hrs.ToString("yyyy-MM-dd HH:mm:ss")));
                            // Sends the message as an HTTP GET and reads the response body as
                            // text.
                            str = client.DownloadString(URL);
                            // Cuts everything from an HTML document marker onward. For example,
                            // "Status=0,Sent<!DOCTYPE html>..." becomes "Status=0,Sent".
                            if (str.Contains("<!DOCTYPE"))
                            {
                                str = str.Remove(str.IndexOf("<!DOCTYPE")).Trim();
                            }
                            log.Info("{" + DateTime.Now.ToString() + "}" + string.Format("after sending SMS - EmployeeCode-{0},LogDate-{1},Status-{2}", EmployeeCode, LogdateTime12Hrs.ToString("yyyy-MM-dd HH:mm:ss"), str));

                            // The checks are tried in order and are not case-sensitive, except the
                            // configured value and "Status=0,". A reply counts as a failure only
                            // if it contains "invalid" and contains neither "success" nor "sent".
                            if ((str.ToLower().Contains("invalid")) && !str.ToLower().Contains("success")
                           && !str.ToLower().Contains("sent"))
                            {
                                IsSMSSuccess = "0";
                                IsSuccess = 0;
                            }
                            else if (str.Contains(objSMSSettings.SuccessStatusValue))
                            {
                                // The reply contains the configured success text for this gateway.
                                IsSMSSuccess = "1";
                                IsSuccess = 1;
                            }
                            else if (str.Contains("Status=0,"))
                            {
                                // A reply containing "Status=0," is treated as success.
                                IsSMSSuccess = "1";
                                IsSuccess = 1;
                            }
                            else if (str.ToLower().Contains("success"))
                            {
                                IsSMSSuccess = "1";
                                IsSuccess = 1;
                            }
                            else if (str.ToLower().Contains("sent"))
                            {
                                IsSMSSuccess = "1";
                                IsSuccess = 1;
                            }

                            // Logs the final text, reply and result for this one number.
                            log.Info(string.Format("EmployeeCode-{0},LogDate-{1},MessageText-{2},str-{3},IsSuccess-{4},IndividualMobileNumber-{5}", EmployeeCode, LogdateTime12Hrs.ToString("yyyy-MM-dd HH:mm:ss"), NewMessageText, str, IsSuccess, MobileNumberSplited));
                        }
                        DeviceDAL objDeviceManagement = new DeviceDAL();
                        // No-punch results go to the per-employee, per-day detail table keyed on
                        // the date. All other modes update the device log flag keyed on the device
                        // code and the unformatted log time passed in by the caller.
                        if (MessageType == "NoPunches")
                        {
                            objDeviceManagement.InsertEmployeeNoPunchSMSDetails(EmployeeId, LogdateTime12Hrs.ToString("yyyy-MM-dd"), IsSMSSuccess, "");
                        }
                        else
                        {
                            // LogDateTimeOriginal is used because LogDateTime has been reformatted
                            // for display above.
                            objDeviceManagement.UpdateDeviceLogSMSFlag(EmployeeDeviceCode, LogDateTimeOriginal, IsSMSSuccess, "");
                        }
                        log.Info("{" + DateTime.Now.ToString() + "}" + MessageType + " for Employee-" + EmployeeCode + " for LogDate-" + LogDateTime + ".");
                    }
                    catch (Exception ex)
                    {
                        // Any failure in the request or the flag write for this number is logged.
                        // The loop then continues with the next number.
                        log.Error("Error-{" + DateTime.Now.ToString() + "}" + MessageType + " for Employee-" + EmployeeCode + " for LogDate-" + LogDateTime + ". Error-" + ex.Message);
                        // Marks the call as failed, and the error text becomes the reply, so
                        // callers still log a row for it.
                        IsSuccess = 0;
                        try
                        {
                            str = ex.Message;
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
            else
            {
                // The warning is logged, and callers add no message log row because the reply is
                // blank.
                log.Info("Warn-{" + DateTime.Now.ToString() + "}" + MessageType + " for Employee-" + EmployeeCode + " for LogDate-" + LogDateTime + " MobileNumber is Blank");
            }
            log.Info("SMS Sent-{" + DateTime.Now.ToString() + "}" + MessageType + " for Employee-" + EmployeeCode + " for LogDate-" + LogDateTime);
            // IsSuccess is returned as "1" or "0". For several numbers it reflects the last number
            // whose reply matched a check or whose request threw an error.
            return Tuple.Create(NewMessageText, str, IsSuccess.ToString());
        }
    }

}
