/*
 * Builds SQL statements by string concatenation against the Devices, DeviceCommands,
 * DeviceCommands_bck, LiveUsersInDevice, EmployeesBio, UsersFP and SpeedFaceErrorMessage tables,
 * and hands them to the eTime_Execute* and eTime_FillDataTable helpers inherited from
 * DatabaseGlobal. Text values pass through EscapeSqlText, caller-supplied date strings through
 * EscapeSqlDate, and several numeric ids through ToSqlNumber. Where the inherited DatabaseType
 * equals the Oracle enum name, statements switch from TOP and #-delimited dates to ROWNUM and
 * to_date. The ping updates stamp Devices.LastPing either with the local clock or with a string
 * the caller supplies. The command methods read pending DeviceCommands rows, often formatting them
 * as "C:id:command" lines, and later write Status, ExecutionDate and ReturnValue back to each row
 * by its id.
 */
using eTimeMate;
using MySql.Data.MySqlClient;
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class DeviceDAL : DatabaseGlobal
    {

        #region Delete Device

        /// <summary>
        /// delete device command by device command id
        /// </summary>
        /// <param name="DeviceCommandId"></param>
        /// <returns></returns>
        public string DeleteDeviceCommand(long DeviceCommandId)
        {
            // DeviceCommandId is a long, so concatenating it produces only digits and an optional
            // minus sign, and no escaping is needed. The result of eTime_ExecuteNonQuery is not
            // read, so the same success text is returned whether one row or none was removed.
            string sql = "Delete from DeviceCommands where DeviceCommandId=" + DeviceCommandId;
            eTime_ExecuteNonQuery(sql, "");
            return "Device Command Deleted Successfully.";
        }

        /// <summary>
        /// delete device command by device command id
        /// </summary>
        /// <param name="DeviceCommandId"></param>
        /// <returns></returns>
        public async Task<string> DeleteDeviceCommandAsync(long DeviceCommandId)
        {
            // Builds the same statement as the synchronous overload and awaits the async executor,
            // passing null where the sync version passes "". The fixed message is returned only
            // after that await completes.
            string sql = "Delete from DeviceCommands where DeviceCommandId=" + DeviceCommandId;
            await eTime_ExecuteNonQueryAsync(sql, null);
            return "Device Command Deleted Successfully.";
        }

        /// <summary>
        /// delete device command by title, serial number and creation date
        /// </summary>
        /// <param name="Title"></param>
        /// <param name="SerialNumber"></param>
        /// <param name="CreationDate"></param>
        /// <returns></returns>
        public string DeleteDeviceCommand(string Title, string SerialNumber, string CreationDate)
        {
            // Matches on all three columns, and CreationDate sits inside # delimiters as a date
            // literal. EscapeSqlDate removes every # from the caller's string so that value cannot
            // close the literal early. Quotes in Title and SerialNumber are doubled.
            string sql = "Delete from DeviceCommands where Title='" + EscapeSqlText(Title) + "' and SerialNumber='" + EscapeSqlText(SerialNumber) + "' and CreationDate=#" + EscapeSqlDate(CreationDate) + "#";
            // This delete runs outside the try block, so an exception here reaches the caller and
            // the backup-table delete is never attempted.
            eTime_ExecuteNonQuery(sql, "");
            try
            {
                // Applies the same three criteria to DeviceCommands_bck. Any exception from this
                // second delete is caught and dropped, so the method still returns the success
                // text when only this statement fails.
                sql = "Delete from DeviceCommands_bck where Title='" + EscapeSqlText(Title) + "' and SerialNumber='" + EscapeSqlText(SerialNumber) + "' and CreationDate=#" + EscapeSqlDate(CreationDate) + "#";
                eTime_ExecuteNonQuery(sql, "");
            }
            catch (Exception)
            {
                
                
            }
           
            return "Device Command Deleted Successfully.";
        }
        #endregion
        /// <summary>
        /// Sets DeviceModel on the row with the given numeric DeviceId. If DeviceId does not parse
        /// as a long, ToSqlNumber emits NULL, "DeviceId=NULL" matches no row under SQL comparison
        /// rules, and nothing is updated.
        /// </summary>
        public void UpdateDeviceModelById(string DeviceId, string DeviceModel)
        {

            string sql = "Update Devices set DeviceModel='" + EscapeSqlText(DeviceModel) + "' where DeviceId=" + ToSqlNumber(DeviceId);
            eTime_ExecuteNonQuery(sql, "");

        }
        /// <summary>
        /// Matches on the IPAddress text rather than an id, so every Devices row that shares that
        /// address receives the new model.
        /// </summary>
        public void UpdateDeviceModelByIPAddress(string IPAddress, string DeviceModel)
        {
            string UpdateSql;
            UpdateSql = "Update Devices set DeviceModel='" + EscapeSqlText(DeviceModel) + "' where IPAddress='" + EscapeSqlText(IPAddress) + "'";
            eTime_ExecuteNonQuery(UpdateSql, "");

        }
        /// <summary>
        /// Writes DeviceModel and ServerURL in one statement for a numeric DeviceId. Unlike the
        /// ping-and-URL methods below, this method does not cap the length of ServerURL.
        /// </summary>
        public void UpdateDeviceModel_ServerURLById(string DeviceId, string DeviceModel, string ServerURL)
        {

            string sql = "Update Devices set DeviceModel='" + EscapeSqlText(DeviceModel) + "',ServerURL='" + EscapeSqlText(ServerURL) + "' where DeviceId=" + ToSqlNumber(DeviceId);
            eTime_ExecuteNonQuery(sql, "");

        }
        /// <summary>
        /// Updates LastPing from the local clock and DeviceModel together for the device with this
        /// serial number.
        /// </summary>
        public void UpdateDeviceLastPing(string SerialNumber, string DeviceModel)
        {
            InsertDeviceOfflineLogs(SerialNumber);
            StringBuilder sqlBuilder = new StringBuilder();
            // The timestamp is DateTime.Now, the local time of the running process, formatted
            // "yyyy-MM-dd HH:mm:ss" and wrapped in # date delimiters.
            sqlBuilder.Append("UPDATE Devices SET LastPing=#").Append(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")).Append("#, DeviceModel='").Append(EscapeSqlText(DeviceModel)).Append("' WHERE SerialNumber='").Append(EscapeSqlText(SerialNumber)).Append("'");
            string sql = sqlBuilder.ToString();
            eTime_ExecuteNonQuery(sql, "");
        }

        /// <summary>
        /// Touches only LastPing and leaves DeviceModel and the other columns as they are. Unlike
        /// the two-argument overload, this one does not call InsertDeviceOfflineLogs first.
        /// </summary>
        public void UpdateDeviceLastPing(string SerialNumber)
        {
            DateTime now = DateTime.Now;

            System.Text.StringBuilder sqlBuilder = new System.Text.StringBuilder();
            sqlBuilder.Append("UPDATE Devices SET LastPing=#").Append(now.ToString("yyyy-MM-dd HH:mm:ss")).Append("#")
             .Append(" WHERE SerialNumber='").Append(EscapeSqlText(SerialNumber)).Append("'");
            string sql = sqlBuilder.ToString();
                    eTime_ExecuteNonQuery(sql, "");
        }

        /// <summary>
        /// Async form of the single-argument ping update. It awaits InsertDeviceOfflineLogsAsync
        /// before reading the clock, so LastPing reflects the moment the statement is built.
        /// </summary>
        public async Task UpdateDeviceLastPingAsync(string SerialNumber)
        {
            await InsertDeviceOfflineLogsAsync(SerialNumber);
            DateTime now = DateTime.Now;
            string sql = "Update Devices set LastPing=#" + now.ToString("yyyy-MM-dd HH:mm:ss") + "# where SerialNumber='" + EscapeSqlText(SerialNumber) + "'";
            await eTime_ExecuteNonQueryAsync(sql, null);
        }

        /// <summary>
        /// Writes a full device snapshot in one statement. LastPing comes from the caller's string
        /// instead of the clock. UserCount, FPCount, AttLogsCount and FaceCount are written as
        /// quoted string literals, so the columns receive exactly the text the caller passes.
        /// </summary>
        public async Task UpdateDeviceLastPingAndDeviceInfoAndOtheresAsync(string SerialNumber, string DeviceInfo, string UserCount, string FPCount, string AttLogsCount, string LastPing, string DeviceModel, string FaceCount, string DeviceSeries)
        {
            await InsertDeviceOfflineLogsAsync(SerialNumber);

            System.Text.StringBuilder sqlBuilder = new System.Text.StringBuilder();
            sqlBuilder.Append("UPDATE Devices SET LastPing=#").Append(EscapeSqlDate(LastPing)).Append("#, DeviceInfo='").Append(EscapeSqlText(DeviceInfo)).Append("', UserCount='").Append(EscapeSqlText(UserCount)).Append("', FPCount='").Append(EscapeSqlText(FPCount)).Append("', AttLogsCount='").Append(EscapeSqlText(AttLogsCount)).Append("', DeviceModel='").Append(EscapeSqlText(DeviceModel)).Append("', FaceCount='").Append(EscapeSqlText(FaceCount)).Append("', DeviceSeries='").Append(EscapeSqlText(DeviceSeries)).Append("' WHERE SerialNumber='").Append(EscapeSqlText(SerialNumber)).Append("'");
            string sql = sqlBuilder.ToString();
            await eTime_ExecuteNonQueryAsync(sql, null);
        }
        /// <summary>
        /// TOP 1 returns a single ReasonForTrigger for the error code. There is no ORDER BY, so
        /// when several rows share an ErrorCode the query does not fix which one comes back.
        /// </summary>
        public string GetReasonForTriggerByErrorCode(string ErrorCode)
        {
            string sql = "Select top 1 ReasonForTrigger from SpeedFaceErrorMessage where ErrorCode='" + EscapeSqlText(ErrorCode) + "'";
            return eTime_ExecuteScalarStr(sql, "");
        }
        /// <summary>
        /// Caps the URL, then updates LastPing from the clock together with DeviceModel and
        /// ServerURL in one statement.
        /// </summary>
        public void UpdateDeviceLastPingWithServerURL(string serialNumber, string deviceModel, string serverURL)
        {
            // Reading Length before any null check means a null serverURL throws here. A
            // 55-character URL keeps only its first 40 characters. Truncation happens before
            // EscapeSqlText, so doubled quotes lengthen the literal but the stored value stays at
            // most 40 characters.
            if (serverURL.Length > 40)
            {
                serverURL = serverURL.Substring(0, 40);
            }
            InsertDeviceOfflineLogs(serialNumber);
            System.Text.StringBuilder sqlBuilder = new System.Text.StringBuilder();
            sqlBuilder.Append("UPDATE Devices SET ");
            sqlBuilder.Append("LastPing=#").Append(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")).Append("#, ");
            sqlBuilder.Append("DeviceModel='").Append(EscapeSqlText(deviceModel)).Append("', ");
            sqlBuilder.Append("ServerURL='").Append(EscapeSqlText(serverURL)).Append("' ");
            sqlBuilder.Append("WHERE SerialNumber='").Append(EscapeSqlText(serialNumber)).Append("'");
            string sql = sqlBuilder.ToString();
            eTime_ExecuteNonQuery(sql, "");
        }

        /// <summary>
        /// Applies the same 40-character cap and column set as the synchronous version. This async
        /// version does not call InsertDeviceOfflineLogsAsync, and it captures the clock before
        /// truncating the URL.
        /// </summary>
        public async Task UpdateDeviceLastPingWithServerURLAsync(string serialNumber, string deviceModel, string serverURL)
        {
            DateTime LastPingDate = DateTime.Now;
            if (serverURL.Length > 40)
            {
                serverURL = serverURL.Substring(0, 40);
            }
            System.Text.StringBuilder sqlBuilder = new System.Text.StringBuilder();
            sqlBuilder.Append("UPDATE Devices SET ");
            sqlBuilder.Append("LastPing=#").Append(LastPingDate.ToString("yyyy-MM-dd HH:mm:ss")).Append("#, ");
            sqlBuilder.Append("DeviceModel='").Append(EscapeSqlText(deviceModel)).Append("', ");
            sqlBuilder.Append("ServerURL='").Append(EscapeSqlText(serverURL)).Append("' ");
            sqlBuilder.Append("WHERE SerialNumber='").Append(EscapeSqlText(serialNumber)).Append("'");
            string sql = sqlBuilder.ToString();
            await eTime_ExecuteNonQueryAsync(sql, null);
        }

        /// <summary>
        /// Takes LastPing from the caller and writes it together with DeviceModel.
        /// </summary>
        public void UpdateDeviceLastPing(string SerialNumber, string DeviceModel, string LastPing)
        {
            // When CommonFunction.HasSpecialChars returns true for the serial number, the method
            // returns at once. Nothing is written and the caller gets no error.
            if (CommonFunction.HasSpecialChars(SerialNumber))
                return;

            // Because LastPing is caller-supplied, EscapeSqlDate strips # from it and doubles
            // quotes before it is placed between the # delimiters.
            string sql = "Update Devices  set LastPing=#" + EscapeSqlDate(LastPing) + "#,DeviceModel='" + EscapeSqlText(DeviceModel) + "' where SerialNumber='" + EscapeSqlText(SerialNumber) + "'";
            eTime_ExecuteNonQuery(sql, "");
        }


        private void UpdateLastPingAndDeviceInfo(string SerialNumber, string UserCount, string FPCount, string AttLogsCount, string DeviceModel, string ServerURL, string DeviceInfo)
        {
        }

        /// <summary>
        /// Writes only ServerURL for the serial number. LastPing and every other column are left
        /// unchanged.
        /// </summary>
        public void UpdateDeviceLastPingServerURL(string SerialNumber, string ServerURL)
        {
            string sql = "Update Devices  set ServerURL='" + EscapeSqlText(ServerURL) + "' where SerialNumber='" + EscapeSqlText(SerialNumber) + "'";
            eTime_ExecuteNonQuery(sql, "");
        }

        /// <summary>
        /// Sets LastPing from the local clock and DeviceInfo for the matching serial number.
        /// </summary>
        public void UpdateDeviceLastPingAndDeviceInfo(string SerialNumber, string DeviceInfo, string DeviceModel)
        {
            InsertDeviceOfflineLogs(SerialNumber);
            DateTime now = DateTime.Now;
            string sql = "Update Devices  set LastPing=#" + now.ToString("yyyy-MM-dd HH:mm:ss") + "#,DeviceInfo='" + EscapeSqlText(DeviceInfo) + "' where SerialNumber='" + EscapeSqlText(SerialNumber) + "'";

            eTime_ExecuteNonQuery(sql, "");
        }

        private void InsertDeviceOfflineLogs(String SerialNumber)
        {
        }
        private async Task InsertDeviceOfflineLogsAsync(String SerialNumber)
        {
        }

        /// <summary>
        /// Stamps LastPing from the clock and writes DeviceModel and DeviceSeries, but only after
        /// the same HasSpecialChars guard used above. DeviceSeries defaults to "" and is always
        /// included in the SET list, so a call without it overwrites any stored series with an
        /// empty string.
        /// </summary>
        public void UpdateDeviceLastPingWithSeries(string SerialNumber, string DeviceModel, string DeviceSeries = "")
        {
            if (CommonFunction.HasSpecialChars(SerialNumber))
                return;
            DateTime currentDateTime = DateTime.Now;
            System.Text.StringBuilder sqlBuilder = new System.Text.StringBuilder();
            sqlBuilder.Append("UPDATE Devices SET LastPing=#").Append(currentDateTime.ToString("yyyy-MM-dd HH:mm:ss")).Append("#, DeviceModel='").Append(EscapeSqlText(DeviceModel)).Append("', DeviceSeries='").Append(EscapeSqlText(DeviceSeries)).Append("' WHERE SerialNumber='").Append(EscapeSqlText(SerialNumber)).Append("'");
            string sql = sqlBuilder.ToString();
            eTime_ExecuteNonQuery(sql, "");
        }

        /// <summary>
        /// Async counterpart that writes the same three columns. It does not apply the
        /// HasSpecialChars check that the synchronous version does.
        /// </summary>
        public async Task UpdateDeviceLastPingWithSeriesAsync(string SerialNumber, string DeviceModel, string DeviceSeries = "")
        {
            await InsertDeviceOfflineLogsAsync(SerialNumber);
            DateTime currentDateTime = DateTime.Now;
            System.Text.StringBuilder sqlBuilder = new System.Text.StringBuilder();
            sqlBuilder.Append("UPDATE Devices SET LastPing=#").Append(currentDateTime.ToString("yyyy-MM-dd HH:mm:ss")).Append("#, DeviceModel='").Append(EscapeSqlText(DeviceModel)).Append("', DeviceSeries='").Append(EscapeSqlText(DeviceSeries)).Append("' WHERE SerialNumber='").Append(EscapeSqlText(SerialNumber)).Append("'");
            string sql = sqlBuilder.ToString();
            await eTime_ExecuteNonQueryAsync(sql, null);
        }

        /// <summary>
        /// Refreshes LastPing from the clock and stores ServerURL in the same statement, without
        /// the 40-character cap that UpdateDeviceLastPingWithServerURL applies.
        /// </summary>
        public void UpdateDeviceServerURL(string SerialNumber, string ServerURL)
        {
            string sql = "UPDATE Devices SET ServerURL='" + EscapeSqlText(ServerURL) + "', "
            + "LastPing=#" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "# "
           + "WHERE SerialNumber='" + EscapeSqlText(SerialNumber) + "'";
            eTime_ExecuteNonQuery(sql, "");
        }

        /// <summary>
        /// Sets LastPing from the clock and writes DeviceInfo, the user, fingerprint, log and face
        /// counts, DeviceModel and IPAddress in a single UPDATE keyed by serial number.
        /// </summary>
        public void UpdateDeviceLastPingAndDeviceInfoAndOtheresAndIPAddress(string SerialNumber, string DeviceInfo, string UserCount, string FPCount, string AttLogsCount, string DeviceModel, string IPAddress, string FaceCount)
        {
            InsertDeviceOfflineLogs(SerialNumber);
            DateTime now = DateTime.Now;
            string sql = "UPDATE Devices SET LastPing=#" + now.ToString("yyyy-MM-dd HH:mm:ss") + "#, DeviceInfo='" + EscapeSqlText(DeviceInfo) + "', UserCount='" + EscapeSqlText(UserCount) + "', DeviceModel='" + EscapeSqlText(DeviceModel) + "', FPCount='" + EscapeSqlText(FPCount) + "', AttLogsCount='" + EscapeSqlText(AttLogsCount) + "', IPAddress='" + EscapeSqlText(IPAddress) + "', FaceCount='" + EscapeSqlText(FaceCount) + "' WHERE SerialNumber='" + EscapeSqlText(SerialNumber) + "'";
            eTime_ExecuteNonQuery(sql, "");
        }

        /// <summary>
        /// Async form of the previous method; it builds the same column list and awaits
        /// InsertDeviceOfflineLogsAsync first.
        /// </summary>
        public async Task UpdateDeviceLastPingAndDeviceInfoAndOtheresAndIPAddressAsync(string SerialNumber, string DeviceInfo, string UserCount, string FPCount, string AttLogsCount, string DeviceModel, string IPAddress, string FaceCount)
        {
            await InsertDeviceOfflineLogsAsync(SerialNumber);
            DateTime now = DateTime.Now;
            string sql = "Update Devices set LastPing=#" + now.ToString("yyyy-MM-dd HH:mm:ss") + "#, DeviceInfo='" + EscapeSqlText(DeviceInfo) + "', UserCount='" + EscapeSqlText(UserCount) + "', DeviceModel='" + EscapeSqlText(DeviceModel) + "', FPCount='" + EscapeSqlText(FPCount) + "', AttLogsCount='" + EscapeSqlText(AttLogsCount) + "', IPAddress='" + EscapeSqlText(IPAddress) + "', FaceCount='" + EscapeSqlText(FaceCount) + "' where SerialNumber='" + EscapeSqlText(SerialNumber) + "'";
            await eTime_ExecuteNonQueryAsync(sql, null);
        }

        /// <summary>
        /// Six-parameter overload: LastPing comes from the clock, and FaceCount, DeviceSeries and
        /// IPAddress are not touched.
        /// </summary>
        public void UpdateDeviceLastPingAndDeviceInfoAndOtheres(string SerialNumber, string DeviceInfo, string UserCount, string FPCount, string AttLogsCount, string DeviceModel)
        {
            InsertDeviceOfflineLogs(SerialNumber);

            DateTime now = DateTime.Now;
            string sql = "UPDATE Devices SET LastPing=#" + now.ToString("yyyy-MM-dd HH:mm:ss") + "#, DeviceInfo='" + EscapeSqlText(DeviceInfo) + "', UserCount='" + EscapeSqlText(UserCount) + "', DeviceModel='" + EscapeSqlText(DeviceModel) + "', FPCount='" + EscapeSqlText(FPCount) + "', AttLogsCount='" + EscapeSqlText(AttLogsCount) + "' WHERE SerialNumber='" + EscapeSqlText(SerialNumber) + "'";
            eTime_ExecuteNonQuery(sql, "");
        }

        /// <summary>
        /// Nine-parameter overload: LastPing comes from the caller's string through EscapeSqlDate,
        /// and FaceCount and DeviceSeries are written as well.
        /// </summary>
        public void UpdateDeviceLastPingAndDeviceInfoAndOtheres(string SerialNumber, string DeviceInfo, string UserCount, string FPCount, string AttLogsCount, string LastPing, string DeviceModel, string FaceCount, string DeviceSeries)
        {
            InsertDeviceOfflineLogs(SerialNumber);

            string sql = "UPDATE Devices SET LastPing=#" + EscapeSqlDate(LastPing) + "#, DeviceInfo='" + EscapeSqlText(DeviceInfo) + "', UserCount='" + EscapeSqlText(UserCount) + "', FPCount='" + EscapeSqlText(FPCount) + "', AttLogsCount='" + EscapeSqlText(AttLogsCount) + "', DeviceModel='" + EscapeSqlText(DeviceModel) + "', FaceCount='" + EscapeSqlText(FaceCount) + "', DeviceSeries='" + EscapeSqlText(DeviceSeries) + "' WHERE SerialNumber='" + EscapeSqlText(SerialNumber) + "'";
            eTime_ExecuteNonQuery(sql, "");
        }

        /// <summary>
        /// Takes a caller-supplied LastPing and writes it with DeviceInfo, DeviceModel and
        /// DeviceSeries. The counts are left unchanged.
        /// </summary>
        public void UpdateDeviceLastPingAndDeviceInfo(string SerialNumber, string DeviceInfo, string LastPing, string DeviceModel, string DeviceSeries)
        {
            InsertDeviceOfflineLogs(SerialNumber);
            string sql = "UPDATE Devices SET LastPing=#" + EscapeSqlDate(LastPing) + "#, DeviceInfo='" + EscapeSqlText(DeviceInfo) + "', DeviceModel='" + EscapeSqlText(DeviceModel) + "', DeviceSeries='" + EscapeSqlText(DeviceSeries) + "' WHERE SerialNumber='" + EscapeSqlText(SerialNumber) + "'";

            eTime_ExecuteNonQuery(sql, "");
        }

        /// <summary>
        /// Unlike the other ping updates in this class, this statement puts the clock timestamp in
        /// single quotes rather than # delimiters.
        /// </summary>
        public void UpdateDeviceInfoAndLastPing(string SerialNumber, string DeviceInfo)
        {
            InsertDeviceOfflineLogs(SerialNumber);
            DateTime now = DateTime.Now;
            string sql = "UPDATE Devices SET LastPing='" + now.ToString("yyyy-MM-dd HH:mm:ss") + "', DeviceInfo='" + EscapeSqlText(DeviceInfo) + "' WHERE SerialNumber='" + EscapeSqlText(SerialNumber) + "'";
            eTime_ExecuteNonQuery(sql, "");
        }

        /// <summary>
        /// Same as the nine-parameter update, plus CloudAccountName, with every text value escaped.
        /// </summary>
        public async Task UpdateDeviceLastPingAndDeviceInfoAndOtheresAsync(string SerialNumber, string DeviceInfo, string UserCount, string FPCount, string AttLogsCount, string LastPing, string DeviceModel, string FaceCount, string DeviceSeries, string CloudAccountName)
        {
            await InsertDeviceOfflineLogsAsync(SerialNumber);

            string sql = "Update Devices set LastPing=#" + EscapeSqlDate(LastPing) + "#, DeviceInfo='" + EscapeSqlText(DeviceInfo) + "', UserCount='" + EscapeSqlText(UserCount) + "', FPCount='" + EscapeSqlText(FPCount) + "', AttLogsCount='" + EscapeSqlText(AttLogsCount) + "', DeviceModel='" + EscapeSqlText(DeviceModel) + "', FaceCount='" + EscapeSqlText(FaceCount) + "', DeviceSeries='" + EscapeSqlText(DeviceSeries) + "', CloudAccountName='" + EscapeSqlText(CloudAccountName) + "' where SerialNumber='" + EscapeSqlText(SerialNumber) + "'";
            await eTime_ExecuteNonQueryAsync(sql, null);
        }
        /// <summary>
        /// Async update of LastPing from the caller, DeviceInfo, DeviceModel, DeviceSeries and
        /// CloudAccountName, leaving the count columns untouched.
        /// </summary>
        public async Task UpdateDeviceLastPingAndDeviceInfoAsync(string SerialNumber, string DeviceInfo, string LastPing, string DeviceModel, string DeviceSeries, string CloudAccountName)
        {
            await InsertDeviceOfflineLogsAsync(SerialNumber);

            string sql = "Update Devices set LastPing=#" + EscapeSqlDate(LastPing) + "#, DeviceInfo='" + EscapeSqlText(DeviceInfo) + "', DeviceModel='" + EscapeSqlText(DeviceModel) + "', DeviceSeries='" + EscapeSqlText(DeviceSeries) + "', CloudAccountName='" + EscapeSqlText(CloudAccountName) + "' where SerialNumber='" + EscapeSqlText(SerialNumber) + "'";

            await eTime_ExecuteNonQueryAsync(sql, null);
        }
        /// <summary>
        /// Reads HDeviceCommand for one command id. A non-numeric id becomes NULL through
        /// ToSqlNumber and matches no row, so the result is whatever eTime_ExecuteScalarStr yields
        /// for an empty result set.
        /// </summary>
        public string GetHDeviceCommand(string DeviceCommandId)
        {
            string sql = "SELECT HDeviceCommand FROM DeviceCommands WHERE DeviceCommandId=" + ToSqlNumber(DeviceCommandId);

            return eTime_ExecuteScalarStr(sql, "");
        }

        /// <summary>
        /// Async form of GetHDeviceCommand, building the same statement.
        /// </summary>
        public async Task<string> GetHDeviceCommandAsync(string DeviceCommandId)
        {
            string sql = "SELECT HDeviceCommand FROM DeviceCommands WHERE DeviceCommandId=" + ToSqlNumber(DeviceCommandId);

            return await eTime_ExecuteScalarStrAsync(sql, null);
        }
        public string GetDeviceCommandStatus(string SerialNumber)
        {
            // Orders by DeviceCommandId descending and takes TOP 1, so the Status of the most
            // recently created ViewUsersInDevice command for the serial number is returned.
            string sql = "SELECT TOP 1 Status FROM DeviceCommands WHERE SerialNumber='" + EscapeSqlText(SerialNumber) + "' AND HDeviceCommand='ViewUsersInDevice' ORDER BY DeviceCommandId DESC";

            // When DatabaseType equals the Oracle enum name, the statement is rebuilt with
            // ROWNUM<=1 in place of TOP, which that dialect does not accept.
            if (DatabaseType == eTimeMate.DatabaseType.Oracle.ToString())
            {
                sql = "select Status from DeviceCommands where SerialNumber='" + EscapeSqlText(SerialNumber) + "' and HDeviceCommand='ViewUsersInDevice' and  ROWNUM<=1 order by DeviceCommandId desc";

            }
            return eTime_ExecuteScalarStr(sql, "");
        }
        /// <summary>
        /// Removes every LiveUsersInDevice row for the device id. A non-numeric id becomes NULL and
        /// removes nothing.
        /// </summary>
        public void DeleteLiveUsersByDeviceId(string DeviceId)
        {
            string sql = "Delete from LiveUsersInDevice where DeviceId=" + ToSqlNumber(DeviceId);
            eTime_ExecuteNonQuery(sql, "");
        }
        /// <summary>
        /// Same removal, keyed by the escaped serial number instead of the numeric id.
        /// </summary>
        public void DeleteLiveUsersBySerialNumber(string SerialNumber)
        {
            string sql = "Delete from LiveUsersInDevice where SerialNumber='" + EscapeSqlText(SerialNumber) + "'";
            eTime_ExecuteNonQuery(sql, "");
        }

        /// <summary>
        /// Handles a device reply whose third command field is exactly "CMD=INFO". The text is
        /// split on '&amp;', the third part is split into lines, and the line starting with
        /// "~DeviceName=" supplies the series. Example: "a&amp;b&amp;x\n~DeviceName=ABC\n" gives
        /// the lines ["x","~DeviceName=ABC",""], FindIndex returns 1 and the stored series is
        /// "ABC". Any exception is caught and discarded.
        /// </summary>
        public void UpdateDevieSeriesRealTime(string[] strCommandFields, string text, string SerialNumber, string DeviceCommandId)
        {
            try
            {
                if (strCommandFields.Length > 1)
                    if (strCommandFields[2] == "CMD=INFO")
                    {
                        var objVal = text.Split('&')[2].Split('\n');
                        // FindIndex returns -1 when no line starts with "~DeviceName=". Indexing
                        // objVal with -1 then throws, the catch absorbs it, and neither the series
                        // nor the command row is changed.
                        int DevIndex = Array.FindIndex(objVal, s => s.StartsWith("~DeviceName="));

                        string DeviceSeries = objVal[DevIndex];
                        DeviceSeries = DeviceSeries.Replace("~DeviceName=", "").Trim();
                     


                        // The series is saved first and the command row deleted second. If
                        // Convert.ToInt64 throws on a non-numeric DeviceCommandId, the series is
                        // already written but the command remains.
                        UpdateDeviceSeriesBySerialNumber(SerialNumber, DeviceSeries);
                        DeleteDeviceCommand(Convert.ToInt64(DeviceCommandId));
                    }
            }
            catch (System.Exception)
            {
            }

        }

        /// <summary>
        /// Async variant with the same "CMD=INFO" test and the same exception swallowing.
        /// </summary>
        public async Task UpdateDevieSeriesRealTimeAsync(string[] strCommandFields, string text, string SerialNumber, string DeviceCommandId)
        {
            try
            {
                if (strCommandFields.Length > 1)
                    if (strCommandFields[2] == "CMD=INFO")
                    {
                        var objVal = text.Split('&')[2].Split('\n');
                        // Takes line index 1 directly instead of searching. With the example text
                        // above it also yields "ABC", but if the name sits on another line, that
                        // line's text is stored instead.
                        string DeviceSeries = objVal[1];
                        DeviceSeries = DeviceSeries.Replace("~DeviceName=", "").Trim();
                        await UpdateDeviceSeriesBySerialNumberAsync(SerialNumber, DeviceSeries);
                        await DeleteDeviceCommandAsync(Convert.ToInt64(DeviceCommandId));
                    }
            }
            catch (System.Exception)
            {
            }

        }
        /// <summary>
        /// Synchronous status write. ExecutionDate is put in single quotes, and ReturnValue is
        /// written without the 98-character cap the async versions apply.
        /// </summary>
        public void UpdateDeviceCommandStatus(string DeviceCommandId, string Status, string SerialNumber, string ReturnValue)
        {
            // When CommonFunction.HasSpecialChars returns true for the serial number, the method
            // returns without writing anything.
            if (CommonFunction.HasSpecialChars(SerialNumber))
                return;
            System.Text.StringBuilder sqlBuilder = new System.Text.StringBuilder();

            // Compares against the enum member's name using an ordinal, case-sensitive string
            // comparison. Only an exact match takes this branch, which also sets CmdParmStr to a
            // single space.
            if (Status == eTimeMate.Status.Success.ToString())
            {
                sqlBuilder.Append("UPDATE DeviceCommands SET ");
                sqlBuilder.Append("Status='").Append(EscapeSqlText(Status)).Append("', ");
                sqlBuilder.Append("CmdParmStr=' ', ");
                sqlBuilder.Append("ExecutionDate='").Append(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")).Append("', ");
                sqlBuilder.Append("ReturnValue='").Append(EscapeSqlText(ReturnValue)).Append("' ");
                sqlBuilder.Append("WHERE DeviceCommandId=").Append(ToSqlNumber(DeviceCommandId));
            }
            else
            {
                sqlBuilder.Append("UPDATE DeviceCommands SET ");
                sqlBuilder.Append("Status='").Append(EscapeSqlText(Status)).Append("', ");
                sqlBuilder.Append("ExecutionDate='").Append(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")).Append("', ");
                sqlBuilder.Append("ReturnValue='").Append(EscapeSqlText(ReturnValue)).Append("' ");
                sqlBuilder.Append("WHERE DeviceCommandId=").Append(ToSqlNumber(DeviceCommandId));
            }
            string sql = sqlBuilder.ToString();


            eTime_ExecuteNonQuery(sql, "");
        }
        /// <summary>
        /// Async status write. It has no HasSpecialChars guard, caps ReturnValue at 98 characters,
        /// and renders ExecutionDate as to_date on Oracle and as a # literal otherwise.
        /// </summary>
        public async Task UpdateDeviceCommandStatusAsync(string DeviceCommandId, string Status, string SerialNumber, string ReturnValue)
        {
            System.Text.StringBuilder sqlBuilder = new System.Text.StringBuilder();
            DateTime commandDateTime = DateTime.Now;
            if (Status == eTimeMate.Status.Success.ToString())
            {
                string resultObj;
                // A 150-character ReturnValue is cut to its first 98. A null passes through
                // unchanged, EscapeSqlText returns null, StringBuilder.Append adds nothing for it,
                // and the column receives an empty literal ''.
                if (ReturnValue != null && ReturnValue.Length > 98)
                {
                    resultObj = ReturnValue.Substring(0, 98); // Trim to 98 characters
                }
                else
                {
                    resultObj = ReturnValue;// Return the original string if its length is 98 or less
                }
                sqlBuilder.Append("UPDATE DeviceCommands SET ");
                sqlBuilder.Append("Status='").Append(EscapeSqlText(Status)).Append("', ");
                sqlBuilder.Append("CmdParmStr=' ', ");
                // The to_date mask 'YYYY-MM-DD HH24:MI:SS' matches the .NET format string used on
                // the same line, so Oracle parses the value field for field.
                sqlBuilder.Append("ExecutionDate=" + (DatabaseType == eTimeMate.DatabaseType.Oracle.ToString() ? "to_date('" + commandDateTime.ToString("yyyy-MM-dd HH:mm:ss") + "', 'YYYY-MM-DD HH24:MI:SS'), " : "#" + commandDateTime.ToString("yyyy-MM-dd HH:mm:ss") + "#, "));
                sqlBuilder.Append("ReturnValue='").Append(EscapeSqlText(resultObj)).Append("' ");
                sqlBuilder.Append("WHERE DeviceCommandId=").Append(ToSqlNumber(DeviceCommandId));

            }
            else
            {
                // The non-Success branch applies the same 98-character cap but leaves CmdParmStr
                // unchanged.
                string resultObj;
                if (ReturnValue != null && ReturnValue.Length > 98)
                {
                    resultObj = ReturnValue.Substring(0, 98); // Trim to 98 characters
                }
                else
                {
                    resultObj = ReturnValue;// Return the original string if its length is 98 or less

                }

                sqlBuilder.Append("UPDATE DeviceCommands SET ");
                sqlBuilder.Append("Status='").Append(EscapeSqlText(Status)).Append("', ");
           
                sqlBuilder.Append("ExecutionDate=" + (DatabaseType == eTimeMate.DatabaseType.Oracle.ToString() ? "to_date('" + commandDateTime.ToString("yyyy-MM-dd HH:mm:ss") + "', 'YYYY-MM-DD HH24:MI:SS'), " : "#" + commandDateTime.ToString("yyyy-MM-dd HH:mm:ss") + "#, "));
                sqlBuilder.Append("ReturnValue='").Append(EscapeSqlText(resultObj)).Append("' ");
                sqlBuilder.Append("WHERE DeviceCommandId=").Append(ToSqlNumber(DeviceCommandId));
            }

            string sql = sqlBuilder.ToString();

            await eTime_ExecuteNonQueryAsync(sql, null);
        }
        /// <summary>
        /// Writes Status, a single-quoted ExecutionDate and ReturnValue for any status value, and
        /// never touches CmdParmStr. The serial number is not used in the statement.
        /// </summary>
        public void UpdateDeviceCommandStatusOnly(string DeviceCommandId, string Status, string SerialNumber, string ReturnValue)
        {
            DateTime commandDateTime = DateTime.Now;
            string sql = "Update DeviceCommands  set Status='" + EscapeSqlText(Status) + "', ExecutionDate='" + commandDateTime.ToString("yyyy-MM-dd HH:mm:ss") + "',ReturnValue='" + EscapeSqlText(ReturnValue) + "' where DeviceCommandId=" + ToSqlNumber(DeviceCommandId);
            eTime_ExecuteNonQuery(sql, "");
        }
        /// <summary>
        /// Async form with the 98-character ReturnValue cap and the Oracle/to_date switch, but
        /// without the Success branch that blanks CmdParmStr.
        /// </summary>
        public async Task UpdateDeviceCommandStatusOnlyAsync(string DeviceCommandId, string Status, string SerialNumber, string ReturnValue)
        {
            System.Text.StringBuilder sqlBuilder = new System.Text.StringBuilder();
            DateTime commandDateTime = DateTime.Now;
           
                string resultObj;
                if (ReturnValue != null && ReturnValue.Length > 98)
                {
                    resultObj = ReturnValue.Substring(0, 98); // Trim to 98 characters
                }
                else
                {
                    resultObj = ReturnValue;// Return the original string if its length is 98 or less

                }
                sqlBuilder.Append("UPDATE DeviceCommands SET ");
                sqlBuilder.Append("Status='").Append(EscapeSqlText(Status)).Append("', ");
                sqlBuilder.Append("ExecutionDate=" + (DatabaseType == eTimeMate.DatabaseType.Oracle.ToString() ? "to_date('" + commandDateTime.ToString("yyyy-MM-dd HH:mm:ss") + "', 'YYYY-MM-DD HH24:MI:SS'), " : "#" + commandDateTime.ToString("yyyy-MM-dd HH:mm:ss") + "#, "));
                sqlBuilder.Append("ReturnValue='").Append(EscapeSqlText(resultObj)).Append("' ");
                sqlBuilder.Append("WHERE DeviceCommandId=").Append(ToSqlNumber(DeviceCommandId));
          
            string sql = sqlBuilder.ToString();
            await eTime_ExecuteNonQueryAsync(sql, null);
        }
        
        /// <summary>
        /// Builds the text sent to a device in answer to a command poll. A cheap existence probe
        /// runs first, and only when it returns more than zero are up to 200 pending rows read.
        /// With no pending commands, the result is an empty string.
        /// </summary>
        public async Task<string> GetDeviceCommandAsync(string SerialNumber)
        {
            var sb = new StringBuilder();

            // Concatenating eTimeMate.Status.Pending calls the enum's ToString, so the member name
            // is compared against the Status column.
            string strGetDeviceCommands = "select TOP 1  1 from DeviceCommands where SerialNumber = '" + EscapeSqlText(SerialNumber) + "' and Status = '" + eTimeMate.Status.Pending + "'";

            if ((await eTime_ExecuteScalarIntAsync(strGetDeviceCommands, null)) > 0)
            {
                string sql = null;
                if (DatabaseType == eTimeMate.DatabaseType.Oracle.ToString())
                {
                    // ROWNUM <= 200 caps each batch the way TOP 200 does in the other branch.
                    // Neither query has ORDER BY, so the order of the commands is left to the
                    // database.
                    sql = "select  DeviceCommandId,DeviceCommand from DeviceCommands where SerialNumber = '" + EscapeSqlText(SerialNumber) + "' and Status = '" + eTimeMate.Status.Pending + "' and  ROWNUM <= 200 ";


                }
                else
                {
                    sql = "select top 200 DeviceCommandId,DeviceCommand from DeviceCommands where SerialNumber = '" + EscapeSqlText(SerialNumber) + "' and Status = '" + eTimeMate.Status.Pending + "' ";


                }
                DataTable dt = new DataTable();
                await eTime_FillDataTableAsync(sql, null, dt, null);

                foreach (DataRow dr in dt.Rows)
                {
                    // Each row becomes one line, "C:<id>:<command>\n"; two rows with ids 15 and 16
                    // give "C:15:...\nC:16:...\n". A DBNull cell turns into empty text.
                    sb.Append("C:" + dr["DeviceCommandId"]?.ToString() + ":" + dr["DeviceCommand"]?.ToString() + "\n");
                }
            }

            return sb.ToString();
        }
     

        /// <summary>
        /// Synchronous copy of GetDeviceCommandAsync, with the same probe, 200-row cap and line
        /// format.
        /// </summary>
        public string GetDeviceCommand(string SerialNumber)
        {
            var sb = new StringBuilder();

            string strGetDeviceCommands = "select TOP 1  1 from DeviceCommands where SerialNumber = '" + EscapeSqlText(SerialNumber) + "' and Status = '" + eTimeMate.Status.Pending + "'";

            if (eTime_ExecuteScalarInt(strGetDeviceCommands, "") > 0)
            {
                string sql = null;
                if (DatabaseType == eTimeMate.DatabaseType.Oracle.ToString())
                {
                    sql = "select  DeviceCommandId,DeviceCommand from DeviceCommands where SerialNumber = '" + EscapeSqlText(SerialNumber) + "' and Status = '" + eTimeMate.Status.Pending + "' and  ROWNUM <= 200 ";


                }
                else
                {
                    sql = "select top 200 DeviceCommandId,DeviceCommand from DeviceCommands where SerialNumber = '" + EscapeSqlText(SerialNumber) + "' and Status = '" + eTimeMate.Status.Pending + "' ";


                }
                DataTable dt = new DataTable();
                eTime_FillDataTable(sql, "", dt, "");

                foreach (DataRow dr in dt.Rows)
                {
                    sb.Append("C:" + dr["DeviceCommandId"]?.ToString() + ":" + dr["DeviceCommand"]?.ToString() + "\n");
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Skips the existence probe and returns the raw rows, including Title and Status, for up
        /// to 200 pending commands. With none pending, the table is empty.
        /// </summary>
        public DataTable GetDeviceCommandDataTable(string SerialNumber)
        {
            DataTable dt = new DataTable();
            string sql = null;
            if (DatabaseType == eTimeMate.DatabaseType.Oracle.ToString())
            {
                sql = "select  DeviceCommandId,DeviceCommand,Title,Status from DeviceCommands where SerialNumber = '" + EscapeSqlText(SerialNumber) + "' and Status = '" + eTimeMate.Status.Pending + "' and  ROWNUM <= 200 ";


            }
            else
            {
                sql = "select top 200 DeviceCommandId,DeviceCommand,Title,Status from DeviceCommands where SerialNumber = '" + EscapeSqlText(SerialNumber) + "' and Status = '" + eTimeMate.Status.Pending + "' ";


            }
            eTime_FillDataTable(sql, "", dt, "");


            return dt;
        }
        /// <summary>
        /// Reads a single pending command with all its columns. Without ORDER BY, which pending row
        /// is returned is not fixed by the query.
        /// </summary>
        public DataTable GetHysoonDeviceCommandDataTable(string SerialNumber)
        {
            DataTable dt = new DataTable();
            string sql = null;
            if (DatabaseType == eTimeMate.DatabaseType.Oracle.ToString())
            {
                sql = "select  * from DeviceCommands where SerialNumber = '" + EscapeSqlText(SerialNumber) + "' and Status = '" + eTimeMate.Status.Pending + "' and  ROWNUM <= 1 ";


            }
            else
            {
                sql = "select top 1 * from DeviceCommands where SerialNumber = '" + EscapeSqlText(SerialNumber) + "' and Status = '" + eTimeMate.Status.Pending + "' ";


            }
            eTime_FillDataTable(sql, "", dt, "");


            return dt;
        }
        /// <summary>
        /// Async form of GetHysoonDeviceCommandDataTable, building the same one-row query.
        /// </summary>
        public async Task<DataTable> GetHysoonDeviceCommandDataTableAsync(string SerialNumber)
        {
            DataTable dt = new DataTable();
            string sql = null;
            if (DatabaseType == eTimeMate.DatabaseType.Oracle.ToString())
            {
                sql = "select  * from DeviceCommands where SerialNumber = '" + EscapeSqlText(SerialNumber) + "' and Status = '" + eTimeMate.Status.Pending + "' and  ROWNUM <= 1 ";


            }
            else
            {
                sql = "select top 1 * from DeviceCommands where SerialNumber = '" + EscapeSqlText(SerialNumber) + "' and Status = '" + eTimeMate.Status.Pending + "' ";


            }
            await eTime_FillDataTableAsync(sql, null, dt, null);


            return dt;
        }
        /// <summary>
        /// The non-Oracle branch returns 1 or 0 through CASE WHEN EXISTS. The Oracle branch selects
        /// a DeviceCommandId, so there the scalar is the id of a pending command rather than 1.
        /// </summary>
        public int IsDeviceCommandsExists(string SerialNumber)
        {
            string sql = "";
            if (DatabaseType == eTimeMate.DatabaseType.Oracle.ToString())
            {
                 sql = "select  DeviceCommandId from DeviceCommands where SerialNumber = '" + EscapeSqlText(SerialNumber) + "' and Status = '" + eTimeMate.Status.Pending + "' and  ROWNUM <= 1 ";

            }
            else
            {
                sql = "SELECT CASE WHEN EXISTS (SELECT 1 FROM DeviceCommands WHERE SerialNumber = '" + EscapeSqlText(SerialNumber) + "' AND Status = '" + eTimeMate.Status.Pending + "') THEN 1 ELSE 0 END;";

            }
         

            return eTime_ExecuteScalarInt(sql, "");
        }

        /// <summary>
        /// Async form with the same two dialect branches and the same return values.
        /// </summary>
        public async Task<int> IsDeviceCommandsExistsAsync(string SerialNumber)
        {
            string sql = "";
            if (DatabaseType == eTimeMate.DatabaseType.Oracle.ToString())
            {
                sql = "select  DeviceCommandId from DeviceCommands where SerialNumber = '" + EscapeSqlText(SerialNumber) + "' and Status = '" + eTimeMate.Status.Pending + "' and  ROWNUM <= 1 ";

            }
            else
            {
                sql = "SELECT CASE WHEN EXISTS (SELECT 1 FROM DeviceCommands WHERE SerialNumber = '" + EscapeSqlText(SerialNumber) + "' AND Status = '" + eTimeMate.Status.Pending + "') THEN 1 ELSE 0 END;";

            }


            return await eTime_ExecuteScalarIntAsync(sql, null);
        }
        #region Hysoon Wifi

        /// <summary>
        /// Returns the id of a pending command with the given HDeviceCommand code. There is no row
        /// limit or ORDER BY, so with several matches the query does not fix which id is returned.
        /// </summary>
        public int GetHysoonDeviceCommandIdByCommandCode(string SerialNumber, string CommandCode)
        {
            string sql = "";
            sql = "select  DeviceCommandId from DeviceCommands where SerialNumber = '" + EscapeSqlText(SerialNumber) + "' and Status = '" + eTimeMate.Status.Pending + "' and  HDeviceCommand = '" + EscapeSqlText(CommandCode) + "' ";

            return eTime_ExecuteScalarInt(sql, "");
        }
        /// <summary>
        /// Here DeviceCommandId is quoted as escaped text instead of going through ToSqlNumber as
        /// it does in GetHDeviceCommand.
        /// </summary>
        public string GetHysoonDeviceCommandByDeviceCommandId(string DeviceCommandId)
        {
            string sql = "";
            sql = "select  HDeviceCommand from DeviceCommands where DeviceCommandId = '" + EscapeSqlText(DeviceCommandId) + "'";

            return eTime_ExecuteScalarStr(sql, "");
        }
        /// <summary>
        /// Reads CmdStr for one command, using the same quoted-id form.
        /// </summary>
        public string GetDeviceCommandStrByDeviceCommandId(string DeviceCommandId)
        {
            string sql = "";
            sql = "select  CmdStr from DeviceCommands where DeviceCommandId = '" + EscapeSqlText(DeviceCommandId) + "'";

            return eTime_ExecuteScalarStr(sql, "");
        }
        /// <summary>
        /// Returns the Title of one command, with the id passed as a quoted, escaped string.
        /// </summary>
        public string GetHysoonDeviceCommandTitleByDeviceCommandId(string DeviceCommandId)
        {
            string sql = "";
            sql = "select  Title from DeviceCommands where DeviceCommandId = '" + EscapeSqlText(DeviceCommandId) + "'";

            return eTime_ExecuteScalarStr(sql, "");
        }
        /// <summary>
        /// Async form of the Title lookup.
        /// </summary>
        public async Task<string> GetHysoonDeviceCommandTitleByDeviceCommandIdAsync(string DeviceCommandId)
        {
            string sql = "";
            sql = "select  Title from DeviceCommands where DeviceCommandId = '" + EscapeSqlText(DeviceCommandId) + "'";

            return await eTime_ExecuteScalarStrAsync(sql, null);
        }
        /// <summary>
        /// Returns the DeviceCommand text for one command id.
        /// </summary>
        public string GetDeviceCommandByDeviceCommandId(string DeviceCommandId)
        {
            string sql = "";
            sql = "select DeviceCommand from DeviceCommands where DeviceCommandId = '" + EscapeSqlText(DeviceCommandId) + "'";

            return eTime_ExecuteScalarStr(sql, "");
        }
        /// <summary>
        /// Reads IsDeleteCommandAfterExecution and converts it through eTime_ExecuteScalarbool.
        /// </summary>
        public bool IsDeleteCommandAfterExecutionByDeviceCommandId(string DeviceCommandId)
        {
            string sql = "";
            sql = "select IsDeleteCommandAfterExecution from DeviceCommands where DeviceCommandId = '" + EscapeSqlText(DeviceCommandId) + "'";

            return eTime_ExecuteScalarbool(sql, "");
        }
        /// <summary>
        /// Returns CmdParmStr, which UpdateDeviceCommandStatus sets to a single space when a
        /// command succeeds.
        /// </summary>
        public string GetCmdParmStrByDeviceCommandId(string DeviceCommandId)
        {
            string sql = "";
            sql = "select CmdParmStr from DeviceCommands where DeviceCommandId = '" + EscapeSqlText(DeviceCommandId) + "'";

            return eTime_ExecuteScalarStr(sql, "");
        }
        #endregion

        /// <summary>
        /// Uses a TOP 1 1 probe, so at most one row comes back whatever the number of matching
        /// EmployeesBio rows, and eTime_ExecuteScalarbool converts that result to a bool.
        /// </summary>
        public bool IsUserExistsInBios(string EmployeeCodeInDevice, string DeviceId)
        {
            String sql = "SELECT top 1 1 FROM EmployeesBio WHERE EmployeeCodeInDevice='" + EscapeSqlText(EmployeeCodeInDevice) + "' AND DeviceId=" + ToSqlNumber(DeviceId);

            return eTime_ExecuteScalarbool(sql, "");
        }
        /// <summary>
        /// meant for U series devices
        /// </summary>
        /// <param name="EmployeeCodeInDevice"></param>
        /// <param name="DeviceId"></param>
        /// <returns></returns>
        public string GetUserFaceIdByEmployeeCodeInDeviceDeviceId_USeries(string EmployeeCodeInDevice, string DeviceId)
        {
            // Filters on both the employee code and the numeric device id. A non-numeric DeviceId
            // becomes NULL and matches no row.
            String sql = "SELECT FaceId FROM UsersFP WHERE EmployeeCodeInDevice='" + EscapeSqlText(EmployeeCodeInDevice) + "' AND DeviceId=" + ToSqlNumber(DeviceId);

            return eTime_ExecuteScalarStr(sql, "");
        }
        /// <summary>
        /// meant for U series devices,GetUserFaceIdByEmployeeCodeInDeviceDeviceId_USeries
        /// </summary>
        /// <param name="EmployeeCodeInDevice"></param>
        /// <returns></returns>
        public string GetUserFaceIdByEmployeeCodeInDevice_USeries(string EmployeeCodeInDevice)
        {
            // Without a DeviceId filter, a code enrolled on several devices can match several
            // rows, and the query does not fix which FaceId is returned.
            String sql = "SELECT FaceId FROM UsersFP WHERE EmployeeCodeInDevice='" + EscapeSqlText(EmployeeCodeInDevice) + "'";

            return eTime_ExecuteScalarStr(sql, "");
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside its quoted literal; for example
        /// "it's" becomes "it''s". A null stays null and is appended as empty text.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Removes every # first, so the value cannot close a #-delimited date literal, and then
        /// doubles single quotes like EscapeSqlText. A null stays null.
        /// </summary>
        private static string EscapeSqlDate(string value)
        {
            return value == null ? null : value.Replace("#", "").Replace("'", "''");
        }

        /// <summary>
        /// long.TryParse with its default settings accepts surrounding whitespace and a leading
        /// sign, so " 42" becomes "42". Input such as "4x", null or a value beyond the long range
        /// becomes the SQL keyword NULL.
        /// </summary>
        private static string ToSqlNumber(string value)
        {
            long number;
            return long.TryParse(value, out number) ? number.ToString() : "NULL";
        }
    }
}
