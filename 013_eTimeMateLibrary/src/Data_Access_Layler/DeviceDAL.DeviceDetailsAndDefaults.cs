/*
 * Reads device, device-log and device-group rows from the database by serial number, device id or
 * group id, and copies a row's columns onto Biometric, BiometricCheck, BiometricLogs or
 * DeviceDetailsGroup objects, with defaults for NULL columns. Every query is a concatenated string
 * run through the inherited eTime_* helpers. Text input is screened by
 * CommonFunction.HasSpecialChars, has its single quotes doubled, or is parsed to numbers
 * (ToNumericIdList, long.TryParse) before it goes into the SQL. An unknown push serial can start a
 * chain: GetPushDeviceDetailsBiometriccheck calls AddAutoDevice, which inserts the device, updates
 * its firmware record and then calls SyncToMainMaster to notify a configured HTTP endpoint. The
 * GetNone* methods share a find-or-create pattern for lookup rows coded 'None', and device logs
 * are read from per-month tables named from the log date.
 */
using System;
using System.Collections;
using System.Data;
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using System.Collections.Generic;
using eTimeMate;
using System.Configuration;
using System.Globalization;
using System.Net;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class DeviceDAL : eTimeMate.DatabaseGlobal
    {
        /// <summary>
        /// Get Push Device Details
        /// </summary>
        /// <param name="SerialNumber"></param>
        /// <returns></returns>
        public Biometric GetPushDeviceDetails(string SerialNumber)
        {
            // BiometricId 0 is the not-found signal: callers get it when the serial fails the
            // character check or when no Devices row matches.
            Biometric objBiometric = new Biometric();
            objBiometric.BiometricId = 0;
            // The serial goes into the SQL text as it is, so a value rejected by HasSpecialChars
            // never reaches the query and the caller gets the object with BiometricId 0.
            if (CommonFunction.HasSpecialChars(SerialNumber))
            {
                return objBiometric;
            }
            string SelectQuery = "SELECT * from Devices where SerialNumber='" + SerialNumber + "'";
            DataTable dt = eTime_ReturnDataTable(SelectQuery);
            if (dt.Rows.Count > 0)
            {
                // Only the first matching row is read; if several devices share a serial, the
                // others are ignored.
                DataRow dataRow = dt.Rows[0];
                // DeviceId has no NULL check and is narrowed through Convert.ToInt16, so a NULL id
                // throws InvalidCastException and an id above 32767 throws OverflowException.
                objBiometric.BiometricId = Convert.ToInt16(dataRow["DeviceId"]);
                // The three stamps fall back to "0" when NULL, so callers always receive a
                // non-null string for them.
                objBiometric.OpStamp = dataRow["OpStamp"] == DBNull.Value ? "0" : dataRow["OpStamp"].ToString();
                objBiometric.TransactionStamp = dataRow["TransactionStamp"] == DBNull.Value ? "0" : dataRow["TransactionStamp"].ToString();
                objBiometric.operationStamp = dataRow["operationStamp"] == DBNull.Value ? "0" : dataRow["operationStamp"].ToString();
                // LastLogDownloadDate and DeviceDirection have no NULL check, but
                // DBNull.ToString() returns an empty string, so a NULL value becomes "".
                objBiometric.LastLogDownloadDate = dataRow["LastLogDownloadDate"].ToString();
                objBiometric.BiometricDirection = dataRow["DeviceDirection"].ToString();
                // DeviceInfo defaults to "0" here, while GetDeviceDetails defaults the same column
                // to "", so the two methods return different values for a NULL DeviceInfo.
                objBiometric.DeviceInfo = dataRow["DeviceInfo"] == DBNull.Value ? "0" : dataRow["DeviceInfo"].ToString();
                objBiometric.MasterDeviceId = dataRow["MasterDeviceId"] == DBNull.Value ? 0 : Convert.ToInt16(dataRow["MasterDeviceId"]);
                objBiometric.BiometricSName = dataRow["DeviceSName"] == DBNull.Value ? "" : Convert.ToString(dataRow["DeviceSName"]);
                objBiometric.MachineId = dataRow["MachineId"] == DBNull.Value ? "" : Convert.ToString(dataRow["MachineId"]);
                objBiometric.BiometricSerialNumber = dataRow["SerialNumber"] == DBNull.Value ? "" : Convert.ToString(dataRow["SerialNumber"]);
                objBiometric.BiometricFName = dataRow["DeviceFName"] == DBNull.Value ? "" : Convert.ToString(dataRow["DeviceFName"]);
                objBiometric.FirmwareVersion = dataRow["FirmwareVersion"] == DBNull.Value ? "" : Convert.ToString(dataRow["FirmwareVersion"]);
                objBiometric.DeviceModel = dataRow["DeviceModel"] == DBNull.Value ? "" : Convert.ToString(dataRow["DeviceModel"]);
            }
            dt.Dispose();
            return objBiometric;
        }

        /// <summary>
        /// Does the same serial lookup as GetPushDeviceDetails but fills a BiometricCheck, and an
        /// unmatched serial also triggers AddAutoDevice. In that case the returned object still has
        /// DeviceId 0 even if AddAutoDevice inserted a row, so a caller sees the new device only on
        /// a later call.
        /// </summary>
        public BiometricCheck GetPushDeviceDetailsBiometriccheck(string SerialNumber)
        {
            BiometricCheck objBiometric = new BiometricCheck();
            objBiometric.DeviceId = 0;

            // A serial rejected by HasSpecialChars returns DeviceId 0 and, unlike a serial with no
            // matching row, never reaches AddAutoDevice.
            if (CommonFunction.HasSpecialChars(SerialNumber))
            {
                return objBiometric;
            }
            string SelectQuery = "SELECT * from Devices where SerialNumber='" + SerialNumber + "'";
            DataTable dt = eTime_ReturnDataTable(SelectQuery);
            if (dt.Rows.Count > 0)
            {
                DataRow dataRow = dt.Rows[0];
                objBiometric.DeviceId = Convert.ToInt16(dataRow["DeviceId"]);
                objBiometric.MasterDeviceId = dataRow["MasterDeviceId"] == DBNull.Value ? 0 : Convert.ToInt16(dataRow["MasterDeviceId"]);
                objBiometric.SerialNumber = dataRow["SerialNumber"] == DBNull.Value ? "" : Convert.ToString(dataRow["SerialNumber"]);
                objBiometric.DeviceModel = dataRow["DeviceModel"] == DBNull.Value ? "" : Convert.ToString(dataRow["DeviceModel"]);
                // The counts are copied as strings, and a NULL count becomes "" rather than "0".
                objBiometric.UserCount = dataRow["UserCount"] == DBNull.Value ? "" : dataRow["UserCount"].ToString();
                objBiometric.FPCount = dataRow["FPCount"] == DBNull.Value ? "" : dataRow["FPCount"].ToString();
                objBiometric.AttLogsCount = dataRow["AttLogsCount"] == DBNull.Value ? "" : dataRow["AttLogsCount"].ToString();
                objBiometric.ServerURL = dataRow["ServerURL"] == DBNull.Value ? "" : dataRow["ServerURL"].ToString();
                // LastPing is reformatted to yyyy-MM-dd HH:mm:ss, while a NULL ping becomes a
                // fixed date-only fallback with no time part, so the string's shape differs
                // between the two cases.
                objBiometric.LastPing = dataRow["LastPing"] == DBNull.Value ? "1900-01-01" : Convert.ToDateTime(dataRow["LastPing"]).ToString("yyyy-MM-dd HH:mm:ss");
                // A NULL direction is reported as the same "Alternate In\Out Device" value that
                // AddAutoDevice writes for new rows.
                objBiometric.BiometricDirection = dataRow["DeviceDirection"] == DBNull.Value ? "Alternate In\\Out Device" : Convert.ToString(dataRow["DeviceDirection"]);
            }
            else
            {
                // This line runs only when the query returned no rows; AddAutoDevice itself reads
                // a setting to decide whether anything is inserted.
                AddAutoDevice(SerialNumber);
            }
            dt.Dispose();
            return objBiometric;
        }
        /// <summary>
        /// Inserts a placeholder device for an unknown serial when MasterSettings/IsAutoDeviceAdd
        /// is on, then updates its firmware record and notifies the cloud listener. With the
        /// setting off, it only runs the location lookup.
        /// </summary>
        public void AddAutoDevice(string SerialNumber)
        {

            // The 'None' location is looked up but not created here, unlike in GetNoneLocationId,
            // so DeviceLocation receives whatever eTime_ExecuteScalarInt returns when no such row
            // exists.
            string NoneLocationCodeQuery = "select locationid from locations where LocationCode='None'";
            int LocationId = eTime_ExecuteScalarInt(NoneLocationCodeQuery);

            // The settings object is built on this instance's _tenantDbContext and
            // objSessionSystemUser.
            SettingsDAL objSettingsDAL = new SettingsDAL(_tenantDbContext, objSessionSystemUser);
            if (objSettingsDAL.GetSettingsScalerBool("MasterSettings", "IsAutoDeviceAdd"))
            {
                // Hashtable.Add throws on a duplicate key, so each field name below must appear
                // only once; each key matches a Devices column that GetDeviceDetails reads.
                Hashtable DeviceInInfo = new Hashtable();
                DeviceInInfo.Add("DeviceId", 0);
                DeviceInInfo.Add("DeviceFName", "Auto Add - " + SerialNumber);
                DeviceInInfo.Add("DeviceSName", "Auto Add - " + SerialNumber);
                DeviceInInfo.Add("DeviceDirection", "Alternate In\\Out Device");
                DeviceInInfo.Add("SerialNumber", SerialNumber);
                DeviceInInfo.Add("ConnectionType", "TCP / IP");
                // Storing CompanyId 0 means GetCompanyIdByDeviceId later returns 1 for this
                // device.
                DeviceInInfo.Add("CompanyId", 0);
                DeviceInInfo.Add("MasterDeviceId", 0);
                // IpAddress is filled with the serial number, so GetDeviceDetails returns the
                // serial in BiometricIpAddress for auto-added devices.
                DeviceInInfo.Add("IpAddress", SerialNumber);
                // If this location is 0, GetLocationIdByDeviceId later falls back to the 'None'
                // location for the device.
                DeviceInInfo.Add("DeviceLocation", LocationId);
                DeviceInInfo.Add("DeviceVendor", "SmartOffice");
                DeviceInInfo.Add("DeviceType", "Attendance");
                DeviceInInfo.Add("email", "");
                DeviceInInfo.Add("MachineId", 0);
                DeviceInInfo.Add("IsFaceDevice", 0);
                DeviceInInfo.Add("IsAIDevice", 0);
                DeviceInInfo.Add("DeviceGroupId", 1);
                DeviceInInfo.Add("CategoryIds", "");
                DeviceInInfo.Add("IsUploadVisitor", 0);

                // The insert comes first; the firmware update and the cloud sync that follow are
                // keyed only by the serial number.
                AddorEditDevice(DeviceInInfo, "", "");
                UpdateNSeriesDeviceFirmware(SerialNumber);

                //sync to cloud
                SyncToMainMaster(SerialNumber, "", "330", false);
            }
        }
        /// <summary>
        /// Calls AddRealTimeCommBiometric on the CloudBiometricListnerAPI base URL with an HTTP
        /// GET. The call is made only when both app settings exist and GetBBSingleApp is true;
        /// otherwise the method does nothing. AddAutoDevice passes an empty old serial, "330" as
        /// TimeZone and false for IsFaceDevice.
        /// </summary>
        public void SyncToMainMaster(string SerialNumbe, string OldSerialNumber, string TimeZone, bool IsFaceDevice)
        {
            SettingsDAL objSettingsDAL = new SettingsDAL(_tenantDbContext, objSessionSystemUser);
            bool IsBBSingleApp = objSettingsDAL.GetBBSingleApp();

            string ApiURL = "";
            // BBAppName is checked here because it later fills the CompanyName parameter; if
            // either key is missing, ApiURL stays empty and the call below is skipped.
            if (ConfigurationManager.AppSettings["CloudBiometricListnerAPI"] != null && ConfigurationManager.AppSettings["BBAppName"] != null)
            {
                ApiURL = ConfigurationManager.AppSettings["CloudBiometricListnerAPI"].ToString();
            }
            if (IsBBSingleApp && !string.IsNullOrWhiteSpace(ApiURL))
            {
                // Example: with base URL B, serial S1, no old serial, TimeZone "330" and face
                // false, the request is
                // B/AddRealTimeCommBiometric?SerialNumber=S1&OldSerialNumber=&CompanyName=<BBAppName>&TimeZone=330&IsFaceDevice=0.
                ApiURL = ApiURL + "/AddRealTimeCommBiometric?SerialNumber=" + SerialNumbe + "&OldSerialNumber=" + OldSerialNumber + "&CompanyName=" + ConfigurationManager.AppSettings["BBAppName"] + "&TimeZone=" + TimeZone + "&IsFaceDevice=" + (IsFaceDevice == true ? 1 : 0);
                // DownloadString blocks until the response arrives and throws WebException on
                // failure. Nothing here catches it, so a failed call propagates to AddAutoDevice
                // and its caller; the response body is discarded.
                WebClient wc = new WebClient();
                wc.DownloadString(ApiURL);
            }
        }
        /// <summary>
        /// Get Push Device Direction
        /// </summary>
        /// <param name="SerialNumber"></param>
        /// <returns></returns>
        public string GetPushDeviceDirection(string SerialNumber)
        {
            // Quotes are doubled and a null serial becomes "", so a null serial simply matches no
            // row.
            string SelectQuery = "SELECT DeviceDirection from Devices where SerialNumber='" + (SerialNumber ?? "").Replace("'", "''") + "'";
            // Convert.ToString returns "" for both a null result and DBNull, so an unknown serial
            // and a NULL direction both come back as an empty string.
            return Convert.ToString(eTime_ExecuteScalar(SelectQuery));
        }

        /// <summary>
        /// Get CompanyId
        /// </summary>
        /// <param name="DeviceId"></param>
        /// <returns></returns>
        public int GetCompanyIdByDeviceId(int DeviceId)
        {
            // When IsNewUserInDefault is on, the device is ignored and company 1 is returned.
            SettingsDAL objSettingsDAL = new SettingsDAL(_tenantDbContext, objSessionSystemUser);
            // The setting goes through Convert.ToInt16 and then ToBoolean, so 0 is false and any
            // other integer is true; a value that is not an integer throws before any device
            // lookup.
            bool IsNewUserInDefault = Convert.ToBoolean(Convert.ToInt16(objSettingsDAL.GetSettingsScaler("MasterSettings", "IsNewUserInDefault")));
            if (IsNewUserInDefault)
            {
                return 1;
            }

            // DeviceId comes from an int, so only digits and a sign can reach the query text.
            string SelectQuery = "SELECT CompanyId from Devices where DeviceId='" + DeviceId.ToString() + "'";
            object CompanyIdValue = eTime_ExecuteScalar(SelectQuery);
            // A missing row (null), a NULL column (DBNull) and 0 all map to company 1, so the
            // result is never 0. For example, CompanyId 3 returns 3 and CompanyId NULL returns 1.
            if (CompanyIdValue == DBNull.Value)
            {
                return 1;
            }
            if (CompanyIdValue == null)
            {
                return 1;
            }
            if (Convert.ToInt16(CompanyIdValue) == 0)
            {
                return 1;
            }
            // Convert.ToInt16 throws OverflowException for a company id above 32767.
            return Convert.ToInt16(CompanyIdValue);
        }


        /// <summary>
        /// Returns the device's DeviceLocation and falls back to the 'None' location, creating that
        /// row when its lookup gives 0; the fallback repeats the logic of GetNoneLocationId.
        /// </summary>
        public int GetLocationIdByDeviceId(int DeviceId)
        {
            string SelectQuery = "SELECT DeviceLocation from Devices where DeviceId='" + DeviceId.ToString() + "'";
            int LocationId = eTime_ExecuteScalarInt(SelectQuery);
            // A stored location of 0 is treated as unset and replaced by the 'None' location.
            if (LocationId == 0)
            {
                SelectQuery = "SELECT LocationId from Locations where LocationCode='None'";
                LocationId = eTime_ExecuteScalarInt(SelectQuery);
                if (LocationId == 0)
                {
                    // A fresh select follows the insert because eTime_ExecuteNonQuery is not used
                    // to return the new id.
                    string InsertQuery = "INSERT INTO Locations(LocationCode,LocationName,IsActive) VALUES ('None','None',1)";
                    eTime_ExecuteNonQuery(InsertQuery);
                    SelectQuery = "SELECT LocationId from Locations where LocationCode='None'";
                    LocationId = eTime_ExecuteScalarInt(SelectQuery);
                }
            }
            // The int is narrowed through Convert.ToInt16, so ids above 32767 throw
            // OverflowException.
            return Convert.ToInt16(LocationId);
        }
        /// <summary>
        /// Find-or-create for the 'None' location: look it up by code, insert it if the lookup
        /// returns 0, then read the id again. The grade, team, designation and employment type
        /// methods below follow the same pattern.
        /// </summary>
        public int GetNoneLocationId()
        {
            string SelectQuery = "SELECT LocationId from Locations where LocationCode='None'";
            int LocationId = eTime_ExecuteScalarInt(SelectQuery);
            if (LocationId == 0)
            {
                string InsertQuery = "INSERT INTO Locations(LocationCode,LocationName,IsActive) VALUES ('None','None',1)";
                eTime_ExecuteNonQuery(InsertQuery);
                SelectQuery = "SELECT LocationId from Locations where LocationCode='None'";
                LocationId = eTime_ExecuteScalarInt(SelectQuery);
            }
            return Convert.ToInt16(LocationId);
        }

        /// <summary>
        /// Uses the same pattern for Grade; the inserted row sets only code and name, so other
        /// columns take their defaults.
        /// </summary>
        public int GetNoneGradeId()
        {
            string SelectQuery = "SELECT GradeId from Grade where GradeCode='None'";
            int GradeId = eTime_ExecuteScalarInt(SelectQuery);
            if (GradeId == 0)
            {
                string InsertQuery = "INSERT INTO Grade(GradeCode,GradeName) VALUES ('None','None')";
                eTime_ExecuteNonQuery(InsertQuery);
                SelectQuery = "SELECT GradeId from Grade where GradeCode='None'";
                GradeId = eTime_ExecuteScalarInt(SelectQuery);
            }
            return Convert.ToInt16(GradeId);
        }
        /// <summary>
        /// Uses the same find-or-create pattern for Team, with only code and name on insert.
        /// </summary>
        public int GetNoneTeamId()
        {
            string SelectQuery = "SELECT TeamId from Team where TeamCode='None'";
            int TeamId = eTime_ExecuteScalarInt(SelectQuery);
            if (TeamId == 0)
            {
                string InsertQuery = "INSERT INTO Team(TeamCode,TeamName) VALUES ('None','None')";
                eTime_ExecuteNonQuery(InsertQuery);
                SelectQuery = "SELECT TeamId from Team where TeamCode='None'";
                TeamId = eTime_ExecuteScalarInt(SelectQuery);
            }
            return Convert.ToInt16(TeamId);
        }

        /// <summary>
        /// Uses the same find-or-create pattern for Designations, narrowing the id through
        /// Convert.ToInt16.
        /// </summary>
        public int GetNoneDesignationId()
        {
            string SelectQuery = "SELECT DesignationId from Designations where DesignationCode='None'";
            int DesignationId = eTime_ExecuteScalarInt(SelectQuery);
            if (DesignationId == 0)
            {
                // Unlike the other tables, the Designations insert also sets both notice-period
                // columns to 0, and its name column is spelled DesignationsName.
                string InsertQuery = "INSERT INTO Designations(DesignationCode,DesignationsName,ProbationNoticePeriodRequired,NormalNoticePeriodRequired) VALUES ('None','None',0,0)";
                eTime_ExecuteNonQuery(InsertQuery);
                SelectQuery = "SELECT DesignationId from Designations where DesignationCode='None'";
                DesignationId = eTime_ExecuteScalarInt(SelectQuery);
            }
            return Convert.ToInt16(DesignationId);
        }

        /// <summary>
        /// Uses the same pattern for EmploymentType; like the others, it returns 0 only if the row
        /// still cannot be read after the insert.
        /// </summary>
        public int GetNoneEmploymentTypeId()
        {
            string SelectQuery = "SELECT EmploymentTypeId from EmploymentType where EmploymentTypeCode='None'";
            int EmploymentTypeId = eTime_ExecuteScalarInt(SelectQuery);
            if (EmploymentTypeId == 0)
            {
                string InsertQuery = "INSERT INTO EmploymentType(EmploymentTypeCode,EmploymentTypeName) VALUES ('None','None')";
                eTime_ExecuteNonQuery(InsertQuery);
                SelectQuery = "SELECT EmploymentTypeId from EmploymentType where EmploymentTypeCode='None'";
                EmploymentTypeId = eTime_ExecuteScalarInt(SelectQuery);
            }
            return Convert.ToInt16(EmploymentTypeId);
        }

        /// <summary>
        /// Reads one punch by its id from the month table for LogDate. Only the month and year of
        /// LogDate are used, so its day and time do not affect the lookup.
        /// </summary>
        public BiometricLogs GetDeviceLogsDetails(string DeviceLogId, DateTime LogDate)
        {
            // Month and year are not zero-padded: month 3 gives DeviceLogs_3_ followed by the
            // four-digit year, and month 11 gives DeviceLogs_11_ and the year.
            string LogTableName1 = "DeviceLogs_" + LogDate.Month.ToString() + "_" + LogDate.Year.ToString();
            BiometricLogs ObjBiometriclogs = new BiometricLogs();
            long NumericDeviceLogId;
            // The id is trimmed and must parse as a plain integer in invariant culture: " 42 "
            // becomes 42, while "42a" or null returns an empty BiometricLogs without touching the
            // database.
            if (!long.TryParse((DeviceLogId ?? "").Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out NumericDeviceLogId))
            {
                return ObjBiometriclogs;
            }
            // The id placed in the SQL comes from the parsed long, not the caller's string, so
            // only digits and an optional sign reach the query.
            string SelectQuery = "SELECT * from " + LogTableName1 + " where DeviceLogId=" + NumericDeviceLogId.ToString(CultureInfo.InvariantCulture);
            DataTable dt = eTime_ReturnDataTable(SelectQuery);
            if (dt.Rows.Count > 0)
            {
                DataRow dataRow = dt.Rows[0];
                // DeviceId is narrowed through Int16 and DeviceLogId through Int32, neither with a
                // NULL check, so values past those ranges throw OverflowException.
                ObjBiometriclogs.BiometricId = Convert.ToInt16(dataRow["DeviceId"]);
                ObjBiometriclogs.BiometricLogId = Convert.ToInt32(dataRow["DeviceLogId"]);
                // Columns without a NULL check turn NULL into "" through DBNull.ToString(), the
                // same result the explicit checks below give for the text columns.
                ObjBiometriclogs.PunchAttDirection = dataRow["AttDirection"].ToString();
                ObjBiometriclogs.DBInsertionDate = dataRow["DownloadDate"].ToString();
                ObjBiometriclogs.SwipeDate = dataRow["LogDate"].ToString();
                ObjBiometriclogs.EmployeeCodeInDevice = dataRow["UserId"].ToString();
                ObjBiometriclogs.WorkCode = dataRow["WorkCode"].ToString();
                // IsApproved defaults to 0 when NULL.
                ObjBiometriclogs.IsApproved = dataRow["IsApproved"] == DBNull.Value ? 0 : Convert.ToInt16(dataRow["IsApproved"]);

                ObjBiometriclogs.LogRecordLocation = dataRow["LogRecordLocation"] == DBNull.Value ? "" : Convert.ToString(dataRow["LogRecordLocation"]);
                ObjBiometriclogs.Lattitude = dataRow["Lattitude"] == DBNull.Value ? "" : Convert.ToString(dataRow["Lattitude"]);
                ObjBiometriclogs.Longitude = dataRow["Longitude"] == DBNull.Value ? "" : Convert.ToString(dataRow["Longitude"]);
                ObjBiometriclogs.Remarks = dataRow["Remarks"] == DBNull.Value ? "" : Convert.ToString(dataRow["Remarks"]);
            }
            dt.Dispose();
            return ObjBiometriclogs;
        }

        /// <summary>
        /// Finds a punch by device user id and exact timestamp instead of by log id, and this
        /// overload leaves BiometricLogId unset.
        /// </summary>
        public BiometricLogs GetDeviceLogsDetails(string UserId, string LogDate)
        {
            BiometricLogs ObjBiometriclogs = new BiometricLogs();
            // LogDate is parsed with Convert.ToDateTime under the current culture, so the same
            // string can resolve to a different month, and so a different table, under different
            // regional settings. An unparsable string throws FormatException.
            string LogTableName1 = "DeviceLogs_" + Convert.ToDateTime(LogDate).Month.ToString() + "_" + Convert.ToDateTime(LogDate).Year.ToString();
            // The timestamp is written in invariant yyyy-MM-dd HH:mm:ss form between # delimiters,
            // so the match is exact to the second. The user id has its quotes doubled, and only
            // the first matching row is used.
            string SelectQuery = "SELECT * from " + LogTableName1 + " where UserId='" + (UserId ?? "").Replace("'", "''") + "' and LogDate=#" + Convert.ToDateTime(LogDate).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "#";
            DataTable dt = eTime_ReturnDataTable(SelectQuery);
            if (dt.Rows.Count > 0)
            {
                DataRow dataRow = dt.Rows[0];
                ObjBiometriclogs.BiometricId = Convert.ToInt16(dataRow["DeviceId"]);
                ObjBiometriclogs.PunchAttDirection = dataRow["AttDirection"].ToString();
                ObjBiometriclogs.DBInsertionDate = dataRow["DownloadDate"].ToString();
                ObjBiometriclogs.SwipeDate = dataRow["LogDate"].ToString();
                ObjBiometriclogs.EmployeeCodeInDevice = dataRow["UserId"].ToString();
                ObjBiometriclogs.WorkCode = dataRow["WorkCode"].ToString();
                ObjBiometriclogs.IsApproved = dataRow["IsApproved"] == DBNull.Value ? 0 : Convert.ToInt16(dataRow["IsApproved"]);

                ObjBiometriclogs.LogRecordLocation = dataRow["LogRecordLocation"] == DBNull.Value ? "" : Convert.ToString(dataRow["LogRecordLocation"]);
                ObjBiometriclogs.Lattitude = dataRow["Lattitude"] == DBNull.Value ? "" : Convert.ToString(dataRow["Lattitude"]);
                ObjBiometriclogs.Longitude = dataRow["Longitude"] == DBNull.Value ? "" : Convert.ToString(dataRow["Longitude"]);
                ObjBiometriclogs.Remarks = dataRow["Remarks"] == DBNull.Value ? "" : Convert.ToString(dataRow["Remarks"]);
            }
            dt.Dispose();
            return ObjBiometriclogs;
        }


        /// <summary>
        /// Returns an empty DeviceDetailsGroup when the id matches no group; a NULL name or
        /// description becomes "".
        /// </summary>
        public DeviceDetailsGroup GetDeviceGroupDetails(int DeviceGroupId)
        {
            DeviceDetailsGroup objDevice = new DeviceDetailsGroup();
            string SelectQuery = "select * from DeviceGroups where DeviceGroupId=" + DeviceGroupId.ToString();
            DataTable dt = eTime_ReturnDataTable(SelectQuery);
            if (dt.Rows.Count > 0)
            {
                DataRow dataRow = dt.Rows[0];
                // DeviceGroupId is narrowed through Convert.ToInt16.
                objDevice.DeviceGroupId = Convert.ToInt16(dataRow["DeviceGroupId"]);
                objDevice.DeviceGroupName = dataRow["DeviceGroupName"].ToString();
                objDevice.Description = dataRow["Description"].ToString();
            }
            dt.Dispose();
            return objDevice;
        }
        /// <summary>
        /// Returns the ids of the devices in the given comma-separated groups as one
        /// comma-separated string, leaving out devices whose DeviceId is 5 or less.
        /// </summary>
        public string GetDevicesByDeviceGroup(string DeviceGroupIds)
        {
            // Example: "2,5," becomes "2,5"; ToNumericIdList then parses each part, so the list
            // that reaches the SQL is "2,5".
            if (!string.IsNullOrWhiteSpace(DeviceGroupIds) && DeviceGroupIds.EndsWith(","))
            {
                DeviceGroupIds = DeviceGroupIds.Remove(DeviceGroupIds.LastIndexOf(","));
            }
            // The DeviceId >5 condition drops ids 5 and below from every result, whatever their
            // group.
            string SelectQuery = "select deviceid from devices where devicegroupid in (" + ToNumericIdList(DeviceGroupIds) + ") and DeviceId >5";
            // The rows of the single deviceid column are joined into one string by
            // CommonFunction.ConvertColumnsToCommaSeprateString.
            return CommonFunction.ConvertColumnsToCommaSeprateString(eTime_ReturnDataTable(SelectQuery, ""));
        }
        /// <summary>
        /// Get Device Details
        /// </summary>
        /// <param name="DeviceId"></param>
        /// <returns></returns>
        public Biometric GetDeviceDetails(int DeviceId, string APIAccountName = "")
        {
            // APIAccountName is passed with the query to eTime_ReturnDataTable; an unknown
            // DeviceId returns a Biometric with no field filled from the database.
            Biometric objBiometric = new Biometric();
            string SelectQuery = "select * from Devices where DeviceId=" + DeviceId.ToString();
            DataTable dt = eTime_ReturnDataTable(SelectQuery, APIAccountName);
            if (dt.Rows.Count > 0)
            {
                DataRow dataRow = dt.Rows[0];
                // Text columns without a NULL check become "" for NULL, while the numeric columns
                // below are narrowed through Convert.ToInt16 and default to 0.
                objBiometric.BaudRate = dataRow["BaudRate"].ToString();
                objBiometric.CommKey = dataRow["CommKey"].ToString();
                objBiometric.ComPort = dataRow["ComPort"].ToString();
                objBiometric.BiometricConnectionType = dataRow["ConnectionType"].ToString();
                objBiometric.BiometricDirection = dataRow["DeviceDirection"].ToString();
                objBiometric.BiometricFName = dataRow["DeviceFName"].ToString();
                objBiometric.LastLogDownloadDate = dataRow["LastLogDownloadDate"].ToString();
                objBiometric.BiometricId = dataRow["DeviceId"] == DBNull.Value ? 0 : Convert.ToInt16(dataRow["DeviceId"]);
                objBiometric.DeviceLocation = dataRow["DeviceLocation"] == DBNull.Value ? 0 : Convert.ToInt16(dataRow["DeviceLocation"]);
                objBiometric.BiometricSName = dataRow["DeviceSName"].ToString();
                objBiometric.DeviceType = dataRow["DeviceType"].ToString();
                objBiometric.DownLoadType = dataRow["DownLoadType"].ToString();
                objBiometric.BiometricIpAddress = dataRow["IpAddress"].ToString();
                objBiometric.DeviceVendor = dataRow["DeviceVendor"].ToString();
                objBiometric.OpStamp = dataRow["OpStamp"].ToString();
                objBiometric.BiometricSerialNumber = dataRow["SerialNumber"].ToString();
                objBiometric.TimeOut = dataRow["TimeOut"].ToString();
                objBiometric.Timezone = dataRow["Timezone"].ToString();
                objBiometric.TransactionStamp = dataRow["TransactionStamp"].ToString();
                objBiometric.IsRealTime = dataRow["IsRealTime"] == DBNull.Value ? 0 : Convert.ToInt16(dataRow["IsRealTime"]);
                objBiometric.CompanyId = dataRow["CompanyId"] == DBNull.Value ? 0 : Convert.ToInt16(dataRow["CompanyId"]);
                objBiometric.MasterDeviceId = dataRow["MasterDeviceId"] == DBNull.Value ? 0 : Convert.ToInt16(dataRow["MasterDeviceId"]);
                objBiometric.TransInterval = dataRow["TransInterval"] == DBNull.Value ? "0" : dataRow["TransInterval"].ToString();
                objBiometric.TransTimes = dataRow["TransTimes"] == DBNull.Value ? "" : dataRow["TransTimes"].ToString();
                // A NULL TransFlag becomes ten '0' characters and a NULL TransInterval becomes
                // "0", while a NULL TransTimes becomes "".
                objBiometric.TransFlag = dataRow["TransFlag"] == DBNull.Value ? "0000000000" : dataRow["TransFlag"].ToString();
                objBiometric.MachineId = dataRow["MachineId"] == DBNull.Value ? "" : dataRow["MachineId"].ToString();
                objBiometric.IsFaceDevice = dataRow["IsFaceDevice"] == DBNull.Value ? 0 : Convert.ToInt16(dataRow["IsFaceDevice"]);
                objBiometric.IsAIDevice = dataRow["IsAIDevice"] == DBNull.Value ? 0 : Convert.ToInt16(dataRow["IsAIDevice"]);
                objBiometric.DeviceGroupId = dataRow["DeviceGroupId"] == DBNull.Value ? 0 : Convert.ToInt16(dataRow["DeviceGroupId"]);
                // A NULL email ends up as "" because DBNull.ToString() returns an empty string.
                objBiometric.email = dataRow["email"].ToString() == null ? "" : dataRow["email"].ToString();
                // AdminId is the one column here read as Int32, and it defaults to 14 rather than
                // 0 when NULL.
                objBiometric.AdminId = dataRow["AdminId"] == DBNull.Value ? 14 : Convert.ToInt32(dataRow["AdminId"]);
                objBiometric.DepartmentId = dataRow["DepartmentId"] == DBNull.Value ? 0 : Convert.ToInt16(dataRow["DepartmentId"]);
                // CategoryIds defaults to "0" when NULL, while AddAutoDevice stores "" for it.
                objBiometric.CategoryIds = dataRow["CategoryIds"] == DBNull.Value ? "0" : Convert.ToString(dataRow["CategoryIds"]);
                objBiometric.DeviceModel = dataRow["DeviceModel"] == DBNull.Value ? "" : Convert.ToString(dataRow["DeviceModel"]);
                objBiometric.DeviceSeries = dataRow["DeviceSeries"] == DBNull.Value ? "" : Convert.ToString(dataRow["DeviceSeries"]);
                objBiometric.IsUploadVisitor = dataRow["IsUploadVisitor"] == DBNull.Value ? 0 : Convert.ToInt16(dataRow["IsUploadVisitor"]);
                objBiometric.DeviceInfo = dataRow["DeviceInfo"] == DBNull.Value ? "" : Convert.ToString(dataRow["DeviceInfo"]);
                // MajorVer and MinorVer default to 0 when NULL and are narrowed through
                // Convert.ToInt16.
                objBiometric.MajorVer = dataRow["MajorVer"] == DBNull.Value ? 0 : Convert.ToInt16(dataRow["MajorVer"]);
                objBiometric.MinorVer = dataRow["MinorVer"] == DBNull.Value ? 0 : Convert.ToInt16(dataRow["MinorVer"]);

            }
            dt.Dispose();
            return objBiometric;
        }
        /// <summary>
        /// Loads upload-related columns for several devices in one query and returns the raw rows
        /// keyed by DeviceId, so callers can index by id instead of querying per device.
        /// </summary>
        public Dictionary<int, DataRow> GetDeviceDetailsUploadUsers_Dictionary(string DeviceIds)
        {
            Dictionary<int, DataRow> dic = new Dictionary<int, DataRow>();
            // IsNewFirmware takes FirmwareVersion up to its first '.', or the whole value when it
            // has no dot, casts that to INT and gives 1 when it is 4 or more. For example, "4.1.2"
            // gives 4 and so 1, "3.9" gives 0, and "5" gives 1. DeviceIds passes through
            // ToNumericIdList, so a non-numeric part throws before the query runs.
            string SelectQuery = "SELECT DeviceInfo,SerialNumber, DeviceModel, DeviceSeries, "
                        + "DeviceId, IsAIDevice, FirmwareVersion, "
                        + "CASE WHEN CAST(LEFT(FirmwareVersion, CASE WHEN CHARINDEX('.', FirmwareVersion) > 0 "
                        + "THEN CHARINDEX('.', FirmwareVersion) - 1 ELSE LEN(FirmwareVersion) END) AS INT) >= 4 "
                        + "THEN 1 ELSE 0 END AS IsNewFirmware "
                        + "FROM Devices WHERE DeviceId IN(" + ToNumericIdList(DeviceIds) + ")";
            DataTable dt = eTime_ReturnDataTable(SelectQuery);
            foreach (DataRow dataRow in dt.Rows)
            {
                int DeviceId = Convert.ToInt32(dataRow["DeviceId"]);
                // The indexer overwrites, so a duplicate DeviceId keeps the last row instead of
                // throwing as Dictionary.Add would.
                dic[DeviceId] = dataRow;
            }
            dt.Dispose();
            return dic;
        }
        /// <summary>
        /// Single-device form of the dictionary query without IsNewFirmware; BiometricId is set
        /// from the argument only when a row exists, so for an unknown id it is left unset.
        /// </summary>
        public Biometric GetDeviceDetailsUploadUsers(int DeviceId)
        {
            Biometric objBiometric = new Biometric();
            string SelectQuery = "select SerialNumber,DeviceModel,DeviceSeries,DeviceId,IsAIDevice,FirmwareVersion from Devices where DeviceId=" + DeviceId.ToString();
            DataTable dt = eTime_ReturnDataTable(SelectQuery);
            if (dt.Rows.Count > 0)
            {
                DataRow dataRow = dt.Rows[0];
                objBiometric.BiometricSerialNumber = dataRow["SerialNumber"] == DBNull.Value ? "" : Convert.ToString(dataRow["SerialNumber"]);
                objBiometric.FirmwareVersion = dataRow["FirmwareVersion"] == DBNull.Value ? "" : Convert.ToString(dataRow["FirmwareVersion"]);
                objBiometric.DeviceModel = dataRow["DeviceModel"] == DBNull.Value ? "" : Convert.ToString(dataRow["DeviceModel"]);
                objBiometric.DeviceSeries = dataRow["DeviceSeries"] == DBNull.Value ? "" : Convert.ToString(dataRow["DeviceSeries"]);
                objBiometric.IsAIDevice = dataRow["IsAIDevice"] == DBNull.Value ? 0 : Convert.ToInt16(dataRow["IsAIDevice"]);
                objBiometric.BiometricId = DeviceId;
            }
            dt.Dispose();
            return objBiometric;
        }
        /// <summary>
        /// Fetches the fields used while handling one serial's device logs: face flag, stamps, time
        /// zone, model, series and id.
        /// </summary>
        public Biometric GetDeviceDetailsbySerialNumber_DeviceLogHandler(String SerialNumber)
        {
            Biometric objBiometric = new Biometric();
            string SelectQuery = "select IsFaceDevice,TransactionStamp,OpStamp,Timezone,DeviceId,DeviceModel,DeviceSeries from Devices where SerialNumber='" + (SerialNumber ?? "").Replace("'", "''") + "'";
            DataTable dt = eTime_ReturnDataTable(SelectQuery);
            // A blank or whitespace serial returns an unfilled Biometric even if rows matched, so
            // the fields are set only for a non-blank serial.
            if (dt.Rows.Count > 0 && !string.IsNullOrWhiteSpace(SerialNumber))
            {
                DataRow dataRow = dt.Rows[0];
                objBiometric.IsFaceDevice = dataRow["IsFaceDevice"] == DBNull.Value ? 0 : Convert.ToInt16(dataRow["IsFaceDevice"]);
                objBiometric.TransactionStamp = dataRow["TransactionStamp"] == DBNull.Value ? "0" : dataRow["TransactionStamp"].ToString();
                objBiometric.OpStamp = dataRow["OpStamp"] == DBNull.Value ? "0" : dataRow["OpStamp"].ToString();
                // A NULL Timezone becomes "330", the same value AddAutoDevice passes to
                // SyncToMainMaster.
                objBiometric.Timezone = dataRow["Timezone"] == DBNull.Value ? "330" : dataRow["Timezone"].ToString();
                objBiometric.DeviceModel = dataRow["DeviceModel"] == DBNull.Value ? "" : dataRow["DeviceModel"].ToString();
                objBiometric.DeviceSeries = dataRow["DeviceSeries"] == DBNull.Value ? "" : dataRow["DeviceSeries"].ToString();
                objBiometric.BiometricId = Convert.ToInt16(dataRow["DeviceId"]);
            }
            dt.Dispose();
            return objBiometric;
        }




        /// <summary>
        /// Deletes pending ViewUsersInDevice commands for the serial whose CreationDate is more
        /// than five days before the database's current time; other commands and statuses are kept.
        /// </summary>
        public void Delete5DaysOlderCommand(string SerialNumber, string CloudAccountName = "")
        {
            // DATEADD and GETDATE are evaluated by the database, so the five-day cutoff follows
            // the database server's clock, not the application's.
            string DeleteQuery = "delete from DeviceCommands where SerialNumber='" + (SerialNumber ?? "").Replace("'", "''") + "' and HDeviceCommand='ViewUsersInDevice' and Status='Pending' and CreationDate<DATEADD(day,-5,GETDATE())";
            eTime_ExecuteNonQuery(DeleteQuery);
        }

        /// <summary>
        /// Turns a comma-separated id list into canonical integers before it goes into an IN
        /// clause: blank parts are skipped, and every other part is trimmed and parsed. For
        /// example, "1, 02,,3" becomes "1,2,3", and null or empty input gives "". A part that is
        /// not an integer throws FormatException, and one outside the long range throws
        /// OverflowException.
        /// </summary>
        private static string ToNumericIdList(string Ids)
        {
            List<string> list = new List<string>();
            foreach (string part in (Ids ?? "").Split(','))
            {
                if (!string.IsNullOrWhiteSpace(part))
                {
                    // Reformatting with invariant culture drops leading zeros and a leading '+',
                    // so "+07" becomes "7".
                    list.Add(long.Parse(part.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture));
                }
            }
            return string.Join(",", list);
        }

    }
}
