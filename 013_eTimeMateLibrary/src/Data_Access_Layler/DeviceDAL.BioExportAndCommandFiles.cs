/*
 * Exports employee biometric templates as CSV text, deletes stored biometric data and enrollment
 * photos, answers small count queries about employees, devices and device commands, fills in
 * missing device locations, and queues commands for devices. Queuing runs from
 * AddDeviceCommandCloudAsync(Hashtable) into AddCommandInFilesAsync. The first inserts a
 * DeviceCommands row only when no pending row with the same title and serial exists. The second
 * then reads back the newest pending id for that pair and, in cloud mode, writes it with the
 * command text to a BiometricCommands folder. The static _tenantLocks dictionary is shared by all
 * instances and lets only one background device sync run per tenant key.
 */
using eTimeMate;
using eTimeMate_Library.ClassObj;
using log4net;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using System.Web.Mvc;
using System.Windows.Forms;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class DeviceDAL : DatabaseGlobal
    {
        // Per-tenant sync flags so that different tenants can sync in parallel
        private static readonly ConcurrentDictionary<string, int> _tenantLocks = new ConcurrentDictionary<string, int>();
        /// <summary>
        /// Logger for this type; AddCommandInFilesAsync uses it to warn when a command file name is
        /// rejected.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private static readonly ILog PushCollectorlog = log4net.LogManager.GetLogger("WorkerProcessLogger");


        /// <summary>
        /// For each employee with a device code, finds the device of their most recent punch,
        /// searching monthly log tables back about 15 months. It then emits one CSV row per UsersFP
        /// record for that employee on that device. Employees with no device code or no punch in
        /// the window add no rows, so the result can be just the header line.
        /// </summary>
        public string ExportEmployeeBioDetails()
        {
            var dataDal = new DataGridDAL(_tenantDbContext, objSessionSystemUser);
            var dtEmployee = dataDal.getDataGridRecordsWithMaxRecords("Employee", "", 0);
            // Loaded once and used only to turn a device id into its serial number; non-usable and
            // ME devices are excluded.
            string selectsql = "SELECT SerialNumber,DeviceId FROM Devices WHERE IsNonUsableDevice=0 and IsMEDevice=0";
            var dtDevioces = eTime_ReturnDataTable(selectsql);
            var strBuilder = new StringBuilder();
            // Column order here must stay in step with the row written inside the fingerprint
            // loop.
            strBuilder.AppendLine($@"EmployeeCode,EmployeeName,FID,BioType,DeviceSerialNumber,Template,Location,EmploymentType");
            foreach (DataRow Dr in dtEmployee.Rows)
            {
                string EmployeeCodeInDevice = Dr["EmployeeCodeInDevice"] == DBNull.Value ? "" : Dr["EmployeeCodeInDevice"].ToString();
                string EmployeeName = Dr["EmployeeName"] == DBNull.Value ? "" : Dr["EmployeeName"].ToString();
                // Location and employment type codes are looked up for every employee, including
                // those later skipped for lacking a device code.
                selectsql = "SELECT LocationCode FROM Locations WHERE LocationId=" + Dr["Location"].ToString();
                string Location = eTime_ExecuteScalarStr(selectsql);
                selectsql = "SELECT EmploymentTypeCode FROM EmploymentType WHERE EmploymentTypeId=" + Dr["EmployementType"].ToString();
                string EmploymentType = eTime_ExecuteScalarStr(selectsql);
                if (!string.IsNullOrWhiteSpace(EmployeeCodeInDevice))
                {
                    DateTime start = DateTime.Now;
                    // The loop starts with the current month's table and steps back one month at a
                    // time until it passes this bound. Table names use the month number without a
                    // leading zero, an underscore and the four-digit year.
                    DateTime oldestMonthDate = DateTime.Now.AddMonths(-15);
                    int DeviceId = 0;
                    for (; start >= oldestMonthDate; start = start.AddMonths(-1))
                    {
                        string deviceLogsTable = "DeviceLogs_" + start.ToString("M_yyyy");
                        // Ordering by LogDate descending makes the scalar result the device of the
                        // latest punch within that month.
                        selectsql = "SELECT DeviceId FROM " + deviceLogsTable + " WHERE UserId='" + EscapeSqlText(EmployeeCodeInDevice) + "' AND DeviceId in (SELECT DeviceId FROM Devices WHERE IsNonUsableDevice=0 and IsMEDevice=0) order by LogDate Desc";

                        DeviceId = eTime_ExecuteScalarIntWithTryCatch(selectsql);
                        // Breaking at the first positive id means the newest month with a punch
                        // decides the device; older months are not read.
                        if (DeviceId > 0)
                        {
                            break;
                        }
                    }
                    if (DeviceId > 0)
                    {
                        selectsql = "SELECT * FROM UsersFP WHERE EmployeeCodeInDevice='" + EscapeSqlText(EmployeeCodeInDevice) + "' AND DeviceId=" + DeviceId;
                        DataTable dtEmployeeFpForADevice = eTime_ReturnDataTable(selectsql);
                        // If the device is no longer in the usable list, SerialNumber stays empty
                        // but the template rows are still written.
                        var ObjDeviceDetails = dtDevioces.Select("DeviceId=" + DeviceId).FirstOrDefault();
                        string SerialNumber = ObjDeviceDetails == null || ObjDeviceDetails["SerialNumber"] == null ? "" : ObjDeviceDetails["SerialNumber"].ToString();
                        foreach (DataRow DrFinger in dtEmployeeFpForADevice.Rows)
                        {
                            string FID = DrFinger["FID"].ToString();
                            string BioType = DrFinger["BioType"].ToString();
                            // The Template column is filled from the FingerPrint column of
                            // UsersFP.
                            string Template = DrFinger["FingerPrint"].ToString();
                            strBuilder.AppendLine($@"{EmployeeCodeInDevice},{EmployeeName},{FID},{BioType},{SerialNumber},{Template},{Location},{EmploymentType}");
                        }
                    }
                }
            }
            return strBuilder.ToString();
        }

        /// <summary>
        /// Does nothing unless the DelUserInfoOnDelCmd setting is true. When it is, removes the
        /// employee's EmployeesBio and UsersFP rows for the device with this serial, then the
        /// enrollment photo named serial_code.jpg.
        /// </summary>
        public void DeleteEmployeeBioDetails(string EmployeeCodeInDevice, string SerialNumber)
        {
            string selectsql = "SELECT DelUserInfoOnDelCmd FROM MasterSettings";
            if (eTime_ExecuteScalarbool(selectsql))
            {
                // The device id comes back as a string and is placed unquoted in both DELETE
                // statements.
                string sqlDeviceId = GetDeviceIdBySerialNumber(SerialNumber);
                selectsql = "DELETE FROM EmployeesBio WHERE EmployeeCodeInDevice='" + EscapeSqlText(EmployeeCodeInDevice) + "' AND DeviceId=" + sqlDeviceId;
                eTime_ExecuteNonQuery(selectsql);
                selectsql = "DELETE FROM UsersFP WHERE EmployeeCodeInDevice='" + EscapeSqlText(EmployeeCodeInDevice) + "' AND DeviceId=" + sqlDeviceId;
                eTime_ExecuteNonQuery(selectsql);
                string imageFileName = SerialNumber + "_" + EmployeeCodeInDevice + ".jpg";
                string fullImagePath = AppDomain.CurrentDomain.BaseDirectory + "BiometricEnrollphoto//" + imageFileName;
                // Cloud apps keep enrollment photos under EmployeePhotoCloudPath instead of the
                // application base directory.
                if (DatabaseGlobal.IsCloudApp)
                {
                    fullImagePath = DatabaseGlobal.EmployeePhotoCloudPath + "BiometricEnrollphoto//" + imageFileName;
                }
                // The name check limits the deletion to a file directly inside
                // BiometricEnrollphoto. A serial or code containing path separators fails the
                // check, and then no file is removed.
                if (IsPlainFileName(imageFileName) && File.Exists(fullImagePath))
                {
                    File.Delete(fullImagePath);
                }
            }
        }

        /// <summary>
        /// True only for a non-empty name with no character from Path.GetInvalidFileNameChars,
        /// which include the directory separators, and not equal to "." or "..".
        /// </summary>
        private static bool IsPlainFileName(string fileName)
        {
            return !string.IsNullOrEmpty(fileName)
                && fileName.IndexOfAny(Path.GetInvalidFileNameChars()) < 0
                && fileName != "." && fileName != "..";
        }

        /// <summary>
        /// Same steps as DeleteEmployeeBioDetails, but the setting read and both deletes go through
        /// the cloud async helpers with an empty account name. The device id lookup and the file
        /// delete still run synchronously.
        /// </summary>
        public async Task DeleteEmployeeBioDetailsAsync(string EmployeeCodeInDevice, string SerialNumber)
        {
            string selectsql = "SELECT DelUserInfoOnDelCmd FROM MasterSettings";
            if (await eTime_ExecuteScalarBool_CloudAsync(selectsql, "").ConfigureAwait(false))
            {
                string sqlDeviceId = GetDeviceIdBySerialNumber(SerialNumber);
                selectsql = "DELETE FROM EmployeesBio WHERE EmployeeCodeInDevice='" + EscapeSqlText(EmployeeCodeInDevice) + "' AND DeviceId=" + sqlDeviceId;
                await eTime_ExecuteNonQuery_CloudAsync(selectsql, "").ConfigureAwait(false);
                selectsql = "DELETE FROM UsersFP WHERE EmployeeCodeInDevice='" + EscapeSqlText(EmployeeCodeInDevice) + "' AND DeviceId=" + sqlDeviceId;
                await eTime_ExecuteNonQuery_CloudAsync(selectsql, "").ConfigureAwait(false);
                string imageFileName = SerialNumber + "_" + EmployeeCodeInDevice + ".jpg";
                string fullImagePath = AppDomain.CurrentDomain.BaseDirectory + "BiometricEnrollphoto//" + imageFileName;
                if (DatabaseGlobal.IsCloudApp)
                {
                    fullImagePath = DatabaseGlobal.EmployeePhotoCloudPath + "BiometricEnrollphoto//" + imageFileName;
                }
                if (IsPlainFileName(imageFileName) && File.Exists(fullImagePath))
                {
                    File.Delete(fullImagePath);
                }
            }
        }

        /// <summary>
        /// True when an "Upload User &lt;code&gt;" command for this serial was created within the
        /// last seven days, whatever its status. The cutoff is local time formatted as yyyy-MM-dd
        /// HH:mm:ss.
        /// </summary>
        public bool IsUserCommandExistsInDeviceCommand(string EmployeeCodeInDevice, string SerialNumber)
        {
            string UploadUser = "Upload User " + EmployeeCodeInDevice;
            string selectsql = "SELECT COUNT(*) FROM DeviceCommands with(nolock) WHERE Title='" + EscapeSqlText(UploadUser) + "' AND SerialNumber='" + EscapeSqlText(SerialNumber) + "' AND CreationDate>='" + DateTime.Now.AddDays(-7).ToString("yyyy-MM-dd HH:mm:ss") + "'";
            if (eTime_ExecuteScalarInt(selectsql) > 0)
            {
                return true;
            }
            return false;
        }

        public bool IsEmployeeCodeInDeviceExists(string EmployeeCodeInDevice)
        {
            string selectsql = "SELECT COUNT(*) FROM Employees where  EmployeeCodeInDevice='" + EscapeSqlText(EmployeeCodeInDevice) + "'";
            if (eTime_ExecuteScalarInt(selectsql) > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Gives devices without a usable location the id from a "top 1" query without ORDER BY. A
        /// second pass over all devices resets any location that CommonFunction.IsValidNumeric
        /// rejects. Any exception is swallowed, so callers never see a failure.
        /// </summary>
        public void UpdateBlankDeviceLocation()
        {
            try
            {
                string sql = "select top 1 LocationId from locations";
                int DefaultLocId = eTime_ExecuteScalarInt(sql);
                sql = "Update Devices Set DeviceLocation=" + DefaultLocId + " where DeviceLocation='' or DeviceLocation is null and IsNonUsableDevice=0 and IsMEDevice=0";
                eTime_ExecuteNonQuery(sql);

                sql = "select DeviceLocation,DeviceId from Devices";
                DataTable dtDeviceLocation = eTime_ReturnDataTable(sql);
                foreach (DataRow dr in dtDeviceLocation.Rows)
                {
                    string location = dr["DeviceLocation"] == DBNull.Value ? "" : dr["DeviceLocation"].ToString();
                    string deviceId = dr["DeviceId"].ToString();
                    if (!CommonFunction.IsValidNumeric(location))
                    {
                        sql = "Update Devices Set DeviceLocation=" + DefaultLocId + " where DeviceId=" + deviceId;
                        eTime_ExecuteNonQuery(sql);
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Returns id and short name of usable devices in the same device group as the given
        /// device, including that device when it is usable itself.
        /// </summary>
        public DataTable GetDeviceGroupDevices(int DeviceId)
        {
            string selectsql = string.Format("select DeviceId,DeviceSName from devices where DeviceGroupId in (select DeviceGroupId from devices where DeviceId={0}) and IsNonUsableDevice=0 and IsMEDevice=0", DeviceId);
            return eTime_ReturnDataTable(selectsql);
        }

        /// <summary>
        /// Counts Smart3 devices that pinged within the last two days and have a TimeZone that is
        /// set and not '330'.
        /// </summary>
        public int GetOverSeaseDeviceCount()
        {
            string selectsql = "Select Count(*) From Devices where IsNonUsableDevice=0 and IsMEDevice=0 and DeviceModel='Smart3' and LastPing>='" + DateTime.Now.AddDays(-2).ToString("yyyy-MM-dd HH:mm:ss") + "' and TimeZone is not null and TimeZone<>'' and TimeZone<>'330'";
            return eTime_ExecuteScalarInt(selectsql);
        }

        public void UpdateDeviceInfoAndLastPintAsync()
        {
            // Each tenant has its own flag, allowing other tenants to sync in parallel
            string tenantKey = GetTenantKey();

            // Skip when a sync for the same tenant is already running
            _tenantLocks.GetOrAdd(tenantKey, 0);
            // TryUpdate swaps 0 to 1 atomically, so only one concurrent caller per tenant starts a
            // sync; the others return at once.
            if (!_tenantLocks.TryUpdate(tenantKey, 1, 0))
            {
                return;
            }

            // Runs the sync on the thread pool and returns without waiting. Exceptions are
            // discarded, and the finally block resets the flag even when the sync throws.
            Task.Run(() =>
            {
                try
                {
                    UpdateDeviceInfoAndLastPint();
                }
                catch (Exception)
                {
                }
                finally
                {
                    // Release tenant-specific flag
                    _tenantLocks[tenantKey] = 0;
                }
            });
        }

        /// <summary>
        /// Removes the matching API command first, then takes the newest pending command with this
        /// serial and title, normally the row just inserted by AddDeviceCommandCloudAsync. In a web
        /// session it records the login name as executor. Only in cloud mode does it write a
        /// command file.
        /// </summary>
        public async Task AddCommandInFilesAsync(string Title, string DeviceCommand, string HDeviceCommand, string CmdParmStr, string SerialNumber, string AccountName)
        {
            await TriggerDeleteApiCommandAsync(Title, AccountName);

            var objSettingsDal = new SettingsDAL(this._tenantDbContext, objSessionSystemUser);
            bool cloudapp = objSettingsDal.GetCloudApp();
            string rootallaccountappfolder = objSettingsDal.GetRootAllAccountAppFolder();

            string sql = "select top 1 DeviceCommandId from DeviceCommands where " +
                         "SerialNumber='" + EscapeSqlText(SerialNumber) + "' and Title='" + EscapeSqlText(Title) + "'" +
                         " and Status='Pending' order by DeviceCommandId desc";

            int DeviceCommandId = await eTime_ExecuteScalarInt_CloudAsync(sql, AccountName).ConfigureAwait(false);

            if (IsWebApplication && objSessionSystemUser != null)
            {
                sql = string.Format("Update DeviceCommands set CommandExecutedBy='{0}' " +
                                    "where DeviceCommandId={1}",
                                    EscapeSqlText(objSessionSystemUser.LoginName), DeviceCommandId);
                await eTime_ExecuteNonQuery_CloudAsync(sql, "").ConfigureAwait(false);
            }

            if (cloudapp)
            {
                // Adding file to bridge machine.
                string copyfilename = SerialNumber + "_" + DeviceCommandId.ToString() + ".txt";
                // Example: id 42, HDeviceCommand "H", DeviceCommand "D" and empty parameters give
                // the content "42$$H$$D$$" in a file named serial_42.txt.
                string filecontents = DeviceCommandId.ToString() + "$$" +
                                      HDeviceCommand + "$$" + DeviceCommand + "$$" + CmdParmStr;

                // Only the serial number can make this name invalid, because the id part is always
                // digits.
                if (!IsPlainFileName(copyfilename))
                {
                    log.Warn("Command file not written: serial number contains characters not allowed in a file name.");
                    return;
                }

                string directorypath = "";
                // With a tenant context, the tenant database name replaces the AccountName
                // argument both for the folder and for the shared-path call below.
                if (_tenantDbContext == null)
                {
                    directorypath = rootallaccountappfolder + AccountName;
                }
                else
                {
                    AccountName = _tenantDbContext.DatabaseName;
                    directorypath = rootallaccountappfolder + AccountName;
                }

                // Single-app mode overrides the tenant folder with the folder named by the
                // BBAppName setting.
                if (IsBBSingleApp)
                {
                    directorypath = rootallaccountappfolder + ConfigurationManager.AppSettings["BBAppName"];
                }

                // Convert.ToBoolean returns false for a missing setting, so writing to the local
                // folder is the default.
                if (Convert.ToBoolean(ConfigurationManager.AppSettings["IsAddBiometricFileSharedPath"]))
                {
                    new EmployeeLeaveEntryDAL(_tenantDbContext, objSessionSystemUser).AddFilestoSharedPath(AccountName, @"BiometricCommands", copyfilename, filecontents, "");
                }
                else
                {
                    if (!Directory.Exists(directorypath + "\\" + @"BiometricCommands"))
                    {
                        Directory.CreateDirectory(directorypath + "\\" + @"BiometricCommands");
                    }
                    // The root folder is joined to the account name with no separator, so its
                    // configured value must already end with one.
                    File.WriteAllText(directorypath + "\\" + @"BiometricCommands\" + copyfilename, filecontents);
                }
            }
        }

        /// <summary>
        /// Builds and logs the insert statement first, but runs it and writes the command file only
        /// when no pending command with the same title and serial exists. The same success message
        /// is returned either way. Title and SerialNumber must be present, because ToString is
        /// called on them.
        /// </summary>
        public async Task<string> AddDeviceCommandCloudAsync(Hashtable objHashtable, string CloudAccountName)
        {
            string insertSql = generateInsertCommand("DeviceCommands", objHashtable);
            writelogs(insertSql);

            string selectsql = "SELECT COUNT(*) FROM DeviceCommands with(nolock) WHERE " +
                               "Title='" + EscapeSqlText(objHashtable["Title"].ToString()) + "' AND " +
                               "SerialNumber='" + EscapeSqlText(objHashtable["SerialNumber"].ToString()) + "' AND " +
                               "Status='Pending'";

            if (await eTime_ExecuteScalarInt_CloudAsync(selectsql, CloudAccountName).ConfigureAwait(false) == 0)
            {
                await eTime_ExecuteNonQuery_CloudAsync(insertSql, CloudAccountName).ConfigureAwait(false);

                // A missing HDeviceCommand falls back to DeviceCommand and missing parameters
                // become an empty string, so the ToString calls below cannot fail on them.
                if (objHashtable["HDeviceCommand"] == null)
                {
                    objHashtable["HDeviceCommand"] = objHashtable["DeviceCommand"];
                }

                if (objHashtable["CmdParmStr"] == null)
                {
                    objHashtable["CmdParmStr"] = "";
                }

                await AddCommandInFilesAsync(objHashtable["Title"].ToString(), objHashtable["DeviceCommand"].ToString(),
                                       objHashtable["HDeviceCommand"].ToString(), objHashtable["CmdParmStr"].ToString(),
                                       objHashtable["SerialNumber"].ToString(), CloudAccountName).ConfigureAwait(false);
            }

            return "Device Command Added Successfully.";
        }

        /// <summary>
        /// Bulk-inserts rows into the table the caller names, mapping ten columns to columns of the
        /// same name. It does no duplicate check and writes no command files.
        /// </summary>
        public async Task<string> AddDeviceCommandCloudAsync(DataTable objDataTable, string DBTableName)
        {
            Hashtable objMappingHashTable = new Hashtable();
            objMappingHashTable.Add("Date", "Date");
            objMappingHashTable.Add("Time", "Time");
            objMappingHashTable.Add("Status", "Status");
            objMappingHashTable.Add("HDeviceCommand", "HDeviceCommand");
            objMappingHashTable.Add("DeviceCommand", "DeviceCommand");
            objMappingHashTable.Add("CmdParmStr", "CmdParmStr");
            objMappingHashTable.Add("Title", "Title");
            objMappingHashTable.Add("SerialNumber", "SerialNumber");
            objMappingHashTable.Add("DeviceCommandId", "DeviceCommandId");
            objMappingHashTable.Add("CreationDate", "CreationDate");
            await eTime_BulkInsert_CloudAsync(objDataTable, DBTableName, objMappingHashTable, "").ConfigureAwait(false);
            return "Device Command Added Successfully.";
        }

        /// <summary>
        /// Deletes one command row by id and returns the same message whether or not a row matched.
        /// </summary>
        public async Task<string> DeleteDeviceCommandByDeviceCommandId(long DeviceCommandId)
        {
            string selectsql = "Delete from DeviceCommands where DeviceCommandId=" + DeviceCommandId.ToString();
            await eTime_ExecuteNonQuery_CloudAsync(selectsql, "").ConfigureAwait(false);
            return "Device Command Deleted Successfully.";
        }
    }
}
