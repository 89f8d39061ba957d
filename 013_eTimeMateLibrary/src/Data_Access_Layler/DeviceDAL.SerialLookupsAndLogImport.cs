/*
 * Looks up stored device settings by serial number, IP address or device id, and imports
 * attendance punches from text files exported by biometric devices. The lookups build SQL text
 * with single quotes doubled by EscapeQuotedValue, then read either a DataTable or one scalar
 * value through the shared helpers of DatabaseGlobal. ImportDeviceLogs picks a parser from the
 * device model string. Each parser reads the file line by line, turns a line into a Hashtable of
 * log fields and passes it to AddDeviceLogs. AddDeviceLogs may create a missing employee, writes
 * the punch into a table named by the log's month and year, and creates that table when the
 * database reports it missing. When parallel database export is switched on in settings, every
 * parsed punch is also copied through SettingsDAL.
 */
using eTimeMate;
using eTimeMate_Library.ClassObj;
using MySql.Data.MySqlClient;
using System;
using System.Collections;
using System.Data;
using System.Data.Odbc;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class DeviceDAL : DatabaseGlobal
    {
        /// <summary>
        /// Doubles every single quote so a value can sit inside a '...' SQL literal, for example
        /// O'Brien becomes O''Brien. A null input stays null, and null concatenated into the query
        /// text gives an empty literal ''.
        /// </summary>
        private static string EscapeQuotedValue(string value)
        {
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// Get Device Details by Serial Number 
        /// Dated:7th-May-2015
        /// </summary>
        /// <param name="SerialNumber"></param>
        /// <returns> returns all columns of table Devices where SerialNumber equals the given serial number</returns>
        public Biometric GetDeviceDetailsbySerialNumber(string SerialNumber, string CloudAccountName = "")
        {
            Biometric objClassBiometric = new Biometric();
            DataTable objDataTable = new DataTable();
            // Every column of the matching device is read, so the mapping below depends on the
            // Devices column names. CloudAccountName is handed to the query helper unchanged; its
            // default is an empty string.
            string Query = "select * from Devices where SerialNumber='" + EscapeQuotedValue(SerialNumber) + "'";
            objDataTable = eTime_ReturnDataTable(Query, CloudAccountName);
            // A blank or whitespace serial number returns an empty Biometric even when the query
            // matched rows, for example rows stored with an empty SerialNumber.
            if (objDataTable.Rows.Count > 0 && !string.IsNullOrWhiteSpace(SerialNumber))
            {
                // Only the first matching row is mapped. Duplicate serial numbers are not
                // detected.
                DataRow objDataRow = objDataTable.Rows[0];
                objClassBiometric.BaudRate = objDataRow["BaudRate"].ToString();
                objClassBiometric.CommKey = objDataRow["CommKey"].ToString();
                objClassBiometric.ComPort = objDataRow["ComPort"].ToString();
                objClassBiometric.BiometricConnectionType = objDataRow["ConnectionType"].ToString();
                objClassBiometric.BiometricDirection = objDataRow["DeviceDirection"].ToString();
                objClassBiometric.BiometricFName = objDataRow["DeviceFName"].ToString();
                objClassBiometric.LastLogDownloadDate = objDataRow["LastLogDownloadDate"].ToString();
                // DeviceId has no DBNull check, so a null id throws here. Values outside the Int16
                // range overflow. Plain ToString calls on other columns turn DBNull into an empty
                // string.
                objClassBiometric.BiometricId = Convert.ToInt16(objDataRow["DeviceId"]);
                objClassBiometric.BiometricSName = objDataRow["DeviceSName"].ToString();
                objClassBiometric.DeviceType = objDataRow["DeviceType"].ToString();
                objClassBiometric.DownLoadType = objDataRow["DownLoadType"].ToString();
                objClassBiometric.BiometricIpAddress = objDataRow["IpAddress"].ToString();
                objClassBiometric.DeviceVendor = objDataRow["DeviceVendor"].ToString();
                objClassBiometric.OpStamp = objDataRow["OpStamp"].ToString();
                // Nullable columns get fixed fallbacks when null: empty strings, "0", "300" for
                // TimeOut and "330" for both Timezone and DeviceInfo.
                objClassBiometric.BiometricSerialNumber = objDataRow["SerialNumber"] == DBNull.Value ? "" : objDataRow["SerialNumber"].ToString();
                objClassBiometric.TimeOut = (objDataRow["TimeOut"] == DBNull.Value) ? "300" : objDataRow["TimeOut"].ToString();
                objClassBiometric.Timezone = objDataRow["Timezone"] == DBNull.Value ? "330" : objDataRow["Timezone"].ToString();
                objClassBiometric.TransactionStamp = objDataRow["TransactionStamp"] == DBNull.Value ? "0" : objDataRow["TransactionStamp"].ToString();
                objClassBiometric.TransTimes = objDataRow["TransTimes"] == DBNull.Value ? "0" : objDataRow["TransTimes"].ToString();
                objClassBiometric.TransInterval = objDataRow["TransInterval"] == DBNull.Value ? "0" : objDataRow["TransInterval"].ToString();
                // IsRealTime falls back to 1 and AdminId to 16 when the column is null. The other
                // flag columns below fall back to 0.
                objClassBiometric.IsRealTime = (objDataRow["IsRealTime"] != DBNull.Value ? Convert.ToInt16(objDataRow["IsRealTime"]) : 1);
                objClassBiometric.TransFlag = objDataRow["TransFlag"] == DBNull.Value ? "" : objDataRow["TransFlag"].ToString();
                objClassBiometric.AdminId = (objDataRow["AdminId"] != DBNull.Value ? Convert.ToInt16(objDataRow["AdminId"]) : 16);

                objClassBiometric.IsFaceDevice = (objDataRow["IsFaceDevice"] != DBNull.Value ? Convert.ToInt16(objDataRow["IsFaceDevice"]) : 0);
                objClassBiometric.IsAIDevice = (objDataRow["IsAIDevice"] != DBNull.Value ? Convert.ToInt16(objDataRow["IsAIDevice"]) : 0);
                objClassBiometric.CompanyId = (objDataRow["CompanyId"] != DBNull.Value ? Convert.ToInt16(objDataRow["CompanyId"]) : 0);
                objClassBiometric.DeviceInfo = objDataRow["DeviceInfo"] == DBNull.Value ? "330" : objDataRow["DeviceInfo"].ToString();
                objClassBiometric.MachineId = objDataRow["MachineId"] == DBNull.Value ? "0" : Convert.ToString(objDataRow["MachineId"]);
                objClassBiometric.DeviceModel = objDataRow["DeviceModel"] == DBNull.Value ? "" : Convert.ToString(objDataRow["DeviceModel"]);
                objClassBiometric.DeviceSeries = objDataRow["DeviceSeries"] == DBNull.Value ? "" : Convert.ToString(objDataRow["DeviceSeries"]);
                objClassBiometric.IsUploadVisitor = (objDataRow["IsUploadVisitor"] != DBNull.Value ? Convert.ToInt16(objDataRow["IsUploadVisitor"]) : 0);

            }
            // When nothing matched, the caller gets a new Biometric with only its default property
            // values, not null. Callers must tell "not found" from field values such as
            // BiometricId.
            objDataTable.Dispose();
            return objClassBiometric;
        }

        /// <summary>
        /// Get Device Details by Serial Number 
        /// Dated:7th-May-2015
        /// </summary>
        /// <param name="SerialNumber"></param>
        /// <returns> returns all columns of table Devices where SerialNumber equals the given serial number</returns>
        public async Task<Biometric> GetDeviceDetailsbySerialNumberAsync(string SerialNumber, string CloudAccountName = "")
        {
            // Same query and mapping as GetDeviceDetailsbySerialNumber. The body contains no
            // await, so all of it runs synchronously on the caller's thread and the result comes
            // back as an already completed task.
            Biometric objClassBiometric = new Biometric();
            DataTable objDataTable = new DataTable();
            string Query = "select * from Devices where SerialNumber='" + EscapeQuotedValue(SerialNumber) + "'";
            objDataTable = eTime_ReturnDataTable(Query, CloudAccountName);
            if (objDataTable.Rows.Count > 0 && !string.IsNullOrWhiteSpace(SerialNumber))
            {
                DataRow objDataRow = objDataTable.Rows[0];
                objClassBiometric.BaudRate = objDataRow["BaudRate"].ToString();
                objClassBiometric.CommKey = objDataRow["CommKey"].ToString();
                objClassBiometric.ComPort = objDataRow["ComPort"].ToString();
                objClassBiometric.BiometricConnectionType = objDataRow["ConnectionType"].ToString();
                objClassBiometric.BiometricDirection = objDataRow["DeviceDirection"].ToString();
                objClassBiometric.BiometricFName = objDataRow["DeviceFName"].ToString();
                objClassBiometric.LastLogDownloadDate = objDataRow["LastLogDownloadDate"].ToString();
                objClassBiometric.BiometricId = Convert.ToInt16(objDataRow["DeviceId"]);
                objClassBiometric.BiometricSName = objDataRow["DeviceSName"].ToString();
                objClassBiometric.DeviceType = objDataRow["DeviceType"].ToString();
                objClassBiometric.DownLoadType = objDataRow["DownLoadType"].ToString();
                objClassBiometric.BiometricIpAddress = objDataRow["IpAddress"].ToString();
                objClassBiometric.DeviceVendor = objDataRow["DeviceVendor"].ToString();
                objClassBiometric.OpStamp = objDataRow["OpStamp"].ToString();
                objClassBiometric.BiometricSerialNumber = objDataRow["SerialNumber"] == DBNull.Value ? "" : objDataRow["SerialNumber"].ToString();
                objClassBiometric.TimeOut = (objDataRow["TimeOut"] == DBNull.Value) ? "300" : objDataRow["TimeOut"].ToString();
                objClassBiometric.Timezone = objDataRow["Timezone"] == DBNull.Value ? "330" : objDataRow["Timezone"].ToString();
                objClassBiometric.TransactionStamp = objDataRow["TransactionStamp"] == DBNull.Value ? "0" : objDataRow["TransactionStamp"].ToString();
                objClassBiometric.TransTimes = objDataRow["TransTimes"] == DBNull.Value ? "0" : objDataRow["TransTimes"].ToString();
                objClassBiometric.TransInterval = objDataRow["TransInterval"] == DBNull.Value ? "0" : objDataRow["TransInterval"].ToString();
                objClassBiometric.IsRealTime = (objDataRow["IsRealTime"] != DBNull.Value ? Convert.ToInt16(objDataRow["IsRealTime"]) : 1);
                objClassBiometric.TransFlag = objDataRow["TransFlag"] == DBNull.Value ? "" : objDataRow["TransFlag"].ToString();
                objClassBiometric.AdminId = (objDataRow["AdminId"] != DBNull.Value ? Convert.ToInt16(objDataRow["AdminId"]) : 16);

                objClassBiometric.IsFaceDevice = (objDataRow["IsFaceDevice"] != DBNull.Value ? Convert.ToInt16(objDataRow["IsFaceDevice"]) : 0);
                objClassBiometric.IsAIDevice = (objDataRow["IsAIDevice"] != DBNull.Value ? Convert.ToInt16(objDataRow["IsAIDevice"]) : 0);
                objClassBiometric.CompanyId = (objDataRow["CompanyId"] != DBNull.Value ? Convert.ToInt16(objDataRow["CompanyId"]) : 0);
                objClassBiometric.DeviceInfo = objDataRow["DeviceInfo"] == DBNull.Value ? "330" : objDataRow["DeviceInfo"].ToString();
                objClassBiometric.MachineId = objDataRow["MachineId"] == DBNull.Value ? "0" : Convert.ToString(objDataRow["MachineId"]);
                objClassBiometric.DeviceModel = objDataRow["DeviceModel"] == DBNull.Value ? "" : Convert.ToString(objDataRow["DeviceModel"]);
                objClassBiometric.DeviceSeries = objDataRow["DeviceSeries"] == DBNull.Value ? "" : Convert.ToString(objDataRow["DeviceSeries"]);
                objClassBiometric.IsUploadVisitor = (objDataRow["IsUploadVisitor"] != DBNull.Value ? Convert.ToInt16(objDataRow["IsUploadVisitor"]) : 0);
            }
            objDataTable.Dispose();
            return objClassBiometric;
        }

        public Biometric GetDeviceDetailsbySerialNumberTaskResult(string SerialNumber, string CloudAccountName = "")
        {
            Biometric objClassBiometric = new Biometric();
            DataTable objDataTable = new DataTable();
            // Reads only the id, short name and direction columns, which keeps the query lighter
            // when these three values are all that is needed.
            string Query = "select DeviceId,DeviceSName,DeviceDirection from Devices where SerialNumber='" + EscapeQuotedValue(SerialNumber) + "'";
            objDataTable = eTime_ReturnDataTable(Query, CloudAccountName);
            if (objDataTable.Rows.Count > 0 && !string.IsNullOrWhiteSpace(SerialNumber))
            {
                DataRow objDataRow = objDataTable.Rows[0];
                objClassBiometric.BiometricDirection = objDataRow["DeviceDirection"].ToString();
                objClassBiometric.BiometricSName = objDataRow["DeviceSName"].ToString();
                // Unlike the full lookups, DeviceId goes through a DBNull check to 0 and converts
                // to Int32.
                objClassBiometric.BiometricId = (objDataRow["DeviceId"] == DBNull.Value) ? 0 : Convert.ToInt32(objDataRow["DeviceId"]);
                // The serial number is taken from the argument, not from the row.
                objClassBiometric.BiometricSerialNumber = SerialNumber;
            }
            objDataTable.Dispose();
            return objClassBiometric;
        }

        /// <summary>
        /// Get Biometric Details by IP Address
        /// </summary>
        /// <param name="IPAddress"></param>
        /// <returns> returns all columns of table Devices where IPAddress equals the given address</returns>
        public Biometric GetDeviceDetailsbyIPAddress(string IPAddress)
        {
            Biometric objClassBiometric = new Biometric();
            DataTable objDataTable = new DataTable();
            // Uses the default database connection, because no cloud account name is passed to the
            // helper.
            string Query = "select * from Devices where IPAddress='" + EscapeQuotedValue(IPAddress) + "'";
            objDataTable = eTime_ReturnDataTable(Query);
            // There is no blank-input check here, so an empty IPAddress matches any device rows
            // stored with an empty IpAddress.
            if (objDataTable.Rows.Count > 0)
            {
                DataRow objDataRow = objDataTable.Rows[0];
                objClassBiometric.BiometricConnectionType = objDataRow["ConnectionType"].ToString();
                objClassBiometric.BiometricDirection = objDataRow["DeviceDirection"].ToString();
                objClassBiometric.BiometricFName = objDataRow["DeviceFName"].ToString();
                objClassBiometric.LastLogDownloadDate = objDataRow["LastLogDownloadDate"].ToString();
                objClassBiometric.BiometricId = Convert.ToInt16(objDataRow["DeviceId"]);
                // DeviceLocation is converted without a DBNull check, so a device whose location
                // is null makes this lookup throw.
                objClassBiometric.DeviceLocation = Convert.ToInt16(objDataRow["DeviceLocation"]);
                objClassBiometric.BiometricSName = objDataRow["DeviceSName"].ToString();
                objClassBiometric.DeviceType = objDataRow["DeviceType"].ToString();
                objClassBiometric.DownLoadType = objDataRow["DownLoadType"].ToString();
                objClassBiometric.BiometricIpAddress = objDataRow["IpAddress"].ToString();
                objClassBiometric.DeviceVendor = objDataRow["DeviceVendor"].ToString();
                objClassBiometric.OpStamp = objDataRow["OpStamp"].ToString();
                objClassBiometric.BiometricSerialNumber = objDataRow["SerialNumber"] == DBNull.Value ? "" : objDataRow["SerialNumber"].ToString();

            }
            objDataTable.Dispose();
            return objClassBiometric;
        }

        /// <summary>
        /// Get Device Info by Serial Number
        /// </summary>
        /// <param name="SerialNumber"></param>
        /// <returns></returns>
        public string GetDeviceInfobySerialNumber(string SerialNumber)
        {
            Biometric objClassBiometric = new Biometric();
            // TOP 1 is the default syntax for the other database types. For Oracle the same
            // single-row limit is written as a ROWNUM condition. The result comes from
            // eTime_ExecuteScalarStr as a string.
            string Query = "select top 1 DeviceInfo from Devices where SerialNumber='" + EscapeQuotedValue(SerialNumber) + "'";
            if (eTimeMate.DatabaseGlobal.DatabaseType == "Oracle")
            {
                Query = "select DeviceInfo from Devices where SerialNumber='" + EscapeQuotedValue(SerialNumber) + "' and  ROWNUM <= 1 ";
            }
            return eTime_ExecuteScalarStr(Query);
        }

        /// <summary>
        /// Get Device Info by Device id
        /// </summary>
        /// <param name="DeviceId"></param>
        /// <returns></returns>
        public string GetDeviceInfobyDeviceId(string DeviceId)
        {
            Biometric objClassBiometric = new Biometric();
            // The non-Oracle query has no TOP 1, so the row chosen among duplicate DeviceIds is up
            // to the scalar helper. Only the Oracle branch limits to one row. DeviceId is quoted
            // as text.
            string Query = "select  DeviceInfo from Devices where DeviceId='" + EscapeQuotedValue(DeviceId) + "'";
            if (eTimeMate.DatabaseGlobal.DatabaseType == "Oracle")
            {
                Query = "select DeviceInfo from Devices where DeviceId='" + EscapeQuotedValue(DeviceId) + "' and  ROWNUM <= 1 ";
            }
            return eTime_ExecuteScalarStr(Query);
        }

        public string GetDeviceSeriesbySerialNumber(string SerialNumber)
        {
            // Same pattern as GetDeviceInfobySerialNumber: first matching row, with ROWNUM used
            // for Oracle.
            string Query = "select top 1 DeviceSeries from Devices where SerialNumber='" + EscapeQuotedValue(SerialNumber) + "'";
            if (eTimeMate.DatabaseGlobal.DatabaseType == "Oracle")
            {
                Query = "select  DeviceSeries from Devices where SerialNumber='" + EscapeQuotedValue(SerialNumber) + "' and  ROWNUM <= 1";
            }
            return eTime_ExecuteScalarStr(Query);
        }

        public string GetDeviceSeriesbyDeviceId(string DeviceId)
        {
            // DeviceId is compared as a quoted string; the database decides how it converts this
            // against the column type.
            string Query = "select top 1 DeviceSeries from Devices where DeviceId='" + EscapeQuotedValue(DeviceId) + "'";
            if (eTimeMate.DatabaseGlobal.DatabaseType == "Oracle")
            {
                Query = "select  DeviceSeries from Devices where DeviceId='" + EscapeQuotedValue(DeviceId) + "' and  ROWNUM <= 1";
            }
            return eTime_ExecuteScalarStr(Query);
        }

        public string GetDeviceModelbySerialNumber(string SerialNumber)
        {
            // Returns the DeviceModel text, which has the same form as the model strings that
            // ImportDeviceLogs compares against.
            string Query = "select top 1 DeviceModel from Devices where SerialNumber='" + EscapeQuotedValue(SerialNumber) + "'";
            if (eTimeMate.DatabaseGlobal.DatabaseType == "Oracle")
            {
                Query = "select  DeviceModel from Devices where SerialNumber='" + EscapeQuotedValue(SerialNumber) + "' and  ROWNUM <= 1";
            }
            return eTime_ExecuteScalarStr(Query);
        }
        public string GetDeviceModelbyDeviceId(string DeviceId)
        {
            string Query = "select top 1 DeviceModel from Devices where DeviceId='" + EscapeQuotedValue(DeviceId) + "'";
            if (eTimeMate.DatabaseGlobal.DatabaseType == "Oracle")
            {
                Query = "select  DeviceModel from Devices where DeviceId='" + EscapeQuotedValue(DeviceId) + "' and  ROWNUM <= 1";
            }
            return eTime_ExecuteScalarStr(Query);
        }

        /// <summary>
        /// Returns only the short name of the first device with this serial number.
        /// </summary>
        public string GetDeviceSNamebySerialNumber(string SerialNumber)
        {
            string Query = "select top 1 DeviceSName from Devices where SerialNumber='" + EscapeQuotedValue(SerialNumber) + "'";
            if (eTimeMate.DatabaseGlobal.DatabaseType == "Oracle")
            {
                Query = "select  DeviceSName from Devices where SerialNumber='" + EscapeQuotedValue(SerialNumber) + "' and  ROWNUM <= 1";
            }
            return eTime_ExecuteScalarStr(Query);
        }

        public string GetDeviceAccessTZbySerialNumber(string SerialNumber)
        {
            Biometric objClassBiometric = new Biometric();
            // Reads the DeviceAccessTZ column as a string, with the usual TOP 1 or ROWNUM
            // single-row limit.
            string Query = "select top 1 DeviceAccessTZ from Devices where SerialNumber='" + EscapeQuotedValue(SerialNumber) + "'";
            if (eTimeMate.DatabaseGlobal.DatabaseType == "Oracle")
            {
                Query = "select  DeviceAccessTZ from Devices where SerialNumber='" + EscapeQuotedValue(SerialNumber) + "' and  ROWNUM <= 1";
            }
            return eTime_ExecuteScalarStr(Query);
        }

        /// <summary>
        /// Delete Junk Device Logs
        /// </summary>
        public void DeleteJunkDeviceLogs(string TableName)
        {
            // Removes every row of the given table whose UserId is '0'. TableName is placed into
            // the SQL as given, so callers must pass an exact table name such as a monthly
            // DeviceLogs table. Errors are handled inside eTime_ExecuteNonQueryWithTryCatch.
            string Query = "Delete from " + TableName + " where UserId='0'";
            eTime_ExecuteNonQueryWithTryCatch(Query);
        }
        public void AddDeviceLogs(Hashtable objHashtable, int DownloadedLogCount)
        {
            try
            {
                string Query = string.Empty;
                string LogTableName = "";
                // Checks whether an active employee (RecordStatus=1) already owns this device user
                // code. If none does, a placeholder employee is created first, so every imported
                // punch maps to an employee row.
                Query = "Select count(*) from Employees where EmployeeCodeInDevice='" + EscapeQuotedValue(objHashtable["UserId"]?.ToString()) + "' " + "and RecordStatus=1";
                if (Convert.ToInt16(eTime_ExecuteScalar(Query)) == 0)
                {
                    string employeeCode = string.Empty;
                    string numericCode = "0";

                    // employeeCode and numericCode start as empty and "0" and are filled by
                    // reference from the device user id. They are stored as StringCode and
                    // NumericCode.
                    CommonFunction.BreakStringIntoStringandNumber(objHashtable["UserId"].ToString(), ref employeeCode, ref numericCode);

                    // The ids of the "None" location, grade, team, designation and employment type
                    // are looked up. The new employee is attached to these defaults.
                    int locationId = GetNoneLocationId();
                    int gradeid = GetNoneGradeId();
                    int teamid = GetNoneTeamId();
                    int designtid = GetNoneDesignationId();
                    int employementid = GetNoneEmploymentTypeId();
                    try
                    {
                        // The device user id is used as device code, employee name and employee
                        // code together. Dates use #...# literals, with fixed placeholder dates
                        // for birth, joining and retirement. Department, company and category are
                        // hard-coded to 1.
                        Query = "Insert into Employees(Nomenee2,DepartmentId,CompanyId,CategoryId,Status,MotherName,DOC,Nomenee1,Grade,EmployeeCodeInDevice,DOR,DOJ,Gender,ResidentialAddress,BloodGroup,FatherName,EmployeeName,Email,Designation,DOB,Team,EmployeeCode,EmployementType,PermanentAddress,ShiftRotationMasterId,ReportTo,IsRecieveNotification,LoginName,LoginPassword,ShiftType,RecordStatus,StringCode,NumericCode,Location) " +
                              "Values(''," + 1.ToString() + "," + 1.ToString() + "," + 1.ToString() + ",'Working','',#1900-01-01#,'','" + gradeid.ToString() + "','" + EscapeQuotedValue(objHashtable["UserId"].ToString()) + "',#3000-01-01#,#1900-01-01#,'Male','','','','" + EscapeQuotedValue(objHashtable["UserId"].ToString()) + "','','" + designtid.ToString() + "',#1900-01-01#,'" + teamid.ToString() + "','" + EscapeQuotedValue(objHashtable["UserId"].ToString()) + "','" + employementid.ToString() + "','',0,0,-1,'','','Single Shift in a Day','1','" + EscapeQuotedValue(employeeCode) + "','" + EscapeQuotedValue(numericCode) + "'," + locationId.ToString() + ")";
                        eTime_ExecuteNonQuery(Query);

                        // The new row is read back by EmployeeCode, which the insert set to the
                        // user id. The row supplies the generated EmployeeId and the fields that
                        // the leave summary needs.
                        Query = "Select CategoryId,EmployeeId,Gender,DOJ,DOC from Employees where EmployeeCode='" + EscapeQuotedValue(objHashtable["UserId"]?.ToString()) + "'";
                        DataTable objDataTable = eTime_ReturnDataTable(Query);
                        DataRow dr = objDataTable.Rows[0];

                        AddEmployeeLeaveSummary(dr["CategoryId"].ToString(), dr["EmployeeId"].ToString(), dr["Gender"].ToString(), dr["DOJ"].ToString(), dr["DOC"].ToString());

                        // Mirrors the new employee into EmployeesAudit under the generated
                        // EmployeeId. LastUpdatedOn is set to the current local time.
                        Query = "Insert into EmployeesAudit(EmployeeId,Nomenee2,DepartmentId,CompanyId,CategoryId,Status,MotherName,DOC,Nomenee1,Grade,EmployeeCodeInDevice,DOR,DOJ,Gender,ResidentialAddress,BloodGroup,FatherName,EmployeeName,Email,Designation,DOB,Team,EmployeeCode,EmployementType,PermanentAddress,ShiftRotationMasterId,ReportTo,IsRecieveNotification,LoginName,LoginPassword,ShiftType,RecordStatus,StringCode,NumericCode,LastUpdatedOn,EffectiveFrom) " +
                           "Values(" + dr["EmployeeId"].ToString() + ",''," + 1.ToString() + "," + 1.ToString() + "," + 1.ToString() + ",'Working','',#1900-01-01#,'','','" + EscapeQuotedValue(objHashtable["UserId"].ToString()) + "',#3000-01-01#,#1900-01-01#,'Male','','','','" + EscapeQuotedValue(objHashtable["UserId"].ToString()) + "','','" + string.Empty + "',#1900-01-01#,'','" + EscapeQuotedValue(objHashtable["UserId"].ToString()) + "','Permanent','',0,0,-1,'','','Single Shift in a Day','1','" + EscapeQuotedValue(employeeCode) + "','" + EscapeQuotedValue(numericCode) + "',#" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "#,#1900-01-01#)";
                        eTime_ExecuteNonQuery(Query);

                        // Any failure while creating the employee is swallowed by the empty catch
                        // below. The punch is still stored even if no employee row or leave
                        // summary was made.
                        objDataTable.Dispose();
                    }
                    catch (Exception)
                    {
                    }
                }
                try
                {
                    if (eTimeMate.DatabaseGlobal.DatabaseType == "SQL Server")
                    {
                        // Logs are split into one table per month, named from the LogDate month
                        // without zero padding and the four-digit year. For example, a March punch
                        // goes to DeviceLogs_3_ followed by the year. SQL Server adds the dbo.
                        // schema prefix.
                        LogTableName = "dbo.DeviceLogs_" + Convert.ToDateTime(objHashtable["LogDate"]).Month.ToString() + "_" + Convert.ToDateTime(objHashtable["LogDate"]).Year.ToString() + "";
                    }
                    else
                    {
                        LogTableName = "DeviceLogs_" + Convert.ToDateTime(objHashtable["LogDate"]).Month.ToString() + "_" + Convert.ToDateTime(objHashtable["LogDate"]).Year.ToString() + "";
                    }
                    // Counts existing punches for the same user at the exact same LogDate, so the
                    // same log re-imported is not inserted twice. Only this query passes through
                    // FilterCommand before it runs.
                    Query = "Select count(*) from " + LogTableName + " where UserId='" + EscapeQuotedValue(objHashtable["UserId"].ToString()) + "' and LogDate=#" + objHashtable["LogDate"].ToString() + "#";
                    Query = FilterCommand(Query);
                    short result = Convert.ToInt16(eTime_ExecuteScalar(Query));

                    // LastPing is stamped for duplicates too, but only once the count query has
                    // succeeded. On the missing-table path below it is not updated.
                    Query = "Update Devices set LastPing=#" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "# where DeviceId=" + objHashtable["DeviceId"].ToString() + "";
                    eTime_ExecuteNonQuery(Query);
                    // Insert Logs to Employee Individual Log
                    if (result == 0)
                    {
                        // The attendance entry for this device user and time is updated before the
                        // raw log is inserted.
                        AttendanceLogDAL objAttendanceLogDAL = new AttendanceLogDAL(_tenantDbContext, objSessionSystemUser);
                        objAttendanceLogDAL.UpdateAttendanceEntryByEmployeeCodeInDevice(objHashtable["UserId"].ToString(), objHashtable["LogDate"].ToString(), 1);

                        // generateInsertCommand builds the insert for the monthly table from the
                        // Hashtable's entries. The keys set by the importers, such as DeviceId,
                        // UserId, LogDate and Direction, must match what it expects.
                        Query = generateInsertCommand(LogTableName, objHashtable);
                        eTime_ExecuteNonQuery(Query);
                    }
                    // Update last log download date
                    Query = "Update Devices set LastLogDownloadDate=#" + objHashtable["LogDate"].ToString() + "# where DeviceId=" + objHashtable["DeviceId"].ToString() + "";
                    // LastLogDownloadDate becomes the date of the log processed last, even a
                    // duplicate. A file read out of time order can therefore leave an earlier date
                    // here.
                    eTime_ExecuteNonQuery(Query);
                }
                catch (Exception ex)
                {

                    // A missing monthly table is detected by the SQL Server error text. The table
                    // is created, then the attendance update, insert and download-date update are
                    // replayed. The duplicate count is skipped because a new table is empty.
                    if (ex.Message.Contains("Invalid object name 'dbo.DeviceLogs_") && eTimeMate.DatabaseGlobal.DatabaseType == "SQL Server")
                    {
                        CreateDeviceLogsTableSQLAndMSAccess(LogTableName, _tenantDbContext.DatabaseName);

                        AttendanceLogDAL objAttendanceLogDAL = new AttendanceLogDAL(_tenantDbContext, objSessionSystemUser);
                        objAttendanceLogDAL.UpdateAttendanceEntryByEmployeeCodeInDevice(objHashtable["UserId"].ToString(), objHashtable["LogDate"].ToString(), 1);

                        Query = generateInsertCommand(LogTableName, objHashtable);
                        eTime_ExecuteNonQuery(Query);

                        // Update last log download date
                        Query = "Update Devices set LastLogDownloadDate=#" + objHashtable["LogDate"].ToString() + "# where DeviceId=" + objHashtable["DeviceId"].ToString() + "";
                        eTime_ExecuteNonQuery(Query);
                    }
                    else if (ex.Message.Contains("cannot find the input table or query 'DeviceLogs_") && eTimeMate.DatabaseGlobal.DatabaseType == "MS Access")
                    {
                        // The same recovery for MS Access, recognised by its own "cannot find the
                        // input table" message. Any other error text, or a mismatched database
                        // type, falls through to the rethrow.
                        CreateDeviceLogsTableSQLAndMSAccess(LogTableName, _tenantDbContext.DatabaseName);

                        AttendanceLogDAL objAttendanceLogDAL = new AttendanceLogDAL(_tenantDbContext, objSessionSystemUser);
                        objAttendanceLogDAL.UpdateAttendanceEntryByEmployeeCodeInDevice(objHashtable["UserId"].ToString(), objHashtable["LogDate"].ToString(), 1);

                        Query = generateInsertCommand(LogTableName, objHashtable);
                        eTime_ExecuteNonQuery(Query);

                        // Update last log download date
                        Query = "Update Devices set LastLogDownloadDate=#" + objHashtable["LogDate"].ToString() + "# where DeviceId=" + objHashtable["DeviceId"].ToString() + "";
                        eTime_ExecuteNonQuery(Query);
                    }
                    else
                    {
                        // Only the message is carried forward, so the original exception type and
                        // stack trace are not kept for callers.
                        throw new Exception(ex.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                // Wraps every failure from this method, including the rethrow above, in a plain
                // Exception with the same message.
                throw new Exception(ex.Message);
            }
        }

        private void writelogs(string MessageText)
        {
        }

        /// <summary>
        /// Import Employee Logs From TextFile.
        /// </summary>
        /// <param name="Path"></param>
        /// <param name="DeviceId"></param>
        /// <param name="IsEncryptedFile"></param>
        /// <returns></returns>
        public string ImportDeviceLogs(string Path, string DeviceId, string DeviceModel, bool IsCreateEmployee, bool IsEncryptedFile)
        {
            // "0" is the value for "no device selected". The caller gets this text back instead of
            // an import summary.
            if (DeviceId == "0") { return "Please select Device."; }

            // The model string chooses the file layout. "Smart4" and "Smart1" files are space
            // separated, "Smart2" files are tab separated, and "U Series" and every other model
            // use their own importers. Only the generic importer receives IsEncryptedFile.
            if (DeviceModel == "Smart4" || DeviceModel == "Smart1")
            {
                return ImportDeviceLogsWelsato(Path, DeviceId, DeviceModel, IsCreateEmployee);
            }
            else if (DeviceModel == "Smart2")
            {
                return ImportDeviceLogs_Hysoon(Path, DeviceId, IsCreateEmployee);
            }
            else if (DeviceModel == "U Series")
            {
                return ImportDeviceLogs_USeries(Path, DeviceId, DeviceModel, IsCreateEmployee);
            }
            else
            {
                return ImportEmployeeDeviceLogs(Path, DeviceId, DeviceModel, IsCreateEmployee, IsEncryptedFile);
            }
        }
        public string ImportDeviceLogs_Hysoon(string Path, string DeviceId, bool IsCreateEmployee)
        {
            // Export settings, the devices table and the device record are loaded once before the
            // file is read, and then reused for every row.
            SettingsDAL objSettingsDAL = new SettingsDAL(_tenantDbContext, objSessionSystemUser);
            ParallelDatabaseExport objParallelDatabaseExport = objSettingsDAL.GetParallelDatabaseExportDetails();
            DataTable dsDevices = objSettingsDAL.GetDevicesDatatable();
            DeviceDAL objDeviceDAL = new DeviceDAL(_tenantDbContext, objSessionSystemUser);
            Biometric objBiometric = objDeviceDAL.GetDeviceDetails(Convert.ToInt32(DeviceId));
            SettingsDAL objSettingsManagement = new SettingsDAL(_tenantDbContext, objSessionSystemUser);
            EmployeeDAL objEmployeeManagement = new EmployeeDAL(_tenantDbContext, objSessionSystemUser);
            string AttDirection = "";
            string Direction = "";
            // The device's configured direction sets AttDirection for every row. For any other
            // direction setting AttDirection stays empty, and Direction is recomputed per row in
            // the export block.
            if (objBiometric.BiometricDirection == "In Device")
            {
                AttDirection = "in";
                Direction = "0";
            }
            else if (objBiometric.BiometricDirection == "Out Device")
            {
                AttDirection = "out";
                Direction = "1";
            }
            // The whole file is read into memory. Splitting on '\n' leaves a trailing '\r' on
            // Windows line endings, which is why each field is stripped of "\r" below.
            string textLines = System.IO.File.ReadAllText(@Path);
            string[] rows = textLines.Split('\n');
            int TotalLogs = 0;
            foreach (string row in rows)
            {
                // Skips header lines containing "EnNo" or "UDISKLOG" and blank lines. Skipped
                // lines are not counted in TotalLogs.
                if (row.Contains("EnNo") || row.Contains("UDISKLOG") || row.Trim() == "") { continue; }

                // Tab-separated columns: index 2 is the user code, index 5 the status code, and
                // the timestamp is at index 7 when the row has more than seven fields, otherwise
                // at index 6.
                string[] Fields = row.Split('\t');
                string EmployeeCode = string.Empty; Hashtable objHashtable = new Hashtable();
                try
                {
                    string Direction1 = "";
                    // Even status codes 0, 2 and 4 map to "in" and odd codes 1, 3 and 5 map to
                    // "out". Any other code leaves Direction1 empty.
                    string paramAttendStatus = (Fields[5]).Replace("\r", "").Trim();

                    if (paramAttendStatus.Equals("0"))
                        Direction1 = "in";
                    else if (paramAttendStatus.Equals("1"))
                        Direction1 = "out";
                    else if (paramAttendStatus.Equals("2"))
                        Direction1 = "in";
                    else if (paramAttendStatus.Equals("3"))
                        Direction1 = "out";
                    else if (paramAttendStatus.Equals("4"))
                        Direction1 = "in";
                    else if (paramAttendStatus.Equals("5"))
                        Direction1 = "out";

                    string paramPIN2 = (Fields[2]).Replace("\r", "").Trim();
                    string paramDateTime = "";
                    // The timestamp is parsed with the current culture and re-formatted as
                    // yyyy-MM-dd HH:mm:ss. A malformed date throws into this row's catch.
                    if (Fields.Length > 7)
                        paramDateTime = Convert.ToDateTime((Fields[7]).Replace("\r", "").Trim()).ToString("yyyy-MM-dd HH:mm:ss");
                    else
                        paramDateTime = Convert.ToDateTime((Fields[6]).Replace("\r", "").Trim()).ToString("yyyy-MM-dd HH:mm:ss");
                    // Rows with a blank or "0" user code are skipped. The continue also skips the
                    // TotalLogs increment.
                    if (string.IsNullOrWhiteSpace(paramPIN2) || paramPIN2.Trim() == "0")
                    {
                        continue;
                    }
                    // The status column is reused as the work code, so WorkCode and the status
                    // carry the same value.
                    string WorkCode = (Fields[5]).Replace("\r", "").Trim();
                    objHashtable.Add("DeviceId", DeviceId);
                    objHashtable.Add("DownloadDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    objHashtable.Add("UserId", paramPIN2);
                    objHashtable.Add("LogDate", paramDateTime);
                    objHashtable.Add("Direction", Direction1);
                    objHashtable.Add("AttDirection", AttDirection);
                    objHashtable.Add("WorkCode", WorkCode);
                    objHashtable.Add("StatusCode", "0");
                    objHashtable.Add("IsApproved", "1");
                    DeviceDAL objDeviceDAL1 = new DeviceDAL(_tenantDbContext, objSessionSystemUser);
                    // A fresh DeviceDAL stores each punch; this goes through the duplicate check,
                    // employee creation and monthly table logic.
                    objDeviceDAL1.AddDeviceLogs(objHashtable, IsCreateEmployee);

                    // Runs only after the punch is stored locally. A failure here is caught per
                    // row and does not undo the local insert.
                    if (objParallelDatabaseExport != null && Convert.ToBoolean(objParallelDatabaseExport.IsParallelDatabaseExport))
                    {
                        if (objBiometric.BiometricDirection == "In Device")
                        {
                            Direction = "0";
                        }
                        else if (objBiometric.BiometricDirection == "Out Device")
                        {
                            Direction = "1";
                        }
                        else if (objBiometric.BiometricDirection == "System Direction(In\\Out Device)")
                        {
                            // For system and alternate direction devices the raw status code is
                            // exported instead of a fixed 0 or 1.
                            Direction = paramAttendStatus;
                        }
                        else if (objBiometric.BiometricDirection == "Alternate In\\Out Device")
                        {
                            Direction = paramAttendStatus;
                        }
                        if (Convert.ToBoolean(objParallelDatabaseExport.IsParallelDatabaseExport))
                        {
                            // The lookup result is expected as two parts joined by '$'; part 0 and
                            // part 1 are passed separately. With no '$', indexing part 1 throws
                            // and that row's export is only logged.
                            string CardNumber = objEmployeeManagement.GetEmployeeCodeWithEmployeeNameDolorByEmployeeCodeInDevice(paramPIN2);

                            objSettingsDAL.InsertParallelDatabaseLogs(objParallelDatabaseExport, dsDevices, paramPIN2, CardNumber.Split('$')[0], paramDateTime, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), Direction, WorkCode, DeviceId, "", CardNumber.Split('$')[1]);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Errors are logged and the loop goes on with the next row. A failed row still
                    // counts toward TotalLogs.
                    writeLog(ex.Message);
                }

                TotalLogs = TotalLogs + 1;
                double vl = (double)TotalLogs / rows.Length;
            }
            // The reported total is rows.Length, the number of newline-separated pieces, so
            // header, blank and skipped lines are included. For example, a header plus three
            // punches and a final newline reports 5.
            return "Total " + rows.Length + " Logs Imported Successfully.";
        }

        private string ImportDeviceLogsWelsato(string Path, string DeviceId, string DeviceModel, bool IsCreateEmployee)
        {
            SettingsDAL objSettingsDAL = new SettingsDAL(_tenantDbContext, objSessionSystemUser);
            new DeviceDAL(_tenantDbContext, objSessionSystemUser);
            ParallelDatabaseExport objParallelDatabaseExport = objSettingsDAL.GetParallelDatabaseExportDetails();
            DataTable dsDevices = objSettingsDAL.GetDevicesDatatable();
            EmployeeDAL objEmployeeManagement = new EmployeeDAL(_tenantDbContext, objSessionSystemUser);
            DeviceDAL objDeviceDAL = new DeviceDAL(_tenantDbContext, objSessionSystemUser);
            // The device record supplies the direction; it is loaded once and used by every row.
            Biometric objBiometric = objDeviceDAL.GetDeviceDetails(Convert.ToInt32(DeviceId));
            string AttDirection = "";
            string Direction = "";
            if (objBiometric.BiometricDirection == "In Device")
            {
                AttDirection = "in";
                Direction = "0";
            }
            else if (objBiometric.BiometricDirection == "Out Device")
            {
                AttDirection = "out";
                Direction = "1";
            }
            // The file is read whole and split on '\n'; fields are later stripped of "\r".
            string textLines = System.IO.File.ReadAllText(@Path);
            string[] rows = textLines.Split('\n');

            foreach (string row in rows)
            {
                if (string.IsNullOrWhiteSpace(row)) { continue; }

                // Columns are separated by runs of spaces, and empty pieces are removed so
                // repeated spaces do not shift the field indexes.
                string[] strArr = row.Split(' ');
                string[] Fields = strArr.Where(s => !string.IsNullOrWhiteSpace(s)).ToArray();//For leaving empty spaces in array

                string EmployeeCode = string.Empty;
                Hashtable objHashtable = new Hashtable();
                string Direction1 = "";
                // Field 3 is the status code and uses the same even-in, odd-out mapping as the
                // tab-separated importer.
                string paramAttendStatus = (Fields[3]).Replace("\r", "").Trim();
                if (paramAttendStatus.Equals("0"))
                    Direction1 = "in";
                else if (paramAttendStatus.Equals("1"))
                    Direction1 = "out";
                else if (paramAttendStatus.Equals("2"))
                    Direction1 = "in";
                else if (paramAttendStatus.Equals("3"))
                    Direction1 = "out";
                else if (paramAttendStatus.Equals("4"))
                    Direction1 = "in";
                else if (paramAttendStatus.Equals("5"))
                    Direction1 = "out";

                // Field 0 is the user code; fields 1 and 2 are the date and time, joined with one
                // space.
                string paramPIN2 = (Fields[0]).Replace("\r", "").Trim();
                string paramDateTime = (Fields[1]).Replace("\r", "").Trim() + " " + (Fields[2]).Replace("\r", "").Trim();
                if (!paramDateTime.Contains("-"))
                {
                    paramDateTime = (Fields[1]).Replace("\r", "").Trim() + " " + (Fields[2]).Replace("\r", "").Trim();
                }

                objHashtable.Add("DeviceId", DeviceId);
                objHashtable.Add("DownloadDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                objHashtable.Add("UserId", paramPIN2);
                // The stored LogDate is normalised to yyyy-MM-dd HH:mm:ss. A parse failure is not
                // caught here, so it ends the whole import with the rows before it already stored.
                objHashtable.Add("LogDate", Convert.ToDateTime(paramDateTime).ToString("yyyy-MM-dd HH:mm:ss"));
                objHashtable.Add("Direction", Direction1);
                objHashtable.Add("AttDirection", AttDirection);
                objHashtable.Add("WorkCode", "0");
                objHashtable.Add("StatusCode", "0");
                objHashtable.Add("IsApproved", "1");
                DeviceDAL objDeviceDAL1 = new DeviceDAL(_tenantDbContext, objSessionSystemUser);
                objDeviceDAL1.AddDeviceLogs(objHashtable, IsCreateEmployee);
                // Writes one log entry per imported row, which records the raw date text and the
                // user code.
                objLoggingManagement.InserLog("ImportDeviceLogs LogDate-" + paramDateTime, "0", paramPIN2, "");

                if (objParallelDatabaseExport != null && Convert.ToBoolean(objParallelDatabaseExport.IsParallelDatabaseExport))
                {
                    if (objBiometric.BiometricDirection == "In Device")
                    {
                        Direction = "0";
                    }
                    else if (objBiometric.BiometricDirection == "Out Device")
                    {
                        Direction = "1";
                    }
                    else if (objBiometric.BiometricDirection == "System Direction(In\\Out Device)")
                    {
                        Direction = paramAttendStatus;
                    }
                    else if (objBiometric.BiometricDirection == "Alternate In\\Out Device")
                    {
                        Direction = paramAttendStatus;
                    }
                    if (Convert.ToBoolean(objParallelDatabaseExport.IsParallelDatabaseExport))
                    {
                        string CardNumber = objEmployeeManagement.GetEmployeeCodeWithEmployeeNameDolorByEmployeeCodeInDevice(paramPIN2);

                        // The export gets the raw date and time text from the file, not the
                        // normalised LogDate, and a fixed work code "0".
                        objSettingsDAL.InsertParallelDatabaseLogs(objParallelDatabaseExport, dsDevices, paramPIN2, CardNumber.Split('$')[0], paramDateTime, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), Direction, "0", DeviceId, "", CardNumber.Split('$')[1]);
                    }
                }
            }
            // As in the tab-separated importer, the total is the count of split lines, blank ones
            // included.
            return "Total " + rows.Length + " Logs Imported Successfully.";
        }
    }
}
