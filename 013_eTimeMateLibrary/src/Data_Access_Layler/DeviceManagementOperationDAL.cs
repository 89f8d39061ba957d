/*
 * Turns device-screen, API and worker requests into queued device commands. Each public operation
 * resolves its devices from a comma-separated list of serial numbers or DeviceIds with GetDevices,
 * which treats a device with no model as "Smart3". It then branches on DeviceModel and builds that
 * model's payload: tab-separated push text cleaned by FieldValue, an FK parameter buffer from
 * FKParameters, a Smart1 byte block turned into a string, or Base64 JSON from USeriesParameters.
 * QueueCommand, or DeviceDAL.AddDeviceCommandHysoon, then writes the command row through
 * DeviceDAL. Some operations also update Devices or EmployeesBio right after queueing, so the
 * stored values track what was sent.
 */
using eTimeMate;
using eTimeMate_Library.ClassObj;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;

namespace eTimeMate_Library.Data_Access_Layler
{
    /// <summary>
    /// Device operations started from the device screens, the APIs and the worker process. Each
    /// operation queues commands in DeviceCommands for the devices it names; the device handlers
    /// hand them over when the devices next call in. The command depends on the device model:
    /// Smart3 (push protocol text commands, the default model), Smart2 (FK protocol, the command
    /// code in HDeviceCommand and its parameters in CmdParmStr), Smart1 (numeric command codes
    /// with binary parameters) and U Series (interface name with Base64 JSON parameters). An
    /// operation a model has no command for is not queued for that device.
    /// </summary>
    public class DeviceManagementOperationDAL : DatabaseGlobal
    {
        /// <summary>
        /// Tenant given to the base class and kept so that every DeviceDAL and EmployeeDAL created
        /// here works on the same tenant. GetEmployeeBase64String also reads its DatabaseName; when
        /// it is null, photos are looked up in the local repository instead.
        /// </summary>
        private readonly TenantDbContext _tenantDbContext;
        /// <summary>
        /// Session user handed on to the other DAL classes this class creates; it may be null,
        /// since the constructor argument is optional.
        /// </summary>
        private readonly SystemUser objSessionSystemUser;
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger("SOApplicationLogs");

        /// <summary>
        /// Both arguments are optional; a parameterless call gives null tenant and user, which are
        /// then passed on unchanged to every helper DAL.
        /// </summary>
        public DeviceManagementOperationDAL(TenantDbContext tenant = null, SystemUser objSystemUser = null) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
        }

        #region Helpers

        /// <summary>
        /// The Devices columns the operations need. DeviceModel is already normalised ("Smart3"
        /// when blank, trimmed otherwise), so the branches can compare exact strings.
        /// </summary>
        private class DeviceInfo
        {
            public int DeviceId;
            public string SerialNumber;
            public string DeviceSName;
            public string DeviceModel;
        }

        /// <summary>
        /// Runs one query per value and adds every matching row, so the result follows the order of
        /// Values. Column is concatenated into the SQL while the value is a parameter; the two
        /// callers pass only the fixed names "SerialNumber" and "DeviceId". An empty Values gives
        /// an empty list, and the calling operation then queues nothing.
        /// </summary>
        private List<DeviceInfo> GetDevices(string Column, IEnumerable<object> Values)
        {
            List<DeviceInfo> lstDevices = new List<DeviceInfo>();
            foreach (object Value in Values)
            {
                // A value that matches no device adds nothing, so an unknown serial number or id
                // is skipped without an error.
                DataTable dt = eTime_ExecuteDataTable_Parameterize("select DeviceId, SerialNumber, DeviceSName, DeviceModel from Devices where " + Column + "=@Value", "", ("@Value", Value));
                foreach (DataRow dr in dt.Rows)
                {
                    lstDevices.Add(new DeviceInfo
                    {
                        DeviceId = Convert.ToInt32(dr["DeviceId"]),
                        SerialNumber = Convert.ToString(dr["SerialNumber"]),
                        DeviceSName = Convert.ToString(dr["DeviceSName"]),
                        // A device without a model is a push (Smart3) device.
                        DeviceModel = dr["DeviceModel"] == DBNull.Value || string.IsNullOrWhiteSpace(dr["DeviceModel"].ToString()) ? "Smart3" : dr["DeviceModel"].ToString().Trim()
                    });
                }
            }
            return lstDevices;
        }

        /// <summary>
        /// Devices of a comma separated serial number list; blank entries are skipped.
        /// </summary>
        private List<DeviceInfo> GetDevicesBySerialNumbers(string SerialNumbers)
        {
            // Example: " A1, ,B2,A1" splits and trims to "A1", "", "B2", "A1"; the blank entry is
            // dropped and Distinct leaves "A1" and "B2", so two lookups run and a serial listed
            // twice is only resolved once.
            return GetDevices("SerialNumber", (SerialNumbers ?? "").Split(',').Select(s => s.Trim()).Where(s => s != "").Distinct());
        }

        /// <summary>
        /// Devices of a comma separated DeviceId list; entries that are not numbers are skipped.
        /// </summary>
        private List<DeviceInfo> GetDevicesByIds(string DeviceIds)
        {
            // Receives only the TryParse result inside the filter lambda; the value used is parsed
            // again in Select.
            int DeviceId;
            // Example: "3, x,3 ,7" keeps "3", "3 " and "7", since "x" does not parse; after
            // trimming and converting they become boxed 3, 3 and 7. Distinct compares boxed ints
            // by value, so DeviceIds 3 and 7 are looked up once each.
            return GetDevices("DeviceId", (DeviceIds ?? "").Split(',').Where(s => int.TryParse(s.Trim(), out DeviceId)).Select(s => (object)Convert.ToInt32(s.Trim())).Distinct());
        }

        /// <summary>
        /// Same trimming, blank removal and de-duplication as the serial-number split, but returned
        /// as strings. It is used for employee codes and target DeviceIds.
        /// </summary>
        private static List<string> SplitList(string CommaSeparated)
        {
            return (CommaSeparated ?? "").Split(',').Select(s => s.Trim()).Where(s => s != "").Distinct().ToList();
        }

        /// <summary>
        /// Builds one DeviceCommands row as Pending, created now, with ExecutionDate "1900-01-01".
        /// It is passed with an empty DeviceModel, so AddDeviceCommand queues it for this
        /// SerialNumber only, never for every device of a model.
        /// </summary>
        private void QueueCommand(string Title, string SerialNumber, string DeviceCommand, string HDeviceCommand = "", string CmdParmStr = "", string AccountName = "")
        {
            Hashtable htCommand = new Hashtable();
            htCommand.Add("Title", Title);
            htCommand.Add("DeviceCommand", DeviceCommand);
            // A blank HDeviceCommand takes DeviceCommand: QueueCommand(t, sn, "REBOOT") stores
            // "REBOOT" in both columns. ViewUsersInDevice passes "ViewUsersInDevice" and
            // "GET_USER_ID_LIST", so there the two columns differ.
            htCommand.Add("HDeviceCommand", string.IsNullOrEmpty(HDeviceCommand) ? DeviceCommand : HDeviceCommand);
            htCommand.Add("SerialNumber", SerialNumber);
            htCommand.Add("Status", "Pending");
            htCommand.Add("CreationDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            htCommand.Add("ExecutionDate", "1900-01-01");
            htCommand.Add("CmdParmStr", CmdParmStr ?? "");
            // A new DeviceDAL is made for each command, with this instance's tenant and user;
            // AccountName goes through as the cloud account name, and the default "" is passed as
            // is.
            new DeviceDAL(_tenantDbContext, objSessionSystemUser).AddDeviceCommand(htCommand, "", AccountName);
        }

        /// <summary>
        /// Parameters of a U Series command: compact JSON, Base64 over ASCII. The device handler
        /// puts the command id in place of $$DeviceCommandId$$.
        /// </summary>
        private static string USeriesParameters(JObject objParameters)
        {
            // Writes into the caller's JObject and overwrites any taskNo or result it already
            // held; each caller builds a fresh object, so nothing is shared between commands.
            objParameters["taskNo"] = "$$DeviceCommandId$$";
            objParameters["result"] = true;
            // Formatting.None keeps the JSON on one line. Encoding.ASCII turns any character
            // outside ASCII into '?', which matters only if a value such as a name is non-ASCII.
            return Convert.ToBase64String(Encoding.ASCII.GetBytes(objParameters.ToString(Formatting.None)));
        }

        /// <summary>
        /// Parameters of a Smart2 command: the JSON text in the device's parameter buffer layout.
        /// </summary>
        private string FKParameters(JObject objParameters)
        {
            byte[] abytBuffer;
            // EmployeeDAL.CreateBSCommBufferFromString fills abytBuffer from the compact JSON.
            // ConvertBytesToString then stores it as text, the same conversion used for Smart1
            // byte payloads, so CmdParmStr always holds a string.
            new EmployeeDAL(_tenantDbContext, objSessionSystemUser).CreateBSCommBufferFromString(objParameters.ToString(Formatting.None), out abytBuffer);
            return CommonFunction.ConvertBytesToString(abytBuffer);
        }

        /// <summary>
        /// Value of a push-protocol field: tabs and line breaks would end the field, so they are
        /// removed.
        /// </summary>
        private static string FieldValue(string Value)
        {
            // Push commands separate fields with tabs and end at a line break. Example:
            // "A\tB\r\nC" becomes "A BC": the tab turns into a space and the CR and LF are
            // dropped.
            return (Value ?? "").Replace("\t", " ").Replace("\r", "").Replace("\n", "");
        }

        #endregion

        #region Device settings and control

        /// <summary>
        /// Asks the devices for their settings and information.
        /// </summary>
        public void GetDeviceSettings(string SerialNumbers)
        {
            // Only "Smart3" and "Smart2" get a command here; devices of other models are resolved
            // but skipped.
            foreach (DeviceInfo objDevice in GetDevicesBySerialNumbers(SerialNumbers))
            {
                string Title = "Get Device Setting for Device-" + objDevice.DeviceSName;
                if (objDevice.DeviceModel == "Smart3")
                {
                    QueueCommand(Title, objDevice.SerialNumber, "INFO");
                }
                else if (objDevice.DeviceModel == "Smart2")
                {
                    QueueCommand(Title, objDevice.SerialNumber, "GET_DEVICE_SETTING");
                }
            }
        }

        /// <summary>
        /// Asks a push device for its information when it connects (the options handshake), so
        /// that its model, firmware and counts are stored.
        /// </summary>
        public void GetDeviceInfo(string SerialNumber, Biometric objDevice)
        {
            // A missing device record, or one with no positive BiometricId, queues nothing. The
            // title uses the record's short name, while the command goes to the SerialNumber
            // argument.
            if (objDevice == null || objDevice.BiometricId <= 0)
            {
                return;
            }
            QueueCommand("Get Device Info for Device-" + objDevice.BiometricSName, SerialNumber, "INFO");
        }

        /// <summary>
        /// Shows the device's short name (IsShortName) or full name on Smart2 devices, which take
        /// their name in the device settings.
        /// </summary>
        public void SetDeviceName(string SerialNumbers, bool IsShortName)
        {
            // Devices of every other model are skipped, including the default "Smart3".
            foreach (DeviceInfo objDevice in GetDevicesBySerialNumbers(SerialNumbers))
            {
                if (objDevice.DeviceModel != "Smart2")
                {
                    continue;
                }
                // The short name is already in DeviceInfo; the full name needs a separate query on
                // DeviceFName for each device.
                string DeviceName = IsShortName ? objDevice.DeviceSName : eTime_ExecuteScalarString_Parameterize("select DeviceFName from Devices where DeviceId=@DeviceId", "", ("@DeviceId", objDevice.DeviceId));
                JObject objParameters = new JObject();
                objParameters.Add("device_name", DeviceName);
                // The JSON {"device_name": name} is packed by FKParameters; the same code goes
                // into both command columns.
                QueueCommand("Set Device Name for Device-" + objDevice.DeviceSName, objDevice.SerialNumber, "SET_DEVICE_SETTING", "SET_DEVICE_SETTING", FKParameters(objParameters));
            }
        }

        /// <summary>
        /// "Smart3" devices get REBOOT and "Smart2" devices RESET_FK; the other models get no
        /// command.
        /// </summary>
        public void RebootMachine(string SerialNumbers)
        {
            foreach (DeviceInfo objDevice in GetDevicesBySerialNumbers(SerialNumbers))
            {
                string Title = "Reboot Device-" + objDevice.DeviceSName;
                if (objDevice.DeviceModel == "Smart3")
                {
                    QueueCommand(Title, objDevice.SerialNumber, "REBOOT");
                }
                else if (objDevice.DeviceModel == "Smart2")
                {
                    QueueCommand(Title, objDevice.SerialNumber, "RESET_FK");
                }
            }
        }

        /// <summary>
        /// Sets the communication key of SpeedFace (Smart3) devices to the key kept in
        /// MasterSettings.SpeedFaceComKey and stores it as the devices' CommKey.
        /// </summary>
        public void SetConfigParameterinSpeedFace(string SerialNumbers)
        {
            // The key is read once for all the devices; a blank key returns before any device is
            // looked up or changed.
            string ComKey = eTime_ExecuteScalarString_Parameterize("select SpeedFaceComKey from MasterSettings", "");
            if (string.IsNullOrWhiteSpace(ComKey))
            {
                return;
            }
            foreach (DeviceInfo objDevice in GetDevicesBySerialNumbers(SerialNumbers).Where(d => d.DeviceModel == "Smart3"))
            {
                // The command is queued first; the key is then stored as CommKey for each device,
                // so later key checks in ChangePasswordSpeedFace compare against it.
                QueueCommand("Set EncryptionKey for Device-" + objDevice.DeviceSName, objDevice.SerialNumber, "SET OPTION COMKey=" + FieldValue(ComKey));
                eTime_ExecuteNonQuery_Parameterize("update Devices set CommKey=@CommKey where DeviceId=@DeviceId", "", ("@CommKey", ComKey), ("@DeviceId", objDevice.DeviceId));
            }
        }

        /// <summary>
        /// Changes the communication key (password) of a SpeedFace device. The old key must match
        /// the key stored for the device, when one is stored.
        /// </summary>
        public string ChangePasswordSpeedFace(string SerialNumber, string OldPassword, string NewPassword)
        {
            // SerialNumber may be a comma-separated list. On the first device whose key does not
            // match, the method returns at once, so devices after it get nothing, while devices
            // before it already have their command queued and key stored.
            foreach (DeviceInfo objDevice in GetDevicesBySerialNumbers(SerialNumber))
            {
                string CommKey = eTime_ExecuteScalarString_Parameterize("select CommKey from Devices where DeviceId=@DeviceId", "", ("@DeviceId", objDevice.DeviceId));
                // A blank stored key or "0" accepts any old password. Example: CommKey "0" with
                // OldPassword "abc" goes on; CommKey "1234" with OldPassword "" is refused.
                if (!string.IsNullOrWhiteSpace(CommKey) && CommKey != "0" && CommKey != (OldPassword ?? ""))
                {
                    return "Old Password is not correct.";
                }
                QueueCommand("Change Password for Device-" + objDevice.DeviceSName, objDevice.SerialNumber, "SET OPTION COMKey=" + FieldValue(NewPassword));
                // The new key is stored right after queueing, so the next change must quote it as
                // the old password; a null NewPassword is stored as "".
                eTime_ExecuteNonQuery_Parameterize("update Devices set CommKey=@CommKey where DeviceId=@DeviceId", "", ("@CommKey", NewPassword ?? ""), ("@DeviceId", objDevice.DeviceId));
            }
            // Also returned when no device matched the serial number, since no check or command
            // ran.
            return "Command Submitted Successfully.";
        }

        /// <summary>
        /// Makes SpeedFace devices send the punches they stored while offline: the device resends
        /// what it holds after its transaction stamp.
        /// </summary>
        public void SetOfflineDataSpeedFace(string SerialNumbers)
        {
            // Only "Smart3" devices get the CHECK command; the other models are skipped.
            foreach (DeviceInfo objDevice in GetDevicesBySerialNumbers(SerialNumbers).Where(d => d.DeviceModel == "Smart3"))
            {
                QueueCommand("Set Offline Enable for Device-" + objDevice.DeviceSName, objDevice.SerialNumber, "CHECK");
            }
        }

        /// <summary>
        /// Points a push device at a server: URL mode, server URL and port.
        /// </summary>
        public void SetAllDetailsForWebURL(string SerialNumber, string WebServerURLModel, string ICLOCKSVRURL, string WebServerPort)
        {
            // Other models are skipped. Each "Smart3" device gets three separate commands, queued
            // in the order mode, URL, port.
            foreach (DeviceInfo objDevice in GetDevicesBySerialNumbers(SerialNumber).Where(d => d.DeviceModel == "Smart3"))
            {
                QueueCommand("Change WebServerURLModel for Device-" + objDevice.DeviceSName, objDevice.SerialNumber, "SET OPTION WebServerURLModel=" + FieldValue(WebServerURLModel));
                QueueCommand("Change WebServerURL for Device-" + objDevice.DeviceSName, objDevice.SerialNumber, "SET OPTION ICLOCKSVRURL=" + FieldValue(ICLOCKSVRURL));
                QueueCommand("Change WebServerPort for Device-" + objDevice.DeviceSName, objDevice.SerialNumber, "SET OPTION WebServerPort=" + FieldValue(WebServerPort));
            }
        }

        /// <summary>
        /// Sets the device clock to the server time (in the device's time zone for Smart1).
        /// </summary>
        public void SyncTimeWithServer(string SerialNumbers)
        {
            foreach (DeviceInfo objDevice in GetDevicesBySerialNumbers(SerialNumbers))
            {
                string Title = "Sync Time with Server for Device-" + objDevice.DeviceSName;
                // "Smart3" devices get no command in this method; only the other three models are
                // handled.
                if (objDevice.DeviceModel == "Smart2")
                {
                    // The handler puts the current time into the command when it sends it.
                    QueueCommand(Title, objDevice.SerialNumber, "SET_TIME");
                }
                else if (objDevice.DeviceModel == "U Series")
                {
                    JObject objParameters = new JObject();
                    // Milliseconds since the Unix epoch in UTC, taken when the command is queued,
                    // not when the device receives it.
                    objParameters.Add("timestamp", Convert.ToInt64((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds));
                    objParameters.Add("interfaceName", "setTime");
                    QueueCommand(Title, objDevice.SerialNumber, "SET_TIME", "SET_TIME", USeriesParameters(objParameters));
                }
                else if (objDevice.DeviceModel == "Smart1")
                {
                    // The device's Timezone column. A blank value or "0" uses the server's local
                    // time; any other value goes through Convert.ToInt16, which throws on text
                    // that is not a number.
                    string TimeZone = eTime_ExecuteScalarString_Parameterize("select Timezone from Devices where DeviceId=@DeviceId", "", ("@DeviceId", objDevice.DeviceId));
                    DateTime DeviceTime = !string.IsNullOrWhiteSpace(TimeZone) && TimeZone != "0" ? CommonFunction.GetCurrentTimeByTimeZoneValue(Convert.ToInt16(TimeZone)) : DateTime.Now;
                    // Each part is written as a plain number without padding, so March is "3", not
                    // "03".
                    Dictionary<string, string> dicTime = new Dictionary<string, string>
                    {
                        { "year", DeviceTime.Year.ToString() }, { "month", DeviceTime.Month.ToString() }, { "day", DeviceTime.Day.ToString() },
                        { "hour", DeviceTime.Hour.ToString() }, { "minute", DeviceTime.Minute.ToString() }, { "second", DeviceTime.Second.ToString() }
                    };
                    // CommonFunction.setDeviceDateTime builds the byte block from these parts;
                    // code "1004" fills both command columns.
                    QueueCommand(Title, objDevice.SerialNumber, "1004", "1004", CommonFunction.ConvertBytesToString(CommonFunction.setDeviceDateTime(dicTime)));
                }
            }
        }

        /// <summary>
        /// Opens (Status "open") the door the devices control. Returns the submission message.
        /// </summary>
        public string UnlockDoor(string SerialNumbers, string Status)
        {
            // Counts the queued commands, so the message can tell apart "no matching device" and
            // "only models without a door command".
            int Queued = 0;
            foreach (DeviceInfo objDevice in GetDevicesBySerialNumbers(SerialNumbers))
            {
                string Title = "Unlock Door for Device-" + objDevice.DeviceSName;
                if (objDevice.DeviceModel == "Smart3")
                {
                    // AC_UNLOCK takes no parameter, so Status only reaches "Smart2" devices,
                    // inside the JSON {"status": Status}.
                    QueueCommand(Title, objDevice.SerialNumber, "AC_UNLOCK");
                    Queued++;
                }
                else if (objDevice.DeviceModel == "Smart2")
                {
                    JObject objParameters = new JObject();
                    objParameters.Add("status", Status);
                    QueueCommand(Title, objDevice.SerialNumber, "SET_DOOR_STATUS", "SET_DOOR_STATUS", FKParameters(objParameters));
                    Queued++;
                }
            }
            return Queued > 0 ? "Command Submitted Successfully." : "Device not found or Unlock Door is not supported by the device.";
        }

        #endregion

        #region Logs

        /// <summary>
        /// Asks the devices for all their punches (FromDate, when given, limits push and U Series
        /// devices to punches from that day).
        /// </summary>
        public void GetAllLogRecords(string SerialNumbers, string FromDate)
        {
            DateTime dtFromDate;
            // An empty or unparsable FromDate only clears IsFromDate; the push devices then get
            // CHECK and the U Series devices a fixed early start.
            bool IsFromDate = DateTime.TryParse(FromDate, out dtFromDate);
            foreach (DeviceInfo objDevice in GetDevicesBySerialNumbers(SerialNumbers))
            {
                string Title = "Get All LogRecords for Device-" + objDevice.DeviceSName;
                if (objDevice.DeviceModel == "Smart3")
                {
                    // With a date, the query runs from that day at 00:00:00 to today at 23:59:59,
                    // with a tab between StartTime and EndTime as the push protocol needs.
                    QueueCommand(Title, objDevice.SerialNumber, IsFromDate ? "DATA QUERY ATTLOG StartTime=" + dtFromDate.ToString("yyyy-MM-dd") + " 00:00:00\tEndTime=" + DateTime.Now.ToString("yyyy-MM-dd") + " 23:59:59" : "CHECK");
                }
                else if (objDevice.DeviceModel == "Smart2")
                {
                    QueueCommand(Title, objDevice.SerialNumber, "GET_LOG_DATA");
                }
                else if (objDevice.DeviceModel == "Smart1")
                {
                    // The Smart1 payload comes from CommonFunction.getAllRecord with fixed
                    // arguments and is stored as text in both command columns.
                    QueueCommand(Title, objDevice.SerialNumber, "3002", "3002", CommonFunction.ConvertBytesToString(CommonFunction.getAllRecord("0", "1000")));
                }
                else if (objDevice.DeviceModel == "U Series")
                {
                    // Without a usable FromDate the range starts at 2000-01-01, and it always ends
                    // at the current time.
                    QueueUSeriesFindRecords(Title, objDevice.SerialNumber, IsFromDate ? dtFromDate : new DateTime(2000, 1, 1), DateTime.Now);
                }
            }
        }

        /// <summary>
        /// Asks the devices for their punches between FromDate and ToDate (whole days).
        /// </summary>
        public string DownloadLogsBySpecificDate(string FromDate, string ToDate, string SerialNumbers, string AccountName)
        {
            // Convert.ToDateTime throws on an unparsable date before anything is queued; .Date
            // drops any time part, so whole days are used.
            DateTime dtFromDate = Convert.ToDateTime(FromDate).Date;
            DateTime dtToDate = Convert.ToDateTime(ToDate).Date;
            int Queued = 0;
            foreach (DeviceInfo objDevice in GetDevicesBySerialNumbers(SerialNumbers))
            {
                // The range is part of the title, so downloads of different ranges for the same
                // device get different titles.
                string Title = "Download Att logs for Device-" + objDevice.DeviceSName + " from " + dtFromDate.ToString("yyyy-MM-dd") + " to " + dtToDate.ToString("yyyy-MM-dd");
                if (objDevice.DeviceModel == "Smart3")
                {
                    // AccountName reaches the "Smart3" and "Smart2" commands;
                    // QueueUSeriesFindRecords takes none, so U Series commands go out with
                    // QueueCommand's default "".
                    QueueCommand(Title, objDevice.SerialNumber, "DATA QUERY ATTLOG StartTime=" + dtFromDate.ToString("yyyy-MM-dd") + " 00:00:00\tEndTime=" + dtToDate.ToString("yyyy-MM-dd") + " 23:59:59", "", "", AccountName);
                    Queued++;
                }
                else if (objDevice.DeviceModel == "U Series")
                {
                    // ToDate plus one day minus one second ends the range at 23:59:59 of ToDate,
                    // matching the push query.
                    QueueUSeriesFindRecords(Title, objDevice.SerialNumber, dtFromDate, dtToDate.AddDays(1).AddSeconds(-1));
                    Queued++;
                }
                else if (objDevice.DeviceModel == "Smart2")
                {
                    // GET_LOG_DATA carries no range, so "Smart2" devices are asked for their whole
                    // log whatever the dates.
                    QueueCommand(Title, objDevice.SerialNumber, "GET_LOG_DATA", "", "", AccountName);
                    Queued++;
                }
            }
            // "Smart1" and unknown models are not counted; when no device was counted, the method
            // asks for a device selection.
            return Queued > 0 ? "Command Submitted Successfully." : "Please select a Device.";
        }

        /// <summary>
        /// Both times are sent as "yyyy-MM-dd HH:mm:ss" text. DeviceCommand holds "findRecords"
        /// while HDeviceCommand holds "findRecordsByDate", so the two columns differ for this
        /// command.
        /// </summary>
        private void QueueUSeriesFindRecords(string Title, string SerialNumber, DateTime FromDate, DateTime ToDate)
        {
            JObject objParameters = new JObject();
            objParameters.Add("personId", "-1");
            objParameters.Add("interfaceName", "newFindRecords");
            objParameters.Add("startTime", FromDate.ToString("yyyy-MM-dd HH:mm:ss"));
            objParameters.Add("endTime", ToDate.ToString("yyyy-MM-dd HH:mm:ss"));
            objParameters.Add("length", 1000);
            objParameters.Add("index", 0);
            QueueCommand(Title, SerialNumber, "findRecords", "findRecordsByDate", USeriesParameters(objParameters));
        }

        /// <summary>
        /// Asks Smart2 devices for their operation log.
        /// </summary>
        public void GetAllOperationLog(string SerialNumbers)
        {
            // Only "Smart2" devices get GET_SLOG_DATA; the other models are skipped.
            foreach (DeviceInfo objDevice in GetDevicesBySerialNumbers(SerialNumbers).Where(d => d.DeviceModel == "Smart2"))
            {
                QueueCommand("Get All Operation Log for Device-" + objDevice.DeviceSName, objDevice.SerialNumber, "GET_SLOG_DATA");
            }
        }

        /// <summary>
        /// Deletes the punches stored in the devices (not those already in the database).
        /// </summary>
        public void CLEARAttLOG(string SerialNumbers)
        {
            foreach (DeviceInfo objDevice in GetDevicesBySerialNumbers(SerialNumbers))
            {
                string Title = "CLEAR Att LOG for Device-" + objDevice.DeviceSName;
                if (objDevice.DeviceModel == "Smart2")
                {
                    QueueCommand(Title, objDevice.SerialNumber, "CLEAR_LOG_DATA");
                }
                else if (objDevice.DeviceModel == "Smart1")
                {
                    QueueCommand(Title, objDevice.SerialNumber, "3030");
                }
                else if (objDevice.DeviceModel == "Smart3")
                {
                    QueueCommand(Title, objDevice.SerialNumber, "CLEAR LOG");
                }
                else
                {
                    // This else branch takes "U Series" and any other model string that is not one
                    // of the three above, so such a device gets this delete command too.
                    JObject objParameters = new JObject();
                    objParameters.Add("interfaceName", "newDeleteRecords");
                    objParameters.Add("personId", "-1");
                    objParameters.Add("startTime", "2000-01-01 00:00:00");
                    // The range runs from 2000-01-01 to the moment of queueing, so punches the
                    // device records after that are outside the command.
                    objParameters.Add("endTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    objParameters.Add("model", "-1");
                    QueueCommand(Title, objDevice.SerialNumber, "newDeleteRecords", "newDeleteRecords", USeriesParameters(objParameters));
                }
            }
        }

        #endregion

        #region Users in devices

        /// <summary>
        /// Asks the devices for the ids of their users, which the handlers store in
        /// LiveUsersInDevice. Push (Smart3) devices report their users with Get All Users instead.
        /// Returns the number of devices asked.
        /// </summary>
        public int ViewUsersInDevice(string SerialNumbers)
        {
            // Counts queued commands. "Smart3" devices are resolved but not counted, so the result
            // can be lower than the number of serial numbers given.
            int Queued = 0;
            foreach (DeviceInfo objDevice in GetDevicesBySerialNumbers(SerialNumbers))
            {
                // Unlike the other titles, this one uses the serial number, not the short name.
                string Title = "Get All Users for Device-" + objDevice.SerialNumber;
                if (objDevice.DeviceModel == "Smart2")
                {
                    // DeviceCommand holds the label "ViewUsersInDevice" and HDeviceCommand the
                    // protocol code, so the command row shows which screen asked for the list.
                    QueueCommand(Title, objDevice.SerialNumber, "ViewUsersInDevice", "GET_USER_ID_LIST");
                    Queued++;
                }
                else if (objDevice.DeviceModel == "Smart1")
                {
                    QueueCommand(Title, objDevice.SerialNumber, "ViewUsersInDevice", "2003");
                    Queued++;
                }
                else if (objDevice.DeviceModel == "U Series")
                {
                    JObject objParameters = new JObject();
                    objParameters.Add("id", "-1");
                    objParameters.Add("interfaceName", "person/find");
                    QueueCommand(Title, objDevice.SerialNumber, "ViewUsersInDevice", "person/find", USeriesParameters(objParameters));
                    Queued++;
                }
            }
            return Queued;
        }

        /// <summary>
        /// Asks the devices for all their users with their fingerprints and faces, which are
        /// stored in EmployeesBio and UsersFP.
        /// </summary>
        public void GetAllUsers(string SerialNumbers)
        {
            QueueGetUsers(SerialNumbers, true);
        }

        /// <summary>
        /// Asks the devices for their users' basic information (name, privilege, password, card).
        /// </summary>
        public void GetUsers(string SerialNumbers)
        {
            QueueGetUsers(SerialNumbers, false);
        }

        /// <summary>
        /// IsWithTemplates only adds the fingerprint and face queries for "Smart3" devices; the
        /// other models get the same single command either way.
        /// </summary>
        private void QueueGetUsers(string SerialNumbers, bool IsWithTemplates)
        {
            foreach (DeviceInfo objDevice in GetDevicesBySerialNumbers(SerialNumbers))
            {
                string Title = "Get All Users for Device-" + objDevice.DeviceSName;
                if (objDevice.DeviceModel == "Smart3")
                {
                    QueueCommand(Title, objDevice.SerialNumber, "DATA QUERY USERINFO");
                    if (IsWithTemplates)
                    {
                        QueueCommand("Get All Fingerprints for Device-" + objDevice.DeviceSName, objDevice.SerialNumber, "DATA QUERY FINGERTMP");
                        QueueCommand("Get All Faces for Device-" + objDevice.DeviceSName, objDevice.SerialNumber, "DATA QUERY BIODATA");
                    }
                }
                else if (objDevice.DeviceModel == "Smart2")
                {
                    QueueCommand(Title, objDevice.SerialNumber, "GET_USER_ID_LIST");
                }
                else if (objDevice.DeviceModel == "Smart1")
                {
                    QueueCommand(Title, objDevice.SerialNumber, "2003");
                }
                else if (objDevice.DeviceModel == "U Series")
                {
                    JObject objParameters = new JObject();
                    objParameters.Add("id", "-1");
                    objParameters.Add("interfaceName", "person/find");
                    QueueCommand(Title, objDevice.SerialNumber, "person/find", "person/find", USeriesParameters(objParameters));
                }
            }
        }

        /// <summary>
        /// Takes the administrator privilege from every user of the devices (push devices): each
        /// user stored with a privilege is sent again with privilege 0.
        /// </summary>
        public void ClearAdminPrivilege(string SerialNumbers)
        {
            // Only "Smart3" devices are handled, and only their EmployeesBio rows with a positive
            // Privilege are resent.
            foreach (DeviceInfo objDevice in GetDevicesBySerialNumbers(SerialNumbers).Where(d => d.DeviceModel == "Smart3"))
            {
                DataTable dt = eTime_ExecuteDataTable_Parameterize("select distinct EmployeeCodeInDevice, EmployeeName, BioPassword, CardNumber from EmployeesBio where DeviceId=@DeviceId and Privilege>0", "", ("@DeviceId", objDevice.DeviceId));
                foreach (DataRow dr in dt.Rows)
                {
                    // Each user is resent with name, password and card, so the update keeps those
                    // fields while Pri becomes 0.
                    string Code = Convert.ToString(dr["EmployeeCodeInDevice"]);
                    QueueCommand("Clear Admin Privilege " + Code, objDevice.SerialNumber,
                        "DATA UPDATE USERINFO PIN=" + FieldValue(Code) + "\tName=" + FieldValue(Convert.ToString(dr["EmployeeName"])) + "\tPri=0\tPasswd=" + FieldValue(Convert.ToString(dr["BioPassword"])) + "\tCard=" + FieldValue(Convert.ToString(dr["CardNumber"])));
                }
                // Every EmployeesBio row of the device is set to 0 once the commands are queued,
                // before any device has run them.
                eTime_ExecuteNonQuery_Parameterize("update EmployeesBio set Privilege=0 where DeviceId=@DeviceId", "", ("@DeviceId", objDevice.DeviceId));
            }
        }

        /// <summary>
        /// Employee codes in the devices of the operation: EmployeeCodeInDevices, or the device
        /// codes of the employees listed in EmployeeCodes.
        /// </summary>
        private List<string> GetEmployeeCodeInDevices(DeviceUploadDeleteOperation objOperation)
        {
            // EmployeeCodeInDevices takes precedence; EmployeeCodes are looked up only when it
            // gives no code at all.
            List<string> lstCodes = SplitList(objOperation.EmployeeCodeInDevices);
            if (lstCodes.Count == 0)
            {
                foreach (string EmployeeCode in SplitList(objOperation.EmployeeCodes))
                {
                    // Only active employees (RecordStatus=1) are matched; a code with no active
                    // employee, or with a blank device code, is skipped. Example: "E1,E2", with E2
                    // inactive, gives only E1's device code.
                    string Code = eTime_ExecuteScalarString_Parameterize("select EmployeeCodeInDevice from Employees where EmployeeCode=@EmployeeCode and RecordStatus=1", "", ("@EmployeeCode", EmployeeCode));
                    if (!string.IsNullOrWhiteSpace(Code))
                    {
                        lstCodes.Add(Code);
                    }
                }
            }
            return lstCodes;
        }

        /// <summary>
        /// Sends users to the devices (DeviceIds in Devices): name and privilege always, password,
        /// card, fingerprints and face as checked. The user's data is taken from EmployeesBio and
        /// UsersFP (any device), the name from Employees when no device holds the user yet.
        /// </summary>
        public void UploadUsers(DeviceUploadDeleteOperation objOperation)
        {
            // The codes are resolved once, then every code is sent to every device in the Devices
            // list.
            List<string> lstCodes = GetEmployeeCodeInDevices(objOperation);
            foreach (DeviceInfo objDevice in GetDevicesByIds(objOperation.Devices))
            {
                foreach (string Code in lstCodes)
                {
                    // Looks at EmployeesBio rows of the code on any device, ordered by BioId; only
                    // the first row supplies the name, privilege, password and card.
                    DataTable dtBio = eTime_ExecuteDataTable_Parameterize("select EmployeeName, Privilege, BioPassword, CardNumber from EmployeesBio where EmployeeCodeInDevice=@Code order by BioId", "", ("@Code", Code));
                    string EmployeeName = dtBio.Rows.Count > 0 ? Convert.ToString(dtBio.Rows[0]["EmployeeName"]) : "";
                    // When no row exists or its name is blank, the active employee's name from
                    // Employees is used; it may still be empty.
                    if (string.IsNullOrWhiteSpace(EmployeeName))
                    {
                        EmployeeName = eTime_ExecuteScalarString_Parameterize("select EmployeeName from Employees where EmployeeCodeInDevice=@Code and RecordStatus=1", "", ("@Code", Code));
                    }
                    // The operation's Privilege wins, then the stored privilege, then "0".
                    // Example: Privilege null with a stored 14 gives "14"; with no stored row it
                    // gives "0".
                    string Privilege = !string.IsNullOrWhiteSpace(objOperation.Privilege) ? objOperation.Privilege : dtBio.Rows.Count > 0 && dtBio.Rows[0]["Privilege"] != DBNull.Value ? Convert.ToString(dtBio.Rows[0]["Privilege"]) : "0";
                    // The password is sent only when IsPasswordChecked is set and a stored row
                    // exists; otherwise an empty Passwd field is sent.
                    string Password = objOperation.IsPasswordChecked && dtBio.Rows.Count > 0 ? Convert.ToString(dtBio.Rows[0]["BioPassword"]) : "";
                    // A CardNumber on the operation is used even when IsCardChecked is false; the
                    // stored card is used only when the box is checked and no card is given.
                    string CardNumber = !string.IsNullOrWhiteSpace(objOperation.CardNumber) ? objOperation.CardNumber : objOperation.IsCardChecked && dtBio.Rows.Count > 0 ? Convert.ToString(dtBio.Rows[0]["CardNumber"]) : "";
                    string Title = "Upload User " + Code;

                    if (objDevice.DeviceModel == "Smart3")
                    {
                        QueueCommand(Title, objDevice.SerialNumber, "DATA UPDATE USERINFO PIN=" + FieldValue(Code) + "\tName=" + FieldValue(EmployeeName) + "\tPri=" + FieldValue(Privilege) + "\tPasswd=" + FieldValue(Password) + "\tCard=" + FieldValue(CardNumber));
                        if (objOperation.IsFPChecked)
                        {
                            // Templates come from UsersFP for the code on any device; rows with
                            // BioType "FP" or none count as fingerprints, and duplicate FID and
                            // template pairs are sent once.
                            DataTable dtFP = eTime_ExecuteDataTable_Parameterize("select distinct FID, FingerPrint from UsersFP where EmployeeCodeInDevice=@Code and (BioType='FP' or BioType is null)", "", ("@Code", Code));
                            foreach (DataRow drFP in dtFP.Rows)
                            {
                                string FingerPrint = Convert.ToString(drFP["FingerPrint"]);
                                // Size is the length of the template text as stored; the template
                                // itself is not passed through FieldValue.
                                QueueCommand(Title + " Fingerprint " + Convert.ToString(drFP["FID"]), objDevice.SerialNumber,
                                    "DATA UPDATE FINGERTMP PIN=" + FieldValue(Code) + "\tFID=" + Convert.ToString(drFP["FID"]) + "\tSize=" + FingerPrint.Length.ToString() + "\tValid=1\tTMP=" + FingerPrint);
                            }
                        }
                        if (objOperation.IsFaceCheked)
                        {
                            // The photo is found by the active employee's EmployeeCode; when there
                            // is no such employee or no file, GetEmployeeBase64String returns ""
                            // and no photo command is queued.
                            string Photo = GetEmployeeBase64String(eTime_ExecuteScalarString_Parameterize("select EmployeeCode from Employees where EmployeeCodeInDevice=@Code and RecordStatus=1", "", ("@Code", Code)));
                            if (Photo != "")
                            {
                                QueueCommand(Title + " Photo BioPhoto ", objDevice.SerialNumber, "DATA UPDATE BIOPHOTO PIN=" + FieldValue(Code) + "\tFileName=" + FieldValue(Code) + ".jpg\tType=9\tSize=" + Photo.Length.ToString() + "\tContent=" + Photo);
                            }
                        }
                    }
                    else if (objDevice.DeviceModel == "Smart2")
                    {
                        JObject objUser = new JObject();
                        objUser.Add("userId", Code);
                        objUser.Add("name", EmployeeName);
                        // The FK user gets only 0 or 1: any Privilege other than "0", such as
                        // "14", becomes 1.
                        objUser.Add("privilege", Privilege == "0" ? 0 : 1);
                        objUser.Add("card", CardNumber);
                        objUser.Add("pwd", Password);
                        objUser.Add("update", 1);
                        JObject objUsers = new JObject();
                        objUsers.Add("users", new JArray(objUser));
                        // Unlike FKParameters, the JSON here is converted as plain UTF-8 bytes. It
                        // goes through AddDeviceCommandHysoon with code SET_USER_INFO and the
                        // device code as the employee.
                        new DeviceDAL(_tenantDbContext, objSessionSystemUser).AddDeviceCommandHysoon(Title, Code, "SET_USER_INFO", objDevice.SerialNumber, "Pending", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "1900-01-01 00:00:00",
                            CommonFunction.ConvertBytesToString(Encoding.UTF8.GetBytes(objUsers.ToString(Formatting.None))));
                    }
                }
            }
        }

        /// <summary>
        /// Sends the users that one device holds to other devices (DeviceIds, comma separated),
        /// with passwords, cards, fingerprints and faces.
        /// </summary>
        public void UploadUsersFromOneDeviceToAnother(int SourceDeviceId, string DeviceIds)
        {
            // The users are the codes the source device holds in EmployeesBio, each listed once.
            DataTable dt = eTime_ExecuteDataTable_Parameterize("select distinct EmployeeCodeInDevice from EmployeesBio where DeviceId=@DeviceId", "", ("@DeviceId", SourceDeviceId));
            // The source device is dropped from the targets by comparing text. Example: source 3
            // with "3,5,3" gives "5"; with "3" alone it gives "", and the method returns.
            string TargetDeviceIds = string.Join(",", SplitList(DeviceIds).Where(d => d != SourceDeviceId.ToString()));
            if (dt.Rows.Count == 0 || TargetDeviceIds == "")
            {
                return;
            }
            // Every option is checked while Privilege and CardNumber stay unset, so UploadUsers
            // falls back to the stored values it finds for each code, taken from the first
            // EmployeesBio row on any device rather than from the source device.
            DeviceUploadDeleteOperation objOperation = new DeviceUploadDeleteOperation
            {
                EmployeeCodeInDevices = string.Join(",", dt.Rows.Cast<DataRow>().Select(r => Convert.ToString(r["EmployeeCodeInDevice"]))),
                Devices = TargetDeviceIds,
                IsPasswordChecked = true,
                IsCardChecked = true,
                IsFPChecked = true,
                IsFaceCheked = true
            };
            UploadUsers(objOperation);
        }

        /// <summary>
        /// Removes users from the devices (DeviceIds in Devices). With DeleteFromDB their stored
        /// user data of those devices is deleted as well.
        /// </summary>
        public string DeleteUser(DeviceUploadDeleteOperation objOperation, string AccountName = "")
        {
            List<string> lstCodes = GetEmployeeCodeInDevices(objOperation);
            DeviceDAL objDeviceDAL = new DeviceDAL(_tenantDbContext, objSessionSystemUser);
            foreach (DeviceInfo objDevice in GetDevicesByIds(objOperation.Devices))
            {
                foreach (string Code in lstCodes)
                {
                    string Title = "Delete User " + Code;
                    if (objDevice.DeviceModel == "Smart2")
                    {
                        JObject objParameters = new JObject();
                        objParameters.Add("user_id", Code);
                        // The FK parameter block is {"user_id": code}, queued with code
                        // DELETE_USER and the cloud AccountName.
                        objDeviceDAL.AddDeviceCommandHysoon(Title, Code, "DELETE_USER", objDevice.SerialNumber, "Pending", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "1900-01-01 00:00:00", FKParameters(objParameters), AccountName);
                    }
                    else if (objDevice.DeviceModel == "Smart1")
                    {
                        // IsDeviceNewFirmware reads the device's FirmwareVersion for each code; a
                        // major version of 4 or more selects delEmployee, anything else
                        // delEmployee_Old.
                        byte[] abytData = objDeviceDAL.IsDeviceNewFirmware(objDevice.SerialNumber, AccountName) ? CommonFunction.delEmployee(Code) : CommonFunction.delEmployee_Old(Code);
                        QueueCommand(Title, objDevice.SerialNumber, "2022", "2022", CommonFunction.ConvertBytesToString(abytData), AccountName);
                    }
                    else if (objDevice.DeviceModel == "Smart3")
                    {
                        QueueCommand(Title, objDevice.SerialNumber, "DATA DELETE USERINFO PIN=" + FieldValue(Code), "", "", AccountName);
                    }
                    // Runs for any model, including those that got no delete command, and removes
                    // only this device's EmployeesBio and UsersFP rows for the code.
                    if (objOperation.DeleteFromDB)
                    {
                        eTime_ExecuteNonQuery_Parameterize("Delete from EmployeesBio where EmployeeCodeInDevice=@Code and DeviceId=@DeviceId", AccountName, ("@Code", Code), ("@DeviceId", objDevice.DeviceId));
                        eTime_ExecuteNonQuery_Parameterize("Delete from UsersFP where EmployeeCodeInDevice=@Code and DeviceId=@DeviceId", AccountName, ("@Code", Code), ("@DeviceId", objDevice.DeviceId));
                    }
                }
            }
            // Returned whatever was queued, including when no device or code matched.
            return "Command Submitted Successfully.";
        }

        /// <summary>
        /// Makes users valid on the push devices only until ExpiredDate, and stores that date.
        /// </summary>
        public void ExpiredUser(DeviceUploadDeleteOperation objOperation)
        {
            // An unparsable ExpiredDate throws here, before any code is resolved or command
            // queued.
            DateTime ExpiredDate = Convert.ToDateTime(objOperation.ExpiredDate);
            List<string> lstCodes = GetEmployeeCodeInDevices(objOperation);
            foreach (DeviceInfo objDevice in GetDevicesByIds(objOperation.Devices).Where(d => d.DeviceModel == "Smart3"))
            {
                foreach (string Code in lstCodes)
                {
                    // Only the row for this code on this device is read, unlike UploadUsers, which
                    // reads rows from any device.
                    DataTable dtBio = eTime_ExecuteDataTable_Parameterize("select EmployeeName, Privilege, BioPassword, CardNumber, ValidFromDate from EmployeesBio where EmployeeCodeInDevice=@Code and DeviceId=@DeviceId", "", ("@Code", Code), ("@DeviceId", objDevice.DeviceId));
                    DataRow dr = dtBio.Rows.Count > 0 ? dtBio.Rows[0] : null;
                    // The stored start date is kept; without a row or a start date, today is sent
                    // as ValidFromDate.
                    string ValidFromDate = dr != null && dr["ValidFromDate"] != DBNull.Value ? Convert.ToDateTime(dr["ValidFromDate"]).ToString("yyyy-MM-dd") : DateTime.Now.ToString("yyyy-MM-dd");
                    // Without a stored row, the command carries only PIN and the validity dates,
                    // so name, privilege, password and card are not part of the update.
                    QueueCommand("Expire User " + Code, objDevice.SerialNumber,
                        "DATA UPDATE USERINFO PIN=" + FieldValue(Code) +
                        (dr == null ? "" : "\tName=" + FieldValue(Convert.ToString(dr["EmployeeName"])) + "\tPri=" + FieldValue(Convert.ToString(dr["Privilege"])) + "\tPasswd=" + FieldValue(Convert.ToString(dr["BioPassword"])) + "\tCard=" + FieldValue(Convert.ToString(dr["CardNumber"]))) +
                        "\tValidFromDate=" + ValidFromDate + "\tValidToDate=" + ExpiredDate.ToString("yyyy-MM-dd"));
                    // Runs even without a stored row, and then changes nothing; the stored date is
                    // set when the command is queued, not when the device runs it.
                    eTime_ExecuteNonQuery_Parameterize("update EmployeesBio set ValidToDate=@ValidToDate where EmployeeCodeInDevice=@Code and DeviceId=@DeviceId", "",
                        ("@ValidToDate", ExpiredDate), ("@Code", Code), ("@DeviceId", objDevice.DeviceId));
                }
            }
        }

        /// <summary>
        /// Starts fingerprint enrolment of the users on the push devices, for finger FID.
        /// </summary>
        public string OnlineUserEnrollment(DeviceUploadDeleteOperation objOperation)
        {
            // A blank FID enrols finger "0"; any other value is sent trimmed.
            string FID = string.IsNullOrWhiteSpace(objOperation.FID) ? "0" : objOperation.FID.Trim();
            int Queued = 0;
            foreach (DeviceInfo objDevice in GetDevicesByIds(objOperation.Devices).Where(d => d.DeviceModel == "Smart3"))
            {
                // The codes are resolved again for each device, so the same list is used for every
                // device.
                foreach (string Code in GetEmployeeCodeInDevices(objOperation))
                {
                    QueueCommand("Enroll User " + Code + " Fingerprint " + FID, objDevice.SerialNumber, "ENROLL_FP PIN=" + FieldValue(Code) + "\tFID=" + FieldValue(FID) + "\tRETRY=3\tOVERWRITE=1");
                    Queued++;
                }
            }
            // Only "Smart3" devices are counted, so other models, or an empty code list, give the
            // not-supported message.
            return Queued > 0 ? "Command Submitted Successfully." : "Online enrollment is not supported by the selected device.";
        }

        #endregion

        #region Photos

        /// <summary>
        /// The employees of dtEmployee (EmployeeCodeInDevice column) with the card number and QR
        /// code they hold in the devices.
        /// </summary>
        public DataTable LoadUsers(DataTable dtEmployee)
        {
            // Works on a copy, so the caller's table is left unchanged; missing CardNumber and
            // QRCode columns are added to the copy.
            DataTable dtUsers = dtEmployee.Copy();
            if (!dtUsers.Columns.Contains("CardNumber"))
            {
                dtUsers.Columns.Add("CardNumber", typeof(string));
            }
            if (!dtUsers.Columns.Contains("QRCode"))
            {
                dtUsers.Columns.Add("QRCode", typeof(string));
            }
            foreach (DataRow dr in dtUsers.Rows)
            {
                // Runs one query per employee; the code is read from the EmployeeCodeInDevice
                // column, so the input table must have it.
                DataTable dtBio = eTime_ExecuteDataTable_Parameterize("select CardNumber, QRCode from EmployeesBio where EmployeeCodeInDevice=@Code", "", ("@Code", Convert.ToString(dr["EmployeeCodeInDevice"])));
                // The first non-blank card and QR code found across the employee's device rows are
                // used; none found gives null, written below as "".
                string CardNumber = dtBio.Rows.Cast<DataRow>().Select(r => Convert.ToString(r["CardNumber"])).FirstOrDefault(s => !string.IsNullOrWhiteSpace(s));
                string QRCode = dtBio.Rows.Cast<DataRow>().Select(r => Convert.ToString(r["QRCode"])).FirstOrDefault(s => !string.IsNullOrWhiteSpace(s));
                // A card or QR code already in the input row is kept; only blank or null values
                // are filled from the devices.
                if (dr["CardNumber"] == DBNull.Value || string.IsNullOrWhiteSpace(Convert.ToString(dr["CardNumber"])))
                {
                    dr["CardNumber"] = CardNumber ?? "";
                }
                if (dr["QRCode"] == DBNull.Value || string.IsNullOrWhiteSpace(Convert.ToString(dr["QRCode"])))
                {
                    dr["QRCode"] = QRCode ?? "";
                }
            }
            return dtUsers;
        }

        /// <summary>
        /// The employee's photo as Base64, or "" when there is none. Photos are kept under
        /// "Employee Photos" in the photo repository (in the cloud, in the account's folder).
        /// </summary>
        public string GetEmployeeBase64String(string EmployeeCode)
        {
            string FilePath;
            if (IsCloudApp && _tenantDbContext != null)
            {
                // The cloud path needs both the cloud flag and a tenant; it uses the tenant
                // database name as the folder.
                FilePath = EmployeePhotoCloudPath + @"Employee Photos\" + _tenantDbContext.DatabaseName + @"\" + EmployeeCode + ".jpg";
            }
            else
            {
                // Otherwise the root is MasterSettings.EmployeePhotoRepository, read on every
                // call, with "//" separators around "Employee Photos".
                FilePath = eTime_ExecuteScalarString_Parameterize("select EmployeePhotoRepository from MasterSettings", "") + "//Employee Photos//" + EmployeeCode + ".jpg";
            }
            // A blank code, a code with characters not allowed in file names, or a missing file
            // all give "".
            if (string.IsNullOrWhiteSpace(EmployeeCode) || EmployeeCode.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || !File.Exists(FilePath))
            {
                return "";
            }
            // The whole file is read and encoded as it is; its content is not checked to be a
            // JPEG.
            return Convert.ToBase64String(File.ReadAllBytes(FilePath));
        }

        /// <summary>
        /// Sends a user with a photo (Base64 JPEG) to a push device for face verification. With
        /// IsCrop the photo is cut to a centred square first.
        /// </summary>
        public void PhotoUploadInBiometric(string SerialNumber, string EmployeeName, string EmployeeCode, string EmployeeCodeInDevice, string Base64String, string CardNumber, string QRCode, bool IsCrop)
        {
            // A blank photo queues nothing and stores no QR code.
            if (string.IsNullOrWhiteSpace(Base64String))
            {
                return;
            }
            if (IsCrop)
            {
                // Cropping happens once, before the device loop, so every device gets the same
                // image.
                Base64String = CropToSquare(Base64String);
            }
            foreach (DeviceInfo objDevice in GetDevicesBySerialNumbers(SerialNumber).Where(d => d.DeviceModel == "Smart3"))
            {
                string Title = "Upload User " + EmployeeCodeInDevice;
                // The user is sent with Pri=0 and no password, before the photo; both commands
                // share the title prefix.
                QueueCommand(Title, objDevice.SerialNumber, "DATA UPDATE USERINFO PIN=" + FieldValue(EmployeeCodeInDevice) + "\tName=" + FieldValue(EmployeeName) + "\tPri=0\tCard=" + FieldValue(CardNumber));
                QueueCommand(Title + " Photo BioPhoto ", objDevice.SerialNumber, "DATA UPDATE BIOPHOTO PIN=" + FieldValue(EmployeeCodeInDevice) + "\tFileName=" + FieldValue(EmployeeCodeInDevice) + ".jpg\tType=9\tSize=" + Base64String.Length.ToString() + "\tContent=" + Base64String);
                // The QR code is stored only when given, and only updates existing EmployeesBio
                // rows for this code and device; it is not sent to the device.
                if (!string.IsNullOrWhiteSpace(QRCode))
                {
                    eTime_ExecuteNonQuery_Parameterize("update EmployeesBio set QRCode=@QRCode where EmployeeCodeInDevice=@Code and DeviceId=@DeviceId", "",
                        ("@QRCode", QRCode), ("@Code", EmployeeCodeInDevice), ("@DeviceId", objDevice.DeviceId));
                }
            }
        }

        /// <summary>
        /// Image.FromStream throws when the Base64 data is not an image; the result is always
        /// re-encoded as JPEG.
        /// </summary>
        private static string CropToSquare(string Base64String)
        {
            using (MemoryStream msSource = new MemoryStream(Convert.FromBase64String(Base64String)))
            using (Image objSource = Image.FromStream(msSource))
            {
                // The square side is the shorter edge. Example: 640x480 gives Side 480.
                int Side = Math.Min(objSource.Width, objSource.Height);
                using (Bitmap objSquare = new Bitmap(Side, Side))
                using (Graphics objGraphics = Graphics.FromImage(objSquare))
                using (MemoryStream msTarget = new MemoryStream())
                {
                    // The source square is centred: for 640x480 it starts at x=(640-480)/2=80,
                    // y=0, so 80 columns are cut from each side.
                    objGraphics.DrawImage(objSource, new Rectangle(0, 0, Side, Side), new Rectangle((objSource.Width - Side) / 2, (objSource.Height - Side) / 2, Side, Side), GraphicsUnit.Pixel);
                    objSquare.Save(msTarget, System.Drawing.Imaging.ImageFormat.Jpeg);
                    return Convert.ToBase64String(msTarget.ToArray());
                }
            }
        }

        #endregion
    }
}
