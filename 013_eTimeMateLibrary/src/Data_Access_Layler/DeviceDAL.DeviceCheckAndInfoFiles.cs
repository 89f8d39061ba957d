/*
 * This part of DeviceDAL builds SQL text for the device command queue, device firmware
 * registration and biometric info files, and runs it through the cloud execute helpers. Text
 * values are embedded after SqlEscape doubles their single quotes, and command ids after SqlNumber
 * reduces them to plain digits or NULL. ProcessBiometricFilesAsync picks a root folder from
 * settings or from a configured network share. It then reads each tab-separated file in the
 * account's BiometricInfo folder and passes its fields to one of two device update methods,
 * depending on whether any count is positive. An exception on one file is swallowed, so the loop
 * carries on with the next file.
 */
using eTimeMate;
using MySql.Data.MySqlClient;

using System;
using System.Linq;
using System.Data;
using System.Configuration;
using System.Text;
using System.IO;
using System.Threading.Tasks;
using NCalc;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class DeviceDAL : DatabaseGlobal
    {
        /// <summary>
        /// Checks for pending commands for a serial number. On the non-Oracle path the query yields
        /// 1 or 0. On the Oracle path it yields the DeviceCommandId of at most one pending row, so
        /// the returned number is an id, not a flag.
        /// </summary>
        public async Task<int> GetDeviceCommandsCounts_Async(string SerialNumber)
        {
            string sqlquery = "";

            // The comparison is exact and case-sensitive, so any other DatabaseType value uses the
            // CASE WHEN EXISTS form.
            if (DatabaseType == "Oracle")
            {
                sqlquery = $@"select  DeviceCommandId from DeviceCommands where SerialNumber = '{SqlEscape(SerialNumber)}' and Status = 'Pending' and  ROWNUM <= 1 ";
            }
            else
            {
                sqlquery = $@"SELECT CASE WHEN EXISTS (SELECT 1 FROM DeviceCommands WHERE SerialNumber = '{SqlEscape(SerialNumber)}' AND Status = 'Pending') THEN 1 ELSE 0 END;";
            }

            return await eTime_ExecuteScalarInt_CloudAsync(sqlquery, "").ConfigureAwait(false);
        }

        /// <summary>
        /// Runs two lookups. The UsersFP query runs only when EmployeesBio has a row for the code,
        /// so the method returns true only when both tables match.
        /// </summary>
        public async Task<bool> IsWorkerUserFPAsync(string EmployeeCodeInDevice)
        {
            string sqlquery;

            sqlquery = "Select TOP 1  1 from EmployeesBio where EmployeeCodeInDevice='" + SqlEscape(EmployeeCodeInDevice) + "'";

            bool result = await eTime_ExecuteScalarBool_CloudAsync(sqlquery, "").ConfigureAwait(false);

            if (result)
            {
                sqlquery = "Select 1 from UsersFP where EmployeeCodeInDevice='" + SqlEscape(EmployeeCodeInDevice) + "'";
                result = await eTime_ExecuteScalarBool_CloudAsync(sqlquery, "").ConfigureAwait(false);
            }
            return result;
        }

        public async Task UpdateDeviceCommandStatusAsync(string Status, string ReturnValue, string DeviceCommandId)
        {
            // ExecutionDate is the server's local time written as text. A non-numeric
            // DeviceCommandId becomes NULL, and "DeviceCommandId=NULL" matches no row in SQL, so
            // nothing is updated.
            string sqlquery = $@"Update DeviceCommands  set Status='{SqlEscape(Status)}', ExecutionDate='{DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")
                                        }',ReturnValue='{SqlEscape(ReturnValue)}' where DeviceCommandId={SqlNumber(DeviceCommandId)}";

            await eTime_ExecuteNonQuery_CloudAsync(sqlquery, "").ConfigureAwait(false);
        }


        #region "CheckDevice"

        /// <summary>
        /// Of the parameters, only SerialNumber and FirmwareVersion reach the SQL. A known device
        /// only has its firmware refreshed. An unknown serial is recorded in VSeriesDeviceFirmware
        /// and is not added to Devices here.
        /// </summary>
        public async Task InsertOrUpdateDeviceAsync(string SerialNumber, string CommunicationDirection, string DeviceName,
                string FirmwareVersion, string IPAddress, string PortNo,
                string CommunicationPassword, string IsTransferCommands, string IsAttLog,
                string IsGetAttlogImages, string IsTransferPhotos, string IsTransferSms, string IsRealTime,
                string SyncInterval, string TransferMode, string TimeZoneValueMin, string IsActive)
        {
            string sqlquery;

            // Check if the serial number exists
            sqlquery = $"select count(*) from Devices where SerialNumber='{SqlEscape(SerialNumber)}'";

            int recordsCount = await eTime_ExecuteScalarInt_CloudAsync(sqlquery, "").ConfigureAwait(false);

            if (recordsCount > 0)
            {
                // Update the firmware version if the serial number exists
                sqlquery = $"update Devices set FirmwareVersion='{SqlEscape(FirmwareVersion)}' where SerialNumber='{SqlEscape(SerialNumber)}'";

                await eTime_ExecuteNonQuery_CloudAsync(sqlquery, "").ConfigureAwait(false);
            }
            else
            {
                // Check if the serial number exists in the VSeriesDeviceFirmware table
                sqlquery = $"select count(*) from VSeriesDeviceFirmware where DeviceSerialNumber='{SqlEscape(SerialNumber)}'";

                int firmwareRecordsCount = await eTime_ExecuteScalarInt_CloudAsync(sqlquery, "").ConfigureAwait(false);

                // The count check keeps repeated calls for the same unknown serial from inserting
                // a second firmware row.
                if (firmwareRecordsCount == 0)
                {
                    // Insert the new serial number with its firmware version
                    sqlquery = $"insert into VSeriesDeviceFirmware(DeviceSerialNumber,DeviceFirmwareVersion) values('{SqlEscape(SerialNumber)}','{SqlEscape(FirmwareVersion)}')";

                    await eTime_ExecuteNonQuery_CloudAsync(sqlquery, "").ConfigureAwait(false);
                }
            }
        }

        /// <summary>
        /// Reads the whole file into one string. The reader is disposed once the read completes.
        /// </summary>
        async Task<string> ReadAllTextAsync(string path)
        {
            using (var reader = new StreamReader(path))
            {
                return await reader.ReadToEndAsync().ConfigureAwait(false);
            }
        }


        /// <summary>
        /// Runs only when HasSpecialChars returns false for SerialNumber; otherwise the method does
        /// nothing. SerialNumber is used only for that check and never appears in the SQL.
        /// </summary>
        public async Task UpdateDeviceCommandsForTransferCommandToKioskTableAsync
            (string SerialNumber, string Status, string ReturnValue, string DeviceCommandId)
        {
            StringBuilder sqlquery = new StringBuilder(); ;

            if (!(CommonFunction.HasSpecialChars(SerialNumber)))
            {

                // The match is case-sensitive. Only "Success" also overwrites CmdParmStr with a
                // single space; every other status keeps it.
                if (Status == "Success")
                {
                    sqlquery.Append(@"UPDATE DeviceCommands SET ");
                    sqlquery.Append($@"Status='{SqlEscape(Status)}', ");
                    sqlquery.Append(@"CmdParmStr=' ', ");
                    sqlquery.Append($@"ExecutionDate='{DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")}', ");
                    sqlquery.Append($@"ReturnValue='{SqlEscape(ReturnValue)}' ");
                    sqlquery.Append($@"WHERE DeviceCommandId={SqlNumber(DeviceCommandId)}");
                }
                else
                {
                    sqlquery.Append(@"UPDATE DeviceCommands SET ");
                    sqlquery.Append($@"Status='{SqlEscape(Status)}', ");
                    sqlquery.Append($@"ExecutionDate='{DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")}', ");
                    sqlquery.Append($@"ReturnValue='{SqlEscape(ReturnValue)}' ");
                    sqlquery.Append($@"WHERE DeviceCommandId={SqlNumber(DeviceCommandId)}");
                }

                await eTime_ExecuteNonQuery_CloudAsync(sqlquery.ToString(), "").ConfigureAwait(false);
            }

        }


        /// <summary>
        /// The root folder comes from SettingsDAL unless the IsAddBiometricFileSharedPath setting
        /// is true. In that case the share path and its credentials are read from config.
        /// </summary>
        public async Task ProcessBiometricFilesAsync(string AccountName)
        {
            string directoryRootPath;
            string fileSharedPath = "";
            string sharePassword = "";

            SettingsDAL objSettings = new SettingsDAL(_tenantDbContext, objSessionSystemUser);

            directoryRootPath = objSettings.GetRootAllAccountAppFolder();

            bool IsAddFileSharedPath = false;
            if (ConfigurationManager.AppSettings["IsAddBiometricFileSharedPath"] != null)
            {
                // Convert.ToBoolean accepts only "True" or "False", ignoring case; any other text
                // throws here, before any file is processed.
                IsAddFileSharedPath = Convert.ToBoolean(ConfigurationManager.AppSettings["IsAddBiometricFileSharedPath"]);
            }

            if (IsAddFileSharedPath)
            {
                directoryRootPath = ConfigurationManager.AppSettings["BiometricFileSharedPath"];
                fileSharedPath = ConfigurationManager.AppSettings["BiometricFileSharedPathUserName"];
                sharePassword = ConfigurationManager.AppSettings["BiometricFileSharedPathPassword"];

                // The using block disposes the NetworkConnection only after the awaited processing
                // finishes, so it lives for the whole pass over the files.
                using (NetworkConnection networkConnection = new NetworkConnection(directoryRootPath, fileSharedPath, sharePassword))
                {
                    await ProcessBiometricFilesAsync(AccountName, directoryRootPath);
                }
            }
            else
            {
                await ProcessBiometricFilesAsync(AccountName, directoryRootPath);
            }
        }

        /// <summary>
        /// Creates the account's BiometricInfo folder when it is missing. A first run therefore
        /// finds no files and does nothing else.
        /// </summary>
        public async Task ProcessBiometricFilesAsync(string accountName, string directoryRootPath)
        {
            string folderPath = Path.Combine(directoryRootPath, accountName, "BiometricInfo");
            if (!Directory.Exists(folderPath))
            {
                Directory.CreateDirectory(folderPath);
            }

            // Takes a snapshot of the folder contents, so files added during the loop wait for the
            // next call.
            string[] fileArray = Directory.EnumerateFiles(folderPath).ToArray();

            DeviceDAL objDevice1 = new DeviceDAL(_tenantDbContext, objSessionSystemUser);

            foreach (string path in fileArray)
            {
                // Any read, parse or database error for one file is swallowed. This method does
                // not delete or move files, so each file is read again on every call.
                try
                {
                    // The file name without its extension is the serial number; for example
                    // "ABC123.txt" gives "ABC123".
                    string serialNumber = Path.GetFileNameWithoutExtension(path);

                    string fileContent = await ReadAllTextAsync(path).ConfigureAwait(false);
                    // Fields are tab-separated in a fixed order: info, users, fingerprints,
                    // attendance logs, faces, model, firmware, IP. With "X\t5" only two fields
                    // exist, so indexes 2 to 7 give null. The text fields become empty strings and
                    // the counts come from ConvertToLongSafe(null).
                    string[] details = fileContent.Split(new[] { '\t' });

                    string deviceInfo = details.ElementAtOrDefault(0) ?? string.Empty;
                    long userCount = ConvertToLongSafe(details.ElementAtOrDefault(1));
                    long fpCount = ConvertToLongSafe(details.ElementAtOrDefault(2));
                    long attLogsCount = ConvertToLongSafe(details.ElementAtOrDefault(3));
                    long faceCount = ConvertToLongSafe(details.ElementAtOrDefault(4));
                    string deviceModel = details.ElementAtOrDefault(5) ?? string.Empty;
                    string firmwareVersion = details.ElementAtOrDefault(6) ?? string.Empty;
                    string ipAddress = details.ElementAtOrDefault(7) ?? string.Empty;

                    // Any positive count chooses the update that stores counts. For example,
                    // "X\t0\t3" calls it because fpCount is 3. When no count is positive, only
                    // ping and identity fields are updated.
                    if (userCount > 0 || fpCount > 0 || attLogsCount > 0 || faceCount > 0)
                    {
                        await objDevice1.UpdateDeviceLastPingAndDeviceInfoAndOtheresAsync(
                            serialNumber, deviceInfo, userCount.ToString(),
                            fpCount.ToString(), attLogsCount.ToString(),
                            deviceModel, firmwareVersion,
                            faceCount.ToString(), ipAddress, accountName
                        );
                    }
                    else
                    {
                        await objDevice1.UpdateDeviceLastPingAndDeviceInfoAsync(
                            serialNumber, deviceInfo, deviceModel, firmwareVersion, ipAddress, accountName
                        );
                    }

                    serialNumber = null;
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Doubles quotes so the value stays inside its SQL literal; for example, O'Brien becomes
        /// O''Brien. A null input gives null, which string interpolation writes as empty text.
        /// </summary>
        private static string SqlEscape(string value)
        {
            return value?.Replace("'", "''");
        }

        private static string SqlNumber(string value)
        {
            // "42" becomes 42. Text that is not an integer, or that overflows long, becomes the
            // SQL keyword NULL, so the value is never quoted.
            return long.TryParse(value, out long number) ? number.ToString() : "NULL";
        }

        #endregion
    }


}
