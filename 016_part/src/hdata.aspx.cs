/*
 * Serves HTTP requests from attendance devices and routes each one by its request_code header.
 * Page_Load checks the headers and reads the body. Bodies sent in numbered blocks are joined in
 * per-device application state, and the joined body goes to one of four handlers. The
 * receive-command handler hands the device its first queued database command and marks it Running.
 * The command-result handler saves returned logs, user lists or enrollment data and records the
 * command status. The realtime handlers store single attendance punches and enrollments, either
 * through DeviceDAL or, when the push data collector setting is on, as text files under the
 * application base directory.
 */
using FKDataHS100;
using FKDataHS101;
using FKDataHS200;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library;
using eTimeMate_Library.Data_Access_Layler;
using ClassObj = eTimeMate_Library.ClassObj;
using System.Reflection;
using log4net;


public partial class hdata : Page, System.Web.SessionState.IRequiresSessionState
{

    //*********DEVICE KEYS*********               
    private const string REQ_CODE_RECV_CMD = "receive_cmd";         // Device --> FK
    private const string REQ_CODE_SEND_CMD_RESULT = "send_cmd_result";  // Device --> FK
    private const string REQ_CODE_REALTIME_GLOG = "realtime_glog"; // Device --> FK
    private const string REQ_CODE_REALTIME_ENROLL = "realtime_enroll_data"; //Device --> FK
    //*********************************       
    bool IsUsePushDataCollectorService;
    /// <summary>
    /// Shared class-wide log4net logger; every trace line in this page goes through WriteLogFile
    /// into it.
    /// </summary>
    private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    #region "WEB METHODS"
    /// <summary>
    /// Writes one info entry to the shared logger, prefixed with a fixed page tag and the current
    /// server time.
    /// </summary>
    private void WriteLogFile(string strMessage)
    {
        string sDevId = Request.Headers["dev_id"];
        log.Info("default.aspx{" + DateTime.Now + " --- sDevId ---}" + strMessage);
    }

    #endregion



    #region "EXECUTE ACTIONS"
    /// <summary>
    /// Entry point for each device request. Validates request_code and dev_id, records a ping,
    /// loads the collector setting into IsUsePushDataCollectorService, and reads the body. It then
    /// either stores a numbered block and replies at once, or joins any stored blocks with this
    /// body and dispatches by request code. Every handler relies on IsUsePushDataCollectorService,
    /// so it must be set before dispatch.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        String sDevId;
        string sRequestCode;
        String sTransId = "";
        Byte[] abytContent;
        Int32 lenContent;
        Byte[] abytReceived = new byte[0];
        Int32 nBlkLen;
        Int32 nBlkNo;
        Int32 res;
        Byte[] abytBlkData;

        // A request_code that fails the 32-character check closes the connection with no
        // response_code header, so the device gets no reply to act on.
        sRequestCode = Request.Headers["request_code"];
        WriteLogFile("sRequestCode - " + sRequestCode);
        if (CommonFunction.IsValidEngDigitString(sRequestCode, 32) == false)
        {
            Response.Close();
            return;
        }
        try
        {
            // cmd_id is read after trans_id, so when a device sends both headers the cmd_id value
            // wins; the exception path just leaves the id empty.
            if (Request.Headers["trans_id"] != null)
            {
                sTransId = Request.Headers["trans_id"];
            }
            if (Request.Headers["cmd_id"] != null)
            {
                sTransId = Request.Headers["cmd_id"];
            }
        }
        catch (Exception ex)
        {
            sTransId = "";
        }

        WriteLogFile("sTransId - " + sTransId);
        sDevId = Request.Headers["dev_id"];
        // dev_id is checked with an 18-character limit before any database work, so invalid
        // devices never touch the database.
        if (CommonFunction.IsValidEngDigitString(sDevId, 18) == false)
        {
            Response.Close();
            return;
        }
        // Each DAL in this page is built with a null tenant context and the session's user object,
        // the same pattern used in every method below.
        DeviceDAL objDeviceDAL = new DeviceDAL((ClassObj.TenantDbContext)null, System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser);

        // to update a device last ping time     
        objDeviceDAL.UpdateDeviceLastPing(sDevId);
        SettingsDAL objSettingsDAL = new SettingsDAL((ClassObj.TenantDbContext)null, System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser);
        IsUsePushDataCollectorService = objSettingsDAL.IsUsePushDataCollectorService();
        // GetRequestStreamBytes returns -1 only when fewer bytes arrived than Content-Length
        // announced; a missing or zero length gives 0 and an empty body, which continues.
        lenContent = GetRequestStreamBytes(out abytContent);
        if (lenContent < 0)
        {
            WriteLogFile("lenContent is less than 0  ");
            Response.Close();
            return;
        }

        // Convert.ToInt32 of a missing header gives 0, so a request without blk_no is treated as a
        // single-block or final body. The blk_len value is only logged.
        nBlkNo = Convert.ToInt32(Request.Headers["blk_no"]);
        nBlkLen = Convert.ToInt32(Request.Headers["blk_len"]);
        WriteLogFile("nBlkNo -  " + nBlkNo);
        WriteLogFile("nBlkLen -  " + nBlkLen);

        WriteLogFile("sDevId - " + sDevId);

        // A positive block number means more data follows: the block is buffered and the device
        // gets OK with no command. For example, blocks 1 and 2 are stored here, then a request
        // with blk_no 0 carries the last part and triggers dispatch.
        if (nBlkNo > 0)
        {
            res = AddBlockData(sDevId, nBlkNo, abytContent);

            if (res != 0)
            {
                WriteLogFile("Error in  AddBlockData ERROR_ADD_BLOCK_DATA  ");
                SendResponseToClient("ERROR_ADD_BLOCK_DATA",
                    sTransId,
                    "",
                    abytReceived);
                return;
            }

            SendResponseToClient("OK",
                sTransId,
                "",
                abytReceived);
            return;
        }
        else if (nBlkNo < 0)
        {
            WriteLogFile("Error in  nBlkNo < 0 ERROR_INVLAID_BLOCK_NO  ");
            SendResponseToClient("ERROR_INVLAID_BLOCK_NO",
                sTransId,
                "",
                abytReceived);
            return;
        }

        // Takes any buffered blocks for this device out of application state (empty if none) and
        // appends the current body, giving the full payload for the handler. The return code is
        // not checked.
        res = GetBlockDataAndRemove(sDevId, out abytBlkData);
        CommonFunction.ConcateByteArray(ref abytBlkData, abytContent);

        if (sRequestCode == REQ_CODE_RECV_CMD)
        {
            // Stale block buffers of all devices are swept only on receive_cmd requests, the kind
            // a device sends when polling for work.
            RemoveOldBlockStream();
            OnReceiveCmd(sDevId, sTransId, abytBlkData);
            return;
        }
        if (sRequestCode == REQ_CODE_SEND_CMD_RESULT)
        {
            OnSendCmdResult(sDevId, sTransId, abytBlkData);
            return;

        }
        if (sRequestCode == REQ_CODE_REALTIME_GLOG)
        {
            OnRealtimeGLog(sDevId, abytBlkData);
            return;
        }
        if (sRequestCode == REQ_CODE_REALTIME_ENROLL)
        {
            OnRealtimeEnrollData(sDevId, abytBlkData);
            return;
        }

        // Request codes are compared case-sensitively against the four constants; anything else
        // gets this error with an empty body.
        SendResponseToClient("ERROR_INVLAID_REQUEST_CODE",
            sTransId,
            "",
            abytReceived);
    }




    /// <summary>
    /// Handles send_cmd_result. The device's return code comes from the cmd_return_code header.
    /// SetCmdResult stores the result and picks the response code, and the reply carries no
    /// parameter bytes. A missing header throws, and the connection is closed without a reply.
    /// </summary>
    protected void OnSendCmdResult(String asDevId, String asTransId, Byte[] abytRequest)
    {
        Byte[] abytCmdResult;
        Byte[] abytCmdParam;
        string sResponseCode;
        String sTransId;
        abytCmdResult = abytRequest;
        abytCmdParam = new byte[0];
        sTransId = asTransId;
        string sReturnCode;

        try
        {

            sReturnCode = Request.Headers["cmd_return_code"].ToString();
            WriteLogFile("OnSendCmdResult asDevId-" + asDevId + " and asTransId-" + asTransId + " and abytRequest length - " + abytRequest.Length + " and sReturnCode-" + sReturnCode);

            SetCmdResult(sTransId, asDevId, sReturnCode, abytCmdResult, out sResponseCode);

            SendResponseToClient(sResponseCode,
                asTransId,    // Mandatory
                "",       // Optinal
                abytCmdParam);


        }
        catch (Exception ex)
        {
            Response.Close();
        }
    }

    /// <summary>
    /// Looks up which command the transaction id belongs to and saves the device's result by that
    /// command's type. GET_LOG_DATA, GET_USER_ID_LIST/ViewUsersInDevice and GET_USER_INFO each
    /// store data; SET_USER_INFO queues a read-back. Finally it records the return code and a
    /// Success/Failure status. A failed save returns early with its own error code, leaving the
    /// stored status unchanged; any exception yields ERROR_DB_ACCESS.
    /// </summary>
    public void SetCmdResult(String asTransId,
                          String asDevId,
                          String asReturnCode,
                          Byte[] abytCmdResult,
                          out String asResponseCode)
    {
        try
        {
            DeviceDAL objDeviceDAL = new DeviceDAL((ClassObj.TenantDbContext)null, System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser);
            string CommandCode = objDeviceDAL.GetHysoonDeviceCommandByDeviceCommandId(asTransId);
            WriteLogFile("OnSendCmdResult asDevId-" + asDevId + " and asTransId-" + asTransId + " and abytCmdResult length - " + abytCmdResult.Length + " and CommandCode-" + CommandCode);
            if (CommandCode == "GET_LOG_DATA")
            {
                if (SaveCmdResultLogData(asTransId, asDevId, abytCmdResult) == false)
                {
                    asResponseCode = "ERROR_DB_SAVE_LOG";
                    return;
                }
            }

            if (CommandCode == "GET_USER_ID_LIST" || CommandCode == "ViewUsersInDevice")
            {
                if (SaveUserIdList(asTransId, asDevId, abytCmdResult, CommandCode) == false)
                {
                    asResponseCode = "ERROR_DB_SAVE_USER_ID_LIST";
                    return;
                }
            }
            if (CommandCode == "GET_USER_INFO")
            {

                // The GET_USER_INFO result has the same body layout as a realtime enrollment, so
                // the same parser stores it.
                AddEmployeeBioData(asDevId, abytCmdResult);
                asResponseCode = "OK";

            }
            if (CommandCode == "SET_USER_INFO")
            {
                // The stored title is expected to look like "Upload User 105"; stripping the
                // prefix gives "105", and a GET_USER_INFO command is queued for that user so the
                // server reads back what it just wrote.
                string Title = objDeviceDAL.GetHysoonDeviceCommandTitleByDeviceCommandId(asTransId);
                string EmployeeCodeInDevice = Title.Replace("Upload User ", "");
                AddDeviceCommandToGetUserInfo(EmployeeCodeInDevice.Trim(), asDevId);
            }

            string Status = "Success";
            // The return code is compared case-insensitively, so "OK" or "ok" count as Success and
            // every other value, including an empty one, as Failure.
            if (asReturnCode.ToLower()=="ok")
            {
                Status="Success";
            }
            else
            {
                Status="Failure";
            }
            objDeviceDAL.UpdateHysoonDeviceCommandStatus(asTransId, asReturnCode, Status);
            asResponseCode = "OK";
        }
        catch (Exception ex)
        {
            // Any exception, including one from the handlers above, skips the status update and
            // reports ERROR_DB_ACCESS to the device.
            asResponseCode = "ERROR_DB_ACCESS";
        }
    }

/// <summary>
/// Handles receive_cmd, where the device polls for work. The body is a length-prefixed JSON text
/// holding fk_name, fk_time and fk_info. ReceiveCmd picks the next queued command, and the reply
/// carries its id, code and binary parameter. An empty or unparsable body, or a missing key, closes
/// the connection without a reply.
/// </summary>
protected void OnReceiveCmd(String asDevId, String asTransId, Byte[] abytReuest)
{
    String sDevName;
    String sDevTime;
    String sDevInfo;
    String sTransId;
    String sResponseCode;
    String sCmdCode;
    Byte[] abytCmdParamBin;
    Byte[] abytRequest;
    String sRequestInfo;

    abytRequest = abytReuest;
    sTransId = asTransId;
    WriteLogFile("On Receive Command triggered");
    try
    {

        // Decode HTTP Body to JSON text
        sRequestInfo = GetStringFromBSCommBuffer(abytRequest);

        if (sRequestInfo.Length == 0)
        {
            Response.Close();
            return;
        }

        JObject jo = JObject.Parse(sRequestInfo);
        sDevName = jo["fk_name"].ToString();
        sDevTime = jo["fk_time"].ToString();
        // fk_info is re-serialized as compact JSON because ReceiveCmd stores it as the device's
        // info. SaveCmdResultLogData later reads fk_bin_data_lib from that stored info.
        sDevInfo = (jo["fk_info"]).ToString(Formatting.None);



        Byte[] abytCmdParam = new byte[0];
        ReceiveCmd(asDevId,
            sDevName,
            sDevTime,
            sDevInfo,
            out sResponseCode,
            out sTransId,
            out sCmdCode,
            out abytCmdParamBin);

        SendResponseToClient(sResponseCode,
            sTransId,    // Mandatory
            sCmdCode,       // Optinal
            abytCmdParamBin);


    }
    catch (Exception ex)
    {
        WriteLogFile("Error occured in OnReceiveCmd - " + ex.Message);
        Response.Close();
    }
}
/// <summary>
/// Builds the length-prefixed buffer the device expects: a 4-byte length from BitConverter (UTF-8
/// byte count plus one), the UTF-8 bytes, then one zero byte. For example, "{}" gives length 3 and
/// a 7-byte buffer. An empty string yields an empty buffer and still returns true.
/// GetStringFromBSCommBuffer reverses it, dropping the trailing zero.
/// </summary>
public bool CreateBSCommBufferFromString(string asCmdParamText, out byte[] abytBuffer)
{
    abytBuffer = new byte[0];
    try
    {
        if (asCmdParamText.Length == 0)
        {
            return true;
        }
        Byte[] abytString = System.Text.Encoding.UTF8.GetBytes(asCmdParamText);
        Byte[] abytStringLen = BitConverter.GetBytes((UInt32)(abytString.Length + 1));
        abytBuffer = new Byte[4 + abytString.Length + 1];
        abytStringLen.CopyTo(abytBuffer, 0);
        abytString.CopyTo(abytBuffer, 4);
        abytBuffer[4 + abytString.Length] = 0;
        return true;
    }
    catch
    {
        abytBuffer = new byte[0];
        return false;
    }
}
/// <summary>
/// Records the device's info, then takes only the first row of the pending-command table for this
/// device, so ordering is up to that DAL query. The stored command name is mapped to the code sent
/// to the device, and the row is marked Running. No row gives ERROR_NO_CMD; any exception gives
/// ERROR with empty outputs.
/// </summary>
public void ReceiveCmd(String asDevId,
                        String asDevName,
                        String asDevTime,
                        String asDevInfo,
                        out String asResponseCode,
                        out String asTransId,
                        out String asCmdCode,
                        out Byte[] abytCmdParamBin)
{
    try
    {
        asResponseCode = "ERROR";
        asTransId = "";
        asCmdCode = "";
        abytCmdParamBin = new byte[0];
        DeviceDAL objDeviceDAL = new DeviceDAL((ClassObj.TenantDbContext)null, System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser);
        // The fixed third argument is passed through unchanged to the DAL along with the compact
        // fk_info text.
        objDeviceDAL.UpdateDeviceLastPingAndDeviceInfo(asDevId, asDevInfo, "Smart2");
        DataTable objHysoon_Device_Command_DataTable = objDeviceDAL.GetHysoonDeviceCommandDataTable(asDevId);
        if (objHysoon_Device_Command_DataTable.Rows.Count > 0)
        {
            DataRow objHysoon_Device_Command_DataRow = objHysoon_Device_Command_DataTable.Rows[0];
                string DeviceCommandId = objHysoon_Device_Command_DataRow["DeviceCommandId"].ToString();
                string HDeviceCommand = objHysoon_Device_Command_DataRow["HDeviceCommand"].ToString();
                string DeviceCommand = objHysoon_Device_Command_DataRow["DeviceCommand"].ToString();
                // CmdParmStr holds the command parameter in the "n$n$...$" text form made by
                // ConvertBytesToString; the branches below decode it back to bytes with
                // ConvertStringToBytes.
                string CurEnrollData = objHysoon_Device_Command_DataRow["CmdParmStr"].ToString();
                WriteLogFile("Got the command DeviceCommandId - " + DeviceCommandId + " and HDeviceCommand=" + HDeviceCommand + " and DeviceCommand=" + DeviceCommand + " and CmdParmStr=" + CurEnrollData);
                    
                if (HDeviceCommand == "RESET_FK")
                {
                    asTransId = DeviceCommandId;
                    asCmdCode = "RESET_FK";
                    asResponseCode = "OK";
                }
                else if (HDeviceCommand == "GET_USER_ID_LIST" || HDeviceCommand == "ViewUsersInDevice")
                {
                    asTransId = DeviceCommandId;
                    asCmdCode = "GET_USER_ID_LIST";
                    asResponseCode = "OK";
                }
                else if (HDeviceCommand == "GET_LOG_DATA")
                {
                    asTransId = DeviceCommandId;
                    asCmdCode = "GET_LOG_DATA";
                    asResponseCode = "OK";
                }
                else if (HDeviceCommand == "SET_TIME")
                {
                    asTransId = DeviceCommandId;
                    asCmdCode = "SET_TIME";
                    // SET_TIME carries no stored parameter; the JSON is built here from the
                    // server's current time, formatted by GetFKTimeString14.
                    string sCmdParamStr = "{\"time\":\"" + CommonFunction.GetFKTimeString14(DateTime.Now) + "\"}";
                    CreateBSCommBufferFromString(sCmdParamStr, out abytCmdParamBin);

                    asResponseCode = "OK";
                }
                else if (HDeviceCommand == "SET_USER_INFO" || HDeviceCommand == "Set Bio")
                {
                    asTransId = DeviceCommandId;
                    asCmdCode = "SET_USER_INFO";
                    asResponseCode = "OK";
                    abytCmdParamBin = ConvertStringToBytes(CurEnrollData);
                }
                else if (HDeviceCommand == "DELETE_USER")
                {
                    asTransId = DeviceCommandId;
                    asCmdCode = "DELETE_USER";
                    asResponseCode = "OK";
                    abytCmdParamBin = ConvertStringToBytes(CurEnrollData);
                }
                else if (HDeviceCommand == "GET_USER_INFO")
                {
                    asTransId = DeviceCommandId;
                    asCmdCode = "GET_USER_INFO";
                    asResponseCode = "OK";
                    abytCmdParamBin = ConvertStringToBytes(CurEnrollData);
                }
                else
                {
                    // Any other command name is passed to the device unchanged with no parameter
                    // bytes.
                    asTransId = DeviceCommandId;
                    asCmdCode = HDeviceCommand;
                    asResponseCode = "OK";
                }

                // Marked Running as soon as it is handed out. That row then needs a status update
                // (done in SetCmdResult) before this method can stop serving it first, assuming
                // the DAL only selects commands that are not yet running.
                objDeviceDAL.UpdateHysoonDeviceCommandStatus(DeviceCommandId, "", "Running");
            }
        else
        {
            asResponseCode = "ERROR_NO_CMD";
            asTransId = "";
            asCmdCode = "";
        }
    }
    catch (Exception ex)
    {
        string sMessage = ex.Message;
        asResponseCode = "ERROR";
        asTransId = "";
        asCmdCode = "";
        abytCmdParamBin = new byte[0];
    }
}


/// <summary>
/// Handles realtime_glog, a single attendance punch pushed by the device. The JSON part of the body
/// gives the user, verify mode, in/out mode and punch time. For a known device the punch is saved
/// as one comma-separated line, either through the DAL or as a file for the collector service. The
/// device gets OK with an empty body even when the punch is skipped.
/// </summary>
protected void OnRealtimeGLog(String asDevId, Byte[] abytRequest)
{
    String sRequestInfo = "";
    Byte[] abytRequestBody = abytRequest;
    Byte[] abytThumbTemplate = new byte[0];
    String sInOutMode = "";
    String sInOutMode1 = "";
    try
    {

        // The body holds a JSON text and may also hold one binary block; only the text is used
        // below.
        GetStringAnd1stBinaryFromBSCommBuffer(abytRequestBody, out sRequestInfo, out abytThumbTemplate);

        if (sRequestInfo.Length == 0)
        {
            WriteLogFile("Zero request length - ");
            Response.Close();
            return;
        }

        JObject jo = JObject.Parse(sRequestInfo);
        string sFKDataLib = jo["fk_bin_data_lib"].ToString();
        WriteLogFile("sFKBinDataLib - " + sFKDataLib);
        if (sFKDataLib.Length == 0)
        {
            Response.AddHeader("response_code", "ERROR_INVALID_LIB_NAME");
            Response.ContentType = "application/octet-stream";
            Response.AddHeader("Content-Length", Convert.ToString(0));
            Response.Close();
        }

        string sUserId = jo["user_id"].ToString();
        string sVerifyMode = jo["verify_mode"].ToString();

        string sIoMode = jo["io_mode"].ToString();
        string sIoTime = jo["io_time"].ToString();

        // User ids containing "-" are not recorded, but the device still receives OK below.
        if(sUserId.Contains("-") == false)
        {
            try
            {
                string sLogImageStr = jo["log_image"].ToString();
            }
            catch (Exception ex)
            {

            }
            



            DeviceDAL objDeviceDAL = new DeviceDAL((ClassObj.TenantDbContext)null, System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser);

            // Punches are stored only when the serial number matches a registered device
            // (BiometricId > 0); otherwise the device is still answered OK.
            Biometric objDevice = objDeviceDAL.GetDeviceDetailsbySerialNumber(asDevId, "");

            if (objDevice.BiometricId > 0)
            {

                SettingsDAL objSettingsDAL = new SettingsDAL((ClassObj.TenantDbContext)null, System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser);
                ParallelDatabaseExport objParallelDatabaseExport = objSettingsDAL.GetParallelDatabaseExportDetails();

                string DeviceId = objDevice.BiometricId.ToString();
                // The value is converted from LastLogDownloadDate, so a stored value that cannot
                // be converted throws here and closes the connection.
                DateTime newlastdownloaddate = Convert.ToDateTime(objDevice.LastLogDownloadDate);
                StringBuilder objStringBuilder = new StringBuilder();
                string sIoTimeVal = CommonFunction.ConvertFKTimeToNormalTimeString(sIoTime);
                // Maps the device's io_mode to a direction: 0, 3, 4 and 9 mean "in", and 1, 2, 5
                // and 8 mean "out". Any other value leaves it empty. For example, io_mode "5"
                // gives "out".
                if (sIoMode.Equals("0"))
                {
                    sInOutMode1 = "in";
                }
                else if (sIoMode.Equals("1"))
                {
                    sInOutMode1 = "out";
                }
                else if (sIoMode.Equals("2"))
                {
                    sInOutMode1 = "out";
                }
                else if (sIoMode.Equals("3"))
                {
                    sInOutMode1 = "in";
                }
                else if (sIoMode.Equals("4"))
                {
                    sInOutMode1 = "in";
                }
                else if (sIoMode.Equals("5"))
                {
                    sInOutMode1 = "out";
                }
                else if (sIoMode.Equals("8"))
                {
                    sInOutMode1 = "out";
                }
                else if (sIoMode.Equals("9"))
                {
                    sInOutMode1 = "in";
                }
                sInOutMode = sInOutMode1;
                // The configured device direction overrides the punch's own mode: In or Out
                // devices force it, the system-direction setting keeps it, and the alternate
                // setting blanks it to a space. Example: io_mode "0" on an "Out Device" gives
                // sInOutMode1 "in" and sInOutMode "out", and both are written.
                if (objDevice.BiometricDirection == "In Device")
                {
                    sInOutMode = "in";
                }
                else if (objDevice.BiometricDirection == "Out Device")
                {
                    sInOutMode = "out";
                }
                else if (objDevice.BiometricDirection == "System Direction(In\\Out Device)")
                {
                    sInOutMode = sInOutMode1;
                }
                else if (objDevice.BiometricDirection.Equals("Alternate In\\Out Device"))
                {
                    sInOutMode = " ";
                }
                // An empty direction is replaced with a single space, so the column in the line
                // below is never empty.
                if (sInOutMode == "")
                {
                    sInOutMode = " ";
                }
                // Line layout: device id, receive time to the minute, user id, punch time,
                // device-reported direction, effective direction, two zero fields, verify mode,
                // two zero fields.
                objStringBuilder.AppendLine(DeviceId + "," + DateTime.Now.ToString("yyyy-MM-dd HH:mm") + "," + sUserId + "," + sIoTimeVal + "," + sInOutMode1 + "," + sInOutMode + ",0,0," + sVerifyMode + ",0,0");
                if (!IsUsePushDataCollectorService)
                {
                    try
                    {
                        // Direct mode writes the punch and its parallel-database copy. A failure
                        // is logged and rethrown, so the outer catch closes the connection and the
                        // device gets no OK.
                        objDeviceDAL.AddPushDeviceLogs(objStringBuilder, sIoTimeVal, DeviceId, "0");
                        objDeviceDAL.InsertParallelDatabaseLogs(objDevice, objParallelDatabaseExport, sUserId, sIoTimeVal, sInOutMode1, "", "");
                    }
                    catch (Exception ex)
                    {
                        WriteLogFile("Error occured while saving realtime log - " + ex.Message);
                        throw;
                    }
                }
                else
                {
                    string sVerifyInfoFileName = "9999";
                    // The file name joins the device id, a fixed middle part, the punch time and
                    // the current time to seven fractional digits. The last part keeps names
                    // distinct when the same punch time arrives twice.
                    string sFileName = DeviceId + "_" + sVerifyInfoFileName + "_" + Convert.ToDateTime(sIoTimeVal).ToString("yyyy-MM-dd HH-mm-ss") + "_" + DateTime.Now.ToString("yyyyMMddHHmmssfffffff");

                    // DeviceLogs is created on demand, because File.WriteAllText does not create
                    // missing directories.
                    if (!Directory.Exists(AppDomain.CurrentDomain.BaseDirectory + "DeviceLogs"))
                    {
                        Directory.CreateDirectory(AppDomain.CurrentDomain.BaseDirectory + "DeviceLogs");
                    }

                    File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + "DeviceLogs\\" + sFileName, objStringBuilder.ToString());

                }

            }

        
        }
        // Success reply: response_code OK and a zero-length body; no cmd_id header is sent for
        // realtime pushes.
        Response.AddHeader("response_code", "OK");
        Response.ContentType = "application/octet-stream";
        Response.AddHeader("Content-Length", Convert.ToString(0));
        Response.Flush();

    }
    catch (Exception ex)
    {
        WriteLogFile("Error occured - " + ex.Message);
        Response.Close();
    }
}


/// <summary>
/// Handles realtime_enroll_data by storing the user and their enrollment entries, then answers OK
/// with an empty body; any exception closes the connection instead.
/// </summary>
protected void OnRealtimeEnrollData(String asDevId, Byte[] abytRequest)
{
    try
    {

        AddEmployeeBioData(asDevId, abytRequest);


        Response.AddHeader("response_code", "OK");
        Response.ContentType = "application/octet-stream";
        Response.AddHeader("Content-Length", Convert.ToString(0));
        Response.Flush();
    }
    catch (Exception ex)
    {
        Response.Close();
    }

}

/// <summary>
/// Parses a user's enrollment from the length-prefixed JSON. In direct mode it stores one row per
/// enroll_data_array entry, then one basic user row. In collector mode it writes the same facts as
/// tab-separated text files under EmployeeBio. The stored fingerprint text is the whole raw request
/// body encoded by ConvertBytesToString, the same for every entry.
/// </summary>
private void AddEmployeeBioData(string asDevId, Byte[] abytRequest)
{

    String sRequestInfo = "";
    Byte[] abytRequestBody = abytRequest;
    string sFullBiodata = ConvertBytesToString(abytRequestBody);
    sRequestInfo = GetStringFromBSCommBuffer(abytRequestBody);

    if (sRequestInfo.Length == 0)
    {
        Response.Close();
        return;
    }

    JObject jo = JObject.Parse(sRequestInfo);

    string EmployeeCodeInDevice = jo["user_id"].ToString().Trim();
    string EmployeeName = jo["user_name"].ToString().Trim();

    string UserPrivilege = jo["user_privilege"].ToString().Trim();
    // Only the exact value "USER" maps to "0"; every other privilege text, including a differently
    // cased one, maps to "1".
    if (UserPrivilege == "USER")
    {
        UserPrivilege = "0";
    }
    else
    {
        UserPrivilege = "1";
    }

    DeviceDAL objDeviceDAL = new DeviceDAL((ClassObj.TenantDbContext)null, System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser);
    Biometric objDevice = objDeviceDAL.GetDeviceDetailsbySerialNumber(asDevId, "");
        // An empty enroll_data_array stores nothing, not even the basic user. A missing key
        // throws, and the exception reaches the caller.
        if (jo["enroll_data_array"].HasValues == false)
    {
        return;
    }
    JArray enroll_data_array;
    enroll_data_array = (JArray)jo["enroll_data_array"];
        
        JObject oEnrollData;
        string sPassword = "";
        string sCartNumber = "";
        if (!IsUsePushDataCollectorService)
        {
        for (int i = 0; i < enroll_data_array.Count; i++)
        {

            oEnrollData = (JObject)enroll_data_array[i];
            // backup_number may arrive wrapped in braces; they are stripped before parsing, so
            // "{3}" becomes 3. A non-numeric value throws.
            int fid1 = Convert.ToInt32(oEnrollData["backup_number"].ToString().Replace("{", "").Replace("}", ""));
            string FID = fid1.ToString();

            Hashtable oInsertTemp = new Hashtable();
            oInsertTemp.Add("EmployeeCodeInDevice", EmployeeCodeInDevice);
            oInsertTemp.Add("BioVersion", "9");


            oInsertTemp.Add("FID", FID);
            oInsertTemp.Add("FingerPrint", sFullBiodata);
            oInsertTemp.Add("DeviceId", objDevice.BiometricId);

            // Backup number 12 is stored as a face entry and every other number as a fingerprint
            // entry.
            if (FID == "12")
            {
                oInsertTemp.Add("BioType", "Face");
            }
            else
            {
                oInsertTemp.Add("BioType", "FP");
            }
            objDeviceDAL.AddPushEmployeeBioFingerPrintInformation(oInsertTemp);


            // Backup numbers 10 and 11 only set the password and card flags to "1" for the basic
            // user row; they still get a bio row above.
            if (FID == "10")
            {
                sPassword = "1";

            }
            if (FID == "11")
            {
                sCartNumber = "1";
            }

        }

        Hashtable oUser = new Hashtable();
        oUser.Add("EmployeeCodeInDevice", EmployeeCodeInDevice);
        oUser.Add("EmployeeName", EmployeeName);
        oUser.Add("Privilege", UserPrivilege);

        oUser.Add("BioVersion", "9");
        oUser.Add("BioId", "0");
        oUser.Add("Bio", "");

        oUser.Add("BioPassword", sPassword);
        oUser.Add("CardNumber", sCartNumber);

        oUser.Add("DeviceId", objDevice.BiometricId);
        // Direct mode ends here, so the file-writing path below runs only when the collector
        // service setting is on.
        objDeviceDAL.AddPushEmployeeBioBasicInformation(oUser);
        return;
        }
    
        string VerifyInfoFileName = "9999";
        // Templates for the collector files: tab-separated key=value fields with $$NAME$$
        // placeholders that are filled in by Replace below.
        string strUserFormat = "USER PIN=$$UserPin$$" + "\t" + "Name=$$UserName$$" + "\t" + "Passwd=$$Passwd$$" + "\t" + "Card=$$Card$$" + "\t" + "Grp=$$Grp$$" + "\t" + "TZ=$$TZ$$" + "\t" + "Pri=$$Pri$$";
        string strFingerPrintFormat = "FP PIN=$$FPPIN$$" + "\t" + "FID=$$FID$$" + "\t" + "Size=1280" + "\t" + "Valid=1" + "\t" + "TMP=$$TMP$$";
        string sFileName = "";
        DateTime dtFileTime = DateTime.Now;

        for (int i = 0; i < enroll_data_array.Count; i++)
    {

        oEnrollData = (JObject)enroll_data_array[i];
        int fid1 = Convert.ToInt32(oEnrollData["backup_number"].ToString().Replace("{", "").Replace("}", ""));
        string FID = fid1.ToString();
        string strFingerPrint = strFingerPrintFormat.Replace("$$FPPIN$$", EmployeeCodeInDevice).Replace("$$FID$$", FID).Replace("$$TMP$$", sFullBiodata);
        // Each file's timestamp is offset by its loop index in ticks, so names stay unique within
        // one call. Three entries at time T give T, T+1 and T+2 ticks, and the user file gets T+3.
        sFileName = (VerifyInfoFileName + "_" + objDevice.BiometricId + "_" + dtFileTime.AddTicks(i).ToString("yyyyMMddHHmmssfffffff"));
        // Line breaks are stripped so each file holds exactly one line. EmployeeBio must already
        // exist, since this write does not create directories.
        File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + "EmployeeBio\\" + sFileName, strFingerPrint.Trim().Replace("\r", "").Replace("\n", ""));

    }

    // The user file gets a fixed group of "1", a fixed TZ value and blank password and card
    // fields; only pin, name and privilege come from the device.
    strUserFormat = strUserFormat.Replace("$$UserPin$$", EmployeeCodeInDevice).Replace("$$UserName$$", EmployeeName).Replace("$$Passwd$$", "").
        Replace("$$Card$$", "").Replace("$$Grp$$", "1").Replace("$$TZ$$", "0001000100000000").Replace("$$Pri$$", UserPrivilege);
    sFileName = VerifyInfoFileName + "_" + objDevice.BiometricId + "_" + dtFileTime.AddTicks(enroll_data_array.Count).ToString("yyyyMMddHHmmssfffffff");
    File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + "EmployeeBio\\" + sFileName, strUserFormat.Trim().Replace("\r", "").Replace("\n", ""));
    }

/// <summary>
/// Encodes bytes as decimal numbers each followed by "$". For example, {7, 0, 255} becomes
/// "7$0$255$". The Replace removes the CRLF that AppendLine adds on Windows. ConvertStringToBytes
/// reverses the encoding.
/// </summary>
private string ConvertBytesToString(byte[] mbytCurEnrollData)
{
    string sEnrollData = "";
    StringBuilder organizedArrayString = new StringBuilder();
    foreach (byte b64 in mbytCurEnrollData)
    {
        organizedArrayString.AppendLine(b64 + "$");
    }
    sEnrollData = organizedArrayString.ToString().Replace("\r\n", "");
    return sEnrollData;
}

/// <summary>
/// Decodes the "n$n$...$" text. Splitting "7$0$255$" gives four parts with an empty last one, hence
/// the array size of count minus one, here 3. Blank parts are skipped and each number must fit a
/// byte to round-trip.
/// </summary>
private byte[] ConvertStringToBytes(string val)
{
    byte[] bytes = new byte[val.Split('$').Length - 1];
    int position = 0;
    foreach (var bt in val.Split('$'))
    {
        if (!string.IsNullOrWhiteSpace(bt))
        {
            bytes[position] = (byte)Convert.ToInt16(bt);
            position++;
        }

    }
    return bytes;
}



/// <summary>
/// Reads the body in one Read call sized by the Content-Length header. It returns that length on
/// success, 0 with an empty array for a missing or zero length, and -1 when the read returned fewer
/// bytes.
/// </summary>
protected Int32 GetRequestStreamBytes(out Byte[] abytReceived)
{
    abytReceived = new byte[0];
    Int32 lenBytes = Convert.ToInt32(Request.Headers["Content-Length"]);
    if (lenBytes < 1)
    {
        return 0;
    }
    Stream stRecv = Request.InputStream;
    Byte[] abytData = new byte[lenBytes];
    Int32 lenRead;
    lenRead = stRecv.Read(abytData, 0, lenBytes);
    if (lenRead != lenBytes)
    {
        return -1;
    }
    abytReceived = abytData;
    return lenBytes;
}

/// <summary>
/// Writes the reply headers, with the same id sent as both cmd_id and trans_id, and sets
/// Content-Length to the parameter size. Headers are flushed first; the parameter bytes follow only
/// when non-empty, and the output stream is then closed.
/// </summary>
protected void SendResponseToClient(String asResponseCode,
                                     String asTransId,
                                     String asCmdCode,
                                     Byte[] abytCmdParam)
{
    Response.AddHeader("response_code", asResponseCode);
    Response.AddHeader("cmd_id", asTransId);
    Response.AddHeader("cmd_code", asCmdCode);
    Response.AddHeader("trans_id", asTransId);
    Response.ContentType = "application/octet-stream";
    Response.AddHeader("Content-Length", Convert.ToString(abytCmdParam.Length));
    Response.Flush();
    if (abytCmdParam.Length > 0)
    {
        Stream stOutput;
        stOutput = Response.OutputStream;
        stOutput.Write(abytCmdParam, 0, abytCmdParam.Length);
        stOutput.Close();
    }
}

/// <summary>
/// Buffers one numbered block for a device in application state under "key_dev_" plus the device
/// id. Block 1 always starts a fresh buffer, replacing any earlier one; later blocks must follow
/// the last stored number exactly. It returns 0 on success, -1 for empty or invalid input, -2 when
/// no buffer exists, -3 when out of sequence, and -11 on an exception.
/// </summary>
protected Int32 AddBlockData(String asDevId, Int32 anBlkNo, Byte[] abytBlkData)
{
    if (asDevId.Length == 0)
    {
        return -1;
    }
    if (anBlkNo < 1)
    {
        return -1;
    }
    if (abytBlkData.Length == 0)
    {
        return -1;
    }

    try
    {
        // The application lock serializes concurrent requests touching the shared buffers, so
        // every exit path below unlocks before returning.
        this.Context.Application.Lock();
        String sKey = "key_dev_" + asDevId;
        if (anBlkNo == 1)
        {
            FKWebTransBlockData objFKWebTransBlockData;
            objFKWebTransBlockData = (FKWebTransBlockData)Context.Application.Get(sKey);
            if (objFKWebTransBlockData == null)
            {
                objFKWebTransBlockData = new FKWebTransBlockData();
                Context.Application.Add(sKey, objFKWebTransBlockData);
            }
            else
            {
                Context.Application.Remove(sKey);
                objFKWebTransBlockData = new FKWebTransBlockData();
                Context.Application.Add(sKey, objFKWebTransBlockData);
            }
            objFKWebTransBlockData.LastBlockNo = 1;
            objFKWebTransBlockData.TmLastModified = DateTime.Now;
            objFKWebTransBlockData.MemStream = new System.IO.MemoryStream();
            objFKWebTransBlockData.MemStream.Write(abytBlkData, 0, abytBlkData.Length);
        }
        else
        {
            FKWebTransBlockData objFKWebTransBlockData;
            objFKWebTransBlockData = (FKWebTransBlockData)Context.Application.Get(sKey);
            if (objFKWebTransBlockData == null)
            {
                this.Context.Application.UnLock();
                return -2;
            }
            // Example: with LastBlockNo 2 stored, block 3 is appended, while block 4 or a repeated
            // block 2 returns -3 and leaves the buffer untouched.
            if (objFKWebTransBlockData.LastBlockNo != (anBlkNo - 1))
            {
                this.Context.Application.UnLock();
                return -3;
            }
            objFKWebTransBlockData.LastBlockNo = anBlkNo;
            objFKWebTransBlockData.TmLastModified = DateTime.Now;
            // Seeking to the end before writing makes sure the new block is appended after all
            // earlier ones.
            objFKWebTransBlockData.MemStream.Seek(0, System.IO.SeekOrigin.End);
            objFKWebTransBlockData.MemStream.Write(abytBlkData, 0, abytBlkData.Length);
        }
        this.Context.Application.UnLock();
        return 0;
    }
    catch
    {
        this.Context.Application.UnLock();
        return -11;
    }
}


/// <summary>
/// Copies a device's buffered blocks out of application state and removes the entry, so each buffer
/// is used once. No buffer gives 0 and an empty array, so single-block requests pass straight
/// through.
/// </summary>
protected Int32 GetBlockDataAndRemove(String asDevId, out Byte[] abytBlkData)
{
    abytBlkData = new byte[0];
    if (asDevId.Length == 0)
    {
        return -1;
    }
    try
    {
        this.Context.Application.Lock();
        String sKey = "key_dev_" + asDevId;
        FKWebTransBlockData objFKWebTransBlockData;
        objFKWebTransBlockData = (FKWebTransBlockData)Context.Application.Get(sKey);
        if (objFKWebTransBlockData == null)
        {
            this.Context.Application.UnLock();
            return 0;
        }
        // Rewinds first, because the position is left at the end after AddBlockData's last write.
        objFKWebTransBlockData.MemStream.Seek(0, System.IO.SeekOrigin.Begin);
        abytBlkData = new Byte[objFKWebTransBlockData.MemStream.Length];
        objFKWebTransBlockData.MemStream.Read(abytBlkData, 0, abytBlkData.Length);

        Context.Application.Remove(sKey);

        this.Context.Application.UnLock();
        return 0;
    }
    catch
    {
        this.Context.Application.UnLock();
        return -11;
    }
}

/// <summary>
/// Sweeps the application state for block buffers whose last write is more than 30 minutes old.
/// These come from devices that never sent the final request.
/// </summary>
protected void RemoveOldBlockStream()
{
    DateTime vtmNow = DateTime.Now;
    try
    {
        this.Context.Application.Lock();
        List<String> oRemove = new List<string>();
        String akey;
        FKWebTransBlockData objFKWebTransBlockData;
        TimeSpan timeSpanItem;
        Int32 cnt = Context.Application.Count;
        for (Int32 i = 0; i < cnt; i++)
        {
            akey = Context.Application.GetKey(i);
            // Keys are matched on their first 8 characters, the "key_dev_" prefix, ignoring case,
            // so other application entries are left alone.
            if (String.Compare(akey, 0, "key_dev_", 0, 8, true) == 0)
            {
                objFKWebTransBlockData = (FKWebTransBlockData)Context.Application.Get(i);
                timeSpanItem = vtmNow - objFKWebTransBlockData.TmLastModified;
                if (timeSpanItem.TotalMinutes > 30)
                {
                    oRemove.Add(akey);
                }
            }
        }
        // Keys are collected first and removed after the loop, so removal does not shift the
        // indexes the loop is reading.
        foreach (String strKey in oRemove)
        {
            Context.Application.Remove(strKey);
        }
        this.Context.Application.UnLock();

    }
    catch
    {
        this.Context.Application.UnLock();
    }
}
#endregion

#region "Utility Functions"

/// <summary>
/// Splits a buffer laid out as a 4-byte string length, the string (optionally ending in a zero
/// byte), a 4-byte binary length, then the binary. For example, length 3 with "{}" and a zero byte,
/// then length 24, needs 35 bytes. A short or inconsistent buffer yields empty outputs; an
/// exception keeps whatever was set so far.
/// </summary>
public void GetStringAnd1stBinaryFromBSCommBuffer(Byte[] abytBSComm,
                                                    out String asString,
                                                    out Byte[] abytBinary)
{
    asString = "";
    abytBinary = new byte[0];
    if (abytBSComm.Length < 4)
    {
        return;
    }
    try
    {
        Int32 lenString = BitConverter.ToInt32(abytBSComm, 0);
        if (lenString > abytBSComm.Length - 4)
        {
            return;
        }
        if (lenString == 0)
        {
            asString = "";
        }
        else
        {
            // A trailing zero byte inside the declared length is a terminator and is left out of
            // the text; without it all the bytes are decoded.
            if (abytBSComm[4 + lenString - 1] == 0)
            {
                asString = System.Text.Encoding.UTF8.GetString(abytBSComm, 4, lenString - 1);
            }
            else
            {
                asString = System.Text.Encoding.UTF8.GetString(abytBSComm, 4, lenString);
            }
        }
        Int32 ixBin = 4 + lenString;
        Int32 lenBinary = BitConverter.ToInt32(abytBSComm, ixBin);
        // A zero or negative binary length, or one longer than the bytes remaining, leaves the
        // binary empty while keeping the decoded string.
        if (lenBinary < 1)
        {
            return;
        }
        if (lenBinary > abytBSComm.Length - ixBin - 4)
        {
            return;
        }
        abytBinary = new byte[lenBinary];
        System.Buffer.BlockCopy(abytBSComm, ixBin + 4, abytBinary, 0, lenBinary);

    }
    catch
    {
    }

}

/// <summary>
/// Returns just the string part of a length-prefixed buffer, dropping a trailing zero byte and
/// ignoring anything after it. A buffer under 4 bytes, a zero or oversized length, or any exception
/// returns an empty string.
/// </summary>
public String GetStringFromBSCommBuffer(Byte[] abytBSComm)
{
    if (abytBSComm.Length < 4)
    {
        return "";
    }
    try
    {
        String sOutString;
        Int32 lenString = BitConverter.ToInt32(abytBSComm, 0);

        if (lenString > abytBSComm.Length - 4)
        {
            return "";
        }
        if (lenString == 0)
        {
            return "";
        }
        if (abytBSComm[4 + lenString - 1] == 0)
        {
            sOutString = System.Text.Encoding.UTF8.GetString(abytBSComm, 4, lenString - 1);
        }
        else
        {
            sOutString = System.Text.Encoding.UTF8.GetString(abytBSComm, 4, lenString);
        }
        return sOutString;

    }
    catch
    {
        return "";
    }

}


#endregion

#region "Task Specific Acion"

/// <summary>
/// Stores a GET_LOG_DATA result. The JSON gives log_count and one_log_size, and the binary part
/// holds that many fixed-size records. The data library named in the device's stored info decides
/// the record parser and required size; if the info can't be parsed, FKDataHS101 is kept. Each
/// record becomes one comma-separated line, saved per record through the DAL or gathered into a
/// single collector file. It returns false on any size mismatch, unknown library or exception.
/// </summary>
public bool SaveCmdResultLogData(string asTransId, string asDevId, byte[] abytCmdResult)
        {
            WriteLogFile("SaveCmdResultLogData asDevId-" + asDevId + " and asTransId-" + asTransId + " and abytCmdResult length - " + abytCmdResult.Length);
            string sFKDataLib = "FKDataHS101";
            DeviceDAL objDeviceDAL = new DeviceDAL((ClassObj.TenantDbContext)null, System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser);

            Biometric objDevice = objDeviceDAL.GetDeviceDetailsbySerialNumber(asDevId, "");

            string sCmdResult;
            Byte[] abytCmdResultRecPart;
            GetStringAnd1stBinaryFromBSCommBuffer(abytCmdResult, out sCmdResult, out abytCmdResultRecPart);

            if (sCmdResult.Length == 0)
            {
                return false;
            }

            try
            {
                JObject jo = JObject.Parse(sCmdResult);
                Int32 cntLog = Convert.ToInt32(jo["log_count"].ToString());
                Int32 sizeOneLog = Convert.ToInt32(jo["one_log_size"].ToString());
                WriteLogFile("SaveCmdResultLogData cntLog-" + cntLog + " and sizeOneLog-" + sizeOneLog);
            // The binary must hold at least count times size bytes: for example, 100 logs of 12
            // bytes need 1200 bytes. Extra bytes are ignored.
            if (abytCmdResultRecPart.Length < cntLog * sizeOneLog)
                {
                    return false;
                }



            WriteLogFile("SaveCmdResultLogData sFKDataLib-" + sFKDataLib + " and sizeOneLog-" + sizeOneLog);
            // Here the info comes from the device record, while SaveUserIdList fetches it with a
            // separate DAL call; both expect JSON with fk_bin_data_lib.
            string sDeviceInfo = objDevice.DeviceInfo;
            WriteLogFile("Device - " + asDevId + " deviceinfo-" + sDeviceInfo);

                try
                {
                    JObject jojsondeviceinfo = JObject.Parse(sDeviceInfo);
                    sFKDataLib = jojsondeviceinfo["fk_bin_data_lib"].ToString();
                    WriteLogFile("Device - " + asDevId + " sFKDataLib-" + sFKDataLib);
                }
                catch (Exception ex)
                {

                }
                StringBuilder objStringBuilder = new StringBuilder();

            string sIoTime = "";
                // Library names are compared in upper case, so the stored value's casing does not
                // matter.
                if (sFKDataLib.ToUpper() == "FKDATAHS101")
                {
                    // This library's records must be exactly 12 bytes; any other announced size
                    // rejects the whole result.
                    if (sizeOneLog != 12)
                    {
                        return false;
                    }


                    // One record buffer is reused for every iteration; each record is copied into
                    // it and parsed before the next copy.
                    Byte[] bytOneLog = new Byte[sizeOneLog];
                    for (Int32 i1 = 0; i1 < cntLog; i1++)
                    {
                        System.Buffer.BlockCopy(abytCmdResultRecPart, i1 * sizeOneLog, bytOneLog, 0, sizeOneLog);
                        FKDataHS101.GLog objLog = new FKDataHS101.GLog(bytOneLog);
                        string sUserId = Convert.ToString(objLog.UserId);
                        string sIoMode = FKDataHS101.GLog.GetInOutModeString((int)objLog.IoMode);
                        string sFKVerifyMode = FKDataHS101.GLog.GetVerifyModeString((long)objLog.VerifyMode);

                        sIoTime = objLog.GetIoTimeString();

                        string sInOutMode1 = "";
                        string sInOutMode = "";

                        // Same io-mode mapping as the realtime punch: 0, 3, 4 and 9 mean in, and
                        // 1, 2, 5 and 8 mean out.
                        if (sIoMode.Equals("0"))
                        {
                            sInOutMode1 = "in";
                        }
                        else if (sIoMode.Equals("1"))
                        {
                            sInOutMode1 = "out";
                        }
                        else if (sIoMode.Equals("2"))
                        {
                            sInOutMode1 = "out";
                        }
                        else if (sIoMode.Equals("3"))
                        {
                            sInOutMode1 = "in";
                        }
                        else if (sIoMode.Equals("4"))
                        {
                            sInOutMode1 = "in";
                        }
                        else if (sIoMode.Equals("5"))
                        {
                            sInOutMode1 = "out";
                        }
                        else if (sIoMode.Equals("8"))
                        {
                            sInOutMode1 = "out";
                        }
                        else if (sIoMode.Equals("9"))
                        {
                            sInOutMode1 = "in";
                        }
                        sInOutMode = sInOutMode1;
                        if (objDevice.BiometricDirection == "In Device")
                        {
                            sInOutMode = "in";
                        }
                        else if (objDevice.BiometricDirection == "Out Device")
                        {
                            sInOutMode = "out";
                        }
                        else if (objDevice.BiometricDirection == "System Direction(In\\Out Device)")
                        {
                            sInOutMode = sInOutMode1;
                        }
                        else if (objDevice.BiometricDirection.Equals("Alternate In\\Out Device"))
                        {
                            sInOutMode = " ";
                        }
                        if (sInOutMode == "")
                        {
                            sInOutMode = " ";
                        }
                        // Direct mode saves each record separately with a fresh builder, while
                        // collector mode keeps appending to one builder written after the loop.
                        if (!IsUsePushDataCollectorService)
                        {
                            objStringBuilder = new StringBuilder();
                            objStringBuilder.AppendLine(objDevice.BiometricId + "," + DateTime.Now.ToString("yyyy-MM-dd HH:mm") + "," + sUserId + "," + sIoTime + "," + sInOutMode1 + "," + sInOutMode + ",0,0," + sFKVerifyMode + ",0,0");
                            objDeviceDAL.AddPushDeviceLogs(objStringBuilder, sIoTime, objDevice.BiometricId.ToString(), "0");
                        }
                        else
                        {
                            objStringBuilder.AppendLine(objDevice.BiometricId + "," + DateTime.Now.ToString("yyyy-MM-dd HH:mm") + "," + sUserId + "," + sIoTime + "," + sInOutMode1 + "," + sInOutMode + ",0,0," + sFKVerifyMode + ",0,0");

                        }

                    }
                }
                else if (sFKDataLib.ToUpper() == "FKDATAHS102")
                {
                    // This library's records must be exactly 32 bytes, and its user id is read as
                    // text through GetUserID.
                    if (sizeOneLog != 32)
                    {
                        return false;
                    }


                    Byte[] bytOneLog = new Byte[sizeOneLog];
                    for (Int32 i1 = 0; i1 < cntLog; i1++)
                    {
                        System.Buffer.BlockCopy(abytCmdResultRecPart, i1 * sizeOneLog, bytOneLog, 0, sizeOneLog);
                        FKDataHS102.GLog objLog = new FKDataHS102.GLog(bytOneLog);
                        string sUserId = objLog.GetUserID();
                        string sIoMode = FKDataHS102.GLog.GetInOutModeString(objLog.IoMode);
                        string sFKVerifyMode = FKDataHS102.GLog.GetVerifyModeString(objLog.VerifyMode);

                        sIoTime = objLog.GetIoTimeString();

                        string sInOutMode1 = "";
                        string sInOutMode = "";

                        if (sIoMode.Equals("0"))
                        {
                            sInOutMode1 = "in";
                        }
                        else if (sIoMode.Equals("1"))
                        {
                            sInOutMode1 = "out";
                        }
                        else if (sIoMode.Equals("2"))
                        {
                            sInOutMode1 = "out";
                        }
                        else if (sIoMode.Equals("3"))
                        {
                            sInOutMode1 = "in";
                        }
                        else if (sIoMode.Equals("4"))
                        {
                            sInOutMode1 = "in";
                        }
                        else if (sIoMode.Equals("5"))
                        {
                            sInOutMode1 = "out";
                        }
                        else if (sIoMode.Equals("8"))
                        {
                            sInOutMode1 = "out";
                        }
                        else if (sIoMode.Equals("9"))
                        {
                            sInOutMode1 = "in";
                        }
                        sInOutMode = sInOutMode1;
                        if (objDevice.BiometricDirection == "In Device")
                        {
                            sInOutMode = "in";
                        }
                        else if (objDevice.BiometricDirection == "Out Device")
                        {
                            sInOutMode = "out";
                        }
                        else if (objDevice.BiometricDirection == "System Direction(In\\Out Device)")
                        {
                            sInOutMode = sInOutMode1;
                        }
                        else if (objDevice.BiometricDirection.Equals("Alternate In\\Out Device"))
                        {
                            sInOutMode = " ";
                        }
                        if (sInOutMode == "")
                        {
                            sInOutMode = " ";
                        }
                        if (!IsUsePushDataCollectorService)
                        {
                            objStringBuilder = new StringBuilder();
                            objStringBuilder.AppendLine(objDevice.BiometricId + "," + DateTime.Now.ToString("yyyy-MM-dd HH:mm") + "," + sUserId + "," + sIoTime + "," + sInOutMode1 + "," + sInOutMode + ",0,0," + sFKVerifyMode + ",0,0");
                            objDeviceDAL.AddPushDeviceLogs(objStringBuilder, sIoTime, objDevice.BiometricId.ToString(), "0");
                        }
                        else
                        {
                            objStringBuilder.AppendLine(objDevice.BiometricId + "," + DateTime.Now.ToString("yyyy-MM-dd HH:mm") + "," + sUserId + "," + sIoTime + "," + sInOutMode1 + "," + sInOutMode + ",0,0," + sFKVerifyMode + ",0,0");

                        }

                    }
                }
                else if (sFKDataLib.ToUpper() == "FKDATAHS100")
                {
                    // This library's records must be exactly 12 bytes.
                    if (sizeOneLog != 12)
                    {
                        return false;
                    }

                    Byte[] bytOneLog = new Byte[sizeOneLog];
                    for (Int32 i1 = 0; i1 < cntLog; i1++)
                    {
                        System.Buffer.BlockCopy(abytCmdResultRecPart, i1 * sizeOneLog, bytOneLog, 0, sizeOneLog);
                        FKDataHS100.GLog objLog = new FKDataHS100.GLog(bytOneLog);
                        string sUserId = Convert.ToString(objLog.UserId);
                        string sIoMode = FKDataHS100.GLog.GetInOutModeString((int)objLog.IoMode);


                        string sFKVerifyMode = FKDataHS100.GLog.GetVerifyModeString((int)objLog.VerifyMode);

                        sIoTime = objLog.GetIoTimeString();

                        string sInOutMode1 = "";
                        string sInOutMode = "";

                        if (sIoMode.Equals("0"))
                        {
                            sInOutMode1 = "in";
                        }
                        else if (sIoMode.Equals("1"))
                        {
                            sInOutMode1 = "out";
                        }
                        else if (sIoMode.Equals("2"))
                        {
                            sInOutMode1 = "out";
                        }
                        else if (sIoMode.Equals("3"))
                        {
                            sInOutMode1 = "in";
                        }
                        else if (sIoMode.Equals("4"))
                        {
                            sInOutMode1 = "in";
                        }
                        else if (sIoMode.Equals("5"))
                        {
                            sInOutMode1 = "out";
                        }
                        else if (sIoMode.Equals("8"))
                        {
                            sInOutMode1 = "out";
                        }
                        else if (sIoMode.Equals("9"))
                        {
                            sInOutMode1 = "in";
                        }
                        sInOutMode = sInOutMode1;
                        if (objDevice.BiometricDirection == "In Device")
                        {
                            sInOutMode = "in";
                        }
                        else if (objDevice.BiometricDirection == "Out Device")
                        {
                            sInOutMode = "out";
                        }
                        else if (objDevice.BiometricDirection == "System Direction(In\\Out Device)")
                        {
                            sInOutMode = sInOutMode1;
                        }
                        else if (objDevice.BiometricDirection.Equals("Alternate In\\Out Device"))
                        {
                            sInOutMode = " ";
                        }
                        if (sInOutMode == "")
                        {
                            sInOutMode = " ";
                        }
                        if (!IsUsePushDataCollectorService)
                        {
                            objStringBuilder = new StringBuilder();
                            objStringBuilder.AppendLine(objDevice.BiometricId + "," + DateTime.Now.ToString("yyyy-MM-dd HH:mm") + "," + sUserId + "," + sIoTime + "," + sInOutMode1 + "," + sInOutMode + ",0,0," + sFKVerifyMode + ",0,0");
                            objDeviceDAL.AddPushDeviceLogs(objStringBuilder, sIoTime, objDevice.BiometricId.ToString(), "0");
                        }
                        else
                        {
                            objStringBuilder.AppendLine(objDevice.BiometricId + "," + DateTime.Now.ToString("yyyy-MM-dd HH:mm") + "," + sUserId + "," + sIoTime + "," + sInOutMode1 + "," + sInOutMode + ",0,0," + sFKVerifyMode + ",0,0");

                        }

                    }
                }
                else if (sFKDataLib.ToUpper() == "FKDATAHS200")
                {
                    // This library's records must be exactly 12 bytes.
                    if (sizeOneLog != 12)
                    {
                        return false;
                    }

                    Byte[] bytOneLog = new Byte[sizeOneLog];
                    for (Int32 i1 = 0; i1 < cntLog; i1++)
                    {
                        System.Buffer.BlockCopy(abytCmdResultRecPart, i1 * sizeOneLog, bytOneLog, 0, sizeOneLog);
                        FKDataHS200.GLog objLog = new FKDataHS200.GLog(bytOneLog);
                        string sUserId = Convert.ToString(objLog.UserId);
                        string sIoMode = FKDataHS200.GLog.GetInOutModeString((int)objLog.IoMode);

                        string sFKVerifyMode = FKDataHS200.GLog.GetVerifyModeString((int)objLog.VerifyMode);

                        sIoTime = objLog.GetIoTimeString();

                        string sInOutMode1 = "";
                        string sInOutMode = "";

                        if (sIoMode.Equals("0"))
                        {
                            sInOutMode1 = "in";
                        }
                        else if (sIoMode.Equals("1"))
                        {
                            sInOutMode1 = "out";
                        }
                        else if (sIoMode.Equals("2"))
                        {
                            sInOutMode1 = "out";
                        }
                        else if (sIoMode.Equals("3"))
                        {
                            sInOutMode1 = "in";
                        }
                        else if (sIoMode.Equals("4"))
                        {
                            sInOutMode1 = "in";
                        }
                        else if (sIoMode.Equals("5"))
                        {
                            sInOutMode1 = "out";
                        }
                        else if (sIoMode.Equals("8"))
                        {
                            sInOutMode1 = "out";
                        }
                        else if (sIoMode.Equals("9"))
                        {
                            sInOutMode1 = "in";
                        }
                        sInOutMode = sInOutMode1;
                        if (objDevice.BiometricDirection == "In Device")
                        {
                            sInOutMode = "in";
                        }
                        else if (objDevice.BiometricDirection == "Out Device")
                        {
                            sInOutMode = "out";
                        }
                        else if (objDevice.BiometricDirection == "System Direction(In\\Out Device)")
                        {
                            sInOutMode = sInOutMode1;
                        }
                        else if (objDevice.BiometricDirection.Equals("Alternate In\\Out Device"))
                        {
                            sInOutMode = " ";
                        }
                        if (sInOutMode == "")
                        {
                            sInOutMode = " ";
                        }
                        if (!IsUsePushDataCollectorService)
                        {
                            objStringBuilder = new StringBuilder();
                            objStringBuilder.AppendLine(objDevice.BiometricId + "," + DateTime.Now.ToString("yyyy-MM-dd HH:mm") + "," + sUserId + "," + sIoTime + "," + sInOutMode1 + "," + sInOutMode + ",0,0," + sFKVerifyMode + ",0,0");
                            objDeviceDAL.AddPushDeviceLogs(objStringBuilder, sIoTime, objDevice.BiometricId.ToString(), "0");
                        }
                        else
                        {
                            objStringBuilder.AppendLine(objDevice.BiometricId + "," + DateTime.Now.ToString("yyyy-MM-dd HH:mm") + "," + sUserId + "," + sIoTime + "," + sInOutMode1 + "," + sInOutMode + ",0,0," + sFKVerifyMode + ",0,0");

                        }
                    }
                }
                else
                {
                    return false;
                }
                // In collector mode one file holds every line, named after the last record's punch
                // time. With zero logs the time stays empty and no file is written.
                if (IsUsePushDataCollectorService)
                {
                    if (string.IsNullOrWhiteSpace(sIoTime)==false)
                    {
                        string sVerifyInfoFileName = "9999";
                        string sFileName = objDevice.BiometricId + "_" + sVerifyInfoFileName + "_" + Convert.ToDateTime(sIoTime).ToString("yyyy-MM-dd HH-mm-ss") + "_" + DateTime.Now.ToString("yyyyMMddHHmmssfffffff");

                        if (!Directory.Exists(AppDomain.CurrentDomain.BaseDirectory + "DeviceLogs"))
                        {
                            Directory.CreateDirectory(AppDomain.CurrentDomain.BaseDirectory + "DeviceLogs");
                        }

                        File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + "DeviceLogs\\" + sFileName, objStringBuilder.ToString());

                        WriteLogFile("cdata.aspx End executing AddDeviceLogs_PushDataCollectorService serial Number" + asDevId);

                    }
                    
                }

            }
        catch (Exception ex)
        {
            WriteLogFile("Error occured in GetLogData - " + ex.Message);
            return false;
        }
        return true;
    }
        /// <summary>
        /// Queues a GET_USER_INFO command for one user. The JSON {"user_id": id} is packed with
        /// CreateBSCommBufferFromString and stored in "n$" text form, which ReceiveCmd later
        /// decodes and sends to the device unchanged. The command is stored as Pending with the
        /// title "GET_USER_INFO " plus the id.
        /// </summary>
        private void AddDeviceCommandToGetUserInfo(string EmployeeCodeInDevice,string SerialNumber)
        {

            byte[] abytCmdParam = new byte[0];
            JObject ojson = new JObject();
            ojson.Add("user_id", EmployeeCodeInDevice);
            string json = ojson.ToString(Formatting.None);
            CreateBSCommBufferFromString(json, out abytCmdParam);
            DeviceDAL objDeviceDAL = new DeviceDAL((ClassObj.TenantDbContext)null, System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser);
            string CurEnrollData = ConvertBytesToString(abytCmdParam);
            string Title = "GET_USER_INFO " + EmployeeCodeInDevice;
            string HCommandCode = "GET_USER_INFO";
            objDeviceDAL.AddDeviceCommandHysoon(Title, EmployeeCodeInDevice, HCommandCode, SerialNumber, "Pending", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "1900-01-01 00:00:00", CurEnrollData, "");

        }
        /// <summary>
        /// Stores a GET_USER_ID_LIST result. The JSON gives user_id_count and one_user_id_size, and
        /// the binary holds that many fixed-size records parsed by the device's data library. Each
        /// user becomes a row in a nine-column table, and unless the command was ViewUsersInDevice
        /// a GET_USER_INFO command is queued per user. It returns false on a size mismatch, unknown
        /// library or exception.
        /// </summary>
        public bool SaveUserIdList(string asTransId, string asDevId, byte[] abytCmdResult, string CommandCode)
        {
            string sCmdResult;
            Byte[] abytCmdResultRecPart;
            GetStringAnd1stBinaryFromBSCommBuffer(abytCmdResult, out sCmdResult, out abytCmdResultRecPart);

            if (sCmdResult.Length == 0)
            {
                return false;
            }

            try
            {
                JObject jo = JObject.Parse(sCmdResult);
                Int32 cntUserId = Convert.ToInt32(jo["user_id_count"].ToString());
                Int32 sizeOneUserId = Convert.ToInt32(jo["one_user_id_size"].ToString());

                // For example, 50 users of 8 bytes need at least 400 bytes of binary data.
                if (abytCmdResultRecPart.Length < cntUserId * sizeOneUserId)
                {
                    return false;
                }

                string sFKDataLib = "FKDataHS101";
                DeviceDAL objDeviceDAL = new DeviceDAL((ClassObj.TenantDbContext)null, System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser);
                
                Biometric objDevice = objDeviceDAL.GetDeviceDetailsbySerialNumber(asDevId, "");
                string sDeviceInfo = objDeviceDAL.GetDeviceInfobySerialNumber(asDevId);
                WriteLogFile("Device - " + asDevId + " deviceinfo-" + sDeviceInfo);
                try
                {
                    JObject jojsondeviceinfo = JObject.Parse(sDeviceInfo);
                    sFKDataLib = jojsondeviceinfo["fk_bin_data_lib"].ToString();
                    WriteLogFile("Device - " + asDevId + " sFKDataLib-" + sFKDataLib);
                }
                catch (Exception ex)
                {

                }
                DataTable dtuserids = new DataTable();
                dtuserids.Columns.Add("idd", typeof(string));
                dtuserids.Columns.Add("name", typeof (string));
                dtuserids.Columns.Add("passd", typeof(string));
                dtuserids.Columns.Add("deptid", typeof(string));
                dtuserids.Columns.Add("group_id", typeof(string));
                dtuserids.Columns.Add("cardid", typeof(string));
                dtuserids.Columns.Add("is_admin", typeof(string));
                dtuserids.Columns.Add("fingersign", typeof(string));
                dtuserids.Columns.Add("IsFace", typeof(string));

            if (sFKDataLib.ToUpper() == "FKDATAHS101")
                {
                    // This library's user records must be exactly 8 bytes.
                    if (sizeOneUserId != 8)
                    {
                        return false;
                    }
                    Byte[] bytOneUserId = new Byte[sizeOneUserId];
                for (Int32 i1 = 0; i1 < cntUserId; i1++)
                {
                    System.Buffer.BlockCopy(abytCmdResultRecPart, i1 * sizeOneUserId, bytOneUserId, 0, sizeOneUserId);
                    FKDataHS101.UserIdInfo objUserIdInfo = new FKDataHS101.UserIdInfo(bytOneUserId);
                    string sUserId = Convert.ToString(objUserIdInfo.UserId);
                        string EmployeeCodeInDevice = objUserIdInfo.UserId.ToString();
                        string sPasswordFlag = objUserIdInfo.PasswordFlag.ToString();
                        string sDepartmentCode = "0";
                        string sGroupId = "0";
                        string sCardFlag = objUserIdInfo.CardFlag.ToString();
                        string sUserPrivilege = objUserIdInfo.Privilege.ToString();
                        string sFpCount = objUserIdInfo.FpCount.ToString();
                        string sIsFace = objUserIdInfo.FaceFlag.ToString();
                        // Values fill the columns in order: the id twice (as idd and name), the
                        // password flag, "0" for department and group, the card flag, the
                        // privilege, the fingerprint count and the face flag.
                        dtuserids.Rows.Add(EmployeeCodeInDevice, sUserId, sPasswordFlag, sDepartmentCode, sGroupId, sCardFlag, sUserPrivilege, sFpCount, sIsFace );
                        if (CommandCode != "ViewUsersInDevice")
                        {
                            AddDeviceCommandToGetUserInfo(EmployeeCodeInDevice, asDevId);
                        }
                    }
                }
                else if (sFKDataLib.ToUpper() == "FKDATAHS102")
                {
                    // This library's user records must be exactly 20 bytes, and ids are read as
                    // text.
                    if (sizeOneUserId != 20)
                    {
                        return false;
                    }
                    Byte[] bytOneUserId = new Byte[sizeOneUserId];
                    for (Int32 i1 = 0; i1 < cntUserId; i1++)
                    {
                        System.Buffer.BlockCopy(abytCmdResultRecPart, i1 * sizeOneUserId, bytOneUserId, 0, sizeOneUserId);
                    FKDataHS102.UserIdInfo objUserIdInfo = new FKDataHS102.UserIdInfo(bytOneUserId);
                    string EmployeeCodeInDevice = objUserIdInfo.GetUserID();
                    string sUserId = EmployeeCodeInDevice;
                    string sPasswordFlag = objUserIdInfo.PasswordFlag.ToString();
                    string sDepartmentCode = "0";
                    string sGroupId = "0";
                    string sCardFlag = objUserIdInfo.CardFlag.ToString();
                    string sUserPrivilege = objUserIdInfo.Privilege.ToString();
                    string sFpCount = objUserIdInfo.FpCount.ToString();
                    string sIsFace = objUserIdInfo.FaceFlag.ToString();

                    dtuserids.Rows.Add(EmployeeCodeInDevice, sUserId, sPasswordFlag, sDepartmentCode, sGroupId, sCardFlag, sUserPrivilege, sFpCount, sIsFace );
                            
                    if (CommandCode != "ViewUsersInDevice")
                        {
                            AddDeviceCommandToGetUserInfo(EmployeeCodeInDevice, asDevId);
                        }

                }
                }
                else if (sFKDataLib.ToUpper() == "FKDATAHS100")
                {
                    // This library's user records must be exactly 8 bytes.
                    if (sizeOneUserId != 8)
                    {
                        return false;
                    }
                    WriteLogFile("sizeOneUserId- " + sizeOneUserId); 
                    Byte[] bytOneUserId = new Byte[sizeOneUserId];
                WriteLogFile("Got bytOneUserId ");
                for (Int32 i1 = 0; i1 < cntUserId; i1++)
                {
                    WriteLogFile("Enter in Loop ");
                    System.Buffer.BlockCopy(abytCmdResultRecPart, i1 * sizeOneUserId, bytOneUserId, 0, sizeOneUserId);
                    FKDataHS100.UserIdInfo objUserIdInfo = new FKDataHS100.UserIdInfo(bytOneUserId);
                        string EmployeeCodeInDevice = Convert.ToString( objUserIdInfo.UserId);
                        string sUserId = EmployeeCodeInDevice;
                        string sPassword = "";
                        string sPasswordFlag = "0";
                        string sDepartmentCode = "0";
                        string sCartNumber = "";
                        string sAdmin = objUserIdInfo.Privilege.ToString();
                        string sFpCount = objUserIdInfo.BackupNumber.ToString();
                        string sIsFace = "No";
                        // The values are added by position, so passd gets the empty string, deptid
                        // and group_id get "0", cardid is empty, fingersign gets the backup number
                        // and IsFace gets "No".
                        dtuserids.Rows.Add(EmployeeCodeInDevice,sUserId , sPassword, sPasswordFlag, sDepartmentCode, sCartNumber, sAdmin,sFpCount, sIsFace);
                        WriteLogFile("sUserId- " + EmployeeCodeInDevice);
                        if (CommandCode != "ViewUsersInDevice")
                        {
                            AddDeviceCommandToGetUserInfo(EmployeeCodeInDevice, asDevId);
                        }
                    }
                }
                else if (sFKDataLib.ToUpper() == "FKDATAHS200")
                {
                    // This library's user records must be exactly 8 bytes, filled in the same
                    // positional order as the branch above.
                    if (sizeOneUserId != 8)
                    {
                        return false;
                    }
                    Byte[] bytOneUserId = new Byte[sizeOneUserId];
                for (Int32 i1 = 0; i1 < cntUserId; i1++)
                {
                    System.Buffer.BlockCopy(abytCmdResultRecPart, i1 * sizeOneUserId, bytOneUserId, 0, sizeOneUserId);
                    FKDataHS200.UserIdInfo objUserIdInfo = new FKDataHS200.UserIdInfo(bytOneUserId);
                        string EmployeeCodeInDevice = Convert.ToString( objUserIdInfo.UserId);
                        string sUserId = EmployeeCodeInDevice;
                        string sPassword = "";
                        string sPasswordFlag = "0";
                        string sDepartmentCode = "0";
                        string sCartNumber = "";
                        string sAdmin = objUserIdInfo.Privilege.ToString();
                        string sFpCount = objUserIdInfo.BackupNumber.ToString();
                        string sIsFace = "No";
                        dtuserids.Rows.Add(EmployeeCodeInDevice,sUserId , sPassword, sPasswordFlag, sDepartmentCode, sCartNumber, sAdmin,sFpCount, sIsFace);
                        if (CommandCode != "ViewUsersInDevice")
                        {
                            AddDeviceCommandToGetUserInfo(EmployeeCodeInDevice, asDevId);
                        }

                    }
                }
                else
                {
                    return false;
                }

                // The table is handed on with the transaction id, which InsertLiveUsersInfo uses
                // to look up the original command name.
                InsertLiveUsersInfo(objDevice, dtuserids, asTransId);
                    
                
            }
            catch (Exception ex)
            {
                WriteLogFile("Error occured Get UserIdList - " + ex.Message);
                return false;
            }
            return true;
        }


        /// <summary>
        /// Saves a device's user list to the live-users table, but only when the stored command for
        /// this id is ViewUsersInDevice; GET_USER_ID_LIST results are not stored here. Each row is
        /// copied with the privilege turned into text and the device id and serial number added.
        /// Everything goes in one bulk insert.
        /// </summary>
        private void InsertLiveUsersInfo(Biometric objDevice, DataTable objDataTableSource, string DeviceCommandId)
        {
        // live Device Live Employee List
        DeviceDAL objDeviceDAL = new DeviceDAL((ClassObj.TenantDbContext)null, System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser);
        string HDeviceCommand = objDeviceDAL.GetHDeviceCommand(DeviceCommandId);
            if (HDeviceCommand == "ViewUsersInDevice")
            {
                WriteLogFile("{" + DateTime.Now + "}" + "InsertLiveUsersInfo Begin executing AddUsersInfo serial Number" + objDevice.BiometricSerialNumber);
                string sFingerData = "";
                string sName = "";
                string sPassword = "";
                string sDepartmentCode = "";
                string sGroupId = "";
                string sCartNumber = "";
                // These defaults are overwritten from every source row before use; they matter
                // only as starting values.
                string sUserPrivilege = "64";
                string DeviceUserId = "";
                string sIsFace = "No";
            
                StringBuilder objStringBuilder = new StringBuilder();
                DataTable dtusers = new DataTable();

                dtusers.Columns.Add("idd", typeof(string));
                dtusers.Columns.Add("name", typeof(string));
                dtusers.Columns.Add("passd", typeof(string));
                dtusers.Columns.Add("deptid", typeof(string));
                dtusers.Columns.Add("group_id", typeof(string));
                dtusers.Columns.Add("cardid", typeof(string));
                dtusers.Columns.Add("is_admin", typeof(string));
                dtusers.Columns.Add("fingersign", typeof(string));
                dtusers.Columns.Add("IsFace", typeof(string));
                dtusers.Columns.Add("DeviceId", typeof(Int32));
                dtusers.Columns.Add("SerialNumber", typeof(string));


                Hashtable oParameters = new Hashtable();


                // Maps each table column to a parameter of the same name for the bulk insert
                // helper.
                oParameters.Add("idd", "idd");
                oParameters.Add("name", "name");
                oParameters.Add("passd", "passd");
                oParameters.Add("deptid", "deptid");
                oParameters.Add("group_id", "group_id");
                oParameters.Add("cardid", "cardid");
                oParameters.Add("is_admin", "is_admin");
                oParameters.Add("fingersign", "fingersign");
                oParameters.Add("IsFace", "IsFace");
                oParameters.Add("DeviceId", "DeviceId");
                oParameters.Add("SerialNumber", "SerialNumber");
                foreach (DataRow objDataRow in objDataTableSource.Rows)
                {
                    DeviceUserId = objDataRow["idd"].ToString();
                    sName = objDataRow["name"].ToString();
                    sPassword = objDataRow["passd"].ToString();
                    sCartNumber = objDataRow["cardid"].ToString();
                    sDepartmentCode = objDataRow["deptid"].ToString();
                    sGroupId = objDataRow["group_id"].ToString();
                    sUserPrivilege = objDataRow["is_admin"].ToString();
                    sFingerData = objDataRow["fingersign"].ToString();
                    sIsFace = objDataRow["IsFace"].ToString();
                    // Privilege "0" becomes USER and every other value becomes MANAGER, the
                    // reverse of the mapping AddEmployeeBioData applies to the device's text.
                    if (sUserPrivilege == "0")
                    {
                        sUserPrivilege = "USER";
                    }
                    else
                    {
                        sUserPrivilege = "MANAGER";
                    }
                    dtusers.Rows.Add(DeviceUserId, sName, sPassword, sDepartmentCode, sGroupId, sCartNumber, sUserPrivilege, sFingerData, sIsFace, objDevice.BiometricId, objDevice.BiometricSerialNumber);
                }
                {
                        DeviceDAL objDeviceDAL1 = new DeviceDAL((ClassObj.TenantDbContext)null, System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser);
                        // All rows are sent in a single bulk call to the "LiveUsersInDevice"
                        // target, along with the device id.
                        objDeviceDAL1.AddLiveDeviceUsersBulkInsert(dtusers, "LiveUsersInDevice", oParameters, objDevice.BiometricId.ToString());
                    
                }
            }

    }

#endregion
}
