using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Net;
using System.ServiceProcess;
using System.Text;
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using MySql.Data.MySqlClient;
using Renci.SshNet;

namespace WindowsService1
{
    public partial class Service1 : ServiceBase
    {
        /// <summary>
        /// Held by RunScheduler for a whole pass, so ticks of the timer (raised on pool threads)
        /// never run two passes at once.
        /// </summary>
        private readonly object thisLock = new object();

        #region Logs and settings

        private void Writelog(string strMessage)
        {
            log.Info("{" + DateTime.Now.ToString() + "}" + strMessage);
        }

        private void WriteErrorlog(Exception ex)
        {
            log.Error("{" + DateTime.Now.ToString() + "}" + ex.Message + Environment.NewLine + ex.StackTrace);
        }

        /// <summary>
        /// Stores a job's last run (a DataCollectorService column such as SendSMSForFirstInLastRun)
        /// and reloads the service settings, so that the next tick's schedule checks see it.
        /// </summary>
        private void SaveLastRunSettings(string AppSettings, string LastrunDate)
        {
            SettingsDAL objSettingsDAL = new SettingsDAL();
            objSettingsDAL.UpdateSettingsScaler("DataCollectorService", AppSettings, LastrunDate, "");
            objDataCollectorService2 = objSettingsDAL.GetDataCollectorServiceDetails("");
        }

        /// <summary>
        /// The days (yyyy-MM-dd, in the ExcludeSMSDays settings) on which no SMS of a kind is
        /// sent: each kind whose switch is on excludes the listed days.
        /// </summary>
        private void SetValueForExcludeDays()
        {
            ExcludeSMSDays objExcludeSMSDays = new SettingsDAL().GetExcludeSMSDaysDetails();
            string strExcludeDays = objExcludeSMSDays.ExcludeDays ?? "";
            FirstInExludeDays = Convert.ToBoolean(objExcludeSMSDays.IsFirstIn) ? strExcludeDays : "";
            LastOutExludeDays = Convert.ToBoolean(objExcludeSMSDays.IsLastOut) ? strExcludeDays : "";
            AllInOutExludeDays = Convert.ToBoolean(objExcludeSMSDays.IsAllInOut) ? strExcludeDays : "";
            NoPunchExludeDays = Convert.ToBoolean(objExcludeSMSDays.IsNoPunch) ? strExcludeDays : "";
            PresentExludeDays = Convert.ToBoolean(objExcludeSMSDays.IsPresent) ? strExcludeDays : "";
            AbsentExludeDays = Convert.ToBoolean(objExcludeSMSDays.IsAbsent) ? strExcludeDays : "";
        }

        /// <summary>
        /// Logs on to the network share (\\server\share) that strTargetPath lies in, with the
        /// export's credentials, so that the file can be written there. The connection stays open
        /// for the write that follows (Windows' mpr.dll, through the library's NetworkConnection).
        /// </summary>
        private void ConnectToNetworkDrive(string strTargetPath, string strUserName, string strPassword)
        {
            string[] strParts = strTargetPath.TrimStart('\\').Split('\\');
            string strShareRoot = "\\\\" + strParts[0] + (strParts.Length > 1 ? "\\" + strParts[1] : "");
            new NetworkConnection(strShareRoot, strUserName, strPassword);
        }

        #endregion

        #region Mails of the library

        /// <summary>
        /// The attendance mail to all employees and the late/early mail are the library's
        /// (PushDataCollector_Service, which the web site runs in-process): they recalculate the
        /// days since their last run, mail each employee and the reporting managers, and store
        /// their last run. The service's settings are reloaded afterwards.
        /// </summary>
        private void SendMailToAllEmployees()
        {
            PushDataCollector_Service.objDataCollectorService2 = objDataCollectorService2;
            PushDataCollector_Service.SendMailAllLastRun = Convert.ToDateTime(objDataCollectorService2.SendMailAllLastRun.Replace("Last Run at ", ""));
            new PushDataCollector_Service().SendMailToAllEmployees();
            objDataCollectorService2 = new SettingsDAL().GetDataCollectorServiceDetails("");
        }

        private void SendMailLateComingEarlyGoing()
        {
            new PushDataCollector_Service().SendMailLateComingEarlyGoing();
            objDataCollectorService2 = new SettingsDAL().GetDataCollectorServiceDetails("");
        }

        /// <summary>
        /// The customised attendance report (ReportBuilder) of each employee and reporting
        /// manager, queued in WeeklyMails by the library (DataCollectorWorkerProcessDAL).
        /// </summary>
        private void SendCustomizeReportMail()
        {
            TenantDbContext objTenantDbContext = new TenantDbContext();
            SystemUser objSystemUser = new SystemUser() { IsAdmin = 1 };
            new DataCollectorWorkerProcessDAL(objTenantDbContext, objSystemUser).SendCustomizeReportMail(objDataCollectorService2, objTenantDbContext, objSystemUser);
        }

        #endregion

        #region Device logs export

        /// <summary>
        /// Exports the punches since the last export (DeviceLogsLastRun, or the last
        /// DaysBeforeExportFile days) to a text file in ExportDevicelogsPath and, with IsFTPUpload,
        /// to the FTP or SFTP folder FTPDeviceLogsPath. One line per punch, oldest first, in the
        /// customised export format (CustomizeFormatSettings: the fields, their header, format and
        /// padding, the in/out texts), or else the device code, time, direction, work code and
        /// device of each punch; FieldSeparator joins the fields. CheckedDeviceIds limits the
        /// devices, and with CreateFileLastDownload only punches not exported before are taken.
        /// The exported punches are marked (IsFTPUpload, FTPUploadOn) and the run is stored.
        /// </summary>
        private void SaveDownloadLogsFile()
        {
            DataCollectorService objDataCollectorService = objDataCollectorService2;
            DateTime dtNow = DateTime.Now;
            if (Convert.ToBoolean(objDataCollectorService.IsExportLogs))
            {
                DateTime dtFromDate = Convert.ToDateTime(objDataCollectorService.DeviceLogsLastRun.Replace("Last Run at ", "")).Date;
                if (objDataCollectorService.DaysBeforeExportFile > 0)
                {
                    dtFromDate = dtNow.Date.AddDays(-objDataCollectorService.DaysBeforeExportFile);
                }
                // One month table at a time: GetDeviceLogsDataTable reads the table of FromDate's month.
                DataTable dtDeviceLogs = null;
                for (DateTime dtMonth = new DateTime(dtFromDate.Year, dtFromDate.Month, 1); dtMonth <= dtNow; dtMonth = dtMonth.AddMonths(1))
                {
                    DateTime dtStart = dtMonth < dtFromDate ? dtFromDate : dtMonth;
                    DateTime dtEnd = dtMonth.AddMonths(1).AddSeconds(-1) > dtNow ? dtNow : dtMonth.AddMonths(1).AddSeconds(-1);
                    string strFilter = "LogDate between '" + dtStart.ToString("yyyy-MM-dd HH:mm:ss") + "' and '" + dtEnd.ToString("yyyy-MM-dd HH:mm:ss") + "' and DeviceId>5 and ";
                    if (!string.IsNullOrWhiteSpace(objDataCollectorService.CheckedDeviceIds))
                    {
                        List<string> lstDeviceIds = objDataCollectorService.CheckedDeviceIds.Split(',').Select(x => x.Trim()).Where(x => x != "").Select(x => Convert.ToInt32(x).ToString()).ToList();
                        if (lstDeviceIds.Count > 0)
                        {
                            strFilter += "DeviceId in (" + string.Join(",", lstDeviceIds) + ") and ";
                        }
                    }
                    if (Convert.ToBoolean(objDataCollectorService.CreateFileLastDownload))
                    {
                        strFilter += "(IsFTPUpload is null or IsFTPUpload=0) and ";
                    }
                    DataTable dtMonthLogs = GetDeviceLogsDataTable(dtStart.ToString("yyyy-MM-dd HH:mm:ss"), dtEnd.ToString("yyyy-MM-dd HH:mm:ss"), strFilter);
                    if (dtDeviceLogs == null)
                    {
                        dtDeviceLogs = dtMonthLogs.Clone();
                    }
                    foreach (DataRow dr in dtMonthLogs.Rows)
                    {
                        dtDeviceLogs.ImportRow(dr);
                    }
                }

                if (dtDeviceLogs != null && dtDeviceLogs.Rows.Count > 0)
                {
                    DataRow[] drDeviceLogs = dtDeviceLogs.Select("", "LogDate asc");
                    CustomizeFormatSettingsReport objFormat = new SettingsDAL().GetCustomizeFormatSettingsReportDetails();
                    string strSeparator = GetFieldSeparator(objDataCollectorService.FieldSeparator);
                    StringBuilder sbContent = new StringBuilder();
                    if (Convert.ToBoolean(objFormat.IsThirdPartyFormat) && !string.IsNullOrWhiteSpace(objFormat.DataField1))
                    {
                        string[] strFields = { objFormat.DataField1, objFormat.DataField2, objFormat.DataField3, objFormat.DataField4, objFormat.DataField5, objFormat.DataField6, objFormat.DataField7, objFormat.DataField8, objFormat.DataField9 };
                        string[] strHeaders = { objFormat.DataField1Header, objFormat.DataField2Header, objFormat.DataField3Header, objFormat.DataField4Header, objFormat.DataField5Header, objFormat.DataField6Header, objFormat.DataField7Header, objFormat.DataField8Header, objFormat.DataField9Header };
                        string[] strFormats = { objFormat.DataField1Format, objFormat.DataField2Format, objFormat.DataField3Format, objFormat.DataField4Format, objFormat.DataField5Format, objFormat.DataField6Format, objFormat.DataField7Format, objFormat.DataField8Format, objFormat.DataField9Format };
                        string[] strPrefixTexts = { objFormat.DataField1PrefixText, objFormat.DataField2PrefixText, objFormat.DataField3PrefixText, objFormat.DataField4PrefixText, objFormat.DataField5PrefixText, objFormat.DataField6PrefixText, objFormat.DataField7PrefixText, objFormat.DataField8PrefixText, objFormat.DataField9PrefixText };
                        int intFields = strFields.TakeWhile(x => !string.IsNullOrWhiteSpace(x)).Count();
                        if (Convert.ToBoolean(objFormat.ShowHeader))
                        {
                            sbContent.AppendLine(string.Join(strSeparator, strHeaders.Take(intFields).Select(x => x ?? "")));
                        }
                        int intCount = 0;
                        foreach (DataRow dr in drDeviceLogs)
                        {
                            intCount++;
                            List<string> lstValues = new List<string>();
                            for (int j = 0; j < intFields; j++)
                            {
                                lstValues.Add(GetExportFieldValue(dr, strFields[j].Trim(), (strFormats[j] ?? "").Trim(), strPrefixTexts[j] ?? "", objFormat, intCount));
                            }
                            sbContent.AppendLine(string.Join(strSeparator, lstValues));
                        }
                    }
                    else
                    {
                        foreach (DataRow dr in drDeviceLogs)
                        {
                            sbContent.AppendLine(string.Join(strSeparator, new string[] { dr["EmployeeCodeInDevice"].ToString(), Convert.ToDateTime(dr["LogDate"]).ToString("yyyy-MM-dd HH:mm:ss"), dr["AttDirection"].ToString(), dr["WorkCode"].ToString().Trim(), dr["DeviceSName"].ToString() }));
                        }
                    }

                    string strFileName = GetExportFileName(objDataCollectorService.IsPrefix, objDataCollectorService.PrefixText, objDataCollectorService.FileNameFormat, objDataCollectorService.FileExtension, objDataCollectorService.IsMakeSinglefile, objDataCollectorService.SinglefileDeviceLogs_FileName);
                    if (!string.IsNullOrWhiteSpace(objDataCollectorService.ExportDevicelogsPath))
                    {
                        WiriteAllFileToTargetPath(objDataCollectorService.ExportDevicelogsPath.TrimEnd('\\', '/') + "\\" + strFileName, sbContent.ToString(), objDataCollectorService);
                    }
                    if (Convert.ToBoolean(objDataCollectorService.IsFTPUpload) && !string.IsNullOrWhiteSpace(objDataCollectorService.FTPDeviceLogsPath))
                    {
                        UploadExportFile(objDataCollectorService.FTPDeviceLogsPath, strFileName, sbContent.ToString(), objDataCollectorService);
                    }

                    // The exported punches are marked in their month tables.
                    SettingsDAL objSettingsDAL = new SettingsDAL();
                    foreach (var objMonth in drDeviceLogs.GroupBy(dr => Convert.ToDateTime(dr["LogDate"]).ToString("M_yyyy")))
                    {
                        string strDeviceLogIds = string.Join(",", objMonth.Select(dr => Convert.ToInt64(dr["DeviceLogId"]).ToString()));
                        string strUpdate = "Update DeviceLogs_" + objMonth.Key + " set IsFTPUpload=1,FTPUploadOn=@FTPUploadOn where DeviceLogId in (" + strDeviceLogIds + ")";
                        try
                        {
                            objSettingsDAL.eTime_ExecuteNonQuery_Parameterize(strUpdate, "", ("@FTPUploadOn", dtNow));
                        }
                        catch (Exception ex) when (ex.Message.ToLower().Contains("ftpupload"))
                        {
                            // A month table without the export columns gets them first.
                            string strLogDate = Convert.ToDateTime(objMonth.First()["LogDate"]).ToString("yyyy-MM-dd");
                            new DatabaseSettingsDAL().CreateTableComun_IsFTPUpload(strLogDate, strLogDate);
                            objSettingsDAL.eTime_ExecuteNonQuery_Parameterize(strUpdate, "", ("@FTPUploadOn", dtNow));
                        }
                    }
                    log.Info("{" + DateTime.Now.ToString() + "}Logs Exported - " + drDeviceLogs.Length.ToString() + " punches to " + strFileName);
                }
            }
            SaveLastRunSettings("DeviceLogsLastRun", dtNow.ToString("yyyy-MM-dd HH:mm:ss"));
        }

        /// <summary>
        /// One field of the customised export, as the export report page formats it: SerialNumber
        /// is the line number, LogDate and DownloadDate take the field's format as date format,
        /// AttDirection becomes the in or out text, and any other value is padded on the left to
        /// the length the format gives with the field's prefix character.
        /// </summary>
        private string GetExportFieldValue(DataRow dr, string strField, string strFormat, string strPrefixText, CustomizeFormatSettingsReport objFormat, int intCount)
        {
            char chrPad = strPrefixText.Length > 0 ? strPrefixText[0] : ' ';
            if (strField == "SerialNumber")
            {
                return strFormat != "" ? intCount.ToString().PadLeft(Convert.ToInt32(strFormat), chrPad) : intCount.ToString();
            }
            if (!dr.Table.Columns.Contains(strField))
            {
                return "";
            }
            string strValue = dr[strField].ToString();
            if (strField.ToLower() == "logdate" || strField.ToLower() == "downloaddate")
            {
                return Convert.ToDateTime(dr[strField]).ToString(strFormat != "" ? strFormat : "yyyy-MM-dd HH:mm:ss");
            }
            if (strField.ToLower() == "attdirection")
            {
                if (strValue.ToLower() == "in")
                {
                    return string.IsNullOrWhiteSpace(objFormat.InText) ? "in" : objFormat.InText;
                }
                if (strValue.ToLower() == "out")
                {
                    return string.IsNullOrWhiteSpace(objFormat.OutText) ? "out" : objFormat.OutText;
                }
                return strValue;
            }
            return strFormat != "" ? strValue.Trim().PadLeft(Convert.ToInt32(strFormat), chrPad) : strValue.Trim();
        }

        /// <summary>
        /// The field separator setting as text: "None" joins the fields without one, "Tab",
        /// "Comma" and "Space" are those characters, any other value is used as it stands.
        /// </summary>
        private static string GetFieldSeparator(string strFieldSeparator)
        {
            switch ((strFieldSeparator ?? "").Trim())
            {
                case "":
                case "None":
                    return "";
                case "Tab":
                    return "\t";
                case "Comma":
                    return ",";
                case "Space":
                    return " ";
                default:
                    return strFieldSeparator;
            }
        }

        /// <summary>
        /// The export file's name: the single file's name when one file is kept, or else the
        /// prefix text (when IsPrefix), the current time in FileNameFormat and the extension.
        /// </summary>
        private static string GetExportFileName(int IsPrefix, string PrefixText, string FileNameFormat, string FileExtension, bool IsMakeSinglefile, string SinglefileName)
        {
            if (IsMakeSinglefile && !string.IsNullOrWhiteSpace(SinglefileName))
            {
                return SinglefileName;
            }
            string strName = (Convert.ToBoolean(IsPrefix) ? PrefixText : "") + DateTime.Now.ToString(string.IsNullOrWhiteSpace(FileNameFormat) ? "yyyyMMddHHmmss" : FileNameFormat);
            return strName + "." + (string.IsNullOrWhiteSpace(FileExtension) ? "txt" : FileExtension.TrimStart('.'));
        }

        /// <summary>
        /// Uploads an export file to the FTP folder (ftp://host/folder), through the FTP proxy when
        /// IsProxyEnable, or with IsSFTPUpload to the folder on the SSH server SSHHostName:SSHPort,
        /// with the FTP user and password.
        /// </summary>
        private void UploadExportFile(string strFolder, string strFileName, string strContent, DataCollectorService objDataCollectorService)
        {
            byte[] bytContent = Encoding.UTF8.GetBytes(strContent);
            string strRemotePath = strFolder.TrimEnd('/') + "/" + strFileName;
            try
            {
                if (Convert.ToBoolean(objDataCollectorService.IsSFTPUpload))
                {
                    using (SftpClient objSftpClient = new SftpClient(objDataCollectorService.SSHHostName, objDataCollectorService.SSHPort > 0 ? objDataCollectorService.SSHPort : 22, objDataCollectorService.FTPUserName, objDataCollectorService.FTPPassword))
                    {
                        objSftpClient.Connect();
                        using (MemoryStream msContent = new MemoryStream(bytContent))
                        {
                            objSftpClient.UploadFile(msContent, strRemotePath, true);
                        }
                        objSftpClient.Disconnect();
                    }
                }
                else
                {
                    FtpWebRequest objRequest = (FtpWebRequest)WebRequest.Create(strRemotePath);
                    objRequest.Method = WebRequestMethods.Ftp.UploadFile;
                    objRequest.Credentials = new NetworkCredential(objDataCollectorService.FTPUserName, objDataCollectorService.FTPPassword);
                    if (Convert.ToBoolean(objDataCollectorService.IsProxyEnable) && !string.IsNullOrWhiteSpace(objDataCollectorService.FTPProxyServer))
                    {
                        objRequest.Proxy = new WebProxy(objDataCollectorService.FTPProxyServer, Convert.ToInt32(objDataCollectorService.FTPProxyPort));
                    }
                    objRequest.ContentLength = bytContent.Length;
                    using (Stream stmRequest = objRequest.GetRequestStream())
                    {
                        stmRequest.Write(bytContent, 0, bytContent.Length);
                    }
                    using (FtpWebResponse objResponse = (FtpWebResponse)objRequest.GetResponse())
                    {
                        Writelog("FTP upload " + strRemotePath + " - " + objResponse.StatusDescription);
                    }
                }
            }
            catch (Exception ex)
            {
                Writelog("Error uploading " + strRemotePath + " - " + ex.Message);
            }
        }

        #endregion

        #region Attendance logs export

        /// <summary>
        /// Sends the attendance of the days since the last send (SendAttLogLastRun, with
        /// StartFromLastRunForAttLogs; otherwise yesterday and today) as a text file to
        /// ExportAttlogsPath and, with IsFTPUpload, to FTPAttendanceLogsPath: one line per
        /// employee and day with the fields of the attendance export (employee code, date, shift,
        /// in, out, late by, early by, duration, overtime, status), joined by AttFieldSeparator;
        /// the name from the Att* file settings. The run is stored.
        /// </summary>
        private void backgroundWorker_AttendanceLogs_DoWork()
        {
            DataCollectorService objDataCollectorService = objDataCollectorService2;
            DateTime dtToDate = DateTime.Now.Date;
            DateTime dtFromDate = dtToDate.AddDays(-1);
            if (Convert.ToBoolean(objDataCollectorService.StartFromLastRunForAttLogs))
            {
                dtFromDate = Convert.ToDateTime(objDataCollectorService.SendAttLogLastRun.Replace("Last Run at ", "")).Date;
            }
            log.Info("{" + DateTime.Now.ToString() + "}Send Attendance Logs from " + dtFromDate.ToString("yyyy-MM-dd") + " to " + dtToDate.ToString("yyyy-MM-dd"));

            string strWhere = "AttendanceDate between #" + dtFromDate.ToString("yyyy-MM-dd") + " 00:00# and #" + dtToDate.ToString("yyyy-MM-dd") + " 23:59:59#";
            DataTable dtAttendance = new DataGridDAL(new TenantDbContext(), new SystemUser() { IsAdmin = 1 }).getDataGridRecords("AttendanceLogs", strWhere, dtFromDate.ToString("yyyy-MM-dd"), dtToDate.ToString("yyyy-MM-dd"), "");
            string strSeparator = GetFieldSeparator(objDataCollectorService.AttFieldSeparator);
            StringBuilder sbContent = new StringBuilder();
            foreach (DataRow dr in dtAttendance.Select("", "AttendanceDate asc"))
            {
                sbContent.AppendLine(string.Join(strSeparator, new string[]
                {
                    dr["EmployeeCode"].ToString(),
                    Convert.ToDateTime(dr["AttendanceDate"]).ToString("yyyy-MM-dd"),
                    dr["ShiftCode"].ToString(),
                    FormatAttendanceTime(dr["InTime"]),
                    FormatAttendanceTime(dr["OutTime"]),
                    ConvertMinuteToProperFormat(Convert.ToDouble(dr["LateBy"] == DBNull.Value ? 0 : dr["LateBy"])),
                    ConvertMinuteToProperFormat(Convert.ToDouble(dr["EarlyBy"] == DBNull.Value ? 0 : dr["EarlyBy"])),
                    ConvertMinuteToProperFormat(Convert.ToDouble(dr["Duration"] == DBNull.Value ? 0 : dr["Duration"])),
                    ConvertMinuteToProperFormat(Convert.ToDouble(dr["OverTime"] == DBNull.Value ? 0 : dr["OverTime"])),
                    dr["StatusCode"].ToString()
                }));
            }

            string strFileName = GetExportFileName(objDataCollectorService.AttIsPrefix, objDataCollectorService.AttPrefixText, objDataCollectorService.AttFileNameFormat, objDataCollectorService.AttFileExtension, objDataCollectorService.IsMakeSinglefileAttLogs, objDataCollectorService.SinglefileAttLogs_FileName);
            if (!string.IsNullOrWhiteSpace(objDataCollectorService.ExportAttlogsPath))
            {
                WiriteAllFileToTargetPath(objDataCollectorService.ExportAttlogsPath.TrimEnd('\\', '/') + "\\" + strFileName, sbContent.ToString(), objDataCollectorService);
            }
            if (Convert.ToBoolean(objDataCollectorService.IsFTPUpload) && !string.IsNullOrWhiteSpace(objDataCollectorService.FTPAttendanceLogsPath))
            {
                UploadExportFile(objDataCollectorService.FTPAttendanceLogsPath, strFileName, sbContent.ToString(), objDataCollectorService);
            }
            SaveLastRunSettings("SendAttLogLastRun", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
        }

        private static string FormatAttendanceTime(object objTime)
        {
            if (objTime == DBNull.Value || objTime == null || Convert.ToDateTime(objTime).Year <= 1900)
            {
                return "";
            }
            return Convert.ToDateTime(objTime).ToString("HH:mm");
        }

        #endregion

        #region Employee synchronization

        /// <summary>
        /// Brings the employees of another system's database (the EmployeeSynchronization
        /// settings: server kind, connection, the employee table and the column of each field)
        /// into the employee master: an employee whose code is new is created with the device code
        /// equal to the code (and the None grade, team, designation and employment type where no
        /// value maps), an existing one gets the name, gender, joining and leaving dates, company,
        /// department, designation and location the source holds. Company, department,
        /// designation and location are matched by their short name or code here. The run is
        /// stored.
        /// </summary>
        private void Process_EmployeeSynchronization()
        {
            log.Info("{" + DateTime.Now.ToString() + "}Process_EmployeeSynchronization Started");
            SettingsDAL objSettingsDAL = new SettingsDAL();
            EmployeeSynchronization objSync = objSettingsDAL.LoadEmployeeSynchronization();
            if (objSync.IsEmployeeSyncEnabled && !string.IsNullOrWhiteSpace(objSync.MappedEmployeeTableName) && !string.IsNullOrWhiteSpace(objSync.MappedEmployeeCode))
            {
                Dictionary<string, string> objColumns = new Dictionary<string, string>
                {
                    { "EmployeeCode", objSync.MappedEmployeeCode }, { "EmployeeName", objSync.MappedEmployeeName },
                    { "CompanyCode", objSync.MappedCompanyCode }, { "DeptCode", objSync.MappedDeptCode },
                    { "Location", objSync.MappedLocation }, { "Designation", objSync.MappedDesignation },
                    { "Gender", objSync.MappedGender }, { "DOJ", objSync.MappedDOJ }, { "DOR", objSync.MappedDOR }
                };
                List<string> lstMapped = objColumns.Where(x => !string.IsNullOrWhiteSpace(x.Value)).Select(x => x.Key).ToList();
                string strSql = "select " + string.Join(",", lstMapped.Select(x => objColumns[x] + " as Sync" + x)) + " from " + objSync.MappedEmployeeTableName;

                DataTable dtSource = new DataTable();
                using (DbConnection objConnection = GetEmployeeSynchronizationConnection(objSync))
                using (DbCommand objCommand = objConnection.CreateCommand())
                {
                    objCommand.CommandText = strSql;
                    using (DbDataReader objReader = objCommand.ExecuteReader())
                    {
                        dtSource.Load(objReader);
                    }
                }
                log.Info("{" + DateTime.Now.ToString() + "}Process_EmployeeSynchronization source employees - " + dtSource.Rows.Count.ToString());

                DeviceDAL objDeviceDAL = new DeviceDAL(new TenantDbContext(), new SystemUser() { IsAdmin = 1 });
                foreach (DataRow dr in dtSource.Rows)
                {
                    try
                    {
                        string strEmployeeCode = dr["SyncEmployeeCode"].ToString().Trim();
                        if (strEmployeeCode == "")
                        {
                            continue;
                        }
                        Func<string, string> Value = x => lstMapped.Contains(x) && dr["Sync" + x] != DBNull.Value ? dr["Sync" + x].ToString().Trim() : "";
                        string strEmployeeName = Value("EmployeeName") == "" ? strEmployeeCode : Value("EmployeeName");
                        int intCompanyId = objSettingsDAL.eTime_ExecuteScalarInt_Parameterize("select CompanyId from Companies where CompanySName=@Code", "", ("@Code", Value("CompanyCode")));
                        int intDepartmentId = objSettingsDAL.eTime_ExecuteScalarInt_Parameterize("select DepartmentId from Departments where DepartmentSName=@Code", "", ("@Code", Value("DeptCode")));
                        int intDesignationId = objSettingsDAL.eTime_ExecuteScalarInt_Parameterize("select DesignationId from Designations where DesignationCode=@Code", "", ("@Code", Value("Designation")));
                        int intLocationId = objSettingsDAL.eTime_ExecuteScalarInt_Parameterize("select LocationId from Locations where LocationCode=@Code", "", ("@Code", Value("Location")));
                        string strGender = Value("Gender").ToUpper().StartsWith("F") ? "Female" : "Male";
                        DateTime dtDOJ = Value("DOJ") == "" ? new DateTime(1900, 1, 1) : Convert.ToDateTime(Value("DOJ"));
                        DateTime dtDOR = Value("DOR") == "" ? new DateTime(3000, 1, 1) : Convert.ToDateTime(Value("DOR"));

                        if (objSettingsDAL.eTime_ExecuteScalarInt_Parameterize("select count(*) from Employees where EmployeeCode=@EmployeeCode and RecordStatus=1", "", ("@EmployeeCode", strEmployeeCode)) == 0)
                        {
                            string strStringCode = "", strNumericCode = "";
                            foreach (char c in strEmployeeCode)
                            {
                                if (char.IsLetter(c)) strStringCode += c;
                                if (char.IsDigit(c)) strNumericCode += c;
                            }
                            objSettingsDAL.eTime_ExecuteNonQuery_Parameterize("Insert into Employees(StringCode,NumericCode,Nomenee2,DepartmentId,CompanyId,CategoryId,Status,MotherName,DOC,Nomenee1,Grade,EmployeeCodeInDevice,DOR,DOJ,Gender,ResidentialAddress,BloodGroup,FatherName,EmployeeName,Email,Designation,DOB,Team,EmployeeCode,EmployementType,PermanentAddress,ShiftRotationMasterId,ReportTo,IsRecieveNotification,LoginName,LoginPassword,ShiftType,RecordStatus,Location) " +
                                "values(@StringCode,@NumericCode,'',@DepartmentId,@CompanyId,1,'Working','',@DOC,'',@Grade,@EmployeeCode,@DOR,@DOJ,@Gender,'','','',@EmployeeName,'',@Designation,@DOB,@Team,@EmployeeCode,@EmployementType,'',0,0,-1,'','','Single Shift in a Day',1,@Location)", "",
                                ("@StringCode", strStringCode), ("@NumericCode", strNumericCode == "" ? "0" : strNumericCode), ("@DepartmentId", intDepartmentId > 0 ? intDepartmentId : 1), ("@CompanyId", intCompanyId > 0 ? intCompanyId : 1),
                                ("@DOC", new DateTime(1900, 1, 1)), ("@Grade", objDeviceDAL.GetNoneGradeId().ToString()), ("@EmployeeCode", strEmployeeCode), ("@DOR", dtDOR), ("@DOJ", dtDOJ), ("@Gender", strGender),
                                ("@EmployeeName", strEmployeeName), ("@Designation", (intDesignationId > 0 ? intDesignationId : objDeviceDAL.GetNoneDesignationId()).ToString()), ("@DOB", new DateTime(1900, 1, 1)),
                                ("@Team", objDeviceDAL.GetNoneTeamId().ToString()), ("@EmployementType", objDeviceDAL.GetNoneEmploymentTypeId().ToString()), ("@Location", (intLocationId > 0 ? intLocationId : objDeviceDAL.GetNoneLocationId()).ToString()));
                            log.Info("{" + DateTime.Now.ToString() + "}Process_EmployeeSynchronization added - " + strEmployeeCode);
                        }
                        else
                        {
                            string strUpdate = "Update Employees set EmployeeName=@EmployeeName";
                            List<(string Name, object Value)> lstParameters = new List<(string Name, object Value)> { ("@EmployeeName", strEmployeeName) };
                            if (Value("Gender") != "") { strUpdate += ",Gender=@Gender"; lstParameters.Add(("@Gender", strGender)); }
                            if (Value("DOJ") != "") { strUpdate += ",DOJ=@DOJ"; lstParameters.Add(("@DOJ", dtDOJ)); }
                            if (Value("DOR") != "") { strUpdate += ",DOR=@DOR"; lstParameters.Add(("@DOR", dtDOR)); }
                            if (intCompanyId > 0) { strUpdate += ",CompanyId=@CompanyId"; lstParameters.Add(("@CompanyId", intCompanyId)); }
                            if (intDepartmentId > 0) { strUpdate += ",DepartmentId=@DepartmentId"; lstParameters.Add(("@DepartmentId", intDepartmentId)); }
                            if (intDesignationId > 0) { strUpdate += ",Designation=@Designation"; lstParameters.Add(("@Designation", intDesignationId.ToString())); }
                            if (intLocationId > 0) { strUpdate += ",Location=@Location"; lstParameters.Add(("@Location", intLocationId.ToString())); }
                            lstParameters.Add(("@EmployeeCode", strEmployeeCode));
                            objSettingsDAL.eTime_ExecuteNonQuery_Parameterize(strUpdate + " where EmployeeCode=@EmployeeCode and RecordStatus=1", "", lstParameters.ToArray());
                        }
                    }
                    catch (Exception ex)
                    {
                        Writelog("Process_EmployeeSynchronization-" + ex.Message);
                    }
                }
            }
            objSettingsDAL.UpdateSettingsScaler("DataCollectorService", "EmployeeSyncLastRun", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "");
            objDataCollectorService2 = objSettingsDAL.GetDataCollectorServiceDetails("");
            log.Info("{" + DateTime.Now.ToString() + "}Process_EmployeeSynchronization End");
        }

        /// <summary>
        /// An open connection to the source database of the employee synchronization: SQL Server
        /// (SQL or Windows authentication), MySQL, or Oracle through OLE DB (host, port and
        /// service name).
        /// </summary>
        private static DbConnection GetEmployeeSynchronizationConnection(EmployeeSynchronization objSync)
        {
            DbConnection objConnection;
            if (objSync.ServerType == "SQL Server")
            {
                objConnection = new SqlConnection("Data Source=" + objSync.DatabaseServer + ";Initial Catalog=" + objSync.DatabaseName + ";" +
                    (objSync.AuthenTicationType == "Windows Authentication" ? "Integrated Security=SSPI;" : "User ID=" + objSync.SQLUserName + ";Password=" + objSync.SQLPassword + ";"));
            }
            else if (objSync.ServerType == "MySQL")
            {
                objConnection = new MySqlConnection("Server=" + objSync.DatabaseServer + ";Port=" + (string.IsNullOrWhiteSpace(objSync.Port) ? "3306" : objSync.Port) + ";Database=" + objSync.DatabaseName + ";Uid=" + objSync.SQLUserName + ";Pwd=" + objSync.SQLPassword + ";");
            }
            else
            {
                objConnection = new OleDbConnection("Provider=OraOLEDB.Oracle;Data Source=(DESCRIPTION = (ADDRESS_LIST = (ADDRESS = (PROTOCOL = TCP)(HOST = " + objSync.DatabaseServer + ")(PORT = " + objSync.Port + ")))(CONNECT_DATA = (SERVICE_NAME = " + objSync.ServiceName + "))); User Id =" + objSync.SQLUserName + "; Password = " + objSync.SQLPassword + ";");
            }
            objConnection.Open();
            return objConnection;
        }

        #endregion
    }
}
