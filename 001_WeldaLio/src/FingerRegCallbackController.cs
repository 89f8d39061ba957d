/*
 * Handles a device's face-registration callback sent by HTTP POST. It looks up the device by its
 * deviceKey and stops early with a success reply when IsBListed is true. Otherwise it records the
 * device's last ping with the request URL and writes a tab-separated USER and FACE command file
 * into the EmployeeBio folder under the application base directory. ToFieldValue cleans every
 * caller-supplied value placed in that file, and WriteLogFile logs only for device keys listed in
 * a setting. Any exception inside Post becomes a JSON error body with status 403.
 */
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using log4net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Web;
using System.Web.Http;

public class FingerRegCallbackController : ApiController
{
    private static readonly ILog log = LogManager.GetLogger("PushDataCollectorLogger");

    [HttpPost]//Get will not work
    public HttpResponseMessage Post(object obj)
    {
        #region Initialize variables
        // Accepted is only an initial value: the status is later set to OK or Forbidden, and the
        // early IsBListed return uses a separate response object.
        HttpResponseMessage response = new HttpResponseMessage();
        response.StatusCode = HttpStatusCode.Accepted;
        string sJson = string.Empty;
        bool bResult = false;
        string sDevId = "";
        #endregion

        try
        {
            // Convert.ToString turns the bound body back into JSON text. JObject.Parse throws if
            // the text is not a single JSON object, and the catch handles that.
            string strCb = Convert.ToString(obj);
            JArray cbParams = new JArray();
            cbParams.Add(JObject.Parse(strCb));

            // The array always holds exactly one object, so this loop runs once.
            foreach (JObject item in cbParams)
            {
                // If deviceKey is missing, ToString on null throws and the catch answers with the
                // wrong-parameters text. sDevId is declared outside the try so the catch can still
                // log with it.
                sDevId = item["deviceKey"].ToString();


                DeviceDAL deviceDAL = new DeviceDAL(null, null);
                Biometric biometric = deviceDAL.GetDeviceDetailsForHandler(sDevId);

                // A device with IsBListed true gets result 1 and success true, but no ping update
                // and no file.
                if (Convert.ToBoolean(biometric.IsBListed))
                {
                    response = GetSuccessHttpResponseMessage();
                    return response;
                }

                DeviceDAL deviceDALCR = new DeviceDAL(null, null);
                deviceDALCR.UpdateDeviceLastPingWithServerURL(sDevId, "U Series", HttpContext.Current.Request.Url.ToString());

                // personId is required in the same way as deviceKey, while faceId and feature fall
                // back to empty strings.
                string personId = item["personId"].ToString();
                string faceId = item["faceId"] == null ? "" : item["faceId"].ToString();
                string feature = item["feature"] == null ? "" : item["feature"].ToString();

                // feature is passed as base64Image, so it becomes the TMP field of the FACE line.
                AddStaffBioData(biometric.BiometricId, sDevId, personId, "", "", faceId, feature, "", "");
            }

            #region Response
            Response msg = new Response
            {
                result = true
            };
            sJson = JsonConvert.SerializeObject(msg);
            WriteLogFile("content - " + sJson, sDevId);
            #endregion

            bResult = true;
        }
        catch (Exception ex)
        {
            WriteLogFile("ERROR - " + ex.Message, sDevId);
            WriteLogFile("ERROR - " + ex.StackTrace, sDevId);
            sJson = "{\"code\":-1, \"text\": \"The parameters are wrong, please check the parameters.\"}";
        }

        if (string.IsNullOrEmpty(sJson))
        {
            sJson = "{\"code\":-1, \"text\": \"An error has occurred in the calling target.\"}";
        }

        response.Content = new StringContent(sJson, Encoding.UTF8, "application/json");
        // bResult becomes true only after the loop and serialization finish, so any exception
        // gives status 403.
        if (!bResult)
        {
            response.StatusCode = HttpStatusCode.Forbidden;
        }
        else
        {
            response.StatusCode = HttpStatusCode.OK;
        }
        return response;
    }

    private void AddStaffBioData(int BiometricId, string deviceKey, string sUserId, string user_name, string CardNumber, string faceId, string base64Image, string QrCode, string password)
    {
        DeviceDAL deviceDAL = new DeviceDAL(null, null);
        bool IsUserExists = deviceDAL.IsUserExists(sUserId);
        // RealTime is 1 when the user does not exist yet and 0 otherwise. Both lines of the file
        // use this same value.
        int RealTime = !IsUserExists ? 1 : 0;//0=Update,1=Insert

        StringBuilder sbData = new StringBuilder();

        string UserPrefix = "9999";

        //1)User Management:
        string strUserMgt = "USER PIN=$$UserPin$$\tName=$$UserName$$\tPasswd=$$Passwd$$\tCard=$$Card$$\tGrp=$$Grp$$\tTZ=$$TZ$$\tPri=$$Pri$$\tValidFromDate=$$ValidFromDate$$\tValidToDate=$$ValidToDate$$\tRealTime=" + RealTime + "\tQrCode=$$QrCode$$";
        // ToFieldValue removes tabs and newlines from each value, so a value cannot split a field
        // or a line.
        strUserMgt = strUserMgt
            .Replace("$$UserPin$$", ToFieldValue(sUserId))
            .Replace("$$UserName$$", ToFieldValue(user_name))
            .Replace("$$Passwd$$", "")
            .Replace("$$Card$$", ToFieldValue(CardNumber))
            .Replace("$$Grp$$", "1")
            .Replace("$$TZ$$", "0001000100000000")
            .Replace("$$Pri$$", "0")
            .Replace("$$ValidFromDate$$", "1900-01-01")
            .Replace("$$ValidToDate$$", "1900-01-01")
            .Replace("$$QrCode$$", ToFieldValue(QrCode));
        sbData.AppendLine(strUserMgt);

        //2)Face Register:
        string strFingerCmd = "FACE PIN=$$FPPIN$$\tFID=$$FID$$\tSize=1280\tValid=1\tTMP=$$TMP$$\tFACE ID=$$FACEID$$\tRealTime=" + RealTime;
        strFingerCmd = strFingerCmd
            .Replace("$$FPPIN$$", ToFieldValue(sUserId))
            .Replace("$$FID$$", "12")
            .Replace("$$TMP$$", ToFieldValue(base64Image))
            .Replace("$$FACEID$$", ToFieldValue(faceId));
        sbData.AppendLine(strFingerCmd);


        // For example, BiometricId 7 gives "9999_7_", then 21 timestamp digits down to
        // ten-millionths of a second, then ".txt".
        string sFileName = UserPrefix + "_" + BiometricId + "_" + DateTime.Now.ToString("yyyyMMddHHmmssfffffff") + ".txt";
        string path = AppDomain.CurrentDomain.BaseDirectory + "EmployeeBio\\" + sFileName;


        // An exception here, for example a missing EmployeeBio folder, propagates to Post's catch.
        File.WriteAllText(path, sbData.ToString());
    }

    private static string ToFieldValue(string value)
    {
        // Null or empty input is returned unchanged. String.Replace treats a null replacement as
        // empty text.
        if (string.IsNullOrEmpty(value))
            return value;
        // For example, "ab\tc\n" becomes "abc".
        return new string(value.Where(c => !char.IsControl(c)).ToArray());
    }

    private HttpResponseMessage GetSuccessHttpResponseMessage()
    {
        HttpResponseMessage response = new HttpResponseMessage();
        SetIdentityResponse responseJson = new SetIdentityResponse
        {
            result = 1,
            success = true
        };
        string sJson = JsonConvert.SerializeObject(responseJson);
        response.Content = new StringContent(sJson, Encoding.UTF8, "application/json");
        response.StatusCode = HttpStatusCode.OK;

        return response;
    }

    private void WriteLogFile(string strMessage, string sDevId)
    {
        SettingsDAL settingsDAL = new SettingsDAL(null, null);
        string sLogDevicesId = settingsDAL.GetPushLogsDevices();
        // The setting is read on every call, and Contains is a substring match against the whole
        // setting text.
        if (!string.IsNullOrWhiteSpace(sLogDevicesId) &&
            sLogDevicesId.Contains(sDevId))
        {
            log.Info("{" + DateTime.Now + "} for DeviceSerialNumber " + sDevId + "---->" + strMessage + "");
        }
    }
}
