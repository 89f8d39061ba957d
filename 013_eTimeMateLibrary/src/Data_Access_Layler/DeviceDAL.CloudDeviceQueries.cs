/*
 * Reads and records cloud device data through SQL text run by the inherited eTime_*_CloudAsync
 * helpers of DatabaseGlobal. It lists pending device commands, maps Devices rows into Biometric
 * objects, fetches single command or time zone values, counts devices whose LastPing is stale, and
 * logs offline gaps to DeviceOfflineLogs. Caller strings are spliced into each statement:
 * identifier values go through EscapeSqlText, but Get_DeviceOfflineCloudAsync inserts its filter
 * as-is. The only shared inputs are DatabaseType, ClientName and IsCloudApp read from the base
 * class; the methods keep no state of their own between calls.
 */
using System;
using System.Linq;
using System.Data;

using System.Text;
using eTimeMate;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using eTimeMate_Library.ClassObj;
using System.Data.SqlClient;
using System.Threading.Tasks;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class DeviceDAL : DatabaseGlobal
    {
        /// <summary>
        /// Builds one text line per pending command for the device, in the shape
        /// "C:&lt;DeviceCommandId&gt;:&lt;DeviceCommand&gt;\n", taking at most 200 rows per call.
        /// </summary>
        public async Task<string> GetBiometricDeviceCommandsAsync(string SerialNumber)
        {
            StringBuilder str = new StringBuilder();
            string SQLString = "";
            // A one-row existence probe runs first, so the 200-row fetch is skipped when nothing
            // is pending; in that case the method returns an empty string.
            if (await eTime_ExecuteScalarInt_CloudAsync("select TOP 1  1 from DeviceCommands where SerialNumber = '" + EscapeSqlText(SerialNumber) + "' and Status = 'Pending'").ConfigureAwait(false) > 0)
            {
                SQLString = "select top 200 DeviceCommandId,DeviceCommand from DeviceCommands where SerialNumber = '" + EscapeSqlText(SerialNumber) + "' and Status = 'Pending' ";
                DataTable DT = new DataTable();
                await eTime_FillDataTable_CloudAsync(SQLString,"", DT).ConfigureAwait(false);
                foreach (DataRow DR in DT.Rows)
                {
                    // For example, a row with id 17 and command REBOOT adds "C:17:REBOOT\n"; a
                    // null column gives an empty segment between the colons.
                    str.Append($"C:{DR["DeviceCommandId"]?.ToString()}:{DR["DeviceCommand"]?.ToString()}\n");
                }
            }

            return str.ToString();
        }
        /// <summary>
        /// Loads the subset of Devices columns needed for device traffic; when no row matches the
        /// serial, a default Biometric is returned with its fields unset.
        /// </summary>
        public async Task<Biometric> GetBiometricDeviceByIdAsync(string SerialNumber)
        {
            Biometric objDev = new Biometric();

            string SQLString = "select DeviceDirection,DeviceId,MasterDeviceId,IsBListed,Timezone,TransactionStamp,OpStamp,IsFaceDevice from Devices where SerialNumber='" + EscapeSqlText(SerialNumber) + "'";

            DataTable dt = await eTime_ReturnDataTable_CloudAsync(SQLString).ConfigureAwait(false);
            if (dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];
                objDev.BiometricDirection = dr["DeviceDirection"].ToString();
                // DeviceId has no null guard, so Convert.ToInt16 throws on a DBNull DeviceId or on
                // a value outside the Int16 range.
                objDev.BiometricId = Convert.ToInt16(dr["DeviceId"]);
                objDev.MasterDeviceId = dr["MasterDeviceId"] != DBNull.Value ? Convert.ToInt16(dr["MasterDeviceId"]) : 0;
                objDev.IsBListed = dr["IsBListed"] != DBNull.Value ? Convert.ToInt16(dr["IsBListed"]) : 0;
                objDev.BiometricSerialNumber = SerialNumber;
                // Null Timezone falls back to "330", and null stamps fall back to "0", matching
                // the defaults used in GetBiometricFullByIdAsync.
                objDev.Timezone = dr["Timezone"] == DBNull.Value ? "330" : dr["Timezone"].ToString();
                objDev.TransactionStamp = dr["TransactionStamp"] == DBNull.Value ? "0" : dr["TransactionStamp"].ToString();
                objDev.OpStamp = dr["OpStamp"] == DBNull.Value ? "0" : dr["OpStamp"].ToString();
                objDev.IsFaceDevice = dr["IsFaceDevice"] != DBNull.Value ? Convert.ToInt16(dr["IsFaceDevice"]) : 0;
            }

            return objDev;
        }
        /// <summary>
        /// Reads every Devices column for the serial from the named cloud account and copies it
        /// into a Biometric, applying a fixed default where a nullable column is DBNull.
        /// </summary>
        public async Task<Biometric> GetBiometricFullByIdAsync(string SerialNumber, string CloudAccountName)
        {
            Biometric objDev = new Biometric();
            string SQLString = "select * from Devices where SerialNumber='" + EscapeSqlText(SerialNumber) + "'";
            DataTable dt = await eTime_ReturnDataTable_CloudAsync(SQLString,CloudAccountName).ConfigureAwait(false);
            // A blank or whitespace serial yields the default Biometric even if the query returned
            // rows.
            if (dt.Rows.Count > 0 && !string.IsNullOrWhiteSpace(SerialNumber))
            {
                DataRow dr = dt.Rows[0];
                objDev.BaudRate = dr["BaudRate"].ToString();
                objDev.CommKey = dr["CommKey"].ToString();
                objDev.ComPort = dr["ComPort"].ToString();
                objDev.BiometricConnectionType = dr["ConnectionType"].ToString();
                objDev.BiometricDirection = dr["DeviceDirection"].ToString();
                objDev.BiometricFName = dr["DeviceFName"].ToString();
                objDev.LastLogDownloadDate = dr["LastLogDownloadDate"].ToString();
                objDev.BiometricId = Convert.ToInt16(dr["DeviceId"]);
                objDev.BiometricSName = dr["DeviceSName"].ToString();
                objDev.DeviceType = dr["DeviceType"].ToString();
                objDev.DownLoadType = dr["DownLoadType"].ToString();
                objDev.BiometricIpAddress = dr["IpAddress"].ToString();
                objDev.DeviceVendor = dr["DeviceVendor"].ToString();
                // Unlike the other stamp fields, OpStamp and the columns above it use ToString()
                // with no fallback, so a DBNull value becomes an empty string.
                objDev.OpStamp = dr["OpStamp"].ToString();
                objDev.BiometricSerialNumber = dr["SerialNumber"] == DBNull.Value ? "" : dr["SerialNumber"].ToString();
                objDev.TimeOut = dr["TimeOut"] == DBNull.Value ? "300" : dr["TimeOut"].ToString();
                objDev.Timezone = dr["Timezone"] == DBNull.Value ? "330" : dr["Timezone"].ToString();
                objDev.TransactionStamp = dr["TransactionStamp"] == DBNull.Value ? "0" : dr["TransactionStamp"].ToString();
                objDev.TransTimes = dr["TransTimes"] == DBNull.Value ? "0" : dr["TransTimes"].ToString();
                objDev.TransInterval = dr["TransInterval"] == DBNull.Value ? "0" : dr["TransInterval"].ToString();
                // IsRealTime defaults to 1 and AdminId to 16 when null; the other integer flags
                // default to 0.
                objDev.IsRealTime = dr["IsRealTime"] != DBNull.Value ? Convert.ToInt16(dr["IsRealTime"]) : 1;
                objDev.TransFlag = dr["TransFlag"] == DBNull.Value ? "" : dr["TransFlag"].ToString();
                objDev.AdminId = dr["AdminId"] != DBNull.Value ? Convert.ToInt16(dr["AdminId"]) : 16;
                objDev.IsFaceDevice = dr["IsFaceDevice"] != DBNull.Value ? Convert.ToInt16(dr["IsFaceDevice"]) : 0;
                objDev.IsAIDevice = dr["IsAIDevice"] != DBNull.Value ? Convert.ToInt16(dr["IsAIDevice"]) : 0;
                objDev.CompanyId = dr["CompanyId"] != DBNull.Value ? Convert.ToInt16(dr["CompanyId"]) : 0;
                // DeviceInfo uses the same "330" fallback as Timezone.
                objDev.DeviceInfo = dr["DeviceInfo"] == DBNull.Value ? "330" : dr["DeviceInfo"].ToString();
                objDev.MachineId = dr["MachineId"] == DBNull.Value ? "0" : Convert.ToString(dr["MachineId"]);
                objDev.DeviceModel = dr["DeviceModel"] == DBNull.Value ? "" : Convert.ToString(dr["DeviceModel"]);
                objDev.DeviceSeries = dr["DeviceSeries"] == DBNull.Value ? "" : Convert.ToString(dr["DeviceSeries"]);
                objDev.IsUploadVisitor = dr["IsUploadVisitor"] != DBNull.Value ? Convert.ToInt16(dr["IsUploadVisitor"]) : 0;
            }
            // The row values have already been copied into objDev as strings and Int16s, so the
            // table can be disposed before returning.
            dt.Dispose();

            return objDev;
        }

        /// <summary>
        /// Returns the Title of one command, with the id quoted as a string literal.
        /// </summary>
        public async Task<string> GetTitleAsync(string DeviceCommandId)
        {
            string SQLString = "select  Title from DeviceCommands where DeviceCommandId = '" + EscapeSqlText(DeviceCommandId) + "'";
            return await eTime_ExecuteScalarString_CloudAsync(SQLString).ConfigureAwait(false);
        }

        /// <summary>
        /// Despite its name, returns the first pending DeviceCommands row, with all columns, for
        /// the serial, or an empty table when none is pending.
        /// </summary>
        public async Task<DataTable> GetTimeZone_CloudAsync(string SerialNumber)
        {
            DataTable DT = new DataTable();
            string SQLString = "";
            // Oracle has no TOP, so the one-row limit is written as ROWNUM <= 1 there.
            if (DatabaseType == "Oracle")
            {
                SQLString = "select  * from DeviceCommands where SerialNumber = '" + EscapeSqlText(SerialNumber) + "' and Status = 'Pending' and  ROWNUM <= 1 ";
            }
            else
            {
                SQLString = "select top 1 * from DeviceCommands where SerialNumber = '" + EscapeSqlText(SerialNumber) + "' and Status = 'Pending' ";
            }
            await eTime_FillDataTable_CloudAsync(SQLString, "", DT).ConfigureAwait(false);

            return DT;
        }
        /// <summary>
        /// Returns the HDeviceCommand column for one command id.
        /// </summary>
        public async Task<string> GetCommand_CloudAsync(string DeviceCommandId)
        {
            string SQLString = "SELECT HDeviceCommand FROM DeviceCommands WHERE DeviceCommandId='" + EscapeSqlText(DeviceCommandId) + "'";

            return await eTime_ExecuteScalarString_CloudAsync(SQLString).ConfigureAwait(false);
        }
        /// <summary>
        /// Counts usable, non-ME devices whose LastPing is null or at least 15 minutes older than
        /// the server's GETDATE(). The filter is appended verbatim after "and", so it must be a
        /// complete SQL condition; an empty string leaves the statement ending in "and".
        /// </summary>
        public async Task<int> Get_DeviceOfflineCloudAsync(string DeviceFilterExpression)
        {
            string SQLString = "SELECT COUNT(*) \r\n" +
                 "                  FROM Devices \r\n" +
                 "                  WHERE IsNonUsableDevice = 0 \r\n" +
                 "                  AND IsMEDevice = 0 \r\n" +
                 "                  AND (LastPing <= DATEADD(MINUTE, -15, GETDATE()) or LastPing is null) and " + DeviceFilterExpression;
            return await eTime_ExecuteScalarInt_CloudAsync(SQLString);
        }

        /// <summary>
        /// Reads the TimeZone column of the device row as a string.
        /// </summary>
        public async Task<string> GetTimeZone_CloudAsync(string SerialNumber, string ConnectionType)
        {
            string SQLString = "select TimeZone  from Devices where SerialNumber='" + EscapeSqlText(SerialNumber) + "'";
            return await eTime_ExecuteScalarString_CloudAsync(SQLString).ConfigureAwait(false);

        }
        public async Task UpdateLastPing_CloudAsync(string SerialNumber)
        {
            // Offline logging runs only when ClientName is not "garvenix" and the app is not a
            // cloud app; otherwise the method returns without a query.
            if (DatabaseGlobal.ClientName != "garvenix" && !DatabaseGlobal.IsCloudApp)
            {
                // Serials with special characters are rejected with an exception before any SQL
                // runs.
                if (CommonFunction.HasSpecialChars(SerialNumber))
                {
                    throw new Exception("SerialNumber Conatains Invalid Characters");
                }
                string SQLString = "";
                DateTime CurrentOnline = DateTime.Now;
                double OffLineMin = 30;
                SQLString = "SELECT LastPing FROM Devices WHERE SerialNumber='" + EscapeSqlText(SerialNumber) + "'";
                DateTime previousDate = await eTime_ExecuteScalarDateTime_CloudAsync(SQLString).ConfigureAwait(false);
                // With a 30-minute threshold, a LastPing of 10:00 and a current time of 10:45
                // gives a 45-minute gap, which is logged; a gap of 20 minutes is not. A LastPing
                // whose year is 1900 is never logged.
                if (previousDate.AddMinutes(OffLineMin) <= CurrentOnline && previousDate.Year != 1900)
                {
                    double diffMins = CommonFunction.DateDiff(DateInterval.Minute, previousDate, CurrentOnline);
                    // Both timestamps are written as yyyy-MM-dd HH:mm:ss literals wrapped in #
                    // delimiters, and the minute difference is appended as a bare number.
                    SQLString = "INSERT INTO DeviceOfflineLogs(SerialNumber,PreviousOnline,CurrentOnline,OfflineMins) VALUES ('" + EscapeSqlText(SerialNumber) + "',#" + previousDate.ToString("yyyy-MM-dd HH:mm:ss") + "#,#" + CurrentOnline.ToString("yyyy-MM-dd HH:mm:ss") + "#," + diffMins + ")";
                    await eTime_ExecuteNonQuery_CloudAsync(SQLString).ConfigureAwait(false);
                }

            }
        }
        /// <summary>
        /// Runs the same probe as GetBiometricDeviceCommandsAsync, so the result is 1 when at least
        /// one pending command exists rather than a full count.
        /// </summary>
        public async Task<int> GetBiometricDeviceCommandsCountAsync(string SerialNumber)
        {
            String SQL = "select TOP 1 1 from DeviceCommands where SerialNumber = '" + EscapeSqlText(SerialNumber) + "' and Status = 'Pending'";
            return await eTime_ExecuteScalarInt_CloudAsync(SQL).ConfigureAwait(false);
        }

        
    }
}
