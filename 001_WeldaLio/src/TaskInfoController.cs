/*
 * Handles a device's polling POST: it records the device's last ping and the server URL, then
 * looks up a pending command for that device. If one exists, its stored parameter text is decoded
 * and returned as the JSON body, and the command is marked Running. Logging goes through
 * WriteLogFile, which only writes for devices named in a settings value.
 */
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using System;
using System.Data;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Web.Http;

using log4net;
using Newtonsoft.Json.Linq;
using System.Web;

public class TaskInfoController : ApiController
{
    private static readonly ILog log = log4net.LogManager.GetLogger("PushDataCollectorLogger");
    [HttpPost]
    public async Task<HttpResponseMessage> Post(dynamic obj)
    {
        string serverUrl = HttpContext.Current.Request.Url.ToString();
        var response = new HttpResponseMessage();
        // Accepted is only a starting value; it is replaced by OK or Forbidden before returning.
        response.StatusCode = HttpStatusCode.Accepted;

        string strRes = string.Empty;
        bool blResult = false;
        // Starts empty so the catch block can still log when parsing fails before the serial is
        // read.
        string sDeviceSerialNo = "";
        try
        {
            string str = Convert.ToString(obj);
            JObject joe = JObject.Parse(str);
            // A missing deviceKey gives a null token, and ToString then throws, so the request
            // ends in the catch with the parameter error.
            sDeviceSerialNo = joe["deviceKey"].ToString();

            DeviceDAL objDevDal = new DeviceDAL();
            // The ping is saved before the command lookup, so it is recorded even when no command
            // is waiting.
            await objDevDal.UpdateDeviceLastPingWithServerURLAsync(sDeviceSerialNo, "U Series", serverUrl);
            DataTable dataTable = await objDevDal.GetHysoonDeviceCommandDataTableAsync(sDeviceSerialNo);

            if (dataTable.Rows.Count > 0)
            {
                // Only the first row is sent per request.
                DataRow dr = dataTable.Rows[0];

                string strDeviceCommandId = dr["DeviceCommandId"].ToString();
                string sDeviceCommand = dr["DeviceCommand"].ToString();
                string sCmdParmStr = dr["CmdParmStr"].ToString();

                WriteLogFile("Send Biometric Command - " + sDeviceCommand, sDeviceSerialNo);

                // CmdParmStr holds the reply body in Base64; text that is not valid Base64 throws
                // FormatException.
                byte[] b = Convert.FromBase64String(sCmdParmStr);
                strRes = Encoding.ASCII.GetString(b);

                // With id 42, the template {"id":"$$DeviceCommandId$$"} becomes {"id":"42"}; the
                // second Replace catches any bare DeviceCommandId left over.
                strRes = strRes.Replace("$$DeviceCommandId$$", strDeviceCommandId).Replace("DeviceCommandId", strDeviceCommandId);
                await objDevDal.UpdateDeviceCommandStatusAsync(strDeviceCommandId, "Running", sDeviceSerialNo, "");

            }
            else
            {
                WriteLogFile("No Command to excute", sDeviceSerialNo);
            }
            dataTable.Dispose();
            // Set only after every step above succeeds; any exception leaves it false and the
            // reply is 403.
            blResult = true;
        }

        catch (Exception ex)
        {
            WriteLogFile("ERROR - " + ex.Message, sDeviceSerialNo);
            strRes = "{\"code\":-1, \"text\": \"The parameters are incorrect, please check the parameters.\"}"; ;
        }
        // Reached when there is no command row or the decoded text is empty; the status still
        // comes back 200.
        if (string.IsNullOrEmpty(strRes))
        {
            strRes = "{\"code\":-1, \"text\": \"An error occurred at the target of an invocation.\"}";
        }
        response.Content = new StringContent(strRes, Encoding.UTF8, "application/json");

        if (blResult == false)
        {
            response.StatusCode = System.Net.HttpStatusCode.Forbidden;
        }
        else
        {
            response.StatusCode = System.Net.HttpStatusCode.OK;
        }
        return response;
    }
    /// <summary>
    /// Reads the settings on every call. Contains does a substring match, so serial 12 also matches
    /// a list holding A123. An empty serial matches any non-blank list.
    /// </summary>
    private void WriteLogFile(string strMessage, string sDevId)
    {

        SettingsDAL objSettingsDAL = new SettingsDAL();
        string pushLogDevices = objSettingsDAL.GetPushLogsDevices();

        if (!string.IsNullOrWhiteSpace(pushLogDevices) && pushLogDevices.Contains(sDevId))
        {
        log.Info("{" + DateTime.Now + "} for DeviceSerialNumber " + sDevId + "---->" + strMessage);
        }
    }
}
