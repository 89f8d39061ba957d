/*
 * Accepts person records posted by devices and updates employee names from them through
 * EmployeeDAL. A body holding one object or an array is normalised into a JArray. Each record
 * whose non-blank name differs from its id triggers an update. Success returns a JSON result of
 * true with status 200, and any exception returns an error JSON with status 403.
 */
using eTimeMate_Library.Data_Access_Layler;
using log4net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Web;
using System.Web.Http;

public class PersonUpdateCallbackController : ApiController
{
    public PersonUpdateCallbackController()
    {
    }

    static readonly ILog log = LogManager.GetLogger("PushDataCollectorLogger");

    [HttpPost]
    public HttpResponseMessage Post(dynamic obj)
    {
        HttpResponseMessage retMessage = new HttpResponseMessage();
        retMessage.StatusCode = HttpStatusCode.Accepted;
        String retStr = String.Empty;
        bool executeSuccess = false;
        string sDevId = "";

        try
        {
            // The dynamic body is turned back into text so that one object and an array of objects
            // can both be reparsed below.
            obj = JsonConvert.DeserializeObject(Convert.ToString(obj));
            String SourceData = Convert.ToString(obj);
            JArray ja = new JArray();

            // A body starting with "[" is a batch, and anything else is wrapped, so {"id":"7"}
            // becomes a one-element array for the loop.
            if (SourceData.StartsWith("["))
                ja = JArray.Parse(SourceData);
            else
                ja.Add(JObject.Parse(SourceData));

            // An array element that is not a JSON object fails the cast, so the request ends in
            // the catch with status 403.
            foreach (JObject personObject in ja)
            {
                // Each record overwrites this value, so logging after the loop uses the last
                // record's device key.
                sDevId = (personObject["deviceKey"] == null ? "" : personObject["deviceKey"].ToString());
                // "id" is required: when it is missing, ToString throws, and updates already made
                // for earlier records stay in place.
                string sCardNo = personObject["id"].ToString();
                string sName = (personObject["name"] == null ? "" : personObject["name"].ToString());
                string idCardNo = (personObject["idcardNum"] == null ? "" : personObject["idcardNum"].ToString());
                string cardNo = (personObject["qrCode"] == null ? "" : personObject["qrCode"].ToString());

                EmployeeDAL objEmployee = new EmployeeDAL(null, null);

                // The update is skipped when the name is blank or equals the id after trimming, as
                // with id "105" and name "105".
                if (sCardNo.Trim() != sName.Trim() && !string.IsNullOrWhiteSpace(sName))
                {
                        objEmployee.UpdateEmployeeNameByEmployeeCodeInDevice(sName, sCardNo, idCardNo, cardNo);
                }
            }

            Response response = new Response()
            {
                result = true
            };

            retStr = JsonConvert.SerializeObject(response);
            WriteLogFile("content - " + retStr, sDevId);
            executeSuccess = true;
        }
        catch (Exception ex)
        {
            WriteLogFile("ERROR - " + ex.Message, sDevId);
            WriteLogFile("ERROR - " + ex.StackTrace, sDevId);

            retStr = "{\"code\":-1, \"text\": \"The parameters are wrong, please check the parameters.\"}";
        }

        if (string.IsNullOrEmpty(retStr))
            retStr = "{\"code\":-1, \"text\": \"An error has occurred in the calling target.\"}";

        retMessage.Content = new StringContent(retStr, System.Text.Encoding.UTF8, "application/json");

        if (!executeSuccess)
            retMessage.StatusCode = HttpStatusCode.Forbidden;
        else
            retMessage.StatusCode = HttpStatusCode.OK;

        return retMessage;
    }

    private void WriteLogFile(String strMessage, string sDevId)
    {
        SettingsDAL objSetting = new SettingsDAL(null, null);
        string PushLogsDevices = objSetting.GetPushLogsDevices();

        // The device list is read from settings on every call. Contains does a substring match, so
        // an empty sDevId matches any non-blank list.
        if (!string.IsNullOrWhiteSpace(PushLogsDevices) && PushLogsDevices.Contains(sDevId))
            log.Info("{" + DateTime.Now + "} for DeviceSerialNumber " + sDevId + "---->" + strMessage);
    }
}
