/*
 * Provides a Web API endpoint that devices POST a JSON heartbeat to, identified by its deviceKey.
 * It also declares small transport types, including an 8-byte packed user-identity record. The
 * controller records the ping along with the reported face, person, fingerprint and log counts. It
 * then replies with {"result":true} when commands are waiting for that device and false otherwise.
 * Any failure during parsing or storage turns into a 403 reply with a code -1 JSON body. Log lines
 * for each request are written only for devices listed in a settings value.
 */
using eTimeMate_Library.Data_Access_Layler;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using System.Web.Http;
using System.Web.UI;
using System.Web.UI.WebControls;



public class Response
{
    public bool result { get; set; }
};

public class SetIdentityResponse
{
    public int result { get; set; }
    public bool success { get; set; }
};

public class FKWebTransBlockData
{
    /// <summary>
    /// Block-transfer state: the last block number received, when it was last modified, and the
    /// stream that collects the data.
    /// </summary>
    public int LastBlockNo;
    public DateTime TmLastModified;
    public MemoryStream MemStream;
};

namespace FKDataHS100
{
    //用户标识信息类
    public class UserIdInfo
    {
        /// <summary>
        /// Packed size of one record: Enabled, Privilege and BackupNumber at bytes 0–2, byte 3 left
        /// unused, and UserId at bytes 4–7.
        /// </summary>
        public const int STRUCT_SIZE = 8;                

        public const int BACKUP_FP_0 = 0;                
        public const int BACKUP_FP_1 = 1;               
        public const int BACKUP_FP_2 = 2;              
        public const int BACKUP_FP_3 = 3;             
        public const int BACKUP_FP_4 = 4;             
        public const int BACKUP_FP_5 = 5;            
        public const int BACKUP_FP_6 = 6;           
        public const int BACKUP_FP_7 = 7;           
        public const int BACKUP_FP_8 = 8;          
        public const int BACKUP_FP_9 = 9;            
        public const int BACKUP_PSW = 10;            
        public const int BACKUP_CARD = 11;             

        public uint UserId;            
        public byte Privilege;           
        public byte Enabled;             
        public byte BackupNumber;       
     

        public UserIdInfo()
        {
            this.UserId = 0;
            this.Privilege = 0;
            this.Enabled = 0;
            this.BackupNumber = 0;
        }

        /// <summary>
        /// An array of any length other than 8 returns early and leaves every field at zero. The
        /// four-byte id is read with BitConverter in machine byte order, and the cast to uint keeps
        /// the bit pattern, so bytes FF FF FF FF give 4294967295.
        /// </summary>
        public UserIdInfo(byte[] abytUserIdInfo)
        {
            if (abytUserIdInfo.Length != STRUCT_SIZE)
            {
                return;
            }

            this.Enabled = abytUserIdInfo[0];
            this.Privilege = abytUserIdInfo[1];
            this.BackupNumber = abytUserIdInfo[2];
            this.UserId = (uint)(BitConverter.ToInt32(abytUserIdInfo, 4));
        }

        /// <summary>
        /// Writes the inverse of the byte-array constructor; byte 3 stays zero because the array is
        /// freshly allocated.
        /// </summary>
        public void GetUserIdInfo(out byte[] abytUserIdInfo)
        {
            abytUserIdInfo = new byte[STRUCT_SIZE];
            abytUserIdInfo[0] = this.Enabled;
            abytUserIdInfo[1] = this.Privilege;
            abytUserIdInfo[2] = this.BackupNumber;
            System.Buffer.BlockCopy(BitConverter.GetBytes(UserId), 0, abytUserIdInfo, 4, 4);
        }
    }
}


public class DevHeartBeatController : ApiController
{
    private static readonly log4net.ILog log = log4net.LogManager.GetLogger("PushDataCollectorLogger");

    [HttpPost]
    public async Task<HttpResponseMessage> Post(dynamic obj)
    {
        var url = HttpContext.Current.Request.Url.ToString();
        var response = new HttpResponseMessage();
        // This starting status is always replaced below with 200 or 403.
        response.StatusCode = HttpStatusCode.Accepted;
        var postJson = String.Empty;
        var authenticated = false;
        var devicePin = "";

        try
        {
            // A null body converts to an empty string, which makes JObject.Parse throw and leads
            // to the 403 path.
            string json = Convert.ToString(obj);
            var jsonResult = JObject.Parse(json);
            // A missing deviceKey makes ToString throw on null, so the request fails with 403 and
            // devicePin stays empty for logging.
            devicePin = jsonResult["deviceKey"].ToString();
            DeviceDAL deviceDAL = new DeviceDAL();

            WriteLogFile("OnRequest", devicePin);
            // Optional fields fall back to empty strings, so a heartbeat that sends only deviceKey
            // is still stored.
            string sDevName = jsonResult["deviceName"] != null ? jsonResult["deviceName"].ToString() : "";
            string sFaceCount = jsonResult["faceCount"] != null ? jsonResult["faceCount"].ToString() : "";
            string sUserCount = jsonResult["personCount"] != null ? jsonResult["personCount"].ToString() : "";
            string sRecordCount = jsonResult["all_log_count"] != null ? Convert.ToString(jsonResult["all_log_count"]) : "";
            string sFingerCount = jsonResult["fingerCount"] != null ? Convert.ToString(jsonResult["fingerCount"]) : "";

            
            string sSDKVersion = jsonResult["SDKVersion"] != null ? Convert.ToString(jsonResult["SDKVersion"]) : "";
            var settingsDAL = new SettingsDAL();
           // The timestamp uses the "yyyy-MM-dd HH:mm:ss" format, and the device type is fixed to
           // "U Series".
           await  deviceDAL.UpdateDeviceLastPingAndDeviceInfoAndOtheresAsync(devicePin, json, sUserCount, 
               sFingerCount, sRecordCount, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),"U Series", sFaceCount,"");

            Response resp = new Response();
            resp.result = false;
            int iResult = await deviceDAL.IsDeviceCommandsExistsAsync(devicePin);
            // Any positive count of waiting commands sets the flag; zero or a negative value
            // leaves it false.
            if (iResult > 0)
            {
                resp.result = true;
            }
            postJson = JsonConvert.SerializeObject(resp);
            this.WriteLogFile("content - " + postJson, devicePin);
            // Set only after storage and the command check both succeed, which is what selects the
            // 200 status.
            authenticated = true;
        }
        catch (Exception ex)
        {
            this.WriteLogFile("ERROR - " + ex.Message, devicePin);
            this.WriteLogFile("ERROR - " + ex.StackTrace, devicePin);

            // On failure the body reports code -1 instead of the result object.
            postJson = "{\"code\":-1, \"text\": \"The parameters are wrong, please check the parameters.\"}";
        }

        if (string.IsNullOrEmpty(postJson))
        {
            postJson = "{\"code\":-1, \"text\": \"An error has occurred in the calling target.\"}";
        }
        response.Content = new StringContent(postJson, Encoding.UTF8, "application/json");
        if (!authenticated)
        {
            response.StatusCode = HttpStatusCode.Forbidden;
        }
        else
        {
            response.StatusCode = HttpStatusCode.OK;
        }

        return response;
    }

    /// <summary>
    /// Logs through the named "PushDataCollectorLogger" logger. Because the check is a substring
    /// match, an empty sDevId (left empty when deviceKey could not be read) matches any non-empty
    /// setting, so those errors are logged whenever any device is configured.
    /// </summary>
    private void WriteLogFile(string strMessage, string sDevId)
    {
        SettingsDAL sDal = new SettingsDAL();
        string sSerialNumbers = sDal.GetPushLogsDevices();
        if (!string.IsNullOrWhiteSpace(sSerialNumbers))
        {
            if (sSerialNumbers.Contains(sDevId))
            {
                log.Info("{" + DateTime.Now + "}" + " for DeviceSerialNumber " + sDevId + "---->" + strMessage);
            }
        }
    }
  
}
