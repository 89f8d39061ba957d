/*
 * Receives device operation notifications posted as JSON, stores an operation log entry through
 * DeviceDAL when the payload has a positive time and a device key, and replies with a JSON body
 * whose result is true. Missing fields fall back to defaults. Errors are caught and passed to
 * WriteLogFile, which writes them to the log4net logger only when the push-log device setting
 * matches.
 */
using eTimeMate_Library;
using log4net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Web.Http;
using eTimeMate_Library.Data_Access_Layler;
using eTimeMate_Library.ClassObj;

public class DevOperationController : ApiController
{
    private static readonly ILog log = LogManager.GetLogger("PushDataCollectorLogger");
    private static readonly object thisLock = new object();

    [HttpPost()]
    public HttpResponseMessage Post(dynamic obj)
    {
        try
        {
            // The dynamic body is turned into text and parsed again so that it can be read by key;
            // a body that is not a JSON object throws here and ends in the catch.
            dynamic responseobj = JObject.Parse(obj.ToString());

            var DeviceId = "";
            if (responseobj["deviceKey"] != null)
            {
                DeviceId = Convert.ToString(responseobj["deviceKey"]);
            }


            var LogDate = "";
            if (responseobj["newDate"] != null)
            {
                LogDate = Convert.ToString(responseobj["newDate"]);
            }

            bool Result = false;
            if (responseobj["result"] != null)
            {
                Result = Convert.ToBoolean(responseobj["result"]);
            }

            Int64 Time = 0;
            if (responseobj["time"] != null)
            {
                Time = Convert.ToInt64(responseobj["time"]);
            }
            int OperationType = 0;
            if (responseobj["type"] != null)
            {
                OperationType = Convert.ToInt32(responseobj["type"]);
            }

            var dtOperationTime = Convert.ToDateTime("1900-01-01");
            // Both checks must pass; a payload with time 0 or a blank deviceKey is still answered,
            // but nothing is stored.
            if (Time > 0 && !string.IsNullOrWhiteSpace(DeviceId))
            {
                dtOperationTime = CommonFunction.UnixTimeMillisecondsToDateTime(Time);
                DeviceDAL objDALDevice = new DeviceDAL(new TenantDbContext(), new SystemUser{IsAdmin = 1 });
                // The entry gets the server's current time in yyyy-MM-dd HH:mm:ss form, not the
                // device's time, and the type is passed as text, so 3 becomes "3".
                objDALDevice.AddDeviceOperationLogs(1, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), DeviceId, OperationType.ToString(), "", "");
            }
        }
        catch (Exception ex)
        {
            WriteLogFile("Error in DevOperationController - " + ex.Message, "");
        }

        // The reply is built the same way whether or not the entry was stored.
        HttpResponseMessage Response = new HttpResponseMessage();

        Response myresbody = new Response
        {
            result = true,
        };
        string Json = JsonConvert.SerializeObject(myresbody);
        Response.Content = new StringContent(Json, Encoding.UTF8, "application/json");
        Response.StatusCode = HttpStatusCode.OK;
        return Response;
    }

    private void WriteLogFile(string strMessage, string sDevId)
    {


        SettingsDAL objDAL = new SettingsDAL();
        string PushLogsDevices = objDAL.GetPushLogsDevices();
        // Post passes an empty sDevId, and Contains("") is true, so errors are logged whenever the
        // setting is not blank.
        if (!string.IsNullOrWhiteSpace(PushLogsDevices) && PushLogsDevices.Contains(sDevId))
        {
            log.Info("{" + DateTime.Now + "} for DeviceSerialNumber " + sDevId + "---->" + strMessage);
        }
    }

}
