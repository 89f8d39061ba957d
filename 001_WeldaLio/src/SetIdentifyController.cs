/*
 * Takes face-recognition punch records pushed by devices as JSON (one object or an array) and
 * turns each into saved attendance data. For each record it looks up the device by deviceKey,
 * updates its last ping, converts the punch time and works out the direction. It then optionally
 * writes the base64 photo and calls SaveDeviceLogs, which writes a one-line file under DeviceLogs.
 * The photo and unauthorised-log flags are instance fields filled from SettingsDAL at the start of
 * each Post, before the loop reads them. Diagnostic output goes through WriteLogFile, which logs
 * only for device keys named in a settings value.
 */
using log4net;
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Web;
using System.Web.Http;
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

/// <summary>
/// Web API controller whose single public action is Post; the remaining methods are private helpers
/// called from it.
/// </summary>
public class SetIdentifyController : ApiController
{

    /// <summary>
    /// Reloaded from settings on every Post before any record is handled; every photo write below
    /// checks it.
    /// </summary>
    private bool IsSaveAttendancePhoto = false;
    /// <summary>
    /// When false, records for unrecognised people or with identifyType 2 produce no DeviceLogs
    /// file.
    /// </summary>
    private bool IsSaveUnauthorizeLogs = false;
    /// <summary>
    /// Written only through WriteLogFile, so device filtering applies to every message.
    /// </summary>
    private static readonly ILog log = LogManager.GetLogger("PushDataCollectorLogger");


    [HttpPost]

    public async System.Threading.Tasks.Task<HttpResponseMessage> Post(Object obj)
    {
        // Stored as ServerURL on the device object for each processed record.
        string url = HttpContext.Current.Request.Url.ToString();
        HttpResponseMessage response = new HttpResponseMessage();
        // Starting status only: the end of Post sets OK or Forbidden, and the early returns build
        // their own status.
        response.StatusCode = HttpStatusCode.Accepted;
        string contentResult = string.Empty;

        bool successFlag = true;
        // While empty, WriteLogFile logs whenever the push-log setting is non-blank, because every
        // string contains the empty string.
        string sLogFileDeviceKey = "";
        try
        {

            // Produces JSON text from the bound body so it can be checked below for a leading
            // bracket.
            string sRequest = Convert.ToString(JsonConvert.DeserializeObject(Convert.ToString(obj)));
            WriteLogFile("sRequest - " + sRequest, sLogFileDeviceKey);

            SettingsDAL objSettingsDAL = new SettingsDAL();
            IsSaveAttendancePhoto = objSettingsDAL.GetIsSaveAttendancePhoto();
            IsSaveUnauthorizeLogs = objSettingsDAL.GetIsSaveUnauthorizeLogs();

            JArray jsonVal = new JArray();

            // A body starting with "[" is a batch; anything else is parsed as one object and
            // wrapped, so the loop treats both alike.
            if (sRequest.StartsWith("["))
            {
                jsonVal = JArray.Parse(sRequest);
            }
            else
            {

                jsonVal.Add(JObject.Parse(sRequest));
            }

            WriteLogFile("Got Log Record Count - " + jsonVal.Count, sLogFileDeviceKey);

            // Each element must be a JObject; any other token type makes the cast throw, which
            // ends in the catch with a 403.
            foreach (JObject logs in jsonVal)
            {

                // A record without deviceKey throws here and takes the catch path.
                sLogFileDeviceKey = logs["deviceKey"].ToString();

                var deviceDAL = new DeviceDAL();

                var objDevice2 = await deviceDAL.GetDeviceDetailsForHandlerAsync(sLogFileDeviceKey);
                // A listed device ends the whole request with a 200 success body, so later records
                // in the same batch are not processed.
                if (Convert.ToBoolean(objDevice2.IsBListed))
                {
                    response = GetSuccessHttpResponseMessage();
                    return response;
                }
                // Checked per record; a failing key returns 403 at once, even though earlier
                // records in the batch were already saved.
                bool isSpecialChar = eTimeMate_Library.CommonFunction.IsContainsSpecialCharacter(sLogFileDeviceKey);
                if (isSpecialChar)
                {
                    contentResult = "{\"code\":-1, \"text\": \"Request Contains special Character, Cannot be processed\"}";
                    response.Content = new StringContent(contentResult, System.Text.Encoding.UTF8, "application/json");
                    response.StatusCode = HttpStatusCode.Forbidden;
                    return response;
                }


                // Only devices with a positive BiometricId are processed. If every record is
                // skipped, contentResult stays empty, so the reply carries the invocation error
                // text but still with status 200, since successFlag is untouched.
                if (objDevice2 != null && objDevice2.BiometricId > 0)
                {
                    // These assignments change only the in-memory object; the stored update below
                    // receives just the key.
                    objDevice2.DeviceModel = "U Series";
                    objDevice2.ServerURL = url;
                    objDevice2.LastPing = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                    await deviceDAL.UpdateDeviceLastPingAsync(sLogFileDeviceKey);
                }
                else
                {
                    continue;
                }


                string ssAliveType = logs["aliveType"].ToString();
                string spersonId = logs["personId"].ToString();
                string sStdIoTime = logs["time"].ToString();
                string sbase64 = logs["base64"] == null ? "" : logs["base64"].ToString();
                string sPassTimeType = logs["passTimeType"] == null ? "" : logs["passTimeType"].ToString();
                // Defaults to 1; a value of 2 keeps the record from being saved.
                int permissionTimeType = logs["permissionTimeType"] != null ? Convert.ToInt16(logs["permissionTimeType"]) : 1;
                if (logs["recModeType"] != null)
                {
                    logs["recModeType"].ToString();
                }

                // Defaults to 1; a value of 2 sends the record to the unauthorised branch even for
                // a known person.
                int identifyType = logs["identifyType"] != null ? Convert.ToInt16(logs["identifyType"]) : 1;
                string ssVerifyMode = logs["type"] == null ? "" : logs["type"].ToString();
                string swork_code = logs["workCode"] == null ? "" : logs["workCode"].ToString();
                // Default direction: attendanceId "1" gives in, "2" gives out, and any other value
                // leaves "in".
                string sDirection = "in";
                if (logs["attendance"] != null && !string.IsNullOrWhiteSpace(logs["attendance"].ToString()))
                {
                    WriteLogFile("checking attendance - ", sLogFileDeviceKey);
                    string AttendanceDirectionJson = logs["attendance"].ToString();
                    WriteLogFile("AttendanceDirectionJson - " + AttendanceDirectionJson, sLogFileDeviceKey);

                    // The attendance field holds nested JSON; a missing attendanceId throws and
                    // ends in the catch.
                    JObject dir = (JObject)JsonConvert.DeserializeObject(AttendanceDirectionJson);
                    var sStatus = dir["attendanceId"].ToString();
                    string sDirection2 = dir["attendanceStatus"].ToString();
                    if (sStatus == "1")
                    {
                        sDirection = "in";
                    }
                    else if (sStatus == "2")
                    {
                        sDirection = "out";
                    }

                }
                // Absent temperature fields become the text "0" and "3" and are passed unchanged
                // into the log line.
                string sTemperature = logs["temperature"] == null ? "0" : logs["temperature"].ToString();
                string sTemperatureState = logs["temperatureState"] == null ? "3" : logs["temperatureState"].ToString();


                // Read once per record. When on, aliveType "2" or passTimeType "2" suppresses
                // saving, although the device ping was already updated.
                bool IsSaveLivePunchOnly = objSettingsDAL.GetSettingsScalerBool("MasterSettings", "IsSaveLivePunchOnly", "");
                bool IsSaveData = true;
                if (IsSaveLivePunchOnly == true)
                {
                    if (ssAliveType == "2" || sPassTimeType == "2")
                    {
                        IsSaveData = false;
                    }
                }

                if (objDevice2.BiometricId > 0 && !string.IsNullOrWhiteSpace(spersonId) && permissionTimeType != 2 && IsSaveData == true)
                {
                    // time is milliseconds since the Unix epoch. For example "1000" gives 00:00:01
                    // on 1 January 1970; ToLocalTime treats this unspecified-kind value as UTC and
                    // shifts it to server local time.
                    DateTime dtFCTime = new DateTime(1970, 1, 1, 0, 0, 0, 0);
                    DateTime dtFCTime2 = dtFCTime.AddMilliseconds(Convert.ToDouble(sStdIoTime));
                    DateTime dateTime = dtFCTime2.ToLocalTime();
                    string sFCTime = dateTime.ToString("yyyy-MM-dd HH:mm:ss");


                    // These three ids, or identifyType 2, count as unauthorised: the photo is
                    // named after the device key, and the log line uses person id "0".
                    if (spersonId.Equals("STRANGERBABY") || spersonId.Equals("NOMASK") || spersonId.Equals("NOTCOMPARE") || identifyType == 2)
                    {
                        if (!string.IsNullOrWhiteSpace(sbase64))
                        {
                            String sAttendancePhotolocation = AppDomain.CurrentDomain.BaseDirectory + "BlackListedEmployeeAttendancePhoto//";
                            if (!Directory.Exists(sAttendancePhotolocation))
                            {
                                Directory.CreateDirectory(sAttendancePhotolocation);
                            }
                            // Named yyyyMMddHHmmss-deviceKey.jpg from the local punch time.
                            string ssAttendancePhotoLocation = (sAttendancePhotolocation + Convert.ToDateTime(sFCTime).ToString("yyyyMMddHHmmss") + "-" + sLogFileDeviceKey + ".jpg");
                            if (this.IsSaveAttendancePhoto)
                            {
                                // The folder is created even when photo saving is off; only the
                                // write depends on the flag.
                                await FileAsync.WriteAllBytesAsync(ssAttendancePhotoLocation, Convert.FromBase64String(sbase64));
                            }

                        }
                        if (IsSaveUnauthorizeLogs)
                        {
                            await SaveDeviceLogs("0", sFCTime, sTemperature, sTemperatureState, objDevice2, sLogFileDeviceKey, sDirection, ssVerifyMode, swork_code);
                        }

                    }
                    else
                    {
                        if (!string.IsNullOrWhiteSpace(sbase64))
                        {
                            String sAttendancePhotolocation = AppDomain.CurrentDomain.BaseDirectory + "EmployeeAttendancePhoto//";
                            if (!Directory.Exists(sAttendancePhotolocation))
                            {
                                Directory.CreateDirectory(sAttendancePhotolocation);
                            }
                            // personId becomes part of the file name, so the IsPathInsideFolder
                            // check refuses ids such as "..\x" that resolve outside the folder.
                            string ssAttendancePhotoLocation = (sAttendancePhotolocation + Convert.ToDateTime(sFCTime).ToString("yyyyMMddHHmmss") + "-" + spersonId + ".jpg");
                            if (this.IsSaveAttendancePhoto && IsPathInsideFolder(sAttendancePhotolocation, ssAttendancePhotoLocation))
                            {
                                await FileAsync.WriteAllBytesAsync(ssAttendancePhotoLocation, Convert.FromBase64String(sbase64));
                            }

                            string ssAttendenceFolder = "";

                            SettingsDAL objSettingsDALLocation = new SettingsDAL();
                            // A second copy goes under the payroll web directory, but only when
                            // that setting names an existing directory.
                            ssAttendenceFolder = await objSettingsDALLocation.GetSettingsScalerStrAsync("MasterSettings", "PayrollWebPhysicalDirectory", "");

                            if ((!string.IsNullOrWhiteSpace(ssAttendenceFolder) && Directory.Exists(ssAttendenceFolder) == true))
                            {
                                string PhotoLocation2 = (ssAttendenceFolder + "\\EmployeeAttendancePhoto\\" + Convert.ToDateTime(sFCTime).ToString("yyyyMMddHHmmss") + "-" + spersonId + ".jpg");
                                if (this.IsSaveAttendancePhoto && IsPathInsideFolder(ssAttendenceFolder + "\\EmployeeAttendancePhoto\\", PhotoLocation2))
                                {
                                    await FileAsync.WriteAllBytesAsync(PhotoLocation2, Convert.FromBase64String(sbase64));
                                }
                            }
                        }


                        // Called for every recognised record that passed the filters, whatever the
                        // photo settings are.
                        await SaveDeviceLogs(spersonId, sFCTime, sTemperature, sTemperatureState, objDevice2, sLogFileDeviceKey, sDirection, ssVerifyMode, swork_code);
                    }
                }


                // Rebuilt on each pass of the loop with the same content, including for records
                // filtered out above, so any record that reaches here makes the reply a success.
                var response2 = new SetIdentityResponse();
                response2.result = 1;
                response2.success = true;
                contentResult = JsonConvert.SerializeObject(response2);


            }
        }
        catch (Exception ex)
        {
            WriteLogFile("ERROR - " + ex.Message, sLogFileDeviceKey);

            // Any exception, whether parsing, a missing field, a data access call or a file write,
            // yields this message with a 403.
            contentResult = "{\"code\":-1, \"text\": \"The parameters are incorrect, please check the parameters.\"}";
            successFlag = false;
        }

        // Empty only when no record reached the success body, for example an empty array or a
        // batch whose records were all skipped.
        if (string.IsNullOrEmpty(contentResult))
        {
            contentResult = "{\"code\":-1, \"text\": \"An error occurred at the target of an invocation.\"}";
        }
        response.Content = new StringContent(contentResult, System.Text.Encoding.UTF8, "application/json");
        if (successFlag == false)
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
    /// Resolves both paths to full form and appends a separator to the root, so "C:\photos" does
    /// not match "C:\photos2\a.jpg"; the comparison ignores case.
    /// </summary>
    private static bool IsPathInsideFolder(string folder, string filePath)
    {
        string root = Path.GetFullPath(folder);
        if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
        {
            root += Path.DirectorySeparatorChar;
        }
        return Path.GetFullPath(filePath).StartsWith(root, StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Builds the same body as the normal success path with 200; used for the early exit on a
    /// listed device.
    /// </summary>
    private HttpResponseMessage GetSuccessHttpResponseMessage()
    {
        var response = new HttpResponseMessage();
        var response2 = new SetIdentityResponse();
        response2.result = 1;
        response2.success = true;
        string contentResult = JsonConvert.SerializeObject(response2);
        response.Content = new StringContent(contentResult, System.Text.Encoding.UTF8, "application/json");
        response.StatusCode = HttpStatusCode.OK;
        return response;
    }
    /// <summary>
    /// Writes one comma-separated line per call into its own new file under DeviceLogs in the
    /// application base directory.
    /// </summary>
    private async System.Threading.Tasks.Task SaveDeviceLogs(string personId, string sStdIoTime, string temperature, string temperatureState, Biometric objDevice2, string deviceKey, string Direction, string sVerifyMode, string work_code)
    {
        SettingsDAL objSettingsDAL = new SettingsDAL();
        DeviceDAL deviceDAL = new DeviceDAL();

        string sDirection = "";
        sDirection = Direction;
        // The device's direction setting overrides the punch: In Device gives in, Out Device gives
        // out, System Direction keeps the punch value, and Alternate gives a single space. Any
        // other setting keeps the punch value, and an empty result becomes a space.
        if (objDevice2.BiometricDirection == "In Device")
        {
            sDirection = "in";
        }
        else if (objDevice2.BiometricDirection == "Out Device")
        {
            sDirection = "out";
        }
        else if (objDevice2.BiometricDirection == "System Direction(In\\Out Device)")
        {
            sDirection = Direction;

        }
        else if (objDevice2.BiometricDirection.Equals("Alternate In\\Out Device"))
        {
            sDirection = " ";
        }
        if (sDirection == "")
        {
            sDirection = " ";
        }
        StringBuilder sStringBuilder = new StringBuilder();
        // Fields in order: device id, current time, person id, punch time, punch direction,
        // resolved direction, work code, fixed values, verify mode, more fixed values, temperature
        // and temperature state.
        sStringBuilder.AppendLine(objDevice2.BiometricId + "," + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "," + personId + "," + sStdIoTime + "," + Direction + "," + sDirection + "," + work_code + ",0," + sVerifyMode + ",0,0,1," + temperature + "," + temperatureState);

        string sFileNameLogs = "9999";
        // The name is built as BiometricId_9999_punch time (yyyy-MM-dd HH-mm-ss)_current time
        // (yyyyMMddHHmmssfffffff). The seven fractional digits keep files from the same device and
        // punch time apart.
        string sLogFileName = objDevice2.BiometricId + "_" + sFileNameLogs + "_" + Convert.ToDateTime(sStdIoTime).ToString("yyyy-MM-dd HH-mm-ss") + "_" + DateTime.Now.ToString("yyyyMMddHHmmssfffffff");


        if (!Directory.Exists((AppDomain.CurrentDomain.BaseDirectory + "DeviceLogs")))
        {
            Directory.CreateDirectory((AppDomain.CurrentDomain.BaseDirectory + "DeviceLogs"));
        }

        // The file is written without an extension, directly into DeviceLogs.
        await FileAsync.WriteAllTextAsync(AppDomain.CurrentDomain.BaseDirectory + "DeviceLogs\\" + sLogFileName, sStringBuilder.ToString(), null);
    }

    /// <summary>
    /// Queries the setting on every call. Matching is by substring, so key "12" is logged when the
    /// setting contains "123".
    /// </summary>
    private void WriteLogFile(string strMessage, string sDevId)
    {

        SettingsDAL objSettingsDAL = new SettingsDAL();
        string LogDevices = objSettingsDAL.GetPushLogsDevices();
        if (!string.IsNullOrWhiteSpace(LogDevices) && LogDevices.Contains(sDevId))
            log.Info("{" + DateTime.Now + "} for DeviceSerialNumber " + sDevId + "---->" + strMessage);
    }
}
