/*
 * Accepts card-registration callbacks posted as JSON, either one object or an array of them. Each
 * record whose deviceKey matches a known device becomes a tab-separated USER command text file in
 * the EmployeeBio folder under the application base directory. Post parses the body, looks up each
 * device through DeviceDAL, and passes the person id, name and card number to AddStaffBioData,
 * which writes the file. The reply is 200 with a success body when at least one record matched a
 * device, and 403 with an error body otherwise.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Web.Http;
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using log4net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public class CardRegCallbackController : ApiController
{
    bool IsUsePushDataCollectorService = false;

    private static readonly ILog log = LogManager.GetLogger("PushDataCollectorLogger");
    [HttpPost]
    public HttpResponseMessage Post(object obj)
    {
        // Setting Common Part of the response
        HttpResponseMessage resMsg = new HttpResponseMessage();
        resMsg.StatusCode = HttpStatusCode.Accepted;
        string jsonToReturn = string.Empty;
        bool result = false;
        string deviceKeyForLog = "";
        try
        {
            // The body arrives as an untyped object, and its string form is parsed again so that a
            // single record and an array of records go through the same loop.
            var sRequest = Convert.ToString(obj);
            WriteLogFile("sRequest - " + sRequest, "");
            DeviceDAL deviceDAL = new DeviceDAL();
            SettingsDAL _SettingsDAL = new SettingsDAL();
            IsUsePushDataCollectorService = _SettingsDAL.GetIsUsePushDataCollectorService();
            JArray stuff = new JArray();
            // A body starting with '[' is read as an array; anything else must be one object,
            // which is wrapped in a one-element array. Malformed JSON throws into the catch below.
            if (sRequest.StartsWith("["))
            {
                stuff = JArray.Parse(sRequest);
            }
            else
            {
                stuff.Add(JObject.Parse(sRequest));
            }
            WriteLogFile("Got Card Record Count - " + stuff.Count, deviceKeyForLog);

            foreach (JObject item in stuff)
            {
                // A record without deviceKey throws here, which leaves the loop through the catch,
                // so the records after it are not processed.
                deviceKeyForLog = item["deviceKey"].ToString();

                deviceDAL = new DeviceDAL();
                //Device details fetched
                Biometric device = deviceDAL.GetDeviceDetailsForHandler(deviceKeyForLog);
                // Records whose device is unknown or has no positive BiometricId are skipped
                // without any error and do not set result.
                if (device != null && device.BiometricId > 0)
                {

                    device.DeviceModel = "U Series";
                    device.ServerURL = System.Web.HttpContext.Current.Request.Url.ToString();

                    device.LastPing = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    // personId is required and throws if it is missing, while name and idcardNum
                    // fall back to empty strings.
                    string sUserId = item["personId"].ToString();
                    string user_name = item["name"] == null ? "" : item["name"].ToString();
                    string CardNumber = item["idcardNum"] == null ? "" : item["idcardNum"].ToString();
                    if (device.BiometricId > 0)
                    {
                        AddStaffBioData(device.BiometricId, deviceKeyForLog, sUserId, user_name, CardNumber);
                    }

                    // Every matched record produces the same success body, so the reply only
                    // reflects whether at least one record matched.
                    SetIdentityResponse info = new SetIdentityResponse { result = 1, success = true };
                    jsonToReturn = JsonConvert.SerializeObject(info);
                    result = true;
                }
            }
        }
        catch (Exception ex)
        {
            WriteLogFile("ERROR - " + ex.Message, deviceKeyForLog);
            jsonToReturn = "{\"code\":-1, \"text\": \"The parameters are incorrect, please check the parameters.\"}";
        }


        // The catch always sets its own body, so an empty value here means no record matched a
        // device, which includes an empty array.
        if (string.IsNullOrEmpty(jsonToReturn))
        {

            jsonToReturn = "{\"code\":-1, \"text\": \"An error occurred at the target of an invocation.\"}";
        }
        resMsg.Content = new StringContent(jsonToReturn, Encoding.UTF8, "application/json");
        // The Accepted status set at the top is always replaced, either by 403 when nothing
        // matched or by 200.
        if (result == false)
        {
            resMsg.StatusCode = HttpStatusCode.Forbidden;
        }
        else
        {
            resMsg.StatusCode = HttpStatusCode.OK;
        }
        return resMsg;
    }

    #region Private Methods
    private void AddStaffBioData(int BiometricId, string deviceKey, string sUserId, string user_name, string CardNumber)
    {
        DeviceDAL deviceDAL = new DeviceDAL();

        bool bIsUserCommandExistsInDeviceCommand = deviceDAL.IsUserCommandExistsInDeviceCommand(sUserId, deviceKey);
        int iRealTime = (bIsUserCommandExistsInDeviceCommand == false) ? 1 : 0; //  if user does not have enroll command already..set realtime=1,else 0
        StringBuilder bodydata = new StringBuilder();
        // RealTime is written into the template directly as a number, and the other placeholders
        // are filled in below.
        string finalDataPkt = "USER PIN=$$UserPin$$\tName=$$UserName$$\tPasswd=$$Passwd$$\tCard=$$Card$$\tGrp=$$Grp$$\tTZ=$$TZ$$\tPri=$$Pri$$\tValidFromDate=$$ValidFromDate$$\tValidToDate=$$ValidToDate$$\tRealTime=" + iRealTime + "\tQrCode=$$QrCode$$";

        // Values from the request go through CleanField so that a tab or line break in a name
        // cannot split the line into extra fields or records. Password, group, TZ, privilege and
        // validity fields are fixed constants.
        finalDataPkt = finalDataPkt.Replace("$$UserPin$$", CleanField(sUserId)).
                                Replace("$$UserName$$", CleanField(user_name)).
                                Replace("$$Passwd$$", "").
                                Replace("$$Card$$", CleanField(CardNumber)).
                                Replace("$$Grp$$", "1").
                                Replace("$$TZ$$", "0001000100000000").
                                Replace("$$Pri$$", "0").
                                Replace("$$ValidFromDate$$", "1900-01-01").
                                Replace("$$ValidToDate$$", "1900-01-01").
                                Replace("$$QrCode$$", "");
        bodydata.AppendLine(finalDataPkt);
        DateTime fileStamp = DateTime.Now;
        // The stamp has seven fractional-second digits, which is tick resolution. For BiometricId
        // 12 the name takes the form 9999_12_<stamp>.txt.
        string fileName = "9999" + "_" + BiometricId + "_" + fileStamp.ToString("yyyyMMddHHmmssfffffff") + ".txt";
        string filePath = AppDomain.CurrentDomain.BaseDirectory + @"EmployeeBio\" + fileName;
        // When a name is already taken, the stamp moves forward one tick at a time until an unused
        // name is found, so an earlier file is not overwritten.
        while (System.IO.File.Exists(filePath))
        {
            fileStamp = fileStamp.AddTicks(1);
            fileName = "9999" + "_" + BiometricId + "_" + fileStamp.ToString("yyyyMMddHHmmssfffffff") + ".txt";
            filePath = AppDomain.CurrentDomain.BaseDirectory + @"EmployeeBio\" + fileName;
        }
        System.IO.File.WriteAllText(filePath, bodydata.ToString());
    }
    private static string CleanField(string value)
    {
        // A null value becomes an empty string, and each tab, CR or LF becomes a single space, so
        // "a\tb" yields "a b".
        return value == null ? "" : value.Replace("\t", " ").Replace("\r", " ").Replace("\n", " ");
    }
    private void WriteLogFile(string strMessage, string sDevId)
    {
        SettingsDAL _SettingsDAL = new SettingsDAL();
        string PushLogsDevices = _SettingsDAL.GetPushLogsDevices();
        // The match is a substring test on the raw setting text, so a key that appears inside a
        // longer listed key is also logged.
        if (!string.IsNullOrWhiteSpace(PushLogsDevices) && PushLogsDevices.Contains(sDevId))
        {
            log.Info("{" + DateTime.Now + "} for DeviceSerialNumber " + sDevId + "---->" + strMessage);
        }
    }
    #endregion
}
