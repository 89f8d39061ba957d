using eTimeMate;
using eTimeMate_Library.ClassObj;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class DeviceDAL : DatabaseGlobal
    {
        #region Monthly DeviceLogs tables

        /// <summary>
        /// Columns of a monthly punch table DeviceLogs_M_YYYY after DeviceLogId: name, SQL Server
        /// type, MS Access type. They are the base punch columns and those the upgrade steps add to
        /// DeviceLogs, so a table made on demand has every column the code reads or writes.
        /// </summary>
        private static readonly string[][] DeviceLogsColumns = new string[][]
        {
            new[] { "DownloadDate", "datetime", "DateTime" },
            new[] { "DeviceId", "int", "Long" },
            new[] { "UserId", "nvarchar(50)", "Text(50)" },
            new[] { "LogDate", "datetime", "DateTime" },
            new[] { "Direction", "nvarchar(255)", "Text(255)" },
            new[] { "AttDirection", "nvarchar(255)", "Text(255)" },
            new[] { "AlternateAttDirection", "nvarchar(255)", "Text(255)" },
            new[] { "StatusCode", "nvarchar(255)", "Text(255)" },
            new[] { "WorkCode", "nvarchar(255)", "Text(255)" },
            new[] { "VerificationMode", "nvarchar(255)", "Text(255)" },
            new[] { "SMSFlag", "int", "Long" },
            new[] { "Remarks", "nvarchar(2000)", "Memo" },
            new[] { "IsApproved", "int", "Long" },
            new[] { "ApprovedBy", "varchar(50)", "Text(50)" },
            new[] { "LogsApproveDeclineDateTime", "datetime", "DateTime" },
            new[] { "Lattitude", "varchar(50)", "Text(50)" },
            new[] { "Longitude", "varchar(50)", "Text(50)" },
            new[] { "NetworkLattitude", "varchar(50)", "Text(50)" },
            new[] { "LogRecordLocation", "varchar(3000)", "Memo" },
            new[] { "AttenndanceMarkingType", "varchar(500)", "Text(100)" },
            new[] { "AttMarkAndroidIMEINo", "varchar(500)", "Text(100)" },
            new[] { "ManagerRemarks", "varchar(500)", "Text(100)" },
            new[] { "Temperature", "float", "Double" },
            new[] { "TemperatureState", "int", "Long" },
            new[] { "IsFTPUpload", "int", "Long" },
            new[] { "GeoFenceDistancePunch", "int", "Long" },
            new[] { "GeoFenceLocationId", "int", "Long" },
            new[] { "IsAttPhotoExists", "int", "Long" },
            new[] { "IsSuccessAPI", "int", "Long" },
            new[] { "APIResponseText", "varchar(200)", "Text(200)" },
            new[] { "LivenessScore", "varchar(50)", "Text(50)" },
            new[] { "MatchingScore", "varchar(50)", "Text(50)" },
            new[] { "IsDateChanged", "int", "Long" },
        };

        /// <summary>
        /// Name of the monthly punch table that holds LogDate, e.g. DeviceLogs_5_2024.
        /// </summary>
        private static string DeviceLogsTableName(DateTime LogDate)
        {
            return "DeviceLogs_" + LogDate.Month.ToString() + "_" + LogDate.Year.ToString();
        }

        /// <summary>
        /// True when the error says a table does not exist: SQL Server error 208 "Invalid object
        /// name" or the MS Access text.
        /// </summary>
        private static bool IsMissingTableError(Exception ex)
        {
            return ex.Message.Contains("Invalid object name") || ex.Message.Contains("cannot find the input table or query");
        }

        /// <summary>
        /// Creates the monthly punch table DeviceLogs_M_YYYY when SQL Server (error 208) or MS
        /// Access reports it missing. TableName may carry "dbo.". On SQL Server with row-level
        /// security the table gets TenantId, filled from the session's tenant, and joins the tenant
        /// security policy, as the monthly attendance tables do.
        /// </summary>
        public void CreateDeviceLogsTableSQLAndMSAccess(string TableName, string AccountName = "")
        {
            string strTableName = TableName.Replace("dbo.", "").Trim();
            string Query;
            if (DatabaseType == "MS Access")
            {
                Query = "CREATE TABLE " + strTableName + "(DeviceLogId AUTOINCREMENT Not Null, " +
                        string.Join(", ", DeviceLogsColumns.Select(c => c[0] + " " + c[2])) +
                        ", Constraint " + strTableName + "_PK Primary Key (DeviceLogId))";
                eTime_ExecuteNonQuery(Query, AccountName);
                Query = "CREATE INDEX IX_UserId_LogDate ON " + strTableName + " (UserId, LogDate)";
                eTime_ExecuteNonQueryWithTryCatch(Query, AccountName);
                return;
            }

            bool IsRLS = _tenantDbContext != null && _tenantDbContext.IsUseSQLServerRLS;
            Query = "CREATE TABLE dbo." + strTableName + "(DeviceLogId int IDENTITY(1,1) NOT NULL, " +
                    string.Join(", ", DeviceLogsColumns.Select(c => c[0] + " " + c[1] + " NULL")) +
                    (IsRLS ? ", TenantId int NOT NULL Default ([dbo].[fn_CurrentTenantId]())" : "") +
                    ", CONSTRAINT [PK_" + strTableName + "] PRIMARY KEY CLUSTERED ([DeviceLogId] ASC))";
            eTime_ExecuteNonQuery(Query, AccountName);

            if (IsRLS)
            {
                Query = "ALTER SECURITY POLICY TenantSecurityPolicy ADD FILTER PREDICATE dbo.fn_TenantPredicate(TenantId) ON dbo." + strTableName + ", ADD BLOCK PREDICATE dbo.fn_TenantPredicate(TenantId) ON dbo." + strTableName + " AFTER INSERT;";
                eTime_ExecuteNonQuery(Query, AccountName);
            }

            // Punches are looked up by employee code and time, and by time alone for a date range.
            Query = "CREATE NONCLUSTERED INDEX [IX_UserId_LogDate] ON [dbo].[" + strTableName + "] (" + (IsRLS ? "TenantId," : "") + "UserId, LogDate) INCLUDE (DeviceId, AttDirection)";
            eTime_ExecuteNonQueryWithTryCatch(Query, AccountName);
            Query = "CREATE NONCLUSTERED INDEX [IX_LogDate] ON [dbo].[" + strTableName + "] (" + (IsRLS ? "TenantId," : "") + "LogDate) INCLUDE (UserId, DeviceId)";
            eTime_ExecuteNonQueryWithTryCatch(Query, AccountName);
        }

        /// <summary>
        /// Mends a punch table after a failed statement: a missing table is created, and each
        /// column that SQL Server reports as "Invalid column name 'X'" (error 207) is added when
        /// it is a known punch column. Other errors are left alone.
        /// </summary>
        public void CreateMissedColumn(string TableName, string ErrorMessage)
        {
            if (string.IsNullOrWhiteSpace(ErrorMessage))
            {
                return;
            }
            if (ErrorMessage.Contains("Invalid object name") || ErrorMessage.Contains("cannot find the input table or query"))
            {
                CreateDeviceLogsTableSQLAndMSAccess(TableName, "");
                return;
            }
            string strTableName = TableName.Replace("dbo.", "").Trim();
            foreach (System.Text.RegularExpressions.Match objMatch in System.Text.RegularExpressions.Regex.Matches(ErrorMessage, @"Invalid column name '(\w+)'"))
            {
                string ColumnName = objMatch.Groups[1].Value;
                string[] Column = DeviceLogsColumns.FirstOrDefault(c => c[0].Equals(ColumnName, StringComparison.OrdinalIgnoreCase));
                if (Column != null)
                {
                    string Query = "alter table " + strTableName + " Add " + Column[0] + " " + (DatabaseType == "MS Access" ? Column[2] : Column[1]);
                    eTime_ExecuteNonQueryWithTryCatch(Query, "");
                }
            }
        }

        /// <summary>
        /// Inserts the punches of one push batch. Each line is comma separated: DeviceId,
        /// DownloadDate, UserId, LogDate, Direction, AttDirection, WorkCode, StatusCode,
        /// VerificationMode, three fields the devices use for their own data, Temperature,
        /// TemperatureState (the last ones may be missing). A punch already stored for the same
        /// employee, time and device is not stored twice, and the attendance of each new punch's
        /// day is marked for recalculation. Stamp is the device's transaction stamp from the push
        /// request; "0" and "9999" mean none. FromDate is the batch's punch date, for the log.
        /// Returns false when the batch could not be stored, so that the caller keeps its file.
        /// </summary>
        public bool AddPushDeviceLogs(StringBuilder strData, string FromDate, string DeviceId, string Stamp)
        {
            try
            {
                AttendanceLogDAL objAttendanceLogDAL = new AttendanceLogDAL(_tenantDbContext, objSessionSystemUser);
                DateTime LastLogDate = DateTime.MinValue;
                foreach (string strLine in strData.ToString().Split('\n'))
                {
                    string[] Fields = strLine.Trim('\r', ' ').Split(',');
                    if (Fields.Length < 4)
                    {
                        continue;
                    }
                    string UserId = Fields[2].Trim();
                    DateTime LogDate;
                    if (UserId == "" || UserId == "0" || !DateTime.TryParse(Fields[3].Trim(), out LogDate) || LogDate.Year <= 1900)
                    {
                        continue;
                    }
                    string Field(int Index) => Fields.Length > Index ? Fields[Index].Trim() : "";
                    double Temperature;
                    double.TryParse(Field(12), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out Temperature);
                    int TemperatureState;
                    int.TryParse(Field(13), out TemperatureState);
                    DateTime DownloadDate;
                    if (!DateTime.TryParse(Field(1), out DownloadDate))
                    {
                        DownloadDate = DateTime.Now;
                    }
                    int LogDeviceId;
                    if (!int.TryParse(Field(0), out LogDeviceId))
                    {
                        LogDeviceId = Convert.ToInt32(DeviceId);
                    }

                    string TableName = DeviceLogsTableName(LogDate);
                    string Query = "Insert into " + TableName + "(DeviceId,DownloadDate,UserId,LogDate,Direction,AttDirection,WorkCode,StatusCode,VerificationMode,IsApproved,SMSFlag,Temperature,TemperatureState) " +
                                   "select @DeviceId,@DownloadDate,@UserId,@LogDate,@Direction,@AttDirection,@WorkCode,@StatusCode,@VerificationMode,1,0,@Temperature,@TemperatureState " +
                                   "where not exists (select 1 from " + TableName + " where UserId=@UserId and LogDate=@LogDate and DeviceId=@DeviceId)";
                    (string Name, object Value)[] Parameters =
                    {
                        ("@DeviceId", LogDeviceId), ("@DownloadDate", DownloadDate), ("@UserId", UserId), ("@LogDate", LogDate),
                        ("@Direction", Field(4)), ("@AttDirection", Field(5)), ("@WorkCode", Field(6)), ("@StatusCode", Field(7)),
                        ("@VerificationMode", Field(8)), ("@Temperature", Temperature), ("@TemperatureState", TemperatureState)
                    };
                    int Inserted;
                    try
                    {
                        Inserted = eTime_ExecuteNonQuery_Parameterize(Query, "", Parameters);
                    }
                    catch (Exception ex) when (IsMissingTableError(ex))
                    {
                        CreateDeviceLogsTableSQLAndMSAccess(TableName, "");
                        Inserted = eTime_ExecuteNonQuery_Parameterize(Query, "", Parameters);
                    }
                    if (Inserted > 0)
                    {
                        objAttendanceLogDAL.UpdateAttendanceEntryByEmployeeCodeInDevice(UserId, LogDate.ToString("yyyy-MM-dd HH:mm:ss"), 1);
                        if (LogDate > LastLogDate)
                        {
                            LastLogDate = LogDate;
                        }
                    }
                }

                if (LastLogDate > DateTime.MinValue)
                {
                    eTime_ExecuteNonQuery_Parameterize("Update Devices set LastLogDownloadDate=@LastLogDownloadDate where DeviceId=@DeviceId", "",
                        ("@LastLogDownloadDate", LastLogDate), ("@DeviceId", Convert.ToInt32(DeviceId)));
                }
                if (!string.IsNullOrWhiteSpace(Stamp) && Stamp != "0" && Stamp != "9999")
                {
                    eTime_ExecuteNonQuery_Parameterize("Update Devices set TransactionStamp=@TransactionStamp where DeviceId=@DeviceId", "",
                        ("@TransactionStamp", Stamp), ("@DeviceId", Convert.ToInt32(DeviceId)));
                }
                return true;
            }
            catch (Exception ex)
            {
                WriteLogs("AddPushDeviceLogs failed for DeviceId " + DeviceId + " batch " + FromDate + " -> " + ex.Message, true);
                return false;
            }
        }

        /// <summary>
        /// True when the employee's punch at LogDate is already flagged as exported
        /// (IsFTPUpload=1). A month without a punch table has exported nothing.
        /// </summary>
        public bool IsFTPExport(DateTime LogDate, string EmployeeCodeInDevice)
        {
            string Query = "select count(*) from " + DeviceLogsTableName(LogDate) + " where UserId=@UserId and LogDate=@LogDate and IsFTPUpload=1";
            try
            {
                return eTime_ExecuteScalarInt_Parameterize(Query, "", ("@UserId", EmployeeCodeInDevice), ("@LogDate", LogDate)) > 0;
            }
            catch (Exception ex) when (IsMissingTableError(ex))
            {
                return false;
            }
        }

        /// <summary>
        /// Stores the result of a no-punch SMS for one employee and day (IsSuccess "1" sent, "0"
        /// failed). The row of that employee and day is updated when it exists, so a resend after a
        /// failure keeps one row.
        /// </summary>
        public void InsertEmployeeNoPunchSMSDetails(string EmployeeId, string LogDate, string IsSuccess, string CloudAccountName)
        {
            DateTime dtLogDate = Convert.ToDateTime(LogDate).Date;
            int SMSFlag = IsSuccess == "1" || IsSuccess.Equals("true", StringComparison.OrdinalIgnoreCase) ? 1 : 0;
            int Updated = eTime_ExecuteNonQuery_Parameterize("Update EmployeeNoPunchSMSDetails set SMSFlag=@SMSFlag where EmployeeId=@EmployeeId and LogDate=@LogDate", CloudAccountName,
                ("@SMSFlag", SMSFlag), ("@EmployeeId", Convert.ToInt32(EmployeeId)), ("@LogDate", dtLogDate));
            if (Updated == 0)
            {
                eTime_ExecuteNonQuery_Parameterize("Insert into EmployeeNoPunchSMSDetails(EmployeeId,LogDate,SMSFlag) values(@EmployeeId,@LogDate,@SMSFlag)", CloudAccountName,
                    ("@EmployeeId", Convert.ToInt32(EmployeeId)), ("@LogDate", dtLogDate), ("@SMSFlag", SMSFlag));
            }
        }

        /// <summary>
        /// Flags the punch of this employee code at LogDateTime as texted (IsSuccess "1") or not
        /// ("0"), so the SMS jobs do not text it again.
        /// </summary>
        public void UpdateDeviceLogSMSFlag(string EmployeeCodeInDevice, string LogDateTime, string IsSuccess, string CloudAccountName)
        {
            DateTime dtLogDate = Convert.ToDateTime(LogDateTime);
            int SMSFlag = IsSuccess == "1" || IsSuccess.Equals("true", StringComparison.OrdinalIgnoreCase) ? 1 : 0;
            string Query = "Update " + DeviceLogsTableName(dtLogDate) + " set SMSFlag=@SMSFlag where UserId=@UserId and LogDate=@LogDate";
            eTime_ExecuteNonQuery_Parameterize(Query, CloudAccountName, ("@SMSFlag", SMSFlag), ("@UserId", EmployeeCodeInDevice), ("@LogDate", dtLogDate));
        }

        #endregion

        #region Devices

        /// <summary>
        /// DeviceId of the device with this serial number, as text; "0" when there is none.
        /// </summary>
        public string GetDeviceIdBySerialNumber(string SerialNumber)
        {
            return eTime_ExecuteScalarInt_Parameterize("select DeviceId from Devices where SerialNumber=@SerialNumber", "", ("@SerialNumber", SerialNumber ?? "")).ToString();
        }

        /// <summary>
        /// DeviceId of the device with this short name, as text; "0" when there is none.
        /// </summary>
        public string GetDeviceIdByDeviceSName(string DeviceSName)
        {
            return eTime_ExecuteScalarInt_Parameterize("select DeviceId from Devices where DeviceSName=@DeviceSName", "", ("@DeviceSName", DeviceSName ?? "")).ToString();
        }

        /// <summary>
        /// Key of the current tenant for the per-tenant sync flags: its database name, or "" when
        /// there is no tenant (a single-company installation).
        /// </summary>
        private string GetTenantKey()
        {
            return _tenantDbContext == null || _tenantDbContext.DatabaseName == null ? "" : _tenantDbContext.DatabaseName;
        }

        /// <summary>
        /// Reads the device-info files that devices of this tenant left in its BiometricInfo folder
        /// and updates each device's info, counts and last ping.
        /// </summary>
        private void UpdateDeviceInfoAndLastPint()
        {
            ProcessBiometricFilesAsync(GetTenantKey()).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Parses a count from a device-info file; anything that is not a whole number counts as 0.
        /// </summary>
        private static long ConvertToLongSafe(string Value)
        {
            long Result;
            return long.TryParse((Value ?? "").Trim(), out Result) ? Result : 0;
        }

        /// <summary>
        /// Sets AttDirection of this device's punches in the single DeviceLogs table after the
        /// device's direction changed: "in" for an In Device, "out" for an Out Device, the
        /// device-reported Direction for a System Direction device, and empty for an Alternate
        /// In\Out Device, whose direction the attendance calculation alternates.
        /// </summary>
        public void UpdateLogDirectionByChangingDeviceDirection(string DeviceId, string DeviceDirection)
        {
            string Query = GetUpdateAttDirectionQuery("DeviceLogs", DeviceDirection);
            eTime_ExecuteNonQuery_Parameterize(Query, "", ("@DeviceId", Convert.ToInt32(DeviceId)));
        }

        /// <summary>
        /// The same as UpdateLogDirectionByChangingDeviceDirection for the monthly punch tables of
        /// the current month and the twelve before it; a month without a table is skipped.
        /// </summary>
        public void UpdateLogDirectionByChangingDeviceDirectionforMonthWiseTable(string DeviceId, string DeviceDirection)
        {
            for (DateTime MonthDate = DateTime.Now.AddYears(-1).Date; MonthDate <= DateTime.Now.Date; MonthDate = MonthDate.AddMonths(1))
            {
                string Query = GetUpdateAttDirectionQuery(DeviceLogsTableName(MonthDate), DeviceDirection);
                try
                {
                    eTime_ExecuteNonQuery_Parameterize(Query, "", ("@DeviceId", Convert.ToInt32(DeviceId)));
                }
                catch (Exception ex) when (IsMissingTableError(ex))
                {
                }
            }
        }

        private static string GetUpdateAttDirectionQuery(string TableName, string DeviceDirection)
        {
            string AttDirection;
            if (DeviceDirection == "In Device")
            {
                AttDirection = "'in'";
            }
            else if (DeviceDirection == "Out Device")
            {
                AttDirection = "'out'";
            }
            else if (DeviceDirection == "System Direction(In\\Out Device)")
            {
                AttDirection = "Direction";
            }
            else
            {
                AttDirection = "''";
            }
            return "Update " + TableName + " set AttDirection=" + AttDirection + " where DeviceId=@DeviceId";
        }

        #endregion

        #region Device commands and users

        /// <summary>
        /// Bulk-copies device commands into TableName (DeviceCommands or its backup
        /// DeviceCommands_bck), mapping DataTable columns to table columns. With
        /// IsAddCommandInFiles the pending commands are also written as command files for the
        /// bridge machine, as AddDeviceCommandCloudAsync does for one command.
        /// </summary>
        public void AddDeviceCommandBulkInsert(DataTable objDataTable, string TableName, bool IsAddCommandInFiles, Hashtable objMappingHashTable, string AccountName)
        {
            if (objDataTable == null || objDataTable.Rows.Count == 0)
            {
                return;
            }
            eTime_BulkInsert(objDataTable, TableName, objMappingHashTable, "", AccountName);
            if (IsAddCommandInFiles)
            {
                foreach (DataRow dr in objDataTable.Rows)
                {
                    if (Convert.ToString(dr["Status"]) != "Pending")
                    {
                        continue;
                    }
                    string DeviceCommand = Convert.ToString(dr["DeviceCommand"]);
                    string HDeviceCommand = objDataTable.Columns.Contains("HDeviceCommand") && dr["HDeviceCommand"] != DBNull.Value ? dr["HDeviceCommand"].ToString() : DeviceCommand;
                    string CmdParmStr = objDataTable.Columns.Contains("CmdParmStr") ? Convert.ToString(dr["CmdParmStr"]) : "";
                    AddCommandInFilesAsync(Convert.ToString(dr["Title"]), DeviceCommand, HDeviceCommand, CmdParmStr, Convert.ToString(dr["SerialNumber"]), AccountName).GetAwaiter().GetResult();
                }
            }
        }

        /// <summary>
        /// Stores an employee's user record as sent by a device (name, privilege, password, card,
        /// validity, and a template when BioId and Bio carry one) in EmployeesBio. The row of the
        /// same employee, device, BioVersion and BioId is replaced, so every template of the
        /// employee on that device is kept once. Every key of objHashtable is an EmployeesBio
        /// column; EmployeeCodeInDevice and DeviceId are required.
        /// </summary>
        public void AddEmployeeBio(Hashtable objHashtable)
        {
            string Query = "Delete from EmployeesBio where EmployeeCodeInDevice=@EmployeeCodeInDevice and DeviceId=@DeviceId and BioVersion=@BioVersion and BioId=@BioId";
            eTime_ExecuteNonQuery_Parameterize(Query, "",
                ("@EmployeeCodeInDevice", Convert.ToString(objHashtable["EmployeeCodeInDevice"])),
                ("@DeviceId", Convert.ToInt32(objHashtable["DeviceId"])),
                ("@BioVersion", objHashtable.ContainsKey("BioVersion") ? Convert.ToString(objHashtable["BioVersion"]) : ""),
                ("@BioId", objHashtable.ContainsKey("BioId") ? Convert.ToInt32(objHashtable["BioId"]) : 0));

            List<string> Columns = objHashtable.Keys.Cast<object>().Select(k => k.ToString()).ToList();
            Query = "Insert into EmployeesBio(" + string.Join(",", Columns) + ") values(" + string.Join(",", Columns.Select(c => "@" + c)) + ")";
            eTime_ExecuteNonQuery_Parameterize(Query, "", Columns.Select(c => ("@" + c, objHashtable[c] ?? (object)DBNull.Value)).ToArray());
        }

        #endregion
    }
}
