using eTimeMate;
using eTimeMate_Library.ClassObj;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class DeviceDAL : DatabaseGlobal
    {
        #region Device commands

        /// <summary>
        /// Queues a device command. objHashtable holds DeviceCommands columns (Title,
        /// DeviceCommand, SerialNumber, Status, CreationDate, ExecutionDate and optionally
        /// HDeviceCommand, CmdParmStr, CmdStr). With DeviceModel set, the command is queued for
        /// every usable device of that model instead of the one SerialNumber. A pending command
        /// with the same title for the same device is not queued twice. In the cloud the command
        /// is also written as a command file for the bridge machine.
        /// </summary>
        public string AddDeviceCommand(Hashtable objHashtable, string DeviceModel = "", string CloudAccountName = "")
        {
            return AddDeviceCommandAsync(objHashtable, DeviceModel, CloudAccountName).GetAwaiter().GetResult();
        }

        public async Task<string> AddDeviceCommandAsync(Hashtable objHashtable, string DeviceModel, string CloudAccountName)
        {
            List<string> SerialNumbers = new List<string>();
            if (string.IsNullOrWhiteSpace(DeviceModel))
            {
                SerialNumbers.Add(Convert.ToString(objHashtable["SerialNumber"]));
            }
            else
            {
                DataTable dt = eTime_ExecuteDataTable_Parameterize("select SerialNumber from Devices where DeviceModel=@DeviceModel and IsNonUsableDevice=0 and IsMEDevice=0", CloudAccountName, ("@DeviceModel", DeviceModel));
                SerialNumbers.AddRange(dt.Rows.Cast<DataRow>().Select(r => Convert.ToString(r["SerialNumber"])).Where(s => !string.IsNullOrWhiteSpace(s)));
            }
            foreach (string SerialNumber in SerialNumbers)
            {
                Hashtable htCommand = (Hashtable)objHashtable.Clone();
                htCommand["SerialNumber"] = SerialNumber;
                if (htCommand["Status"] == null)
                {
                    htCommand["Status"] = "Pending";
                }
                if (htCommand["CreationDate"] == null)
                {
                    htCommand["CreationDate"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                }
                if (htCommand["ExecutionDate"] == null)
                {
                    htCommand["ExecutionDate"] = "1900-01-01";
                }
                await AddDeviceCommandCloudAsync(htCommand, CloudAccountName).ConfigureAwait(false);
            }
            return "Device Command Added Successfully.";
        }

        /// <summary>
        /// Queues a command for a Smart2 (FK protocol) device. HDeviceCommand is the protocol
        /// command code (SET_USER_INFO, DELETE_USER, GET_USER_INFO ...), which the device handler
        /// sends; CmdParmStr is its parameter block. EmployeeCodeInDevice names the employee the
        /// command is for; the callers put it in the title.
        /// </summary>
        public string AddDeviceCommandHysoon(string Title, string EmployeeCodeInDevice, string HDeviceCommand, string SerialNumber, string Status, string CreationDate, string ExecutionDate, string CmdParmStr, string CloudAccountName = "")
        {
            Hashtable htCommand = new Hashtable();
            htCommand.Add("Title", Title);
            htCommand.Add("DeviceCommand", HDeviceCommand);
            htCommand.Add("HDeviceCommand", HDeviceCommand);
            htCommand.Add("SerialNumber", SerialNumber);
            htCommand.Add("Status", Status);
            htCommand.Add("CreationDate", CreationDate);
            htCommand.Add("ExecutionDate", ExecutionDate);
            htCommand.Add("CmdParmStr", CmdParmStr ?? "");
            return AddDeviceCommand(htCommand, "", CloudAccountName);
        }

        /// <summary>
        /// Queues a command for a Smart1 device: DeviceCommand and HDeviceCommand are the numeric
        /// command code, CmdStr and CmdParmStr the encoded command data.
        /// </summary>
        public string AddDeviceCommandWelsato(string Title, string DeviceCommand, string CmdStr, string HDeviceCommand, string SerialNumber, string Status, string CreationDate, string ExecutionDate, string CmdParmStr, string CloudAccountName = "")
        {
            Hashtable htCommand = new Hashtable();
            htCommand.Add("Title", Title);
            htCommand.Add("DeviceCommand", DeviceCommand);
            htCommand.Add("CmdStr", CmdStr ?? "");
            htCommand.Add("HDeviceCommand", HDeviceCommand);
            htCommand.Add("SerialNumber", SerialNumber);
            htCommand.Add("Status", Status);
            htCommand.Add("CreationDate", CreationDate);
            htCommand.Add("ExecutionDate", ExecutionDate);
            htCommand.Add("CmdParmStr", CmdParmStr ?? "");
            return AddDeviceCommand(htCommand, "", CloudAccountName);
        }

        #endregion

        #region Device stamps and firmware

        /// <summary>
        /// Stores the operation stamp a push device reported, so it sends only newer user data.
        /// </summary>
        public void UpdatePushDeviceOPStamp(string SerialNumber, string OPStamp)
        {
            UpdateDeviceOpstampByIdAsync(OPStamp, SerialNumber).GetAwaiter().GetResult();
        }

        public Task UpdatePushDeviceOPStampAsync(string SerialNumber, string OPStamp)
        {
            return UpdateDeviceOpstampByIdAsync(OPStamp, SerialNumber);
        }

        /// <summary>
        /// Stores the transaction stamp a push device reported, so it sends only newer punches.
        /// </summary>
        public void UpdatePushDeviceTransactionStamp(string SerialNumber, string TransactionStamp)
        {
            UpdateDeviceTransactionstampByIdAsync(TransactionStamp, SerialNumber).GetAwaiter().GetResult();
        }

        public Task UpdatePushDeviceTransactionStampAsync(string SerialNumber, string TransactionStamp)
        {
            return UpdateDeviceTransactionstampByIdAsync(TransactionStamp, SerialNumber);
        }

        /// <summary>
        /// Stores the operation stamp an Android attendance device reported (Devices.operationStamp).
        /// </summary>
        public void UpdatePushDeviceOPerationStampAndroidDevice(string SerialNumber, string OperationStamp)
        {
            eTime_ExecuteNonQuery_Parameterize("update Devices set operationStamp=@operationStamp, LastPing=@LastPing where SerialNumber=@SerialNumber", "",
                ("@operationStamp", OperationStamp ?? ""), ("@LastPing", DateTime.Now), ("@SerialNumber", SerialNumber ?? ""));
        }

        /// <summary>
        /// Stores the firmware or push-protocol version a device reported.
        /// </summary>
        public void UpdateDeviceFirmwareVersion(string SerialNumber, string FirmwareVersion)
        {
            if (string.IsNullOrWhiteSpace(FirmwareVersion))
            {
                return;
            }
            eTime_ExecuteNonQuery_Parameterize("update Devices set FirmwareVersion=@FirmwareVersion where SerialNumber=@SerialNumber", "",
                ("@FirmwareVersion", FirmwareVersion), ("@SerialNumber", SerialNumber ?? ""));
        }

        public Task UpdateDeviceFirmwareVersionAsync(string SerialNumber, string FirmwareVersion)
        {
            return Task.Run(() => UpdateDeviceFirmwareVersion(SerialNumber, FirmwareVersion));
        }

        /// <summary>
        /// True when the device's firmware major version is 4 or more, the firmware that takes the
        /// newer user-data layout (the same rule as IsNewFirmware in
        /// GetDeviceDetailsUploadUsers_Dictionary).
        /// </summary>
        public bool IsDeviceNewFirmware(string SerialNumber, string CloudAccountName = "")
        {
            string FirmwareVersion = eTime_ExecuteScalarString_Parameterize("select FirmwareVersion from Devices where SerialNumber=@SerialNumber", CloudAccountName, ("@SerialNumber", SerialNumber ?? ""));
            int MajorVersion;
            return int.TryParse(FirmwareVersion.Split('.')[0].Trim(), out MajorVersion) && MajorVersion >= 4;
        }

        #endregion

        #region Live users in device

        /// <summary>
        /// Stores one batch of the user list a device reported. Rows of the same users of this
        /// device are replaced; users of earlier batches stay. objMappingHashTable maps DataTable
        /// columns to columns of TableName (LiveUsersInDevice); its "idd" column names the user.
        /// </summary>
        public void AddLiveDeviceUsersBulkInsert(DataTable objDataTable, string TableName, Hashtable objMappingHashTable, string DeviceId)
        {
            if (objDataTable == null || objDataTable.Rows.Count == 0)
            {
                return;
            }
            string IddColumn = objMappingHashTable.Keys.Cast<object>().Select(k => k.ToString()).FirstOrDefault(k => Convert.ToString(objMappingHashTable[k]).Equals("idd", StringComparison.OrdinalIgnoreCase));
            if (IddColumn != null)
            {
                foreach (DataRow dr in objDataTable.Rows)
                {
                    eTime_ExecuteNonQuery_Parameterize("Delete from " + TableName + " where DeviceId=@DeviceId and idd=@idd", "",
                        ("@DeviceId", Convert.ToInt32(DeviceId)), ("@idd", Convert.ToString(dr[IddColumn])));
                }
            }
            eTime_BulkInsert(objDataTable, TableName, objMappingHashTable, "", "");
        }

        public Task AddLiveDeviceUsersBulkInsertAsync(DataTable objDataTable, string TableName, Hashtable objMappingHashTable, string DeviceId)
        {
            return Task.Run(() => AddLiveDeviceUsersBulkInsert(objDataTable, TableName, objMappingHashTable, DeviceId));
        }

        #endregion

        #region Punch maintenance

        /// <summary>
        /// Deletes the punches between FromDate and ToDate that match FilterExpression (a condition
        /// on the punch table, e.g. "UserId in('1','2')") from every monthly punch table in the
        /// range, and marks the attendance of those days for recalculation.
        /// </summary>
        public void DeleteDeviceLogs(string FilterExpression, DateTime FromDate, DateTime ToDate)
        {
            AttendanceLogDAL objAttendanceLogDAL = new AttendanceLogDAL(_tenantDbContext, objSessionSystemUser);
            for (DateTime MonthDate = new DateTime(FromDate.Year, FromDate.Month, 1); MonthDate <= ToDate; MonthDate = MonthDate.AddMonths(1))
            {
                string TableName = DeviceLogsTableName(MonthDate);
                string Where = " where LogDate between @FromDate and @ToDate" + (string.IsNullOrWhiteSpace(FilterExpression) ? "" : " and " + FilterExpression);
                try
                {
                    DataTable dt = eTime_ExecuteDataTable_Parameterize("select distinct UserId, LogDate from " + TableName + Where, "",
                        ("@FromDate", FromDate.Date), ("@ToDate", ToDate.Date.AddDays(1).AddSeconds(-1)));
                    eTime_ExecuteNonQuery_Parameterize("Delete from " + TableName + Where, "",
                        ("@FromDate", FromDate.Date), ("@ToDate", ToDate.Date.AddDays(1).AddSeconds(-1)));
                    foreach (DataRow dr in dt.Rows)
                    {
                        objAttendanceLogDAL.UpdateAttendanceEntryByEmployeeCodeInDevice(Convert.ToString(dr["UserId"]), Convert.ToDateTime(dr["LogDate"]).ToString("yyyy-MM-dd HH:mm:ss"), 1);
                    }
                }
                catch (Exception ex) when (IsMissingTableError(ex))
                {
                }
            }
        }

        /// <summary>
        /// Deletes one punch of an employee and marks that day's attendance for recalculation.
        /// </summary>
        public void DeleteDeviceLogs(string EmployeeCodeInDevice, DateTime LogDate)
        {
            eTime_ExecuteNonQuery_Parameterize("Delete from " + DeviceLogsTableName(LogDate) + " where UserId=@UserId and LogDate=@LogDate", "",
                ("@UserId", EmployeeCodeInDevice), ("@LogDate", LogDate));
            new AttendanceLogDAL(_tenantDbContext, objSessionSystemUser).UpdateAttendanceEntryByEmployeeCodeInDevice(EmployeeCodeInDevice, LogDate.ToString("yyyy-MM-dd HH:mm:ss"), 1);
        }

        /// <summary>
        /// Sets the remark of an employee's punch at LogDate in the punch table TableName.
        /// </summary>
        public void UpdateDeviceLogRemarks(string TableName, string LogDate, string EmployeeCodeInDevice, string Remarks)
        {
            DateTime dtLogDate;
            if (!DateTime.TryParse(LogDate, out dtLogDate))
            {
                return;
            }
            eTime_ExecuteNonQuery_Parameterize("Update " + TableName + " set Remarks=@Remarks where UserId=@UserId and LogDate=@LogDate", "",
                ("@Remarks", Remarks ?? ""), ("@UserId", EmployeeCodeInDevice ?? ""), ("@LogDate", dtLogDate));
        }

        /// <summary>
        /// Stores the address looked up for the punch DeviceLogId in the punch table TableName.
        /// </summary>
        public void UpdateDeviceLogRecordLocation(string DeviceLogId, string TableName, string LogRecordLocation, string AccountName = "")
        {
            eTime_ExecuteNonQuery_Parameterize("Update " + TableName + " set LogRecordLocation=@LogRecordLocation where DeviceLogId=@DeviceLogId", AccountName,
                ("@LogRecordLocation", LogRecordLocation ?? ""), ("@DeviceLogId", Convert.ToInt64(DeviceLogId)));
        }

        /// <summary>
        /// Replaces the punch of OldUserId at OldLogDate with the values in objHashtable (punch
        /// columns; LogDate is NewLogDate). The punch moves to another monthly table when its month
        /// changes. The attendance of the old and the new day is marked for recalculation.
        /// </summary>
        public void UpdateDeviceLogs(Hashtable objHashtable, string OldUserId, string NewLogDate, string OldLogDate)
        {
            DateTime dtOldLogDate = Convert.ToDateTime(OldLogDate);
            DateTime dtNewLogDate = Convert.ToDateTime(NewLogDate);
            eTime_ExecuteNonQuery_Parameterize("Delete from " + DeviceLogsTableName(dtOldLogDate) + " where UserId=@UserId and LogDate=@LogDate", "",
                ("@UserId", OldUserId ?? ""), ("@LogDate", dtOldLogDate));

            string TableName = DeviceLogsTableName(dtNewLogDate);
            List<string> Columns = objHashtable.Keys.Cast<object>().Select(k => k.ToString()).ToList();
            string Query = "Insert into " + TableName + "(" + string.Join(",", Columns) + ") values(" + string.Join(",", Columns.Select(c => "@" + c)) + ")";
            (string Name, object Value)[] Parameters = Columns.Select(c => ("@" + c, objHashtable[c] ?? (object)DBNull.Value)).ToArray();
            try
            {
                eTime_ExecuteNonQuery_Parameterize(Query, "", Parameters);
            }
            catch (Exception ex) when (IsMissingTableError(ex))
            {
                CreateDeviceLogsTableSQLAndMSAccess(TableName, "");
                eTime_ExecuteNonQuery_Parameterize(Query, "", Parameters);
            }

            AttendanceLogDAL objAttendanceLogDAL = new AttendanceLogDAL(_tenantDbContext, objSessionSystemUser);
            objAttendanceLogDAL.UpdateAttendanceEntryByEmployeeCodeInDevice(OldUserId, OldLogDate, 1);
            objAttendanceLogDAL.UpdateAttendanceEntryByEmployeeCodeInDevice(Convert.ToString(objHashtable["UserId"]), NewLogDate, 1);
        }

        /// <summary>
        /// Flags the attendance row AttendanceLogId of the month of LogDate as texted ("1") or not
        /// ("0").
        /// </summary>
        public void UpdateAttendanceLogSMSFlag(string AttendanceLogId, string SMSFlag, string LogDate)
        {
            DateTime dtLogDate = Convert.ToDateTime(LogDate);
            string TableName = "AttendanceLogs_" + dtLogDate.Month.ToString() + "_" + dtLogDate.Year.ToString();
            eTime_ExecuteNonQuery_Parameterize("Update " + TableName + " set SMSFlag=@SMSFlag where AttendanceLogId=@AttendanceLogId", "",
                ("@SMSFlag", SMSFlag == "1" ? 1 : 0), ("@AttendanceLogId", Convert.ToInt32(AttendanceLogId)));
        }

        #endregion

        #region ESS punches

        /// <summary>
        /// Adds a punch entered through ESS (an approved attendance regularisation). objHashtable
        /// holds punch columns with DeviceId, UserId and LogDate. Refused when the employee's
        /// attendance of that day is locked.
        /// </summary>
        public string AddESSDeviceLogs(Hashtable objHashtable)
        {
            string LockMessage = GetESSAttendanceLockMessage(objHashtable);
            if (LockMessage != "")
            {
                return LockMessage;
            }
            AddDeviceLogs(objHashtable, 0);
            return "Device Log Added Successfully.";
        }

        /// <summary>
        /// Records the manager's decision on a regularisation punch: IsApproved 1 approves, 2
        /// declines. The employee's pending punch at that time is updated; when there is none the
        /// punch is added with the decision. Refused when the attendance of that day is locked.
        /// </summary>
        public string ApproveDeclineESSDeviceLogs(Hashtable objHashtable)
        {
            string LockMessage = GetESSAttendanceLockMessage(objHashtable);
            if (LockMessage != "")
            {
                return LockMessage;
            }
            DateTime LogDate = Convert.ToDateTime(objHashtable["LogDate"]);
            string UserId = Convert.ToString(objHashtable["UserId"]);
            int IsApproved = Convert.ToInt32(objHashtable["IsApproved"]);
            int Updated = 0;
            try
            {
                Updated = eTime_ExecuteNonQuery_Parameterize("Update " + DeviceLogsTableName(LogDate) + " set IsApproved=@IsApproved, ApprovedBy=@ApprovedBy, LogsApproveDeclineDateTime=@LogsApproveDeclineDateTime where UserId=@UserId and LogDate=@LogDate", "",
                    ("@IsApproved", IsApproved), ("@ApprovedBy", objSessionSystemUser == null ? "" : (objSessionSystemUser.LoginName ?? "")), ("@LogsApproveDeclineDateTime", DateTime.Now),
                    ("@UserId", UserId), ("@LogDate", LogDate));
            }
            catch (Exception ex) when (IsMissingTableError(ex))
            {
            }
            if (Updated == 0)
            {
                AddDeviceLogs(objHashtable, 0);
            }
            new AttendanceLogDAL(_tenantDbContext, objSessionSystemUser).UpdateAttendanceEntryByEmployeeCodeInDevice(UserId, LogDate.ToString("yyyy-MM-dd HH:mm:ss"), 1);
            return IsApproved == 1 ? "Device Log Approved Successfully." : "Device Log Declined Successfully.";
        }

        private string GetESSAttendanceLockMessage(Hashtable objHashtable)
        {
            string LogDate = Convert.ToDateTime(objHashtable["LogDate"]).ToString("yyyy-MM-dd");
            int EmployeeId = eTime_ExecuteScalarInt_Parameterize("select EmployeeId from Employees where EmployeeCodeInDevice=@EmployeeCodeInDevice and RecordStatus=1", "",
                ("@EmployeeCodeInDevice", Convert.ToString(objHashtable["UserId"])));
            AttMonthDAL objAttMonthDAL = new AttMonthDAL(_tenantDbContext, objSessionSystemUser);
            if (objAttMonthDAL.IsAttendanceLockedByEmployeeId(LogDate, LogDate, EmployeeId, ""))
            {
                return "Attendance has been locked for " + Convert.ToDateTime(LogDate).ToString("dd-MMM-yyyy") + ".";
            }
            return "";
        }

        /// <summary>
        /// Pending attendance-regularisation punches (IsApproved=0) between FromDate and ToDate of
        /// the employees whose device codes are listed (quoted and comma separated).
        /// </summary>
        public DataTable GetEmployeeAppliedAttRegularizeEntryESSForAllDate(string EmployeeCodeInDevices, DateTime FromDate, DateTime ToDate)
        {
            return GetEmployeeAppliedAttRegularizeEntry(ToListFilter("EmployeeCodeInDevice", EmployeeCodeInDevices), FromDate, ToDate);
        }

        /// <summary>
        /// Pending attendance overrides between FromDate and ToDate of the listed employee ids.
        /// </summary>
        public DataTable GetEmployeeAppliedAttOverrideEntryESSForAllDate(string EmployeeIds, DateTime FromDate, DateTime ToDate)
        {
            return GetEmployeeAppliedAttOverrideEntry(ToListFilter("Employees.EmployeeId", ToNumericIdList(EmployeeIds)), FromDate, ToDate);
        }

        /// <summary>
        /// Pending overtime claims between FromDate and ToDate of the listed employee ids.
        /// </summary>
        public DataTable GetEmployeeAppliedOTClaimEntryESSForAllDate(string EmployeeIds, DateTime FromDate, DateTime ToDate)
        {
            return GetOverTimeApprovalEntries(ToListFilter("Employees.EmployeeId", ToNumericIdList(EmployeeIds)), FromDate, ToDate, 0);
        }

        /// <summary>
        /// "Column in (list)" for a comma separated list, ignoring a trailing comma; an empty list
        /// matches nothing.
        /// </summary>
        private static string ToListFilter(string ColumnName, string CommaSeparatedList)
        {
            string List = (CommaSeparatedList ?? "").Trim().Trim(',');
            return List == "" ? "1=0" : ColumnName + " in (" + List + ")";
        }

        #endregion
    }
}
