/*
 * Maintains the device master data of a time-attendance database. It adds missing columns to a
 * device-log table in the right dialect, validates, imports, reads, exports and deletes device and
 * device-group rows, keeps the SMSDirection serial-number list, and records device operation logs.
 * Each method builds a SQL string and passes it to helpers inherited from DatabaseGlobal (the
 * eTime_ExecuteScalar, eTime_ExecuteNonQuery and eTime_FillDataTable families). The state it
 * relies on is inherited: DatabaseType, the tenant context, the session user and the logging
 * object. Log rows live in monthly tables named DeviceLogs_{month}_{year}, so log checks and log
 * deletes walk a window of months around the current date.
 */
using eTimeMate_Library.ClassObj;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Threading.Tasks;
using System.Web.UI.WebControls;
using eTimeMate;

namespace eTimeMate_Library.Data_Access_Layler
{
   public partial class DeviceDAL : DatabaseGlobal
    {

        /// <summary>
        /// Adds the location, temperature, geofence, API-result, approval and photo-flag columns to
        /// the given log table, one ALTER statement per column, using the column syntax of the
        /// configured database. The table name is concatenated as given, so the caller must pass
        /// the exact table name.
        /// </summary>
        public void CreateDeviceLogsMissingColumns(string TableName )
        {
            string strCommand = "";
            // The Oracle branch wraps each column in parentheses and uses varchar2/Number types.
            // Most of its commands are upper-cased as a whole, which also upper-cases the table
            // name. The Temperature, TemperatureState and IsAttPhotoExists commands are sent
            // without that conversion.
            if (DatabaseType == "Oracle")
            {
                strCommand = "alter table " + TableName + " Add (Lattitude varchar2(50))";
                eTime_ExecuteNonQueryWithTryCatch(strCommand.ToUpper());

                strCommand = "alter table " + TableName + " Add (Longitude varchar2(50))";
                eTime_ExecuteNonQueryWithTryCatch(strCommand.ToUpper());

                strCommand = "alter table " + TableName + " Add (LogRecordLocation varchar2(250))";
                eTime_ExecuteNonQueryWithTryCatch(strCommand.ToUpper());

                strCommand = "alter table " + TableName + " Add (Temperature float)";
                eTime_ExecuteNonQueryWithTryCatch(strCommand);

                strCommand = "alter table " + TableName + " Add (TemperatureState Number(10,0))";
                eTime_ExecuteNonQueryWithTryCatch(strCommand);

                strCommand = "alter table " + TableName + " Add (GeoFenceLocationId Number(10,0))";
                eTime_ExecuteNonQueryWithTryCatch(strCommand.ToUpper());

                // The Oracle branch adds ISSUCCESSAPI and APIRESPONSETEXT together in one
                // statement, while the other two branches add them separately.
                strCommand = "alter table " + TableName + " Add (ISSUCCESSAPI NUMBER(10,0),APIRESPONSETEXT VARCHAR2(200))";
                eTime_ExecuteNonQueryWithTryCatch(strCommand.ToUpper());

                strCommand = "alter table " + TableName + " Add (approvedby VARCHAR2(200))";
                eTime_ExecuteNonQueryWithTryCatch(strCommand.ToUpper());

                strCommand = "alter table " + TableName + " Add (GeoFenceDistancePunch NUMBER(10,0))";
                eTime_ExecuteNonQueryWithTryCatch(strCommand.ToUpper());

                strCommand = "alter table " + TableName + " Add (IsAttPhotoExists Number(10,0))";
                eTime_ExecuteNonQueryWithTryCatch(strCommand);
            }
            else if (DatabaseType == "MS Access")
            {
                strCommand = "alter table " + TableName + " Add Lattitude Text(50)";
                eTime_ExecuteNonQueryWithTryCatch(strCommand);

                strCommand = "alter table " + TableName + " Add Longitude Text(50)";
                eTime_ExecuteNonQueryWithTryCatch(strCommand);

                strCommand = "alter table " + TableName + " Add LogRecordLocation Text(250)";
                eTime_ExecuteNonQueryWithTryCatch(strCommand);

                strCommand = "alter table " + TableName + " Add Temperature float";
                eTime_ExecuteNonQueryWithTryCatch(strCommand);

                strCommand = "alter table " + TableName + " Add  TemperatureState int";
                eTime_ExecuteNonQueryWithTryCatch(strCommand);

                strCommand = "alter table " + TableName + " Add GeoFenceLocationId int";
                eTime_ExecuteNonQueryWithTryCatch(strCommand);

                strCommand = "alter table " + TableName + " Add IsSuccessAPI int";
                eTime_ExecuteNonQueryWithTryCatch(strCommand);

                strCommand = "alter table " + TableName + " Add APIResponseText Text(200)";
                eTime_ExecuteNonQueryWithTryCatch(strCommand);

                strCommand = "alter table " + TableName + " Add ApprovedBy Text(50)";
                eTime_ExecuteNonQueryWithTryCatch(strCommand);

                strCommand = "alter table " + TableName + " Add GeoFenceDistancePunch int";
                eTime_ExecuteNonQueryWithTryCatch(strCommand);

                strCommand = "alter table " + TableName + " Add IsAttPhotoExists int";
                eTime_ExecuteNonQueryWithTryCatch(strCommand);
            }
            else
            {
                strCommand = "alter table " + TableName + " Add Lattitude varchar(50)";
                eTime_ExecuteNonQueryWithTryCatch(strCommand);

                strCommand = "alter table " + TableName + " Add Longitude varchar(50)";
                eTime_ExecuteNonQueryWithTryCatch(strCommand);

                strCommand = "alter table " + TableName + " Add LogRecordLocation nvarchar(1000)"; 
                eTime_ExecuteNonQueryWithTryCatch(strCommand);

                strCommand = "alter table " + TableName + " Add  TemperatureState int";
                eTime_ExecuteNonQueryWithTryCatch(strCommand);

                strCommand = "alter table " + TableName + " Add Temperature float";
                eTime_ExecuteNonQueryWithTryCatch(strCommand);

                strCommand = "alter table " + TableName + " Add GeoFenceLocationId int";
                eTime_ExecuteNonQueryWithTryCatch(strCommand);

                strCommand = "alter table " + TableName + " Add IsSuccessAPI int";
                eTime_ExecuteNonQueryWithTryCatch(strCommand);

                strCommand = "alter table " + TableName + " Add  APIResponseText varchar(250)";
                eTime_ExecuteNonQueryWithTryCatch(strCommand);

                strCommand = "alter table " + TableName + " Add ApprovedBy varchar(50)";
                eTime_ExecuteNonQueryWithTryCatch(strCommand);

                strCommand = "alter table " + TableName + " Add GeoFenceDistancePunch int";
                eTime_ExecuteNonQueryWithTryCatch(strCommand);

                strCommand = "alter table " + TableName + " Add LivenessScore varchar(50)";
                eTime_ExecuteNonQueryWithTryCatch(strCommand);

                strCommand = "alter table " + TableName + " Add MatchingScore varchar(50)";
                eTime_ExecuteNonQueryWithTryCatch(strCommand);

                strCommand = "alter table " + TableName + " Add FTPUploadOn datetime";
                eTime_ExecuteNonQueryWithTryCatch(strCommand);

                strCommand = "alter table " + TableName + " Add IsAttPhotoExists int";
                eTime_ExecuteNonQueryWithTryCatch(strCommand);
            }
        }

        /// <summary>
        /// Uses TOP 1 with no ORDER BY, so when several devices have a ServerURL, the query does
        /// not define which device's value is returned.
        /// </summary>
        public string GetApplicationURL()
        {
            string sqlstr = "Select top 1 ServerURL from Devices where ServerURL is not null";
            return eTime_ExecuteScalarStr(sqlstr);
        }
        /// <summary>
        /// Skips both null and empty MajorVer values, so it returns the first device that actually
        /// has a version string.
        /// </summary>
        public string GetNonNullMajorVer()
        {
            string sqlstr = "Select top 1 MajorVer from Devices where MajorVer is not null and MajorVer<>''";
            return eTime_ExecuteScalarStr(sqlstr);
        }

        public string GetNonNullMinorVer()
        {
            string sqlstr = "Select top 1 MinorVer from Devices where MinorVer is not null and MinorVer<>''";
            return eTime_ExecuteScalarStr(sqlstr);
        }

        /// <summary>
        /// Returns true only when the device user code has a row in EmployeesBio and also in
        /// UsersFP. The second query runs only after the first one finds a row.
        /// </summary>
        public bool IsUserExists(string EmployeeCodeInDevice)
        {
            string sqlstr = "Select TOP 1  1 from EmployeesBio where EmployeeCodeInDevice='" + EscapeSqlLiteral(EmployeeCodeInDevice) + "'";
            if (!eTime_ExecuteScalarbool(sqlstr))
            {
                return false;
            }
            sqlstr = "Select 1 from UsersFP where EmployeeCodeInDevice='" + EscapeSqlLiteral(EmployeeCodeInDevice) + "'";
            return eTime_ExecuteScalarbool(sqlstr);
        }

        /// <summary>
        /// Async counterpart of IsUserExists that uses the cloud scalar helper. It applies the same
        /// two-table rule and short-circuits the same way.
        /// </summary>
        public async Task<bool> IsUserExistsAsync(string EmployeeCodeInDevice)
        {
            string sqlstr = "Select TOP 1  1 from EmployeesBio where EmployeeCodeInDevice='" + EscapeSqlLiteral(EmployeeCodeInDevice) + "'";
            if (!await eTime_ExecuteScalarBool_CloudAsync(sqlstr))
            {
                return false;
            }
            sqlstr = "Select 1 from UsersFP where EmployeeCodeInDevice='" + EscapeSqlLiteral(EmployeeCodeInDevice) + "'";
            return await eTime_ExecuteScalarBool_CloudAsync(sqlstr);
        }

        /// <summary>
        /// Counts only devices that are usable and not flagged IsMEDevice, so the total leaves
        /// those rows out.
        /// </summary>
        public int GeTotalDeviceCount()
        {
            string sqlstr = "Select count(*) from Devices where IsNonUsableDevice=0 and IsMEDevice=0";
            return eTime_ExecuteScalarInt(sqlstr);
        }

        /// <summary>
        /// Updates a DeviceGroups row when DeviceGroupId is greater than 0; otherwise it inserts
        /// one. A missing or null key converts to 0 and therefore inserts. The key is removed from
        /// the caller's Hashtable in both paths so it is not written as a column, which means the
        /// caller's table is changed. A log entry is written only on insert.
        /// </summary>
        public string AddorEditDeviceGroup(Hashtable objHashtable)
        {
            string sqlstr = "";
            if (Convert.ToInt16(objHashtable["DeviceGroupId"]) > 0)
            {
                string DeviceGroupId = objHashtable["DeviceGroupId"].ToString();
                objHashtable.Remove("DeviceGroupId");
                string strWhere = "DeviceGroupId=" + DeviceGroupId;
                sqlstr = generateUpdateCommand("DeviceGroups", objHashtable, strWhere);
                eTime_ExecuteNonQuery(sqlstr);
                return "Device Group Updated Successfully.";
            }
            else
            {
                objHashtable.Remove("DeviceGroupId");
                sqlstr = generateInsertCommand("DeviceGroups", objHashtable);
                eTime_ExecuteNonQuery(sqlstr);
                objLoggingManagement.InserLog("AddorEditDeviceGroup", "0", "0", "");
                return "Device Group Added Successfully.";
            }
        }

        /// <summary>
        /// Upserts a device keyed by SerialNumber. Validation runs first, but
        /// UpdateAttendanceEntryForMasterChanges is called before the validation result is checked,
        /// so it runs even when the import is then rejected with the validation message.
        /// </summary>
        public string ImportDevice123(Hashtable objHashtable)
        {
            string validate = validateImportDevice(objHashtable);
            string sqlstr = "";
            AttendanceLogDAL objAttendanceLogDAL = new AttendanceLogDAL(_tenantDbContext,objSessionSystemUser);
            objAttendanceLogDAL.UpdateAttendanceEntryForMasterChanges();

            if (validate == "")
            {
                sqlstr = "Select DeviceId from Devices where SerialNumber='" + EscapeSqlLiteral(objHashtable["SerialNumber"].ToString()) + "'";
                int DeviceId = 0;
                // The device id is read as a 16-bit integer. If there is no match, or the read or
                // conversion fails, DeviceId stays 0 and the row is inserted as a new device.
                try
                {
                    DeviceId = Convert.ToInt16(eTime_ExecuteScalar(sqlstr));
                }
                catch(Exception) { }
                if (DeviceId > 0)
                {
                    // These three keys are removed from the caller's Hashtable before the update,
                    // so an import never overwrites the stored stamps or the last download date of
                    // an existing device.
                    objHashtable.Remove("TransactionStamp");
                    objHashtable.Remove("OpStamp");
                    objHashtable.Remove("LastLogDownloadDate");
                    sqlstr = generateUpdateCommand("Devices", objHashtable, "DeviceId=" + DeviceId.ToString());
                    eTime_ExecuteNonQuery(sqlstr);
                    objLoggingManagement.InserLog(" Import Device -" + objHashtable["DeviceSName"].ToString(), "0", "0", "");
                    return "Device Updated Successfully.";
                }
                else
                {
                    sqlstr = generateInsertCommand("Devices", objHashtable);
                    eTime_ExecuteNonQuery(sqlstr);
                    objLoggingManagement.InserLog(" Import Device -" + objHashtable["DeviceSName"].ToString(), "0", "0", "");
                    return "Device Added Successfully.";
                }
            }
            else
            {
                return validate;
            }
        }

        /// <summary>
        /// Runs a statement built entirely by the caller without changing it.
        /// </summary>
        public void UpdateDevicePushDetails(string StrSQL)
        {
            eTime_ExecuteNonQuery(StrSQL);
        }

        /// <summary>
        /// Copies the firmware version for this serial from VSeriesDeviceFirmware into
        /// Devices.FirmwareVersion. The count query guards the update, so nothing changes when the
        /// serial has no firmware row.
        /// </summary>
        public void UpdateNSeriesDeviceFirmware(string DeviceSerialNumber)
        {
            string sqlstr = "select count(*) from VSeriesDeviceFirmware where DeviceSerialNumber='" + EscapeSqlLiteral(DeviceSerialNumber) + "'";
            if (eTime_ExecuteScalarInt(sqlstr) > 0)
            {
                sqlstr = "select DeviceFirmwareVersion from VSeriesDeviceFirmware where DeviceSerialNumber='" + EscapeSqlLiteral(DeviceSerialNumber) + "'";
                string DeviceFirmwareVersion = eTime_ExecuteScalarStr(sqlstr);
                sqlstr = "update Devices set FirmwareVersion='" + EscapeSqlLiteral(DeviceFirmwareVersion) + "' where SerialNumber='" + EscapeSqlLiteral(DeviceSerialNumber) + "'";
                eTime_ExecuteNonQuery(sqlstr);
            }
        }

        /// <summary>
        /// Replaces a null MachineId with 0 on every device row.
        /// </summary>
        public void UpdateNullMachinId()
        {
            string sqlstr = "Update Devices set MachineId=0 where MachineId is null";
            eTime_ExecuteNonQuery(sqlstr);
        }

        /// <summary>
        /// Inserts an operation log only when no row already exists for the same SerialNumber and
        /// DeviceOperationLogExecutedOn. Repeated reports of the same event from a device are
        /// therefore stored once.
        /// </summary>
        public void AddDeviceOperationLogs(int DeviceOperationLogCode, string DeviceOperationLogExecutedOn, string SerialNumber, string SLogDescription, string UserId, string EnrollUserId)
        {
            string sqlstr = "Select 1 from DeviceOperationLogs where SerialNumber='" + EscapeSqlLiteral(SerialNumber) + "' and DeviceOperationLogExecutedOn='" + EscapeSqlLiteral(DeviceOperationLogExecutedOn) + "'";
            if (eTime_ExecuteScalarInt(sqlstr) == 0)
            {
                sqlstr = "Insert into DeviceOperationLogs(DeviceOperationLogCode, DeviceOperationLogExecutedOn, SerialNumber,SLogDescription,UserId,EnrollUserId) values(" + DeviceOperationLogCode.ToString() + ",'" + EscapeSqlLiteral(DeviceOperationLogExecutedOn) + "','" + EscapeSqlLiteral(SerialNumber) + "','" + EscapeSqlLiteral(SLogDescription) + "','" + EscapeSqlLiteral(UserId) + "','" + EscapeSqlLiteral(EnrollUserId) + "')";
                eTime_ExecuteNonQuery(sqlstr);
            }
        }

        /// <summary>
        /// Parses LastLogDownloadDate with the current culture and re-renders it as yyyy-MM-dd
        /// HH:mm:ss between # delimiters, the Access date-literal form. DeviceId is trimmed and
        /// parsed as a long, so a non-numeric id throws before any SQL is sent. CloudAccountName is
        /// passed to the execute helper as given.
        /// </summary>
        public void UpdateDeviceLastLogDownloadDate(string DeviceId, string LastLogDownloadDate, string CloudAccountName = "")
        {
            string sqlstr = "update Devices set LastLogDownloadDate=#" + DateTime.Parse(LastLogDownloadDate).ToString("yyyy-MM-dd HH:mm:ss") + "# where DeviceId=" + long.Parse(DeviceId.Trim()).ToString();
            eTime_ExecuteNonQuery(sqlstr, CloudAccountName);
        }

        /// <summary>
        /// Takes a comma-separated list and skips blank entries; for example "A,,B" processes A and
        /// B. For each serial it deletes and then re-inserts the row, so a serial that is already
        /// listed ends up with exactly one row.
        /// </summary>
        public void UpdateBlackListedSerialNumber(string BlockedSerialNumber)
        {
            string[] BlockedSerialNumberArr = BlockedSerialNumber.Split(',');
            foreach (string Sno in BlockedSerialNumberArr)
            {
                if (!string.IsNullOrWhiteSpace(Sno))
                {
                    string sqlstr = "Delete from SMSDirection where SerialNumber='" + EscapeSqlLiteral(Sno) + "'";
                    eTime_ExecuteNonQuery(sqlstr);
                    sqlstr = "Insert into SMSDirection(SerialNumber) values('" + EscapeSqlLiteral(Sno) + "')";
                    eTime_ExecuteNonQuery(sqlstr);
                }
            }
        }

        /// <summary>
        /// Clears the whole SMSDirection list.
        /// </summary>
        public void DeleteAllBlackListedSerialNumber()
        {
            string sqlstr = "Delete from SMSDirection";
            eTime_ExecuteNonQuery(sqlstr);
        }

        /// <summary>
        /// Returns false at once for any serial that HasSpecialChars flags. Otherwise the serial is
        /// placed between quotes without EscapeSqlLiteral. A null scalar, meaning no row, also
        /// yields false.
        /// </summary>
        public bool IseSerialNumberBlackListed(string SerialNumber)
        {
            if (CommonFunction.HasSpecialChars(SerialNumber))
                return false;
            string sqlstr = "select 1  from SMSDirection where SerialNumber='" + SerialNumber + "'";
            object objReturn = eTime_ExecuteScalar(sqlstr);
            if (objReturn != null && Convert.ToInt16(objReturn) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }

        }

        /// <summary>
        /// Returns the TimeZone column of the device with this serial, as the scalar-string helper
        /// reports it.
        /// </summary>
        public string GetTimeZoneBySerialNumber(string SerialNumber)
        {
            string sqlstr = "select TimeZone  from Devices where SerialNumber='" + EscapeSqlLiteral(SerialNumber) + "'";
            return eTime_ExecuteScalarStr(sqlstr);
        }
        /// <summary>
        /// Async form of GetTimeZoneBySerialNumber, passing an empty string as the helper's second
        /// argument.
        /// </summary>
        public async Task<string> GetTimeZoneBySerialNumberAsync(string SerialNumber)
        {
            string sqlstr = "select TimeZone  from Devices where SerialNumber='" + EscapeSqlLiteral(SerialNumber) + "'";
            return await eTime_ExecuteScalarStrAsync(sqlstr, "");
        }
        /// <summary>
        /// Stamps LastPing with the server's local time in Access # literal form. The DeviceId must
        /// parse as a long after trimming, or a FormatException is thrown before the update.
        /// </summary>
        public void UpdateDeviceLastPingByDeviceId(string DeviceId)
        {
            string strSqlCommand = "Update Devices  set LastPing=#" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "# where DeviceId=" + long.Parse(DeviceId.Trim()).ToString();


            eTime_ExecuteNonQueryWithTryCatch(strSqlCommand);
        }
        /// <summary>
        /// Builds a comma-joined list of the serials of usable, non-IsMEDevice devices. Each serial
        /// is followed by a comma, so two devices give "S1,S2," and no devices give "".
        /// </summary>
        public string GetAllSerialNumber()
        {
            string SerialNumber = "";
            string sqlstr = "Select SerialNumber from Devices  where IsNonUsableDevice=0 and IsMEDevice=0";
            DataTable objDataTable = new DataTable();
            eTime_FillDataTable(sqlstr, "", objDataTable);

            foreach (DataRow objDataRow in objDataTable.Rows)
            {
                SerialNumber += objDataRow["SerialNumber"].ToString() + ",";
            }
            return SerialNumber;
        }

        /// <summary>
        /// Returns the first failing check's message, or "" when all checks pass. The order is
        /// short name, full name, serial, IP address (only when ConnectionType is not USB),
        /// short-name length, duplicate name, then duplicate serial. Any exception, such as a
        /// missing key or a DeviceId that does not parse, ends the checks and also returns "".
        /// </summary>
        public string validateDevice(Hashtable objHashtable)
        {
            string returnResult;
            try
            {
                if (objHashtable["DeviceSName"].ToString().Trim() == "")
                {
                    returnResult = "Please enter the DeviceSName.";
                    return returnResult;
                }
                if (objHashtable["DeviceFName"].ToString().Trim() == "")
                {
                    returnResult = "Please enter the DeviceFName.";
                    return returnResult;
                }
                if (objHashtable["SerialNumber"].ToString().Trim() == "")
                {
                    returnResult = "Please enter the Device SerialNumber.";
                    return returnResult;
                }
                if (objHashtable["ConnectionType"].ToString() != "USB" && objHashtable["IpAddress"].ToString().Trim() == "")
                {
                    returnResult = "Please enter the IP Address.";
                    return returnResult;
                }
                // The length is measured after trimming, so a name of exactly 50 characters is
                // accepted.
                if (objHashtable["DeviceSName"].ToString().Trim().Length > 50)
                {
                    returnResult = "Please enter the DeviceSName with less than 50 character.";
                    return returnResult;
                }
                // DeviceId is re-rendered from a parsed long before it is used in SQL. The
                // duplicate queries exclude the device's own id, so an edited device does not
                // clash with itself; a new device with id 0 is compared against all rows.
                string DeviceId = long.Parse(objHashtable["DeviceId"].ToString().Trim()).ToString();
                string sqlstr = "SELECT Count(*) from Devices where DeviceSName='" + EscapeSqlLiteral(objHashtable["DeviceSName"].ToString()) + "' and DeviceId<>" + DeviceId;
                if (Convert.ToInt16(eTime_ExecuteScalar(sqlstr)) > 0)
                {
                    returnResult = "Device Name is already exists";
                    return returnResult;
                }
                sqlstr = "SELECT Count(*) from Devices where SerialNumber='" + EscapeSqlLiteral(objHashtable["SerialNumber"].ToString()) + "' and DeviceId<>" + DeviceId;
                if (Convert.ToInt16(eTime_ExecuteScalar(sqlstr)) > 0)
                {
                    returnResult = "Device SerialNumber is already exists";
                    return returnResult;
                }
            }
            catch (Exception) { }
            return "";
        }

        /// <summary>
        /// Reads the matching rows into a table and reports whether any exist. The table is
        /// disposed before returning.
        /// </summary>
        public bool IsDeviceExists(string SerialNumber)
        {
            string strSQL = string.Empty;
            strSQL = "select 1 from Devices where SerialNumber='" + EscapeSqlLiteral(SerialNumber) + "'";

            DataTable objdatatable = eTime_ReturnDataTable(strSQL);
            bool ret = (objdatatable.Rows.Count > 0);
            objdatatable.Dispose();
            return ret;
        }

        /// <summary>
        /// Loads the first device whose short name matches into a Biometric object. When no row
        /// matches, it returns a new Biometric with its default values.
        /// </summary>
        public Biometric GetDeviceDetailsByDeviceSName(string DeviceSName)
        {
            Biometric objMachineList = new Biometric();

            string sqlstr = "select * from Devices where DeviceSName='" + EscapeSqlLiteral(DeviceSName.ToString()) + "'";
            DataTable objDataTable = eTime_ReturnDataTable(sqlstr);

            if (objDataTable.Rows.Count > 0)
            {
                DataRow objDataRow = objDataTable.Rows[0];
                objMachineList.BaudRate = objDataRow["BaudRate"].ToString();
                objMachineList.CommKey = objDataRow["CommKey"].ToString();
                objMachineList.ComPort = objDataRow["ComPort"].ToString();
                objMachineList.BiometricConnectionType = objDataRow["ConnectionType"].ToString();
                objMachineList.BiometricDirection = objDataRow["DeviceDirection"].ToString();
                objMachineList.BiometricFName = objDataRow["DeviceFName"].ToString();
                objMachineList.LastLogDownloadDate = objDataRow["LastLogDownloadDate"].ToString();
                objMachineList.BiometricId = Convert.ToInt16(objDataRow["DeviceId"]);
                objMachineList.DeviceLocation = Convert.ToInt16(objDataRow["DeviceLocation"]);
                objMachineList.BiometricSName = objDataRow["DeviceSName"].ToString();
                objMachineList.DeviceType = objDataRow["DeviceType"].ToString();
                objMachineList.DownLoadType = objDataRow["DownLoadType"].ToString();
                objMachineList.BiometricIpAddress = objDataRow["IpAddress"].ToString();
                // Nullable columns get defaults here: IsRealTime, CompanyId and MasterDeviceId
                // become 0, TransInterval becomes "0", TransTimes becomes "", and TransFlag
                // becomes a ten-character string of zeros.
                objMachineList.IsRealTime = objDataRow["IsRealTime"] != DBNull.Value ? Convert.ToInt16(objDataRow["IsRealTime"]) : 0;
                objMachineList.DeviceVendor = objDataRow["DeviceVendor"].ToString();
                objMachineList.OpStamp = objDataRow["OpStamp"].ToString();
                objMachineList.BiometricSerialNumber = objDataRow["SerialNumber"].ToString();
                objMachineList.TimeOut = objDataRow["TimeOut"].ToString();
                objMachineList.Timezone = objDataRow["Timezone"].ToString();
                objMachineList.TransactionStamp = objDataRow["TransactionStamp"].ToString();
                objMachineList.CompanyId = objDataRow["CompanyId"] != DBNull.Value ? Convert.ToInt16(objDataRow["CompanyId"]) : 0;
                objMachineList.MasterDeviceId = objDataRow["MasterDeviceId"] != DBNull.Value ? Convert.ToInt16(objDataRow["MasterDeviceId"]) : 0;
                objMachineList.TransInterval = objDataRow["TransInterval"] == DBNull.Value ? "0" : objDataRow["TransInterval"].ToString();
                objMachineList.TransTimes = objDataRow["TransTimes"] == DBNull.Value ? "" : objDataRow["TransTimes"].ToString();
                objMachineList.TransFlag = objDataRow["TransFlag"] == DBNull.Value ? "0000000000" : objDataRow["TransFlag"].ToString();
             

            }
            objDataTable.Dispose();
            return objMachineList;
        }

        /// <summary>
        /// Runs the same field checks as validateDevice, in the same order, but without the
        /// duplicate-name and duplicate-serial queries. An upsert by serial is therefore not
        /// rejected for an existing serial. Exceptions also result in "".
        /// </summary>
        public string validateImportDevice(Hashtable objHashtable)
        {
            try
            {
                if (objHashtable["DeviceSName"].ToString().Trim() == "")
                {
                    return "Please enter the DeviceSName.";
                }
                if (objHashtable["DeviceFName"].ToString().Trim() == "")
                {
                    return "Please enter the DeviceFName.";
                }
                if (objHashtable["SerialNumber"].ToString().Trim() == "")
                {
                    return "Please enter the Device SerialNumber.";
                }
                if (objHashtable["ConnectionType"].ToString() != "USB" && objHashtable["IpAddress"].ToString().Trim() == "")
                {
                    return "Please enter the IP Address.";
                }
                if (objHashtable["DeviceSName"].ToString().Trim().Length > 50)
                {
                    return "Please enter the DeviceSName with less than 50 character.";
                }
            }
            catch (Exception) { }
            return "";
        }

        /// <summary>
        /// Looks for the device id in every monthly log table from nine months back to three months
        /// ahead, which is usually 13 tables. It returns at the first table with a matching row.
        /// </summary>
        public bool IsDevicelogsExists(int DeviceId)
        {
            DateTime datetimefrom = DateTime.Now.AddMonths(-9);
            DateTime datetimeTo = DateTime.Now.AddMonths(3);
            while (datetimefrom <= datetimeTo)
            {
                // The month is not zero-padded, so month 3 gives a table name that starts
                // "DeviceLogs_3_" and is followed by the four-digit year.
                string TableName = "DeviceLogs_" + datetimefrom.Month.ToString() + "_" + datetimefrom.Year.ToString();
                string sqlstr = "Select count(*) from " + TableName + " where DeviceId=" + DeviceId.ToString();
                // A month whose table does not exist throws, and that month is skipped, so a
                // missing table counts as having no logs.
                try
                {
                    if (Convert.ToInt64(eTime_ExecuteScalar(sqlstr)) > 0)
                    {
                        return true;
                    }
                }
                catch (Exception) { }
                datetimefrom = datetimefrom.AddMonths(1);
            }
            return false;
        }

        public bool IsEmployeeBioExists(int DeviceId)
        {
            string sqlstr = "Select count(*) from EmployeesBio where DeviceId=" + DeviceId.ToString();
            if (eTime_ExecuteScalarInt(sqlstr) > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Refreshes attendance entries, then refuses to delete while the device has logs in the
        /// 13-month window or rows in EmployeesBio. Both checks run before either is reported, and
        /// the log message takes priority.
        /// </summary>
        public string DeleteDevice(int DeviceId)
        {
            AttendanceLogDAL objAttendanceLogDAL = new AttendanceLogDAL(_tenantDbContext,objSessionSystemUser);
            objAttendanceLogDAL.UpdateAttendanceEntryForMasterChanges();

            bool IsdevicelogExists, IsEmployeeBioExists;
            IsdevicelogExists = IsDevicelogsExists(DeviceId);
            IsEmployeeBioExists = this.IsEmployeeBioExists(DeviceId);
            if (IsdevicelogExists)
            {
                return "Device Logs exists for this device, You can not delete";
            }
            if (IsEmployeeBioExists)
            {
                return "Employee Bio exists for this device, You can not delete";
            }

            string sqlstr = "Delete from Devices  where DeviceId=" + DeviceId.ToString();
           
            eTime_ExecuteNonQuery(sqlstr);
            objLoggingManagement.InserLog("DeleteDevice DeviceId-" + DeviceId.ToString(), "0", "0", "");
            return "Device Deleted Successfully.";
        }

        /// <summary>
        /// Blocks deletion of the group flagged IsDefaultDeviceGroup = 1 and of any group still
        /// referenced by a device. Only then does it delete the group and write a log entry.
        /// </summary>
        public string DeleteDeviceGroup(int DeviceGroupId)
        {
            string sqlstr = "Select 1 from DeviceGroups  where IsDefaultDeviceGroup =1 and DeviceGroupId=" + DeviceGroupId.ToString();
            if (eTime_ExecuteScalarbool(sqlstr))
            {
                return "Default Device Group can not be deleted.";
            }
            sqlstr = "Select count(*) from Devices  where DeviceGroupId=" + DeviceGroupId.ToString();
            if (eTime_ExecuteScalarInt(sqlstr) > 0)
            {
                return "Device mapping is exists";
            }

            sqlstr = "Delete from DeviceGroups  where DeviceGroupId=" + DeviceGroupId.ToString();
            eTime_ExecuteNonQuery(sqlstr);

            objLoggingManagement.InserLog("DeleteDeviceGroup DeviceGroupId-" + DeviceGroupId.ToString(), "0", "0", "");
            return "Device Deleted Successfully.";
        }

        /// <summary>
        /// Returns the ids of Canteen devices as a comma list with the trailing comma removed; for
        /// example, ids 3 and 7 give "3,7", and no devices give "".
        /// </summary>
        public string GetCanteenDeviceIds()
        {
            string sqlstr = "Select DeviceId from Devices  where devicetype='Canteen'";
            DataTable objDataTable = new DataTable();

            eTime_FillDataTable(sqlstr, "", objDataTable);
            string DeviceIds = "";

            foreach (DataRow objDataRow in objDataTable.Rows)
                DeviceIds += objDataRow["DeviceId"].ToString() + ",";

            if (DeviceIds != "" && DeviceIds.EndsWith(","))
                DeviceIds = DeviceIds.Remove(DeviceIds.LastIndexOf(","));

            return DeviceIds;
        }

        /// <summary>
        /// Returns, as a comma list without a trailing comma, the distinct groups that contain at
        /// least one Canteen device.
        /// </summary>
        public string GetDistinctDeviceGroupIdByCanteenDeviceIds()
        {
            string sqlstr = "SELECT Distinct DeviceGroups.DeviceGroupId FROM DeviceGroups INNER JOIN Devices ON DeviceGroups.DeviceGroupId = Devices.DeviceGroupId WHERE Devicetype='Canteen'";

            DataTable objDataTable = new DataTable();

            eTime_FillDataTable(sqlstr, "", objDataTable);
            string DeviceIds = "";

            foreach (DataRow objDataRow in objDataTable.Rows)
                DeviceIds += objDataRow["DeviceGroupId"].ToString() + ",";

            if (DeviceIds != "" && DeviceIds.EndsWith(","))
                DeviceIds = DeviceIds.Remove(DeviceIds.LastIndexOf(","));

            return DeviceIds;
        }

        /// <summary>
        /// Looks up the display name for an operation log type code.
        /// </summary>
        public string GetOperationLogTypeNameByOperationLogTypeCode(int OperationLogTypeCode)
        {
            string sqlstr = "Select OperationLogTypeName from DeviceOperationLogTypes  where OperationLogTypeCode=" + OperationLogTypeCode.ToString();
            return eTime_ExecuteScalarStr(sqlstr);
        }

        /// <summary>
        /// Deletes the device's rows from every monthly log table in the same nine-months-back to
        /// three-months-ahead window, then deletes the device itself. EmployeesBio rows are not
        /// checked here.
        /// </summary>
        public string DeleteDeviceWithLogs(int DeviceId)
        {
            AttendanceLogDAL objAttendanceLogDAL = new AttendanceLogDAL(_tenantDbContext, objSessionSystemUser);
            objAttendanceLogDAL.UpdateAttendanceEntryForMasterChanges();
            DateTime datetimefrom = DateTime.Now.AddMonths(-9);
            DateTime datetimeTo = DateTime.Now.AddMonths(3);
            while (datetimefrom <= datetimeTo)
            {
                string TableName = "DeviceLogs_" + datetimefrom.Month.ToString() + "_" + datetimefrom.Year.ToString();
                string strCommand = "delete from " + TableName + " where DeviceId=" + DeviceId.ToString();
                // The try-catch execute lets a month whose table is missing be passed over so the
                // loop continues.
                eTime_ExecuteNonQueryWithTryCatch(strCommand);
                datetimefrom = datetimefrom.AddMonths(1);
            }
            string sqlstr = "Delete from Devices  where DeviceId=" + DeviceId.ToString();
           
            eTime_ExecuteNonQuery(sqlstr);
            
            objLoggingManagement.InserLog("DeleteDeviceWithLogs DeviceId-" + DeviceId.ToString(), "0", "0", "");
            return "Device Deleted Successfully.";
        }

        /// <summary>
        /// Resolves the serial to a device through a separate DeviceDAL instance and returns
        /// "Device Is Not Exists." when the id is 0. It then asks the
        /// AttCalculation_DeviceLogsDetails grid query for logs from eight months back to three
        /// months ahead, and deletes only when that query returns no rows.
        /// </summary>
        public string DeleteDeviceBySerialNumber(string SerialNumber)
        {
            DataGridDAL objGridDal = new DataGridDAL(_tenantDbContext, objSessionSystemUser);
            string DeviceId = "0";
           
            AttendanceLogDAL objAttendanceLogDAL = new AttendanceLogDAL(_tenantDbContext, objSessionSystemUser);
            objAttendanceLogDAL.UpdateAttendanceEntryForMasterChanges();

            DeviceDAL objDeviceDAL = new DeviceDAL(_tenantDbContext, objSessionSystemUser);
            Biometric objBiometric = objDeviceDAL.GetDeviceDetailsbySerialNumber(SerialNumber);
            DeviceId = objBiometric.BiometricId.ToString();
            if( objBiometric.BiometricId==0)
            {
                return "Device Is Not Exists.";
            }
                
            string strWhere;
            strWhere = " DeviceLogs.DeviceId=" + DeviceId;
          

            DateTime datetimefrom = DateTime.Now.AddMonths(-8);
            DataTable objDataTable = objGridDal.getDataGridRecords("AttCalculation_DeviceLogsDetails", strWhere, datetimefrom.ToString("yyyy-MM-dd"), DateTime.Now.AddMonths(3).ToString("yyyy-MM-dd"));
            string sqlstr = "Delete from Devices  where DeviceId=" + DeviceId.ToString();
            int reccount=0;
            // If the grid query returns null, reading Rows throws, the count stays 0, and the
            // delete goes ahead.
            try
            {
                reccount = objDataTable.Rows.Count;
            }
            catch (Exception) { }
            if (reccount > 0)
            {
                return "Device Logs exists for this device, You can not delete";
            }

           eTime_ExecuteNonQuery(sqlstr);
            return "Device Deleted Successfully.";
        }

        /// <summary>
        /// Applies the same grid-query log test as DeleteDeviceBySerialNumber without deleting
        /// anything. An unknown serial resolves to id 0, and the filter uses that id.
        /// </summary>
        public bool IsDeviceLogsExistsBySerialNumber(string SerialNumber)
        {
            DataGridDAL objGridDal = new DataGridDAL(_tenantDbContext, objSessionSystemUser);
            string DeviceId = "0";
            DeviceDAL objDeviceDAL = new DeviceDAL(_tenantDbContext, objSessionSystemUser);
            Biometric objBiometric = objDeviceDAL.GetDeviceDetailsbySerialNumber(SerialNumber);
            DeviceId = objBiometric.BiometricId.ToString();
            string strWhere;
            strWhere = " DeviceLogs.DeviceId=" + DeviceId;
           

            DateTime datetimefrom = DateTime.Now.AddMonths(-8);
            DataTable objDataTable = objGridDal.getDataGridRecords("AttCalculation_DeviceLogsDetails", strWhere, datetimefrom.ToString("yyyy-MM-dd"), DateTime.Now.AddMonths(3).ToString("yyyy-MM-dd"));
            int reccount = 0;
            try
            {
                reccount = objDataTable.Rows.Count;
            }
            catch (Exception) { }
            if (reccount > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns false for any serial that HasSpecialChars flags. Otherwise the serial is quoted
        /// without EscapeSqlLiteral, and the method returns true when the scalar is greater than 0.
        /// </summary>
        public bool IsPushDeviceExists(string SerialNumber)
        {
            if (CommonFunction.HasSpecialChars(SerialNumber))
                return false;
            string sqlstr = "SELECT 1 from Devices where SerialNumber='" + SerialNumber + "'";

            if (eTime_ExecuteScalarInt(sqlstr) > 0)
                return true;
            else
                return false;
        }
        /// <summary>
        /// Builds CSV text of the devices in vw_Devices, one header line followed by one line per
        /// device.
        /// </summary>
        public string ExportDeviceDetails()
        {
            DataTable objDataTable = new DataTable();
            string strWhere = "";
           
            // In the web application, a non-admin user is limited to their companies only when
            // strCompanyIds is not blank. In the desktop path, the company filter is applied to
            // every non-admin user, even when the id list is empty.
            if (DatabaseGlobal.IsWebApplication)
            {
                if (!Convert.ToBoolean(objSessionSystemUser.IsAdmin) && !string.IsNullOrWhiteSpace(objSessionSystemUser.strCompanyIds))
                {
                    string strIds = objSessionSystemUser.strCompanyIds;
                    strWhere = " Companies.CompanyId in (" + strIds + ")";
                }
            }
            else
            {
                if (!Convert.ToBoolean(objSessionSystemUser.IsAdmin))
                    strWhere = " Companies.CompanyId in (" + objSessionSystemUser.strCompanyIds + ")";
            }
            eTime_FillDataTable(vw_Devices, strWhere, objDataTable);
            StringBuilder stringBuilder = new StringBuilder();
            string header = "DeviceName,ShortName,SerialNumber,Direction,IpAddress,CompanyCode,LocationCode";
            stringBuilder.AppendLine(header);
            // Apostrophes are removed from every field except DeviceFName and DeviceDirection.
            // Every line ends with a comma after LocationCode, so each data line has one more
            // separator than the header line.
            foreach (DataRow dr in objDataTable.Rows)
            {
                string newline = "";
                newline = newline + dr["DeviceFName"].ToString().Trim() + ",";
                newline = newline + dr["DeviceSName"].ToString().Replace("'", "").Trim() + ",";
                newline = newline + dr["SerialNumber"].ToString().Replace("'", "").Trim() + ",";
                newline = newline + dr["DeviceDirection"].ToString().Trim() + ",";
                newline = newline + dr["IpAddress"].ToString().Replace("'", "").Trim() + ",";
                newline = newline + dr["CompanySName"].ToString().Replace("'", "").Trim() + ",";
                newline = newline + dr["LocationCode"].ToString().Replace("'", "").Trim() + ",";
                stringBuilder.AppendLine(newline);
            }
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Exports a month of device logs to an .xlsx file under the application base directory and
        /// returns the file's full path.
        /// </summary>
        public string ExportExcellDeviceDetails(string Month, string Year)
        {
           
             string[] fieldNames = { "EmployeeCode", "EmployeeName", "LeaveDate", "ToDate", "LeaveStatus", "LeaveTypeCode", "AppliedDate" };
           
             // The dates are built from the raw Month and Year strings with no zero-padding. For
             // Month "2" in a leap year, DaysInMonth gives 29, so ToDate ends with "-2-29 23:59".
             string FromDate = Year + "-" + Month.ToString() + "-01 00:00";
             string ToDate = Year + "-" + Month.ToString() + "-" + DateTime.DaysInMonth(Convert.ToInt16(Year), Convert.ToInt16(Month.ToString())).ToString() + " 23:59";
            int MaxRecord = 0;
            string strWhere = "LogDate between '" + FromDate + "' and '" + ToDate + "'";
            DataGridDAL objGridDal = new DataGridDAL(_tenantDbContext, objSessionSystemUser);
            DataTable objDataTable = objGridDal.getDataGridRecordsWithMaxRecords("DeviceLogCloudExcelExport", strWhere, MaxRecord, FromDate, ToDate);
           
            // The file name starts with a yyyyMMddHHmmss timestamp, so exports made in different
            // seconds do not overwrite each other.
            string strFileName = System.DateTime.Now.ToString("yyyyMMddHHmmss") + "_" + "EmployeeDeviceLogs.xlsx";
            string strpath = AppDomain.CurrentDomain.BaseDirectory + "FileUpload_PostedFile\\" + strFileName;
            DataSet dsMain = new DataSet();
            // DataTables.Add throws if the table already belongs to another DataSet, so the grid
            // query must return a table that is not yet attached to one.
            dsMain.Tables.Add(objDataTable);
            CreateExcelFileClosedXML.CreateExcelDocument(dsMain, strpath, "", null);
            return strpath;

        }
    }
}
