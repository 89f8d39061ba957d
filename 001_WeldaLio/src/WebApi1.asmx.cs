/*
 * Exposes an ASP.NET Web API controller that lets outside systems manage biometric attendance
 * devices, the employees enrolled on them, and master records such as companies, departments and
 * grades. Most actions first compare the caller's APIKey with the stored MasterSettings key and
 * then check a blocked flag, answering with a plain message before any data is touched. Device
 * work is not done directly: actions either write Pending rows through DeviceDAL.AddDeviceCommand,
 * with model-specific command names and parameter strings, or hand a filled
 * DeviceUploadDeleteOperation to DeviceManagementOperationDAL. FetchLiveUsersFromBiometric is the
 * one action that waits for a device to answer. Read actions build filter text or SQL, fetch
 * DataTables and reshape them into flat tables, while create actions turn request objects into
 * Hashtables of column-value pairs for the DAL add-or-edit calls.
 */
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.Http;

/// <summary>
/// Has no fields; each action creates its own DAL objects per call, so actions share state only
/// through the database and settings they read and write.
/// </summary>
public class WebApi1Controller : ApiController
{
    /// <summary>
    /// Reads the stored key from MasterSettings on every call rather than caching it, so a changed
    /// key applies to the next request; the match is an exact, case-sensitive string comparison.
    /// </summary>
    public bool ValidateApiKey(string APIKey)
    {
        SettingsDAL objSettings = new SettingsDAL();
        string APIKey1 = objSettings.GetSettingsScaler("MasterSettings", "APIKey", "");
        if (APIKey1 != APIKey)
        {
            return false;
        }
        return true;
    }
    /// <summary>
    /// Returns the boolean appstatus value from the smssettings section; any exception while
    /// reading it is swallowed and reported as false, so a failed settings read lets callers
    /// continue as if the key were not blocked.
    /// </summary>
    public bool IsLicenseKeyBlocked()
    {
        try
        {
            SettingsDAL objSettings = new SettingsDAL();
            bool IsBlocked = objSettings.GetSettingsScalerBool("smssettings", "appstatus", "");
            return IsBlocked;
        }
        catch (Exception)
        {
            return false;
        }
        
    }

    /// <summary>
    /// Registers a biometric device from just a name and serial number; the key check runs before
    /// the block check, and each failure returns a fixed message instead of an error status.
    /// </summary>
    [HttpPost]
    public string AddBiometric(string APIKey,string DeviceName, string SerialNumber)
    {
        bool IsAPIKeyValid = ValidateApiKey(APIKey);
        if (!IsAPIKeyValid)
        {
            return "API key is not correct";
        }
        bool IsKeyBlocked = IsLicenseKeyBlocked();
        if (IsKeyBlocked)
        {
            return "Activation Key is Blocked";
        }

        // DeviceId and MasterDeviceId are 0 and the where text passed below is empty; DeviceName
        // fills both the full and short name, and every other column gets a fixed default the
        // caller cannot change.
        Hashtable ht = new Hashtable
            {
                {"DeviceId" , 0 },
                {"DeviceFName" , DeviceName },
                {"DeviceSName" , DeviceName },
                {"DeviceDirection" , "Alternate In\\Out Device" },
                {"SerialNumber" , SerialNumber },
                {"ConnectionType" , "TCP/IP" },
                {"CompanyId" , 1 },
                {"MasterDeviceId" , 0 },
                {"IpAddress" , "192.168.1.1" },
                {"DeviceLocation" , 1 },
                {"DeviceVendor" , "SmartOffice" },
                {"DeviceType" , "Attendance" },
                {"email" , "" },
                {"MachineId" , "" },
                {"IsFaceDevice" , 0},
                {"DeviceGroupId" , 1 },
                {"CategoryIds" , 0 },
                {"IsRealTime" , 1 },
                {"Timezone" , "330" },
                {"TransFlag" , 0 },
                {"AdminId" , 0 },
                {"TransactionStamp" , "0"},
                {"OpStamp" , "0"},
                {"LastLogDownloadDate" , "1900-01-01 00:00"},
            };
        DeviceDAL objDevice = new DeviceDAL();
        // The DAL's result text is returned to the caller unchanged, so success and failure
        // wording comes from AddorEditDevice.
        string strRslt = objDevice.AddorEditDevice(ht, "", "");
        return strRslt;
    }
    /// <summary>
    /// Removes a device by serial number after the same key and block checks, returning whatever
    /// message DeleteDeviceBySerialNumber produces.
    /// </summary>
    [HttpGet]
    public string DeleteBiometric(string APIKey, string SerialNumber)
    {
        bool IsAPIKeyValid = ValidateApiKey(APIKey);
        if (!IsAPIKeyValid)
        {
            return "API key is not correct";
        }
        bool IsKeyBlocked = IsLicenseKeyBlocked();
        if (IsKeyBlocked)
        {
            return "Activation Key is Blocked";
        }

        DeviceDAL objDevice = new DeviceDAL();
        string strRslt = objDevice.DeleteDeviceBySerialNumber(SerialNumber);
        return strRslt;
    }
    /// <summary>
    /// Writes AppStatus in SMSSettings as the text "1" for true or "0" for false;
    /// IsLicenseKeyBlocked reads the setting with the same section and key names as a bool.
    /// </summary>
    [HttpGet]
    public void UpdateBlockStatus(bool IsBlocked)
    {
        SettingsDAL objSettings = new SettingsDAL();
        if (IsBlocked)
        {
            objSettings.UpdateSettingsScaler("SMSSettings", "AppStatus", "1", "");
        }
        else
        {
            objSettings.UpdateSettingsScaler("SMSSettings", "AppStatus", "0", "");
        }
    }
    /// <summary>
    /// Passes the serial number straight to DeviceDAL.UpdateDeviceBlackListedStatus and returns
    /// nothing to the caller.
    /// </summary>
    [HttpGet]
    public void UpdateDeviceBlackListedStatus(string strSerialNumber)
    {
        DeviceDAL objDeviceDAL = new DeviceDAL();
        objDeviceDAL.UpdateDeviceBlackListedStatus(strSerialNumber);
    }
    /// <summary>
    /// Queues enrolment of one employee on one or more devices: it resolves the comma-separated
    /// serial numbers to device ids, records the model and series of the first device, and fills a
    /// DeviceUploadDeleteOperation for UploadUsers. Card and password upload are on by default;
    /// fingerprint and face upload are off.
    /// </summary>
    [HttpPost]
    public string UploadUser(string APIKey, string EmployeeCode, string EmployeeName, string CardNumber, string SerialNumbers, string VerifyMode = "", string QRCode = "" , bool IsFaceUpload = false, bool IsFPUpload = false, bool   IsCardUpload = true, bool IsBioPasswordUpload = true)
    {
        bool IsAPIKeyValid = ValidateApiKey(APIKey);
        if (!IsAPIKeyValid)
        {
            return "API key is not correct";
        }
        bool IsKeyBlocked = IsLicenseKeyBlocked();
        if (IsKeyBlocked)
        {
            return "Activation Key is Blocked";
        }
        DeviceUploadDeleteOperation objDeviceUploadDeleteOperation = new DeviceUploadDeleteOperation();
        DeviceDAL objDevice = new DeviceDAL();
        // GetDeviceIdsBySerialNumbers returns the ids as one comma-separated string, which the
        // loop below splits and which is also handed on unchanged as Devices.
        string strDeviceIds = objDevice.GetDeviceIdsBySerialNumbers(SerialNumbers);

        string strAllDevicemodel = "";
        string strAllDevicecategory = "";
        bool IsDifferentDeviceModelSelected = false;
        int count = 0;
        // The first device id sets the reference model and series, and any later id whose model or
        // series differs sets the mixed flag. Example: ids "4,7" where both are Smart2 but their
        // series differ gives IsDifferentDeviceModelSelected = true.
        foreach (string strDeviceId in strDeviceIds.Split(','))
        {
            if (!string.IsNullOrWhiteSpace(strDeviceId))
            {
                string strDevicemodel = objDevice.GetDeviceModelbyDeviceId(strDeviceId);
                string strDevicecategory = objDevice.GetDeviceSeriesbyDeviceId(strDeviceId);
                if (count == 0)
                {
                    strAllDevicemodel = strDevicemodel;
                    strAllDevicecategory = strDevicecategory;
                }
                else
                {
                    if ((strDevicemodel != strAllDevicemodel) || (strDevicecategory != strAllDevicecategory))
                    {
                        IsDifferentDeviceModelSelected = true;
                    }
                }
            }
            count = count + 1;
        }

       objDeviceUploadDeleteOperation.AllDeviceDeviceModel = strAllDevicemodel;
       objDeviceUploadDeleteOperation.AllDeviceSeries = strAllDevicecategory;
       objDeviceUploadDeleteOperation.IsDifferentDeviceModelSelected = IsDifferentDeviceModelSelected;

        // The single EmployeeCode fills both EmployeeCodeInDevices and EmployeeCodes, so one
        // request enrols exactly one person.
        objDeviceUploadDeleteOperation.EmployeeCodeInDevices = EmployeeCode;
        objDeviceUploadDeleteOperation.EmployeeCodes = EmployeeCode;
        objDeviceUploadDeleteOperation.Devices = strDeviceIds;
        objDeviceUploadDeleteOperation.EmployeeName = EmployeeName;
        objDeviceUploadDeleteOperation.CardNumber = CardNumber;
        objDeviceUploadDeleteOperation.QRCode = QRCode;
        // Maps the four upload switches from the request onto the operation's checked flags:
        // password, fingerprint, face and card.
        objDeviceUploadDeleteOperation.IsPasswordChecked = IsBioPasswordUpload;
        objDeviceUploadDeleteOperation.IsFPChecked = IsFPUpload;
        objDeviceUploadDeleteOperation.IsFaceCheked = IsFaceUpload;
        objDeviceUploadDeleteOperation.IsCardChecked = IsCardUpload;
        objDeviceUploadDeleteOperation.AllDeviceDeviceModel = strAllDevicemodel;
        objDeviceUploadDeleteOperation.AllDeviceSeries = strAllDevicecategory;
        objDeviceUploadDeleteOperation.IsDifferentDeviceModelSelected = false;
        objDeviceUploadDeleteOperation.IsRequestCameFromAPI = false;
        objDeviceUploadDeleteOperation.VerifyMode = VerifyMode;

        DeviceManagementOperationDAL objDeviceManagementOperationDAL = new DeviceManagementOperationDAL();
        EmployeeDAL objEmployee = new EmployeeDAL();
        // The QR code and card number resets run only when the request carries a non-blank value
        // for them, and they run before UploadUsers queues the upload.
        if (!string.IsNullOrWhiteSpace(objDeviceUploadDeleteOperation.QRCode))
        {
            objEmployee.RestBiometricQRCodeByEmployeeCodeInDevice(EmployeeCode);
        }
        if (!string.IsNullOrWhiteSpace(objDeviceUploadDeleteOperation.CardNumber))
        {
            objEmployee.RestBiometricCardNumberByEmployeeCodeInDevice(EmployeeCode);
        }
        // UploadUsers returns nothing here, so the reply below is the same fixed text whatever the
        // upload outcome.
        objDeviceManagementOperationDAL.UploadUsers(objDeviceUploadDeleteOperation);
        return "Command Send Successfully";
    }
    /// <summary>
    /// Takes its parameters from a JSON body rather than the query string: the dynamic argument is
    /// turned back into text and parsed as a JObject.
    /// </summary>
    [HttpPost]
    public string PhotoUploadInBiometric(dynamic obj)
    {
        JObject param = JObject.Parse(obj.ToString());
        // Each field falls back to an empty string when its token is absent from the body, so a
        // missing field never raises an error at this point.
        string SerialNumber = param.SelectToken("SerialNumber") == null ? "" : param.SelectToken("SerialNumber").ToString();
        string EmployeeName = param.SelectToken("EmployeeName") == null ? "" : param.SelectToken("EmployeeName").ToString();
        string EmployeeCode = param.SelectToken("EmployeeCode") == null ? "" : param.SelectToken("EmployeeCode").ToString();
        string Base64String = param.SelectToken("Base64String") == null ? "" : param.SelectToken("Base64String").ToString();
        string APIKey = param.SelectToken("APIKey") == null ? "" : param.SelectToken("APIKey").ToString();
        // IsCrop is false when the token is absent; when it is present, its value goes through
        // Convert.ToBoolean.
        bool IsCrop = param.SelectToken("IsCrop") != null && Convert.ToBoolean(param.SelectToken("IsCrop"));


        // The key is compared inline after parsing because it travels inside the JSON body; the
        // comparison is the same exact match that ValidateApiKey uses.
        var objSettings = new SettingsDAL();
        string APIKey1 = objSettings.GetSettingsScaler("MasterSettings", "APIKey", "");
        if (APIKey1 != APIKey)
        {
            return "API key is not correct";
        }
        bool IsKeyBlocked = IsLicenseKeyBlocked();
        if (IsKeyBlocked)
        {
            return "Activation Key is Blocked";
        }

        DeviceManagementOperationDAL objDeviceManagementOperationDAL = new DeviceManagementOperationDAL();
        // EmployeeCode is passed in two argument positions, and two empty strings fill the
        // parameters between Base64String and IsCrop.
        objDeviceManagementOperationDAL.PhotoUploadInBiometric(SerialNumber, EmployeeName, EmployeeCode, EmployeeCode, Base64String, "", "", IsCrop);

        return "Upload Command Send Successfully.";
    }

    /// <summary>
    /// Lists queued device commands created within a date range, optionally for chosen serial
    /// numbers. Failed key or block checks return a bare string, while other outcomes return an
    /// object with status, message, result (the table) and Result (a bool).
    /// </summary>
    [HttpGet]
    public dynamic GetDeviceCommands(string APIKey, DateTime FromDate, DateTime ToDate, string SerialNumbers = "")
    {
        bool IsAPIKeyValid = ValidateApiKey(APIKey);
        if (!IsAPIKeyValid)
        {
            return "API key is not correct";
        }
        bool IsKeyBlocked = IsLicenseKeyBlocked();
        if (IsKeyBlocked)
        {
            return "Activation Key is Blocked";
        }
        // The output table is built before the date check so that even the failure reply carries
        // an empty table with the same seven columns.
        var tblCmd = new DataTable();
        tblCmd.Columns.Add("Title", typeof(string));
        tblCmd.Columns.Add("DeviceCode", typeof(string));
        tblCmd.Columns.Add("SerialNumber", typeof(string));
        tblCmd.Columns.Add("CreationDate", typeof(string));
        tblCmd.Columns.Add("ExecutionDate", typeof(string));
        tblCmd.Columns.Add("Status", typeof(string));
        tblCmd.Columns.Add("Response", typeof(string));

        // Only a From date later than the To date is rejected; equal dates are accepted and cover
        // that single day.
        if (FromDate > ToDate)
        {
            return new
            {
                status = "failure",
                message = "From Date [" + FromDate.ToString("dd-MMM-yyyy") + "] cannot be greater than To Date [" + ToDate.ToString("dd-MMM-yyyy") + "] ",
                result = tblCmd,
                Result = false
            };
        }
        DataGridDAL objDataGrid = new DataGridDAL();

        // Each day is widened to its full span, From at 00:00 through To at 23:59, and the date
        // literals are wrapped in # marks inside the filter text.
        string strWhere = "CreationDate between #" + FromDate.ToString("yyyy-MM-dd") + " 00:00# and #" + ToDate.ToString("yyyy-MM-dd") + " 23:59#";
        string strDeviceIds = "";
        if (!string.IsNullOrWhiteSpace(SerialNumbers))
        {
            // Blank entries are skipped and single quotes are doubled inside each quoted value.
            // Example: "A1, ,B'2" builds "'A1','B''2'," before the trailing comma is trimmed.
            foreach (string strSerialNumber in SerialNumbers.Split(','))
            {
                if (!string.IsNullOrWhiteSpace(strSerialNumber))
                {
                    strDeviceIds = strDeviceIds + "'" + strSerialNumber.Replace("'", "''") + "',";
                }
            }
            if (!string.IsNullOrWhiteSpace(strDeviceIds))
            {
                if (strDeviceIds.EndsWith(","))
                {
                    // Drops only the final comma, leaving a plain list for the IN clause.
                    strDeviceIds = strDeviceIds.Remove(strDeviceIds.LastIndexOf(","));
                }
            }
            strWhere = strWhere + " and DeviceCommands.SerialNumber in (" + strDeviceIds + ")";
        }
        
        // The records come from the grid source named "DeviceCommand", filtered by the where text
        // built above.
        DataTable tbl = objDataGrid.getDataGridRecords("DeviceCommand", strWhere, "", "", "");
        foreach (DataRow dr in tbl.Rows)
        {
            string Title = dr["Title"].ToString();
            string DeviceCode = dr["DeviceSName"].ToString();
            string SerialNumber = dr["SerialNumber"].ToString();

            // Both timestamps are parsed and re-emitted as yyyy-MM-dd HH:mm, and DeviceSName is
            // exposed to the caller as DeviceCode.
            string CreationDate = Convert.ToDateTime(dr["CreationDate"]).ToString("yyyy-MM-dd HH:mm");
            string ExecutionDate = Convert.ToDateTime(dr["ExecutionDate"]).ToString("yyyy-MM-dd HH:mm");
            string Status = dr["Status"].ToString();
            string ReturnValue = dr["ReturnValue"].ToString();

            tblCmd.Rows.Add(Title, DeviceCode, SerialNumber, CreationDate, ExecutionDate, Status, ReturnValue);
        }

        // The success reply mirrors the failure reply's shape, with status "success", an empty
        // message and Result true.
        return new
        {
            status = "success",
            message = "",
            result = tblCmd,
            Result = true
        };

    }

    /// <summary>
    /// Asks one online device for its enrolled user list and waits for the answer. It returns an
    /// error object when the serial number is unknown, an empty three-column table when the device
    /// is offline, and otherwise the rows the device reported.
    /// </summary>
    [HttpGet]
    public dynamic FetchLiveUsersFromBiometric(string APIKey, string SerialNumber)
    {
        bool IsAPIKeyValid = ValidateApiKey(APIKey);
        if (!IsAPIKeyValid)
        {
            return "API key is not correct";
        }
        bool IsKeyBlocked = IsLicenseKeyBlocked();
        if (IsKeyBlocked)
        {
            return "Activation Key is Blocked";
        }
        var tblCmd = new DataTable();
        tblCmd.Columns.Add("EmployeeCode", typeof(string));
        tblCmd.Columns.Add("FPCount", typeof(string));
        tblCmd.Columns.Add("Privilege", typeof(string));

        DataGridDAL objDataGrid = new DataGridDAL();
        // A null serial number becomes an empty string, and single quotes are doubled so the value
        // stays inside the quoted SQL literal.
        string sql = "SELECT * FROM Devices WHERE SerialNumber='" + (SerialNumber ?? "").Replace("'", "''") + "' ";
        DataTable tbl =  objDataGrid.getDataGridRecordsWithSQL(sql, "");
        // No matching Devices row gives an object carrying only a Message, not a table.
        if (tbl.Rows.Count == 0)
        {
            return new
            {
                Message = "Biometric not exists"
            };
        }
        // A device counts as online only if its LastPing is within the last five minutes. Example:
        // a request at 10:07 filters on LastPing >= '... 10:02'.
        var drop = tbl.Select("LastPing>='" + DateTime.Now.AddMinutes(-5).ToString("yyyy-MM-dd HH:mm") + "'").FirstOrDefault();
        if (drop == null)
        {
            // An offline device returns the empty table straight away, and no command is queued.
            return tblCmd;
        }
        string strDeviceModel = drop["DeviceModel"].ToString();

        string Title = "Get All Users for Biometric -" + SerialNumber;
        string strHDeviceCommand = string.Empty;
        string strDeviceCommand = string.Empty;
        string strCmdParmStr = "";

        // The device model chooses the command strings: Smart2 and Smart1 need only command codes,
        // while U Series also needs an encoded JSON parameter. Any other model leaves both command
        // strings empty, and the command is still queued with them.
        if (strDeviceModel == "Smart2")
        {
            strHDeviceCommand = "GET_USER_ID_LIST";
            strDeviceCommand = "ViewUsersInDevice";

        }
        else if (strDeviceModel == "Smart1")
        {
            strHDeviceCommand = "2003";
            strDeviceCommand = "ViewUsersInDevice";
        }
        else if (strDeviceModel == "U Series")
        {
            strHDeviceCommand = "person/find";
            strDeviceCommand = "ViewUsersInDevice";
            // The person/find request asks for all persons with id "-1", and taskNo carries the
            // literal text $$DeviceCommandId$$ rather than a real id.
            JObject j1 = new JObject();
            j1.Add("id", "-1");
            j1.Add("taskNo", "$$DeviceCommandId$$");
            j1.Add("interfaceName", "person/find");
            j1.Add("result", true);

            string json = j1.ToString(Formatting.None);
            // The compact JSON is turned into ASCII bytes and stored as Base64 in CmdParmStr.
            byte[] bytes = Encoding.ASCII.GetBytes(json);
            strCmdParmStr = Convert.ToBase64String(bytes);
        }

        DeviceDAL objDeviceDAL = new DeviceDAL();
        // Earlier live-user rows for this serial are deleted before the command is queued, so the
        // rows read afterwards come from this fetch.
        objDeviceDAL.DeleteLiveUsersBySerialNumber(SerialNumber);

        InsertBiometricCommand(Title, strHDeviceCommand, strDeviceCommand, SerialNumber, strCmdParmStr);

        // Polls the command status with no pause between queries until it reads "Success" or more
        // than 50 seconds pass. The HTTP request stays open for that time, and a timeout still
        // goes on to read whatever rows exist.
        bool isFetchSuccess = false;
        var stopWatch = new Stopwatch();
        stopWatch.Start();
        while (!isFetchSuccess)
        {
            // The status is looked up by serial number; which of the device's commands it reflects
            // is decided by GetDeviceCommandStatus.
            string status = objDeviceDAL.GetDeviceCommandStatus(SerialNumber);
            if (status == "Success" || stopWatch.Elapsed.TotalSeconds > 50)
            {
                isFetchSuccess = true;
            }
        }
        stopWatch.Stop();
        sql = "SELECT * FROM LiveUsersInDevice WHERE SerialNumber='" + (SerialNumber ?? "").Replace("'", "''") + "'";
        DataTable tblLiveUsers = objDataGrid.getDataGridRecordsWithSQL(sql, "");

        foreach (DataRow dr in tblLiveUsers.Rows)
        {
            // Maps the stored columns to the reply: idd becomes EmployeeCode, fingersign becomes
            // FPCount and is_admin becomes Privilege, all as text.
            tblCmd.Rows.Add(dr["idd"].ToString(), dr["fingersign"].ToString(), dr["is_admin"].ToString());
        }
        tblLiveUsers.Dispose();
        tbl.Dispose();
        return tblCmd;
    }

    /// <summary>
    /// Queues an expiry date for one employee on the devices resolved from SerialNumber;
    /// ExpirationDate is passed on as the caller's text without parsing.
    /// </summary>
    [HttpGet]
    public string SetUserExpiration(string APIKey, string SerialNumber, string EmployeeCode, string ExpirationDate)
    {
        bool IsAPIKeyValid = ValidateApiKey(APIKey);
        if (!IsAPIKeyValid)
        {
            return "API key is not correct";
        }
        bool IsKeyBlocked = IsLicenseKeyBlocked();
        if (IsKeyBlocked)
        {
            return "Activation Key is Blocked";
        }

        DeviceManagementOperationDAL objDeviceManagementOperationDAL = new DeviceManagementOperationDAL();
        DeviceUploadDeleteOperation objDeviceUploadDeleteOperation = new DeviceUploadDeleteOperation();
        DeviceDAL objDevice = new DeviceDAL();
        objDeviceUploadDeleteOperation.Devices = objDevice.GetDeviceIdsBySerialNumbers(SerialNumber);
        objDeviceUploadDeleteOperation.EmployeeCodeInDevices = EmployeeCode;
        objDeviceUploadDeleteOperation.ExpiredDate = ExpirationDate;
        objDeviceManagementOperationDAL.ExpiredUser(objDeviceUploadDeleteOperation);
        return "Command Send Successfully.";
    }
    /// <summary>
    /// Writes one Pending command row stamped with the current local time to the second;
    /// ExecutionDate starts at the fixed value 1900-01-01 and CmdParmStr carries any encoded
    /// parameters.
    /// </summary>
    private void InsertCommandInDB(string Title, string DeviceCommand, string HDeviceCommand, string SerialNumber, string CmdParmStr)
    {
        Hashtable ht = new Hashtable();
        ht.Add("Title", Title);
        ht.Add("DeviceCommand", DeviceCommand);
        ht.Add("HDeviceCommand", HDeviceCommand);
        ht.Add("SerialNumber", SerialNumber);
        ht.Add("Status", "Pending");
        ht.Add("CreationDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
        ht.Add("ExecutionDate", "1900-01-01");
        ht.Add("CmdParmStr", CmdParmStr);
        DeviceDAL objDevice = new DeviceDAL();
        objDevice.AddDeviceCommand(ht, "", "");
    }
    /// <summary>
    /// Queues a block or unblock command for one employee on one device or on every listed device.
    /// BlockUser 0 blocks and 1 unblocks, which sets both enable_flag and the command title.
    /// </summary>
    [HttpGet]
    public string BlockUserinBiometric(string APIKey, string EmployeeCode, string SerialNumber, int BlockUser)
    {
        bool IsAPIKeyValid = ValidateApiKey(APIKey);
        if (!IsAPIKeyValid)
        {
            return "API key is not correct";
        }
        bool IsKeyBlocked = IsLicenseKeyBlocked();
        if (IsKeyBlocked)
        {
            return "Activation Key is Blocked";
        }
        string strDeviceCommand = string.Empty;
        string strHDeviceCommand = string.Empty;
        string strCmdParmStr = string.Empty;

        DataGridDAL objDataGrid = new DataGridDAL();
        string strDevice = string.Empty;
        // A SerialNumber of "0" or a blank one adds no serial filter, so every device with
        // DeviceId above 2 receives the command.
        if (SerialNumber != "0" && !string.IsNullOrWhiteSpace(SerialNumber))
        {
            strDevice = " AND SerialNumber='" + SerialNumber.Replace("'", "''") + "'";
        }
        string sql = "SELECT * FROM Devices WHERE DeviceId>2  " + strDevice + "";
        DataTable tbl = objDataGrid.getDataGridRecordsWithSQL(sql, "");
        if (tbl.Rows.Count == 0)
        {
            // The reply names the requested serial number when no device row matches.
            return "Biometric device not exist with the SerialNumber - " + SerialNumber;
        }
        EmployeeDAL objEmployeeDAL = new EmployeeDAL();
        // The employee's name is looked up once before the loop because the same person is sent to
        // every device.
        string strEmployeeName = objEmployeeDAL.GetEmployeeNameByEmployeeCodeInDevice(EmployeeCode);
        foreach (DataRow dr in tbl.Rows)
        {
            string strDeviceModel = dr["DeviceModel"].ToString();
            string SerialNumbers = dr["SerialNumber"].ToString();
            // For Smart2 devices the payload is a compact JSON user record with USER privilege and
            // enable_flag "OFF" when BlockUser is 0, otherwise "ON".
            if (strDeviceModel == "Smart2")
            {
                JObject jEmp = new JObject();
                jEmp.Add("user_id", EmployeeCode);
                jEmp.Add("user_name", strEmployeeName);
                jEmp.Add("user_privilege", "USER");
                jEmp.Add("enable_flag", BlockUser == 0 ? "OFF" : "ON");
                var obj = jEmp;
                string strOrder = obj.ToString(Formatting.None);

                byte[] bytes = { };
                // CommonFunction builds the framed byte buffer from the JSON and then renders it
                // as text for CmdParmStr, the same way the private helpers at the end of this
                // class do.
                CommonFunction.CreateBSCommBufferFromString(strOrder, out bytes);
                strCmdParmStr = CommonFunction.ConvertBytesToString(bytes);



                strHDeviceCommand = "SET_USER_INFO";
                strDeviceCommand = "SET_USER_INFO";
            }
            string Title = "Block User " + EmployeeCode;
            // The title reads "Block User <code>" unless BlockUser is exactly 1, in which case it
            // reads "UnBlock User <code>".
            if (BlockUser == 1)
            {
                Title = "UnBlock User " + EmployeeCode;
            }

            InsertBiometricCommand(Title, strHDeviceCommand, strDeviceCommand, SerialNumbers, strCmdParmStr);
        }
        return "Command Send Successfully.";
    }
    /// <summary>
    /// Queues removal of one employee from the devices resolved from the comma-separated serial
    /// numbers.
    /// </summary>
    [HttpPost]
    public string DeleteUser(string APIKey, string EmployeeCode, string SerialNumbers)
    {
        bool IsAPIKeyValid = ValidateApiKey(APIKey);
        if (!IsAPIKeyValid)
        {
            return "API key is not correct";
        }
        bool IsKeyBlocked = IsLicenseKeyBlocked();
        if (IsKeyBlocked)
        {
            return "Activation Key is Blocked";
        }
        DeviceManagementOperationDAL objDeviceManagementOperationDAL = new DeviceManagementOperationDAL();
        DeviceUploadDeleteOperation objDeviceUploadDeleteOperation = new DeviceUploadDeleteOperation();
        DeviceDAL objDevice = new DeviceDAL();
        objDeviceUploadDeleteOperation.Devices = objDevice.GetDeviceIdsBySerialNumbers(SerialNumbers);
        objDeviceUploadDeleteOperation.EmployeeCodeInDevices = EmployeeCode;
        // DeleteFromDB is passed as false, and the empty string fills DeleteUser's second
        // argument.
        objDeviceUploadDeleteOperation.DeleteFromDB = false;
        objDeviceManagementOperationDAL.DeleteUser(objDeviceUploadDeleteOperation, "");

        return "Command Send Successfully";
    }

    /// <summary>
    /// Inserts one manual attendance punch for an employee and returns a JObject with Message and
    /// Result, or a bare string when the key or block check fails.
    /// </summary>
    [HttpGet]
    public dynamic AddDeviceLogs(string APIKey, string EmployeeCode, string LogDate, string Direction)
    {
        bool IsAPIKeyValid = ValidateApiKey(APIKey);
        if (!IsAPIKeyValid)
        {
            return "API key is not correct";
        }
        bool IsKeyBlocked = IsLicenseKeyBlocked();
        if (IsKeyBlocked)
        {
            return "Activation Key is Blocked";
        }
        Hashtable CollDeviceLogInfo = new Hashtable();
        DeviceDAL objDeviceDAL = new DeviceDAL();
        // The punch is attributed to the fixed DeviceId value "5" and stamped with the current
        // time as DownloadDate; LogDate is kept as the caller's text.
        CollDeviceLogInfo.Add("DeviceId", "5");
        CollDeviceLogInfo.Add("DownloadDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm"));
        CollDeviceLogInfo.Add("UserId", EmployeeCode);
        CollDeviceLogInfo.Add("LogDate", LogDate);
        CollDeviceLogInfo.Add("Direction", Direction);
        // The caller's Direction fills both Direction and AttDirection, and the record is marked
        // approved with zero work and status codes.
        CollDeviceLogInfo.Add("AttDirection", Direction);
        CollDeviceLogInfo.Add("WorkCode", "0");
        CollDeviceLogInfo.Add("StatusCode", "0");
        CollDeviceLogInfo.Add("IsApproved", "1");
        CollDeviceLogInfo.Add("alternateattdirection", "");
        CollDeviceLogInfo.Add("Remarks", "");

        string strAtt = objDeviceDAL.AddDeviceLogsManualEantry(CollDeviceLogInfo);
        // The DAL signals success with an empty or whitespace result; any other text gives Result
        // false and the generic error message.
        bool strValue = string.IsNullOrWhiteSpace(strAtt) ? true : false;

        var obj = new JObject();
        if (string.IsNullOrWhiteSpace(strAtt))
        {
            obj.Add("Message", "Logs Inserted Successfully.");
        }
        else
        {
            obj.Add("Message", "Some Error occured");
        }

        obj.Add("Result", strValue);
        return obj;
    }

    /// <summary>
    /// Returns attendance punches between two dates, inclusive of whole days, optionally for one
    /// device, flattened into a six-column table with readable temperature states.
    /// </summary>
    [HttpGet]
    public dynamic GetDeviceLogs(string APIKey, string FromDate, string ToDate, string SerialNumber = "")
    {
        bool IsAPIKeyValid = ValidateApiKey(APIKey);
        if (!IsAPIKeyValid)
        {
            return "API key is not correct";
        }
        bool IsKeyBlocked = IsLicenseKeyBlocked();
        if (IsKeyBlocked)
        {
            return "Activation Key is Blocked";
        }
        DataGridDAL objDataGridDAL = new DataGridDAL();
        // Null dates become empty strings and any # characters are removed so the caller's text
        // cannot end the # date literal early; the bounds span 00:00 to 23:59.
        string strWhere = "LogDate between #" + (FromDate ?? "").Replace("#", "") + " 00:00# and #" + (ToDate ?? "").Replace("#", "") + " 23:59#";
        if (!string.IsNullOrWhiteSpace(SerialNumber))
        {
            DeviceDAL objDeviceDAL = new DeviceDAL();
            string DeviceId = objDeviceDAL.GetDeviceIdBySerialNumber(SerialNumber);
            // A lookup result of "0" means the serial number is unknown, which returns Result
            // false instead of an unfiltered list.
            if (DeviceId != "0")
            {
                strWhere = strWhere + " AND Devices.DeviceId=" + DeviceId + "";
            }
            else
            {
                return new
                {
                    Result = false,
                    Message = "Serial Number does not exist."
                };
            }
        }
        // The raw From and To strings are passed to the DAL as well as the where text, together
        // with 0 and empty strings for its remaining parameters.
        DataTable tbl = objDataGridDAL.getDataGridRecordsWithMaxRecords("DeviceLog", strWhere, 0, FromDate, ToDate, "", "");
        DataTable tblDeviceLogs = new DataTable();
        tblDeviceLogs.Columns.Add("EmployeeCode", typeof(string));
        tblDeviceLogs.Columns.Add("LogDate", typeof(string));
        tblDeviceLogs.Columns.Add("SerialNumber", typeof(string));
        tblDeviceLogs.Columns.Add("PunchDirection", typeof(string));
        tblDeviceLogs.Columns.Add("Temperature", typeof(double));
        tblDeviceLogs.Columns.Add("TemperatureState", typeof(string));
        foreach (DataRow dr in tbl.Rows)
        {
            string EmployeeCode = dr["EmployeeCode"].ToString();
            // Null database values are replaced: AttDirection becomes "", Temperature becomes 0,
            // and TemperatureState becomes "3", which then reads as "Not Measured".
            string AttDirection = dr["AttDirection"] == DBNull.Value ? "" : dr["AttDirection"].ToString();
            double Temperature = dr["Temperature"] == DBNull.Value ? 0 : Convert.ToDouble(dr["Temperature"]);
            string TemperatureState = dr["TemperatureState"] == DBNull.Value ? "3" : dr["TemperatureState"].ToString();
            string LogDate = Convert.ToDateTime(dr["LogDate"]).ToString("yyyy-MM-dd HH:mm:ss");

            // State codes map "1" to Normal and "2" to Abnormal, and every other value, including
            // the null default "3", to Not Measured.
            if (TemperatureState.Equals("1"))
            {
                TemperatureState = "Normal";
            }
            else if (TemperatureState.Equals("2"))
            {
                TemperatureState = "Abnormal";
            }
            else
            {
                TemperatureState = "Not Measured";
            }


            // Each output row carries the log time as yyyy-MM-dd HH:mm:ss and the raw SerialNumber
            // text of the log row.
            tblDeviceLogs.Rows.Add(EmployeeCode, LogDate, dr["SerialNumber"].ToString(), AttDirection, Temperature, TemperatureState);
        }
        tbl.Dispose();
        return tblDeviceLogs;
    }

    /// <summary>
    /// Same output as GetDeviceLogs, but the range uses the exact From and To times instead of
    /// widening each day to 00:00 and 23:59.
    /// </summary>
    [HttpGet]
    public dynamic GetDeviceLogsByTime(string APIKey, string FromDate, string ToDate, string SerialNumber = "")
    {
        bool IsAPIKeyValid = ValidateApiKey(APIKey);
        if (!IsAPIKeyValid)
        {
            return "API key is not correct";
        }
        bool IsKeyBlocked = IsLicenseKeyBlocked();
        if (IsKeyBlocked)
        {
            return "Activation Key is Blocked";
        }
        DataGridDAL objDataGridDAL = new DataGridDAL();
        // Both bounds are parsed with the server's current culture, so text it cannot read throws
        // FormatException before any query runs.
        DateTime dtFromDate = Convert.ToDateTime(FromDate);
        DateTime dtToDate = Convert.ToDateTime(ToDate);
        // The invariant culture keeps the digits and separators fixed in the filter. Example: a
        // From value of "... 08:30" becomes "#yyyy-MM-dd 08:30:00#" with the parsed date filled
        // in.
        string strWhere = "LogDate between #" + dtFromDate.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "# and #" + dtToDate.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "#";
        if (!string.IsNullOrWhiteSpace(SerialNumber))
        {
            DeviceDAL objDeviceDAL = new DeviceDAL();
            string DeviceId = objDeviceDAL.GetDeviceIdBySerialNumber(SerialNumber);
            if (DeviceId != "0")
            {
                strWhere = strWhere + " AND Devices.DeviceId=" + DeviceId + "";
            }
            else
            {
                return new
                {
                    Result = false,
                    Message = "Serial Number does not exist."
                };
            }
        }
        // The DAL's separate From and To arguments receive only the date part of each bound.
        DataTable tbl = objDataGridDAL.getDataGridRecordsWithMaxRecords("DeviceLog", strWhere, 0, dtFromDate.ToString("yyyy-MM-dd"), dtToDate.ToString("yyyy-MM-dd"), "", "");
        DataTable tblDeviceLogs = new DataTable();
        tblDeviceLogs.Columns.Add("EmployeeCode", typeof(string));
        tblDeviceLogs.Columns.Add("LogDate", typeof(string));
        tblDeviceLogs.Columns.Add("SerialNumber", typeof(string));
        tblDeviceLogs.Columns.Add("PunchDirection", typeof(string));
        tblDeviceLogs.Columns.Add("Temperature", typeof(double));
        tblDeviceLogs.Columns.Add("TemperatureState", typeof(string));
        foreach (DataRow dr in tbl.Rows)
        {
            string EmployeeCode = dr["EmployeeCode"].ToString();
            string AttDirection = dr["AttDirection"] == DBNull.Value ? "" : dr["AttDirection"].ToString();
            double Temperature = dr["Temperature"] == DBNull.Value ? 0 : Convert.ToDouble(dr["Temperature"]);
            string TemperatureState = dr["TemperatureState"] == DBNull.Value ? "3" : dr["TemperatureState"].ToString();
            string LogDate = Convert.ToDateTime(dr["LogDate"]).ToString("yyyy-MM-dd HH:mm:ss");

            if (TemperatureState.Equals("1"))
            {
                TemperatureState = "Normal";
            }
            else if (TemperatureState.Equals("2"))
            {
                TemperatureState = "Abnormal";
            }
            else
            {
                TemperatureState = "Not Measured";
            }


            tblDeviceLogs.Rows.Add(EmployeeCode, LogDate, dr["SerialNumber"].ToString(), AttDirection, Temperature, TemperatureState);
        }
        tbl.Dispose();
        return tblDeviceLogs;
    }
    /// <summary>
    /// Creates or updates an employee from a Staff object; it checks the API key but not the
    /// blocked flag, and it always answers with a JObject carrying Message and Result.
    /// </summary>
    [HttpPost]
    public JObject AddEmployee(string APIKey, Staff objStaff)
    {
        SettingsDAL objSettings = new SettingsDAL();
        string APIKey1 = objSettings.GetSettingsScaler("MasterSettings", "APIKey", "");
        if (APIKey1 != APIKey)
        {
            JObject job = new JObject();
            job.Add("Message", "Invalid API key.");
            job.Add("Result", false);
            return job;
        }
        string strWhere = string.Empty;
        Hashtable CollEmployeeInfo = new Hashtable();

        SettingsDAL objsett = new SettingsDAL();
        // When IsValidateEmpcodeByLocation is on, every master lookup below must match or the
        // request fails with a message naming the missing value; when it is off, most unmatched
        // lookups fall back to id 1.
        bool IsValidateEmpcodeByLocation = objsett.GetSettingsScalerBool("mastersettings", "IsValidateEmpcodeByLocation", "");

        CompanyDAL objCom = new CompanyDAL();
        // Each lookup returns 0 for no match. Example: an unknown CompanySName in strict mode
        // returns "Company Master is not Exists..."; in lenient mode CompanyId becomes 1 and
        // processing continues.
        int CompanyId = objCom.getcompanyIdByCompanySName(objStaff.CompanySName);
        if (IsValidateEmpcodeByLocation && CompanyId == 0)
        {

            JObject job = new JObject();
            job.Add("Message", "Company Master is not Exists. CompanySName--> " + objStaff.CompanySName);
            job.Add("Result", false);
            return job;
        }
        else if (CompanyId == 0)
        {
            CompanyId = 1;
        }
        DepartmentManagement objD = new DepartmentManagement();
        int DepartmentId = objD.getDepartmentIdByDepartmentSName(objStaff.DepartmentSName);
        if (IsValidateEmpcodeByLocation && DepartmentId == 0)
        {
            JObject job = new JObject();
            job.Add("Message", "Department Master is not Exists. DepartmentSName--> " + objStaff.DepartmentSName);
            job.Add("Result", false);
            return job;
        }
        else if (DepartmentId == 0)
        {
            DepartmentId = 1;
        }
        CategoryDAL objC = new CategoryDAL();
        int CategoryId = objC.GetCategoryIdByCategorySName(objStaff.CategorySName);
        if (IsValidateEmpcodeByLocation && CategoryId == 0)
        {
            JObject job = new JObject();
            job.Add("Message", " Category Master is not Exists. CategorySName--> " + objStaff.CategorySName);
            job.Add("Result", false);
            return job;
        }
        else if (CategoryId == 0)
        {
            CategoryId = 1;
        }

        HolidayGroupDAL objHoliday = new HolidayGroupDAL(null, null);
        // Unlike the other lookups, an unmatched holiday group has no fallback, so in lenient mode
        // HolidayId stays 0.
        int HolidayId = objHoliday.GetHolidayGroupCodeByHolidayGroupId(objStaff.HolidayGroupCode);
        if (IsValidateEmpcodeByLocation && HolidayId == 0)
        {
            JObject job = new JObject();
            job.Add("Message", " HolidayGroupCode Master is not Exists. HolidayGroupCode--> " + objStaff.HolidayGroupCode);
            job.Add("Result", false);
            return job;
        }

        ShiftGroupDAL objShift = new ShiftGroupDAL(null, null);
        // An unmatched shift group likewise keeps ShiftId at 0 in lenient mode.
        int ShiftId = objShift.GetShiftGroupCodeByHolidayGroupId(objStaff.ShiftGroupCode);
        if (IsValidateEmpcodeByLocation && ShiftId == 0)
        {
            JObject job = new JObject();
            job.Add("Message", " ShiftGroup Master is not Exists. ShiftGroupCode--> " + objStaff.ShiftGroupCode);
            job.Add("Result", false);
            return job;
        }

        DesignationDAL objdes = new DesignationDAL();
        int DesignationId = objdes.GetDesignationIdByDesignationCode(objStaff.Designation);
        if (IsValidateEmpcodeByLocation && DesignationId == 0)
        {
            JObject job = new JObject();
            job.Add("Message", "Designation Master is not Exists. Designation--> " + objStaff.Designation);
            job.Add("Result", false);
            return job;
        }
        else if (DesignationId == 0)
        {
            DesignationId = 1;
        }

        GradeDAL objGrade = new GradeDAL();
        int GradeId = objGrade.GetGradeIdByName(objStaff.Grade);
        if (IsValidateEmpcodeByLocation && GradeId == 0)
        {
            JObject job = new JObject();
            job.Add("Message", "Grade Master is not Exists. Grade--> " + objStaff.Grade);
            job.Add("Result", false);
            return job;
        }
        else if (GradeId == 0)
        {
            GradeId = 1;
        }

        TeamDAL objTeam = new TeamDAL();
        int TeamId = objTeam.GetTeamIdByName(objStaff.Team);
        if (IsValidateEmpcodeByLocation && TeamId == 0)
        {
            JObject job = new JObject();
            job.Add("Message", "Team Master is not Exists. Team--> " + objStaff.Team);
            job.Add("Result", false);
            return job;
        }
        else if (TeamId == 0)
        {
            TeamId = 1;
        }

        EmploymentTypeDAL objet = new EmploymentTypeDAL();
        int EmployementTypeId = objet.GetEmploymentTypeIdByName(objStaff.EmployementType);
        if (IsValidateEmpcodeByLocation && EmployementTypeId == 0)
        {
            JObject job = new JObject();
            job.Add("Message", "EmployementType Master is not Exists. EmployementType--> " + objStaff.EmployementType);
            job.Add("Result", false);
            return job;
        }
        else if (EmployementTypeId == 0)
        {
            EmployementTypeId = 1;
        }
        EmployeeDAL objEmployee = new EmployeeDAL();
        int LocationId = objEmployee.GetLocationIdByLocationCodeAPI(objStaff.Location);
        if (IsValidateEmpcodeByLocation && LocationId == 0)
        {
            JObject job = new JObject();
            job.Add("Message", "Location Master is not Exists. Location--> " + objStaff.Location);
            job.Add("Result", false);
            return job;
        }
        else if (LocationId == 0)
        {
            LocationId = 1;
        }


        CollEmployeeInfo.Add("ContactNo", "");
        CollEmployeeInfo.Add("BloodGroup", "");


        CollEmployeeInfo.Add("CategoryId", CategoryId);
        CollEmployeeInfo.Add("CompanyId", CompanyId);
        CollEmployeeInfo.Add("DepartmentId", DepartmentId);
        CollEmployeeInfo.Add("Designation", DesignationId);
        // Dates are parsed with Convert.ToDateTime and stored as yyyy-MM-dd; an empty DOB becomes
        // 1900-01-01.
        if (!string.IsNullOrEmpty(objStaff.DOB))
        {
            CollEmployeeInfo.Add("DOB", Convert.ToDateTime(objStaff.DOB).ToString("yyyy-MM-dd"));
        }
        else
        {
            CollEmployeeInfo.Add("DOB", "1900-01-01");
        }
        // DOC is used only when DOJ is present, and it defaults to DOJ; with no DOJ, both become
        // 1900-01-01 even if a DOC was supplied.
        if (!string.IsNullOrEmpty(objStaff.DOJ))
        {
            if (!string.IsNullOrEmpty(objStaff.DOC))
            {
                CollEmployeeInfo.Add("DOC", Convert.ToDateTime(objStaff.DOC).ToString("yyyy-MM-dd"));
            }
            else
            {
                CollEmployeeInfo.Add("DOC", Convert.ToDateTime(objStaff.DOJ).ToString("yyyy-MM-dd"));
            }
            CollEmployeeInfo.Add("DOJ", Convert.ToDateTime(objStaff.DOJ).ToString("yyyy-MM-dd"));
        }
        else
        {
            CollEmployeeInfo.Add("DOC", "1900-01-01");
            CollEmployeeInfo.Add("DOJ", "1900-01-01");
        }

        // A blank DOR is stored as 3000-01-01; any other value is parsed and reformatted.
        if (string.IsNullOrWhiteSpace(objStaff.DOR))
        {
            CollEmployeeInfo.Add("DOR", "3000-01-01");
        }
        else
        {
            CollEmployeeInfo.Add("DOR", Convert.ToDateTime(objStaff.DOR).ToString("yyyy-MM-dd"));
        }

        CollEmployeeInfo.Add("LeaveCreditFromDate", "1900-01-01");

        // A null Email is stored as an empty string; the login fields, contact fields and flags
        // get fixed empty or zero values.
        CollEmployeeInfo.Add("Email", objStaff.Email == null ? "" : objStaff.Email);
        CollEmployeeInfo.Add("LoginName", "");
        CollEmployeeInfo.Add("LoginPassword", "");
        CollEmployeeInfo.Add("IsRecieveNotification", 0);
        CollEmployeeInfo.Add("IsMarkAndroidWebAttendance", 0);
        CollEmployeeInfo.Add("EmployeeCode", objStaff.StaffCode);
        // With no EmployeeCodeInDevice supplied, the staff code doubles as the code used on
        // devices.
        CollEmployeeInfo.Add("EmployeeCodeInDevice", objStaff.EmployeeCodeInDevice == null ? objStaff.StaffCode : objStaff.EmployeeCodeInDevice);
        CollEmployeeInfo.Add("EmployementType", EmployementTypeId);
        CollEmployeeInfo.Add("FatherName", "");
        CollEmployeeInfo.Add("MotherName", "");
        CollEmployeeInfo.Add("Nomenee1", "");
        CollEmployeeInfo.Add("Nomenee2", "");
        CollEmployeeInfo.Add("OfficialPhone", "");
        CollEmployeeInfo.Add("OfficialMobile", "");
        CollEmployeeInfo.Add("PersonaleMailID", "");
        CollEmployeeInfo.Add("ExtensionNo", "");
        CollEmployeeInfo.Add("PlaceOfBirth", "");
        CollEmployeeInfo.Add("PermanentAddress", "");
        CollEmployeeInfo.Add("ResidentialAddress", "");
        // Only "Working" or "1" keeps the employee active; every other Status, null included, is
        // stored as "Resigned", and objStaff.Status is overwritten with the result.
        if (objStaff.Status == "Working" || objStaff.Status == "1")
        {
            objStaff.Status = "Working";
        }
        else
        {
            objStaff.Status = "Resigned";
        }
        CollEmployeeInfo.Add("Status", objStaff.Status);
        CollEmployeeInfo.Add("Team", TeamId);
        CollEmployeeInfo.Add("Grade", GradeId);

        CollEmployeeInfo.Add("Location", LocationId);
        CollEmployeeInfo.Add("EmployeeName", objStaff.StaffName);
        CollEmployeeInfo.Add("ShiftRotationMasterId", 0);
        CollEmployeeInfo.Add("ShiftGroupId", ShiftId);
        CollEmployeeInfo.Add("MultiShiftGroupId", 0);
        CollEmployeeInfo.Add("ShiftType", "Single Shift in a Day");
        CollEmployeeInfo.Add("RecordStatus", "1");
        CollEmployeeInfo.Add("HolidayGroup", HolidayId);
        CollEmployeeInfo.Add("UIDNo", objStaff.UIDNo);
        CollEmployeeInfo.Add("PANNo", objStaff.PANNo);
        CollEmployeeInfo.Add("VoterIdNo", objStaff.VoterIdCardNo);
        CollEmployeeInfo.Add("AndroidDeviceIMEINo", "");
        CollEmployeeInfo.Add("AndroidDeviceIMEINo_NewApp", "");
        CollEmployeeInfo.Add("IsSendApproveDeclineSMS", 0);
        CollEmployeeInfo.Add("CTakeUnlimitedLe", 0);
        CollEmployeeInfo.Add("Nationality", "");
        CollEmployeeInfo.Add("DutiesAndResponsibilities", "");
        CollEmployeeInfo.Add("ReportingManagerId", 0);
        CollEmployeeInfo.Add("LastUpdatedOn", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));

        // StaffCode must be non-null because Trim is called on it. For a non-blank code its split
        // parts are stored, with an empty numeric part turned into "0"; a blank code adds neither
        // key.
        string StringCode = "";
        string NumericCode = "0";
        if (objStaff.StaffCode.Trim() != "")
        {
            CommonFunction.BreakStringIntoStringandNumber(objStaff.StaffCode.Trim(), ref StringCode, ref NumericCode);
            if (NumericCode == "")
            {
                NumericCode = "0";
            }
            CollEmployeeInfo.Add("StringCode", StringCode);
            CollEmployeeInfo.Add("NumericCode", NumericCode);
        }
        string strGender = string.Empty;
        // Gender must be non-null because ToLower is called on it; "male" in any letter case
        // becomes Male, and every other value becomes Female.
        if (objStaff.Gender.ToLower() == "male")
        {
            strGender = "Male";
        }
        else
        {
            strGender = "Female";
        }
        CollEmployeeInfo.Add("Gender", strGender);
        CollEmployeeInfo.Add("LocationGroupId", 0);
        CollEmployeeInfo.Add("ResignationReasonId", 0);
        // A found EmployeeId (anything but "0") turns the save into an edit keyed by that id and
        // removes LoginPassword from the hashtable, so the edit receives no password entry.
        string EmployeeId = objEmployee.GetEmployeeIdByEmployeeCode(objStaff.StaffCode);
        if (EmployeeId != "0")
        {
            strWhere = " EmployeeId=" + EmployeeId.ToString() + "";
            CollEmployeeInfo.Remove("LoginPassword");
        }
        // EmployeeId is added in both cases, as "0" for a new employee.
        CollEmployeeInfo.Add("EmployeeId", EmployeeId);
        // The current device code is read before the save and passed to AddorEditEmployee as its
        // third argument.
        string strEmployeeCodeInDevice = objEmployee.GetEmployeeCodeInDeviceByEmployeeId(EmployeeId.ToString());
        string Msg = objEmployee.AddorEditEmployee(CollEmployeeInfo, strWhere, strEmployeeCodeInDevice);
        bool strValue = false;
        // Result becomes true only when the DAL message contains "Successfully"; the message
        // itself is returned as the caller sees it.
        if (Msg.Contains("Successfully"))
        {
            strValue = true;
        }

        JObject job1 = new JObject();
        job1.Add("Message",Msg);
        job1.Add("Result", strValue);
        return job1;
    }
    /// <summary>
    /// Deletes an employee by code after checking only the API key; an unknown code returns Result
    /// false with "Employee Not exists.".
    /// </summary>
    [HttpPost]
    public JObject DeleteEmployee(string APIKey, string EmployeeCode)
    {
        SettingsDAL objSettings = new SettingsDAL();
        string APIKey1 = objSettings.GetSettingsScaler("MasterSettings", "APIKey", "");
        if (APIKey1 != APIKey)
        {
            JObject job = new JObject();
            job.Add("Message", "Invalid API key.");
            job.Add("Result", false);
            return job;
        }

        var j1 = new JObject();
        EmployeeDAL objEmployee = new EmployeeDAL();
        string EmployeeId = objEmployee.GetEmployeeIdByEmployeeCode(EmployeeCode);
        if (EmployeeId == "0")
        {
            j1.Add("Message", "Employee Not exists.");
            j1.Add("Result", false);
            return j1;
        }
        // The device code is read while the employee row still exists, and removal from the
        // devices runs before the database delete.
        string EmployeeDevCode = objEmployee.GetEmployeeCodeInDeviceByEmployeeId(EmployeeId);
        objEmployee.DeleteEmployeeFromDevice(EmployeeDevCode, false, "");
        // EmployeeId is a numeric string at this point, since "0" already returned, and it is
        // converted to int for DeleteEmployee.
        string strMessage = objEmployee.DeleteEmployee(Convert.ToInt32(EmployeeId), EmployeeDevCode);
        j1.Add("Message", strMessage);
        // Result is true whenever the delete call returns; the outcome is carried only in the
        // message text.
        j1.Add("Result", true);

        return j1;
    }

    /// <summary>
    /// Builds the same Pending command row as InsertCommandInDB, with the current time as
    /// CreationDate and 1900-01-01 as ExecutionDate, and hands it to AddDeviceCommand.
    /// </summary>
    private void InsertBiometricCommand(string BiometricTitle, string BiometricCommand, string HBiometricCommand, string SerialNumber, string CmdParmStr)
    {
        Hashtable ht = new Hashtable
            {
                {"HDeviceCommand", HBiometricCommand },
                {"Title" , BiometricTitle },
                {"DeviceCommand" , BiometricCommand },
                {"SerialNumber" , SerialNumber },
                {"Status" , "Pending" },
                {"CreationDate" , DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") },
                {"ExecutionDate" , "1900-01-01" },
                {"CmdParmStr" , CmdParmStr }
            };
        DeviceDAL objDevice = new DeviceDAL();

        objDevice.AddDeviceCommand(ht, "", "");
    }

    /// <summary>
    /// Frames text as a 4-byte length, then the UTF-8 bytes, then a zero byte. The length counts
    /// the text plus that zero byte and is written in the host's byte order. Empty text returns
    /// true with an empty buffer; any exception, such as null input, returns false with an empty
    /// buffer.
    /// </summary>
    public bool CreateBSCommBufferFromString(string asCmdParamText, out byte[] abytBuffer)
    {
        abytBuffer = new byte[] { };
        try
        {
            if (asCmdParamText.Length == 0)
                return true;
            //->Calculate Text Length
            byte[] lpbytCmdParamText = System.Text.Encoding.UTF8.GetBytes(asCmdParamText);
            // Example: "AB" gives 2 text bytes, so the length value is 3 and the buffer is 7
            // bytes, 03 00 00 00 41 42 00 on a little-endian host.
            byte[] lpbytTextLength = BitConverter.GetBytes((UInt32)lpbytCmdParamText.Length + 1);    //add 1 for string end null charcter
            //->New Code to create Byte Buffer
            abytBuffer = new byte[4 + lpbytCmdParamText.Length + 1];    //Length of Text + 1 Byte for NULL
            //->Copy Text length
            lpbytTextLength.CopyTo(abytBuffer, 0);
            //->Copy Text Data
            lpbytCmdParamText.CopyTo(abytBuffer, 4);
            // The final byte is set to zero explicitly, matching the extra 1 counted in the length
            // prefix.
            abytBuffer[4 + lpbytCmdParamText.Length] = (byte)0;
            return true;
        }
        catch
        {
            // The buffer is reset so a caller never receives a partly filled array after a
            // failure.
            abytBuffer = new byte[] { };
            return false;
        }
    }

    /// <summary>
    /// Renders every byte as its decimal value followed by "$". Example: {3, 0, 65} becomes
    /// "3$0$65$".
    /// </summary>
    private string ConvertBytesToString(byte[] mbytCurEnrollData)
    {
        string strData = "";
        StringBuilder strmsg = new StringBuilder();
        foreach (byte b in mbytCurEnrollData)
        {
            strmsg.AppendLine(b + "$");
        }
        // AppendLine adds a line break after each value, and removing "\r\n" joins the entries
        // into one line.
        strData = strmsg.ToString().Replace("\r\n", "");
        return strData;
    }

    /// <summary>
    /// Adds a company with CompanyId 0; empty or null text fields become "", and visibility, metro,
    /// record status and zone get fixed values.
    /// </summary>
    [HttpPost]
    public string AddCompany(string APIKey, Company objCompany)
    {
        bool IsAPIKeyValid = ValidateApiKey(APIKey);
        if (!IsAPIKeyValid)
        {
            return "API key is not correct";
        }
        bool IsKeyBlocked = IsLicenseKeyBlocked();
        if (IsKeyBlocked)
        {
            return "Activation Key is Blocked";
        }
        CompanyDAL objCompanyDAL = new CompanyDAL();
        Hashtable htCompany = new Hashtable();
        htCompany.Add("CompanyId", 0);
        htCompany.Add("CompanyAddress", string.IsNullOrEmpty(objCompany.BranchAddress) ? "" : objCompany.BranchAddress);
        htCompany.Add("CompanyFName", string.IsNullOrEmpty(objCompany.BranchFullName) ? "" : objCompany.BranchFullName);
        htCompany.Add("CompanyeMail", string.IsNullOrEmpty(objCompany.BrancheMail) ? "" : objCompany.BrancheMail);
        htCompany.Add("CompanySName", string.IsNullOrEmpty(objCompany.BranchShortName) ? "" : objCompany.BranchShortName);
        htCompany.Add("CompanyWebsite", string.IsNullOrEmpty(objCompany.BranchWebsite) ? "" : objCompany.BranchWebsite);
        htCompany.Add("CompanyIsVisible", 1);
        htCompany.Add("IsMetro", 1);
        htCompany.Add("RecordStatus", "1");
        htCompany.Add("ZoneId", "1");

        string strMessage = objCompanyDAL.AddorEditCompany(htCompany, "");
        return strMessage;
    }
    /// <summary>
    /// Adds a department with DepartmentId 0; the names are passed as given, while an empty
    /// description or email becomes "".
    /// </summary>
    [HttpPost]
    public string AddDepartment(string APIKey, Department objDepartment)
    {
        bool IsAPIKeyValid = ValidateApiKey(APIKey);
        if (!IsAPIKeyValid)
        {
            return "API key is not correct";
        }
        bool IsKeyBlocked = IsLicenseKeyBlocked();
        if (IsKeyBlocked)
        {
            return "Activation Key is Blocked";
        }
        Hashtable htDepartment = new Hashtable();
        htDepartment.Add("DepartmentId", 0);
        htDepartment.Add("DepartmentFName", objDepartment.DepartmentFName);
        htDepartment.Add("DepartmentSName", objDepartment.DepartmentSName);
        htDepartment.Add("Description", string.IsNullOrEmpty(objDepartment.Description) ? "" : objDepartment.Description);
        htDepartment.Add("DepartmenteMail", string.IsNullOrEmpty(objDepartment.DepartmenteMail) ? "" : objDepartment.DepartmenteMail);
        DepartmentManagement objDepartmentManagmentDAL = new DepartmentManagement();
        string strMessage = objDepartmentManagmentDAL.AddorEditDepartment(htDepartment, "");
        return strMessage;
    }
    /// <summary>
    /// Adds a location through EmployeeDAL with id 0 and a final argument of 1; # characters are
    /// removed from the full address first, so that field must not be null.
    /// </summary>
    [HttpPost]
    public string AddLocation(string APIKey, Location objLocation)
    {
        bool IsAPIKeyValid = ValidateApiKey(APIKey);
        if (!IsAPIKeyValid)
        {
            return "API key is not correct";
        }
        bool IsKeyBlocked = IsLicenseKeyBlocked();
        if (IsKeyBlocked)
        {
            return "Activation Key is Blocked";
        }
        EmployeeDAL objEmp = new EmployeeDAL();
        string strMessage = objEmp.AddLocation(0, objLocation.LocationName, objLocation.LocationCode, objLocation.LocationLattitude, objLocation.LocationLongitude, objLocation.Radius, objLocation.eMail, objLocation.LocationFullAddress.Replace("#", ""), 1);
        return strMessage;
    }
    /// <summary>
    /// Adds a designation with id 0; both notice-period flags are fixed at 0.
    /// </summary>
    [HttpPost]
    public string AddDesignation(string APIKey, Designation objDesignation)
    {
        bool IsAPIKeyValid = ValidateApiKey(APIKey);
        if (!IsAPIKeyValid)
        {
            return "API key is not correct";
        }
        bool IsKeyBlocked = IsLicenseKeyBlocked();
        if (IsKeyBlocked)
        {
            return "Activation Key is Blocked";
        }
        Hashtable htDesignation = new Hashtable();
        htDesignation.Add("DesignationId", 0);
        htDesignation.Add("DesignationsName", objDesignation.DesignationsName);
        htDesignation.Add("DesignationCode", objDesignation.DesignationCode);
        htDesignation.Add("NormalNoticePeriodRequired", 0);
        htDesignation.Add("ProbationNoticePeriodRequired", 0);

        DesignationDAL objEmployee = new DesignationDAL();
        string strMessage = objEmployee.AddorEditDesignation(htDesignation, "");
        return strMessage;
    }
    /// <summary>
    /// Adds a grade with id 0; a blank code or name is stored as "".
    /// </summary>
    [HttpPost]
    public string AddGrade(string APIKey, Grade objGrade)
    {
        bool IsAPIKeyValid = ValidateApiKey(APIKey);
        if (!IsAPIKeyValid)
        {
            return "API key is not correct";
        }
        bool IsKeyBlocked = IsLicenseKeyBlocked();
        if (IsKeyBlocked)
        {
            return "Activation Key is Blocked";
        }
        Hashtable htGrade = new Hashtable();
        htGrade.Add("GradeId", 0);
        htGrade.Add("GradeCode", string.IsNullOrWhiteSpace(objGrade.GradeCode) ? "" : objGrade.GradeCode);
        htGrade.Add("GradeName", string.IsNullOrWhiteSpace(objGrade.GradeName) ? "" : objGrade.GradeName);
        GradeDAL objEmployee = new GradeDAL();
        string strMessage = objEmployee.AddorEditGrade(htGrade, "");
        return strMessage;
    }
    /// <summary>
    /// Adds a team with id 0, passing the code and name as given.
    /// </summary>
    [HttpPost]
    public string AddTeam(string APIKey, Team objTeam)
    {
        bool IsAPIKeyValid = ValidateApiKey(APIKey);
        if (!IsAPIKeyValid)
        {
            return "API key is not correct";
        }
        bool IsKeyBlocked = IsLicenseKeyBlocked();
        if (IsKeyBlocked)
        {
            return "Activation Key is Blocked";
        }
        Hashtable htTeam = new Hashtable();
        htTeam.Add("TeamId", 0);
        htTeam.Add("TeamCode", objTeam.TeamCode);
        htTeam.Add("TeamName", objTeam.TeamName);
        TeamDAL objEmployee = new TeamDAL();
        string strMessage = objEmployee.AddorEditTeam(htTeam, "");
        return strMessage;
    }
    /// <summary>
    /// Because this action returns a list, a failed key or block check throws an exception instead
    /// of returning a message string.
    /// </summary>
    [HttpGet]
    public List<BiometricAPI> GetMappedDevicesForUser(string APIKey, string EmployeeCodeInDevice)
    {
        bool IsAPIKeyValid = ValidateApiKey(APIKey);
        if (!IsAPIKeyValid)
        {
            throw new Exception("API key is not correct");
        }
        bool IsKeyBlocked = IsLicenseKeyBlocked();
        if (IsKeyBlocked)
        {
            throw new Exception("Activation Key is Blocked");
        }
        EmployeeDAL objEmployeeDAL = new EmployeeDAL();
        List<BiometricAPI> result = objEmployeeDAL.GetMappedDevicesByUser(EmployeeCodeInDevice);
        return result;
    }
    /// <summary>
    /// Clears all logs by passing "0" for both start and end; only the JSON-based branch of
    /// ClearLogsFromBiometricMachine uses those values.
    /// </summary>
    [HttpGet]
    public string ClearAllLogsFromDevice(string APIKey, string SerialNumber)
    {
        return ClearLogsFromBiometricMachine(APIKey, SerialNumber, "0", "0");
    }
    /// <summary>
    /// Sends an unlock request for one device with the action text "open" and returns the DAL's
    /// message.
    /// </summary>
    [HttpGet]
    public string UnlockDoor(string APIKey, string SerialNumber)
    {
        bool IsAPIKeyValid = ValidateApiKey(APIKey);
        if (!IsAPIKeyValid)
        {
            return "API key is not correct";
        }
        bool IsKeyBlocked = IsLicenseKeyBlocked();
        if (IsKeyBlocked)
        {
            return "Activation Key is Blocked";
        }
        DeviceManagementOperationDAL objDeviceManagementOperationDAL = new DeviceManagementOperationDAL();
        string strMsg = objDeviceManagementOperationDAL.UnlockDoor(SerialNumber, "open");
        return strMsg;
    }
    /// <summary>
    /// Queues online enrolment for one employee on the devices resolved from SerialNumber;
    /// backup_number is passed as the FID string.
    /// </summary>
    [HttpGet]
    public string TriggerUserOnlineEnrollment(string APIKey, string SerialNumber, string EmployeeCode, string EmployeeName, int backup_number)
    {
        bool IsAPIKeyValid = ValidateApiKey(APIKey);
        if (!IsAPIKeyValid)
        {
            return "API key is not correct";
        }
        bool IsKeyBlocked = IsLicenseKeyBlocked();
        if (IsKeyBlocked)
        {
            return "Activation Key is Blocked";
        }
        DeviceManagementOperationDAL objDeviceManagementOperationDAL = new DeviceManagementOperationDAL();
        DeviceUploadDeleteOperation objDeviceUploadDeleteOperation = new DeviceUploadDeleteOperation();
        DeviceDAL objDevice = new DeviceDAL();
        objDeviceUploadDeleteOperation.Devices = objDevice.GetDeviceIdsBySerialNumbers(SerialNumber);
        objDeviceUploadDeleteOperation.EmployeeCodeInDevices = EmployeeCode;
        objDeviceUploadDeleteOperation.FID = backup_number.ToString();
        objDeviceManagementOperationDAL.OnlineUserEnrollment(objDeviceUploadDeleteOperation);

        return "Command Send Successfully.";
    }
    /// <summary>
    /// Passes the caller's time bounds through as text; they reach the device only for models
    /// handled by the JSON branch.
    /// </summary>
    [HttpGet]
    public string ClearLogsFromDeviceByTime(string APIKey, string SerialNumber, string StartTime, string EndTime)
    {
        return ClearLogsFromBiometricMachine(APIKey, SerialNumber, StartTime, EndTime);
    }

    /// <summary>
    /// Queues one log-clearing command per serial number in a comma-separated list. Like
    /// GetMappedDevicesForUser, it throws on a failed key or block check.
    /// </summary>
    public string ClearLogsFromBiometricMachine(string APIKey, string SerialNumber, string StartTime, string EndTime)
    {
        bool IsAPIKeyValid = ValidateApiKey(APIKey);
        if (!IsAPIKeyValid)
        {
            throw new Exception("API key is not correct");
        }
        bool IsKeyBlocked = IsLicenseKeyBlocked();
        if (IsKeyBlocked)
        {
            throw new Exception("Activation Key is Blocked");
        }
        string strDeviceIds = SerialNumber;
        // Blank entries are skipped. Example: "S1,,S2" queues two commands, one for S1 and one for
        // S2.
        foreach (string strSerialNumber in strDeviceIds.Split(','))
        {
            if (!string.IsNullOrWhiteSpace(strSerialNumber))
            {
                DeviceDAL objDeviceDAL = new DeviceDAL();
                // Each device is looked up by serial number to get its short name for the title
                // and its model for choosing the command.
                Biometric Device = objDeviceDAL.GetDeviceDetailsbySerialNumber(strSerialNumber, "");

                string Title = "CLEAR Att LOG for Device-" + Device.BiometricSName;
                string deviceType = Device.DeviceModel;
                string strHDeviceCommand = "";
                string strDeviceCommand = "";
                string strCmdParmStr = "";
                // Smart2, Smart1 and Smart3 each get a fixed command with no parameters, so
                // StartTime and EndTime are not used for them.
                if (deviceType == "Smart2")
                {
                    strHDeviceCommand = "CLEAR_LOG_DATA";
                    strDeviceCommand = "CLEAR_LOG_DATA";

                }
                else if (deviceType == "Smart1")
                {
                    strHDeviceCommand = "3030";
                    strDeviceCommand = "3030";
                }
                else if (deviceType == "Smart3")
                {
                    strHDeviceCommand = "CLEAR LOG";
                    strDeviceCommand = "CLEAR LOG";
                }
                else
                {
                    // Every other model gets newDeleteRecords with a JSON body covering all
                    // persons and models between StartTime and EndTime, Base64-encoded from ASCII
                    // bytes, with the same literal taskNo marker used elsewhere.
                    strHDeviceCommand = "newDeleteRecords";
                    strDeviceCommand = "newDeleteRecords";
                    JObject j1 = new JObject();
                    j1.Add("taskNo", "$$DeviceCommandId$$");
                    j1.Add("interfaceName", "newDeleteRecords");
                    j1.Add("personId", "-1");
                    j1.Add("startTime", StartTime);
                    j1.Add("endTime", EndTime);
                    j1.Add("model", "-1");
                    j1.Add("result", true);

                    string json = j1.ToString(Formatting.None);
                    byte[] bytes = Encoding.ASCII.GetBytes(json);
                    strCmdParmStr = Convert.ToBase64String(bytes);
                }
                // Both command strings hold the same value in every branch, so their order among
                // InsertCommandInDB's arguments makes no difference here.
                InsertCommandInDB(Title, strHDeviceCommand, strDeviceCommand, strSerialNumber, strCmdParmStr);
            }
        }
        // The reply is fixed once the loop ends and does not report per-device results.
        return "Command Submitted Successfully.";
    }
}
