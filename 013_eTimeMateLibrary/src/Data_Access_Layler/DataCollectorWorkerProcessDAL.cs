/*
 * Runs per-account background jobs for a data collector service. RunDataCollectorService walks the
 * shared list of DataCollectorService entries under a lock. For each account with a login in the
 * last month, it reads flags, schedule times and last-run stamps to decide which mail, reminder,
 * ticket, SMS and comp-off jobs are due, and starts each due job as an unawaited task. Each job
 * has a running flag on its entry, set before its task starts, so later passes skip that job while
 * the flag is set. RunDataCollectorService_SendSMSAllInOut does the same for the all-in/out SMS
 * job, whose worker labels today's punches as in or out, texts each unflagged punch and
 * bulk-inserts a message log. Each account's work uses a tenant context looked up by its cloud
 * account name and a fresh admin SystemUser, not the ones given to the constructor.
 */
#region Namespaces

using eTimeMate;
using eTimeMate_Library.ClassObj;
using Microsoft.WindowsAzure.Storage.Blob;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Dynamic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading.Tasks;

#endregion Namespaces

namespace eTimeMate_Library.Data_Access_Layler
{
    /// <summary>
    /// This class is used to Data collector operations like, getting Employees record count, Pending records count
    /// </summary>
    public partial class DataCollectorWorkerProcessDAL : DatabaseGlobal
    {

        /// <summary>
        /// Tenant context passed to the constructor and also handed to the base class; the
        /// per-account jobs below build their own context instead of using this one.
        /// </summary>
        private readonly TenantDbContext _tenantDbContext;
        /// <summary>
        /// Session user from the constructor; the scheduled jobs below create their own SystemUser
        /// with IsAdmin = 1 for each account.
        /// </summary>
        private readonly SystemUser objSessionSystemUser;
        public bool IsShowDataCollectorServiceLogs = false;
      
        /// <summary>
        /// Account Name to store in Azure File, Table and Queue
        /// </summary>
        public string LogsCloudAccount = "";
        /// <summary>
        /// Constructor to initialize tenant database context and session user
        /// </summary>
        /// <param name="tenant"></param>
        /// <param name="objSystemUser"></param>
        public DataCollectorWorkerProcessDAL(TenantDbContext tenant = null, SystemUser objSystemUser = null) : base(tenant)
        {
            // Both constructor arguments are optional, so these fields may hold null when the
            // class is built with no arguments.
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
        }

        /// <summary>
        /// Checks every entry in the shared service list and starts the all-in/out SMS job for each
        /// account where it is due. It returns at once, because the actual sending runs on a
        /// background task.
        /// </summary>
        public void RunDataCollectorService_SendSMSAllInOut()
        {
            foreach (DataCollectorService objDataCollectorService in objListDataCollectorService)
            {
                // Skips accounts whose last login is more than one month old. For example, a last
                // login 40 days ago plus one month is still earlier than now, so that account is
                // passed over.
                if (objDataCollectorService.LastLogin.AddMonths(1) >= DateTime.Now)
                {
                    // A SettingsDAL with no context is used only to look up the account's tenant
                    // context by cloud account name. It is then replaced by one bound to that
                    // context and an admin user.
                    SettingsDAL objSettingsDAL = new SettingsDAL();
                    TenantDbContext objTenantDbContext = objSettingsDAL.GetTenantDbContextByAccountName(objDataCollectorService.CloudAccountName);
                    SystemUser objSystemUser = new SystemUser() { IsAdmin = 1 };
                    objSettingsDAL = new SettingsDAL(objTenantDbContext, objSystemUser);
                    // Prevents a second SMS run for the same account while one is still marked as
                    // running.
                    if (!objDataCollectorService.IsSendAllInOutSMSRunning)
                    {
                        if (Convert.ToBoolean(objDataCollectorService.SendSMSAllInOut))
                        {
                            // The last-run value is a string converted to a DateTime. The job
                            // starts only once the current time has reached it.
                            if (DateTime.Now >= Convert.ToDateTime(objDataCollectorService.SendSMSForAllInOutLastRun))
                            {
                                // Set before the task starts, so a pass that follows before the
                                // task is scheduled still sees the job as running.
                                objDataCollectorService.IsSendAllInOutSMSRunning = true;
                                // Clamps the stamp so it is never more than a week back. If the
                                // last run was 10 days ago, then last run plus 7 days is 3 days
                                // ago, which is before today, so the stamp becomes today minus 7
                                // days. If the last run was 5 days ago, it is left unchanged.
                                if (Convert.ToDateTime(objDataCollectorService.SendSMSForAllInOutLastRun).AddDays(7).Date < DateTime.Now.Date)
                                {
                                    objDataCollectorService.SendSMSForAllInOutLastRun = DateTime.Now.Date.AddDays(-7).ToString("yyyy-MM-dd");
                                }
                                // Fire-and-forget: the task is not awaited, so an exception inside
                                // it is logged here and the running flag set above is cleared.
                                Task.Factory.StartNew(() =>
                                {
                                    try
                                    {
                                        SendSMSAsPerDateForAllInOut(objDataCollectorService, objTenantDbContext, objSystemUser);
                                    }
                                    catch (Exception ex)
                                    {
                                        WriteLogFile("SendSMSAllInOut failed - " + ex.Message, objDataCollectorService.CloudAccountName, "SendSMSAllInOut");
                                        objDataCollectorService.IsSendAllInOutSMSRunning = false;
                                    }
                                });
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sends an SMS for each of today's punches that has not been flagged as sent, and records
        /// the results. Punches on alternating devices first get an in or out direction from their
        /// order. The method ends by saving the last-run date, clearing the running flag and
        /// bulk-inserting the message log.
        /// </summary>
        private void SendSMSAsPerDateForAllInOut(DataCollectorService objDataCollectorService, TenantDbContext objTenantDbContext, SystemUser objSystemUser)
        {
            // Only today's date is used as the start; the time of day is dropped.
            DateTime datestart = DateTime.Now.Date;
            EmployeeDAL employeeDAL = new EmployeeDAL(objTenantDbContext, objSystemUser);
            DataTable dsEmployee = new DataTable();

            DataGridDAL objDataGridDAL = new DataGridDAL(objTenantDbContext, objSystemUser);
            SettingsDAL settingsDAL = new SettingsDAL(objTenantDbContext, objSystemUser);
            // SMS settings for the account, passed to every SendSMS call below.
            SMSSettings objSMSSettings = settingsDAL.GetSMSSettingsDetails(objDataCollectorService.CloudAccountName);

            // DataTable-style filter with # date literals, covering today from 00:00 to 23:59. The
            // same day is also passed as the start and end date strings when the device logs are
            // loaded.
            string Devicelogs_filterExpression = "LogDate>=#" + datestart.ToString("yyyy-MM-dd") + " 00:00# and LogDate<=#" + datestart.ToString("yyyy-MM-dd") + " 23:59#";


            // Limits employees to active records whose status is Working.
            string EmployeesFilterExpression = "Employees.RecordStatus=1 and Status='Working'";

            WriteLogFile($"Devicelogs_filterExpression - ." + Devicelogs_filterExpression, objDataCollectorService.CloudAccountName, "SendSMSAllInOut");
            WriteLogFile($"EmployeesFilterExpression - ." + EmployeesFilterExpression, objDataCollectorService.CloudAccountName, "SendSMSAllInOut");

            // Three tables are loaded for the account: today's device logs, the working employees
            // and all devices. The log table is changed in memory below and is then read when the
            // messages are built.
            DataTable dsDevicesSeriviceLogDetails = objDataGridDAL.getDataGridRecords("DeviceLog", Devicelogs_filterExpression, datestart.ToString("yyyy-MM-dd"), datestart.ToString("yyyy-MM-dd"), objDataCollectorService.CloudAccountName);
            DataTable dsEmployees = objDataGridDAL.getDataGridRecords("Employee", EmployeesFilterExpression, "", "", objDataCollectorService.CloudAccountName);
            DataTable dsDevices = objDataGridDAL.getDataGridRecords("Device", "", "", "", objDataCollectorService.CloudAccountName);

            WriteLogFile("Devicelogs Records Count - " + dsDevicesSeriviceLogDetails.Rows.Count + " and Employees Records Count -" + dsEmployees.Rows.Count + " and Device Records Count - " + dsDevices.Rows.Count, objDataCollectorService.CloudAccountName, "SendSMSAllInOut");

            // The loop runs from datestart up to today, and datestart is already today, so the
            // body runs for today's date only.
            for (DateTime date = datestart.Date; date <= DateTime.Now.Date; date = date.AddDays(1))
            {
                // For every employee and device pair, direction labels are assigned only when the
                // device is of the alternating kind.
                foreach (DataRow drEmp in dsEmployees.Rows)
                {
                    string EmployeeId = drEmp["EmployeeId"].ToString();

                    foreach (DataRow drDevice in dsDevices.Rows)
                    {
                        string DeviceId = drDevice["DeviceId"].ToString();

                        // Only devices whose direction is the alternating in/out kind get a
                        // direction from punch order here. Logs from other devices keep the
                        // AttDirection value they were loaded with.
                        if (drDevice["DeviceDirection"].ToString() == "Alternate In\\Out Device")
                        {
                            // The employee and device ids are placed in the filter without quotes,
                            // so they must be numeric. A non-numeric id makes the DataTable
                            // expression throw and ends the whole SMS run, and the caller then
                            // logs the error and clears the running flag.
                            DataRow[] drsDevidelogs = dsDevicesSeriviceLogDetails.Select("DeviceId=" + DeviceId + " and EmployeeId=" + EmployeeId + " and LogDate>='" + date.ToString("yyyy-MM-dd") + " 00:00:00' and LogDate<='" + date.ToString("yyyy-MM-dd") + " 23:59:59'");
                            // The counter restarts for each employee, device and day, so each
                            // pair's first punch of the day counts as 1.
                            int serviceLogCount = 0;
                            foreach (DataRow drServiceLog in drsDevidelogs)
                            {
                                serviceLogCount++;
                                string DeviceLogId = drServiceLog["DeviceLogId"].ToString();
                                // Looks up the same log row again by its DeviceLogId. Select
                                // returns references to rows of the table, so writing AttDirection
                                // here changes the table that the SMS loop reads later.
                                DataRow dr = dsDevicesSeriviceLogDetails.Select("DeviceLogId=" + DeviceLogId).FirstOrDefault();
                                if (dr != null)
                                {
                                    // Odd positions become "in" and even positions become "out",
                                    // in the order Select returns the rows. For three punches this
                                    // gives in, out, in.
                                    if (serviceLogCount % 2 == 0)
                                    {
                                        dr["AttDirection"] = "out";
                                    }
                                    else
                                    {
                                        dr["AttDirection"] = "in";
                                    }

                                }
                            }
                        }
                    }
                }
            }

            // Column order here must match the argument order of the Rows.Add call further down,
            // which fills DownloadDate, EmployeeCode, MessageText, Status, IsSuccess, LogDate and
            // SMSLogMobileNumber in that order.
            DataTable dtSMSLog = new DataTable();
            dtSMSLog.Columns.Add("DownloadDate", typeof(System.DateTime));
            dtSMSLog.Columns.Add("EmployeeCode", typeof(string));
            dtSMSLog.Columns.Add("MessageText", typeof(string));
            dtSMSLog.Columns.Add("Status", typeof(string));
            dtSMSLog.Columns.Add("IsSuccess", typeof(int));
            dtSMSLog.Columns.Add("LogDate", typeof(string));
            dtSMSLog.Columns.Add("SMSLogMobileNumber", typeof(string));

            // Maps each log column name to the same name, and is passed with the table to the bulk
            // insert.
            Hashtable hsMsgLogs = new Hashtable();
            hsMsgLogs.Add("DownloadDate", "DownloadDate");
            hsMsgLogs.Add("EmployeeCode", "EmployeeCode");
            hsMsgLogs.Add("MessageText", "MessageText");
            hsMsgLogs.Add("Status", "Status");
            hsMsgLogs.Add("IsSuccess", "IsSuccess");
            hsMsgLogs.Add("LogDate", "LogDate");
            hsMsgLogs.Add("SMSLogMobileNumber", "SMSLogMobileNumber");

            foreach (DataRow dr in dsEmployees.Rows)
            {
                // Matches logs to the employee by EmployeeCode across all devices, sorted by
                // LogDate ascending, so the messages go out in punch order.
                DataRow[] dr1 = dsDevicesSeriviceLogDetails.Select("EmployeeCode='" + dr["EmployeeCode"].ToString() + "'", "LogDate asc");

                if (dr1.Length > 0)
                {
                    foreach (DataRow dr1row in dr1)
                    {
                        // Only punches whose SMSFlag is blank or false get a message; punches
                        // already flagged are skipped.
                        if (dr1row["SMSFlag"].ToString() == "" || dr1row["SMSFlag"] == null || Convert.ToBoolean(dr1row["SMSFlag"]) == false)
                        {
                            // Returns three strings. Item1 is stored as the message text, Item2 as
                            // the status and Item3 as IsSuccess. The direction passed here is the
                            // AttDirection set above for alternating devices.
                            Tuple<string, string, string> messageLog = SendSMS("AllInOut", objSMSSettings, dr1row["DeviceLogId"].ToString(), dr["ContactNo"].ToString(),
                            dr["EmployeeId"].ToString(), dr["EmployeeCode"].ToString(), dr["EmployeeCodeInDevice"].ToString(),
                            dr["EmployeeName"].ToString(), dr1row["LogDate"].ToString(), dr1row["AttDirection"].ToString(), dr1row["DeviceSName"].ToString(), dr1row["LocationCode"].ToString(), objDataCollectorService.CloudAccountName);

                            // A send whose status comes back blank or whitespace is left out of
                            // the message log.
                            if (!string.IsNullOrWhiteSpace(messageLog.Item2))
                            {
                                dtSMSLog.Rows.Add(DateTime.Now, dr["EmployeeCode"].ToString(), messageLog.Item1, messageLog.Item2, messageLog.Item3, dr1row["LogDate"].ToString(), dr["ContactNo"].ToString());
                            }
                        }
                    }
                }
            }

            // Stores only the date as the account's last-run setting.
            settingsDAL.UpdateSettingsScaler("DataCollectorService", "SendSMSForAllInOutLastRun", DateTime.Now.ToString("yyyy-MM-dd"), objDataCollectorService.CloudAccountName);

            // The in-memory stamp keeps the time of day. Once this run ends, the next pass finds
            // the current time past this stamp and starts another run.
            objDataCollectorService.SendSMSForAllInOutLastRun = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            // Cleared here after a normal finish. If any step above throws inside the task, the
            // caller logs the error and clears the flag.
            objDataCollectorService.IsSendAllInOutSMSRunning = false;

            // The bulk insert is skipped when no message produced a status.
            if (dtSMSLog.Rows.Count > 0)
            {
                // A new SettingsDAL for the same context and admin user writes the collected
                // message rows.
                SettingsDAL lastSettingsDAL = new SettingsDAL(objTenantDbContext, objSystemUser);
                lastSettingsDAL.BulkInsertMessageLogs(dtSMSLog, hsMsgLogs, "", objDataCollectorService.CloudAccountName);
            }
        }

        /// <summary>
        /// This method is used to run data collector process manually or scheduledly
        /// </summary>
        public void RunDataCollectorService()
        {
            // Logged with an empty account name and category, because it marks the start of the
            // whole pass rather than one account.
            WriteLogFile("RunDataCollectorService Started", "", "");
            // Only one pass of this method at a time can check and set the running flags. The
            // tasks it starts carry on after the lock is released, so the lock does not cover the
            // work itself.
            lock (_lockObj)
            {
                foreach (DataCollectorService objDataCollectorService in objListDataCollectorService)
                {
                    WriteLogFile("DataCollectorService Started Running", objDataCollectorService.CloudAccountName, "");

                    // The tenant context is looked up for every account before the last-login
                    // check, so even accounts skipped below trigger a lookup.
                    SettingsDAL objSettingsDAL = new SettingsDAL();
                    TenantDbContext objTenantDbContext = objSettingsDAL.GetTenantDbContextByAccountName(objDataCollectorService.CloudAccountName);
                    SystemUser objSystemUser = new SystemUser() { IsAdmin = 1 };
                    objSettingsDAL = new SettingsDAL(objTenantDbContext, objSystemUser);

                    // Accounts with no login in the last month run none of the jobs below.
                    if (objDataCollectorService.LastLogin.AddMonths(1) >= DateTime.Now)
                    {
                        // Only the mail and notification jobs need the cloud mail subscription.
                        // Ticket handling, reminders, no-punch SMS, resigned-employee checks and
                        // comp-off lapse from further down run for every active account.
                        if (objDataCollectorService.ISubscribeForCloudMailService)
                        {
                            if (!objDataCollectorService.IsSendAllEmployeeMailRunning)
                            {
                                // Either sending to all employees or sending the report for
                                // absentees enables this job.
                                if (Convert.ToBoolean(objDataCollectorService.SendMailAll) || Convert.ToBoolean(objDataCollectorService.SendMailReportToAbsent))
                                {
                                    // Waits for the day's scheduled send time.
                                    if (DateTime.Now >= Convert.ToDateTime(objDataCollectorService.SendMailAllSchedule))
                                    {
                                        // Requires at least one day between the last-run date and
                                        // today's date, so the job starts at most once per
                                        // calendar day.
                                        if (CommonFunction.DateDiff_int(DateInterval.Day, Convert.ToDateTime(objDataCollectorService.SendMailAllLastRun).Date, DateTime.Now.Date) >= 1)
                                        {
                                            objDataCollectorService.IsSendAllEmployeeMailRunning = true;
                                            // The same one-week clamp as in the SMS job: a last
                                            // run 10 days ago is moved forward to today minus 7
                                            // days.
                                            if (Convert.ToDateTime(objDataCollectorService.SendMailAllLastRun).AddDays(7).Date < DateTime.Now.Date)
                                            {
                                                objDataCollectorService.SendMailAllLastRun = DateTime.Now.Date.AddDays(-7).ToString("yyyy-MM-dd");
                                            }
                                            // Not awaited, so the loop goes straight on to the
                                            // next job while this mail is being sent.
                                            Task.Factory.StartNew(() =>
                                            {
                                                SendAllEmployesMail(objDataCollectorService, objTenantDbContext, objSystemUser);
                                            });
                                        }
                                    }
                                }
                            }
                            // Customized report mail follows the same pattern: a running flag,
                            // either of two enable flags, a scheduled time, once per day and the
                            // one-week clamp.
                            if (!objDataCollectorService.IsSendCustomizeReportMailRunning)
                            {
                                if (Convert.ToBoolean(objDataCollectorService.IsSendCustomizeReportMail) || Convert.ToBoolean(objDataCollectorService.IsCustomizeReportMailManager))
                                {
                                    if (DateTime.Now >= Convert.ToDateTime(objDataCollectorService.CustomizeReportMailSchedule))
                                    {
                                        if (CommonFunction.DateDiff_int(DateInterval.Day, Convert.ToDateTime(objDataCollectorService.CustomizeReportMailLastRun).Date, DateTime.Now.Date) >= 1)
                                        {
                                            objDataCollectorService.IsSendCustomizeReportMailRunning = true;
                                            if (Convert.ToDateTime(objDataCollectorService.CustomizeReportMailLastRun).AddDays(7).Date < DateTime.Now.Date)
                                            {
                                                objDataCollectorService.CustomizeReportMailLastRun = DateTime.Now.Date.AddDays(-7).ToString("yyyy-MM-dd");
                                            }
                                            Task.Factory.StartNew(() =>
                                            {
                                                SendCustomizeReportMail(objDataCollectorService, objTenantDbContext, objSystemUser);
                                            });
                                        }
                                    }
                                }
                            }

                            // Late-coming and early-going mail. The log entry written before the
                            // flag is set records the flag values and stamps that allowed it to
                            // start.
                            if (!objDataCollectorService.IsSendLateComingEarlyGoingMailRunning)
                            {
                                if (Convert.ToBoolean(objDataCollectorService.SendMailLateEarly) || Convert.ToBoolean(objDataCollectorService.SendMailReportToLate))
                                {
                                    if (DateTime.Now >= Convert.ToDateTime(objDataCollectorService.SendMailLateEarlySchTime))
                                    {
                                        if (CommonFunction.DateDiff_int(DateInterval.Day, Convert.ToDateTime(objDataCollectorService.SendMailLateEarlyLastRun).Date, DateTime.Now.Date) >= 1)
                                        {
                                            WriteLogFile($"SendMailLateEarly Started and IsSendLateComingEarlyGoingMailRunning - {objDataCollectorService.IsSendLateComingEarlyGoingMailRunning} and " +
                                                $"SendMailLateEarly - {objDataCollectorService.SendMailLateEarly} and SendMailReportToLate - {objDataCollectorService.SendMailReportToLate} and " +
                                                $"SendMailLateEarlySchTime - {objDataCollectorService.SendMailLateEarlySchTime} and SendMailLateEarlyLastRun - {objDataCollectorService.SendMailLateEarlyLastRun}", objDataCollectorService.CloudAccountName, "SendLateComingEarlyGoingMail");
                                            objDataCollectorService.IsSendLateComingEarlyGoingMailRunning = true;

                                            if (Convert.ToDateTime(objDataCollectorService.SendMailLateEarlyLastRun).AddDays(7).Date < DateTime.Now.Date)
                                            {
                                                objDataCollectorService.SendMailLateEarlyLastRun = DateTime.Now.Date.AddDays(-7).ToString("yyyy-MM-dd");
                                            }
                                            Task.Factory.StartNew(() =>
                                            {
                                                SendMailLateComingEarlyGoing(objDataCollectorService, objTenantDbContext, objSystemUser);
                                            });
                                        }
                                    }
                                }
                            }
                            // Absentee mail follows the same gates as the late/early mail and also
                            // logs its inputs before starting.
                            if (!objDataCollectorService.IsSendAbsentNotificationRunningMailRunning)
                            {
                                if (Convert.ToBoolean(objDataCollectorService.SendMailAbsent) || Convert.ToBoolean(objDataCollectorService.SendMailReportToAbsent))
                                {
                                    if (DateTime.Now >= Convert.ToDateTime(objDataCollectorService.SendMailAbsentSchTime))
                                    {
                                        if (CommonFunction.DateDiff_int(DateInterval.Day, Convert.ToDateTime(objDataCollectorService.SendMailAbsentLastRun).Date, DateTime.Now.Date) >= 1)
                                        {
                                            WriteLogFile($"sSendAbsentNotification Started and IsSendAbsentNotificationRunningMailRunning - {objDataCollectorService.IsSendAbsentNotificationRunningMailRunning} and " +
                                                $"SendMailAbsent - {objDataCollectorService.SendMailAbsent} and SendMailReportToAbsent - {objDataCollectorService.SendMailReportToAbsent} and " +
                                                $"SendMailAbsentSchTime - {objDataCollectorService.SendMailAbsentSchTime} and SendMailAbsentLastRun - {objDataCollectorService.SendMailAbsentLastRun}", objDataCollectorService.CloudAccountName, "SendAbsentMail");
                                            objDataCollectorService.IsSendAbsentNotificationRunningMailRunning = true;

                                            if (Convert.ToDateTime(objDataCollectorService.SendMailAbsentLastRun).AddDays(7).Date < DateTime.Now.Date)
                                            {
                                                objDataCollectorService.SendMailAbsentLastRun = DateTime.Now.Date.AddDays(-7).ToString("yyyy-MM-dd");
                                            }
                                            Task.Factory.StartNew(() =>
                                            {
                                                SendMailToAbsentees(objDataCollectorService, objTenantDbContext, objSystemUser);
                                            });
                                        }
                                    }
                                }
                            }
                            // Offline device mail has no scheduled time, only the once-per-day
                            // check. Its last-run value is already a DateTime, so the clamp
                            // assigns a date directly instead of a string.
                            if (!objDataCollectorService.IsSendOfflineDeviceMailRunning)
                            {
                                if (Convert.ToBoolean(objDataCollectorService.IsSendOfflineDeviceMail))
                                {
                                    if (CommonFunction.DateDiff_int(DateInterval.Day, objDataCollectorService.SendOfflineDeviceMailLastRun.Date, DateTime.Now.Date) >= 1)
                                    {
                                        objDataCollectorService.IsSendOfflineDeviceMailRunning = true;

                                        if (Convert.ToDateTime(objDataCollectorService.SendOfflineDeviceMailLastRun).AddDays(7).Date < DateTime.Now.Date)
                                        {
                                            objDataCollectorService.SendOfflineDeviceMailLastRun = DateTime.Now.Date.AddDays(-7);
                                        }
                                        Task.Factory.StartNew(() =>
                                        {
                                            SendOfflineDeviceMail(objDataCollectorService, objTenantDbContext, objSystemUser);
                                        });
                                    }
                                }
                            }

                            // This weekly job runs only for two fixed account names, compared
                            // without regard to case.
                            if (new string[] { "fenvatix", "dratatro" }.Contains(objDataCollectorService.CloudAccountName, StringComparer.OrdinalIgnoreCase))
                            {
                                // Needs more than 6 days since the last weekly run. A last run 6
                                // days ago gives 6 and is skipped, while 7 days ago starts the
                                // job. There is no scheduled time and no one-week clamp here.
                                if (Convert.ToBoolean(objDataCollectorService.SendWeeklyMail) && !objDataCollectorService.IsSendWeeklyNotificationRunningMailRunning && CommonFunction.DateDiff(DateInterval.Day, objDataCollectorService.SendWeeklyMailLastRun, DateTime.Now) > 6)
                                {
                                    WriteLogFile($"SendWeeklyMail Started and IsSendWeeklyNotificationRunningMailRunning - {objDataCollectorService.IsSendWeeklyNotificationRunningMailRunning} and SendWeeklyMail - {objDataCollectorService.SendWeeklyMail} and SendWeeklyMailLastRun - {objDataCollectorService.SendWeeklyMailLastRun}", objDataCollectorService.CloudAccountName, "SendWeeklyMail");
                                    objDataCollectorService.IsSendWeeklyNotificationRunningMailRunning = true;
                                    Task.Factory.StartNew(() => { SendWeeklyMailToEmployees(objDataCollectorService, objTenantDbContext, objSystemUser); });
                                }
                            }

                            // Birthday, probation, wedding anniversary and work anniversary mails
                            // all use SendNotificationMailToEmployees with a different kind
                            // string. Each has its own enable flag, running flag and last-run
                            // stamp, and none of them checks a scheduled time.
                            if (Convert.ToBoolean(objDataCollectorService.SendBirthdayMail) && !objDataCollectorService.IsSendBirthdayNotificationRunningMailRunning)
                            {
                                if (CommonFunction.DateDiff_int(DateInterval.Day, Convert.ToDateTime(objDataCollectorService.SendBirthdayMailLastRun).Date, DateTime.Now.Date) >= 1)
                                {
                                    objDataCollectorService.IsSendBirthdayNotificationRunningMailRunning = true;
                                    Task.Factory.StartNew(() => { SendNotificationMailToEmployees(objDataCollectorService, "Birthday", objTenantDbContext, objSystemUser); });

                                }
                            }

                            // Probation mail uses the confirmation running flag together with the
                            // probation last-run stamp.
                            if (Convert.ToBoolean(objDataCollectorService.SendProbationMail) && !objDataCollectorService.IsSendConfirmationNotificationRunningMailRunning)
                            {
                                if (CommonFunction.DateDiff_int(DateInterval.Day, Convert.ToDateTime(objDataCollectorService.SendProbationMailLastRun).Date, DateTime.Now.Date) >= 1)
                                {
                                    objDataCollectorService.IsSendConfirmationNotificationRunningMailRunning = true;

                                    Task.Factory.StartNew(() =>
                                    {
                                        SendNotificationMailToEmployees(objDataCollectorService, "Probation", objTenantDbContext, objSystemUser);
                                    });
                                }
                            }

                            // Wedding anniversary mail uses the "WeddingAnniversary" kind and its
                            // own stamp.
                            if (Convert.ToBoolean(objDataCollectorService.SendWeddingAnniversaryMail) && !objDataCollectorService.IsSendWeddingAnniversaryMailRunning)
                            {
                                if (CommonFunction.DateDiff_int(DateInterval.Day, Convert.ToDateTime(objDataCollectorService.WeddingAnniversaryMailLastRun).Date, DateTime.Now.Date) >= 1)
                                {
                                    objDataCollectorService.IsSendWeddingAnniversaryMailRunning = true;
                                    Task.Factory.StartNew(() => { SendNotificationMailToEmployees(objDataCollectorService, "WeddingAnniversary", objTenantDbContext, objSystemUser); });
                                }
                            }

                            // Work anniversary mail uses the "Anniversary" kind.
                            if (Convert.ToBoolean(objDataCollectorService.SendAnnivarsaryMail) && !objDataCollectorService.IsSendWorkAnniversaryNotificationRunningMailRunning)
                            {
                                if (CommonFunction.DateDiff_int(DateInterval.Day, Convert.ToDateTime(objDataCollectorService.SendAnnivarsaryMailLastRun).Date, DateTime.Now.Date) >= 1)
                                {
                                    objDataCollectorService.IsSendWorkAnniversaryNotificationRunningMailRunning = true;
                                    Task.Factory.StartNew(() => { SendNotificationMailToEmployees(objDataCollectorService, "Anniversary", objTenantDbContext, objSystemUser); });
                                }
                            }

                            // Document expiration reminders run at most once per day when enabled,
                            // with no scheduled time.
                            if (!objDataCollectorService.IsSendDocumentExpirationMailRunning)
                            {
                                if (Convert.ToBoolean(objDataCollectorService.IsSendDocumentExpirationMail))
                                {
                                    if (CommonFunction.DateDiff_int(DateInterval.Day, Convert.ToDateTime(objDataCollectorService.DocumentExpirationMailLastRun).Date, DateTime.Now.Date) >= 1)
                                    {
                                        objDataCollectorService.IsSendDocumentExpirationMailRunning = true;
                                        Task.Factory.StartNew(() => { SendDocumentReminderExpirationMail(objDataCollectorService, objTenantDbContext, objSystemUser); });
                                    }
                                }
                            }
                            // Holiday mail uses its own method rather than the shared notification
                            // method.
                            if (Convert.ToBoolean(objDataCollectorService.SendHolidayMail) && !objDataCollectorService.IsSendHolidayNotificationRunningMailRunning)
                            {
                                if (CommonFunction.DateDiff_int(DateInterval.Day, Convert.ToDateTime(objDataCollectorService.SendHolidayMailLastRun).Date, DateTime.Now.Date) >= 1)
                                {
                                    objDataCollectorService.IsSendHolidayNotificationRunningMailRunning = true;
                                    Task.Factory.StartNew(() => { SendHolidayMailToEmployees(objDataCollectorService, objTenantDbContext, objSystemUser); });
                                }
                            }


                        }


                        // Ticket close and escalation has no enable flag and no subscription
                        // check. Any account with a recent login gets it once per day.
                        if (!objDataCollectorService.IsCloseAndEscalateTicketRunning)
                        {
                            if (CommonFunction.DateDiff_int(DateInterval.Day, Convert.ToDateTime(objDataCollectorService.CloseAndEscalateTicketLastRun).Date, DateTime.Now.Date) >= 1)
                            {
                                objDataCollectorService.IsCloseAndEscalateTicketRunning = true;
                                Task.Factory.StartNew(() => { CloseAndEscalateTicket(objDataCollectorService, objTenantDbContext, objSystemUser); });
                            }
                        }

                        // Performance appraisal reminders are gated by their enable flag and the
                        // once-per-day check.
                        if (!objDataCollectorService.IsSendPerformenceReminderRunning)
                        {
                            if (Convert.ToBoolean(objDataCollectorService.IsSendPerformenceReminderMail))
                            {
                                if (CommonFunction.DateDiff_int(DateInterval.Day, Convert.ToDateTime(objDataCollectorService.SendPerformenceReminderLastRun).Date, DateTime.Now.Date) >= 1)
                                {
                                    objDataCollectorService.IsSendPerformenceReminderRunning = true;
                                    Task.Factory.StartNew(() => { SendReminderForPerformceApprasail(objDataCollectorService, objTenantDbContext, objSystemUser); });
                                }
                            }
                        }
                        // Reporting-manager reminders follow the same enable-flag and once-per-day
                        // pattern.
                        if (!objDataCollectorService.IsReportingManagerReminderRunning)
                        {
                            if (Convert.ToBoolean(objDataCollectorService.IsSendReminderForReportingManager))
                            {
                                if (CommonFunction.DateDiff_int(DateInterval.Day, Convert.ToDateTime(objDataCollectorService.SendReportingManagerReminderLastRun).Date, DateTime.Now.Date) >= 1)
                                {
                                    objDataCollectorService.IsReportingManagerReminderRunning = true;
                                    Task.Factory.StartNew(() => { SendReminderForReportingManager(objDataCollectorService, objTenantDbContext, objSystemUser); });
                                }
                            }
                        }

                        // The no-punch SMS job uses the full pattern: a running flag, an enable
                        // flag, a scheduled time, once per day and the one-week clamp.
                        if (!objDataCollectorService.IsSendSMSIsNoPunchesRunning)
                        {
                            if (Convert.ToBoolean(objDataCollectorService.SendSMSIsNoPunches))
                            {
                                if (DateTime.Now >= Convert.ToDateTime(objDataCollectorService.SendSMSNoPunchScheduledTime))
                                {
                                    if (CommonFunction.DateDiff_int(DateInterval.Day, Convert.ToDateTime(objDataCollectorService.SendSMSForNoPunchLastRun).Date, DateTime.Now.Date) >= 1)
                                    {
                                        objDataCollectorService.IsSendSMSIsNoPunchesRunning = true;

                                        if (Convert.ToDateTime(objDataCollectorService.SendSMSForNoPunchLastRun).AddDays(7).Date < DateTime.Now.Date)
                                        {
                                            objDataCollectorService.SendSMSForNoPunchLastRun = DateTime.Now.Date.AddDays(-7).ToString("yyyy-MM-dd");
                                        }
                                        Task.Factory.StartNew(() =>
                                        {
                                            SendSMSforNOPunches(objDataCollectorService, objTenantDbContext, objSystemUser);
                                        });

                                    }

                                }
                            }
                        }

                        // The enable flag is tested before the running flag, which gives the same
                        // result as the other jobs' order.
                        if (Convert.ToBoolean(objDataCollectorService.IsResignEmpNotPFor))
                        {
                            if (!objDataCollectorService.IsResignEmpNotPForRunning)
                            {
                                if (CommonFunction.DateDiff_int(DateInterval.Day, Convert.ToDateTime(objDataCollectorService.ResignEmpNotPForLastRun).Date, DateTime.Now.Date) >= 1)
                                {
                                    objDataCollectorService.IsResignEmpNotPForRunning = true;
                                    Task.Factory.StartNew(() =>
                                    {
                                        ResignedEmployeeNotPresentForNDays(objDataCollectorService, objTenantDbContext, objSystemUser);
                                    });
                                }
                            }
                        }

                        // Uses DateDiff on the date parts of the last comp-off lapse update and
                        // today. The stamp is read but not changed in this method.
                        if (!objDataCollectorService.IsExecuteLapseCompoffRunning)
                        {
                            if (CommonFunction.DateDiff(DateInterval.Day, objDataCollectorService.LastCompOffLapseUpdatedOn.Date, DateTime.Now.Date) >= 1)
                            {
                                objDataCollectorService.IsExecuteLapseCompoffRunning = true;
                                Task.Factory.StartNew(() =>
                                {
                                    // Set again inside the task so the flag holds for the whole
                                    // lapse run.
                                    objDataCollectorService.IsExecuteLapseCompoffRunning = true;
                                    // Runs the comp-off lapse procedure for the account's tenant
                                    // context with the admin user.
                                    LeaveEmployeeCompOffDAL objLeaveEmployeeCompOffDAL = new LeaveEmployeeCompOffDAL(objTenantDbContext, objSystemUser);
                                    objLeaveEmployeeCompOffDAL.ExecuteLapseCompOffProcedure();
                                    objDataCollectorService.IsExecuteLapseCompoffRunning = false;
                                }).ContinueWith(t =>
                                {
                                    // Runs when the task ends, whether or not the lapse procedure
                                    // threw, so the running flag stays set while it executes.
                                    objDataCollectorService.IsExecuteLapseCompoffRunning = false;
                                });
                            }
                        }
                    }
                }
            }
        }

    }
}
