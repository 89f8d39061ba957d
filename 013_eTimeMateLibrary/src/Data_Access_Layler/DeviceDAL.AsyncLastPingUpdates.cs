/*
 * Records device check-ins in the cloud Devices table by building UPDATE statements from the
 * reported values and running them through the inherited cloud non-query helpers, always matching
 * rows on SerialNumber. Some overloads first await InsertDeviceOfflineLogsAsync for the serial
 * number. LastPing is then stamped with either the current local time or a caller-supplied string.
 * The overloads that take CloudAccountName skip that insert and pass the account name to the
 * executor instead of an empty string. ClearDeviceCommandLog turns an INFO command reply into a
 * DeviceSeries update and deletes the command row. TriggerDeleteApiCommandAsync stamps a resigned
 * employee's delete-trigger time.
 */
using eTimeMate_Library;
using System;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class DeviceDAL : eTimeMate.DatabaseGlobal
    {
        /// <summary>
        /// Stamps LastPing from the local clock as yyyy-MM-dd HH:mm:ss inside # delimiters, writes
        /// every count as a quoted string, and runs with an empty account name.
        /// </summary>
        public async Task UpdateDeviceLastPingAsync(string SerialNumber, string DeviceInfo, string UserCount, string DeviceModel, string FPCount, string AttLogsCount, string IPAddress, string FaceCount)
        {
            // Awaited before the UPDATE is built, so the offline-log insert finishes before
            // LastPing is overwritten.
            await InsertDeviceOfflineLogsAsync(SerialNumber);
            string stringLastPing = "UPDATE Devices SET LastPing=#" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "#, DeviceInfo='" + DeviceInfo + "', UserCount='" + UserCount + "', DeviceModel='" + DeviceModel + "', FPCount='" + FPCount + "', AttLogsCount='" + AttLogsCount + "', IPAddress='" + IPAddress + "', FaceCount='" + FaceCount + "' WHERE SerialNumber='" + SerialNumber + "'";
            await this.eTime_ExecuteNonQuery_CloudAsync(stringLastPing, "").ConfigureAwait(false);
        }
        /// <summary>
        /// LastPing is placed verbatim between # signs, so the caller must pass a date string the
        /// database accepts; this overload also sets DeviceSeries but leaves IPAddress unchanged.
        /// </summary>
        public async Task UpdateDeviceLastPingAsync(string SerialNumber, string LastPing, string DeviceInfo, string UserCount, string FPCount, string AttLogsCount, string DeviceModel, string FaceCount, string DeviceSeries)
        {
            await InsertDeviceOfflineLogsAsync(SerialNumber);
            string stringLastPing = "UPDATE Devices SET LastPing=#" + LastPing + "#, DeviceInfo='" + DeviceInfo + "', UserCount='" + UserCount + "', FPCount='" + FPCount + "', AttLogsCount='" + AttLogsCount + "', DeviceModel='" + DeviceModel + "', FaceCount='" + FaceCount + "', DeviceSeries='" + DeviceSeries + "' WHERE SerialNumber='" + SerialNumber + "'";
            await this.eTime_ExecuteNonQuery_CloudAsync(stringLastPing, "").ConfigureAwait(false);
        }
        /// <summary>
        /// Builds the same statement as the overload above but skips the offline-log insert and
        /// runs it for the given CloudAccountName.
        /// </summary>
        public async Task UpdateDeviceLastPingAsync(string SerialNumber, string LastPing, string DeviceInfo, string UserCount, string FPCount, string AttLogsCount, string DeviceModel, string FaceCount, string DeviceSeries, string CloudAccountName)
        {
            string stringLastPing = "UPDATE Devices SET LastPing=#" + LastPing + "#, DeviceInfo='" + DeviceInfo + "', UserCount='" + UserCount + "', FPCount='" + FPCount + "', AttLogsCount='" + AttLogsCount + "', DeviceModel='" + DeviceModel + "', FaceCount='" + FaceCount + "', DeviceSeries='" + DeviceSeries + "' WHERE SerialNumber='" + SerialNumber + "'";
            await this.eTime_ExecuteNonQuery_CloudAsync(stringLastPing, CloudAccountName).ConfigureAwait(false);
        }
        /// <summary>
        /// Updates only the ping time and identity fields, leaving the user, fingerprint, face and
        /// log counts as they were.
        /// </summary>
        public async Task UpdateDeviceLastPingAsync(string SerialNumber, string LastPing, string DeviceInfo, string DeviceModel, string DeviceSeries, string CloudAccountName)
        {
            string stringLastPing = "UPDATE Devices SET LastPing=#" + LastPing + "#, DeviceInfo='" + DeviceInfo + "', DeviceModel='" + DeviceModel + "', DeviceSeries='" + DeviceSeries + "' WHERE SerialNumber='" + SerialNumber + "'";
            await this.eTime_ExecuteNonQuery_CloudAsync(stringLastPing, CloudAccountName).ConfigureAwait(false);
        }
        public async Task UpdateDeviceLastPingAsync(string SerialNumber, string DeviceModel, string DeviceSeries)
        {
            // When HasSpecialChars reports true for the serial number, the method returns without
            // touching the database; otherwise it uses the WithOutFilter executor variant.
            if (!CommonFunction.HasSpecialChars(SerialNumber))
            {
                DateTime objLocalDateTime = DateTime.Now;
                string stringLastPing = "UPDATE Devices SET LastPing=#" + objLocalDateTime.ToString("yyyy-MM-dd HH:mm:ss") + "#, DeviceModel='" + DeviceModel + "', DeviceSeries='" + DeviceSeries + "' WHERE SerialNumber='" + SerialNumber + "'";
                await this.eTime_ExecuteNonQueryWithOutFilter_CloudAsync(stringLastPing, "").ConfigureAwait(false);
            }
        }
        public async Task UpdateDeviceLastPingAndServerURLAsync(string serialNumber, string serverURL, string deviceModel)
        {
            // Caps the URL at 40 characters; a 55-character URL keeps only its first 40 before
            // being written to ServerURL.
            if (serverURL.Length > 40)
            {
                serverURL = serverURL.Substring(0, 40);
            }
            await InsertDeviceOfflineLogsAsync(serialNumber);
            StringBuilder sb = new StringBuilder();
            sb.Append("UPDATE Devices SET ");
            sb.Append("LastPing=#").Append(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "#, ");
            sb.Append("DeviceModel='").Append(deviceModel + "', ");
            sb.Append("ServerURL='").Append(serverURL + "' ");
            sb.Append("WHERE SerialNumber='").Append(serialNumber + "'");
            string stringLastPing = sb.ToString();
            await this.eTime_ExecuteNonQuery_CloudAsync(stringLastPing, "").ConfigureAwait(false);
        }


        public async Task ClearDeviceCommandLog(string SerialNumber, string DeviceCommandId, string[] strCommandFields, string text)
        {
            try
            {

                // Only replies whose third field is exactly CMD=INFO are processed; every other
                // command leaves both the device row and the command row alone.
                if ((strCommandFields.Length > 1) && (strCommandFields[2] == "CMD=INFO"))
                {
                    // The third '&'-separated segment is split into lines, and the line containing
                    // ~DeviceName is stripped of its prefix, so "~DeviceName=ABC " yields "ABC" as
                    // the new DeviceSeries.
                    string[] texts = text.Split('&');
                    string[] textsLines = texts[2].Split('\n');
                    int iDevName = Array.FindIndex(textsLines, w => w.Contains("~DeviceName"));
                    string DeviceSeries = textsLines[iDevName].Replace("~DeviceName=", "").Trim();
                    await UpdateDeviceSeriesBySerialNumberAsync(SerialNumber, DeviceSeries);
                    await DeleteDeviceCommandAsync(Convert.ToInt64(DeviceCommandId));//this line added here because of INFO command executes more time so update method 
                                                                                     //is updating frequently and also DB read or write operation taking more time due to large DB, so data is getting deleted by DELETE method
                }
            }
            catch (Exception ex)
            {

            }
        }

        public async Task TriggerDeleteApiCommandAsync(string Title, string AccountName)
        {
            // Lower-casing first lets "Delete User 123" match "delete user", and the remaining
            // text trimmed to "123" becomes the device employee code.
            Title = Title.ToLower();
            EmployeeDAL objDAL = new EmployeeDAL(_tenantDbContext, objSessionSystemUser);
            if (Title.ToLower().Contains("delete user"))
            {
                string EmployeeCodeInDevice = Title.Replace("delete user", "").Trim();
                // Only employees reported as resigned for this account get a trigger time
                // recorded.
                if (await objDAL.IsEmployeeResignedAsync(EmployeeCodeInDevice, AccountName).ConfigureAwait(false))
                {
                    // The LastDeleteCommandTriggerOn is null condition keeps the first trigger
                    // time, so later delete commands for the same active employee change nothing.
                    await eTime_ExecuteNonQuery_CloudAsync("Update Employees set LastDeleteCommandTriggerOn='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' where EmployeeCodeInDevice='" + EmployeeCodeInDevice + "' and RecordStatus=1 and LastDeleteCommandTriggerOn is null", AccountName).ConfigureAwait(false);

                }
                EmployeeCodeInDevice = null;
            }
        }
    }
}
