/*
 * Reads and writes the per-account settings that a background collector works from: the
 * data-collection schedule, the SMS gateway settings and the device dashboard data.
 * SetAllDataCollectorServieInList is the fan-out point. It lists the online user databases on the
 * shared server, builds a tenant-scoped SettingsDAL for each account, and fills the shared
 * objListDataCollectorService field with the schedule of every active account.
 * SaveDataCollectorServiceDetails and ChangeLastRunField write back to the DataCollectorService
 * table. The save fills in default last-run values first and makes sure a row exists, so that the
 * later UPDATE has something to change. The SMS and device methods are single reads that pass
 * their SQL to the eTime_* helpers inherited from DatabaseGlobal.
 */
using eTimeMate;
using eTimeMate_Library.ClassObj;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.IO;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class SettingsDAL : DatabaseGlobal
    {

        #region "DataCollector Service"

        /// <summary>
        /// Rebuilds objListDataCollectorService from nothing on each call, so callers must read the
        /// field only after this returns. Each candidate account is kept only if it has a
        /// BiometricInfo folder under the app root and someone logged in within the last month.
        /// </summary>
        public void SetAllDataCollectorServieInList()
        {
            // Holds the list of database names read from the master connection. The loop below
            // reads its rows after the connection work is done.
            DataTable dt = new DataTable();

            // The list is replaced rather than cleared, so a caller still holding the old list
            // keeps its old contents.
            objListDataCollectorService = new List<DataCollectorService>();

            try
            {
                // Opens the shared multi-domain connection and not a tenant one, because only that
                // server can list every account database.
                using (SqlConnection con = new SqlConnection(MultiDomainConnectionString))
                {
                    con.Open();
                    // In SQL Server, database_id 1 to 4 are the system databases, state 0 means
                    // ONLINE and user_access 0 means MULTI_USER. The default query therefore
                    // returns every online, multi-user user database.
                    string sql = "select name from sys.Databases  where database_id>=5 and state=0 and user_access=0";
                    // The query is narrowed on particular machine names. On this name it is
                    // limited to one named database, so only that account is processed.
                    if (MachineName.ToUpper() == "DEVBOX-7Q2K")
                    {
                        sql = "select name from sys.Databases  where database_id>=5 and state=0 and user_access=0 and name='Fenvatix'";
                    }
                    else if (MachineName.ToUpper() == "PROGRAMMER")
                    {
                        // On this machine name only the database with id exactly 5 is returned,
                        // which is the first user database created on the server.
                        sql = "select name from sys.Databases  where database_id=5 and state=0 and user_access=0";
                    }

                    // Loads the whole list of names before the loop, so the loop runs over a fixed
                    // snapshot even if databases come online or go offline meanwhile.
                    using (SqlDataAdapter da = new SqlDataAdapter(sql, con))
                    {
                        da.Fill(dt);
                    }
                    // Each database name is treated as an account name. A failure for one account
                    // is caught inside the loop, so it only drops that account and the rest are
                    // still processed.
                    foreach (DataRow item in dt.Rows)
                    {
                        // Declared outside the try so that the catch block can still tag the log
                        // entry with the account that failed. It stays empty if reading the name
                        // itself throws.
                        string DomainName = "";
                        try
                        {
                            // Lower-cased so that the folder path, the domaindetails lookup and
                            // CloudAccountName all use the same casing.
                            DomainName = item["name"].ToString().ToLower();
                            // Builds a separate SettingsDAL bound to this account's own database.
                            // The calls below that use _objSettingsDAL read tenant tables.
                            // GetLastLoginByDomainName is called on this instance instead, because
                            // it reads from the shared server.
                            SettingsDAL _objSettingsDAL = new SettingsDAL(GetTenantDbContextByAccountName(DomainName), new SystemUser { IsAdmin = 1 });
                            // Only accounts with a BiometricInfo folder under the root app folder
                            // are treated as using data collection. Accounts without the folder
                            // are skipped silently, with no log entry.
                            if (Directory.Exists(_objSettingsDAL.GetRootAllAccountAppFolder() + "\\" + DomainName + "\\BiometricInfo"))
                            {
                                // Falls back to a fixed date far in the past when domaindetails
                                // has no row or a NULL login, so such accounts always fail the
                                // recency test below.
                                DateTime Dtime = GetLastLoginByDomainName(DomainName);
                                // Skips accounts idle for more than a month. For example, a last
                                // login 40 days ago plus one month is still about 10 days before
                                // now, so the account is skipped. A login 20 days ago plus one
                                // month lies about 10 days in the future, so the account is kept.
                                if (Dtime.AddMonths(1) < DateTime.Now)
                                {
                                    continue;
                                }
                                // Reads the account's schedule from its own database.
                                // CloudAccountName and LastLogin are then stamped on the result so
                                // that later work on the list knows which tenant each entry
                                // belongs to.
                                DataCollectorService objDataCollectorService = _objSettingsDAL.GetDataCollectorServiceDetails(DomainName);
                                objDataCollectorService.CloudAccountName = DomainName;
                                // The mail-subscription flag comes from a separate tenant query
                                // and is copied onto the same object. Each list entry therefore
                                // carries everything the collector needs for that account.
                                bool ISubscribeForCloudMailService = _objSettingsDAL.GetISubscribeForCloudMailService(DomainName);
                                objDataCollectorService.LastLogin = Dtime;
                                objDataCollectorService.ISubscribeForCloudMailService = ISubscribeForCloudMailService;

                                // Only accounts that pass every check reach the list. An exception
                                // anywhere above skips this line for that account.
                                objListDataCollectorService.Add(objDataCollectorService);
                            }

                        }

                        catch (Exception ex)
                        {
                            // Writes the message and stack trace to the log, keyed by account
                            // name, and then goes on to the next database name.
                            WriteLogFile("Error Occured-->" + ex.Message + Environment.NewLine + ex.StackTrace, DomainName);
                        }
                    }

                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Reads the expiry date from the MasterSettings table of the named account. The conversion
        /// and the handling of a missing row are left to eTime_ExecuteScalarDateTime.
        /// </summary>
        public DateTime GetCloudAccountExpiredOn(string AccountName)
        {
            string Sql = "select CloudAccountExpiredOn from MasterSettings";
            return eTime_ExecuteScalarDateTime(Sql, AccountName);
        }
        /// <summary>
        /// Looks up an account's last login in the shared domaindetails table, not in the tenant
        /// database. When nothing is stored, it returns a fixed sentinel date far in the past.
        /// </summary>
        public DateTime GetLastLoginByDomainName(string AccountName)
        {
            string ConString = DatabaseGlobal.MultiDomainConnectionString;
            // The sentinel is set before the query, so that the value returned is defined on every
            // path that returns normally.
            DateTime dtime = Convert.ToDateTime("1900-01-01");
            using (SqlConnection _ConnectionMulti = new SqlConnection(ConString))
            {
                _ConnectionMulti.Open();
                using (SqlCommand cmd = new SqlCommand("Select  LastLogin from domaindetails  where DomainName=@DomainName", _ConnectionMulti))
                {
                    // A null account name is sent as DBNull. The equality test then matches no
                    // row, and the sentinel date is returned.
                    cmd.Parameters.AddWithValue("@DomainName", (object)AccountName ?? DBNull.Value);
                    object obj = cmd.ExecuteScalar();
                    // ExecuteScalar returns null when no row matches and DBNull when the column is
                    // NULL. Both cases fall through to the sentinel.
                    if (obj != null && obj != DBNull.Value)
                    {
                        dtime = Convert.ToDateTime(obj);
                    }
                    else
                    {
                        dtime = Convert.ToDateTime("1900-01-01");
                    }
                }
                // Close is explicit here, but the using block would also close the connection if
                // Open or the query threw.
                _ConnectionMulti.Close();
            }
            return dtime;
        }
        /// <summary>
        /// Reads the stored FTP password. SaveDataCollectorServiceDetails keeps the stored value
        /// when it is given a blank password, so this can return a password that was saved earlier.
        /// </summary>
        public string GetFTPPassword()
        {
            string sql = "select FTPPassword from DataCollectorService";
            return eTime_ExecuteScalarStr(sql, "");
        }

        /// <summary>
        /// Saves the whole collector schedule into the DataCollectorService table as one UPDATE.
        /// The method first gives unset last-run fields fixed default dates, so the date literals
        /// built below are never empty. It inserts a row if the table is empty. It then picks one
        /// of two statements depending on whether a new FTP password was supplied.
        /// </summary>
        public void SaveDataCollectorServiceDetails(DataCollectorService objDataCollectorService)
        {
            // The string last-run fields are placed in the SQL between # markers. An empty value
            // would leave "##" in the statement, so each is given a default date here. These first
            // seven fields get one fixed default, and the ones below get an earlier one.
            if (String.IsNullOrEmpty(objDataCollectorService.DeviceLogsLastRun))
                objDataCollectorService.DeviceLogsLastRun = "2017-02-10";
            if (String.IsNullOrEmpty(objDataCollectorService.SendSMSForFirstInLastRun))
                objDataCollectorService.SendSMSForFirstInLastRun = "2017-02-10";
            if (String.IsNullOrEmpty(objDataCollectorService.SendSMSForLastOutLastRun))
                objDataCollectorService.SendSMSForLastOutLastRun = "2017-02-10";
            if (String.IsNullOrEmpty(objDataCollectorService.SendSMSForNoPunchLastRun))
                objDataCollectorService.SendSMSForNoPunchLastRun = "2017-02-10";
            if (String.IsNullOrEmpty(objDataCollectorService.SendSMSForAllInOutLastRun))
                objDataCollectorService.SendSMSForAllInOutLastRun = "2017-02-10";
            if (String.IsNullOrEmpty(objDataCollectorService.SendMailLateEarlyLastRun))
                objDataCollectorService.SendMailLateEarlyLastRun = "2017-02-10";
            if (String.IsNullOrEmpty(objDataCollectorService.SendMailAbsentLastRun))
                objDataCollectorService.SendMailAbsentLastRun = "2017-02-10";
            // From here on, the SMS late and early markers, the reset command marker and the mail
            // markers all default to the same early sentinel date that GetLastLoginByDomainName
            // uses.
            if (String.IsNullOrEmpty(objDataCollectorService.SendSMSLateLastRun))
                objDataCollectorService.SendSMSLateLastRun = "1900-01-01";
            if (String.IsNullOrEmpty(objDataCollectorService.SendSMSEarlyLastRun))
                objDataCollectorService.SendSMSEarlyLastRun = "1900-01-01";
            if (String.IsNullOrEmpty(objDataCollectorService.ResetCommandLastRun))
                objDataCollectorService.ResetCommandLastRun = "1900-01-01";
            if (String.IsNullOrEmpty(objDataCollectorService.EmployeeSyncScheduleAt))
                objDataCollectorService.EmployeeSyncScheduleAt = "00:00";
            // The DateTime fields have no empty state, so DateTime.MinValue stands for unset. It
            // is replaced before ToString("yyyy-MM-dd") formats it into the statement.
            if (objDataCollectorService.EmployeeSyncLastRun == DateTime.MinValue)
                objDataCollectorService.EmployeeSyncLastRun = Convert.ToDateTime("1900-01-01");

            if (objDataCollectorService.ImportParallelLogLastRun == DateTime.MinValue)
                objDataCollectorService.ImportParallelLogLastRun = Convert.ToDateTime("1900-01-01");

            // These string fields use IsNullOrWhiteSpace instead of IsNullOrEmpty, so a value made
            // only of spaces is also given the default.
            if (String.IsNullOrWhiteSpace(objDataCollectorService.SendBirthdayMailLastRun))
                objDataCollectorService.SendBirthdayMailLastRun = "1900-01-01";

            if (String.IsNullOrWhiteSpace(objDataCollectorService.SendAnnivarsaryMailLastRun))
                objDataCollectorService.SendAnnivarsaryMailLastRun = "1900-01-01";

            if (String.IsNullOrWhiteSpace(objDataCollectorService.SendProbationMailLastRun))
                objDataCollectorService.SendProbationMailLastRun = "1900-01-01";
            if (String.IsNullOrWhiteSpace(objDataCollectorService.WeddingAnniversaryMailLastRun))
                objDataCollectorService.WeddingAnniversaryMailLastRun = "1900-01-01";
            if (String.IsNullOrWhiteSpace(objDataCollectorService.SendReportingManagerReminderLastRun))
                objDataCollectorService.SendReportingManagerReminderLastRun = "1900-01-01";

            // For the same reason as EmployeeSyncLastRun, these DateTime last-run fields are moved
            // off MinValue before they are formatted into the statement.
            if (objDataCollectorService.DocumentExpirationMailLastRun == DateTime.MinValue)
                objDataCollectorService.DocumentExpirationMailLastRun = Convert.ToDateTime("1900-01-01");

            if (objDataCollectorService.SendOfflineDeviceMailLastRun == DateTime.MinValue)
                objDataCollectorService.SendOfflineDeviceMailLastRun = Convert.ToDateTime("1900-01-01");

            if (objDataCollectorService.SendHolidayMailLastRun == DateTime.MinValue)
                objDataCollectorService.SendHolidayMailLastRun = Convert.ToDateTime("1900-01-01");

            if (String.IsNullOrWhiteSpace(objDataCollectorService.SendWeeklyMailLastRun))
                objDataCollectorService.SendWeeklyMailLastRun = "1900-01-01";
            // Makes sure the table has at least one row. Without one, the UPDATE below would
            // change nothing and the settings would be lost without any error.
            string sql = "select count(*) from DataCollectorService";
            if (eTime_ExecuteScalarInt(sql, "") == 0)
            {
                // The seed row sets only IsExportLogs. Every other column takes its table default
                // until the UPDATE below fills it in.
                sql = "insert into DataCollectorService(IsExportLogs) values( 0)";
                eTime_ExecuteNonQuery(sql, "");
            }
            // A blank FTPPassword means "keep what is stored". This branch's statement leaves out
            // the FTPPassword column entirely, while the other branch writes the new value.
            if (String.IsNullOrWhiteSpace(objDataCollectorService.FTPPassword))
            {
                // Builds the statement from three kinds of values. Numeric and flag fields are put
                // into the text directly. Last-run dates are wrapped in # markers. Free-text
                // fields become @ parameters. The UPDATE has no WHERE clause, so it writes every
                // row in the table.
                sql = "Update DataCollectorService set IsExportLogs=" + objDataCollectorService.IsExportLogs +
                                          ",IsCollectDeviceLogs=" + objDataCollectorService.IsCollectDeviceLogs +
                                          ",IsFTPUpload=" + objDataCollectorService.IsFTPUpload +
                                          ",IsProxyEnable=" + objDataCollectorService.IsProxyEnable +
                                          ",IsPrefix=" + objDataCollectorService.IsPrefix +
                                          ",DataCollectionDaysInterval=" + objDataCollectorService.DataCollectionDaysInterval +
                                          ",IsClearAfterDownload=" + objDataCollectorService.IsClearAfterDownload +
                                          ",CreateFileLastDownload=" + objDataCollectorService.CreateFileLastDownload +
                                          ",IsDownloadOnCloud=" + objDataCollectorService.IsDownloadOnCloud +
                                          ",IsCaptureLogs=" + objDataCollectorService.IsCaptureLogs +
                                          ",DeviceLogsScheduledTime=@DeviceLogsScheduledTime" +
                                          ",DeviceLogsLastRun=@DeviceLogsLastRun" +
                                          ",DeviceLogsInterval=@DeviceLogsInterval" +
                                          ",ExportDevicelogsPath=@ExportDevicelogsPath" +
                                          ",FTPDeviceLogsPath=@FTPDeviceLogsPath" +
                                          ",FTPAttendanceLogsPath=@FTPAttendanceLogsPath" +
                                          ",FTPProxyServer=@FTPProxyServer" +
                                          ",FTPProxyPort=@FTPProxyPort" +
                                          ",FTPUserName=@FTPUserName" +
                                          ",FileNameFormat=@FileNameFormat" +
                                          ",PrefixText=@PrefixText" +
                                          ",FileExtension=@FileExtension" +
                                          ",FieldSeparator=@FieldSeparator" +
                                          ",CheckedDeviceIds=@CheckedDeviceIds" +

                                          ",CheckMisedLogsDays=@CheckMisedLogsDays" +

                                          ",SendSMSIsFirstIn=" + objDataCollectorService.SendSMSIsFirstIn +
                                          ",SendSMSIsLastOut=" + objDataCollectorService.SendSMSIsLastOut +
                                          ",SendSMSIsNoPunches=" + objDataCollectorService.SendSMSIsNoPunches +
                                          ",SendSMSAllInOut=" + objDataCollectorService.SendSMSAllInOut +
                                          ",SendSMSIsLateBy=" + objDataCollectorService.SendSMSIsLateBy +
                                          ",SendSMSIsEarlyBy=" + objDataCollectorService.SendSMSIsEarlyBy +
                                          ",SendSMSInterval=" + objDataCollectorService.SendSMSInterval +

                                          ",SendSMSFirstInScheduledTime=@SendSMSFirstInScheduledTime" +
                                          ",SendSMSLateByScheduledTime=@SendSMSLateByScheduledTime" +
                                          ",SendSMSEarlyByScheduledTime=@SendSMSEarlyByScheduledTime" +
                                          ",SendSMSLastOutScheduledTime=@SendSMSLastOutScheduledTime" +
                                          ",SendSMSNoPunchScheduledTime=@SendSMSNoPunchScheduledTime" +


                                          ",SendSMSForFirstInLastRun=#" + objDataCollectorService.SendSMSForFirstInLastRun + "#" +
                                          ",SendSMSForLastOutLastRun=#" + objDataCollectorService.SendSMSForLastOutLastRun + "#" +
                                          ",SendSMSForNoPunchLastRun=#" + objDataCollectorService.SendSMSForNoPunchLastRun + "#" +
                                          ",SendSMSForAllInOutLastRun=#" + objDataCollectorService.SendSMSForAllInOutLastRun + "#" +
                                          ",SendSMSLateLastRun=#" + objDataCollectorService.SendSMSLateLastRun + "#" +
                                          ",SendSMSEarlyLastRun=#" + objDataCollectorService.SendSMSEarlyLastRun + "#" +

                                          ",SendMailLateEarly=" + objDataCollectorService.SendMailLateEarly +
                                          ",SendMailAbsent=" + objDataCollectorService.SendMailAbsent +
                                          ",SendMailReportToLate=" + objDataCollectorService.SendMailReportToLate +
                                          ",SendMailReportToAbsent=" + objDataCollectorService.SendMailReportToAbsent +
                                          ",SendMailAll=" + objDataCollectorService.SendMailAll +
                                          ",SendMailAllSchedule=@SendMailAllSchedule" +
                                          ",SendMailAllLastRun=#" + objDataCollectorService.SendMailAllLastRun + "#" +
                                          ",IsSendCustomizeReportMail=" + objDataCollectorService.IsSendCustomizeReportMail +
                                          ",CustomizeReportMailSchedule=@CustomizeReportMailSchedule" +
                                          ",CustomizeReportMailLastRun=#" + objDataCollectorService.CustomizeReportMailLastRun + "#" +
                                          ",IsCustomizeReportMailManager=" + objDataCollectorService.IsCustomizeReportMailManager +
                                          ",CustomizeAttendanceReportId=" + objDataCollectorService.CustomizeAttendanceReportId +
                                          ",IsResetCommand=" + objDataCollectorService.IsResetCommand +
                                          ",ResetCommandScheduleTime=@ResetCommandScheduleTime" +
                                          ",ResetCommandLastRun=#" + objDataCollectorService.ResetCommandLastRun + "#" +
                                          ",SendMailLateEarlySchTime=@SendMailLateEarlySchTime" +
                                          ",SendMailAbsentSchTime=@SendMailAbsentSchTime" +
                                          ",SendMailLateEarlyLastRun=#" + objDataCollectorService.SendMailLateEarlyLastRun + "#" +
                                          ",SendMailAbsentLastRun=#" + objDataCollectorService.SendMailAbsentLastRun + "#" +

                                          ",SendAttendanceLogs=" + objDataCollectorService.SendAttendanceLogs +
                                          ",SendAttLogLastRun=#" + objDataCollectorService.SendAttLogLastRun + "#" +
                                          ",SendAttLogSchedule=@SendAttLogSchedule" +

                                          ",AttFieldSeparator=@AttFieldSeparator" +
                                          ",AttFileNameFormat=@AttFileNameFormat" +
                                          ",AttPrefixText=@AttPrefixText" +
                                          ",AttFileExtension=@AttFileExtension" +
                                          ",ExportAttlogsPath=@ExportAttlogsPath" +
                                          ",StartFromLastRunForAttLogs=@StartFromLastRunForAttLogs" +
                                          ",IsIncludeLastRunAutoMailer=" + objDataCollectorService.IsIncludeLastRunAutoMailer +
                                          ",IsIncludeCurrentDayInMailer=" + objDataCollectorService.IsIncludeCurrentDayInMailer +
                                          ",BackDaysRecalculation=" + objDataCollectorService.BackDaysRecalculation +

                                          ",AttIsPrefix=@AttIsPrefix" +

                                          ",IsEmployeeSync=" + objDataCollectorService.IsEmployeeSync +
                                          ",EmployeeSyncScheduleAt=@EmployeeSyncScheduleAt" +
                                          ",EmployeeSyncLastRun=#" + objDataCollectorService.EmployeeSyncLastRun.ToString("yyyy-MM-dd") + "#" +
                                          ",IsImportParallelLog=" + objDataCollectorService.IsImportParallelLog +
                                          ",ImportParallelLogInterval=" + objDataCollectorService.ImportParallelLogInterval +
                                          ",ImportParallelBackDays=" + objDataCollectorService.ImportParallelBackDays +

                                          ",SendOfflineDeviceMailLastRun=#" + objDataCollectorService.SendOfflineDeviceMailLastRun.ToString("yyyy-MM-dd") + "#" +
                                          ",IsSendOfflineDeviceMail=" + objDataCollectorService.IsSendOfflineDeviceMail +
                                          ",IsSetDirection=" + objDataCollectorService.IsSetDirection +
                                          ",IsMakeSinglefile=" + objDataCollectorService.IsMakeSinglefile +

                                          ",SendBirthdayMail=" + objDataCollectorService.SendBirthdayMail +
                                          ",SendBirthdayMailLastRun=#" + objDataCollectorService.SendBirthdayMailLastRun + "#" +
                                          ",BirthdayMailBCCclassification=@BirthdayMailBCCclassification" +
                                          ",SendAnnivarsaryMail=" + objDataCollectorService.SendAnnivarsaryMail +
                                          ",SendAnnivarsaryMailLastRun=#" + objDataCollectorService.SendAnnivarsaryMailLastRun + "#" +
                                          ",AnnivarsaryMailBCCclassification=@AnnivarsaryMailBCCclassification" +
                                          ",SendHolidayMail=" + objDataCollectorService.SendHolidayMail +
                                          ",SendHolidayMailLastRun=#" + objDataCollectorService.SendHolidayMailLastRun.ToString("yyyy-MM-dd") + "#" +

                                          ",SendWeeklyMail=" + objDataCollectorService.SendWeeklyMail +
                                          ",SendWeeklyMailLastRun=#" + objDataCollectorService.SendWeeklyMailLastRun + "#" +

                                          ",SendWeddingAnniversaryMail=" + objDataCollectorService.SendWeddingAnniversaryMail +
                                          ",WeddingAnniversaryMailLastRun=#" + objDataCollectorService.WeddingAnniversaryMailLastRun + "#" +
                                          ",WeddingAnniversaryMailBCC=@WeddingAnniversaryMailBCC" +
                                          ",SendProbationMail=" + objDataCollectorService.SendProbationMail +
                                          ",SendProbationMailLastRun=#" + objDataCollectorService.SendProbationMailLastRun + "#" +
                                          ",IsSendReminderForReportingManager=" + objDataCollectorService.IsSendReminderForReportingManager +
                                          ",IsSendDocumentExpirationMail=" + objDataCollectorService.IsSendDocumentExpirationMail +
                                          ",DocumentExpirationMailLastRun=#" + objDataCollectorService.DocumentExpirationMailLastRun.ToString("yyyy-MM-dd") + "#" +
                                          ",SendReportingManagerReminderLastRun=#" + objDataCollectorService.SendReportingManagerReminderLastRun + "#" +
                                          ",ProbationMailBCCclassification=@ProbationMailBCCclassification" +
                                          ",ImportParallelLogLastRun=#" + objDataCollectorService.ImportParallelLogLastRun.ToString("yyyy-MM-dd") + "#" +
                          ",IsSFTPUpload=" + objDataCollectorService.IsSFTPUpload +
                            ",SSHHostName=@SSHHostName" +
                            ",SSHPort=" + objDataCollectorService.SSHPort + "";

                // Before execution, the SQL text goes through FilterCommand. Every @ name in the
                // statement needs a matching pair here, and null strings are sent as empty
                // strings. StartFromLastRunForAttLogs and AttIsPrefix are passed as they are,
                // without that null fallback.
                eTime_ExecuteNonQuery_Parameterize(FilterCommand(sql), "",
                    ("@DeviceLogsScheduledTime", objDataCollectorService.DeviceLogsScheduledTime ?? ""), ("@DeviceLogsLastRun", objDataCollectorService.DeviceLogsLastRun ?? ""), ("@DeviceLogsInterval", objDataCollectorService.DeviceLogsInterval ?? ""),
                    ("@ExportDevicelogsPath", objDataCollectorService.ExportDevicelogsPath ?? ""), ("@FTPDeviceLogsPath", objDataCollectorService.FTPDeviceLogsPath ?? ""), ("@FTPAttendanceLogsPath", objDataCollectorService.FTPAttendanceLogsPath ?? ""),
                    ("@FTPProxyServer", objDataCollectorService.FTPProxyServer ?? ""), ("@FTPProxyPort", objDataCollectorService.FTPProxyPort ?? ""), ("@FTPUserName", objDataCollectorService.FTPUserName ?? ""),
                    ("@FileNameFormat", objDataCollectorService.FileNameFormat ?? ""), ("@PrefixText", objDataCollectorService.PrefixText ?? ""), ("@FileExtension", objDataCollectorService.FileExtension ?? ""),
                    ("@FieldSeparator", objDataCollectorService.FieldSeparator ?? ""), ("@CheckedDeviceIds", objDataCollectorService.CheckedDeviceIds ?? ""), ("@CheckMisedLogsDays", objDataCollectorService.CheckMisedLogsDays ?? ""),
                    ("@SendSMSFirstInScheduledTime", objDataCollectorService.SendSMSFirstInScheduledTime ?? ""), ("@SendSMSLateByScheduledTime", objDataCollectorService.SendSMSLateByScheduledTime ?? ""), ("@SendSMSEarlyByScheduledTime", objDataCollectorService.SendSMSEarlyByScheduledTime ?? ""),
                    ("@SendSMSLastOutScheduledTime", objDataCollectorService.SendSMSLastOutScheduledTime ?? ""), ("@SendSMSNoPunchScheduledTime", objDataCollectorService.SendSMSNoPunchScheduledTime ?? ""), ("@SendMailAllSchedule", objDataCollectorService.SendMailAllSchedule ?? ""),
                    ("@CustomizeReportMailSchedule", objDataCollectorService.CustomizeReportMailSchedule ?? ""), ("@ResetCommandScheduleTime", objDataCollectorService.ResetCommandScheduleTime ?? ""), ("@SendMailLateEarlySchTime", objDataCollectorService.SendMailLateEarlySchTime ?? ""),
                    ("@SendMailAbsentSchTime", objDataCollectorService.SendMailAbsentSchTime ?? ""), ("@SendAttLogSchedule", objDataCollectorService.SendAttLogSchedule ?? ""), ("@AttFieldSeparator", objDataCollectorService.AttFieldSeparator ?? ""),
                    ("@AttFileNameFormat", objDataCollectorService.AttFileNameFormat ?? ""), ("@AttPrefixText", objDataCollectorService.AttPrefixText ?? ""), ("@AttFileExtension", objDataCollectorService.AttFileExtension ?? ""),
                    ("@ExportAttlogsPath", objDataCollectorService.ExportAttlogsPath ?? ""), ("@StartFromLastRunForAttLogs", objDataCollectorService.StartFromLastRunForAttLogs), ("@AttIsPrefix", objDataCollectorService.AttIsPrefix),
                    ("@EmployeeSyncScheduleAt", objDataCollectorService.EmployeeSyncScheduleAt ?? ""), ("@BirthdayMailBCCclassification", objDataCollectorService.BirthdayMailBCCclassification ?? ""), ("@AnnivarsaryMailBCCclassification", objDataCollectorService.AnnivarsaryMailBCCclassification ?? ""),
                    ("@WeddingAnniversaryMailBCC", objDataCollectorService.WeddingAnniversaryMailBCC ?? ""), ("@ProbationMailBCCclassification", objDataCollectorService.ProbationMailBCCclassification ?? ""), ("@SSHHostName", objDataCollectorService.SSHHostName ?? ""));
            }
            else
            {
                // Same statement as the other branch, plus FTPPassword=@FTPPassword. Here
                // SendBirthdayMailLastRun and SendAnnivarsaryMailLastRun are sent as parameters
                // rather than as # literals. ImportParallelLogLastRun is not set, so its stored
                // value stays unchanged on this path.
                sql = "Update DataCollectorService set IsExportLogs=" + objDataCollectorService.IsExportLogs +
                                          ",IsCollectDeviceLogs=" + objDataCollectorService.IsCollectDeviceLogs +
                                          ",IsFTPUpload=" + objDataCollectorService.IsFTPUpload +
                                          ",IsProxyEnable=" + objDataCollectorService.IsProxyEnable +
                                          ",IsPrefix=" + objDataCollectorService.IsPrefix +

                                          ",DataCollectionDaysInterval=" + objDataCollectorService.DataCollectionDaysInterval +

                                          ",IsClearAfterDownload=" + objDataCollectorService.IsClearAfterDownload +
                                          ",CreateFileLastDownload=" + objDataCollectorService.CreateFileLastDownload +
                                          ",IsDownloadOnCloud=" + objDataCollectorService.IsDownloadOnCloud +
                                          ",IsCaptureLogs=" + objDataCollectorService.IsCaptureLogs +

                                          ",DeviceLogsScheduledTime=@DeviceLogsScheduledTime" +
                                          ",DeviceLogsLastRun=@DeviceLogsLastRun" +
                                          ",DeviceLogsInterval=@DeviceLogsInterval" +
                                          ",ExportDevicelogsPath=@ExportDevicelogsPath" +
                                          ",FTPDeviceLogsPath=@FTPDeviceLogsPath" +
                                          ",FTPAttendanceLogsPath=@FTPAttendanceLogsPath" +
                                          ",FTPProxyServer=@FTPProxyServer" +
                                          ",FTPProxyPort=@FTPProxyPort" +
                                          ",FTPUserName=@FTPUserName" +
                                           ",FTPPassword=@FTPPassword" +
                                          ",FileNameFormat=@FileNameFormat" +
                                          ",PrefixText=@PrefixText" +
                                          ",FileExtension=@FileExtension" +
                                          ",FieldSeparator=@FieldSeparator" +
                                          ",CheckedDeviceIds=@CheckedDeviceIds" +
                                          ",CheckMisedLogsDays=@CheckMisedLogsDays" +


                                          ",SendSMSIsFirstIn=" + objDataCollectorService.SendSMSIsFirstIn +
                                          ",SendSMSIsLastOut=" + objDataCollectorService.SendSMSIsLastOut +
                                          ",SendSMSIsNoPunches=" + objDataCollectorService.SendSMSIsNoPunches +
                                          ",SendSMSAllInOut=" + objDataCollectorService.SendSMSAllInOut +
                                          ",SendSMSIsLateBy=" + objDataCollectorService.SendSMSIsLateBy +
                                          ",SendSMSIsEarlyBy=" + objDataCollectorService.SendSMSIsEarlyBy +
                                          ",SendSMSInterval=" + objDataCollectorService.SendSMSInterval +
                                          ",SendSMSFirstInScheduledTime=@SendSMSFirstInScheduledTime" +
                                          ",SendSMSLateByScheduledTime=@SendSMSLateByScheduledTime" +
                                          ",SendSMSEarlyByScheduledTime=@SendSMSEarlyByScheduledTime" +
                                          ",SendSMSLastOutScheduledTime=@SendSMSLastOutScheduledTime" +
                                          ",SendSMSNoPunchScheduledTime=@SendSMSNoPunchScheduledTime" +


                                          ",SendSMSForFirstInLastRun=#" + objDataCollectorService.SendSMSForFirstInLastRun + "#" +
                                          ",SendSMSForLastOutLastRun=#" + objDataCollectorService.SendSMSForLastOutLastRun + "#" +
                                          ",SendSMSForNoPunchLastRun=#" + objDataCollectorService.SendSMSForNoPunchLastRun + "#" +
                                          ",SendSMSForAllInOutLastRun=#" + objDataCollectorService.SendSMSForAllInOutLastRun + "#" +
                                          ",SendSMSLateLastRun=#" + objDataCollectorService.SendSMSLateLastRun + "#" +
                                          ",SendSMSEarlyLastRun=#" + objDataCollectorService.SendSMSEarlyLastRun + "#" +
                                          ",SendMailLateEarly=" + objDataCollectorService.SendMailLateEarly +
                                          ",SendMailAbsent=" + objDataCollectorService.SendMailAbsent +
                                          ",SendMailReportToLate=" + objDataCollectorService.SendMailReportToLate +
                                          ",SendMailReportToAbsent=" + objDataCollectorService.SendMailReportToAbsent +
                                          ",SendMailAll=" + objDataCollectorService.SendMailAll +
                                          ",SendMailAllSchedule=@SendMailAllSchedule" +
                                          ",SendMailAllLastRun=#" + objDataCollectorService.SendMailAllLastRun + "#" +
                                          ",IsSendCustomizeReportMail=" + objDataCollectorService.IsSendCustomizeReportMail +
                                          ",CustomizeReportMailSchedule=@CustomizeReportMailSchedule" +
                                          ",CustomizeReportMailLastRun=#" + objDataCollectorService.CustomizeReportMailLastRun + "#" +
                                          ",IsCustomizeReportMailManager=" + objDataCollectorService.IsCustomizeReportMailManager +
                                          ",CustomizeAttendanceReportId=" + objDataCollectorService.CustomizeAttendanceReportId +
                                          ",IsResetCommand=" + objDataCollectorService.IsResetCommand +
                                          ",ResetCommandScheduleTime=@ResetCommandScheduleTime" +
                                          ",ResetCommandLastRun=#" + objDataCollectorService.ResetCommandLastRun + "#" +
                                          ",SendMailLateEarlySchTime=@SendMailLateEarlySchTime" +
                                          ",SendMailAbsentSchTime=@SendMailAbsentSchTime" +

                                          ",SendMailLateEarlyLastRun=#" + objDataCollectorService.SendMailLateEarlyLastRun + "#" +
                                          ",SendMailAbsentLastRun=#" + objDataCollectorService.SendMailAbsentLastRun + "#" +


                                          ",SendAttendanceLogs=" + objDataCollectorService.SendAttendanceLogs +
                                          ",SendAttLogLastRun=#" + objDataCollectorService.SendAttLogLastRun + "#" +
                                          ",SendAttLogSchedule=@SendAttLogSchedule" +
                                          ",AttFieldSeparator=@AttFieldSeparator" +
                                          ",AttFileNameFormat=@AttFileNameFormat" +
                                          ",AttPrefixText=@AttPrefixText" +
                                          ",AttFileExtension=@AttFileExtension" +
                                          ",ExportAttlogsPath=@ExportAttlogsPath" +
                                          ",StartFromLastRunForAttLogs=@StartFromLastRunForAttLogs" +
                                          ",IsIncludeLastRunAutoMailer=" + objDataCollectorService.IsIncludeLastRunAutoMailer +
                                          ",IsIncludeCurrentDayInMailer=" + objDataCollectorService.IsIncludeCurrentDayInMailer +
                                          ",BackDaysRecalculation=" + objDataCollectorService.BackDaysRecalculation +

                                          ",AttIsPrefix=@AttIsPrefix" +
                                          ",IsEmployeeSync=" + objDataCollectorService.IsEmployeeSync +
                                          ",EmployeeSyncScheduleAt=@EmployeeSyncScheduleAt" +
                                          ",IsImportParallelLog=" + objDataCollectorService.IsImportParallelLog +
                                          ",ImportParallelLogInterval=" + objDataCollectorService.ImportParallelLogInterval +
                                          ",ImportParallelBackDays=" + objDataCollectorService.ImportParallelBackDays +

                                          ",SendBirthdayMail=" + objDataCollectorService.SendBirthdayMail +
                                          ",SendBirthdayMailLastRun=@SendBirthdayMailLastRun" +
                                          ",BirthdayMailBCCclassification=@BirthdayMailBCCclassification" +
                                          ",SendAnnivarsaryMail=" + objDataCollectorService.SendAnnivarsaryMail +
                                          ",SendAnnivarsaryMailLastRun=@SendAnnivarsaryMailLastRun" +
                                          ",AnnivarsaryMailBCCclassification=@AnnivarsaryMailBCCclassification" +
                                          ",SendHolidayMail=" + objDataCollectorService.SendHolidayMail +
                                          ",SendHolidayMailLastRun=#" + objDataCollectorService.SendHolidayMailLastRun.ToString("yyyy-MM-dd") + "#" +

                                          ",SendProbationMail=" + objDataCollectorService.SendProbationMail +
                                          ",SendProbationMailLastRun=#" + objDataCollectorService.SendProbationMailLastRun + "#" +
                                          ",IsSendReminderForReportingManager=" + objDataCollectorService.IsSendReminderForReportingManager +
                                          ",IsSendDocumentExpirationMail=" + objDataCollectorService.IsSendDocumentExpirationMail +
                                          ",SendWeeklyMail=" + objDataCollectorService.SendWeeklyMail +
                                          ",SendWeeklyMailLastRun=#" + objDataCollectorService.SendWeeklyMailLastRun + "#" +
                                          ",SendWeddingAnniversaryMail=" + objDataCollectorService.SendWeddingAnniversaryMail +
                                          ",WeddingAnniversaryMailLastRun=#" + objDataCollectorService.WeddingAnniversaryMailLastRun + "#" +
                                          ",WeddingAnniversaryMailBCC=@WeddingAnniversaryMailBCC" +
                                          ",SendReportingManagerReminderLastRun=#" + objDataCollectorService.SendReportingManagerReminderLastRun + "#" +
                                          ",DocumentExpirationMailLastRun=#" + objDataCollectorService.DocumentExpirationMailLastRun.ToString("yyyy-MM-dd") + "#" +
                                          ",SendOfflineDeviceMailLastRun=#" + objDataCollectorService.SendOfflineDeviceMailLastRun.ToString("yyyy-MM-dd") + "#" +
                                          ",IsSendOfflineDeviceMail=" + objDataCollectorService.IsSendOfflineDeviceMail +
                                          ",IsSetDirection=" + objDataCollectorService.IsSetDirection +
                                          ",IsMakeSinglefile=" + objDataCollectorService.IsMakeSinglefile +
                                          ",ProbationMailBCCclassification=@ProbationMailBCCclassification" +
                                          ",EmployeeSyncLastRun=#" + objDataCollectorService.EmployeeSyncLastRun.ToString("yyyy-MM-dd") + "#" +
                                          ",IsSFTPUpload=" + objDataCollectorService.IsSFTPUpload +
                            ",SSHHostName=@SSHHostName" +
                            ",SSHPort=" + objDataCollectorService.SSHPort + "";

                // Sends the same parameters as the other branch, plus @FTPPassword,
                // @SendBirthdayMailLastRun and @SendAnnivarsaryMailLastRun, which this statement
                // uses. Adding a column to either statement means adding its pair here as well.
                eTime_ExecuteNonQuery_Parameterize(FilterCommand(sql), "",
                    ("@DeviceLogsScheduledTime", objDataCollectorService.DeviceLogsScheduledTime ?? ""), ("@DeviceLogsLastRun", objDataCollectorService.DeviceLogsLastRun ?? ""), ("@DeviceLogsInterval", objDataCollectorService.DeviceLogsInterval ?? ""),
                    ("@ExportDevicelogsPath", objDataCollectorService.ExportDevicelogsPath ?? ""), ("@FTPDeviceLogsPath", objDataCollectorService.FTPDeviceLogsPath ?? ""), ("@FTPAttendanceLogsPath", objDataCollectorService.FTPAttendanceLogsPath ?? ""),
                    ("@FTPProxyServer", objDataCollectorService.FTPProxyServer ?? ""), ("@FTPProxyPort", objDataCollectorService.FTPProxyPort ?? ""), ("@FTPUserName", objDataCollectorService.FTPUserName ?? ""),
                    ("@FTPPassword", objDataCollectorService.FTPPassword ?? ""), ("@FileNameFormat", objDataCollectorService.FileNameFormat ?? ""), ("@PrefixText", objDataCollectorService.PrefixText ?? ""),
                    ("@FileExtension", objDataCollectorService.FileExtension ?? ""), ("@FieldSeparator", objDataCollectorService.FieldSeparator ?? ""), ("@CheckedDeviceIds", objDataCollectorService.CheckedDeviceIds ?? ""),
                    ("@CheckMisedLogsDays", objDataCollectorService.CheckMisedLogsDays ?? ""), ("@SendSMSFirstInScheduledTime", objDataCollectorService.SendSMSFirstInScheduledTime ?? ""), ("@SendSMSLateByScheduledTime", objDataCollectorService.SendSMSLateByScheduledTime ?? ""),
                    ("@SendSMSEarlyByScheduledTime", objDataCollectorService.SendSMSEarlyByScheduledTime ?? ""), ("@SendSMSLastOutScheduledTime", objDataCollectorService.SendSMSLastOutScheduledTime ?? ""), ("@SendSMSNoPunchScheduledTime", objDataCollectorService.SendSMSNoPunchScheduledTime ?? ""),
                    ("@SendMailAllSchedule", objDataCollectorService.SendMailAllSchedule ?? ""), ("@CustomizeReportMailSchedule", objDataCollectorService.CustomizeReportMailSchedule ?? ""), ("@ResetCommandScheduleTime", objDataCollectorService.ResetCommandScheduleTime ?? ""),
                    ("@SendMailLateEarlySchTime", objDataCollectorService.SendMailLateEarlySchTime ?? ""), ("@SendMailAbsentSchTime", objDataCollectorService.SendMailAbsentSchTime ?? ""), ("@SendAttLogSchedule", objDataCollectorService.SendAttLogSchedule ?? ""),
                    ("@AttFieldSeparator", objDataCollectorService.AttFieldSeparator ?? ""), ("@AttFileNameFormat", objDataCollectorService.AttFileNameFormat ?? ""), ("@AttPrefixText", objDataCollectorService.AttPrefixText ?? ""),
                    ("@AttFileExtension", objDataCollectorService.AttFileExtension ?? ""), ("@ExportAttlogsPath", objDataCollectorService.ExportAttlogsPath ?? ""), ("@StartFromLastRunForAttLogs", objDataCollectorService.StartFromLastRunForAttLogs),
                    ("@AttIsPrefix", objDataCollectorService.AttIsPrefix), ("@EmployeeSyncScheduleAt", objDataCollectorService.EmployeeSyncScheduleAt ?? ""), ("@SendBirthdayMailLastRun", objDataCollectorService.SendBirthdayMailLastRun ?? ""),
                    ("@BirthdayMailBCCclassification", objDataCollectorService.BirthdayMailBCCclassification ?? ""), ("@SendAnnivarsaryMailLastRun", objDataCollectorService.SendAnnivarsaryMailLastRun ?? ""), ("@AnnivarsaryMailBCCclassification", objDataCollectorService.AnnivarsaryMailBCCclassification ?? ""),
                    ("@WeddingAnniversaryMailBCC", objDataCollectorService.WeddingAnniversaryMailBCC ?? ""), ("@ProbationMailBCCclassification", objDataCollectorService.ProbationMailBCCclassification ?? ""), ("@SSHHostName", objDataCollectorService.SSHHostName ?? ""));
            }
        }

        /// <summary>
        /// Updates a single last-run column, which lets the collector record a finished job without
        /// rewriting the whole settings row. ColumnName must be an actual DataCollectorService
        /// column, because it goes into the statement text as given.
        /// </summary>
        public void ChangeLastRunField(string ColumnName, string LastRunDate)
        {
            // Like the full save, this has no WHERE clause and writes the date into every row.
            // LastRunDate is wrapped in # markers in the same way as the dates in
            // SaveDataCollectorServiceDetails.
            string sql = "Update DataCollectorService set " + ColumnName + "=#" + LastRunDate + "#";
            eTime_ExecuteNonQuery(sql, "");
        }

        #endregion

        #region "SMS Services"

        /// <summary>
        /// Returns the AppStatus value from SMSSettings as a string. If the query fails, it returns
        /// "0".
        /// </summary>
        public string GetBlockAppStatus()
        {
            string AppStatus = "0";
            try
            {
                // ExecuteScalar gives null when SMSSettings has no rows. Calling ToString on that
                // throws, the catch handles it, and the method returns "0" as it does for any
                // other failure.
                AppStatus = eTime_ExecuteScalar("select AppStatus from SMSSettings", "").ToString();
            }
            catch (Exception)
            {

            }
            return AppStatus;
        }
        /// <summary>
        /// Maps the first SMSSettings row onto a new SMSSettings object. CloudAccountName selects
        /// the account whose database is read, and the default empty string is passed on to the
        /// helper unchanged.
        /// </summary>
        public SMSSettings GetSMSSettingsDetails(string CloudAccountName = "")
        {
            SMSSettings objSMSSettings = new SMSSettings();
            string sql = "select * from SMSSettings";

            // Reads every column of the table, but only row 0 is mapped. Any further rows are
            // ignored.
            DataTable dt = eTime_ReturnDataTable(sql, CloudAccountName);
            // When the table is empty, the caller gets a freshly built SMSSettings with only its
            // own default property values.
            if (dt.Rows.Count > 0)
            {
                objSMSSettings.IsSMSRequired = Convert.ToInt16(dt.Rows[0]["IsSMSRequired"]);
                objSMSSettings.SMSPassword = dt.Rows[0]["SMSPassword"].ToString();
                objSMSSettings.SenderId = dt.Rows[0]["SenderId"].ToString();
                objSMSSettings.UserName = dt.Rows[0]["UserName"].ToString();
                objSMSSettings.SMSURL = dt.Rows[0]["SMSURL"].ToString();
                objSMSSettings.FirstInText = dt.Rows[0]["FirstInText"].ToString();
                objSMSSettings.LastOutText = dt.Rows[0]["LastOutText"].ToString();
                objSMSSettings.AllInOutText = dt.Rows[0]["AllInOutText"].ToString();
                objSMSSettings.NoPunchesText = dt.Rows[0]["NoPunchesText"].ToString();
                objSMSSettings.PresentText = dt.Rows[0]["PresentText"].ToString();
                objSMSSettings.AbsentText = dt.Rows[0]["AbsentText"].ToString();
                objSMSSettings.LateByText = dt.Rows[0]["LateByText"].ToString();
                objSMSSettings.EarlyByText = dt.Rows[0]["EarlyByText"].ToString();
                // Only SuccessStatusValue is checked for DBNull explicitly. The other text columns
                // use ToString, and ToString on DBNull returns an empty string.
                objSMSSettings.SuccessStatusValue = dt.Rows[0]["SuccessStatusValue"] == DBNull.Value ? "" : dt.Rows[0]["SuccessStatusValue"].ToString();
            }
            // The table is no longer needed once its values have been copied into objSMSSettings.
            dt.Dispose();
            return objSMSSettings;
        }

        #endregion

        #region "DeviceHealth"

        /// <summary>
        /// Returns the device dashboard rows as a raw DataTable, so callers read the columns by
        /// name.
        /// </summary>
        public DataTable GetDevicesDatatable()
        {
            // The SQL text is whatever vw_DeviceDashBoard holds. Changing that value changes the
            // columns this method returns.
            string sql = vw_DeviceDashBoard;
            DataTable dt = new DataTable();
            // Fills dt in place through the helper and then returns the same table instance.
            eTime_FillDataTable(sql, "", dt, "");
            return dt;
        }

        #endregion


    }
}
