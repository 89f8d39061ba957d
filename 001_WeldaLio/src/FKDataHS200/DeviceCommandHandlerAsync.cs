/*
 * Handles device POSTs that carry replies to queued commands. The body is read as ASCII and split
 * into lines, and each line with ID= and Return= marks that device command as Success or Failure.
 * The device's last ping is updated before the body is read. After each status update, GerUserInfo
 * queues a user-info query when the command was an online enrollment. "ok" is written only after
 * all lines are handled; on any exception the error is logged and no body is written. EnrollData
 * holds a backup number with its own copy of enrollment bytes and reports whether both are set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using eTimeMate_Library;
using log4net;
using System.Threading.Tasks;
using System.Reflection;

public class DeviceCommandHandlerAsync : HttpTaskAsyncHandler
{
    private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    public override async System.Threading.Tasks.Task ProcessRequestAsync(HttpContext ctx)
    {
        HttpResponse response = ctx.Response;
        HttpRequest request = ctx.Request;
        try
        {
            WriteLogFile("{" + DateTime.Now + "}devicecmd.aspx Begin executing", request.Params["SN"]);
            WriteLogFile("{" + DateTime.Now + "} complete requested url for Device ", request.Params["SN"]);
            response.ContentType = "text/plain";

            //if the PUSH server receives a request sent by the device through the POST method , reply " OK "
            if (request.ServerVariables["REQUEST_METHOD"] == "POST")
            {
                eTimeMate_Library.Data_Access_Layler.DeviceDAL DeviceDAL = new eTimeMate_Library.Data_Access_Layler.DeviceDAL();
                string deviceKey = request.QueryString["SN"]; //Device Key or  Serial Number
                WriteLogFile("{" + DateTime.Now + "}devicecmd.aspx Begin executing UpdateDeviceLastPing  ", request.Params["SN"]);
                

                await DeviceDAL.UpdateDeviceLastPingAsync(deviceKey);
                int length = request.TotalBytes;
                byte[] buffer = request.BinaryRead(length);
                string body = System.Text.Encoding.ASCII.GetString(buffer);
                // NUL characters are removed so that padding in the body does not end up inside
                // the parsed IDs or return codes.
                body = body.Replace("\0", "");
                string[] stringSeparators = { "\n" };
                string[] msgList = body.Split(stringSeparators, StringSplitOptions.None);
                
                string DeviceCommandId = "";
                string ReturnValue = "";
                WriteLogFile("{" + DateTime.Now + "}devicecmd.aspx Begin executing UpdateDeviceCommandStatus  for ", request.Params["SN"]);
                foreach (var msg in msgList)
                {
                    
                    // Example: "ID=15&Return=-1002&CMD=USER" gives DeviceCommandId "15" and
                    // ReturnValue "-1002", so the status is Failure and the stored result is -1002
                    // followed by its GetKSeriesErrorDescription text in brackets; Return=0 gives
                    // Success with result "0". ID must be the first &-separated field and Return
                    // the second.
                    if (msg != "" && msg.Contains("ID=") == true && msg.Contains("Return=") == true)
                    {
                        WriteLogFile("{" + DateTime.Now + "}devicecmd.aspx Commands are for "+msg, request.Params["SN"]);
                        
                        string[] sArrAcknowledgement = msg.Split('&');
                        DeviceCommandId = sArrAcknowledgement[0].Replace("ID=", "");
                        ReturnValue = sArrAcknowledgement[1].Replace("Return=", "");
                        string status = ReturnValue == "0" ? "Success" : "Failure";
                        await DeviceDAL.UpdateDevieSeriesRealTimeAsync(sArrAcknowledgement, body, deviceKey, DeviceCommandId);
                        string result = ReturnValue;
                        if (ReturnValue != "0")
                        {
                            result = ReturnValue + "(" + CommonFunction.GetKSeriesErrorDescription(ReturnValue) + ")";
                        }
                        await DeviceDAL.UpdateDeviceCommandStatusAsync(DeviceCommandId, status, deviceKey, result);
                        // This runs after every acknowledged command, whether it succeeded or
                        // failed.
                        await GerUserInfo(DeviceCommandId, deviceKey);
                    }

                }
                WriteLogFile("{" + DateTime.Now + "}devicecmd.aspx End executing UpdateDeviceCommandStatus  ", request.Params["SN"]);
                response.Output.Write("ok");
            }

        }
        catch (Exception ex)
        {
            WriteLogFile("Devicecmd.aspx Error occured-" + ex.Message, request.Params["SN"]);
        }

    }

    private async System.Threading.Tasks.Task GerUserInfo(string DeviceCommandId, string SerialNumber)
    {
        eTimeMate_Library.Data_Access_Layler.DeviceDAL DeviceDAL = new eTimeMate_Library.Data_Access_Layler.DeviceDAL();
        string title = await DeviceDAL.GetHysoonDeviceCommandTitleByDeviceCommandIdAsync(DeviceCommandId);
        string Title = title;
        // Example: the title "Enroll User Online -1001" gives PIN "1001" and queues a Pending
        // command titled "Get User Info 1001" with the text "DATA QUERY USERINFO PIN=1001"; titles
        // without this prefix queue nothing.
        if (Title.Contains("Enroll User Online -"))
        {
            string PIN = Title.Replace("Enroll User Online -", "");
            string TitleGetUSer = "Get User Info " + PIN;
            string DeviceCommand = "DATA QUERY USERINFO PIN=" + PIN;
            System.Collections.Hashtable ht = new System.Collections.Hashtable();
            ht.Add("Title", TitleGetUSer);
            ht.Add("DeviceCommand", DeviceCommand);
            ht.Add("SerialNumber", SerialNumber);
            ht.Add("Status", "Pending");
            ht.Add("CreationDate", (DateTime.Now).ToString("yyyy-MM-dd HH:mm:ss"));
            ht.Add("ExecutionDate", "1900-01-01");
            await DeviceDAL.AddDeviceCommandAsync(ht, "","");
        }
    }
    private void WriteLogFile(string strMessage, string SerialNumber)
    {
        eTimeMate_Library.Data_Access_Layler.SettingsDAL _SettingsDAL = new eTimeMate_Library.Data_Access_Layler.SettingsDAL();
        string PushLogsDevices = _SettingsDAL.GetPushLogsDevices();
        // The null check is needed because string.Contains throws ArgumentNullException on null,
        // and requests without an SN parameter pass null here.
        if (!string.IsNullOrWhiteSpace(PushLogsDevices) && SerialNumber != null && PushLogsDevices.Contains(SerialNumber))
        {
            log.Info("{" + DateTime.Now + "} for DeviceSerialNumber " + SerialNumber + "---->" + strMessage);
        }
    }
    public bool IsReusable
    {
        get
        {
            return true;
        }
    }
}

namespace FKDataHS200
{
    public class EnrollData
    {

        public int BackupNumber;
        public Byte[] bytData;

        /// <summary>
        /// BackupNumber -1 with an empty array is the unset state, which IsValid rejects.
        /// </summary>
        public EnrollData()
        {
            this.BackupNumber = -1;
            this.bytData = new Byte[0];
        }

        /// <summary>
        /// The bytes are copied rather than kept by reference, so later changes to abytData do not
        /// reach this object. The data is ignored when anBackupNumber is negative, and abytData
        /// must not be null when anBackupNumber is zero or more.
        /// </summary>
        public EnrollData(int anBackupNumber, Byte[] abytData)
        {

            this.BackupNumber = -1;
            this.bytData = new Byte[0];
            if (anBackupNumber >= 0)
            {
                this.BackupNumber = anBackupNumber;
                if (abytData.Length > 0)
                {
                    this.bytData = new Byte[abytData.Length];
                    abytData.CopyTo(bytData, 0);
                }
            }
        }
        /// <summary>
        /// Returns true only when BackupNumber is zero or more and at least one byte is stored.
        /// </summary>
        public bool IsValid()
        {
            if (this.BackupNumber < 0)
            {
                return (false);
            }
            if (this.bytData.Length < 1)
            {
                return (false);
            }
            return (true);
        }
    }
}
