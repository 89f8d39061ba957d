/*
 * Loads one account's data-collector service settings into a single DataCollectorService object.
 * Its schedules, flags, paths and last-run times come from the DataCollectorService table, and a
 * few extra values come from MasterSettings. Both reads go through the shared query helpers of
 * DatabaseGlobal, with the same account name. Each column is taken from the first returned row
 * only, and a type-specific fallback replaces DBNull. Later columns are read inside their own try
 * block, so a missing one can lead to an ALTER TABLE that adds it before a later call reads it.
 */
using eTimeMate;
using eTimeMate_Library.ClassObj;
using System;
using System.Data;
using System.Linq;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class SettingsDAL : DatabaseGlobal
    {
        /// <summary>
        /// Runs one select against DataCollectorService, two queries against MasterSettings, then
        /// copies the service row field by field. AccountName is forwarded unchanged to every
        /// helper call, including the empty default, and those helpers decide how it is used. If
        /// the service table returns no rows, only the MasterSettings fields are set and everything
        /// else keeps the value the object starts with.
        /// </summary>
        public DataCollectorService GetDataCollectorServiceDetails(string AccountName = "")
        {
            // Created before any query because both the MasterSettings block and the service-row
            // block write into it, in that order.
            DataCollectorService dataCollectorServiceDet = new DataCollectorService();
            // Selecting every column means each DataRow lookup below fails by column name when a
            // column is absent, and the inner catch relies on that name appearing in the exception
            // message.
            string Query = "select * from DataCollectorService";
            // This query runs outside any try, so a failure here goes straight to the caller and
            // nothing else is read.
            DataTable DT = eTime_ReturnDataTable(Query, AccountName);

            // Any exception in the MasterSettings reads is caught and discarded. Those fields keep
            // their starting values, and the service row is still mapped afterwards.
            try
            {
                // Both columns come from the first MasterSettings row only; any further rows are
                // ignored.
                Query = "select IsResignEmpNotPFor,ResignEmpNotPForLastRun from MasterSettings";
                DataTable dtMasterSettings = eTime_ReturnDataTable(Query, AccountName);
                // With no MasterSettings rows, both fields are left untouched, but the scalar
                // query below still runs.
                if (dtMasterSettings.Rows.Count > 0)
                {
                    // DBNull maps to false; otherwise Convert.ToBoolean decides, so a stored bit
                    // gives its own value and a numeric column gives true for any non-zero number.
                    dataCollectorServiceDet.IsResignEmpNotPFor = dtMasterSettings.Rows[0]["IsResignEmpNotPFor"] != DBNull.Value && Convert.ToBoolean(dtMasterSettings.Rows[0]["IsResignEmpNotPFor"]);
                    // A null last run becomes the fixed fallback date written in the literal; any
                    // other value is converted to DateTime as stored.
                    dataCollectorServiceDet.ResignEmpNotPForLastRun = dtMasterSettings.Rows[0]["ResignEmpNotPForLastRun"] == DBNull.Value ? Convert.ToDateTime("1900-01-01") : Convert.ToDateTime(dtMasterSettings.Rows[0]["ResignEmpNotPForLastRun"]);
                }

                // Read with its own scalar query. If it throws, the two fields already set keep
                // their values, because the catch sits after both reads.
                Query = "select LastCompOffLapseUpdatedOn from MasterSettings";
                dataCollectorServiceDet.LastCompOffLapseUpdatedOn = eTime_ExecuteScalarDateTime(Query, AccountName);
            }
            catch (Exception)
            {
            }
            // Only row 0 is mapped. With zero rows the whole block is skipped and no error is
            // raised.
            if (DT.Rows.Count > 0)
            {
                // Integer flags follow one pattern: DBNull gives 0, and anything else goes through
                // Convert.ToInt16, so a bit column gives 1 for true and 0 for false. A value above
                // 32767 or a non-numeric string throws, and nothing in this block catches it, so
                // the exception reaches the caller.
                dataCollectorServiceDet.IsExportLogs = DT.Rows[0]["IsExportLogs"] != DBNull.Value ? Convert.ToInt16(DT.Rows[0]["IsExportLogs"]) : 0;
                dataCollectorServiceDet.IsCollectDeviceLogs = DT.Rows[0]["IsCollectDeviceLogs"] != DBNull.Value ? Convert.ToInt16(DT.Rows[0]["IsCollectDeviceLogs"]) : 0;
                dataCollectorServiceDet.IsFTPUpload = DT.Rows[0]["IsFTPUpload"] != DBNull.Value ? Convert.ToInt16(DT.Rows[0]["IsFTPUpload"]) : 0;
                dataCollectorServiceDet.IsProxyEnable = DT.Rows[0]["IsProxyEnable"] != DBNull.Value ? Convert.ToInt16(DT.Rows[0]["IsProxyEnable"]) : 0;
                dataCollectorServiceDet.IsPrefix = DT.Rows[0]["IsPrefix"] != DBNull.Value ? Convert.ToInt16(DT.Rows[0]["IsPrefix"]) : 0;
                dataCollectorServiceDet.CreateFileLastDownload = DT.Rows[0]["CreateFileLastDownload"] != DBNull.Value ? Convert.ToInt16(DT.Rows[0]["CreateFileLastDownload"]) : 0;
                dataCollectorServiceDet.IsDownloadOnCloud = DT.Rows[0]["IsDownloadOnCloud"] != DBNull.Value ? Convert.ToInt16(DT.Rows[0]["IsDownloadOnCloud"]) : 0;
                dataCollectorServiceDet.IsCaptureLogs = DT.Rows[0]["IsCaptureLogs"] != DBNull.Value ? Convert.ToInt16(DT.Rows[0]["IsCaptureLogs"]) : 0;
                // Schedule times use "00:00" both for DBNull and for empty or whitespace text. Any
                // other text is copied without checking that it is a valid time, so "9:30" stays
                // "9:30".
                dataCollectorServiceDet.DeviceLogsScheduledTime = DT.Rows[0]["DeviceLogsScheduledTime"] == DBNull.Value || string.IsNullOrWhiteSpace(DT.Rows[0]["DeviceLogsScheduledTime"].ToString()) ? "00:00" : DT.Rows[0]["DeviceLogsScheduledTime"].ToString();
                // This last run is kept as a string with a time-of-day default of "00:00", unlike
                // the later last-run fields, which default to a date.
                dataCollectorServiceDet.DeviceLogsLastRun = DT.Rows[0]["DeviceLogsLastRun"] == DBNull.Value || string.IsNullOrWhiteSpace(DT.Rows[0]["DeviceLogsLastRun"].ToString()) ? "00:00" : DT.Rows[0]["DeviceLogsLastRun"].ToString();
                // The interval is kept as text with "0" for DBNull, while an empty string in the
                // column is copied through as an empty string.
                dataCollectorServiceDet.DeviceLogsInterval = DT.Rows[0]["DeviceLogsInterval"] == DBNull.Value ? "0" : DT.Rows[0]["DeviceLogsInterval"].ToString();
                // Paths and FTP text fields fall back to an empty string only on DBNull;
                // whitespace is kept as stored.
                dataCollectorServiceDet.ExportDevicelogsPath = DT.Rows[0]["ExportDevicelogsPath"] == DBNull.Value ? "" : DT.Rows[0]["ExportDevicelogsPath"].ToString();
                dataCollectorServiceDet.FTPDeviceLogsPath = DT.Rows[0]["FTPDeviceLogsPath"] == DBNull.Value ? "" : DT.Rows[0]["FTPDeviceLogsPath"].ToString();
                dataCollectorServiceDet.FTPAttendanceLogsPath = DT.Rows[0]["FTPAttendanceLogsPath"] == DBNull.Value ? "" : DT.Rows[0]["FTPAttendanceLogsPath"].ToString();
                dataCollectorServiceDet.FTPProxyServer = DT.Rows[0]["FTPProxyServer"] == DBNull.Value ? "" : DT.Rows[0]["FTPProxyServer"].ToString();
                dataCollectorServiceDet.FTPProxyPort = DT.Rows[0]["FTPProxyPort"] == DBNull.Value ? "" : DT.Rows[0]["FTPProxyPort"].ToString();
                dataCollectorServiceDet.FTPUserName = DT.Rows[0]["FTPUserName"] == DBNull.Value ? "" : DT.Rows[0]["FTPUserName"].ToString();
                dataCollectorServiceDet.FileNameFormat = DT.Rows[0]["FileNameFormat"] == DBNull.Value ? "" : DT.Rows[0]["FileNameFormat"].ToString();
                dataCollectorServiceDet.PrefixText = DT.Rows[0]["PrefixText"] == DBNull.Value ? "" : DT.Rows[0]["PrefixText"].ToString();
                dataCollectorServiceDet.FileExtension = DT.Rows[0]["FileExtension"] == DBNull.Value ? "" : DT.Rows[0]["FileExtension"].ToString();
                dataCollectorServiceDet.FieldSeparator = DT.Rows[0]["FieldSeparator"] == DBNull.Value ? "" : DT.Rows[0]["FieldSeparator"].ToString();
                // The device id list is passed on as the raw stored string; no splitting or
                // checking happens here.
                dataCollectorServiceDet.CheckedDeviceIds = DT.Rows[0]["CheckedDeviceIds"] == DBNull.Value ? "" : DT.Rows[0]["CheckedDeviceIds"].ToString();
                // The day count is kept as text, so whether it holds a number is not checked at
                // this point.
                dataCollectorServiceDet.CheckMisedLogsDays = DT.Rows[0]["CheckMisedLogsDays"] == DBNull.Value ? "" : DT.Rows[0]["CheckMisedLogsDays"].ToString();
                dataCollectorServiceDet.FTPPassword = DT.Rows[0]["FTPPassword"] == DBNull.Value ? "" : DT.Rows[0]["FTPPassword"].ToString();
                dataCollectorServiceDet.SendSMSIsFirstIn = DT.Rows[0]["SendSMSIsFirstIn"] != DBNull.Value ? Convert.ToInt16(DT.Rows[0]["SendSMSIsFirstIn"]) : 0;
                dataCollectorServiceDet.SendSMSIsLastOut = DT.Rows[0]["SendSMSIsLastOut"] != DBNull.Value ? Convert.ToInt16(DT.Rows[0]["SendSMSIsLastOut"]) : 0;
                dataCollectorServiceDet.SendSMSIsNoPunches = DT.Rows[0]["SendSMSIsNoPunches"] != DBNull.Value ? Convert.ToInt16(DT.Rows[0]["SendSMSIsNoPunches"]) : 0;
                dataCollectorServiceDet.SendSMSAllInOut = DT.Rows[0]["SendSMSAllInOut"] != DBNull.Value ? Convert.ToInt16(DT.Rows[0]["SendSMSAllInOut"]) : 0;
                // The SMS schedule times follow the same rule as the device-log time: DBNull or
                // blank text yields "00:00".
                dataCollectorServiceDet.SendSMSFirstInScheduledTime = DT.Rows[0]["SendSMSFirstInScheduledTime"] == DBNull.Value || string.IsNullOrWhiteSpace(DT.Rows[0]["SendSMSFirstInScheduledTime"].ToString()) ? "00:00" : DT.Rows[0]["SendSMSFirstInScheduledTime"].ToString();
                dataCollectorServiceDet.SendSMSLastOutScheduledTime = DT.Rows[0]["SendSMSLastOutScheduledTime"] == DBNull.Value || string.IsNullOrWhiteSpace(DT.Rows[0]["SendSMSLastOutScheduledTime"].ToString()) ? "00:00" : DT.Rows[0]["SendSMSLastOutScheduledTime"].ToString();
                dataCollectorServiceDet.SendSMSNoPunchScheduledTime = DT.Rows[0]["SendSMSNoPunchScheduledTime"] == DBNull.Value || string.IsNullOrWhiteSpace(DT.Rows[0]["SendSMSNoPunchScheduledTime"].ToString()) ? "00:00" : DT.Rows[0]["SendSMSNoPunchScheduledTime"].ToString();
                // Unlike DeviceLogsInterval, this interval is numeric: it gives 0 on DBNull and
                // throws on text that is not a whole number.
                dataCollectorServiceDet.SendSMSInterval = DT.Rows[0]["SendSMSInterval"] != DBNull.Value ? Convert.ToInt16(DT.Rows[0]["SendSMSInterval"]) : 0;
                // Last-run values become strings. DBNull or blank text yields the fallback date
                // with no time part; otherwise the value is parsed with Convert.ToDateTime and
                // printed as "yyyy-MM-dd HH:mm:ss". A stored 14:05 on some day comes out with
                // "14:05:00" after the date, so readers of these fields must accept both shapes.
                dataCollectorServiceDet.SendSMSForFirstInLastRun = DT.Rows[0]["SendSMSForFirstInLastRun"] == DBNull.Value || string.IsNullOrWhiteSpace(DT.Rows[0]["SendSMSForFirstInLastRun"].ToString()) ? "1900-01-01" : Convert.ToDateTime(DT.Rows[0]["SendSMSForFirstInLastRun"]).ToString("yyyy-MM-dd HH:mm:ss");
                dataCollectorServiceDet.SendSMSForLastOutLastRun = DT.Rows[0]["SendSMSForLastOutLastRun"] == DBNull.Value || string.IsNullOrWhiteSpace(DT.Rows[0]["SendSMSForLastOutLastRun"].ToString()) ? "1900-01-01" : Convert.ToDateTime(DT.Rows[0]["SendSMSForLastOutLastRun"]).ToString("yyyy-MM-dd HH:mm:ss");
                dataCollectorServiceDet.SendSMSForNoPunchLastRun = DT.Rows[0]["SendSMSForNoPunchLastRun"] == DBNull.Value || string.IsNullOrWhiteSpace(DT.Rows[0]["SendSMSForNoPunchLastRun"].ToString()) ? "1900-01-01" : Convert.ToDateTime(DT.Rows[0]["SendSMSForNoPunchLastRun"]).ToString("yyyy-MM-dd HH:mm:ss");
                dataCollectorServiceDet.SendSMSForAllInOutLastRun = DT.Rows[0]["SendSMSForAllInOutLastRun"] == DBNull.Value || string.IsNullOrWhiteSpace(DT.Rows[0]["SendSMSForAllInOutLastRun"].ToString()) ? "1900-01-01" : Convert.ToDateTime(DT.Rows[0]["SendSMSForAllInOutLastRun"]).ToString("yyyy-MM-dd HH:mm:ss");

                // Mail schedule times use the same "00:00" default for DBNull or blank text as the
                // SMS times above.
                dataCollectorServiceDet.SendMailLateEarlySchTime = DT.Rows[0]["SendMailLateEarlySchTime"] == DBNull.Value || string.IsNullOrWhiteSpace(DT.Rows[0]["SendMailLateEarlySchTime"].ToString()) ? "00:00" : DT.Rows[0]["SendMailLateEarlySchTime"].ToString();
                dataCollectorServiceDet.SendMailAbsentSchTime = DT.Rows[0]["SendMailAbsentSchTime"] == DBNull.Value || string.IsNullOrWhiteSpace(DT.Rows[0]["SendMailAbsentSchTime"].ToString()) ? "00:00" : DT.Rows[0]["SendMailAbsentSchTime"].ToString();

                dataCollectorServiceDet.SendMailLateEarly = DT.Rows[0]["SendMailLateEarly"] != DBNull.Value ? Convert.ToInt16(DT.Rows[0]["SendMailLateEarly"]) : 0;
                dataCollectorServiceDet.SendMailAbsent = DT.Rows[0]["SendMailAbsent"] != DBNull.Value ? Convert.ToInt16(DT.Rows[0]["SendMailAbsent"]) : 0;
                dataCollectorServiceDet.SendMailLateEarlyLastRun = DT.Rows[0]["SendMailLateEarlyLastRun"] == DBNull.Value || string.IsNullOrWhiteSpace(DT.Rows[0]["SendMailLateEarlyLastRun"].ToString()) ? "1900-01-01" : Convert.ToDateTime(DT.Rows[0]["SendMailLateEarlyLastRun"]).ToString("yyyy-MM-dd HH:mm:ss");
                dataCollectorServiceDet.SendMailAbsentLastRun = DT.Rows[0]["SendMailAbsentLastRun"] == DBNull.Value || string.IsNullOrWhiteSpace(DT.Rows[0]["SendMailAbsentLastRun"].ToString()) ? "1900-01-01" : Convert.ToDateTime(DT.Rows[0]["SendMailAbsentLastRun"]).ToString("yyyy-MM-dd HH:mm:ss");
                dataCollectorServiceDet.IsClearAfterDownload = DT.Rows[0]["IsClearAfterDownload"] != DBNull.Value ? Convert.ToInt16(DT.Rows[0]["IsClearAfterDownload"]) : 0;

                dataCollectorServiceDet.SendMailReportToLate = DT.Rows[0]["SendMailReportToLate"] != DBNull.Value ? Convert.ToInt16(DT.Rows[0]["SendMailReportToLate"]) : 0;
                dataCollectorServiceDet.SendMailReportToAbsent = DT.Rows[0]["SendMailReportToAbsent"] != DBNull.Value ? Convert.ToInt16(DT.Rows[0]["SendMailReportToAbsent"]) : 0;
                dataCollectorServiceDet.SendMailAll = DT.Rows[0]["SendMailAll"] != DBNull.Value ? Convert.ToInt16(DT.Rows[0]["SendMailAll"]) : 0;

                // The all-report mailer keeps its last run formatted with a time part, and its
                // schedule as raw text defaulting to "00:00".
                dataCollectorServiceDet.SendMailAllLastRun = DT.Rows[0]["SendMailAllLastRun"] == DBNull.Value || string.IsNullOrWhiteSpace(DT.Rows[0]["SendMailAllLastRun"].ToString()) ? "1900-01-01" : Convert.ToDateTime(DT.Rows[0]["SendMailAllLastRun"]).ToString("yyyy-MM-dd HH:mm:ss");
                dataCollectorServiceDet.SendMailAllSchedule = DT.Rows[0]["SendMailAllSchedule"] == DBNull.Value || string.IsNullOrWhiteSpace(DT.Rows[0]["SendMailAllSchedule"].ToString()) ? "00:00" : DT.Rows[0]["SendMailAllSchedule"].ToString();

                dataCollectorServiceDet.IsSendCustomizeReportMail = DT.Rows[0]["IsSendCustomizeReportMail"] != DBNull.Value ? Convert.ToInt16(DT.Rows[0]["IsSendCustomizeReportMail"]) : 0;
                dataCollectorServiceDet.CustomizeReportMailLastRun = DT.Rows[0]["CustomizeReportMailLastRun"] == DBNull.Value || string.IsNullOrWhiteSpace(DT.Rows[0]["CustomizeReportMailLastRun"].ToString()) ? "1900-01-01" : Convert.ToDateTime(DT.Rows[0]["CustomizeReportMailLastRun"]).ToString("yyyy-MM-dd HH:mm:ss");
                dataCollectorServiceDet.CustomizeReportMailSchedule = DT.Rows[0]["CustomizeReportMailSchedule"] == DBNull.Value || string.IsNullOrWhiteSpace(DT.Rows[0]["CustomizeReportMailSchedule"].ToString()) ? "00:00" : DT.Rows[0]["CustomizeReportMailSchedule"].ToString();
                dataCollectorServiceDet.IsCustomizeReportMailManager = DT.Rows[0]["IsCustomizeReportMailManager"] != DBNull.Value ? Convert.ToInt16(DT.Rows[0]["IsCustomizeReportMailManager"]) : 0;
                // The report id goes through Convert.ToInt16 like the flags, so an id above 32767
                // throws here instead of being cut down.
                dataCollectorServiceDet.CustomizeAttendanceReportId = DT.Rows[0]["CustomizeAttendanceReportId"] != DBNull.Value ? Convert.ToInt16(DT.Rows[0]["CustomizeAttendanceReportId"]) : 0;

                dataCollectorServiceDet.SendAttendanceLogs = DT.Rows[0]["SendAttendanceLogs"] != DBNull.Value ? Convert.ToInt16(DT.Rows[0]["SendAttendanceLogs"]) : 0;
                dataCollectorServiceDet.SendAttLogLastRun = DT.Rows[0]["SendAttLogLastRun"] == DBNull.Value || string.IsNullOrWhiteSpace(DT.Rows[0]["SendAttLogLastRun"].ToString()) ? "1900-01-01" : Convert.ToDateTime(DT.Rows[0]["SendAttLogLastRun"]).ToString("yyyy-MM-dd HH:mm:ss");
                dataCollectorServiceDet.SendAttLogSchedule = DT.Rows[0]["SendAttLogSchedule"] == DBNull.Value || string.IsNullOrWhiteSpace(DT.Rows[0]["SendAttLogSchedule"].ToString()) ? "00:00" : DT.Rows[0]["SendAttLogSchedule"].ToString();

                // Unlike FieldSeparator above, the attendance-log separator defaults to a comma on
                // DBNull; an empty string in the column is still kept as empty.
                dataCollectorServiceDet.AttFieldSeparator = DT.Rows[0]["AttFieldSeparator"] == DBNull.Value ? "," : Convert.ToString(DT.Rows[0]["AttFieldSeparator"]);
                // The fallback is a date pattern string, returned as text for the caller to apply
                // when naming files.
                dataCollectorServiceDet.AttFileNameFormat = DT.Rows[0]["AttFileNameFormat"] == DBNull.Value ? "yyyy-MM-dd" : Convert.ToString(DT.Rows[0]["AttFileNameFormat"]);
                dataCollectorServiceDet.AttIsPrefix = DT.Rows[0]["AttIsPrefix"] != DBNull.Value ? Convert.ToInt16(DT.Rows[0]["AttIsPrefix"]) : 0;
                dataCollectorServiceDet.AttPrefixText = DT.Rows[0]["AttPrefixText"] == DBNull.Value ? "" : Convert.ToString(DT.Rows[0]["AttPrefixText"]);
                dataCollectorServiceDet.AttFileExtension = DT.Rows[0]["AttFileExtension"] == DBNull.Value ? "" : Convert.ToString(DT.Rows[0]["AttFileExtension"]);
                dataCollectorServiceDet.ExportAttlogsPath = DT.Rows[0]["ExportAttlogsPath"] == DBNull.Value ? "" : Convert.ToString(DT.Rows[0]["ExportAttlogsPath"]);
                dataCollectorServiceDet.StartFromLastRunForAttLogs = DT.Rows[0]["StartFromLastRunForAttLogs"] != DBNull.Value ? Convert.ToInt16(DT.Rows[0]["StartFromLastRunForAttLogs"]) : 0;

                dataCollectorServiceDet.SyncEmployeeBio = DT.Rows[0]["SyncEmployeeBio"] != DBNull.Value ? Convert.ToInt16(DT.Rows[0]["SyncEmployeeBio"]) : 0;
                dataCollectorServiceDet.SyncEmpBioLastRun = DT.Rows[0]["SyncEmpBioLastRun"] == DBNull.Value || string.IsNullOrWhiteSpace(DT.Rows[0]["SyncEmpBioLastRun"].ToString()) ? "1900-01-01" : Convert.ToDateTime(DT.Rows[0]["SyncEmpBioLastRun"]).ToString("yyyy-MM-dd HH:mm:ss");
                dataCollectorServiceDet.SyncEmpInterval = DT.Rows[0]["SyncEmpInterval"] != DBNull.Value ? Convert.ToInt16(DT.Rows[0]["SyncEmpInterval"]) : 0;

                dataCollectorServiceDet.IsResetCommand = DT.Rows[0]["IsResetCommand"] != DBNull.Value ? Convert.ToInt16(DT.Rows[0]["IsResetCommand"]) : 0;
                dataCollectorServiceDet.ResetCommandLastRun = DT.Rows[0]["ResetCommandLastRun"] == DBNull.Value || string.IsNullOrWhiteSpace(DT.Rows[0]["ResetCommandLastRun"].ToString()) ? "1900-01-01" : Convert.ToDateTime(DT.Rows[0]["ResetCommandLastRun"]).ToString("yyyy-MM-dd HH:mm:ss");
                dataCollectorServiceDet.ResetCommandScheduleTime = DT.Rows[0]["ResetCommandScheduleTime"] == DBNull.Value || string.IsNullOrWhiteSpace(DT.Rows[0]["ResetCommandScheduleTime"].ToString()) ? "00:00" : DT.Rows[0]["ResetCommandScheduleTime"].ToString();

                dataCollectorServiceDet.SendSMSIsLateBy = DT.Rows[0]["SendSMSIsLateBy"] != DBNull.Value ? Convert.ToInt16(DT.Rows[0]["SendSMSIsLateBy"]) : 0;
                dataCollectorServiceDet.SendSMSLateLastRun = DT.Rows[0]["SendSMSLateLastRun"] == DBNull.Value || string.IsNullOrWhiteSpace(DT.Rows[0]["SendSMSLateLastRun"].ToString()) ? "1900-01-01" : Convert.ToDateTime(DT.Rows[0]["SendSMSLateLastRun"]).ToString("yyyy-MM-dd HH:mm:ss");
                dataCollectorServiceDet.SendSMSLateByScheduledTime = DT.Rows[0]["SendSMSLateByScheduledTime"] == DBNull.Value || string.IsNullOrWhiteSpace(DT.Rows[0]["SendSMSLateByScheduledTime"].ToString()) ? "00:00" : DT.Rows[0]["SendSMSLateByScheduledTime"].ToString();
                dataCollectorServiceDet.SendSMSIsEarlyBy = DT.Rows[0]["SendSMSIsEarlyBy"] != DBNull.Value ? Convert.ToInt16(DT.Rows[0]["SendSMSIsEarlyBy"]) : 0;
                dataCollectorServiceDet.SendSMSEarlyLastRun = DT.Rows[0]["SendSMSEarlyLastRun"] == DBNull.Value || string.IsNullOrWhiteSpace(DT.Rows[0]["SendSMSEarlyLastRun"].ToString()) ? "1900-01-01" : Convert.ToDateTime(DT.Rows[0]["SendSMSEarlyLastRun"]).ToString("yyyy-MM-dd HH:mm:ss");
                dataCollectorServiceDet.SendSMSEarlyByScheduledTime = DT.Rows[0]["SendSMSEarlyByScheduledTime"] == DBNull.Value || string.IsNullOrWhiteSpace(DT.Rows[0]["SendSMSEarlyByScheduledTime"].ToString()) ? "00:00" : DT.Rows[0]["SendSMSEarlyByScheduledTime"].ToString();
                // Columns read from here on sit inside their own try, so a table lacking one of
                // them still returns every field assigned above. Assignment stops at the first
                // failing line, so fields after it keep their starting values for this call.
                try
                {
                    // This flag and the other bool fields below go through Convert.ToBoolean
                    // instead of Convert.ToInt16, with DBNull read as false.
                    dataCollectorServiceDet.IsValidateSAPDuplicate = DT.Rows[0]["IsValidateSAPDuplicate"] != DBNull.Value && Convert.ToBoolean(DT.Rows[0]["IsValidateSAPDuplicate"]);
                    dataCollectorServiceDet.IsValidateEmployeeCode = DT.Rows[0]["IsValidateEmployeeCode"] != DBNull.Value ? Convert.ToInt16(DT.Rows[0]["IsValidateEmployeeCode"]) : 0;
                    // These two default to 1 rather than 0 on DBNull, so an unset column counts as
                    // switched on.
                    dataCollectorServiceDet.IsIncludeCurrentDayInMailer = DT.Rows[0]["IsIncludeCurrentDayInMailer"] != DBNull.Value ? Convert.ToInt16(DT.Rows[0]["IsIncludeCurrentDayInMailer"]) : 1;
                    dataCollectorServiceDet.IsIncludeLastRunAutoMailer = DT.Rows[0]["IsIncludeLastRunAutoMailer"] != DBNull.Value ? Convert.ToInt16(DT.Rows[0]["IsIncludeLastRunAutoMailer"]) : 1;
                    // A null maximum code length becomes 50.
                    dataCollectorServiceDet.MaxEmployeeCodeLength = DT.Rows[0]["MaxEmployeeCodeLength"] != DBNull.Value ? Convert.ToInt16(DT.Rows[0]["MaxEmployeeCodeLength"]) : 50;
                    dataCollectorServiceDet.NotifiedEmailIds = DT.Rows[0]["NotifiedEmailIds"] == DBNull.Value ? "" : Convert.ToString(DT.Rows[0]["NotifiedEmailIds"]);

                    // A null collection interval becomes 1, not 0.
                    dataCollectorServiceDet.DataCollectionDaysInterval = DT.Rows[0]["DataCollectionDaysInterval"] != DBNull.Value ? Convert.ToInt16(DT.Rows[0]["DataCollectionDaysInterval"]) : 1;
                    dataCollectorServiceDet.BackDaysRecalculation = DT.Rows[0]["BackDaysRecalculation"] != DBNull.Value ? Convert.ToInt16(DT.Rows[0]["BackDaysRecalculation"]) : 0;
                    dataCollectorServiceDet.IsMakeSinglefile = DT.Rows[0]["IsMakeSinglefile"] != DBNull.Value && Convert.ToBoolean(DT.Rows[0]["IsMakeSinglefile"]);

                    dataCollectorServiceDet.IsSetDirection = DT.Rows[0]["IsSetDirection"] != DBNull.Value && Convert.ToBoolean(DT.Rows[0]["IsSetDirection"]);
                    dataCollectorServiceDet.DaysBeforeExportFile = DT.Rows[0]["DaysBeforeExportFile"] != DBNull.Value ? Convert.ToInt16(DT.Rows[0]["DaysBeforeExportFile"]) : 0;

                    dataCollectorServiceDet.IsEmployeeSync = DT.Rows[0]["IsEmployeeSync"] != DBNull.Value ? Convert.ToInt16(DT.Rows[0]["IsEmployeeSync"]) : 0;
                    // Unlike the schedule times above, only DBNull is replaced here; a blank
                    // string is copied through unchanged.
                    dataCollectorServiceDet.EmployeeSyncScheduleAt = DT.Rows[0]["EmployeeSyncScheduleAt"] == DBNull.Value ? "00:00" : DT.Rows[0]["EmployeeSyncScheduleAt"].ToString();
                    // This last run stays a DateTime rather than a formatted string, and its
                    // fallback is parsed with DateTime.Parse.
                    dataCollectorServiceDet.EmployeeSyncLastRun = DT.Rows[0]["EmployeeSyncLastRun"] == DBNull.Value ? DateTime.Parse("1900-01-01 00:00") : Convert.ToDateTime(DT.Rows[0]["EmployeeSyncLastRun"]);

                    dataCollectorServiceDet.SendAttendanceLogsInterval = DT.Rows[0]["SendAttendanceLogsInterval"] != DBNull.Value ? Convert.ToInt16(DT.Rows[0]["SendAttendanceLogsInterval"]) : 0;
                    dataCollectorServiceDet.IsMakeSinglefileAttLogs = DT.Rows[0]["IsMakeSinglefileAttLogs"] != DBNull.Value && Convert.ToBoolean(DT.Rows[0]["IsMakeSinglefileAttLogs"]);
                    dataCollectorServiceDet.SinglefileAttLogs_FileName = DT.Rows[0]["SinglefileAttLogs_FileName"] == DBNull.Value ? "" : Convert.ToString(DT.Rows[0]["SinglefileAttLogs_FileName"]);
                    dataCollectorServiceDet.SinglefileDeviceLogs_FileName = DT.Rows[0]["SinglefileDeviceLogs_FileName"] == DBNull.Value ? "" : Convert.ToString(DT.Rows[0]["SinglefileDeviceLogs_FileName"]);
                    dataCollectorServiceDet.IsImportParallelLog = DT.Rows[0]["IsImportParallelLog"] != DBNull.Value ? Convert.ToInt16(DT.Rows[0]["IsImportParallelLog"]) : 0;
                    // Both blank text and DBNull yield the fallback here, since Convert.ToDateTime
                    // would throw on an empty string.
                    dataCollectorServiceDet.ImportParallelLogLastRun = DT.Rows[0]["ImportParallelLogLastRun"] == DBNull.Value || string.IsNullOrWhiteSpace(DT.Rows[0]["ImportParallelLogLastRun"].ToString()) ? DateTime.Parse("1900-01-01") : Convert.ToDateTime(DT.Rows[0]["ImportParallelLogLastRun"]);
                    dataCollectorServiceDet.ImportParallelLogInterval = DT.Rows[0]["ImportParallelLogInterval"] != DBNull.Value ? Convert.ToInt16(DT.Rows[0]["ImportParallelLogInterval"]) : 0;
                    dataCollectorServiceDet.ImportParallelBackDays = DT.Rows[0]["ImportParallelBackDays"] != DBNull.Value ? Convert.ToInt16(DT.Rows[0]["ImportParallelBackDays"]) : 0;

                    dataCollectorServiceDet.SendWeeklyMail = DT.Rows[0]["SendWeeklyMail"] != DBNull.Value ? Convert.ToInt16(DT.Rows[0]["SendWeeklyMail"]) : 0;
                    // The weekly and celebration mail last runs are formatted as "yyyy-MM-dd"
                    // only, so any time of day in the stored value is dropped. Blank text is not
                    // checked before conversion.
                    dataCollectorServiceDet.SendWeeklyMailLastRun = DT.Rows[0]["SendWeeklyMailLastRun"] == DBNull.Value ? "1900-01-01" : Convert.ToDateTime(DT.Rows[0]["SendWeeklyMailLastRun"]).ToString("yyyy-MM-dd");
                    dataCollectorServiceDet.SendBirthdayMail = DT.Rows[0]["SendBirthdayMail"] != DBNull.Value ? Convert.ToInt16(DT.Rows[0]["SendBirthdayMail"]) : 0;
                    dataCollectorServiceDet.SendBirthdayMailLastRun = DT.Rows[0]["SendBirthdayMailLastRun"] == DBNull.Value ? "1900-01-01" : Convert.ToDateTime(DT.Rows[0]["SendBirthdayMailLastRun"]).ToString("yyyy-MM-dd");
                    // The BCC classification is text, with the word "None" as its DBNull fallback.
                    dataCollectorServiceDet.BirthdayMailBCCclassification = DT.Rows[0]["BirthdayMailBCCclassification"] == DBNull.Value ? "None" : Convert.ToString(DT.Rows[0]["BirthdayMailBCCclassification"]);
                    dataCollectorServiceDet.SendBirthdayMail = DT.Rows[0]["SendBirthdayMail"] != DBNull.Value ? Convert.ToInt16(DT.Rows[0]["SendBirthdayMail"]) : 0;
                    dataCollectorServiceDet.SendBirthdayMailLastRun = DT.Rows[0]["SendBirthdayMailLastRun"] == DBNull.Value ? "1900-01-01" : Convert.ToDateTime(DT.Rows[0]["SendBirthdayMailLastRun"]).ToString("yyyy-MM-dd");
                    dataCollectorServiceDet.BirthdayMailBCCclassification = DT.Rows[0]["BirthdayMailBCCclassification"] == DBNull.Value ? "None" : Convert.ToString(DT.Rows[0]["BirthdayMailBCCclassification"]);
                    dataCollectorServiceDet.SendAnnivarsaryMail = DT.Rows[0]["SendAnnivarsaryMail"] != DBNull.Value ? Convert.ToInt16(DT.Rows[0]["SendAnnivarsaryMail"]) : 0;
                    dataCollectorServiceDet.SendAnnivarsaryMailLastRun = DT.Rows[0]["SendAnnivarsaryMailLastRun"] == DBNull.Value ? "1900-01-01" : Convert.ToDateTime(DT.Rows[0]["SendAnnivarsaryMailLastRun"]).ToString("yyyy-MM-dd");
                    dataCollectorServiceDet.AnnivarsaryMailBCCclassification = DT.Rows[0]["AnnivarsaryMailBCCclassification"] == DBNull.Value ? "None" : Convert.ToString(DT.Rows[0]["AnnivarsaryMailBCCclassification"]);
                    dataCollectorServiceDet.SendProbationMail = DT.Rows[0]["SendProbationMail"] != DBNull.Value ? Convert.ToInt16(DT.Rows[0]["SendProbationMail"]) : 0;

                    // Wedding anniversary mail has a numeric flag, a date-only last run and a BCC
                    // value defaulting to "None", like the birthday settings.
                    dataCollectorServiceDet.SendWeddingAnniversaryMail = DT.Rows[0]["SendWeddingAnniversaryMail"] != DBNull.Value ? Convert.ToInt16(DT.Rows[0]["SendWeddingAnniversaryMail"]) : 0;
                    dataCollectorServiceDet.WeddingAnniversaryMailLastRun = DT.Rows[0]["WeddingAnniversaryMailLastRun"] == DBNull.Value ? "1900-01-01" : Convert.ToDateTime(DT.Rows[0]["WeddingAnniversaryMailLastRun"]).ToString("yyyy-MM-dd");
                    dataCollectorServiceDet.WeddingAnniversaryMailBCC = DT.Rows[0]["WeddingAnniversaryMailBCC"] == DBNull.Value ? "None" : Convert.ToString(DT.Rows[0]["WeddingAnniversaryMailBCC"]);

                    dataCollectorServiceDet.SendProbationMailLastRun = DT.Rows[0]["SendProbationMailLastRun"] == DBNull.Value ? "1900-01-01" : Convert.ToDateTime(DT.Rows[0]["SendProbationMailLastRun"]).ToString("yyyy-MM-dd");
                    dataCollectorServiceDet.ProbationMailBCCclassification = DT.Rows[0]["ProbationMailBCCclassification"] == DBNull.Value ? "None" : Convert.ToString(DT.Rows[0]["ProbationMailBCCclassification"]);

                    // The column name is written in capitals. DataTable column lookup ignores case
                    // when only one column matches, so it still finds a mixed-case column. The
                    // fallback here also carries a " 00:00" time part.
                    dataCollectorServiceDet.CloseAndEscalateTicketLastRun = DT.Rows[0]["CLOSEANDESCALATETICKETLASTRUN"] == DBNull.Value ? "1900-01-01 00:00" : Convert.ToDateTime(DT.Rows[0]["CLOSEANDESCALATETICKETLASTRUN"]).ToString("yyyy-MM-dd HH:mm:ss");

                    dataCollectorServiceDet.SendPerformenceReminderLastRun = DT.Rows[0]["SendPerformenceReminderLastRun"] == DBNull.Value ? "1900-01-01 00:00" : Convert.ToDateTime(DT.Rows[0]["SendPerformenceReminderLastRun"]).ToString("yyyy-MM-dd HH:mm:ss");

                    dataCollectorServiceDet.IsSendReminderForReportingManager = DT.Rows[0]["IsSendReminderForReportingManager"] != DBNull.Value ? Convert.ToInt16(DT.Rows[0]["IsSendReminderForReportingManager"]) : 0;
                    dataCollectorServiceDet.SendReportingManagerReminderLastRun = DT.Rows[0]["SendReportingManagerReminderLastRun"] == DBNull.Value ? "1900-01-01 00:00" : Convert.ToDateTime(DT.Rows[0]["SendReportingManagerReminderLastRun"]).ToString("yyyy-MM-dd HH:mm:ss");

                    dataCollectorServiceDet.IsSendReminderForReportingManager = DT.Rows[0]["IsSendReminderForReportingManager"] != DBNull.Value ? Convert.ToInt16(DT.Rows[0]["IsSendReminderForReportingManager"]) : 0;
                    dataCollectorServiceDet.SendReportingManagerReminderLastRun = DT.Rows[0]["SendReportingManagerReminderLastRun"] == DBNull.Value ? "1900-01-01 00:00" : Convert.ToDateTime(DT.Rows[0]["SendReportingManagerReminderLastRun"]).ToString("yyyy-MM-dd HH:mm:ss");

                    // The offline-device, document-expiration and holiday last runs are kept as
                    // DateTime values, each falling back to the parsed literal on DBNull.
                    dataCollectorServiceDet.SendOfflineDeviceMailLastRun = DT.Rows[0]["SendOfflineDeviceMailLastRun"] == DBNull.Value ? Convert.ToDateTime("1900-01-01 00:00") : Convert.ToDateTime(DT.Rows[0]["SendOfflineDeviceMailLastRun"]);
                    dataCollectorServiceDet.IsSendDocumentExpirationMail = DT.Rows[0]["IsSendDocumentExpirationMail"] != DBNull.Value && Convert.ToBoolean(DT.Rows[0]["IsSendDocumentExpirationMail"]);
                    dataCollectorServiceDet.DocumentExpirationMailLastRun = DT.Rows[0]["DocumentExpirationMailLastRun"] == DBNull.Value ? Convert.ToDateTime("1900-01-01 00:00") : Convert.ToDateTime(DT.Rows[0]["DocumentExpirationMailLastRun"]);
                    dataCollectorServiceDet.SendHolidayMailLastRun = DT.Rows[0]["SendHolidayMailLastRun"] == DBNull.Value ? Convert.ToDateTime("1900-01-01 00:00") : Convert.ToDateTime(DT.Rows[0]["SendHolidayMailLastRun"]);

                    // The SFTP host is text, empty on DBNull. The port goes through
                    // Convert.ToInt16, so 0 stands for an unset port.
                    dataCollectorServiceDet.IsSFTPUpload = DT.Rows[0]["IsSFTPUpload"] != DBNull.Value ? Convert.ToInt16(DT.Rows[0]["IsSFTPUpload"]) : 0;
                    dataCollectorServiceDet.SSHHostName = DT.Rows[0]["SSHHostName"] == DBNull.Value ? "" : Convert.ToString(DT.Rows[0]["SSHHostName"]);
                    dataCollectorServiceDet.SSHPort = DT.Rows[0]["SSHPort"] != DBNull.Value ? Convert.ToInt16(DT.Rows[0]["SSHPort"]) : 0;
                    dataCollectorServiceDet.IsSendOfflineDeviceMail = DT.Rows[0]["IsSendOfflineDeviceMail"] != DBNull.Value ? Convert.ToInt16(DT.Rows[0]["IsSendOfflineDeviceMail"]) : 0;
                    // This is the last column read. If it alone is missing, every field above has
                    // been set and only SendHolidayMail keeps its starting value.
                    dataCollectorServiceDet.SendHolidayMail = DT.Rows[0]["SendHolidayMail"] != DBNull.Value && Convert.ToBoolean(DT.Rows[0]["SendHolidayMail"]);
                }
                catch (Exception ex)
                {
                    // A missing column makes the DataRow indexer throw with a message naming it.
                    // Only four names are matched here, and the matched column is added to the
                    // table so a later call can read it. The try stops at the first failure and
                    // lines run in order, so a table lacking all four needs four calls:
                    // SendOfflineDeviceMailLastRun is added first, then SendHolidayMailLastRun,
                    // then IsSendOfflineDeviceMail, then SendHolidayMail.
                    if (ex.Message.Contains("Column 'IsSendOfflineDeviceMail' does not belong"))
                    {
                        // The flag column is added as int. Until it is filled its values are
                        // DBNull, which the read above maps to 0.
                        string Query1 = "alter table DataCollectorService Add IsSendOfflineDeviceMail int";
                        eTime_ExecuteNonQuery(Query1, AccountName);
                    }
                    else if (ex.Message.Contains("Column 'SendHolidayMail' does not belong"))
                    {
                        // Added as int although it is read with Convert.ToBoolean, which turns
                        // DBNull into false and any non-zero integer into true.
                        string Query1 = "alter table DataCollectorService Add SendHolidayMail int";
                        eTime_ExecuteNonQuery(Query1, AccountName);
                    }
                    else if (ex.Message.Contains("Column 'SendOfflineDeviceMailLastRun' does not belong"))
                    {
                        // The last-run columns are added as DateTime. They start as DBNull, so the
                        // next read yields the fallback date.
                        string Query1 = "alter table DataCollectorService Add SendOfflineDeviceMailLastRun DateTime";
                        eTime_ExecuteNonQuery(Query1, AccountName);
                    }
                    else if (ex.Message.Contains("Column 'SendHolidayMailLastRun' does not belong"))
                    {
                        string Query1 = "alter table DataCollectorService Add SendHolidayMailLastRun DateTime";
                        eTime_ExecuteNonQuery(Query1, AccountName);
                    }
                    // Every exception from the inner block is appended to Log.txt in the
                    // application base directory, including those that just led to an added
                    // column. Any other missing column is only logged, never added.
                    System.IO.File.AppendAllText(AppDomain.CurrentDomain.BaseDirectory + "Log.txt", ex.Message + Environment.NewLine);
                }
            }
            // Disposed only after every value has been copied into the object's own fields, so the
            // returned object holds nothing from the table.
            DT.Dispose();
            // The same instance is returned whether or not the service row was found, so callers
            // get starting values rather than null.
            return dataCollectorServiceDet;
        }
    }
}
