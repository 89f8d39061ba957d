/*
 * Receives HTTP requests from attendance devices, reads the routing headers (request_code, dev_id,
 * trans_id/cmd_id), and sends each request to one handler. ProcessRequest checks the device id,
 * looks up the device, records a ping and reads the body before dispatching. On receive_cmd the
 * device reports its counters and gets the first queued command, which ReceiveCmd marks Running.
 * On send_cmd_result, SetCmdResult acts on the stored command code: it saves logs, saves user
 * lists, queues GET_USER_INFO follow-ups or deletes bio data, then records Success or Failure.
 * Realtime logs, enrollments and log-command results are written as text files under
 * MainApplicationPath (DeviceLogs, EmployeeBio and photo folders), and every path shares that
 * field and the logger.
 */
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using log4net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;

public class AI_HdataCollector : System.Web.UI.Page, IHttpHandler
{
    /// <summary>
    /// Every handler logs through WriteLogFile with this logger, so request traces for all devices
    /// appear under one logger name.
    /// </summary>
    private static readonly ILog log = LogManager.GetLogger("PushDataCollectorLogger");
    /// <summary>
    /// These values are compared with the request_code header using case-sensitive string equality,
    /// so a device must send them exactly as written, including the upper-case GET_LOGIMAGE_DATA.
    /// </summary>
    private const string REQ_CODE_RECV_CMD = "receive_cmd";
    private const string REQ_CODE_SEND_CMD_RESULT = "send_cmd_result";
    private const string REQ_CODE_REALTIME_GLOG = "realtime_glog";
    private const string REQ_CODE_REALTIME_ENROLL = "realtime_enroll_data";
    private const string REQ_CODE_REALTIME_SLOG = "realtime_slog";
    private const string GET_LOGIMAGE_DATA = "GET_LOGIMAGE_DATA";
    private const string REQ_CODE_REALTIME_DOOR_STATUS = "realtime_door_status";
    /// <summary>
    /// Root folder for DeviceLogs, EmployeeBio and every photo folder. ProcessRequest assigns it
    /// again for each request before any handler builds a path from it.
    /// </summary>
    private string MainApplicationPath = System.AppDomain.CurrentDomain.BaseDirectory;
    /// <summary>
    /// Only OnRealtimeGLog sets this, from settings, just before it decides whether to store an
    /// employee's attendance photo. SaveCmdResultLogData does not read it.
    /// </summary>
    bool IsSaveAttendancePhoto = false;

    /// This method works as response to all requests grom Device. 
    /// To handle / parse all responses append logic here. 
    /// Response will be sent to client.
    /// System.Web.HttpContext
    /// The Method will trigger on each device data transfer. 
    public override void ProcessRequest(HttpContext ctx)
    {
        // dev_model never comes from the request; it is set below to a fixed string that is passed
        // to the ping update.
        string sDevId, dev_model;
        // Holds the transaction or command id for the reply. Because cmd_id is read after
        // trans_id, cmd_id wins when a device sends both headers.
        string sMessage = string.Empty;

        // Client request code indicate what request client is sending, Whether client is asking for data 
        // (Receive Query) or Client sending attendance resord. This data is set in the Request Header with Key REQ_CODE.
        string sRequestCode = ctx.Request.Headers["request_code"];

        //Writing logs for analysing each request
        WriteLogFile("sRequestCode - " + sRequestCode, ctx);

        // Stays unassigned until GetRequestStreamBytes runs, which happens only after the device
        // is found in the database.
        byte[] abytReceived;
        // Each header read has its own try, so a failure here is ignored and sMessage keeps its
        // earlier value instead of ending the request.
        try
        {
            // Retrieve TransactionId, If Device sent This information on the Header (For SEND_RESULT)
            if (ctx.Request.Headers["trans_id"] != null)
            {
                WriteLogFile("ctx.Request.Headers[trans_id] - " + ctx.Request.Headers["trans_id"], ctx);
                sMessage = ctx.Request.Headers["trans_id"];
            }

        }
        catch { }
        try
        {
            // Retrieve TransactionId, If Device sent This information on the Header (For SEND_RESULT)
            if (ctx.Request.Headers["cmd_id"] != null)
            {
                WriteLogFile("ctx.Request.Headers[cmd_id] - " + ctx.Request.Headers["cmd_id"], ctx);
                sMessage = ctx.Request.Headers["cmd_id"];
            }
        }
        catch { }
        // Any exception from validation, the lookups or a handler (apart from the send_cmd_result
        // one) ends up in the outer catch, where it is only logged and the device gets no explicit
        // reply.
        try
        {
            // Retrieve Device Id in the Request Header with Key dev_id
            sDevId = ctx.Request.Headers["dev_id"];
            WriteLogFile("sDevId - " + sDevId, ctx);

            // Fixed model string. It is logged here and passed to UpdateDeviceLastPingWithSeries
            // below.
            dev_model = "V536";
            WriteLogFile("dev_model - " + dev_model, ctx);

            // The id is checked by CommonFunction with a length argument of 18. On failure the
            // connection is closed with no response headers, before any database access.
            if (!CommonFunction.IsValidEngDigitString(sDevId, 18))
            {
                WriteLogFile("Invalid  sDevId ->" + sDevId, ctx);
                ctx.Response.Close();
                return;
            }

            SettingsDAL objSettingsDAL = new SettingsDAL();
            // Read again for every request, so all file paths built later in this request share
            // the same root.
            MainApplicationPath = AppDomain.CurrentDomain.BaseDirectory;

            // Retrieve Request body if any (CGI Protocol uses request body only for a set of requests) 
            // All data returned by device will vary it's format based on the result of the request, 
            // so we cannot depend on Encoding property of the HttpRequest

            DeviceDAL objDeviceDAL = new DeviceDAL();
            // A device counts as known only when BiometricId is positive. For an unknown device
            // nothing else happens and the response has no response_code header.
            Biometric objBiometric = objDeviceDAL.GetDeviceDetailsForHandler(sDevId);
            if (objBiometric.BiometricId > 0)
            {
                // The ping is recorded before the blacklist check, so blacklisted devices still
                // update their last-ping data.
                objDeviceDAL.UpdateDeviceLastPingWithSeries(sDevId, "Smart2", dev_model);
                // The body is read before the blacklist check and the returned length is ignored.
                // A missing, zero or short Content-Length leaves abytReceived as an empty array,
                // which handlers then parse.
                GetRequestStreamBytes(out abytReceived, ctx);
                // A blacklisted device is cut off with a closed connection. No handler runs and no
                // command is handed out.
                if (Convert.ToBoolean(objBiometric.IsBListed) == true)
                {
                    ctx.Response.Close();
                    return;
                }

                // Match each result and perform action accordingly
                if (sRequestCode == REQ_CODE_RECV_CMD)
                {
                    // Device asks to transfer a command to device
                    OnReceiveCmd(sDevId, dev_model, sMessage, abytReceived, ctx);
                }
                else if (sRequestCode == REQ_CODE_SEND_CMD_RESULT)
                {
                    // Device returns result of a command. 
                    try
                    {
                        // This handler has its own try, so a failure is logged with its stack
                        // trace, not just the message the outer catch records.
                        OnSendCmdResult(sDevId, sMessage, abytReceived, ctx);
                    }
                    catch (Exception ex)
                    {
                        WriteLogFile(ex.Message, ctx);
                        WriteLogFile(ex.StackTrace, ctx);
                    }
                }
                else if (sRequestCode == REQ_CODE_REALTIME_GLOG)
                {
                    // Realtime general log
                    OnRealtimeGLog(sDevId, abytReceived, ctx);
                }
                else if (sRequestCode == REQ_CODE_REALTIME_ENROLL)
                {
                    // Realtime biometric enroll data
                    OnRealtimeEnrollData(sDevId, abytReceived, ctx);
                }
                else if (sRequestCode == GET_LOGIMAGE_DATA)
                {
                    //Log Images
                    OnGLogImage(sDevId, abytReceived, ctx);
                }
                else if (sRequestCode == REQ_CODE_REALTIME_DOOR_STATUS)
                {
                    // Save Door Status
                    OnRealTimeDoorStatus(sDevId, abytReceived, ctx);
                }
                else
                {
                    // if request code is unknown 
                    SendResponseToClient("ERROR_INVLAID_REQUEST_CODE", sMessage, "", "", ctx);
                    // Unknown codes get an error response_code with the received id echoed back
                    // and an empty command code and body.
                    return;
                }
            }
        }
        catch (Exception ex)
        {
            // Only the message is logged here. The stack trace is not recorded for failures in
            // other handlers.
            WriteLogFile("Error occured - " + ex.Message, ctx);
            sMessage = "";
        }
    }

    /// <summary>
    /// Acknowledges an image request without reading its body: response_code OK, an octet-stream
    /// content type and Content-Length 0, then flush.
    /// </summary>
    protected void OnGLogImage(string asDevId, byte[] abytRequest, HttpContext ctx)
    {
        ctx.Response.AddHeader("response_code", "OK");
        ctx.Response.ContentType = "application/octet-stream";
        ctx.Response.AddHeader("Content-Length", Convert.ToString(0));
        ctx.Response.Flush();
    }

    /// <summary>
    /// Door status reports get the same empty OK acknowledgement. Nothing from the body is stored.
    /// </summary>
    protected void OnRealTimeDoorStatus(string asDevId, byte[] abytRequest, HttpContext ctx)
    {
        ctx.Response.AddHeader("response_code", "OK");
        ctx.Response.ContentType = "application/octet-stream";
        ctx.Response.AddHeader("Content-Length", Convert.ToString(0));
        ctx.Response.Flush();
        return;
    }

    /// Customers response of a command execution. 
    /// Serial Number / Device Id
    /// Device Command Id / Transaction Id
    /// Result of SEND_CMD
    /// Return code
    protected void OnSendCmdResult(string asDevId, string asTransId, byte[] abytRequest, HttpContext ctx)
    {
        // The command result bytes are passed on unchanged to SetCmdResult.
        byte[] abytResult = abytRequest;
        string sResponseCode;
        // Retrieve Device Id in the Request Header with Key dev_id
        string sMessage = asTransId;
        try
        {

            //get return code if specified
            string sRetCode = ctx.Request.Headers["cmd_return_code"].ToString();


            //Write to Response
            SetCmdResult(sMessage, asDevId, sRetCode, abytResult, out sResponseCode, ctx);
            // The reply echoes the transaction id with no command code and no body.
            SendResponseToClient(sResponseCode, asTransId, "", "", ctx);

        }
        catch (Exception exMain)
        {
            WriteLogFile("OnSendCmdResult ERROR - " + exMain.Message, ctx);
            ctx.Response.Close();
            return;
        }
    }
    /// <summary>
    /// Finds the stored code of the finished command by its id, runs the matching follow-up step,
    /// then writes the final status. A failed log or user-list save returns early with an error
    /// code, which skips the status update, so that command keeps the Running status that
    /// ReceiveCmd gave it.
    /// </summary>
    public void SetCmdResult(string asTransId, string asDevId, string asReturnCode, byte[] abytCmdResult, out string asResponseCode, HttpContext ctx)
    {
        try
        {
            DeviceDAL objDeviceDAL = new DeviceDAL();
            //Get Command Information from disk
            string strCommandCode = objDeviceDAL.GetHDeviceCommand(asTransId);

            WriteLogFile("OnSendCmdResult asDevId-" + asDevId + " and asTransId-" + asTransId + " and abytCmdResult length - " + abytCmdResult.Length + " and CommandCode-" + strCommandCode, ctx);

            if (strCommandCode.Equals("GET_LOG_DATA"))
            {
                if (!SaveCmdResultLogData(asTransId, asDevId, abytCmdResult, ctx))
                {
                    asResponseCode = "ERROR_DB_SAVE_LOG";
                    return;
                }
            }
            else if (strCommandCode == "GET_DEVICE_SETTING")
            {
                string Result = System.Text.Encoding.UTF8.GetString(abytCmdResult);
            }
            // Written as a separate if, not else-if, but the codes tested are distinct, so at most
            // one of these branches runs for a command.
            if (strCommandCode.Equals("GET_USER_ID_LIST") || strCommandCode.Equals("ViewUsersInDevice"))
            {
                if (!SaveUserIdList(asTransId, asDevId, abytCmdResult, strCommandCode, ctx))
                {
                    asResponseCode = "ERROR_DB_SAVE_USER_ID_LIST";
                    return;
                }
            }
            // A GET_USER_INFO result holds a users array. Each user object is serialised back to
            // UTF-8 bytes and handed to AddStaffBioData, the same path a realtime enrollment
            // takes, so each user produces one file under EmployeeBio.
            if (strCommandCode.Equals("GET_USER_INFO"))
            {
                string jsonstr = System.Text.Encoding.UTF8.GetString(abytCmdResult);
                WriteLogFile("sRequest length - " + jsonstr.Length, ctx);
                var objJsonRes = JObject.Parse(jsonstr);
                // usersCount and packageId are required keys. If either is missing this line
                // throws, and the result becomes ERROR_DB_ACCESS with no status update.
                int usersCount = Convert.ToInt32(objJsonRes["usersCount"].ToString());

                int pkgId = Convert.ToInt32(objJsonRes["packageId"].ToString());
                if (usersCount > 0)
                {
                    JArray usersList = JArray.Parse(objJsonRes["users"].ToString());
                    foreach (var objUserInfo in usersList.Children<JObject>())
                    {
                        byte[] singleObject = System.Text.Encoding.UTF8.GetBytes(objUserInfo.ToString());
                        AddStaffBioData(asDevId, singleObject, ctx);
                    }
                }

                asResponseCode = "OK";
            }
            else if (strCommandCode.Equals("SET_USER_INFO"))
            {
                // The queued command's title carries the affected user ids after a fixed prefix.
                // For example, "Upload User 1001" becomes "1001" after the replacements and Trim,
                // and "Set User Pass Time 5,7" becomes "5,7". A fresh GET_USER_INFO is then queued
                // for those ids so their bio data is read back.
                string strTitle = objDeviceDAL.GetHysoonDeviceCommandTitleByDeviceCommandId(asTransId);
                string strTitleWithoutBio = strTitle.Replace("Set User Pass Time", "").Replace("Upload User ", "")
                    .Replace("Set User Expiration", "").Replace("Upload Manager ", "");
                AddBiometricCommandToGetUserInfo(strTitleWithoutBio.Trim(), asDevId);

            }
            else if (strCommandCode.Equals("DELETE_USER"))
            {
                // For example, "Delete User 42" becomes "42", and bio details for that id on this
                // device are deleted. This result is not trimmed, unlike the SET_USER_INFO case.
                string strTitle = objDeviceDAL.GetHysoonDeviceCommandTitleByDeviceCommandId(asTransId);
                string strTitleWithoutBio = strTitle.Replace("Delete User ", "");
                objDeviceDAL.DeleteEmployeeBioDetails(strTitleWithoutBio, asDevId);
            }

            string sDeviceCommandStatus = "Success";

            // The comparison ignores case, so "OK", "ok" and "Ok" all count as Success. Any other
            // return code, including an empty one, records Failure.
            if (asReturnCode.ToLower().Equals("ok"))
            {
                sDeviceCommandStatus = "Success";
            }
            else
            {
                sDeviceCommandStatus = "Failure";
            }

            // The status is stored for every command type that reaches this point, together with
            // the raw return code from the device.
            objDeviceDAL.UpdateDeviceCommandStatus(asTransId, sDeviceCommandStatus, "", asReturnCode);
            asResponseCode = "OK";

        }
        catch (Exception exMain)
        {
            WriteLogFile("Error - Save Cmd Result -" + exMain.Message + Environment.NewLine + exMain.StackTrace, ctx);
            // Any exception is turned into ERROR_DB_ACCESS for the device. Only the log keeps the
            // detail.
            asResponseCode = "ERROR_DB_ACCESS";
        }
    }
    /// <summary>
    /// Parses a user-id list result into a nine-column table. For GET_USER_ID_LIST it also queues
    /// one GET_USER_INFO for all listed ids. Returns false only when parsing or a database call
    /// throws. A usersCount of 0 skips all work and still returns true.
    /// </summary>
    public bool SaveUserIdList(string asTransId, string asDevId, byte[] abytCmdResult, string CommandCode, HttpContext ctx)
    {
        // Convert Byte Data to ASCII and Prepare SQL to Save Data
        string Result = System.Text.Encoding.UTF8.GetString(abytCmdResult);
        DeviceDAL objDeviceDAL;
        Biometric objBiometric;
        DataTable dtbl;
        int UsersCount;

        try
        {
            objDeviceDAL = new DeviceDAL();
            // The device row is fetched once here and passed to InsertLiveUsersInfo, which reads
            // its id and serial number.
            objBiometric = objDeviceDAL.GetDeviceDetailsbySerialNumber(asDevId, "");
            dtbl = new DataTable();
            dtbl.Columns.Add("idd", typeof(string));
            dtbl.Columns.Add("name", typeof(string));
            dtbl.Columns.Add("passd", typeof(string));
            dtbl.Columns.Add("deptid", typeof(string));
            dtbl.Columns.Add("group_id", typeof(string));
            dtbl.Columns.Add("cardid", typeof(string));
            dtbl.Columns.Add("is_admin", typeof(string));
            dtbl.Columns.Add("fingersign", typeof(string));
            dtbl.Columns.Add("IsFace", typeof(string));

            var objJsonRes = JObject.Parse(Result);
            UsersCount = Convert.ToInt32(objJsonRes["usersCount"].ToString());
            int pkgId = Convert.ToInt32(objJsonRes["packageId"].ToString());
            if (UsersCount > 0)
            {
                // The list lives under usersId, unlike GET_USER_INFO results, which use a users
                // key.
                JArray usersList = JArray.Parse(objJsonRes["usersId"].ToString());
                string strStaffBiometricCode = "";


                // Only userId and name come from the device. The other columns get fixed
                // placeholders.
                foreach (JObject objUserId in usersList.Children<JObject>())
                {

                    string userId = objUserId["userId"].ToString();
                    var name = objUserId["name"] == null ? "" : objUserId["name"].ToString();
                    string staff_pass_confirm = "";
                    string staff_group_code = "0";
                    string staff_param2 = "0";
                    string staff_param3 = "";
                    string finger = "0";
                    string face = "";
                    string palm = "";

                    // Builds a comma-joined id list. For ids 1, 2 and 3 this gives "1,2,3,", and
                    // the trailing comma is removed below before the list is split again.
                    strStaffBiometricCode = strStaffBiometricCode + userId + ",";
                    // Values fill the table's columns by position: passd gets "", deptid "0",
                    // group_id "0", cardid "", is_admin "0", fingersign "" and IsFace "". Because
                    // is_admin is always "0", InsertLiveUsersInfo labels every one of these users
                    // USER.
                    dtbl.Rows.Add(userId, name, staff_pass_confirm, staff_group_code, staff_param2, staff_param3
                        , finger, face, palm

                        );
                }
                // ViewUsersInDevice only takes a snapshot of the device's users. The
                // GET_USER_ID_LIST flow also asks the device for each user's full data.
                if (!CommandCode.Equals("ViewUsersInDevice"))
                {
                    if (strStaffBiometricCode.EndsWith(","))
                    {
                        strStaffBiometricCode = strStaffBiometricCode.Remove(strStaffBiometricCode.LastIndexOf(","));
                    }
                    AddBiometricCommandToGetUserInfo(strStaffBiometricCode, asDevId);
                }
                // Called for both command codes, but InsertLiveUsersInfo reads the stored code
                // again and only inserts rows for ViewUsersInDevice.
                InsertLiveUsersInfo(objBiometric, dtbl, asTransId, ctx);

                dtbl.Dispose();
            }
        }
        catch (Exception objException)
        {
            WriteLogFile("SaveUserIdList ERROR - " + objException.Message, ctx);
            // A false return makes SetCmdResult reply ERROR_DB_SAVE_USER_ID_LIST and leave the
            // command status unchanged.
            return false;
        }

        return true;
    }

    /// <summary>
    /// Copies the device's user list into an eleven-column table that adds DeviceId and
    /// SerialNumber to every row, then bulk-inserts it into LiveUsersInDevice. It does nothing
    /// unless the stored command code for DeviceCommandId is ViewUsersInDevice.
    /// </summary>
    private void InsertLiveUsersInfo(Biometric objBiometric, DataTable objDataTableSource, string DeviceCommandId, HttpContext ctx)
    {
        DeviceDAL objDeviceDAL = new DeviceDAL();
        string sCommandCode = objDeviceDAL.GetHDeviceCommand(DeviceCommandId);

        if (sCommandCode.Equals("ViewUsersInDevice"))
        {
            WriteLogFile("{" + DateTime.Now + "}InsertLiveUsersInfo Begin executing AddUsersInfo serial Number" + objBiometric.BiometricSerialNumber, ctx);


            // These are placeholders only. Each one is overwritten from the source row inside the
            // loop before it is used.
            string staff_fingers = string.Empty;
            string staff_name = string.Empty;
            string staff_pass = string.Empty;
            string staff_group_name = string.Empty;
            string staff_id = string.Empty;
            string staff_param = "64";
            string work_code = string.Empty;
            string staff_biometric_code = string.Empty;
            string IsFace = "No";


            DataTable dtbl = new DataTable();
            dtbl.Columns.Add("idd", typeof(string));
            dtbl.Columns.Add("name", typeof(string));
            dtbl.Columns.Add("passd", typeof(string));
            dtbl.Columns.Add("deptid", typeof(string));
            dtbl.Columns.Add("group_id", typeof(string));
            dtbl.Columns.Add("cardid", typeof(string));
            dtbl.Columns.Add("is_admin", typeof(string));
            dtbl.Columns.Add("fingersign", typeof(string));
            dtbl.Columns.Add("IsFace", typeof(string));
            dtbl.Columns.Add("DeviceId", typeof(int));
            dtbl.Columns.Add("SerialNumber", typeof(string));

            // The source and destination column names are identical, so the bulk insert maps each
            // table column to the column with the same name.
            Hashtable htColumnMapping = new Hashtable();
            htColumnMapping.Add("idd", "idd");
            htColumnMapping.Add("name", "name");
            htColumnMapping.Add("passd", "passd");
            htColumnMapping.Add("deptid", "deptid");
            htColumnMapping.Add("group_id", "group_id");
            htColumnMapping.Add("cardid", "cardid");
            htColumnMapping.Add("is_admin", "is_admin");
            htColumnMapping.Add("fingersign", "fingersign");
            htColumnMapping.Add("IsFace", "IsFace");
            htColumnMapping.Add("DeviceId", "DeviceId");
            htColumnMapping.Add("SerialNumber", "SerialNumber");


            foreach (DataRow dr in objDataTableSource.Rows)
            {
                staff_biometric_code = dr["idd"].ToString();
                staff_name = dr["name"].ToString();
                staff_pass = dr["passd"].ToString();
                staff_id = dr["deptid"].ToString();
                staff_group_name = dr["group_id"].ToString();
                work_code = dr["cardid"].ToString();
                staff_param = dr["is_admin"].ToString();
                staff_fingers = dr["fingersign"].ToString();
                IsFace = dr["IsFace"].ToString();
                // is_admin "0" becomes USER and any other value becomes MANAGER, so the stored
                // role is text rather than the device's flag.
                if (staff_param.Equals("0"))
                {
                    staff_param = "USER";
                }
                else
                {
                    staff_param = "MANAGER";
                }
                dtbl.Rows.Add(staff_biometric_code, staff_name, staff_pass, staff_id, staff_group_name, work_code
                        , staff_param, staff_fingers, IsFace, objBiometric.BiometricId, objBiometric.BiometricSerialNumber);
            }

            // The device id is passed as a string next to the table, which already carries it in
            // every row.
            objDeviceDAL.AddLiveDeviceUsersBulkInsert(dtbl, "LiveUsersInDevice", htColumnMapping, objBiometric.BiometricId.ToString());

            dtbl.Dispose();
        }
    }
    /// <summary>
    /// Queues one pending GET_USER_INFO command for a comma-separated list of device user ids.
    /// Blank input queues nothing. For example, "1,2" becomes {"usersId":["1","2"]}. Its UTF-8
    /// bytes are stored through CommonFunction.ConvertBytesToString in CmdParmStr, and ReceiveCmd
    /// reverses that with ConvertStringToBytes when it hands the command to the device.
    /// </summary>
    private void AddBiometricCommandToGetUserInfo(string StaffBiometricCodes, string SerialNumber)
    {
        if (!string.IsNullOrWhiteSpace(StaffBiometricCodes))
        {
            DeviceDAL objDeviceDAL = new DeviceDAL();
            string[] usersIdArray = StaffBiometricCodes.Split(',');
            var objJsonData = new JObject();
            objJsonData.Add("usersId", JToken.FromObject(usersIdArray));
            string jsonstr;
            // Formatting.None gives compact JSON with no whitespace, which is the form stored and
            // later sent to the device.
            jsonstr = objJsonData.ToString(Newtonsoft.Json.Formatting.None);

            byte[] byteData = System.Text.Encoding.UTF8.GetBytes(jsonstr);
            string CmdParam = CommonFunction.ConvertBytesToString(byteData);
            Hashtable htCommandColumns = new Hashtable();
            htCommandColumns.Add("Title", "Get User Info ");
            htCommandColumns.Add("DeviceCommand", "GET_USER_INFO");
            htCommandColumns.Add("HDeviceCommand", "GET_USER_INFO");
            htCommandColumns.Add("SerialNumber", SerialNumber);
            // The row is created as Pending, with the server's local time as its creation time and
            // a fixed placeholder as its execution date.
            htCommandColumns.Add("Status", "Pending");
            htCommandColumns.Add("CreationDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            htCommandColumns.Add("ExecutionDate", "1900-01-01");
            htCommandColumns.Add("CmdParmStr", CmdParam);

            // The command is stored only. The device picks it up on its next receive_cmd request
            // through ReceiveCmd.
            objDeviceDAL.AddDeviceCommand(htCommandColumns, string.Empty, "");


        }
    }

    /// Save Cmd Result Log Data
    /// asDevId
    /// asTransId
    /// abytCmdResult
    /// System.Web.HttpContext
    /// bool
    public bool SaveCmdResultLogData(string asTransId, string asDevId, byte[] abytCmdResult, HttpContext ctx)
    {
        // Convert Byte Data to ASCII and Prepare SQL to Save Data
        string jsonstr = System.Text.Encoding.UTF8.GetString(abytCmdResult);


        // Turns a GET_LOG_DATA result into one CSV text file under DeviceLogs, saving any log
        // photos along the way. It returns false on any parse, database or file failure, and
        // SetCmdResult then replies ERROR_DB_SAVE_LOG.
        WriteLogFile("SaveCmdResultLogData asDevId-" + asDevId + " and asTransId-" + asTransId + " and abytCmdResult length - " + abytCmdResult.Length, ctx);

        DeviceDAL objDeviceDAL;
        Biometric objBiometric;
        SettingsDAL objSettingsDAL;

        try
        {
            objDeviceDAL = new DeviceDAL();
            objBiometric = objDeviceDAL.GetDeviceDetailsbySerialNumber(asDevId, "");

            objSettingsDAL = new SettingsDAL();
            var ParalleDatabaseSettings = objSettingsDAL.GetParallelDatabaseExportDetails();

            WriteLogFile("sRequest - " + jsonstr, ctx);
            // Convert and append parameters for each row

            var objJsonRes = JObject.Parse(jsonstr);
            // The three counters are only logged. The loop below works from the logs array alone,
            // whatever these counts say.
            int allLogCount = Convert.ToInt32(objJsonRes["allLogCount"].ToString());
            int logCount = Convert.ToInt32(objJsonRes["logCount"].ToString());
            int pkgId = Convert.ToInt32(objJsonRes["packageId"].ToString());
            WriteLogFile("allLogCount - " + allLogCount, ctx);
            WriteLogFile("logCount - " + logCount, ctx);
            WriteLogFile("packageId - " + pkgId, ctx);
            // Declared outside the loop, so after the loop it holds the time of the last processed
            // entry. That time names the output file, even if the entry produced no CSV line.
            string sLogDateTime = "";
            StringBuilder sFileContent = new StringBuilder();

            JArray logsList = JArray.Parse(objJsonRes["logs"].ToString());
            foreach (JObject objLogEntry in logsList.Children<JObject>())
            {
                string sMemberId;
                string sAttType;
                string sMaskState;
                string writeCardAAppFlag;

                // A missing userId becomes "", and that entry is then left out of the CSV.
                sMemberId = objLogEntry["userId"] == null ? "" : objLogEntry["userId"].ToString();
                if (objLogEntry["ioMode"] != null)
                {
                    var ioMode = objLogEntry["ioMode"].ToString();
                }
                // time is required. A missing key throws, which fails the whole batch with no file
                // written.
                sLogDateTime = CommonFunction.ConvertFKTimeToNormalTimeString(objLogEntry["time"].ToString());
                var sUserDirection = objLogEntry["inOut"] == null ? "" : objLogEntry["inOut"].ToString();
                var sDoorStatus = objLogEntry["doorMode"] == null ? "" : objLogEntry["doorMode"].ToString();
                // A missing verifyMode defaults to "FP", which the mapping below turns into
                // "1001".
                string sVerifiedby = objLogEntry["verifyMode"] == null ? "FP" : objLogEntry["verifyMode"].ToString();

                var logWorkCode = objLogEntry["workCode"] == null ? "0" : objLogEntry["workCode"].ToString();
                // A photo failure is swallowed by its own catch, so the entry is still considered
                // for the CSV.
                if (objLogEntry["logPhoto"] != null)
                {
                    try
                    {
                        var strAttendancePhoto = objLogEntry["logPhoto"].ToString();
                        if (!string.IsNullOrWhiteSpace(strAttendancePhoto))
                        {
                            // Member id "0" goes to the blacklisted-photo folder and is named by
                            // log time and device id. Any other member's photo is named by log
                            // time and member id.
                            if (sMemberId == "0")
                            {
                                var folder1 = MainApplicationPath + "//BlackListedEmployeeAttendancePhoto//";
                                if (!Directory.Exists(folder1))
                                {
                                    Directory.CreateDirectory(folder1);
                                }
                                string sSaveToBlackListedEmployeeAttendancePhotoFilePath = folder1 + Convert.ToDateTime(sLogDateTime).ToString("yyyyMMddHHmmss") + "-" + asDevId + ".jpg";
                                File.WriteAllBytes(sSaveToBlackListedEmployeeAttendancePhotoFilePath, Convert.FromBase64String(strAttendancePhoto));
                            }
                            else
                            {
                                var folder = MainApplicationPath + "//EmployeeAttendancePhoto//";
                                if (!Directory.Exists(folder))
                                {
                                    Directory.CreateDirectory(folder);
                                }
                                var sSaveToAttendancePhotoFilePath = folder + Convert.ToDateTime(sLogDateTime).ToString("yyyyMMddHHmmss") + "-" + sMemberId + ".jpg";
                                // The photo is written only if the resolved path stays inside the
                                // folder, so a member id that walks out of it is skipped.
                                if (IsPathInFolder(folder, sSaveToAttendancePhotoFilePath))
                                {
                                    File.WriteAllBytes(sSaveToAttendancePhotoFilePath, Convert.FromBase64String(strAttendancePhoto));
                                }
                            }



                        }
                    }
                    catch (Exception Ex)
                    {


                    }
                }
                // Each method is accepted either as its name or as its numeric form, and both map
                // to the same code. Unrecognised values pass through unchanged into the CSV.
                if (sVerifiedby.Equals("FP") || sVerifiedby.Equals("268435456"))
                {
                    sVerifiedby = "1001";
                }
                else if (sVerifiedby.Equals("Card") || sVerifiedby.Equals("805306368"))
                {
                    sVerifiedby = "1003";
                }
                else if (sVerifiedby.Equals("Face") || sVerifiedby.Equals("1073741824"))
                {
                    sVerifiedby = "1004";
                }
                else if (sVerifiedby.Equals("Password") || sVerifiedby.Equals("536870912"))
                {
                    sVerifiedby = "1002";
                }
                // The mask and wm values are fixed strings here and end up in the last two CSV
                // columns.
                sAttType = "";
                writeCardAAppFlag = "";
                sMaskState = "0";
                string iWmState = "3";
                // inOut "IN" gives "in", any other non-blank value gives "out", and a blank value
                // leaves the type empty.
                if (!string.IsNullOrWhiteSpace(sUserDirection))
                {
                    if (sUserDirection.Equals("IN"))
                    {
                        sAttType = "in";
                    }
                    else
                    {
                        sAttType = "out";
                    }
                }
                writeCardAAppFlag = sAttType;
                // The configured direction of the device overrides the logged one. "In Device"
                // always gives "in", "Out Device" always gives "out", the system-direction setting
                // keeps the logged type, and the alternate setting gives a single space.
                if (objBiometric.BiometricDirection == "In Device")
                {
                    writeCardAAppFlag = "in";
                }
                else if (objBiometric.BiometricDirection == "Out Device")
                {
                    writeCardAAppFlag = "out";
                }
                else if (objBiometric.BiometricDirection == "System Direction(In\\Out Device)")
                {
                    writeCardAAppFlag = sAttType;
                }
                else if (objBiometric.BiometricDirection.Equals("Alternate In\\Out Device"))
                {
                    writeCardAAppFlag = " ";
                }
                // An empty flag is replaced by a single space, so the flag column is never empty
                // in the CSV.
                if (writeCardAAppFlag == "")
                {
                    writeCardAAppFlag = " ";
                }

                // if member id is not 0
                if (!string.IsNullOrWhiteSpace(sMemberId) && !sMemberId.Equals("0"))
                {
                    if (!string.IsNullOrWhiteSpace(sDoorStatus))
                    {
                        // Fifteen columns: device id, server time, member, log time, type, flag,
                        // work code, "0", verify code, "0", "0", two empty columns, mask and wm.
                        sFileContent.AppendLine(objBiometric.BiometricId + "," + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "," + sMemberId + "," + sLogDateTime + "," +
                         sAttType + "," + writeCardAAppFlag + "," + logWorkCode + ",0," + sVerifiedby + ",0,0,,,"
                                                                + sMaskState + "," + iWmState);
                    }
                }
            }
            // An empty logs array leaves the time blank, so no file is written and the method
            // still returns true.
            if (!string.IsNullOrWhiteSpace(sLogDateTime))
            {
                var strLogType = "9999";
                // The name has the form <BiometricId>_9999_<last log time as yyyy-MM-dd
                // HH-mm-ss>_<server time to ten-millionths of a second>, with no extension. The
                // fine timestamp keeps names from repeated batches apart.
                var fileName = objBiometric.BiometricId + "_" + strLogType + "_" + Convert.ToDateTime(sLogDateTime).ToString("yyyy-MM-dd HH-mm-ss") + "_" + DateTime.Now.ToString("yyyyMMddHHmmssfffffff");
                if (!Directory.Exists(MainApplicationPath + "//DeviceLogs"))
                {
                    Directory.CreateDirectory(MainApplicationPath + "//DeviceLogs");
                }
                //Write to same disk
                System.IO.File.WriteAllText(MainApplicationPath + "//DeviceLogs//" + fileName, sFileContent.ToString());
            }
        }
        catch (Exception objException)
        {
            WriteLogFile("SaveCmdResultLogData ERROR - " + objException.Message, ctx);
            return false;
        }
        return true;
    }

    /// <summary>
    /// Stores a realtime enrollment through AddStaffBioData, then sends an empty OK
    /// acknowledgement. If parsing or writing throws, the connection is closed without the OK
    /// headers.
    /// </summary>
    protected void OnRealtimeEnrollData(string asDevId, byte[] abytRequest, HttpContext ctx)
    {
        try
        {

            AddStaffBioData(asDevId, abytRequest, ctx);
            ctx.Response.AddHeader("response_code", "OK");
            ctx.Response.ContentType = "application/octet-stream";
            ctx.Response.AddHeader("Content-Length", Convert.ToString(0));
            ctx.Response.Flush();
        }
        catch (Exception exMain)
        {
            WriteLogFile("OnRealtimeEnrollData ERROR - " + exMain.Message, ctx);
            ctx.Response.Close();
            return;
        }
    }

    /// <summary>
    /// Turns one user's enrollment JSON into a tab-separated USER line plus one template line per
    /// fingerprint, palm, face and photo, and writes them to a new file under EmployeeBio. It has
    /// no catch of its own, so failures reach the caller. An empty body closes the response and
    /// writes nothing.
    /// </summary>
    private void AddStaffBioData(string asDevId, byte[] abytRequest, HttpContext ctx)
    {
        string sRequest;
        byte[] abytCmdParameter = abytRequest;
        // Convert Byte Data to ASCII and Prepare SQL to Save Data
        sRequest = Encoding.UTF8.GetString(abytCmdParameter);
        WriteLogFile("sRequest length - " + sRequest.Length, ctx);
        if (sRequest.Length == 0)
        {
            ctx.Response.Close();
            return;
        }
        var objJsonRes = JObject.Parse(sRequest);
        // userId, name and privilege are required keys. If any is missing, ToString throws.
        var userId = objJsonRes["userId"].ToString().Trim();
        var name = objJsonRes["name"].ToString().Trim();
        var privilege = objJsonRes["privilege"].ToString().Trim();
        var FpData = objJsonRes["fps"] == null ? "" : objJsonRes["fps"].ToString();
        var FaceData = objJsonRes["face"] == null ? "" : objJsonRes["face"].ToString();
        var PalmData = objJsonRes["palm"] == null ? "" : objJsonRes["palm"].ToString();
        var PhotoData = objJsonRes["photo"] == null ? "" : objJsonRes["photo"].ToString();
        // "USER" or "0" is stored as "0". Every other privilege value, including an empty one,
        // becomes "1".
        if (privilege.Equals("USER") || privilege.Equals("0"))
        {
            privilege = "0";
        }
        else
        {
            privilege = "1";
        }
        // A missing date becomes 1900-01-01, and so does any value containing "1900" or
        // "00000000".
        string strStartValidStr = objJsonRes["vaildStart"] == null ? "1900-01-01" : objJsonRes["vaildStart"].ToString().Trim();
        string strEndValidStr = objJsonRes["vaildEnd"] == null ? "1900-01-01" : objJsonRes["vaildEnd"].ToString().Trim();
        // An empty start string skips all normalisation, so both dates are then passed on exactly
        // as received.
        if (!string.IsNullOrEmpty(strStartValidStr))
        {
            if (strStartValidStr.Contains("1900"))
            {
                strStartValidStr = "1900-01-01";
            }
            if (strStartValidStr.Contains("00000000"))
            {
                strStartValidStr = "1900-01-01";
            }
            if (strEndValidStr.Contains("1900"))
            {
                strEndValidStr = "1900-01-01";
            }
            if (strEndValidStr.Contains("00000000"))
            {
                strEndValidStr = "1900-01-01";
            }
            // An eight-digit yyyyMMdd value is rewritten as yyyy-MM-dd. The end date is
            // reformatted only when the start date also had no dash. A value shorter than eight
            // characters throws here, outside the try below, so the exception reaches the caller.
            if (!strStartValidStr.Contains("-"))
            {
                strStartValidStr = strStartValidStr.Substring(0, 4) + "-" + strStartValidStr.Substring(4, 2) + "-" + strStartValidStr.Substring(6, 2);
                if (!strEndValidStr.Contains("-"))
                {
                    strEndValidStr = strEndValidStr.Substring(0, 4) + "-" + strEndValidStr.Substring(4, 2) + "-" + strEndValidStr.Substring(6, 2);
                }
            }
            // Both dates are parsed and written back as yyyy-MM-dd. If either fails to parse, both
            // fall back to 1900-01-01.
            try
            {
                DateTime MyDateTime = Convert.ToDateTime(strStartValidStr);
                strStartValidStr = MyDateTime.ToString("yyyy-MM-dd");
                DateTime MyDateTime2 = Convert.ToDateTime(strEndValidStr);
                strEndValidStr = MyDateTime2.ToString("yyyy-MM-dd");
            }
            catch
            {
                strStartValidStr = "1900-01-01";
                strEndValidStr = "1900-01-01";
            }
        }
        string sPassword = objJsonRes["pwd"] == null ? "" : objJsonRes["pwd"].ToString().Trim();
        string sCardNumber = objJsonRes["card"] == null ? "" : objJsonRes["card"].ToString().Trim();

        if (!string.IsNullOrWhiteSpace(PhotoData))
        {
            EmployeeDAL objEmployeeDAL = new EmployeeDAL();
            // The photo file takes the employee code linked to this device user id when one
            // exists, and otherwise the raw user id.
            string empDetails = objEmployeeDAL.GetEmployeeCodeByEmployeeCodeInDevice(userId);
            string photoFolder = MainApplicationPath + "\\Employee Photos\\";
            string filePath = photoFolder + userId + ".jpg";
            if (!string.IsNullOrWhiteSpace(empDetails))
            {
                filePath = photoFolder + empDetails + ".jpg";
            }
            // The photo is written only if the resolved path stays in the photo folder. Any
            // existing file is deleted first, so the new photo replaces the old one.
            if (IsPathInFolder(photoFolder, filePath))
            {
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                }
                File.WriteAllBytes(filePath, Convert.FromBase64String(PhotoData));
            }
            SettingsDAL objSettingsDAL = new SettingsDAL();
            // A second copy goes to the payroll web folder only when the setting is non-blank and
            // that directory exists. It uses the same file name and the same containment check.
            var PayrollWebPhysicalDirectory = objSettingsDAL.GetSettingsScalerStr("MasterSettings", "PayrollWebPhysicalDirectory", "");
            if (!string.IsNullOrWhiteSpace(PayrollWebPhysicalDirectory))
            {
                if (Directory.Exists(PayrollWebPhysicalDirectory))
                {
                    var secondFolder = PayrollWebPhysicalDirectory + "\\" + "Employee Photos\\";
                    var secondFilePath = secondFolder + userId + ".jpg";
                    if (!string.IsNullOrWhiteSpace(empDetails))
                    {
                        secondFilePath = secondFolder + empDetails + ".jpg";
                    }
                    if (IsPathInFolder(secondFolder, secondFilePath))
                    {
                        if (File.Exists(secondFilePath))
                        {
                            File.Delete(secondFilePath);
                        }
                        File.WriteAllBytes(secondFilePath, Convert.FromBase64String(PhotoData));
                    }
                }
            }
        }

        DeviceDAL objDeviceDAL = new DeviceDAL();
        bool IsUserExits = objDeviceDAL.IsUserExists(userId);
        // The RealTime flag on every line is "0" for a user id that already exists and "1" for a
        // new one.
        string BioSchDeleleFlag = IsUserExits ? "0" : "1";
        Biometric objBiometric = objDeviceDAL.GetDeviceDetailsbySerialNumber(asDevId, "");
        // With no device row there is no BiometricId for the file name, so the bio data is not
        // written. Any photo files saved above are kept.
        if (objBiometric == null)
        {
            return;
        }

        StringBuilder sbl = new StringBuilder();
        const string fileTypeUser = "9999";
        string fileName = "";
        // The placeholders are filled by plain string replacement. Group is fixed at "1" and TZ at
        // the fixed string shown, while the fields are separated by tabs.
        string purpose = "USER PIN=$$UserPin$$\tName=$$UserName$$\tPasswd=$$Passwd$$\tCard=$$Card$$\tGrp=$$Grp$$\tTZ=$$TZ$$\tPri=$$Pri$$\tValidFromDate=$$ValidFromDate$$\tValidToDate=$$ValidToDate$$\tUserTZs=$$UserTZs$$\tRealTime=$$RealTime$$";
        purpose = purpose.Replace("$$UserPin$$", userId)
            .Replace("$$UserName$$", name).Replace("$$Passwd$$", sPassword)
            .Replace("$$Card$$", sCardNumber).
            Replace("$$Grp$$", "1").
            Replace("$$TZ$$", "0001000100000000").
            Replace("$$Pri$$", privilege);
        purpose = purpose.Replace("$$ValidFromDate$$", strStartValidStr).
       Replace("$$ValidToDate$$", strEndValidStr).
       Replace("$$RealTime$$", BioSchDeleleFlag);
        sbl.AppendLine(purpose);
        // One template serves all biometric kinds, with fixed Size and Valid fields. Only the FID
        // tells them apart: fingerprints start at 0, palms start at 13, face uses 12 and photo
        // uses 15. For example, two fingerprints give FID 0 and 1, and two palms give 13 and 14.
        const string Finger = "FP PIN=$$FPPIN$$\tFID=$$FID$$\tSize=1280\tValid=1\tTMP=$$TMP$$\tRealTime=$$RealTime$$";
        if (!string.IsNullOrWhiteSpace(FpData))
        {
            // fps must be a JSON array of strings. Each string becomes one FP line in array order.
            var strTMP = JsonConvert.DeserializeObject<string[]>(FpData);
            int idxIncrement = 0;
            foreach (string tmp in strTMP)
            {
                sbl.AppendLine(Finger.Replace("$$FPPIN$$", userId).
                       Replace("$$FID$$", idxIncrement.ToString()).
                       Replace("$$TMP$$", tmp)
                       .Replace("$$RealTime$$", BioSchDeleleFlag)
                       );
                idxIncrement++;
            }

        }
        if (!string.IsNullOrWhiteSpace(PalmData))
        {
            var strTMP = JsonConvert.DeserializeObject<string[]>(PalmData);
            int idxIncrement = 13;
            foreach (string tmp in strTMP)
            {
                sbl.AppendLine(Finger.Replace("$$FPPIN$$", userId).
                       Replace("$$FID$$", idxIncrement.ToString()).
                       Replace("$$TMP$$", tmp)
                       .Replace("$$RealTime$$", BioSchDeleleFlag)
                       );
                idxIncrement++;
            }

        }

        if (!string.IsNullOrWhiteSpace(FaceData))
        {
            sbl.AppendLine(Finger.Replace("$$FPPIN$$", userId).
                       Replace("$$FID$$", "12").
                       Replace("$$TMP$$", FaceData)
                       .Replace("$$RealTime$$", BioSchDeleleFlag)
                       );
        }

        if (!string.IsNullOrWhiteSpace(PhotoData))
        {
            sbl.AppendLine(Finger.Replace("$$FPPIN$$", userId).
                       Replace("$$FID$$", "15").
                       Replace("$$TMP$$", PhotoData)
                       .Replace("$$RealTime$$", BioSchDeleleFlag)
                       );
        }

        // The name has the form 9999_<BiometricId>_<server time to ten-millionths of a second>.
        // The type comes first here, while DeviceLogs names start with the device id.
        fileName = fileTypeUser + "_" + objBiometric.BiometricId + "_"
                           + DateTime.Now.ToString("yyyyMMddHHmmssfffffff");
        // EmployeeBio is not created here, so the folder must already exist for the write to
        // succeed.
        System.IO.File.WriteAllText(MainApplicationPath + "//EmployeeBio//" + fileName, sbl.ToString());
    }

    /// <summary>
    /// Handles one realtime attendance record. It may save the log photo, writes a one-line CSV to
    /// DeviceLogs when the record qualifies, and always replies with an empty OK unless something
    /// outside the photo block throws, in which case the connection is closed.
    /// </summary>
    protected void OnRealtimeGLog(string asDevId, byte[] abytRequest, HttpContext ctx)
    {
        try
        {
            string jsonstr = "";
            byte[] abytCmdParameter = abytRequest;
            // Direction defaults to "in" and is only changed by a recognised ioMode value or by
            // the inOut field.
            string sUserDirection = "in";
            // Convert Byte Data to ASCII and Prepare SQL to Save Data
            string writeCardAAppFlag = "";


            jsonstr = Encoding.UTF8.GetString(abytCmdParameter);
            WriteLogFile("sRequest - " + jsonstr, ctx);
            var objJsonRes = JObject.Parse(jsonstr);
            var memberId = objJsonRes["userId"].ToString();
            // Here a missing verifyMode defaults to "Face" (mapped to "1004"), unlike the batch
            // path, which defaults to "FP".
            var sVerifiedby = objJsonRes["verifyMode"] == null ? "Face" : objJsonRes["verifyMode"].ToString();
            var ioMode = objJsonRes["ioMode"] == null ? "" : objJsonRes["ioMode"].ToString();

            var doorMode = objJsonRes["doorMode"] == null ? "" : objJsonRes["doorMode"].ToString();
            var logWorkCode = objJsonRes["workCode"] == null ? "0" : objJsonRes["workCode"].ToString();
            var sMaskState = objJsonRes["inOut"] == null ? "" : objJsonRes["inOut"].ToString();

            //eg:"time":"20210115181935"
            var timeNode = objJsonRes["time"].ToString();
            // The compact device time is converted by CommonFunction into a date-time string. That
            // string is later parsed for photo and file names.
            string sAttendanceDateTime = CommonFunction.ConvertFKTimeToNormalTimeString(timeNode);
            if (sVerifiedby.Equals("FP") || sVerifiedby.Equals("268435456"))
            {
                sVerifiedby = "1001";
            }
            else if (sVerifiedby.Equals("Card") || sVerifiedby.Equals("805306368"))
            {
                sVerifiedby = "1003";
            }
            else if (sVerifiedby.Equals("Face") || sVerifiedby.Equals("1073741824"))
            {
                sVerifiedby = "1004";
            }
            else if (sVerifiedby.Equals("Password") || sVerifiedby.Equals("536870912"))
            {
                sVerifiedby = "1002";
            }
            // Photo errors are logged and do not stop the attendance line from being saved.
            try
            {

                if (objJsonRes["logPhoto"] != null)
                {
                    var strAttendancePhoto = objJsonRes["logPhoto"].ToString();
                    if (!string.IsNullOrWhiteSpace(strAttendancePhoto))
                    {
                        // Blacklisted (member "0") photos are always saved. Other members' photos
                        // are saved only when the GetIsSaveAttendancePhoto setting is on.
                        if (memberId == "0")
                        {
                            var Balckfolder = MainApplicationPath + "//BlackListedEmployeeAttendancePhoto//";
                            if (!Directory.Exists(Balckfolder))
                            {
                                Directory.CreateDirectory(Balckfolder);
                            }
                            string sSaveToBlackListedEmployeeAttendancePhotoFilePath = Balckfolder + Convert.ToDateTime(sAttendanceDateTime).ToString("yyyyMMddHHmmss") + "-" + asDevId + ".jpg";

                            File.WriteAllBytes(sSaveToBlackListedEmployeeAttendancePhotoFilePath, Convert.FromBase64String(strAttendancePhoto));
                        }
                        else
                        {
                            SettingsDAL objSettingsDAL = new SettingsDAL();
                            IsSaveAttendancePhoto = objSettingsDAL.GetIsSaveAttendancePhoto();
                            var folder = MainApplicationPath + "//EmployeeAttendancePhoto//";
                            if (!Directory.Exists(folder))
                            {
                                Directory.CreateDirectory(folder);
                            }
                            if (IsSaveAttendancePhoto)
                            {
                                var sSaveToAttendancePhotoFilePath = folder + Convert.ToDateTime(sAttendanceDateTime).ToString("yyyyMMddHHmmss") + "-" + memberId + ".jpg";
                                if (IsPathInFolder(folder, sSaveToAttendancePhotoFilePath))
                                {
                                    File.WriteAllBytes(sSaveToAttendancePhotoFilePath, Convert.FromBase64String(strAttendancePhoto));
                                }
                                // The payroll copy is written with no existence check on the
                                // directory. It goes under the same relative folder name and
                                // passes the same containment check.
                                var PayrollWebPhysicalDirectory = objSettingsDAL.GetSettingsScalerStr("MasterSettings", "PayrollWebPhysicalDirectory", "");
                                var PayrollWebPhysicalFullPath = PayrollWebPhysicalDirectory + "//" + "EmployeeAttendancePhoto//";
                                var sSecondaryAttendancePhotoFilePath = PayrollWebPhysicalFullPath + Convert.ToDateTime(sAttendanceDateTime).ToString("yyyyMMddHHmmss") + "-" + memberId + ".jpg";
                                if (IsPathInFolder(PayrollWebPhysicalFullPath, sSecondaryAttendancePhotoFilePath))
                                {
                                    File.WriteAllBytes(sSecondaryAttendancePhotoFilePath, Convert.FromBase64String(strAttendancePhoto));
                                }
                            }
                        }


                    }
                }
            }
            catch (Exception ex)
            {

                WriteLogFile("Error occured -" + ex.Message, ctx);
            }
            DeviceDAL objDeviceDAL = new DeviceDAL();
            Biometric objBiometric = objDeviceDAL.GetDeviceDetailsbySerialNumber(asDevId, "");
            {
                // A line is written only for a known device, a real member id and a non-blank
                // doorMode. Other records are still acknowledged with OK.
                if (objBiometric.BiometricId > 0 && !string.IsNullOrWhiteSpace(memberId) && !memberId.Equals("0") && !string.IsNullOrWhiteSpace(doorMode))
                {
                    SettingsDAL objSettingsDAL = new SettingsDAL();
                    var ParalleDatabaseSettings = objSettingsDAL.GetParallelDatabaseExportDetails();
                    var LastLogDownloadDate = Convert.ToDateTime(objBiometric.LastLogDownloadDate);

                    StringBuilder sFileContent = new StringBuilder();
                    // For example, ioMode "3" gives "in" and "2306" gives "out". A value in
                    // neither list keeps the default "in".
                    if (ioMode.Equals("1") || ioMode.Equals("3") || ioMode.Equals("5") || ioMode.Equals("2305") || ioMode.Equals("2307")
                        || ioMode.Equals("2309") || ioMode.Equals("285212681") || ioMode.Equals("16777216") || ioMode.Equals("16777225"))
                    {
                        sUserDirection = "in";
                    }
                    else if (ioMode.Equals("0") || ioMode.Equals("2") || ioMode.Equals("4") || ioMode.Equals("6") || ioMode.Equals("2306")
                        || ioMode.Equals("2308") || ioMode.Equals("2310") || ioMode.Equals("553648137") || ioMode.Equals("33554432")
                        || ioMode.Equals("301989897") || ioMode.Equals("33554441"))
                    {
                        sUserDirection = "out";
                    }
                    // inOut, when present, overrides the ioMode result: "IN" gives "in" and any
                    // other value gives "out".
                    if (!string.IsNullOrWhiteSpace(sMaskState))
                    {
                        if (sMaskState.Equals("IN"))
                        {
                            sUserDirection = "in";
                        }
                        else
                        {
                            sUserDirection = "out";
                        }

                    }
                    WriteLogFile("BiometricDirection -" + objBiometric.BiometricDirection, ctx);
                    writeCardAAppFlag = sUserDirection;
                    // The same device-direction override as the batch path. A resulting empty flag
                    // becomes a single space.
                    if (objBiometric.BiometricDirection == "In Device")
                    {
                        writeCardAAppFlag = "in";
                    }
                    else if (objBiometric.BiometricDirection == "Out Device")
                    {
                        writeCardAAppFlag = "out";
                    }
                    else if (objBiometric.BiometricDirection == "System Direction(In\\Out Device)")
                    {
                        writeCardAAppFlag = sUserDirection;
                    }
                    else if (objBiometric.BiometricDirection.Equals("Alternate In\\Out Device"))
                    {
                        writeCardAAppFlag = " ";
                    }
                    if (writeCardAAppFlag == "")
                    {
                        writeCardAAppFlag = " ";
                    }
                    // Twelve columns: device id, server time, member, time, direction, flag, work
                    // code, "0", verify code, "0", "0" and the raw ioMode. This is shorter than
                    // the fifteen-column batch line.
                    sFileContent.AppendLine(objBiometric.BiometricId + "," + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")
                        + "," + memberId + "," + sAttendanceDateTime + "," + sUserDirection + "," + writeCardAAppFlag + "," + logWorkCode
                        + ",0," + sVerifiedby + ",0,0," + ioMode);
                    var strLogType = "9999";
                    // The file is named like the batch files, using this record's time, so each
                    // realtime record gets its own file.
                    var fileName = objBiometric.BiometricId + "_" + strLogType + "_" + Convert.ToDateTime(sAttendanceDateTime).ToString("yyyy-MM-dd HH-mm-ss") + "_" + DateTime.Now.ToString("yyyyMMddHHmmssfffffff");
                    //Save To Folder List
                    if (!Directory.Exists(MainApplicationPath + "//DeviceLogs"))
                    {
                        Directory.CreateDirectory(MainApplicationPath + "//DeviceLogs");
                    }
                    //Write to same disk
                    System.IO.File.WriteAllText(MainApplicationPath + "//DeviceLogs//" + fileName, sFileContent.ToString());
                }
            }


            ctx.Response.AddHeader("response_code", "OK");
            ctx.Response.ContentType = "application/octet-stream";

            ctx.Response.AddHeader("Content-Length", Convert.ToString(0));
            ctx.Response.Flush();
        }
        catch (Exception exMain)
        {
            WriteLogFile("Error occured - " + exMain.Message, ctx);
            ctx.Response.Close();
        }
    }

    /// <summary>
    /// Handles the device's poll. It stores the counters and the raw body the device reports, then
    /// replies with at most one queued command. An empty body closes the connection without looking
    /// at the queue.
    /// </summary>
    protected void OnReceiveCmd(string asDevId, string dev_model, string asTransId, byte[] abytReuest, HttpContext ctx)
    {

        string resCode, strJsonData;
        // Retrieve Device Id in the Request Header with Key dev_id
        string sMessage = asTransId;
        byte[] abytCmdParameter = abytReuest;
        WriteLogFile("On Receive Command triggered", ctx);
        try
        {
            string sRequest = Encoding.UTF8.GetString(abytCmdParameter);
            if (sRequest.Length == 0)
            {
                ctx.Response.Close();
                return;
            }

            var objJsonRes = JObject.Parse(sRequest);
            // name is required. The counters default to "0" when absent.
            var deviceName = objJsonRes["name"].ToString();
            var logCount = objJsonRes["allLogCount"] == null ? "0" : objJsonRes["allLogCount"].ToString();
            var userCount = objJsonRes["userCount"] == null ? "0" : objJsonRes["userCount"].ToString();
            var faceCount = objJsonRes["faceCount"] == null ? "0" : objJsonRes["faceCount"].ToString();
            var fingerCount = objJsonRes["fpCount"] == null ? "0" : objJsonRes["fpCount"].ToString();
            var adminCount = objJsonRes["managerCount"] == null ? "0" : objJsonRes["managerCount"].ToString();

            DeviceDAL objDeviceDAL;
            objDeviceDAL = new DeviceDAL();
            // The whole raw body is stored along with the counters, the server time and the fixed
            // series and model strings.
            objDeviceDAL.UpdateDeviceLastPingAndDeviceInfoAndOtheres(asDevId, sRequest, userCount, fingerCount, logCount, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "Smart2", faceCount, "V536");

            // Retrieve one COmmand from Queue, with respect to Device Id
            string sTransId = "";
            string sCmdCode = "";

            // ReceiveCmd always fills every out value, including after its own exceptions, so the
            // reply call below always has values to send.
            ReceiveCmd(asDevId, out resCode, out sTransId, out sCmdCode, out strJsonData, ctx);
            SendResponseToClient(resCode, sTransId, sCmdCode, strJsonData, ctx);


        }
        catch (Exception exMain)
        {
            WriteLogFile("Error occured in OnReceiveCmd - " + exMain.Message, ctx);
            ctx.Response.Close();
        }
    }

    /// Receive Command Method to grab available command for each Device.
    public void ReceiveCmd(string asDevId, out string asResponseCode, out string asTransId, out string asCmdCode, out string jsonstr, HttpContext ctx)
    {
        try
        {
            asResponseCode = "ERROR";
            asTransId = "";
            asCmdCode = "";
            jsonstr = "";

            DeviceDAL objDeviceDAL;
            objDeviceDAL = new DeviceDAL();

            DataTable dtblCommands;
            dtblCommands = objDeviceDAL.GetHysoonDeviceCommandDataTable(asDevId);

            if (dtblCommands.Rows.Count > 0)
            {
                DataRow drwCommand = dtblCommands.Rows[0];

                // sDeviceCommandCode is read from the HDeviceCommand column and drives the
                // branches below. sHDeviceCommandCode is read from DeviceCommand and is the code
                // sent in the fallback branch.
                string sDeviceCommandId = drwCommand["DeviceCommandId"].ToString();
                string sDeviceCommandCode = drwCommand["HDeviceCommand"].ToString();
                string sHDeviceCommandCode = drwCommand["DeviceCommand"].ToString();
                string sCommandParam = drwCommand["CmdParmStr"].ToString();

                // When DeviceCommand is blank, the fallback branch sends the HDeviceCommand value
                // instead.
                if (sHDeviceCommandCode == "" && sDeviceCommandCode != "")
                {
                    sHDeviceCommandCode = sDeviceCommandCode;
                }

                // All Commands are handled by this method.
                // Based on the Device Command code return response to the device

                if (sDeviceCommandCode.Equals("GET_USER_ID_LIST") || sDeviceCommandCode.Equals("ViewUsersInDevice"))
                {
                    asTransId = sDeviceCommandId;
                    // ViewUsersInDevice is also sent as GET_USER_ID_LIST. SetCmdResult later tells
                    // the two apart by the stored code, not by what the device returns.
                    asCmdCode = "GET_USER_ID_LIST";
                    asResponseCode = "OK";

                }
                else if (sDeviceCommandCode.Equals("SET_TIME"))
                {
                    asTransId = sDeviceCommandId;
                    asCmdCode = "SET_TIME";
                    string timez = objDeviceDAL.GetTimeZoneBySerialNumber(asDevId);
                    if (string.IsNullOrWhiteSpace(timez))
                    {
                        // A blank time zone falls back to the fixed value 330, which is converted
                        // with Convert.ToInt16 before being passed to CommonFunction.
                        timez = "330";
                    }
                    DateTime datetime = DateTime.Now;
                    datetime = CommonFunction.GetCurrentTimeByTimeZoneValue(Convert.ToInt16(timez));
                    var objJsonData = new JObject();
                    // The device receives only a syncTime field, holding the server's time
                    // formatted by CommonFunction.
                    objJsonData.Add("syncTime", CommonFunction.GetFKTimeString14(datetime));
                    jsonstr = objJsonData.ToString(Newtonsoft.Json.Formatting.None);
                    WriteLogFile("jsonstr - " + jsonstr, ctx);
                    asResponseCode = "OK";
                }
                else if (sDeviceCommandCode.Equals("SET_USER_INFO") || sDeviceCommandCode.Equals("Set Bio"))
                {
                    asTransId = sDeviceCommandId;
                    asCmdCode = "SET_USER_INFO";
                    // CmdParmStr is stored in the form produced by ConvertBytesToString.
                    // Converting it back gives the original UTF-8 JSON bytes.
                    var byteDataC = CommonFunction.ConvertStringToBytes(sCommandParam);
                    jsonstr = Encoding.UTF8.GetString(byteDataC);
                    WriteLogFile("jsonstr length - " + jsonstr.Length, ctx);
                    asResponseCode = "OK";
                }
                else if (sDeviceCommandCode.Equals("SET_DEVICE_SETTING"))
                {
                    asTransId = sDeviceCommandId;
                    asCmdCode = "SET_DEVICE_SETTING";
                    var byteDataC = CommonFunction.ConvertStringToBytes(sCommandParam);
                    jsonstr = Encoding.UTF8.GetString(byteDataC);
                    // Control characters other than carriage return, line feed and tab are
                    // removed, so the settings JSON goes out without them.
                    jsonstr = new string(jsonstr.Where(c => !Char.IsControl(c) || c == '\r' || c == '\n' || c == '\t').ToArray());
                    WriteLogFile("jsonstr - " + jsonstr, ctx);
                    asResponseCode = "OK";
                }
                else
                {

                    // Any other code, including GET_USER_INFO queued by
                    // AddBiometricCommandToGetUserInfo, is sent as stored, with its decoded
                    // parameter if it has one.
                    asTransId = sDeviceCommandId;
                    asCmdCode = sHDeviceCommandCode;
                    asResponseCode = "OK";
                    if (!string.IsNullOrWhiteSpace(sCommandParam))
                    {
                        var byteDataC = CommonFunction.ConvertStringToBytes(sCommandParam);
                        jsonstr = Encoding.UTF8.GetString(byteDataC);
                        jsonstr = jsonstr.Replace("G\0\0\0", "").Replace("\0", "").Replace("\u0016", "");
                        WriteLogFile("jsonstr - " + jsonstr, ctx);
                    }
                }
                WriteLogFile("Update Command Status", ctx);
                // The command is marked Running before the reply is written, so a SEND_CMD_RESULT
                // from the device can later move it to Success or Failure.
                objDeviceDAL.UpdateDeviceCommandStatusOnly(sDeviceCommandId, "Running", " ", " ");


            }
            else
            {
                asResponseCode = "ERROR_NO_CMD";
                asTransId = "";
                asCmdCode = "";
                jsonstr = "";
            }
            dtblCommands.Dispose();
        }
        catch (Exception objException)
        {
            string exeMsg = objException.Message;
            // Failures are reported to the device the same way as an empty queue.
            asResponseCode = "ERROR_NO_CMD";
            asTransId = "";
            asCmdCode = "";
            jsonstr = "";
        }
    }

    /// Send Response To Client. All response will be handled by this method.
    protected void SendResponseToClient(string asResponseCode, string asTransId, string asCmdCode, string JsonStr, HttpContext ctx)
    {

        // The NO_CMD replacement applies only to the logged command code. The header sent below
        // keeps the original value.
        WriteLogFile("SendResponseToClient asResponseCode - " + asResponseCode + " and asTransId=" + asTransId + " and asCmdCode=" + asCmdCode.Replace("ERROR_NO_CMD", "NO_CMD") + " and Length of JsonStr=" + JsonStr.Length, ctx);

        // The three headers are always sent, even when they are empty.
        ctx.Response.AddHeader("response_code", asResponseCode);
        ctx.Response.AddHeader("cmd_code", asCmdCode);
        ctx.Response.AddHeader("trans_id", asTransId);
        ctx.Response.ContentType = "application/octet-stream";
        // A body and its Content-Length are sent only for non-blank JSON. Otherwise the reply
        // carries headers only.
        if (!string.IsNullOrWhiteSpace(JsonStr))
        {
            byte[] abytJson = Encoding.UTF8.GetBytes(JsonStr);
            ctx.Response.AddHeader("Content-Length", Convert.ToString(abytJson.Length));
            ctx.Response.BinaryWrite(abytJson);
        }
        ctx.Response.Flush();
    }

    /// Method to Retrieve the request data of Device
    protected int GetRequestStreamBytes(out byte[] abytReceived, HttpContext ctx)
    {

        int iRecLength;
        // Starts as an empty array, so callers get zero bytes rather than null on every early
        // return.
        abytReceived = new byte[0];

        // A missing header converts to 0. A non-numeric value throws, which ProcessRequest's catch
        // handles.
        int iContentLength = Convert.ToInt32(ctx.Request.Headers["Content-Length"]);

        // Returns 0 for a missing or zero length, and -1 when one Read returns fewer bytes than
        // declared. Only a full read hands the bytes back.
        if (iContentLength < 1)
        {
            return 0;
        }

        Stream osData = ctx.Request.InputStream;

        byte[] RecvBytes = new byte[iContentLength];

        iRecLength = osData.Read(RecvBytes, 0, iContentLength);

        if (iRecLength != iContentLength)
        {
            return -1;
        }

        abytReceived = RecvBytes;
        return iContentLength;
    }


    /// <summary>
    /// Resolves both paths and checks that the file lies under the folder, ignoring case. The
    /// folder gets exactly one trailing separator, so a sibling folder whose name merely starts
    /// with the same text does not match. An id such as "..\x" resolves outside the folder and
    /// returns false.
    /// </summary>
    private static bool IsPathInFolder(string folder, string filePath)
    {
        string fullFolder = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
        string fullPath = Path.GetFullPath(filePath);
        return fullPath.StartsWith(fullFolder, StringComparison.OrdinalIgnoreCase);
    }

    /// Accessor to write general logs.
    private void WriteLogFile(string strMessage, HttpContext ctx)
    {

        string asDevId;

        // The device id is read again from the current request's headers on every call, so each
        // log line names the device being served.
        asDevId = ctx.Request.Headers["dev_id"];

        // Each line carries a fixed page tag, the local time and the device id before the message.
        log.Info("default.aspx{" + DateTime.Now + " --- " + asDevId + "---}" + strMessage);
    }

}
