/*
 * Handles face-registration callbacks posted as JSON, accepting either one object or an array of
 * them. For each record it looks up the device by `deviceKey`. A flagged device ends the request
 * at once with a success reply. Otherwise the ping and request URL are recorded, and records whose
 * device has no positive `BiometricId` are skipped. Records with a base64 image have it stored in
 * several photo folders, an optional face box saved as text, and a tab-separated USER/FACE record
 * file written by `AddStaffBioData`. Any exception gives a 403 with an error body, while a
 * completed loop gives a 200 with result 1.
 */
using eTimeMate_Library.Data_Access_Layler;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.Results;
using Microsoft.CSharp.RuntimeBinder;
using Binder = Microsoft.CSharp.RuntimeBinder.Binder;


public class ImgRegCallbackController : ApiController
{
    /// <summary>
    /// Written to only through `WriteLogFile`, which filters by device id.
    /// </summary>
    private static readonly log4net.ILog log = log4net.LogManager.GetLogger("PushDataCollectorLogger");


    [HttpPost]
    public async Task<HttpResponseMessage> Post(object obj)
    {
        // The full request URL is stored with each device ping further down.
        var serverURL = System.Web.HttpContext.Current.Request.Url.ToString();

        HttpResponseMessage response = new HttpResponseMessage();
        response.StatusCode = HttpStatusCode.Accepted;
        string strMessage = string.Empty;
        bool IsSuccess = false;
        // Starts empty, so the first log call below runs before any device id is known.
        string sDevId = "";

        try
        {
            // The body is bound as a plain object and turned back into text so it can be parsed
            // again below.
            string objString = (string)Convert.ToString((dynamic)obj);

            var arry = new JArray();

            // A leading '[' selects array parsing; anything else must be one object, wrapped in a
            // one-element array so the loop handles both shapes. Leading whitespace before '['
            // sends an array to `JObject.Parse`, which throws and ends in the 403 branch.
            if (objString.StartsWith("["))
            {
                arry = JArray.Parse(objString);
            }
            else
            {
                arry.Add(JObject.Parse(objString));
            }
            // With `sDevId` still empty, `string.Contains("")` is true, so this line is logged
            // whenever the device log list is non-empty.
            WriteLogFile("Got Face registered Record Count - " + arry.Count, sDevId);

            // A non-object element fails the cast, and a missing `deviceKey` gives a null
            // reference; both end in the 403 branch.
            foreach (JObject jobjRequest in arry)
            {
                sDevId = jobjRequest["deviceKey"].ToString();
                // The clone lets the password be masked for logging without changing the value
                // read later from `jobjRequest`.
                var jobjLog = (JObject)jobjRequest.DeepClone();
                if (jobjLog["password"] != null) { jobjLog["password"] = "****"; }
                WriteLogFile("jobjRequest - " + jobjLog.ToString(), sDevId);

                var getdevice = new DeviceDAL();
                var _deviceObj = await getdevice.GetDeviceDetailsForHandlerAsync(sDevId);

                // Returning here stops the whole request, so later records in the array are not
                // processed, while earlier ones stay processed.
                if (Convert.ToBoolean(_deviceObj.IsBListed))
                {
                    return GetSuccessHttpResponseMessage();
                }


                DeviceDAL _DeviceDAL = new DeviceDAL();
                // The ping is recorded before the `BiometricId` check, so even skipped records
                // mark the device as seen.
                await _DeviceDAL.UpdateDeviceLastPingWithServerURLAsync(sDevId, "U Series", serverURL);


                // `personId` is required and throws if absent; the optional fields below default
                // to an empty string.
                string sUserId = jobjRequest["personId"].ToString();
                string face_id = (jobjRequest["faceId"] == null ? "" : jobjRequest["faceId"].ToString());
                string base64 = (jobjRequest["base64"] == null ? "" : jobjRequest["base64"].ToString());
                string user_name = (jobjRequest["name"] == null ? "" : jobjRequest["name"].ToString());
                string idcardNum = (jobjRequest["idcardNum"] == null ? "" : jobjRequest["idcardNum"].ToString());
                string qrCode = (jobjRequest["qrCode"] == null ? "" : jobjRequest["qrCode"].ToString());
                string password = (jobjRequest["password"] == null ? "" : jobjRequest["password"].ToString());

                WriteLogFile("personId - " + sUserId + " ,faceId - " + face_id, sDevId);



                var device_Code = await _DeviceDAL.GetDeviceDetailsbySerialNumberAsync(sDevId, "");

                // Unlike the flagged case above, this skips only the current record.
                if (device_Code.BiometricId <= 0)
                {
                    continue;
                }

                // Records without an image go no further than the ping update.
                if (!string.IsNullOrWhiteSpace(base64))
                {
                    string facecordinate = "";

                    // `rect` is preferred over `bbox`. Each of the five keys must exist, or the
                    // lookup throws. With bottom 200, left 50, right 180, top 40 the string
                    // becomes "200:50:180:40:" followed by the empty value.
                    if (jobjRequest["rect"] != null)
                    {
                        string bottom = JObject.Parse(jobjRequest["rect"].ToString())["bottom"].ToString();
                        string left = JObject.Parse(jobjRequest["rect"].ToString())["left"].ToString();
                        string right = JObject.Parse(jobjRequest["rect"].ToString())["right"].ToString();
                        string top = JObject.Parse(jobjRequest["rect"].ToString())["top"].ToString();
                        string empty = JObject.Parse(jobjRequest["rect"].ToString())["empty"].ToString();

                        facecordinate = bottom + ":" + left + ":" + right + ":" + top + ":" + empty;
                    }
                    else if (jobjRequest["bbox"] != null)
                    {
                        string bottom = JObject.Parse(jobjRequest["bbox"].ToString())["bottom"].ToString();
                        string left = JObject.Parse(jobjRequest["bbox"].ToString())["left"].ToString();
                        string right = JObject.Parse(jobjRequest["bbox"].ToString())["right"].ToString();
                        string top = JObject.Parse(jobjRequest["bbox"].ToString())["top"].ToString();
                        string empty = JObject.Parse(jobjRequest["bbox"].ToString())["empty"].ToString();

                        facecordinate = bottom + ":" + left + ":" + right + ":" + top + ":" + empty;
                    }


                    // The device-level copy is named `deviceKey_personId.jpg`; an existing file is
                    // deleted first so the new image replaces it.
                    var str_Dir = AppDomain.CurrentDomain.BaseDirectory + "\\DeviceEnrollphoto\\";
                    // `GetPathInFolder` throws for names that resolve outside the folder, which
                    // ends in the 403 branch.
                    var strFilename = GetPathInFolder(str_Dir, sDevId + "_" + sUserId + ".jpg");
                    if (System.IO.File.Exists(strFilename))
                    {
                        System.IO.File.Delete(strFilename);
                    }
                    // Invalid base64 makes `Convert.FromBase64String` throw and the request return
                    // 403. The image is decoded again for each copy.
                    await eTimeMate_Library.FileAsync.WriteAllBytesAsync(strFilename, Convert.FromBase64String(base64));



                    var _AttendanceDAL = new EmployeeDAL();
                    // Maps the id used on the device to an employee code; when none is found,
                    // `personId` is used so the photo still gets a name.
                    string EmployeeCodeInDevice = await _AttendanceDAL.GetEmployeeCodeByEmployeeCodeInDeviceAsync(sUserId);

                    if (string.IsNullOrWhiteSpace(EmployeeCodeInDevice)) { EmployeeCodeInDevice = sUserId; }

                    var str_Dir1 = AppDomain.CurrentDomain.BaseDirectory + "\\Employee Photos\\";
                    var strFilename1 = GetPathInFolder(str_Dir1, EmployeeCodeInDevice + ".jpg");
                    if (System.IO.File.Exists(strFilename1))
                    {
                        System.IO.File.Delete(strFilename1);
                    }
                    await eTimeMate_Library.FileAsync.WriteAllBytesAsync(strFilename1, Convert.FromBase64String(base64));

                    if (!string.IsNullOrWhiteSpace(facecordinate))
                    {
                        var str_Dir3 = AppDomain.CurrentDomain.BaseDirectory + "\\EmployeeFaceBBox\\";
                        // The face box file is keyed by `personId` alone, not by device.
                        var strFilename3 = GetPathInFolder(str_Dir3, sUserId + ".txt");
                        await eTimeMate_Library.FileAsync.WriteAllTextAsync(strFilename3, facecordinate);
                    }

                    var _settingDAL = new SettingsDAL();
                    string strPayrollWebPhysicalDirectory = await _settingDAL.GetSettingsScalerStrAsync("MasterSettings", "PayrollWebPhysicalDirectory", "");

                    // The third copy is written only when the setting is non-blank and names an
                    // existing directory; otherwise it is skipped silently.
                    if (!string.IsNullOrWhiteSpace(strPayrollWebPhysicalDirectory) && System.IO.Directory.Exists(strPayrollWebPhysicalDirectory))
                    {
                        var str_Dir2 = strPayrollWebPhysicalDirectory + "\\Employee Photos\\";
                        var strFilename2 = GetPathInFolder(str_Dir2, EmployeeCodeInDevice + ".jpg");
                        if (System.IO.File.Exists(strFilename2))
                        {
                            System.IO.File.Delete(strFilename2);
                        }
                        await eTimeMate_Library.FileAsync.WriteAllBytesAsync(strFilename2, Convert.FromBase64String(base64));
                    }


                    // Called after all image copies succeed, so a failed write means no record
                    // file for this person.
                    await AddStaffBioData(device_Code.BiometricId, sDevId, sUserId, user_name, idcardNum, face_id, base64, qrCode, password, facecordinate);
                }
            }

            // The body matches the one from `GetSuccessHttpResponseMessage`, so callers see the
            // same reply whether or not the request ended early.
            var _SetIdentityResponse = new SetIdentityResponse();
            _SetIdentityResponse.result = 1;
            _SetIdentityResponse.success = true;

            SetIdentityResponse _SetIdentityResponse_ = _SetIdentityResponse;

            strMessage = JsonConvert.SerializeObject(_SetIdentityResponse_);
            IsSuccess = true;
        }
        catch (Exception ex)
        {
            WriteLogFile("ERROR - " + ex.Message, sDevId);
            // An exception in any record lands here; work already done for earlier records is not
            // undone.
            strMessage = "{\"code\":-1, \"text\": \"The parameters are incorrect, please check the parameters.\"}";
        }


        if (string.IsNullOrEmpty(strMessage))
        {
            strMessage = "{\"code\":-1, \"text\": \"An error occurred at the target of an invocation.\"}";
        }

        response.Content = new StringContent(strMessage, System.Text.Encoding.UTF8, "application/json");
        // `IsSuccess` is set only after the loop completes, so every failure is reported as 403.
        if (!IsSuccess)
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
    /// Resolves the folder to a full path ending in a separator, then appends the file name by
    /// plain concatenation. The result must still start with that folder, compared
    /// case-insensitively. For example, "..\\x.jpg" resolves into the parent folder and is
    /// rejected. The trailing separator stops a sibling such as "DeviceEnrollphotoX" from passing
    /// the prefix test. The concatenation relies on `strDir` already ending in a separator, as
    /// every caller here supplies.
    /// </summary>
    private static string GetPathInFolder(string strDir, string strFileName)
    {
        var strFolder = System.IO.Path.GetFullPath(strDir);
        if (!strFolder.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
        {
            strFolder += System.IO.Path.DirectorySeparatorChar;
        }
        var strPath = System.IO.Path.GetFullPath(strDir + strFileName);
        if (!strPath.StartsWith(strFolder, StringComparison.OrdinalIgnoreCase))
        {
            throw new ArgumentException("Invalid file name.");
        }
        return strPath;
    }


    /// <summary>
    /// Used only for the flagged-device early return.
    /// </summary>
    private HttpResponseMessage GetSuccessHttpResponseMessage()
    {
        var messageResponse = new HttpResponseMessage();
        var message = JsonConvert.SerializeObject(new SetIdentityResponse
        {
            result = 1,
            success = true
        });
        messageResponse.Content = new StringContent(message, System.Text.Encoding.UTF8, "application/json");
        messageResponse.StatusCode = HttpStatusCode.OK;
        return messageResponse;
    }


    /// <summary>
    /// Reads the device list from settings on every call. The test is a substring match, so id "12"
    /// also matches a list containing "123".
    /// </summary>
    private void WriteLogFile(string strMessage, string sDevId)
    {
        var settingDAL = new SettingsDAL();
        var sPushLogsForListedDevice = settingDAL.GetPushLogsDevices();

        if ((!string.IsNullOrWhiteSpace(sPushLogsForListedDevice)) && sPushLogsForListedDevice.Contains(sDevId))
        {
            log.Info("{" + DateTime.Now + "} for DeviceSerialNumber " + sDevId + "---->" + strMessage);
        }
    }

    /// <summary>
    /// Writes one text file holding a USER line and a FACE line for the person. `RealTime` is 0
    /// when the user already exists and 1 otherwise, and appears on both lines.
    /// </summary>
    private async Task AddStaffBioData(int BiometricId, string deviceKey, string sUserId, string user_name, string CardNumber, string faceId, string base64Image, string QrCode, string password, string FaceCordinate)
    {
        var _DataProcessingPushLogs_DAL = new DeviceDAL();
        bool IsUserExist = await _DataProcessingPushLogs_DAL.IsUserExistsAsync(sUserId);

        int RealTimOption = IsUserExist ? 0 : 1;

        StringBuilder sb = new StringBuilder();
        // The fixed value appears only as the file name prefix; the USER PIN field itself carries
        // `sUserId`.
        string UserPin = "9999";
        var strLine1 = "USER PIN=$$UserPin$$\tName=$$UserName$$\tPasswd=$$Passwd$$\tCard=$$Card$$\tGrp=$$Grp$$\tTZ=$$TZ$$\tPri=$$Pri$$\tValidFromDate=$$ValidFromDate$$\tValidToDate=$$ValidToDate$$\tRealTime=" + RealTimOption + "\tQrCode=$$QrCode$$";
        strLine1 = strLine1.Replace("$$UserPin$$", sUserId)
            .Replace("$$UserName$$", user_name)
            .Replace("$$Passwd$$", "")
            .Replace("$$Card$$", CardNumber)
            .Replace("$$Grp$$", "1")
            .Replace("$$TZ$$", "0001000100000000")
            .Replace("$$Pri$$", "0")
            .Replace("$$ValidFromDate$$", "1900-01-01")
            .Replace("$$ValidToDate$$", "1900-01-01")
            .Replace("$$QrCode$$", QrCode);


        sb.AppendLine(strLine1);


        var strLine2 = "FACE PIN=$$FPPIN$$\tFID=$$FID$$\tSize=1280\tValid=1\tTMP=$$TMP$$\tFACE ID=$$FACEID$$\tFaceCordinate=$$FaceCordinate$$\tRealTime=" + RealTimOption;
        // The full base64 image goes into the TMP field as is.
        strLine2 = strLine2.Replace("$$FPPIN$$", sUserId).Replace("$$FID$$", "12").Replace("$$TMP$$", base64Image).Replace("$$FACEID$$", faceId).Replace("$$FaceCordinate$$", FaceCordinate);
        sb.AppendLine(strLine2);


        // For `BiometricId` 5 the name is "9999_5_" followed by the local time to seven
        // fractional-second digits, then ".txt".
        var FileName = UserPin + "_" + BiometricId + "_" + DateTime.Now.ToString("yyyyMMddHHmmssfffffff") + ".txt";

        await eTimeMate_Library.FileAsync.WriteAllTextAsync(AppDomain.CurrentDomain.BaseDirectory + "EmployeeBio\\" + FileName, sb.ToString());
    }
}
