/*
 * Serves as an async HTTP endpoint for biometric attendance devices that identify themselves by
 * the dev_id header and pick an action with the request_code header. ProcessRequestAsync checks
 * the device id, looks the device up, records a ping, reads the whole body and dispatches to one
 * handler per request code. A receive_cmd poll stores the device counters and hands back the
 * oldest queued command. A send_cmd_result post reports how a command went, and results can queue
 * further commands. For example, a user id list queues GET_USER_INFO, whose result then feeds
 * AddStaffBioDataAsync for each user. Attendance logs, enrolment data and photos are written as
 * files under the application base directory rather than inserted directly, and every handler
 * shares MainApplicationPath and the device-filtered WriteLogFile logger.
 */
using System;
using System.IO;
using System.Text;
using System.Data;
using System.Linq;
using System.Web;
using System.Configuration;
using System.Threading.Tasks;
using System.Collections;
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using log4net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

/// <summary>
/// Receives request posted by the biometric device, handles trans and updaes the data to database.
/// </summary>
public class AI_HdataCollectorAsync : System.Web.HttpTaskAsyncHandler
{
    #region - Members

    /// <summary>
    /// Values the device sends in the request_code header; the switch in ProcessRequestAsync
    /// compares them case-sensitively and exactly.
    /// </summary>
    private const string REQ_CODE_RECV_CMD = "receive_cmd";
    private const string REQ_CODE_SEND_CMD_RESULT = "send_cmd_result";
    private const string REQ_CODE_REALTIME_GLOG = "realtime_glog";
    private const string REQ_CODE_REALTIME_ENROLL = "realtime_enroll_data";
    private const string REQ_CODE_REALTIME_SLOG = "realtime_slog";
    private const string GET_LOGIMAGE_DATA = "GET_LOGIMAGE_DATA";
    private const string REQ_CODE_REALTIME_DOOR_STATUS = "realtime_door_status";

    private bool IsSaveAttendancePhoto;

    #endregion
    #region - Methods

    /// <summary>
    /// Entry point for each request: validates the device, records the ping, reads the body, then
    /// routes by request code. Exceptions that escape a handler are logged here and produce no
    /// response of their own.
    /// </summary>
    public override async Task ProcessRequestAsync(HttpContext ctx)
    {
        // Holds the command id echoed back to the device in the trans_id response header; it stays
        // empty when neither header is present.
        var asTransId = string.Empty;
        var sRequestCode = ctx.Request.Headers["request_code"];
        WriteLogFile("sRequestCode - " + sRequestCode, ctx);
        try
        {
            string sDevId, dev_model;

            // Collect headers.
            try
            {
                // trans_id is read first and cmd_id second, so when a request carries both headers
                // the cmd_id value is the one kept.
                if (ctx.Request.Headers["trans_id"] != null)
                {
                    WriteLogFile("ctx.Request.Headers[trans_id] - " + ctx.Request.Headers["trans_id"], ctx);
                    asTransId = ctx.Request.Headers["trans_id"];
                }
            }
            catch
            {
            }
            try
            {
                if (ctx.Request.Headers["cmd_id"] != null)
                {
                    WriteLogFile("ctx.Request.Headers[cmd_id] - " + ctx.Request.Headers["cmd_id"], ctx);
                    asTransId = ctx.Request.Headers["cmd_id"];
                }
            }
            catch
            {
            }
            // The device id is taken as sent; a missing header gives null, which the validity
            // check below must reject before any database lookup.
            sDevId = ctx.Request.Headers["dev_id"];
            WriteLogFile("sDevId - " + sDevId, ctx);
            // The model is fixed rather than read from the request, so every device served here is
            // recorded as "V536".
            dev_model = "V536";
            WriteLogFile("dev_model - " + dev_model, ctx);

            // Ids that CommonFunction.IsValidEngDigitString rejects with limit 18 get an immediate
            // close with no response headers, so nothing reaches the database.
            if (!CommonFunction.IsValidEngDigitString(sDevId, 18))
            {
                WriteLogFile("Invalid  sDevId ->" + sDevId, ctx);
                ctx.Response.Close();
                return;
            }

            var objSettingsDAL = new SettingsDAL();

            // Reset on every request so that all file paths built later in this request start from
            // the application base directory.
            MainApplicationPath = AppDomain.CurrentDomain.BaseDirectory;

            var objDeviceDAL = new DeviceDAL();
            var objBiometric = await objDeviceDAL.GetDeviceDetailsForHandlerAsync(sDevId);
            // Unknown devices (id 0 or less) fall through with no ping update and no response
            // headers written.
            if (objBiometric.BiometricId > 0)
            {
                // The ping is recorded with series "Smart2" before the body is read, so even a
                // blacklisted device has its last contact time updated.
                await objDeviceDAL.UpdateDeviceLastPingWithSeriesAsync(sDevId, "Smart2", dev_model);
                // Only the byte array is used afterwards; when the body is missing or cut short it
                // is an empty array, and each handler then deals with an empty request.
                var streamResult = await GetRequestStreamBytesAsync(ctx).ConfigureAwait(false);
                var nLen = streamResult.Item1;
                var abytRequest = streamResult.Item2;
                // Blacklisted devices are cut off after the body has been drained, so none of
                // their data is stored and no command is handed out.
                if (Convert.ToBoolean(objBiometric.IsBListed))
                {
                    ctx.Response.Close();
                    return;
                }
                switch (sRequestCode)
                {

                    case REQ_CODE_RECV_CMD:
                        await OnReceiveCmdAsync(sDevId, dev_model, asTransId, abytRequest, ctx);
                        break;
                    case REQ_CODE_SEND_CMD_RESULT:
                        try
                        {
                            // Exceptions from the command-result path are logged with their stack
                            // trace here, so they never reach the outer catch.
                            await OnSendCmdResultAsync(sDevId, asTransId, abytRequest, ctx);
                        }
                        catch (Exception ex)
                        {
                            WriteLogFile(ex.Message, ctx);
                            WriteLogFile(ex.StackTrace, ctx);
                        }
                        break;
                    case REQ_CODE_REALTIME_GLOG:
                        await OnRealtimeGLogAsync(sDevId, abytRequest, ctx);
                        break;
                    case REQ_CODE_REALTIME_ENROLL:
                        await OnRealtimeEnrollDataAsync(sDevId, abytRequest, ctx);
                        break;
                    case GET_LOGIMAGE_DATA:
                        OnGLogImage(sDevId, abytRequest, ctx);
                        break;
                    case REQ_CODE_REALTIME_DOOR_STATUS:
                        OnRealTimeDoorStatus(sDevId, abytRequest, ctx);
                        break;
                    // Any other request code gets response_code ERROR_INVLAID_REQUEST_CODE with
                    // the current trans id and no body.
                    default:
                        await SendResponseToClient("ERROR_INVLAID_REQUEST_CODE", asTransId, "", "", ctx);
                        break;
                }
            }
        }
        catch (Exception ex)
        {
            // Catches failures in the lookup, the ping update or an unguarded handler; the device
            // then gets whatever the response already holds.
            WriteLogFile("Error occured - " + ex.Message, ctx);
            asTransId = "";
        }
    }

    /// <summary>
    /// Image upload requests are acknowledged with response_code OK and a zero-length body; the
    /// payload is not stored.
    /// </summary>
    protected void OnGLogImage(String asDevId, byte[] abytRequest, HttpContext ctx)
    {
        ctx.Response.AddHeader("response_code", "OK");
        ctx.Response.ContentType = "application/octet-stream";
        ctx.Response.AddHeader("Content-Length", Convert.ToString(0));
        ctx.Response.Flush();
    }

    /// <summary>
    /// Door status reports get the same bare OK acknowledgement with a zero-length body.
    /// </summary>
    protected void OnRealTimeDoorStatus(String asDevId, byte[] abytRequest, HttpContext ctx)
    {
        ctx.Response.AddHeader("response_code", "OK");
        ctx.Response.ContentType = "application/octet-stream";
        ctx.Response.AddHeader("Content-Length", Convert.ToString(0));
        ctx.Response.Flush();

    }

    /// <summary>
    /// Received the result of the commands sent to biometric device
    /// </summary>
    /// <param name="asDevId">Device ID (Serial Number)/MAC ID</param>
    /// <param name="asTransId">Device Command ID</param>
    /// <param name="abytRequest">Raw Binary Data Sent By The Device Containing Logs/Enroll Data/
    /// Configuration/Parameters</param>
    /// <param name="ctx"></param>
    protected async Task OnSendCmdResultAsync(string asDevId, string asTransId, byte[] abytRequest, HttpContext ctx)
    {
        byte[] abytCmdResult;
        string asCmdReturn;
        string sReturn;
        abytCmdResult = abytRequest;
        try
        {
            // The cmd_return_code header is required here; if it is missing, the ToString call
            // throws and the catch closes the response without a reply.
            asCmdReturn = ctx.Request.Headers["cmd_return_code"].ToString();
            // SetCmdResultAsync never throws; it returns a response code ("OK" or an ERROR_
            // string), which is sent back together with the same trans id.
            sReturn = await SetCmdResultAsync(asTransId, asDevId, asCmdReturn, abytCmdResult, ctx);
            await SendResponseToClient(sReturn, asTransId, "", "", ctx);
        }
        catch (Exception ex)
        {
            WriteLogFile("OnSendCmdResult ERROR - " + ex.Message, ctx);
            ctx.Response.Close();
            return;
        }

    }

    /// <summary>
    /// Base directory shared by every handler for the photo, log and enrolment file paths;
    /// ProcessRequestAsync reassigns it on each request.
    /// </summary>
    private string MainApplicationPath = AppDomain.CurrentDomain.BaseDirectory;

    /// <summary>
    /// Acts on a command result according to the command stored under asTransId, then records the
    /// command status; returns "OK" or an ERROR_ code and catches its own exceptions.
    /// </summary>
    async public Task<string> SetCmdResultAsync(string asTransId, string asDevId, string asReturnCode,
        byte[] abytCmdResult, HttpContext ctx)
    {
        string sResult = "";
        try
        {
            var objDeviceDAL = new DeviceDAL();
            // The stored command name, not anything the device sends, decides how the result body
            // is read.
            var sCommand = await objDeviceDAL.GetHDeviceCommandAsync(asTransId);
            string CommandCode = sCommand;
            WriteLogFile("OnSendCmdResult asDevId-" + asDevId + " and asTransId-" + asTransId + " and abytCmdResult length - " + abytCmdResult.Length + " and CommandCode-" + CommandCode, ctx);
            // A failed log save returns ERROR_DB_SAVE_LOG at once, so the command status is not
            // updated and the command is not marked Success or Failure.
            if (CommandCode.Equals("GET_LOG_DATA"))
            {


                var bSuccess = await SaveCmdResultLogDataAsync(asTransId, asDevId, abytCmdResult, ctx);
                if (!bSuccess)
                {
                    sResult = "ERROR_DB_SAVE_LOG";
                    return sResult;
                }
            }
            else if (CommandCode == "GET_DEVICE_SETTING")
            {
                Encoding.UTF8.GetString(abytCmdResult);
            }
            // For the two user-list commands the result is parsed, and GET_USER_ID_LIST also
            // queues a follow-up GET_USER_INFO request for the listed ids; a failure returns
            // before the status update.
            if (CommandCode.Equals("GET_USER_ID_LIST") || CommandCode.Equals("ViewUsersInDevice"))
            {
                bool bSuccess = await SaveUserIdListAsync(asTransId, asDevId, abytCmdResult, CommandCode, ctx);
                if (!bSuccess)
                {
                    sResult = "ERROR_DB_SAVE_USER_ID_LIST";
                    return sResult;
                }
            }
            // The GET_USER_INFO result carries a users array; each element is re-serialised and
            // passed to AddStaffBioDataAsync as if it were a single real-time enrolment post.
            if (CommandCode.Equals("GET_USER_INFO"))
            {
                string sRequest;
                sRequest = Encoding.UTF8.GetString(abytCmdResult);
                WriteLogFile("sRequest length - " + sRequest.Length, ctx);
                JObject jRequest;
                jRequest = JObject.Parse(sRequest);
                // usersCount and packageId must be present and numeric, otherwise the parse throws
                // and the method returns ERROR_DB_ACCESS.
                int usersCount = Convert.ToInt32(jRequest["usersCount"].ToString());
                int packageId = Convert.ToInt32(jRequest["packageId"].ToString());
                if (usersCount > 0)
                {
                    JArray jUsers;
                    jUsers = JArray.Parse(jRequest["users"].ToString());

                    foreach (JObject jUserData in jUsers.Children<JObject>())
                    {
                        await AddStaffBioDataAsync(asDevId, Encoding.UTF8.GetBytes(jUserData.ToString()), ctx);
                    }
                }
                // Setting OK here does not return early; flow still reaches the status update
                // below.
                sResult = "OK";
            }
            // After a user upload, the staff code is recovered from the command title by stripping
            // the known prefixes. For example, "Upload User 12" becomes "12", and a GET_USER_INFO
            // command is queued to read that user back.
            if (CommandCode.Equals("SET_USER_INFO"))
            {
                string sReturn = objDeviceDAL.GetHysoonDeviceCommandTitleByDeviceCommandId(asTransId);
                string StaffBiometricCodes = sReturn.Replace("Set User Pass Time", "").Replace("Upload User ", "").Replace("Set User Expiration", "").Replace("Upload Manager ", "");
                await AddBiometricCommandToGetUserInfoAsync(StaffBiometricCodes.Trim(), asDevId);
            }
            // The user code is taken from a title such as "Delete User 12", leaving "12", and that
            // user's stored biometric details for this device are deleted.
            if (CommandCode.Equals("DELETE_USER"))
            {
                string sReturn = objDeviceDAL.GetHysoonDeviceCommandTitleByDeviceCommandId(asTransId);
                string StaffBiometricCodes = sReturn.Replace("Delete User ", "");
                await objDeviceDAL.DeleteEmployeeBioDetailsAsync(StaffBiometricCodes, asDevId);
            }

            string sStatus = "Success";
            // The return code is compared case-insensitively, so "OK" or "ok" marks the command
            // Success, and any other value, including an empty one, marks it Failure.
            if (asReturnCode.ToLower().Equals("ok"))
            {
                sStatus = "Success";
            }
            else
            {
                sStatus = "Failure";
            }
            // The raw return code is stored along with the status, so a failure keeps what the
            // device reported.
            await objDeviceDAL.UpdateDeviceCommandStatusAsync(asTransId, sStatus, "", asReturnCode);
            sResult = "OK";
        }
        catch (Exception ex)
        {
            // Any exception, including a missing header value or a JSON parse error, is logged
            // with its stack trace and answered with ERROR_DB_ACCESS.
            WriteLogFile("Error - Save Cmd Result -" + ex.Message + Environment.NewLine + ex.StackTrace, ctx);
            sResult = "ERROR_DB_ACCESS";
        }
        return sResult;
    }

    /// <summary>
    /// Parses a user id list result into a table with one row per user. For GET_USER_ID_LIST it
    /// also queues a GET_USER_INFO command for those ids, then passes the table on for the
    /// live-users insert. Returns false only when an exception occurs.
    /// </summary>
    async public Task<bool> SaveUserIdListAsync(string asTransId, string asDevId, byte[] abytCmdResult, string CommandCode, HttpContext ctx)
    {
        string asRequest = Encoding.UTF8.GetString(abytCmdResult);
        try
        {
            var objDeviceDAL = new DeviceDAL();
            var objBiometric = await objDeviceDAL.GetDeviceDetailsbySerialNumberAsync(asDevId);
            // The column order here must match the positional values added per user below, because
            // rows are filled by position rather than by name.
            DataTable objDataTableSource = new DataTable();
            objDataTableSource.Columns.Add("idd", typeof(string));
            objDataTableSource.Columns.Add("name", typeof(string));
            objDataTableSource.Columns.Add("passd", typeof(string));
            objDataTableSource.Columns.Add("deptid", typeof(string));
            objDataTableSource.Columns.Add("group_id", typeof(string));
            objDataTableSource.Columns.Add("cardid", typeof(string));
            objDataTableSource.Columns.Add("is_admin", typeof(string));
            objDataTableSource.Columns.Add("fingersign", typeof(string));
            objDataTableSource.Columns.Add("IsFace", typeof(string));

            JObject jRequest;
            jRequest = JObject.Parse(asRequest);
            // With usersCount of 0 nothing is queued or inserted, and the method still returns
            // true.
            int usersCount = Convert.ToInt32(jRequest["usersCount"].ToString());
            int packageId = Convert.ToInt32(jRequest["packageId"].ToString());

            if (usersCount > 0)
            {
                JArray jArray;
                jArray = JArray.Parse(jRequest["usersId"].ToString());
                string sUserId;
                sUserId = "";
                // Each element of usersId must have a userId; name is optional and becomes an
                // empty string when it is absent.
                foreach (JObject jUser in jArray.Children<JObject>())
                {
                    var sHD_User_ID = jUser["userId"].ToString();
                    var sUserName = jUser["name"] == null ? "" : jUser["name"].ToString();
                    string sPassword = "";
                    string sPriveleges = "0";
                    string sDepartment = "0";
                    string sEMPPHOTOname = "";
                    string sCardId = "0";
                    string sTZ = "";
                    string sIsFace = "";
                    // Ids accumulate with a trailing comma. For ids 5 and 7 this gives "5,7,",
                    // trimmed below to "5,7".
                    sUserId = sUserId + sHD_User_ID + ",";
                    // Values go in by position, so deptid and group_id get "0", cardid gets the
                    // empty photo name and is_admin gets the "0" held in sCardId.
                    objDataTableSource.Rows.Add(new object[] { sHD_User_ID, sUserName, sPassword, sPriveleges, sDepartment, sEMPPHOTOname, sCardId, sTZ, sIsFace });
                }
                // ViewUsersInDevice only records which users are on the device; it does not
                // trigger the fetch of full user records.
                if (!CommandCode.Equals("ViewUsersInDevice"))
                {
                    if (sUserId.EndsWith(","))
                    {
                        sUserId = sUserId.Remove(sUserId.LastIndexOf(","));
                    }
                    await AddBiometricCommandToGetUserInfoAsync(sUserId, asDevId);
                }
                // Called for both commands, but InsertLiveUsersInfoAsync only writes anything when
                // the stored command is ViewUsersInDevice.
                await InsertLiveUsersInfoAsync(objBiometric, objDataTableSource, asTransId, ctx);
                objDataTableSource.Dispose();
            }
        }
        catch (Exception ex)
        {
            WriteLogFile("SaveUserIdList ERROR - " + ex.Message, ctx);
            return false;
        }
        return true;
    }


    /// <summary>
    /// Bulk-inserts the device's current user list into LiveUsersInDevice, but only when the
    /// command behind DeviceCommandId is ViewUsersInDevice; every other command leaves this a
    /// no-op.
    /// </summary>
    async private Task InsertLiveUsersInfoAsync(Biometric objBiometric, DataTable objDataTableSource, string DeviceCommandId, HttpContext ctx)
    {
        string commandTitle;
        var objDeviceDAL = new DeviceDAL();
        // The command name is looked up again by id instead of being passed in, so this method
        // stands on its own for any caller.
        commandTitle = await objDeviceDAL.GetHDeviceCommandAsync(DeviceCommandId);

        if (commandTitle.Equals("ViewUsersInDevice"))
        {
            WriteLogFile("{" + DateTime.Now + "}InsertLiveUsersInfo Begin executing AddUsersInfo serial Number" + objBiometric.BiometricSerialNumber, ctx);

            string idd;
            string name;
            string passwd;
            string deptid;
            string group_id;
            string cardid;
            string is_admin;
            string fingersign;
            string IsFace;
            name = string.Empty;
            idd = string.Empty;
            fingersign = string.Empty;
            cardid = string.Empty;
            passwd = string.Empty;
            is_admin = "64";
            deptid = string.Empty;
            group_id = string.Empty;
            IsFace = "No";
            // The destination table adds DeviceId and SerialNumber to the source columns so that
            // each row can be tied to the device it came from.
            DataTable objDataTableActiveUsers = new DataTable();
            objDataTableActiveUsers.Columns.Add("idd", typeof(string));
            objDataTableActiveUsers.Columns.Add("name", typeof(string));
            objDataTableActiveUsers.Columns.Add("passd", typeof(string));
            objDataTableActiveUsers.Columns.Add("deptid", typeof(string));
            objDataTableActiveUsers.Columns.Add("group_id", typeof(string));
            objDataTableActiveUsers.Columns.Add("cardid", typeof(string));
            objDataTableActiveUsers.Columns.Add("is_admin", typeof(string));
            objDataTableActiveUsers.Columns.Add("fingersign", typeof(string));
            objDataTableActiveUsers.Columns.Add("IsFace", typeof(string));
            objDataTableActiveUsers.Columns.Add("DeviceId", typeof(int));
            objDataTableActiveUsers.Columns.Add("SerialNumber", typeof(string));

            // Maps each source column to a destination column of the same name; it is passed to
            // the bulk insert along with the table.
            Hashtable htDestination = new Hashtable();
            htDestination.Add("idd", "idd");
            htDestination.Add("name", "name");
            htDestination.Add("passd", "passd");
            htDestination.Add("deptid", "deptid");
            htDestination.Add("group_id", "group_id");
            htDestination.Add("cardid", "cardid");
            htDestination.Add("is_admin", "is_admin");
            htDestination.Add("fingersign", "fingersign");
            htDestination.Add("IsFace", "IsFace");
            htDestination.Add("DeviceId", "DeviceId");
            htDestination.Add("SerialNumber", "SerialNumber");

            foreach (DataRow dr1 in objDataTableSource.Rows)
            {
                idd = dr1["idd"].ToString();
                name = dr1["name"].ToString();
                passwd = dr1["passd"].ToString();
                deptid = dr1["deptid"].ToString();
                group_id = dr1["group_id"].ToString();
                cardid = dr1["cardid"].ToString();
                is_admin = dr1["is_admin"].ToString();
                fingersign = dr1["fingersign"].ToString();
                IsFace = dr1["IsFace"].ToString();
                // Only the exact string "0" counts as an ordinary user; any other value, including
                // an empty one, is stored as MANAGER.
                if (is_admin.Equals("0"))
                {
                    is_admin = "USER";
                }
                else
                {
                    is_admin = "MANAGER";
                }
                objDataTableActiveUsers.Rows.Add(new object[] { idd, name, passwd, deptid, group_id, cardid, is_admin, fingersign, IsFace, objBiometric.BiometricId, objBiometric.BiometricSerialNumber });
            }
            // The device id is passed both in every row and as the last argument to the bulk
            // insert.
            await objDeviceDAL.AddLiveDeviceUsersBulkInsertAsync(objDataTableActiveUsers, "LiveUsersInDevice", htDestination, objBiometric.BiometricId.ToString());

            objDataTableActiveUsers.Dispose();
        }
    }


    /// <summary>
    /// Queues a pending GET_USER_INFO device command for a comma-separated list of user ids; the
    /// device picks it up on its next receive_cmd poll.
    /// </summary>
    async private Task AddBiometricCommandToGetUserInfoAsync(string StaffBiometricCodes, string SerialNumber)
    {
        // Blank input queues nothing, so an empty id list never produces a command.
        if (!string.IsNullOrWhiteSpace(StaffBiometricCodes))
        {
            var objDeviceDAL = new DeviceDAL();
            // Ids are split on commas without trimming. For example, "5,7" becomes the JSON
            // {"usersId":["5","7"]}.
            string[] arrUsersId = StaffBiometricCodes.Split(',');
            JObject jo = new JObject();
            jo.Add("usersId", JToken.FromObject(arrUsersId));
            string jsonstr;
            jsonstr = jo.ToString(Formatting.None);
            byte[] bytCmdParm;
            string strCmdParm;
            bytCmdParm = Encoding.UTF8.GetBytes(jsonstr);
            // The JSON is stored in the form produced by CommonFunction.ConvertBytesToString;
            // ReceiveCmdAsync reverses this with ConvertStringToBytes when it sends the command.
            strCmdParm = CommonFunction.ConvertBytesToString(bytCmdParm);
            Hashtable htAttrTrans = new Hashtable();
            htAttrTrans.Add("Title", "Get User Info ");
            htAttrTrans.Add("DeviceCommand", "GET_USER_INFO");
            htAttrTrans.Add("HDeviceCommand", "GET_USER_INFO");
            htAttrTrans.Add("SerialNumber", SerialNumber);
            htAttrTrans.Add("Status", "Pending");
            // The Pending status lets ReceiveCmdAsync find the command; it is marked Running once
            // it has been handed to a device.
            htAttrTrans.Add("CreationDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            // A fixed placeholder execution date is stored while the command is still waiting to
            // run.
            htAttrTrans.Add("ExecutionDate", "1900-01-01");
            htAttrTrans.Add("CmdParmStr", strCmdParm);
            await objDeviceDAL.AddDeviceCommandAsync(htAttrTrans, string.Empty,"");
        }
    }

    /// <summary>
    /// Turns a GET_LOG_DATA result into a comma-separated attendance file under DeviceLogs and
    /// saves any log photos on the way. Returns false when parsing or device lookup throws, and
    /// true otherwise, even when no lines were written.
    /// </summary>
    async public Task<bool> SaveCmdResultLogDataAsync(string asTransId, string asDevId, byte[] abytCmdResult, HttpContext ctx)
    {
        var sResult = Encoding.UTF8.GetString(abytCmdResult);
        WriteLogFile("SaveCmdResultLogData asDevId-" + asDevId + " and asTransId-" + asTransId + " and abytCmdResult length - " + abytCmdResult.Length, ctx);
        try
        {
            var objDeviceDAL = new DeviceDAL();
            var objBiometric = await objDeviceDAL.GetDeviceDetailsbySerialNumberAsync(asDevId);
            var objSettingsDAL = new SettingsDAL();
            WriteLogFile("sRequest - " + sResult, ctx);
            JObject jRequest;
            // allLogCount, logCount and packageId must all be present and numeric, and logs must
            // exist, or the method returns false.
            jRequest = JObject.Parse(sResult);
            int allLogCount = Convert.ToInt32(jRequest["allLogCount"].ToString());
            int logCount = Convert.ToInt32(jRequest["logCount"].ToString());
            int packageId = Convert.ToInt32(jRequest["packageId"].ToString());
            WriteLogFile("allLogCount - " + allLogCount, ctx);
            WriteLogFile("logCount - " + logCount, ctx);
            WriteLogFile("packageId - " + packageId, ctx);
            string strAllLogDatetime;

            strAllLogDatetime = "";
            var sbToWrite = new StringBuilder();
            JArray jLogs;
            jLogs = JArray.Parse(jRequest["logs"].ToString());

            // Each log needs a time value; a missing one throws and fails the whole batch.
            foreach (JObject jLog in jLogs.Children<JObject>())
            {
                // A missing userId becomes an empty string, and such logs are skipped when lines
                // are built; the code "0" is routed to the blacklisted photo folder.
                var sStaffBiometricCode = jLog["userId"] == null ? "" : jLog["userId"].ToString();

                if (jLog["ioMode"] == null) { }
                else
                {
                    jLog["ioMode"].ToString();
                }
                // Overwritten on each pass, so after the loop it holds the time of the last log,
                // which names the output file.
                strAllLogDatetime = CommonFunction.ConvertFKTimeToNormalTimeString(jLog["time"].ToString());
                string punchstate = jLog["inOut"] == null ? "" : jLog["inOut"].ToString();
                string doorMode = jLog["doorMode"] == null ? "" : jLog["doorMode"].ToString();
                // A missing verifyMode defaults to "FP", which maps to 1001 below.
                string verifymode = jLog["verifyMode"] == null ? "FP" : jLog["verifyMode"].ToString();


                // The value written in the ioMode column comes from the device's workCode,
                // defaulting to "0"; the device's ioMode field is not used in this batch path.
                string ioMode = jLog["workCode"] == null ? "0" : jLog["workCode"].ToString();

                #region - Save Photos

                // Photo failures, such as bad base64 or an unparsable time, are swallowed per log,
                // so a bad photo never stops the attendance line from being written.
                if (jLog["logPhoto"] != null)
                {
                    try
                    {
                        string logPhoto = jLog["logPhoto"].ToString();
                        if (!string.IsNullOrWhiteSpace(logPhoto))
                        {
                            // Photos for user "0" are named by log time and device id, because
                            // there is no user code to name them by.
                            if (sStaffBiometricCode == "0")
                            {
                                var BlackListedStaffPhotoFilePath = MainApplicationPath +
                                                                    "//BlackListedEmployeeAttendancePhoto//";
                                if (!Directory.Exists(BlackListedStaffPhotoFilePath))
                                    Directory.CreateDirectory(BlackListedStaffPhotoFilePath);
                                var attPhotoFilePath = BlackListedStaffPhotoFilePath +
                                                   Convert.ToDateTime(strAllLogDatetime).ToString("yyyyMMddHHmmss") + "-" +
                                                   asDevId + ".jpg";
                                await
                                    FileAsync.WriteAllBytesAsync(attPhotoFilePath,
                                        Convert.FromBase64String(logPhoto));
                            }
                            else if (IsValidPhotoFileName(sStaffBiometricCode))
                            {
                                // Only user codes that pass IsValidPhotoFileName are used in a
                                // file name, which keeps path separators and "."/".." out of the
                                // photo path.
                                string strPhysicalPath = MainApplicationPath + "//EmployeeAttendancePhoto//";
                                if (!Directory.Exists(strPhysicalPath))
                                    Directory.CreateDirectory(strPhysicalPath);
                                string filePath = strPhysicalPath +
                                                  Convert.ToDateTime(strAllLogDatetime).ToString("yyyyMMddHHmmss") + "-" +
                                                  sStaffBiometricCode + ".jpg";
                                await
                                    FileAsync.WriteAllBytesAsync(filePath, Convert.FromBase64String(logPhoto));
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                }

                #endregion

                // Both the text label and the numeric code the device may send map to one internal
                // code; any other value is written through unchanged.
                if (verifymode.Equals("FP") || verifymode.Equals("268435456"))
                {
                    verifymode = "1001";
                }
                else if (verifymode.Equals("Card") || verifymode.Equals("805306368"))
                {
                    verifymode = "1003";
                }
                else if (verifymode.Equals("Face") || verifymode.Equals("1073741824"))
                {
                    verifymode = "1004";
                }
                else if (verifymode.Equals("Password") || verifymode.Equals("536870912"))
                {
                    verifymode = "1002";
                }

                #region - Save live Logs to biometric LogsLive Table

                // The last two columns of each line are fixed at "0" and "3" in this batch path.
                var strInOut = "";
                var strDirection = "";
                var strReservedValue1 = "0";
                var strReservedValue2 = "3";

                if (!string.IsNullOrWhiteSpace(punchstate))
                {
                    if (punchstate.Equals("IN"))
                    {
                        strInOut = "in";
                    }
                    else
                    {
                        strInOut = "out";
                    }
                }

                // The device's configured direction overrides the punch state. For example, an "In
                // Device" always writes "in", "System Direction" keeps the device value, and
                // "Alternate" writes a single space.
                strDirection = strInOut;
                if (objBiometric.BiometricDirection == "In Device")
                {
                    strDirection = "in";
                }
                else if (objBiometric.BiometricDirection == "Out Device")
                {
                    strDirection = "out";
                }
                else if (objBiometric.BiometricDirection == "System Direction(In\\Out Device)")
                {
                    strDirection = strInOut;
                }
                else if (objBiometric.BiometricDirection.Equals("Alternate In\\Out Device"))
                {
                    strDirection = " ";
                }
                // An empty direction is written as a single space, so the column is never empty.
                if (strDirection == "")
                {
                    strDirection = " ";
                }

                // A line is written only for a real user code (not blank, not "0") that also
                // carries a doorMode value.
                if (!string.IsNullOrWhiteSpace(sStaffBiometricCode) && !sStaffBiometricCode.Equals("0"))
                {
                    if (!string.IsNullOrWhiteSpace(doorMode))
                    {
                        // Line layout: device id, receive time, user code, log time, in/out,
                        // direction, ioMode, 0, verify code, 0, 0, two empty fields, then the two
                        // fixed columns.
                        sbToWrite.AppendLine(objBiometric.BiometricId + ","
                                             + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + ","
                                             + sStaffBiometricCode + ","
                                             + strAllLogDatetime + ","
                                             + strInOut + ","
                                             + strDirection + ","
                                             + ioMode + ",0," +
                                             verifymode + ",0,0,,," + strReservedValue1 + "," + strReservedValue2);
                    }
                }

                #endregion
            }

            // No file is written when the batch had no logs; a batch whose logs all fail the
            // filter still produces an empty file.
            if (!string.IsNullOrWhiteSpace(strAllLogDatetime))
            {
                var strLogType = "9999";
                // For device id 4 the name is "4_9999_" plus the last log time as yyyy-MM-dd
                // HH-mm-ss, then the current time down to ticks, which keeps names unique between
                // batches.
                var strLatestLogFileName = objBiometric.BiometricId + "_" + strLogType + "_" +
                                           Convert.ToDateTime(strAllLogDatetime).ToString("yyyy-MM-dd HH-mm-ss") +
                                           "_" + DateTime.Now.ToString("yyyyMMddHHmmssfffffff");
                if (!Directory.Exists(MainApplicationPath + "//DeviceLogs"))
                {
                    Directory.CreateDirectory(MainApplicationPath + "//DeviceLogs");

                }
                await
                    FileAsync.WriteAllTextAsync(
                       MainApplicationPath + "//DeviceLogs//" + strLatestLogFileName,
                        sbToWrite.ToString());
            }
        }
        catch (Exception ex1)
        {
            WriteLogFile("SaveCmdResultLogData ERROR - " + ex1.Message, ctx);
            return false;
        }
        return true;
    }

    /// <summary>
    /// Stores a real-time enrolment post and answers OK with an empty body; any exception is logged
    /// and the response is closed instead.
    /// </summary>
    async protected Task OnRealtimeEnrollDataAsync(String asDevId, byte[] abytRequest, HttpContext ctx)
    {
        try
        {
            await AddStaffBioDataAsync(asDevId, abytRequest, ctx);
            ctx.Response.AddHeader("response_code", "OK");
            ctx.Response.ContentType = "application/octet-stream";
            ctx.Response.AddHeader("Content-Length", Convert.ToString(0));
            ctx.Response.Flush();
        }
        catch (Exception ex)
        {
            WriteLogFile("OnRealtimeEnrollData ERROR - " + ex.Message, ctx);
            ctx.Response.Close();
            return;
        }

    }

    /// <summary>
    /// Parses one user record (from a real-time enrolment or one element of a GET_USER_INFO
    /// result), saves the user's photo, and writes a USER line plus one template line per biometric
    /// to a new file under EmployeeBio.
    /// </summary>
    async private Task AddStaffBioDataAsync(string asDevId, byte[] abytRequest, HttpContext ctx)
    {
        string sRequest = Encoding.UTF8.GetString(abytRequest);
        WriteLogFile("sRequest length - " + sRequest.Length, ctx);
        // An empty body closes the response. When called from the GET_USER_INFO loop this closes
        // the response for the whole command-result request.
        if (sRequest.Length == 0)
        {
            ctx.Response.Close();
            return;
        }
        else
        {
            JObject jRequest = JObject.Parse(sRequest);
            // userId, name and privilege are required; if any is missing, the null access throws
            // to the caller.
            var sStaffBiometricCode = jRequest["userId"].ToString().Trim();
            var sStaffName = jRequest["name"].ToString().Trim();
            var strCardNo = jRequest["privilege"].ToString().Trim();

            var strFingerTemplate = jRequest["fps"] == null ? "" : jRequest["fps"].ToString();
            var strFaceTemplate = jRequest["face"] == null ? "" : jRequest["face"].ToString();
            var strPalmTemplate = jRequest["palm"] == null ? "" : jRequest["palm"].ToString();
            var strPhotoTemplate = jRequest["photo"] == null ? "" : jRequest["photo"].ToString();



            // The privilege is reduced to "0" for "USER" or "0" and "1" for anything else, and the
            // result is written as Pri.
            if (strCardNo.Equals("USER") || strCardNo.Equals("0")) { strCardNo = "0"; } else { strCardNo = "1"; }

            // The "vaildStart"/"vaildEnd" keys are read exactly as spelled; when they are missing,
            // the dates use the 1900-01-01 placeholder.
            string strStartValidStr = jRequest["vaildStart"] == null ? "1900-01-01" : jRequest["vaildStart"].ToString().Trim();
            string strEndValidStr = jRequest["vaildEnd"] == null ? "1900-01-01" : jRequest["vaildEnd"].ToString().Trim();
            string strUserPassword = jRequest["pwd"] == null ? "" : jRequest["pwd"].ToString().Trim();
            string strStaffCardNo = jRequest["card"] == null ? "" : jRequest["card"].ToString().Trim();


            // Placeholder-like values (containing 1900 or 00000000) become 1900-01-01. Compact
            // yyyyMMdd values are split into yyyy-MM-dd, and the end date is split only when the
            // start date was compact too.
            if (!string.IsNullOrEmpty(strStartValidStr))
            {
                if (strStartValidStr.Contains("1900"))
                    strStartValidStr = "1900-01-01";
                if (strStartValidStr.Contains("00000000"))
                    strStartValidStr = "1900-01-01";
                if (strEndValidStr.Contains("1900"))
                    strEndValidStr = "1900-01-01";
                if (strEndValidStr.Contains("00000000"))
                    strEndValidStr = "1900-01-01";

                if (!strStartValidStr.Contains("-"))
                {
                    strStartValidStr = strStartValidStr.Substring(0, 4) + "-" +
                                       strStartValidStr.Substring(4, 2) + "-" +
                                       strStartValidStr.Substring(6, 2);
                    if (!strEndValidStr.Contains("-"))
                        strEndValidStr = strEndValidStr.Substring(0, 4) + "-" +
                                         strEndValidStr.Substring(4, 2) + "-" +
                                         strEndValidStr.Substring(6, 2);
                }
                // If either date fails to parse, both fall back to 1900-01-01, so the written pair
                // is always consistent.
                try
                {
                    var startValidDate = Convert.ToDateTime(strStartValidStr);
                    strStartValidStr = startValidDate.ToString("yyyy-MM-dd");

                    var endValidDate = Convert.ToDateTime(strEndValidStr);
                    strEndValidStr = endValidDate.ToString("yyyy-MM-dd");
                }
                catch
                {
                    strStartValidStr = "1900-01-01";
                    strEndValidStr = "1900-01-01";
                }
            }
            // The photo is saved only when the user code is a valid file name, so it cannot escape
            // the photo folder.
            if (!string.IsNullOrWhiteSpace(strPhotoTemplate) && IsValidPhotoFileName(sStaffBiometricCode)) // if internal User Info Photo then save the Photo in EmployeePhotos folder
            {
                var objEmployeeDAL = new EmployeeDAL();
                // The file is named after the employee code mapped to this device code when one
                // exists, and after the device code otherwise.
                var strEmployeeCodeInDevice =
                    await
                        objEmployeeDAL.GetEmployeeCodeByEmployeeCodeInDeviceAsync(sStaffBiometricCode);
                var sEmployeephotoname = strEmployeeCodeInDevice;
                string fileEmpPhotoname = MainApplicationPath + "\\Employee Photos\\" + sStaffBiometricCode + ".jpg";
                if (!string.IsNullOrWhiteSpace(sEmployeephotoname))
                {
                    fileEmpPhotoname = MainApplicationPath + "\\Employee Photos\\" + sEmployeephotoname + ".jpg";
                }
                // An existing photo is deleted first, so the new upload replaces it.
                if (File.Exists(fileEmpPhotoname))
                    File.Delete(fileEmpPhotoname);
                await
                    FileAsync.WriteAllBytesAsync(fileEmpPhotoname,
                        Convert.FromBase64String(strPhotoTemplate));

                var objSettingsDAL = new SettingsDAL();
                // A second copy goes to the directory in the PayrollWebPhysicalDirectory setting,
                // but only when that setting is non-blank and the directory exists.
                var physicalDirectoryPath = await
                    objSettingsDAL.GetSettingsScalerStrAsync("MasterSettings",
                        "PayrollWebPhysicalDirectory", "");
                if (!string.IsNullOrWhiteSpace(physicalDirectoryPath) &&
                    Directory.Exists(physicalDirectoryPath))
                {
                    var strPhysicalPayrollPath = physicalDirectoryPath + "\\Employee Photos\\" +
                                                 sStaffBiometricCode + ".jpg";
                    if (!string.IsNullOrWhiteSpace(sEmployeephotoname))
                    {
                        strPhysicalPayrollPath = physicalDirectoryPath + "\\Employee Photos\\" +
                                                 sEmployeephotoname + ".jpg";
                    }
                    if (File.Exists(strPhysicalPayrollPath))
                        File.Delete(strPhysicalPayrollPath);
                    await
                        FileAsync.WriteAllBytesAsync(strPhysicalPayrollPath,
                            Convert.FromBase64String(strPhotoTemplate));
                }
            }
            var objDeviceDAL = new DeviceDAL();
            var bIfExistsInCollectedData = await objDeviceDAL.IsUserExistsAsync(sStaffBiometricCode);
            // RealTime is "0" when the user already exists in collected data and "1" when the user
            // is new; every line of this file carries the same value.
            var strSide = bIfExistsInCollectedData ? "0" : "1";
            var objBiometric = await objDeviceDAL.GetDeviceDetailsbySerialNumberAsync(asDevId);
            // Nothing is written when the device record cannot be found by serial number.
            if (objBiometric != null)
            {
                StringBuilder sb = new StringBuilder();

                var fileTypeUser = "9999";
                string strLatestLogFileName = "";
                // Tab-separated USER record built by placeholder replacement. Group is fixed at 1,
                // the TZ string is fixed, and UserTZs is left with its placeholder text.
                string strNewContent = "USER PIN=$$UserPin$$\tName=$$UserName$$\tPasswd=$$Passwd$$\tCard=$$Card$$\tGrp=$$Grp$$\tTZ=$$TZ$$\tPri=$$Pri$$\tValidFromDate=$$ValidFromDate$$\tValidToDate=$$ValidToDate$$\tUserTZs=$$UserTZs$$\tRealTime=$$RealTime$$";
                strNewContent = strNewContent.Replace("$$UserPin$$", sStaffBiometricCode).Replace("$$UserName$$", sStaffName)
                    .Replace("$$Passwd$$", strUserPassword).Replace("$$Card$$", strStaffCardNo).Replace("$$Grp$$", "1")
                    .Replace("$$TZ$$", "0001000100000000").Replace("$$Pri$$", strCardNo);
                strNewContent = strNewContent.Replace("$$ValidFromDate$$", strStartValidStr)
                    .Replace("$$ValidToDate$$", strEndValidStr).Replace("$$RealTime$$", strSide);
                sb.AppendLine(strNewContent);

                // Every template line uses this layout with Size=1280 and Valid=1, and only the
                // FID slot tells fingers, palms, face and photo apart.
                string _FinterPrintPackNew = "FP PIN=$$FPPIN$$\tFID=$$FID$$\tSize=1280\tValid=1\tTMP=$$TMP$$\tRealTime=$$RealTime$$";
                if (!string.IsNullOrWhiteSpace(strFingerTemplate))
                {
                    string[] FingerTemplatePackList =
                        JsonConvert.DeserializeObject<string[]>(strFingerTemplate);
                    // Finger templates get FID 0 upward in array order, so two fingers give FID 0
                    // and 1.
                    int index = 0;
                    foreach (var fingerTemplatePack in FingerTemplatePackList)
                    {
                        sb.AppendLine(_FinterPrintPackNew.Replace("$$FPPIN$$", sStaffBiometricCode)
                            .Replace("$$FID$$", index.ToString()).Replace("$$TMP$$",
                                fingerTemplatePack)
                            .Replace("$$RealTime$$", strSide));
                        index++;
                    }
                }

                if (!string.IsNullOrWhiteSpace(strPalmTemplate))
                {
                    string[] PalmTemplatePackList =
                        JsonConvert.DeserializeObject<string[]>(strPalmTemplate);
                    // Palm templates start at FID 13; face uses 12 and the photo uses 15, so each
                    // kind of template gets its own FID range.
                    int index = 13;
                    foreach (var palmTemplatePack in PalmTemplatePackList)
                    {
                        sb.AppendLine(_FinterPrintPackNew.Replace("$$FPPIN$$", sStaffBiometricCode)
                            .Replace("$$FID$$", index.ToString()).Replace("$$TMP$$", palmTemplatePack)
                            .Replace("$$RealTime$$", strSide));
                        index++;
                    }
                }

                if (!string.IsNullOrWhiteSpace(strFaceTemplate))
                {
                    sb.AppendLine(_FinterPrintPackNew.Replace("$$FPPIN$$", sStaffBiometricCode)
                        .Replace("$$FID$$", "12").Replace("$$TMP$$", strFaceTemplate)
                        .Replace("$$RealTime$$", strSide));
                }


                if (!string.IsNullOrWhiteSpace(strPhotoTemplate))
                {
                    sb.AppendLine(_FinterPrintPackNew.Replace("$$FPPIN$$", sStaffBiometricCode)
                        .Replace("$$FID$$", "15").Replace("$$TMP$$", strPhotoTemplate)
                        .Replace("$$RealTime$$", strSide));
                }
                // The name starts with the 9999 type and then the device id, the reverse of the
                // attendance log files, followed by a ticks-precision timestamp.
                strLatestLogFileName = fileTypeUser + "_" + objBiometric.BiometricId + "_"
                                       + DateTime.Now.ToString("yyyyMMddHHmmssfffffff");

                await FileAsync.WriteAllTextAsync(MainApplicationPath + "//EmployeeBio//" +
                    strLatestLogFileName, sb.ToString());
            }
        }
    }

    /// <summary>
    /// Device sends the logs and asks if any commands are there.
    /// </summary>
    /// <param name="asDevId">Device ID (Serial Number)/MAC ID</param>
    /// <param name="dev_model"></param>
    /// <param name="asTransId">Device Command ID</param>
    /// <param name="abytReuest">Raw Binary Data Sent By The Device Containing Logs/Enroll Data/
    /// Configuration/Parameters</param>
    /// <param name="ctx"></param>
    protected async Task OnReceiveCmdAsync(string asDevId, string dev_model, string asTransId, byte[] abytReuest, HttpContext ctx)
    {
        byte[] abytContent;
        abytContent = abytReuest;
        // Handles the device's periodic poll: stores its reported counters and info, then answers
        // with the oldest pending command or ERROR_NO_CMD.
        WriteLogFile("On Receive Command triggered",ctx);
        try
        {
            string sContent;
            sContent = Encoding.UTF8.GetString(abytContent);
            // An empty poll body closes the response with no command handed out.
            if (sContent.Length == 0)
            {
                ctx.Response.Close();
                return;
            }
            JObject jContent;
            jContent = JObject.Parse(sContent);
            // The poll body must contain a name property; without it the access throws and the
            // catch closes the response.
            jContent["name"].ToString();

            // Any missing counter is stored as "0".
            var allLogCount = jContent["allLogCount"] == null ? "0" : jContent["allLogCount"].ToString();
            var user_count = jContent["userCount"] == null ? "0" : jContent["userCount"].ToString();
            var face_count = jContent["faceCount"] == null ? "0" : jContent["faceCount"].ToString();
            var fp_count = jContent["fpCount"] == null ? "0" : jContent["fpCount"].ToString();
            var manager_count = jContent["managerCount"] == null ? "0" : jContent["managerCount"].ToString();
            var objDeviceDAL = new DeviceDAL();
            // The raw poll JSON is stored with the counters, the current time and the fixed
            // "Smart2"/"V536" labels.
            await
             objDeviceDAL.UpdateDeviceLastPingAndDeviceInfoAndOtheresAsync(asDevId, sContent, user_count, fp_count,
                 allLogCount, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "Smart2", face_count, "V536");
            // The tuple fields map in order to response_code, trans_id, cmd_code and the JSON
            // body.
            var sResult2 = await ReceiveCmdAsync(asDevId, ctx);
            await SendResponseToClient(sResult2.Item1, sResult2.Item2, sResult2.Item3, sResult2.Item4, ctx);
        }
        catch (Exception ex)
        {
            WriteLogFile("Error occured in OnReceiveCmd - " + ex.Message, ctx);
            ctx.Response.Close();
            return;
        }
    }

    /// <summary>
    /// Picks the first command row returned for the device and turns it into a command name and
    /// JSON body. It returns (result, command id, command, content), marking the command Running,
    /// and gives ERROR_NO_CMD when there is nothing to send or when building the command fails.
    /// </summary>
    public async Task<Tuple<string, string, string, string>> ReceiveCmdAsync(string asDevId, HttpContext ctx)
    {
        var objDeviceDAL = new DeviceDAL();
        string asCmdContent;
        string sCmdId;
        string sCmd;

        // The "ERROR" start value is always replaced: every branch below sets "OK" or
        // "ERROR_NO_CMD".
        string sResult = "ERROR";
        sCmdId = "";
        sCmd = "";
        asCmdContent = "";
        try
        {
            DataTable dt = await objDeviceDAL.GetHysoonDeviceCommandDataTableAsync(asDevId);
            if (dt.Rows.Count > 0)
            {
                // Only one command goes out per poll, the first row of the data table; the rest
                // wait for later polls.
                DataRow dr = dt.Rows[0];

                var DeviceCommandId = dr["DeviceCommandId"].ToString();
                var HDeviceCommand = dr["HDeviceCommand"].ToString();
                var DeviceCommand = dr["DeviceCommand"].ToString();

                // A blank DeviceCommand falls back to HDeviceCommand, so the generic branch below
                // still has a command name to send.
                if (DeviceCommand == "" && HDeviceCommand != "")
                {
                    DeviceCommand = HDeviceCommand;
                }
                var strParmStr = dr["CmdParmStr"].ToString();

                // Both list commands are sent to the device as GET_USER_ID_LIST with no body;
                // SetCmdResultAsync tells them apart again by the stored name.
                if (HDeviceCommand.Equals("GET_USER_ID_LIST") || HDeviceCommand.Equals("ViewUsersInDevice"))
                {
                    sCmdId = DeviceCommandId;
                    sCmd = "GET_USER_ID_LIST";
                    sResult = "OK";
                }
                else
                {
                    if (HDeviceCommand.Equals("SET_TIME"))
                    {
                        sCmdId = DeviceCommandId;
                        sCmd = "SET_TIME";
                        // The device's stored time zone value is converted to Int16; a non-numeric
                        // value throws, which yields ERROR_NO_CMD and leaves the command unmarked.
                        var strTimeZone = await objDeviceDAL.GetTimeZoneBySerialNumberAsync(asDevId);
                        if (string.IsNullOrWhiteSpace(strTimeZone))
                        {
                            // A blank time zone falls back to the value 330.
                            strTimeZone = "330";
                        }
                        DateTime _date = DateTime.Now;
                        // The device clock is set from
                        // CommonFunction.GetCurrentTimeByTimeZoneValue, not from server local
                        // time, and sent in the 14-character format of
                        // CommonFunction.GetFKTimeString14.
                        _date= CommonFunction.GetCurrentTimeByTimeZoneValue(Convert.ToInt16(strTimeZone));
                        JObject jo = new JObject();
                        jo.Add("syncTime", CommonFunction.GetFKTimeString14(_date));
                        asCmdContent = jo.ToString(Formatting.None);

                        WriteLogFile("jsonstr - " + asCmdContent,ctx);
                        sResult = "OK";

                    }
                    else
                    {
                        if (HDeviceCommand.Equals("SET_USER_INFO") ||
                            HDeviceCommand.Equals("Set Bio"))
                        {
                            sCmdId = DeviceCommandId;

                            sCmd = "SET_USER_INFO";
                            byte[] arrData;
                            // The stored parameter string is decoded back to bytes and then read
                            // as UTF-8 JSON; "Set Bio" rows are sent as SET_USER_INFO.
                            arrData = CommonFunction.ConvertStringToBytes(strParmStr);
                            asCmdContent = Encoding.UTF8.GetString(arrData);
                            WriteLogFile("jsonstr length - " + asCmdContent.Length,ctx);
                            sResult = "OK";
                        }
                        else
                        {
                            if (HDeviceCommand.Equals("SET_DEVICE_SETTING"))
                            {
                                sCmdId = DeviceCommandId;

                                sCmd = "SET_DEVICE_SETTING";
                                byte[] arrData;
                                arrData = CommonFunction.ConvertStringToBytes(strParmStr);
                                asCmdContent = Encoding.UTF8.GetString(arrData);
                                // Control characters other than CR, LF and tab are removed, so the
                                // settings JSON holds only printable text and line breaks.
                                asCmdContent = new string(asCmdContent.Where(c => !char.IsControl(c)
                                                                   || c == '\r'
                                                                   || c == '\n'
                                                                   || c == '\t').ToArray());
                                WriteLogFile("jsonstr - " + asCmdContent,ctx);
                                sResult = "OK";
                            }
                            else
                            {
                                // Other commands are sent as named, with a body only when
                                // parameters are stored.
                                sCmdId = DeviceCommandId;

                                sCmd = DeviceCommand;
                                sResult = "OK";
                                if (!string.IsNullOrWhiteSpace(strParmStr))
                                {
                                    byte[] arrData;
                                    arrData = CommonFunction.ConvertStringToBytes(strParmStr);
                                    asCmdContent = Encoding.UTF8.GetString(arrData);
                                    // The listed byte sequences and all NUL and 0x16 characters
                                    // are removed from the decoded parameters before sending.
                                    asCmdContent = asCmdContent.Replace("G\0\0\0", "").Replace("\0", "").Replace("\x16", "");
                                    WriteLogFile("jsonstr - " + asCmdContent,ctx);
                                }
                            }
                        }
                    }
                }
                WriteLogFile("Update Command Status",ctx);
                // The command is marked Running before the response is written; its final status
                // is set later by SetCmdResultAsync.
                await objDeviceDAL.UpdateDeviceCommandStatusOnlyAsync(DeviceCommandId, "Running", " ", " ");
            }
            else
            {
                // No pending row gives ERROR_NO_CMD with empty id, command and body.
                sResult = "ERROR_NO_CMD";
                sCmdId = "";
                sCmd = "";
                asCmdContent = "";
            }

            dt.Dispose();
        }
        catch (Exception ex)
        {
            // Any failure, including lookup, decoding or status update, is reported to the device
            // as having no command.
            string strEx = ex.Message;
            sResult = "ERROR_NO_CMD";
            sCmdId = "";
            sCmd = "";
            asCmdContent = "";
        }
        return Tuple.Create(sResult, sCmdId, sCmd, asCmdContent);
    }

    /// <summary>
    /// Writes the protocol headers and an optional UTF-8 body, then flushes. The caller supplies
    /// every value, including error codes.
    /// </summary>
    async protected Task SendResponseToClient(string asResponseCode, string asTransId, string asCmdCode, string JsonStr, HttpContext ctx)
    {
        // In the log only, the command code is shown with ERROR_NO_CMD replaced by NO_CMD; the
        // header gets the value unchanged.
        WriteLogFile("SendResponseToClient asResponseCode - " + asResponseCode + " and asTransId=" + asTransId + " and asCmdCode=" + asCmdCode.Replace("ERROR_NO_CMD", "NO_CMD") + " and Length of JsonStr=" + JsonStr.Length, ctx);
        ctx.Response.AddHeader("response_code", asResponseCode);
        ctx.Response.AddHeader("cmd_code", asCmdCode);
        ctx.Response.AddHeader("trans_id", asTransId);
        ctx.Response.ContentType = "application/octet-stream";
        // Content-Length and the body are written only for non-blank JSON, so ERROR_NO_CMD and
        // result acknowledgements go out with headers only.
        if (!string.IsNullOrWhiteSpace(JsonStr))
        {

            var abytJson = Encoding.UTF8.GetBytes(JsonStr);
            ctx.Response.AddHeader("Content-Length", Convert.ToString(abytJson.Length));
            await ctx.Response.OutputStream.WriteAsync(abytJson, 0, abytJson.Length);
        }
        // The flush sends headers even when there is no body.
        await ctx.Response.Output.FlushAsync();
    }

    /// <summary>
    /// Handles one real-time attendance punch: saves its photo when enabled, writes a single-line
    /// file under DeviceLogs, and replies OK. Any failure outside photo saving is logged and closes
    /// the response.
    /// </summary>
    protected async Task OnRealtimeGLogAsync(String asDevId, byte[] abytRequest, HttpContext ctx)
    {
        try
        {
            string sRequest = "";
            // Starts as "in" and keeps that value when the ioMode value matches neither list and
            // no inOut is given.
            string doorMode = "in";
            string strFinalFaceDirection = "";
            sRequest = Encoding.UTF8.GetString(abytRequest);
            WriteLogFile("sRequest - " + sRequest, ctx);
            JObject jRequest = JObject.Parse(sRequest);
            var sStaffBiometricCode = jRequest["userId"].ToString();
            // A missing verifyMode defaults to "Face" (code 1004), unlike the batch path, which
            // defaults to "FP".
            var strVeryfyStr = jRequest["verifyMode"] == null ? "Face" : jRequest["verifyMode"].ToString();
            var strWorkCodeStr = jRequest["ioMode"] == null ? "" : jRequest["ioMode"].ToString();
            var strDoorMode = jRequest["doorMode"] == null ? "" : jRequest["doorMode"].ToString();
            // The names are swapped relative to the JSON keys: strWorkCodeStr holds ioMode and
            // picks in/out, while strIoMode holds workCode and is written in the ioMode column.
            var strIoMode = jRequest["workCode"] == null ? "0" : jRequest["workCode"].ToString();
            var strPunchState = jRequest["inOut"] == null ? "" : jRequest["inOut"].ToString();
            string dateTime = jRequest["time"].ToString();
            string strDate = CommonFunction.ConvertFKTimeToNormalTimeString(dateTime);

            // The same verify mapping as the batch path: label or numeric code gives 1001 to 1004,
            // and unmatched values pass through.
            if (strVeryfyStr.Equals("FP") || strVeryfyStr.Equals("268435456"))
            {
                strVeryfyStr = "1001";

            }
            else if (strVeryfyStr.Equals("Card") || strVeryfyStr.Equals("805306368"))
            {
                strVeryfyStr = "1003";
            }
            else if (strVeryfyStr.Equals("Face") || strVeryfyStr.Equals("1073741824"))
            {
                strVeryfyStr = "1004";
            }
            else if (strVeryfyStr.Equals("Password") || strVeryfyStr.Equals("536870912"))
            {
                strVeryfyStr = "1002";
            }


            try
            {
                // Any photo failure is logged by the inner catch and does not stop the punch from
                // being recorded.
                if (jRequest["logPhoto"] != null)
                {
                    var strPhoto = jRequest["logPhoto"].ToString();
                    if (!string.IsNullOrWhiteSpace(strPhoto))
                    {
                        // Photos for user "0" always go to the blacklisted folder, whatever the
                        // attendance-photo setting says.
                        if (sStaffBiometricCode == "0")
                        {

                            var strBlackListedStaffPhotoPhysicalPath = MainApplicationPath +
                                                                       "//BlackListedEmployeeAttendancePhoto//";
                            if (!Directory.Exists(strBlackListedStaffPhotoPhysicalPath))
                                Directory.CreateDirectory(strBlackListedStaffPhotoPhysicalPath);
                            var attPhotoFilePath = strBlackListedStaffPhotoPhysicalPath +
                                               Convert.ToDateTime(strDate).ToString("yyyyMMddHHmmss") + "-" +
                                               asDevId + ".jpg";
                            await
                                FileAsync.WriteAllBytesAsync(attPhotoFilePath, Convert.FromBase64String(strPhoto));
                        }
                        else
                        {
                            var _objSettingsDAL2 = new SettingsDAL();
                            // Staff photos are stored only when the attendance-photo setting is on
                            // and the user code is a valid file name; the folder itself is created
                            // either way.
                            var _IsSaveAttendancePhoto = _objSettingsDAL2.GetIsSaveAttendancePhoto();
                            var strPhysicalPath = MainApplicationPath + "//EmployeeAttendancePhoto//";
                            if (!Directory.Exists(strPhysicalPath))
                                Directory.CreateDirectory(strPhysicalPath);
                            if (_IsSaveAttendancePhoto && IsValidPhotoFileName(sStaffBiometricCode))
                            {
                                string filePath = strPhysicalPath +
                                                  Convert.ToDateTime(strDate).ToString("yyyyMMddHHmmss") + "-" +
                                                  sStaffBiometricCode + ".jpg";
                                await
                                    FileAsync.WriteAllBytesAsync(filePath, Convert.FromBase64String(strPhoto));


                                var physicalDirectoryPath = _objSettingsDAL2.GetSettingsScalerStr("MasterSettings",
                                    "PayrollWebPhysicalDirectory", "");
                                // The payroll copy is written under the
                                // PayrollWebPhysicalDirectory setting without checking that the
                                // directory exists; any failure is logged by the catch below.
                                var strPhysicalPayrollPath = physicalDirectoryPath + "//EmployeeAttendancePhoto//";
                                var attPhotoFilePath = strPhysicalPayrollPath +
                                                   Convert.ToDateTime(strDate).ToString("yyyyMMddHHmmss") + "-" +
                                                   sStaffBiometricCode + ".jpg";
                                await
                                    FileAsync.WriteAllBytesAsync(attPhotoFilePath, Convert.FromBase64String(strPhoto));
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                WriteLogFile("Error occured -" + ex.Message, ctx);
            }


            var objDeviceDAL = new DeviceDAL();
            var objBiometric = await objDeviceDAL.GetDeviceDetailsbySerialNumberAsync(asDevId);

            // A line is written only for a known device, a real user code other than "0", and a
            // non-empty doorMode. Every other punch still gets the OK reply.
            if (objBiometric.BiometricId > 0 && !string.IsNullOrWhiteSpace(sStaffBiometricCode)
                && sStaffBiometricCode != "0" && !string.IsNullOrWhiteSpace(strDoorMode))
            {
                var objSettingsDAL = new SettingsDAL();
                var currentApplicationTime = Convert.ToDateTime(objBiometric.LastLogDownloadDate);
                StringBuilder sbToWrite = new StringBuilder();

                // The ioMode value picks in or out from these two fixed lists; a value in neither
                // list keeps the "in" default.
                if (strWorkCodeStr.Equals("1") || strWorkCodeStr.Equals("3") ||
                    strWorkCodeStr.Equals("5") ||
                    strWorkCodeStr.Equals("2305") || strWorkCodeStr.Equals("2307") ||
                    strWorkCodeStr.Equals("2309") ||
                    strWorkCodeStr.Equals("285212681") || strWorkCodeStr.Equals("16777216")
                    || strWorkCodeStr.Equals("16777225")
                    )
                {
                    doorMode = "in";
                }
                else if (strWorkCodeStr.Equals("0") || strWorkCodeStr.Equals("2") ||
                         strWorkCodeStr.Equals("4") ||
                         strWorkCodeStr.Equals("6") ||
                         strWorkCodeStr.Equals("2306") || strWorkCodeStr.Equals("2308") ||
                         strWorkCodeStr.Equals("2310") ||
                         strWorkCodeStr.Equals("553648137")
                    || strWorkCodeStr.Equals("33554432")
                    || strWorkCodeStr.Equals("301989897")
                    || strWorkCodeStr.Equals("33554441")
                    )
                {
                    doorMode = "out";
                }
                // A non-empty inOut overrides the ioMode mapping: "IN" gives in, and any other
                // value gives out.
                if (!string.IsNullOrWhiteSpace(strPunchState))
                {
                    if (strPunchState.Equals("IN"))
                    {
                        doorMode = "in";
                    }
                    else
                    {
                        doorMode = "out";
                    }
                }


                WriteLogFile("BiometricDirection -" + objBiometric.BiometricDirection, ctx);

                // As in the batch path, the device's configured direction can force in or out, and
                // "Alternate" or a blank result becomes a single space.
                strFinalFaceDirection = doorMode;
                if (objBiometric.BiometricDirection == "In Device")
                {
                    strFinalFaceDirection = "in";
                }
                else if (objBiometric.BiometricDirection == "Out Device")
                {
                    strFinalFaceDirection = "out";
                }
                else if (objBiometric.BiometricDirection == "System Direction(In\\Out Device)")
                {
                    strFinalFaceDirection = doorMode;
                }
                else if (objBiometric.BiometricDirection.Equals("Alternate In\\Out Device"))
                {
                    strFinalFaceDirection = " ";
                }

                if (string.IsNullOrWhiteSpace(strFinalFaceDirection))
                {
                    strFinalFaceDirection = " ";
                }
                // Uses the same leading columns as the batch file, but ends with the raw ioMode
                // value instead of the blank and fixed reserved columns.
                sbToWrite.AppendLine(objBiometric.BiometricId + ","
                                     + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + ","
                                     + sStaffBiometricCode + ","
                                     + strDate + ","
                                     + doorMode + ","
                                     + strFinalFaceDirection + ","
                                     + strIoMode + ",0,"
                                     + strVeryfyStr + ",0,0," + strWorkCodeStr);


                var strLogType = "9999";
                // Named like the batch files: device id, 9999, punch time, then current time to
                // ticks; each punch gets its own file.
                var strLatestLogFileName = objBiometric.BiometricId + "_" + strLogType + "_" +
                                           Convert.ToDateTime(strDate).ToString("yyyy-MM-dd HH-mm-ss") +
                                           "_" + DateTime.Now.ToString("yyyyMMddHHmmssfffffff");
                if (!Directory.Exists(MainApplicationPath + "//DeviceLogs"))
                {
                    Directory.CreateDirectory(MainApplicationPath + "//DeviceLogs");

                }
                await
                    FileAsync.WriteAllTextAsync(
                        MainApplicationPath + "//DeviceLogs//" + strLatestLogFileName,
                        sbToWrite.ToString());
            }

            // Reached on success whether or not a line was written, so the device always sees OK
            // for a punch that parsed.
            ctx.Response.AddHeader("response_code", "OK");
            ctx.Response.ContentType = "application/octet-stream";
            ctx.Response.AddHeader("Content-Length", Convert.ToString(0));
            ctx.Response.Flush();
        }
        catch (Exception ex)
        {
            WriteLogFile("Error occured - " + ex.Message, ctx);
            ctx.Response.Close();
            return;
        }
    }

    /// <summary>
    /// Reads exactly Content-Length bytes from the request. It returns (0, empty) when the header
    /// is missing, invalid or below 1, and (-1, empty) when the stream ends early.
    /// </summary>
    protected async Task<Tuple<int, byte[]>> GetRequestStreamBytesAsync(HttpContext ctx)
    {
        int nContentLen;
        byte[] abytContent;

        try
        {
            var sContentLen = ctx.Request.Headers["Content-Length"];
            // A non-numeric or missing Content-Length is treated as 0, so no body is read.
            if (!int.TryParse(sContentLen, out nContentLen))
            {
                nContentLen = 0;
            }
        }
        catch
        {
            nContentLen = 0;
        }

        if (nContentLen < 1)
        {
            return (Tuple.Create(0, new byte[0]));
        }

        Stream objReqStrm;

        objReqStrm = ctx.Request.InputStream;
        abytContent = new Byte[nContentLen];
        var totBytesRead = 0;

        // Reads loop because one ReadAsync may return fewer bytes. For example, with length 10, a
        // first read of 6 is followed by a read of 4 at offset 6.
        while (totBytesRead < nContentLen)
        {
            var bytesRead = await objReqStrm.ReadAsync(abytContent, totBytesRead,
                nContentLen - totBytesRead).ConfigureAwait(false);
            // A zero-byte read means the client sent less than it declared, so the partial data is
            // discarded.
            if (bytesRead == 0)
            {
                return (Tuple.Create(-1, new byte[0]));
            }
            totBytesRead += bytesRead;
        }

        if (totBytesRead != nContentLen)
        {
            return (Tuple.Create(-1, new byte[0]));
        }

        return (Tuple.Create(nContentLen, abytContent));
    }

    /// <summary>
    /// Shared logger named "PushDataCollectorLogger"; WriteLogFile sends output to it only for
    /// selected devices.
    /// </summary>
    private static readonly ILog log = LogManager.GetLogger("PushDataCollectorLogger");

    /// <summary>
    /// Accepts a name only when it is non-blank, holds no character from
    /// Path.GetInvalidFileNameChars (which includes directory separators), and is not "." or "..".
    /// </summary>
    private static bool IsValidPhotoFileName(string name)
    {
        return !string.IsNullOrWhiteSpace(name)
               && name.IndexOfAny(Path.GetInvalidFileNameChars()) < 0
               && name != "." && name != "..";
    }


    /// <summary>
    /// Logs a message only for devices listed in the push-log setting, and reads that setting again
    /// on every call.
    /// </summary>
    private void WriteLogFile(String strMessage,HttpContext ctx)
    {
        var deviceSerialNumber = ctx.Request.Headers["dev_id"];

        var objSettingsDAL = new SettingsDAL();
        var strLogDevices = objSettingsDAL.GetPushLogsDevices();
        // The match is a substring test on the setting string, so a serial that is part of a
        // longer listed serial also turns logging on.
        if (!string.IsNullOrWhiteSpace(strLogDevices) && strLogDevices.Contains(deviceSerialNumber))
        {
            log.Info("{" + DateTime.Now + "} for DeviceSerialNumber " + deviceSerialNumber + "---->" + strMessage);
        }
    }

    #endregion
}
