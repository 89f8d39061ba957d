/*
 * Receives a device's report on a queued command, records the outcome and reacts to it. Post reads
 * the device key, the task number and the nested result, then looks up which stored command the
 * task was. On success it sends the returned data to staff, face and punch files, to a live-users
 * table, or to follow-up commands such as the next page or a time set. On certain failures it
 * queues the same payload again under the swapped create or update interface. Every follow-up is
 * built as JSON with a task placeholder, Base64-encoded and stored as a pending command by
 * InsertBiometricCommand.
 */
using System;
using System.Web.Http;
using System.Net;
using System.Net.Http;
using System.Text;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using eTimeMate_Library.Data_Access_Layler;
using eTimeMate_Library.ClassObj;
using System.Data;
using System.Collections;

/// <summary>
/// Web API controller. Each POST is handled on its own, and the only state shared between requests
/// is the static logger below.
/// </summary>
public class TaskResultController : ApiController
{
    /// <summary>
    /// One named log4net logger is shared by all requests. WriteLogFile writes every entry through
    /// it at Info level, including errors.
    /// </summary>
    private static readonly log4net.ILog log = log4net.LogManager.GetLogger("PushDataCollectorLogger");
    /// <summary>
    /// Returns 200 with a serialized Response once the whole flow completes. If any exception
    /// escapes the outer try, it returns 403 with a code -1 JSON message, and
    /// UpdateDeviceCommandStatus is never called for that task. Parse failures inside the inner try
    /// are only logged; the flow then continues with the result counted as Failure.
    /// </summary>
    [System.Web.Http.HttpPost]
    public HttpResponseMessage Post(object obj)
    {
        HttpResponseMessage mResponse = new HttpResponseMessage();
        // This Accepted status is only a starting value; one of the two branches at the end always
        // replaces it with 200 or 403.
        mResponse.StatusCode = HttpStatusCode.Accepted;

        // Holds the reply body. The findRecordsByDate path also borrows it for decoded parameters,
        // and that text is overwritten by the serialized Response on success.
        String sStr = string.Empty;
        // Set only after the status update and reply serialization, so true means the whole flow
        // ran without an escaped exception.
        bool isValid = false;
        // Declared outside the try so the final catch can still log against the key, provided it
        // was read before the failure.
        string deviceKey = "";

        try
        {
            // Passes the bound object through Json.NET to get JSON text, then parses it as an
            // object. A body that is not a JSON object, or that has no deviceKey, throws into the
            // outer catch and the reply is 403.
            string str = JsonConvert.DeserializeObject(Convert.ToString(obj)).ToString();
            JObject jsonResponse = JObject.Parse(str);
            deviceKey = jsonResponse["deviceKey"].ToString();
            // Defaults to Failure, so an exception in the inner try leaves the task reported as
            // failed, with an empty or partial error text.
            string sResult = "Failure";
            string sErrorCode = "";
            string sErrorMsg = "";
            string commandId = "";
            string data = "";
            JObject jsonOut = new JObject();
            DeviceDAL DeviceDAL = new DeviceDAL();
            // Errors here are logged and swallowed. If taskNo was not read, commandId stays empty
            // and the lookups below still run with that empty id.
            try
            {
                commandId = jsonResponse["taskNo"].ToString();
                // The result may be a nested object or a string holding JSON; in both cases
                // ToString yields JSON text, which is parsed again into jsonOut.
                data = jsonResponse["result"].ToString();
                object  JObjectout = JsonConvert.DeserializeObject(data);
                jsonOut = JObject.Parse(JObjectout.ToString());
                String IsSuccess = jsonOut["success"].ToString();
                // Json.NET renders a boolean as "True", so the text is lower-cased before
                // comparing. A string value "TRUE" also counts as success.
                bool issucceed = IsSuccess.ToLower() == "true" ? true : false;
                string sMsg = jsonOut["msg"].ToString();
                // success, msg and code must all be present. A missing code throws here, before
                // sResult is set, so the task stays Failure even when success was true.
                sErrorCode = jsonOut["code"].ToString();
                if (issucceed)
                {
                    sResult = "Success";
                }

                // Example: code E1 with msg busy gives "E1-->busy". On failure, the reason text
                // stored for that code is appended as a third part, giving "E1-->busy-->reason".
                sErrorMsg = jsonOut["code"].ToString() + "-->" + sMsg;
                if (!issucceed)
                {
                    string ErrorDetails = DeviceDAL.GetReasonForTriggerByErrorCode(sErrorCode);
                    sErrorMsg = sErrorMsg + "-->" + ErrorDetails;
                }
            }
            catch (Exception ex)
            {
                WriteLogFile(ex.Message, deviceKey, true);
            }
            // Runs whether or not the result parsed, and records contact from this device together
            // with the request URL.
            DeviceDAL.UpdateDeviceLastPingWithServerURL(deviceKey, "U Series", System.Web.HttpContext.Current.Request.Url.ToString());
            // The device record and this task's command type drive every branch below.
            // objBiometric supplies the id and serial number used for follow-up commands and
            // output files.
            Biometric objBiometric = DeviceDAL.GetDeviceDetailsbySerialNumberTaskResult(deviceKey, "");
            string sBiometricCommandType = DeviceDAL.GetDeviceCommandByDeviceCommandId(commandId);

            string sDeleteCommandTitle = "";
            // For person/delete, the stored title is read before the command row may be removed.
            // The success branch further down takes the employee key from this saved title.
            if (sBiometricCommandType == "person/delete")
            {
                sDeleteCommandTitle = DeviceDAL.GetHysoonDeviceCommandTitleByDeviceCommandId(commandId);
                // This removal depends only on the command's delete-after-execution flag, not on
                // whether the device reported success.
                bool bRemove = DeviceDAL.IsDeleteCommandAfterExecutionByDeviceCommandId(commandId);
                if (bRemove)
                {
                    DeviceDAL.DeleteDeviceCommand(Convert.ToInt64(commandId));
                }

            }

            WriteLogFile("Received for BiometricCommand - " + sBiometricCommandType, deviceKey, false);
            // At most one branch of this chain runs, chosen by the task's command type. A type
            // with no branch only gets the status update at the end.
            if (sResult.Equals("Success"))
            {
                if (sBiometricCommandType.Equals("person/find"))
                {
                    // Convert.ToString returns an empty string when data is missing, so the branch
                    // is skipped instead of throwing.
                    String sUserInfo = Convert.ToString(jsonOut["data"]);
                    if (!string.IsNullOrWhiteSpace(sUserInfo))
                    {
                        WriteLogFile("person/find - " + sUserInfo, deviceKey, false);
                        object sResponse = JsonConvert.DeserializeObject(sUserInfo);

                        // When the task was a ViewUsersInDevice request, the people go only to the
                        // live-users table. In that case no face queries, staff file or next-page
                        // request are produced.
                        bool bIsLiveDevice = InsertLiveUsersInfo(objBiometric, sResponse.ToString(), commandId);

                        if (!bIsLiveDevice)
                        {
                            // personInfos is required. pageInfo is optional, and without it only
                            // this page is handled.
                            JObject json = JObject.Parse(sResponse.ToString());
                            string sPersonInfo = json["personInfos"].ToString();
                            string sPageInfo = json["pageInfo"] == null ? "" : json["pageInfo"].ToString();
                            WriteLogFile("pageInfo - " + sPageInfo, deviceKey, false);
                            JArray objJArray = JArray.Parse(sPersonInfo);
                            StringBuilder objStringBuilder = new StringBuilder();
                            // Each person becomes one tab-separated line of id, name, card and QR,
                            // with QR empty when absent. Each person also triggers a face query.
                            foreach (JToken t in objJArray.Children())
                            {
                                // Each person must carry id, name and idcardNum. A missing key
                                // throws into the outer catch before the staff file is written,
                                // while face queries already queued for earlier people stay
                                // queued.
                                object sPersonData = JsonConvert.DeserializeObject(t.ToString());
                                JObject jsonPersonData = JObject.Parse(sPersonData.ToString());
                                String sUserId = jsonPersonData["id"].ToString();
                                String sUserName = jsonPersonData["name"].ToString();
                                String sCard = jsonPersonData["idcardNum"].ToString();

                                String sQRCode = jsonPersonData["qrCode"] == null ? "" : jsonPersonData["qrCode"].ToString();
                                objStringBuilder.AppendLine(sUserId + "\t" + sUserName + "\t" + sCard + "\t" + sQRCode);


                                // Get Face Information
                                JObject jsonFace = new JObject();
                                // Queues one face/find request per person. The taskNo placeholder
                                // stays in the payload as stored, and the command is stored with
                                // type face/find, the type the face/find branch below matches.
                                jsonFace.Add("personId", sUserId);
                                jsonFace.Add("base64Enable", 2);
                                jsonFace.Add("taskNo", "$$DeviceCommandId$$");
                                jsonFace.Add("interfaceName", "face/find");
                                jsonFace.Add("result", true);

                                string str1 = jsonFace.ToString(Formatting.None);
                                // ASCII encoding turns any non-ASCII character, such as an
                                // accented letter in a name, into '?' before the Base64 step. The
                                // same applies to every payload encoded this way in this file.
                                byte[] toEncodeAsBytes1 = ASCIIEncoding.ASCII.GetBytes(str1);
                                string returnValue1 = System.Convert.ToBase64String(toEncodeAsBytes1);
                                InsertBiometricCommand("Get User Face - " + sUserId, "face/find", "face/find", deviceKey, returnValue1);
                            }

                            // Called once after the loop, so a whole page produces a single
                            // EmployeeBio file.
                            AddStaffBioData(objBiometric.BiometricId, deviceKey, objStringBuilder);

                            if (!string.IsNullOrEmpty(sPageInfo))
                            {
                                JObject jsonMain = JObject.Parse(sPageInfo);
                                // A missing size counts as 1, so no next page is requested without
                                // it. Paging compares only index with size - 1.
                                int iSize = jsonMain["size"] == null ? 1 : Convert.ToInt32(jsonMain["size"]);
                                int iTotal = jsonMain["total"] == null ? 0 : Convert.ToInt32(jsonMain["total"]);
                                int iIndex = jsonMain["index"] == null ? 0 : Convert.ToInt32(jsonMain["index"]);
                                int iTotalPage = iSize - 1;
                                // Example: size 3 with index 0 gives 0 < 2, so index 1 is queued.
                                // With index 2, 2 < 2 is false and paging stops.
                                if (iIndex < iTotalPage)
                                {
                                    int CInt = iIndex + 1;

                                    string sTitle = "Get Next User Records from Biometric - " + objBiometric.BiometricSName;
                                    JObject jsonMain1 = new JObject();
                                    jsonMain1.Add("personId", "-1");
                                    jsonMain1.Add("taskNo", "$$DeviceCommandId$$");
                                    // Asks person/findByPage for up to 1000 people at the next
                                    // index, sent here as a string. The command is stored with
                                    // type person/find so its result returns to this branch.
                                    jsonMain1.Add("interfaceName", "person/findByPage");
                                    jsonMain1.Add("length", 1000);
                                    jsonMain1.Add("index", CInt.ToString());
                                    jsonMain1.Add("result", true);

                                    string sParam = jsonMain1.ToString(Formatting.None);
                                    byte[] toEncodeAsBytes = ASCIIEncoding.ASCII.GetBytes(sParam);
                                    string returnValue = System.Convert.ToBase64String(toEncodeAsBytes);
                                    InsertBiometricCommand(sTitle, "person/find", "person/find", objBiometric.BiometricSerialNumber, returnValue);
                                }
                            }
                        }
                    }
                }

                else if (sBiometricCommandType.Equals("findRecords"))
                {
                    // Punch records under data.records are written to a file by AddSwipeLogData
                    // before the next page is considered.
                    String sLogData = Convert.ToString(jsonOut["data"]);
                    if (!string.IsNullOrWhiteSpace(sLogData))
                    {
                        object sResponse = JsonConvert.DeserializeObject(sLogData);
                        JObject json = JObject.Parse(sResponse.ToString());
                        string sPersonInfo = json["records"].ToString();
                        string sPageInfo = json["pageInfo"] == null ? "" : json["pageInfo"].ToString();
                        WriteLogFile("pageInfo - " + sPageInfo, deviceKey, false);
                        // records is passed through Json.NET back to text, which AddSwipeLogData
                        // parses as an array; a value that is not an array throws there.
                        object sData = JsonConvert.DeserializeObject(sPersonInfo);
                        AddSwipeLogData(objBiometric, deviceKey, sData.ToString());

                        if (!string.IsNullOrEmpty(sPageInfo))
                        {
                            object pageInfo = JsonConvert.DeserializeObject(sPageInfo);
                            JObject jsonMain = JObject.Parse(pageInfo.ToString());
                            // Same defaults and same index < size - 1 rule as the person paging
                            // above.
                            int iSize = jsonMain["size"] == null ? 1 : Convert.ToInt32(jsonMain["size"].ToString());
                            int iTotal = jsonMain["total"] == null ? 0 : Convert.ToInt32(jsonMain["total"].ToString());
                            int iIndex = jsonMain["index"] == null ? 0 : Convert.ToInt32(jsonMain["index"].ToString());
                            int iTotalPage = iSize - 1;
                            if (iIndex < iTotalPage)
                            {
                                // The original request's secondary command name shows whether it
                                // was bounded by dates. If it was, its stored parameters are
                                // decoded so that startTime and endTime carry into the next page.
                                string sBiometricCommand = DeviceDAL.GetHysoonDeviceCommandByDeviceCommandId(commandId);
                                string sTitle = "Get Next Log Records from Biometric - " + objBiometric.BiometricSName;
                                string BiometricCommand = "findRecords";
                                string HBiometricCommand = "findRecords";
                                string starttime = "0";
                                string endtime = "0";
                                if (sBiometricCommand.Equals("findRecordsByDate"))
                                {
                                    string cmdstr = DeviceDAL.GetCmdParmStrByDeviceCommandId(commandId);
                                    byte[] cmdBytes = Convert.FromBase64String(cmdstr);
                                    sStr = Encoding.ASCII.GetString(cmdBytes);
                                    JObject jsonMain2 = JObject.Parse(sStr);
                                    starttime = jsonMain2["startTime"].ToString();
                                    endtime = jsonMain2["endTime"].ToString();
                                    // Both stored times must parse with Convert.ToDateTime.
                                    // Otherwise the exception reaches the outer catch and the
                                    // status update is skipped.
                                    sTitle = "Get Next Log Records for Biometric - " + objBiometric.BiometricSName + " from " + Convert.ToDateTime(starttime).ToString("dd-MMM-yyyy") + " - " + Convert.ToDateTime(endtime).ToString("dd-MMM-yyyy");
                                    HBiometricCommand = "findRecordsByDate";
                                }

                                // The next page uses newFindRecords with times "0" unless they
                                // were copied from the date request. ++iIndex sends index + 1, so
                                // 0 becomes 1.
                                JObject json1 = new JObject();
                                json1.Add("personId", "-1");
                                json1.Add("taskNo", "$$DeviceCommandId$$");
                                json1.Add("interfaceName", "newFindRecords");
                                json1.Add("startTime", starttime);
                                json1.Add("endTime", endtime);
                                json1.Add("length", 1000);
                                json1.Add("index", ++iIndex);
                                json1.Add("result", true);

                                string param = json1.ToString(Formatting.None);
                                byte[] toEncodeAsBytes = ASCIIEncoding.ASCII.GetBytes(param);
                                string returnValue = System.Convert.ToBase64String(toEncodeAsBytes);
                                // The command type stays findRecords so the next result comes back
                                // to this branch. The secondary name keeps findRecordsByDate so
                                // the dates carry forward again.
                                InsertBiometricCommand(sTitle, BiometricCommand, HBiometricCommand, objBiometric.BiometricSerialNumber, returnValue);
                            }

                        }

                    }
                }
                else if (sBiometricCommandType.Equals("person/create")
                    || sBiometricCommandType.Equals("person/update"))
                {
                    // A created or updated person is written to the staff file as a single line.
                    // QR and password default to empty when absent.
                    String sPersonInfo = Convert.ToString(jsonOut["data"]);
                    if (!string.IsNullOrWhiteSpace(sPersonInfo))
                    {
                        object sResponse = JsonConvert.DeserializeObject(sPersonInfo);
                        JObject json = JObject.Parse(sResponse.ToString());
                        String sUserId = json["id"].ToString();
                        String sUserName = json["name"].ToString();
                        String sCard = json["idcardNum"].ToString();

                        String sQRCode = json["qrCode"] == null ? "" : json["qrCode"].ToString();

                        String sPassword = json["password"] == null ? "" : json["password"].ToString();

                        StringBuilder objStringBuilder = new StringBuilder();
                        objStringBuilder.AppendLine(sUserId + "\t" + sUserName + "\t" + sCard + "\t" + sQRCode + "\t" + sPassword);
                        AddStaffBioData(objBiometric.BiometricId, deviceKey, objStringBuilder);
                    }
                }

                else if (sBiometricCommandType.Equals("face/find"))
                {
                    // Each face in data is saved only if it carries an image, under imgBase64 or,
                    // when that is empty, under base64.
                    if (jsonOut["data"] != null)
                    {
                        String sFaces = Convert.ToString(jsonOut["data"]);
                        if (!string.IsNullOrWhiteSpace(sFaces))
                        {
                            object sResponse = JsonConvert.DeserializeObject(sFaces);
                            JArray objJArray = JArray.Parse(sResponse.ToString());
                            // Each array element is cast to JObject, so an element that is not an
                            // object throws.
                            foreach (JObject value in objJArray)
                            {
                                String faceId = value["faceId"] == null ? "" : value["faceId"].ToString();
                                String personId = value["personId"] == null ? "" : value["personId"].ToString();
                                String base64Image = value["imgBase64"] == null ? "" : value["imgBase64"].ToString();
                                if (string.IsNullOrWhiteSpace(base64Image))
                                {
                                    base64Image = value["base64"] == null ? "" : value["base64"].ToString();
                                }
                                if (!string.IsNullOrWhiteSpace(base64Image))
                                {
                                    string strFcordinate = "";
                                    // Coordinates come from rect, or from bbox when rect is
                                    // absent, joined as bottom:left:right:top:empty. All five keys
                                    // must exist or the lookup throws. Example: 10, 2, 8, 1, false
                                    // gives "10:2:8:1:false".
                                    if (value["rect"] != null)
                                    {
                                        string bottom = JObject.Parse(value["rect"].ToString())["bottom"].ToString();
                                        string left = JObject.Parse(value["rect"].ToString())["left"].ToString();
                                        string right = JObject.Parse(value["rect"].ToString())["right"].ToString();
                                        string top = JObject.Parse(value["rect"].ToString())["top"].ToString();
                                        string empty = JObject.Parse(value["rect"].ToString())["empty"].ToString();
                                        strFcordinate = bottom + ":" + left + ":" + right + ":" + top + ":" + empty;
                                    }
                                    else if (value["bbox"] != null)
                                    {
                                        string bottom = JObject.Parse(value["bbox"].ToString())["bottom"].ToString();
                                        string left = JObject.Parse(value["bbox"].ToString())["left"].ToString();
                                        string right = JObject.Parse(value["bbox"].ToString())["right"].ToString();
                                        string top = JObject.Parse(value["bbox"].ToString())["top"].ToString();
                                        string empty = JObject.Parse(value["bbox"].ToString())["empty"].ToString();
                                        strFcordinate = bottom + ":" + left + ":" + right + ":" + top + ":" + empty;
                                    }
                                    // GetPathInFolder throws ArgumentException when deviceKey or
                                    // personId would resolve outside the folder, which ends the
                                    // request with 403.
                                    string strPhotoPath = GetPathInFolder(AppDomain.CurrentDomain.BaseDirectory + "\\DeviceEnrollphoto\\", deviceKey + "_" + personId + ".jpg");
                                    if (System.IO.File.Exists(strPhotoPath))
                                    {
                                        System.IO.File.Delete(strPhotoPath);
                                    }
                                    // Convert.FromBase64String throws FormatException on text that
                                    // is not valid Base64. The same image is decoded again for
                                    // each copy written below.
                                    System.IO.File.WriteAllBytes(strPhotoPath, Convert.FromBase64String(base64Image));

                                    EmployeeDAL objEmployeeDAL = new EmployeeDAL();
                                    // The device person id is mapped to an employee code to name
                                    // the photo file. When there is no mapping, the person id
                                    // itself is used.
                                    string employeecode = objEmployeeDAL.GetEmployeeCodeByEmployeeCodeInDevice(personId);
                                    if (string.IsNullOrWhiteSpace(employeecode))
                                    {
                                        employeecode = personId;
                                    }
                                    string strEmpPhotosPath = GetPathInFolder(AppDomain.CurrentDomain.BaseDirectory + "\\Employee Photos\\", employeecode + ".jpg");
                                    if (System.IO.File.Exists(strEmpPhotosPath))
                                    {
                                        System.IO.File.Delete(strEmpPhotosPath);
                                    }
                                    System.IO.File.WriteAllBytes(strEmpPhotosPath, Convert.FromBase64String(base64Image));

                                    // The box file is named by the device person id and written
                                    // only when coordinates were found.
                                    if (!string.IsNullOrWhiteSpace(strFcordinate))
                                    {
                                        string strBBODirectoryPath = AppDomain.CurrentDomain.BaseDirectory + "\\EmployeeFaceBBox\\";
                                        string strBXoPath = GetPathInFolder(strBBODirectoryPath, personId + ".txt");
                                        System.IO.File.WriteAllText(strBXoPath, strFcordinate);
                                    }

                                    SettingsDAL SettingsDAL = new SettingsDAL();
                                    // A second photo copy goes to the configured directory only
                                    // when that setting is non-blank and the directory exists;
                                    // otherwise the copy is skipped without any log.
                                    string sPayrollWebPhysicalDirectory = SettingsDAL.GetSettingsScalerStr("MasterSettings", "PayrollWebPhysicalDirectory", "");
                                    if (!string.IsNullOrWhiteSpace(sPayrollWebPhysicalDirectory) && System.IO.Directory.Exists(sPayrollWebPhysicalDirectory))
                                    {
                                        string strEmpPhotosPath1 = GetPathInFolder(sPayrollWebPhysicalDirectory + "\\Employee Photos\\", employeecode + ".jpg");
                                        if (System.IO.File.Exists(strEmpPhotosPath1))
                                        {
                                            System.IO.File.Delete(strEmpPhotosPath1);
                                        }
                                        System.IO.File.WriteAllBytes(strEmpPhotosPath1, Convert.FromBase64String(base64Image));
                                    }

                                    // The face record is written last, after all photo files,
                                    // carrying the coordinate string, which may be empty.
                                    AddStaffFPUsersData(objBiometric.BiometricId, deviceKey, personId, faceId, base64Image, strFcordinate);
                                }
                            }
                        }
                    }
                }

                else if (sBiometricCommandType.Equals("device/setTimeZone"))
                {
                    //trigger set date
                    String sTitle = "Update Time for Biometric - " + objBiometric.BiometricSName;
                    // Reassigned so the queued command is stored with SET_TIME as both its command
                    // and secondary name.
                    sBiometricCommandType = "SET_TIME";

                    DateTime d = DateTime.Now;
                    d = d.ToUniversalTime();
                    // Whole milliseconds since the Unix epoch in UTC. Example: ten seconds after
                    // the epoch gives 10000.
                    var timezoneHour = d.ToUniversalTime().Subtract(new DateTime(1970, 1, 1, 0, 0, 0)).TotalMilliseconds;
                    JObject json = new JObject();
                    json.Add("timestamp", Convert.ToInt64(timezoneHour));
                    json.Add("taskNo", "$$DeviceCommandId$$");
                    json.Add("interfaceName", "setTime");
                    json.Add("result", true);

                    string sParam = json.ToString(Formatting.None);
                    byte[] toEncodeAsBytes = ASCIIEncoding.ASCII.GetBytes(sParam);
                    string returnValue = System.Convert.ToBase64String(toEncodeAsBytes);
                    InsertBiometricCommand(sTitle, sBiometricCommandType, sBiometricCommandType, objBiometric.BiometricSerialNumber, returnValue);
                }

                else if (sBiometricCommandType.Equals("person/delete"))
                {
                    // Removing the "Delete User " prefix from the saved title leaves the key
                    // passed to DeleteEmployeeBioDetails. Example: "Delete User 1001" becomes
                    // "1001".
                    string sCommandTitle = sDeleteCommandTitle;
                    string Title = sCommandTitle.Replace("Delete User ", "");
                    DeviceDAL.DeleteEmployeeBioDetails(Title, deviceKey);
                }
            }
            else
            {
                // On failure, the stored title is fetched and logged. The chain below handles
                // specific pairs of command type and error code; each one queues replacement work
                // and deletes this task.
                string sCommandTitle = DeviceDAL.GetHysoonDeviceCommandTitleByDeviceCommandId(commandId);
                WriteLogFile("Error-" + sCommandTitle + " and BiometricCommand - " + sBiometricCommandType + " and ErrorCode " + sErrorCode, deviceKey, false);
                if (sBiometricCommandType.Equals("person/create") && sErrorCode.Equals("LAN_EXP-3005"))
                {
                    // Change As per customer request ->Person ID already exists and convert as Update User into Biometric
                    string str2 = DeviceDAL.GetCmdParmStrByDeviceCommandId(commandId);
                    // The stored parameters are decoded, the interface name is swapped in the JSON
                    // text, and the text is encoded again. Replace changes every occurrence of
                    // that text, not only the interfaceName value.
                    byte[] toEncodeAsBytes = Convert.FromBase64String(str2);
                    string message = ASCIIEncoding.ASCII.GetString(toEncodeAsBytes);
                    message = message.Replace("person/create", "person/update");
                    byte[] toEncodeAsBytes2 = ASCIIEncoding.ASCII.GetBytes(message);
                    string returnValue = System.Convert.ToBase64String(toEncodeAsBytes2);
                    // The replacement command is queued before this task's row is deleted. The
                    // status update at the end still runs with this task's id.
                    InsertBiometricCommand(sCommandTitle, "person/update", "person/update", objBiometric.BiometricSerialNumber, returnValue);
                    DeviceDAL.DeleteDeviceCommand(Convert.ToInt64(commandId));
                }
                else if (sBiometricCommandType.Equals("person/update") && sErrorCode.Equals("LAN_EXP-3009"))
                {
                    //"LAN_EXP-3009" Person record already exists - Change As per customer request -> convert as Create User into Biometric
                    string str2 = DeviceDAL.GetCmdParmStrByDeviceCommandId(commandId);
                    byte[] toEncodeAsBytes = Convert.FromBase64String(str2);
                    string message = ASCIIEncoding.ASCII.GetString(toEncodeAsBytes);
                    message = message.Replace("person/update", "person/create");
                    byte[] toEncodeAsBytes2 = ASCIIEncoding.ASCII.GetBytes(message);
                    string returnValue = System.Convert.ToBase64String(toEncodeAsBytes2);
                    InsertBiometricCommand(sCommandTitle, "person/create", "person/create", objBiometric.BiometricSerialNumber, returnValue);
                    DeviceDAL.DeleteDeviceCommand(Convert.ToInt64(commandId));
                }
                else if (sBiometricCommandType.Equals("face/create") && sErrorCode.Equals("LAN_EXP-4007"))
                {
                    //"LAN_EXP-4007" Face Already Enrolled - Change As per customer request -> convert as Face Update User into Biometric
                    string str2 = DeviceDAL.GetCmdParmStrByDeviceCommandId(commandId);
                    byte[] toEncodeAsBytes = Convert.FromBase64String(str2);
                    string message = ASCIIEncoding.ASCII.GetString(toEncodeAsBytes);
                    message = message.Replace("face/create", "face/update");
                    byte[] toEncodeAsBytes2 = ASCIIEncoding.ASCII.GetBytes(message);
                    string returnValue = System.Convert.ToBase64String(toEncodeAsBytes2);
                    InsertBiometricCommand(sCommandTitle, "face/update", "face/update", objBiometric.BiometricSerialNumber, returnValue);
                    DeviceDAL.DeleteDeviceCommand(Convert.ToInt64(commandId));
                }
                else if (sBiometricCommandType.Equals("face/update") && sErrorCode.Equals("LAN_EXP-4031"))
                {
                    //"LAN_EXP-4031" Face Not Found - Change As per customer request -> convert as Face Create User into Biometric
                    string str2 = DeviceDAL.GetCmdParmStrByDeviceCommandId(commandId);
                    byte[] toEncodeAsBytes = Convert.FromBase64String(str2);
                    string message = ASCIIEncoding.ASCII.GetString(toEncodeAsBytes);
                    message = message.Replace("face/update", "face/create");
                    byte[] toEncodeAsBytes2 = ASCIIEncoding.ASCII.GetBytes(message);
                    string returnValue = System.Convert.ToBase64String(toEncodeAsBytes2);
                    InsertBiometricCommand(sCommandTitle, "face/create", "face/create", objBiometric.BiometricSerialNumber, returnValue);
                    DeviceDAL.DeleteDeviceCommand(Convert.ToInt64(commandId));
                }
                else if (sBiometricCommandType.Equals("face/create") && sErrorCode.Equals("LAN_EXP-4031"))
                {
                    //"LAN_EXP-4031" Face Not Found - Change As per customer request -> convert as Face Create User into Biometric
                    string str2 = DeviceDAL.GetCmdParmStrByDeviceCommandId(commandId);
                    byte[] toEncodeAsBytes = Convert.FromBase64String(str2);
                    string message = ASCIIEncoding.ASCII.GetString(toEncodeAsBytes);
                    message = message.Replace("face/update", "face/create");
                    byte[] toEncodeAsBytes2 = ASCIIEncoding.ASCII.GetBytes(message);
                    string returnValue = System.Convert.ToBase64String(toEncodeAsBytes2);
                    // Queued as a new face/create command under the same title, after which this
                    // task is deleted.
                    InsertBiometricCommand(sCommandTitle, "face/create", "face/create", objBiometric.BiometricSerialNumber, returnValue);
                    DeviceDAL.DeleteDeviceCommand(Convert.ToInt64(commandId));
                }
                else if (sBiometricCommandType.Equals("face/create") && sErrorCode.Equals("LAN_EXP-3009"))
                {
                    //"LAN_EXP-3009" Person record already exists - Change As per customer request -> convert as Create User into Biometric and convert as Update Face into Biometric
                    string str2 = DeviceDAL.GetCmdParmStrByDeviceCommandId(commandId);
                    byte[] toEncodeAsBytes = Convert.FromBase64String(str2);
                    string message = ASCIIEncoding.ASCII.GetString(toEncodeAsBytes);

                    JObject jsonOut2 = JObject.Parse(message);
                    // Only a payload with a personId goes on. Without one nothing is queued and
                    // this task is not deleted.
                    string sPersonId = jsonOut2["personId"] == null ? "" : jsonOut2["personId"].ToString();
                    if (!string.IsNullOrWhiteSpace(sPersonId))
                    {
                        EmployeeDAL objEmployeeDAL = new EmployeeDAL();
                        // The lookup returns one '$'-separated string, read as code, name, QR and
                        // card, with "&nbsp;" entities removed. Fewer than four parts throws
                        // IndexOutOfRangeException. Example: "E1$N$Q$C" gives code E1, name N, QR
                        // Q and card C.
                        string sEmpInfo = objEmployeeDAL.GetEmployeeCodeWithEmployeeNameWithBiometricQRCodeDolorByEmployeeCodeInDevice(sPersonId);

                        string code = sEmpInfo.Split('$')[0].ToString().Trim().Replace("&nbsp;", "");
                        string sUserName = sEmpInfo.Split('$')[1].ToString().Trim().Replace("&nbsp;", "");
                        string sQR = sEmpInfo.Split('$')[2].ToString().Trim().Replace("&nbsp;", "");
                        string sCard = sEmpInfo.Split('$')[3].ToString().Trim().Replace("&nbsp;", "");

                        // Builds a full person/create payload from the stored employee values with
                        // fixed permission, role and type numbers. The id stays the device person
                        // id taken from the face payload.
                        JObject json = new JObject();
                        json.Add("id", sPersonId);
                        json.Add("name", sUserName);
                        json.Add("idcardNum", sCard);
                        json.Add("iDNumber", "");
                        json.Add("facePermission", 2);
                        json.Add("idCardPermission", 2);
                        json.Add("faceAndCardPermission", 1);
                        json.Add("iDPermission", 2);
                        json.Add("tag", "");
                        json.Add("phone", "");
                        json.Add("role", 0);
                        json.Add("type", 1);
                        json.Add("qrCode", sQR);
                        json.Add("qrCodePermit", "2");

                        JObject jsonMain2 = new JObject();
                        jsonMain2.Add("person", json);
                        jsonMain2.Add("taskNo", "$$DeviceCommandId$$");
                        jsonMain2.Add("interfaceName", "person/create");
                        jsonMain2.Add("result", true);

                        string param2 = jsonMain2.ToString(Formatting.None);
                        byte[] toEncodeAsBytes11 = ASCIIEncoding.ASCII.GetBytes(param2);
                        string returnValue4 = System.Convert.ToBase64String(toEncodeAsBytes11);
                        // Person creation is queued before the face command, so it is stored ahead
                        // of it.
                        InsertBiometricCommand("Upload User " + sPersonId, "person/create", "person/create", objBiometric.BiometricSerialNumber, returnValue4);

                        toEncodeAsBytes11 = ASCIIEncoding.ASCII.GetBytes(message);
                        returnValue4 = System.Convert.ToBase64String(toEncodeAsBytes11);
                        // The face command is queued again with the original stored parameters
                        // unchanged.
                        InsertBiometricCommand(sCommandTitle, "face/create", "face/create", objBiometric.BiometricSerialNumber, str2);
                        DeviceDAL.DeleteDeviceCommand(Convert.ToInt64(commandId));
                    }
                }
                else if (sBiometricCommandType.Equals("face/update") && sErrorCode.Equals("LAN_EXP-3009"))
                {
                    //"LAN_EXP-3009" Person record already exists - Change As per customer request -> convert as Create User into Biometric and convert as Update Face into Biometric
                    string str2 = DeviceDAL.GetCmdParmStrByDeviceCommandId(commandId);
                    byte[] toEncodeAsBytes = Convert.FromBase64String(str2);
                    string message = ASCIIEncoding.ASCII.GetString(toEncodeAsBytes);

                    JObject jsonOut2 = JObject.Parse(message);
                    string sPersonId = jsonOut2["personId"] == null ? "" : jsonOut2["personId"].ToString();
                    if (!string.IsNullOrWhiteSpace(sPersonId))
                    {
                        EmployeeDAL objEmployeeDAL = new EmployeeDAL();
                        string sEmpInfo = objEmployeeDAL.GetEmployeeCodeWithEmployeeNameWithBiometricQRCodeDolorByEmployeeCodeInDevice(sPersonId);

                        string code = sEmpInfo.Split('$')[0].ToString().Trim().Replace("&nbsp;", "");
                        string sUserName = sEmpInfo.Split('$')[1].ToString().Trim().Replace("&nbsp;", "");
                        string sQR = sEmpInfo.Split('$')[2].ToString().Trim().Replace("&nbsp;", "");
                        string sCard = sEmpInfo.Split('$')[3].ToString().Trim().Replace("&nbsp;", "");

                        JObject json = new JObject();
                        json.Add("id", sPersonId);
                        json.Add("name", sUserName);
                        json.Add("idcardNum", sCard);
                        json.Add("iDNumber", "");
                        json.Add("facePermission", 2);
                        json.Add("idCardPermission", 2);
                        json.Add("faceAndCardPermission", 1);
                        json.Add("iDPermission", 2);
                        json.Add("tag", "");
                        json.Add("phone", "");
                        json.Add("role", 0);
                        json.Add("type", 1);
                        json.Add("qrCode", sQR);
                        json.Add("qrCodePermit", "2");

                        JObject jsonMain2 = new JObject();
                        jsonMain2.Add("person", json);
                        jsonMain2.Add("taskNo", "$$DeviceCommandId$$");
                        jsonMain2.Add("interfaceName", "person/create");
                        jsonMain2.Add("result", true);

                        string param2 = jsonMain2.ToString(Formatting.None);
                        byte[] toEncodeAsBytes11 = ASCIIEncoding.ASCII.GetBytes(param2);
                        string returnValue4 = System.Convert.ToBase64String(toEncodeAsBytes11);
                        InsertBiometricCommand("Upload User " + sPersonId, "person/create", "person/create", objBiometric.BiometricSerialNumber, returnValue4);

                        // Unlike the face/create case above, here the payload is switched from
                        // face/update to face/create before it is queued again.
                        toEncodeAsBytes11 = ASCIIEncoding.ASCII.GetBytes(message.Replace("face/update", "face/create"));
                        returnValue4 = System.Convert.ToBase64String(toEncodeAsBytes11);
                        InsertBiometricCommand(sCommandTitle, "face/create", "face/create", objBiometric.BiometricSerialNumber, returnValue4);
                        DeviceDAL.DeleteDeviceCommand(Convert.ToInt64(commandId));
                    }
                }
                // This is a separate if after the error chain, so a failed setTimeZone still
                // queues a SET_TIME command, built the same way as in the success branch.
                if (sBiometricCommandType.Equals("device/setTimeZone"))
                {
                    sBiometricCommandType = "SET_TIME";

                    DateTime d = DateTime.Now;
                    var timezoneHour = d.ToUniversalTime().Subtract(new DateTime(1970, 1, 1, 0, 0, 0)).TotalMilliseconds;
                    JObject json = new JObject();
                    json.Add("timestamp", Convert.ToInt64(timezoneHour));
                    json.Add("taskNo", "$$DeviceCommandId$$");
                    json.Add("interfaceName", "setTime");
                    json.Add("result", true);

                    string sParam = json.ToString(Formatting.None);
                    byte[] toEncodeAsBytes = ASCIIEncoding.ASCII.GetBytes(sParam);
                    string returnValue = System.Convert.ToBase64String(toEncodeAsBytes);
                    InsertBiometricCommand("Update Time for Biometric - " + objBiometric.BiometricSName, sBiometricCommandType, sBiometricCommandType, objBiometric.BiometricSerialNumber, returnValue);
                }
            }
            // Records this task's outcome and message for every request that gets this far,
            // including tasks deleted or queued again above.
            DeviceDAL.UpdateDeviceCommandStatus(commandId, sResult, deviceKey, sErrorMsg);

            // The device receives a Response with result set to true, serialized as the reply
            // body.
            Response objResponse = new Response
            {
                result = true
            };

            sStr = JsonConvert.SerializeObject(objResponse);
            isValid = true;

        }
        catch (Exception ex)
        {
            WriteLogFile("ERROR - " + ex.Message, deviceKey, true);
            // Any escaped exception produces this fixed parameter-error body and a 403, whatever
            // the cause was.
            sStr = "{\"code\":-1, \"text\": \"The parameters are incorrect, please check the parameters.\"}";
        }
        // Fallback body for the case where neither path set any text.
        if (String.IsNullOrEmpty(sStr))
        {
            sStr = "{\"code\":-1, \"text\": \"An error occurred at the target of an invocation.\"}";
        }

        mResponse.Content = new StringContent(sStr, Encoding.UTF8, "application/json");
        if (!isValid)
        {
            mResponse.StatusCode = HttpStatusCode.Forbidden;
        }
        else
        {
            mResponse.StatusCode = HttpStatusCode.OK;
        }

        return mResponse;
    }

    /// <summary>
    /// Returns the full path of fileName inside folder and throws ArgumentException when the
    /// resolved path is not under folder. A trailing separator is added first so that a sibling
    /// such as Photos2 cannot match the prefix test for Photos. Example: folder C:\app\Photos with
    /// "..\x.jpg" resolves to C:\app\x.jpg and is rejected, while "7_12.jpg" passes. The prefix
    /// test ignores case.
    /// </summary>
    private static string GetPathInFolder(string folder, string fileName)
    {
        string baseFull = System.IO.Path.GetFullPath(folder);
        if (!baseFull.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
        {
            baseFull += System.IO.Path.DirectorySeparatorChar;
        }
        string fullPath = System.IO.Path.GetFullPath(System.IO.Path.Combine(baseFull, fileName));
        if (!fullPath.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase))
        {
            throw new ArgumentException("Invalid file name: " + fileName);
        }
        return fullPath;
    }

    /// <summary>
    /// Errors are always logged. Other messages are logged only when the device id appears in the
    /// push-logs setting, checked with a substring test on the setting text, which is read from the
    /// database on every call.
    /// </summary>
    private void WriteLogFile(string strMessage, String sDevId, bool IsError)
    {
        if (IsError == true)
        {
            log.Info("{" + DateTime.Now + "} for DeviceSerialNumber " + sDevId + "Error occured---->" + strMessage);
        }
        else
        {
            SettingsDAL SettingsDAL = new SettingsDAL();
            string sDevicePushIds = SettingsDAL.GetPushLogsDevices();
            if (!string.IsNullOrWhiteSpace(sDevicePushIds) && sDevicePushIds.Contains(sDevId))
            {
                log.Info("{" + DateTime.Now + "} for DeviceSerialNumber " + sDevId + "---->" + strMessage);
            }
        }
    }

    /// <summary>
    /// Stores one pending device command. DeviceCommand decides which branch of Post handles the
    /// reply, and HDeviceCommand is the secondary name read back by the lookups in Post and
    /// InsertLiveUsersInfo. CmdParmStr is the Base64 payload, and the creation time is server local
    /// time.
    /// </summary>
    private void InsertBiometricCommand(string BiometricTitle, string BiometricCommand, string HBiometricCommand, string SerialNumber, string CmdParmStr)
    {
        Hashtable _ht = new Hashtable();
        _ht.Add("Title", BiometricTitle);
        _ht.Add("DeviceCommand", BiometricCommand);
        _ht.Add("HDeviceCommand", HBiometricCommand);
        _ht.Add("SerialNumber", SerialNumber);
        _ht.Add("Status", "Pending");
        _ht.Add("CreationDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
        _ht.Add("ExecutionDate", "1900-01-01");
        _ht.Add("CmdParmStr", CmdParmStr);
        DeviceDAL DeviceDAL = new DeviceDAL();
        DeviceDAL.AddDeviceCommand(_ht, "", "");
    }

    /// <summary>
    /// Turns tab-separated lines of id, name, card and QR into USER records and writes them all to
    /// one new EmployeeBio file. Blank lines are skipped and carriage returns stripped. Each line
    /// needs at least four fields or indexing throws. Group, time zone, privilege and validity
    /// dates are fixed, and Passwd is always empty. Example: "7\tA\t55\tQ" becomes "USER
    /// PIN=7\tName=A\tPasswd=\tCard=55..." ending in "QRCode=Q".
    /// </summary>
    private void AddStaffBioData(int BiometricId, String deviceKey, StringBuilder objStringBuilder)
    {
        StringBuilder sb = new StringBuilder();
        string sData = objStringBuilder.ToString();
        foreach (String sLine in sData.Split('\n'))
        {
            if (!string.IsNullOrWhiteSpace(sLine))
            {
                string[] sLineData = sLine.Replace("\r", "").Split('\t');
                string sStr = "USER PIN=$$UserPin$$\tName=$$UserName$$\tPasswd=$$Passwd$$\tCard=$$Card$$\tGrp=$$Grp$$\tTZ=$$TZ$$\tPri=$$Pri$$\tValidFromDate=$$ValidFromDate$$\tValidToDate=$$ValidToDate$$\tRealTime=0\tQRCode=$$QRCode$$";
                sStr = sStr.Replace("$$UserPin$$", sLineData[0]).Replace("$$UserName$$", sLineData[1]).Replace("$$Passwd$$", "").Replace("$$Card$$", sLineData[2]).Replace("$$Grp$$", "1").Replace("$$TZ$$", "0001000100000000").Replace("$$Pri$$", "0").Replace("$$ValidFromDate$$", "1900-01-01").Replace("$$ValidToDate$$", "1900-01-01").Replace("$$QRCode$$", sLineData[3]);
                sb.AppendLine(sStr);
            }
        }

        string FPPIN = "9999";
        // The file name is 9999_, then the device id, then the local time to seven fraction
        // digits; for example, device 5 gives 9999_5_<stamp>.txt.
        string fileName = FPPIN + "_" + BiometricId + "_" + DateTime.Now.ToString("yyyyMMddHHmmssfffffff") + ".txt";
        System.IO.File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + "EmployeeBio\\" + fileName, sb.ToString());
    }

    /// <summary>
    /// Writes one FACE record for a person to its own EmployeeBio file, named like the ones from
    /// AddStaffBioData. The record carries the whole Base64 image as TMP, the face id and the
    /// coordinate string. FID, Size and Valid are fixed values.
    /// </summary>
    private void AddStaffFPUsersData(int BiometricId, String deviceKey, String sUserId, String faceId, String base64Image, String FaceCordinate)
    {
        StringBuilder sb = new StringBuilder();
        string sStr = "FACE PIN=$$FPPIN$$\tFID=$$FID$$\tSize=1280\tValid=1\tTMP=$$TMP$$\tFACE ID=$$FACEID$$\tFaceCordinate=$$FaceCordinate$$\tRealTime=1";
        sStr = sStr.Replace("$$FPPIN$$", sUserId).Replace("$$FID$$", "12").Replace("$$TMP$$", base64Image).Replace("$$FACEID$$", faceId).Replace("$$FaceCordinate$$", FaceCordinate);
        sb.AppendLine(sStr);
        string FPPIN = "9999";
        string fileName = FPPIN + "_" + BiometricId + "_" + DateTime.Now.ToString("yyyyMMddHHmmssfffffff") + ".txt";
        System.IO.File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + "EmployeeBio\\" + fileName, sb.ToString());
    }

    /// <summary>
    /// Converts a batch of punch records into CSV lines and writes them to one new DeviceLogs file.
    /// Each record's direction comes from its attendance data unless the device's direction setting
    /// overrides it. Records are dropped by the live-only setting, a permissionTimeType or
    /// identifyType of 2, special person ids, an empty person id or a device id of 0 or less.
    /// </summary>
    private void AddSwipeLogData(Biometric objBiometric, String deviceKey, String data)
    {
        StringBuilder sb = new StringBuilder();
        DeviceDAL DeviceDAL = new DeviceDAL();
        SettingsDAL SettingsDAL = new SettingsDAL();
        SettingsDAL.GetParallelDatabaseExportDetails();
        bool bIsSaveLiveOnly = SettingsDAL.GetSettingsScalerBool("MasterSettings", "IsSaveLivePunchOnly", "");
        JArray objJArray = JArray.Parse(data);
        string eventtime = "";
        foreach (JToken t in objJArray.Children())
        {
            String s = Convert.ToString(t);
            JObject json = JObject.Parse(s);
            // aliveType, personId and time are required. A missing one throws, and no file is
            // written for this batch.
            string sAliveType = json["aliveType"].ToString();
            string sPersonId = json["personId"].ToString();
            string sDateTime = json["time"].ToString();
            string passTimeType = json["passTimeType"] == null ? "" : json["passTimeType"].ToString();
            string recModeType = json["recModeType"] == null ? "" : json["recModeType"].ToString();
            // A missing permissionTimeType or identifyType defaults to 1; a value of 2 in either
            // excludes the record further down.
            int passPermissionTimetypevalue = json["permissionTimeType"] == null ? 1 : Convert.ToInt16(json["permissionTimeType"]);
            int sIdentifyTypevalue = json["identifyType"] == null ? 1 : Convert.ToInt16(json["identifyType"]);
            string sSwipeType = json["type"] == null ? "" : json["type"].ToString();
            string sWorkNo = json["workCode"] == null ? "" : json["workCode"].ToString();
            string sTemperature = json["temperature"] == null ? "0" : json["temperature"].ToString();
            string sMaskStatus = json["temperatureState"] == null ? "0" : json["temperatureState"].ToString();
            string sDirection = "in";
            // attendanceId "1" maps to in and "2" to out. Any other id, or no attendance object,
            // leaves the default in.
            if (json["attendance"] != null && !string.IsNullOrWhiteSpace(json["attendance"].ToString()))
            {
                String sAttendanceData = json["attendance"].ToString();
                JObject jobj = (JObject)JsonConvert.DeserializeObject(sAttendanceData);
                String attendanceId = jobj["attendanceId"].ToString();
                String attendanceStatus = jobj["attendanceStatus"].ToString();

                if (attendanceId == "1")
                {
                    sDirection = "in";
                }
                else if (attendanceId == "2")
                {
                    sDirection = "out";
                }

            }

            bool bPunch = true;
            // With the live-only setting on, records whose aliveType is 2 are not written.
            if (bIsSaveLiveOnly)
            {
                if (sAliveType == "2")
                {
                    bPunch = false;
                }
            }

            // time is milliseconds since the Unix epoch in UTC and is converted to server local
            // time. Example: 86400000 is one day after the epoch, before the local shift.
            var dtDateTime = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            dtDateTime = dtDateTime.AddMilliseconds(Convert.ToDouble(sDateTime));
            dtDateTime = dtDateTime.ToLocalTime();
            // eventtime is set for every record before the filters run. A non-empty batch
            // therefore always produces a file, possibly with no lines, named from the last
            // record's time.
            eventtime = dtDateTime.ToString("yyyy-MM-dd HH:mm:ss");

            // A record needs a device id above 0, a non-blank person id and a permissionTimeType
            // other than 2, and bPunch must still be true.
            if (objBiometric.BiometricId > 0 && !string.IsNullOrWhiteSpace(sPersonId) && passPermissionTimetypevalue != 2)
            {
                if (bPunch == true)
                {
                    String sFlag = " ";
                    string sConfirmStatus = "2";

                    sFlag = sDirection;
                    // The device setting can override the record's direction. In and Out devices
                    // force the flag, the system setting keeps the record's direction, the
                    // alternate setting uses a single space, and any other setting also keeps the
                    // record's direction.
                    if (objBiometric.BiometricDirection == "In Device")
                    {
                        sFlag = "in";
                    }
                    else if (objBiometric.BiometricDirection == "Out Device")
                    {
                        sFlag = "out";
                    }
                    else if (objBiometric.BiometricDirection == "System Direction(In\\Out Device)")
                    {
                        sFlag = sDirection;
                    }
                    else if (objBiometric.BiometricDirection.Equals("Alternate In\\Out Device"))
                    {
                        sFlag = " ";
                    }

                    if (sFlag == "")
                    {
                        sFlag = " ";
                    }

                    // These three special person ids, and any record with identifyType 2, are left
                    // out of the file.
                    if (!sPersonId.Equals("STRANGERBABY") && !sPersonId.Equals("NOMASK") && !sPersonId.Equals("NOTCOMPARE") && sIdentifyTypevalue != 2)
                    {
                        // CSV fields, in order: device id, server time written, person id, event
                        // time, record direction, flag, work code, fixed 0, confirm status 2,
                        // fixed 0, 0 and 1, temperature, and its state. Temperature and state are
                        // both "0" when absent.
                        sb.AppendLine(objBiometric.BiometricId + "," + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "," + sPersonId + "," + eventtime + "," + sDirection + "," + sFlag + "," + sWorkNo + ",0," + sConfirmStatus + ",0,0,1," + sTemperature + "," + sMaskStatus);
                    }
                }
            }
        }
        // An empty array leaves eventtime empty, so no file is written.
        if (string.IsNullOrEmpty(eventtime))
        {
            return;
        }
        // The name is the device id, 9999, the last event time with hyphens instead of colons, and
        // the current time to seven fraction digits, with no extension. DeviceLogs is created if
        // it is missing.
        string sFName = objBiometric.BiometricId + "_9999_" + Convert.ToDateTime(eventtime).ToString("yyyy-MM-dd HH-mm-ss") + "_" + DateTime.Now.ToString("yyyyMMddHHmmssfffffff");
        if (!System.IO.Directory.Exists(AppDomain.CurrentDomain.BaseDirectory + "DeviceLogs"))
        {
            System.IO.Directory.CreateDirectory(AppDomain.CurrentDomain.BaseDirectory + "DeviceLogs");
        }
        System.IO.File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + "DeviceLogs\\" + sFName, sb.ToString());
    }
    /// <summary>
    /// Does nothing and returns false unless the task's secondary name is ViewUsersInDevice.
    /// Otherwise each entry of personInfos becomes a row in a DataTable whose column names map to
    /// themselves in the hashtable. The rows are bulk inserted into LiveUsersInDevice for this
    /// device, and true tells Post to skip its usual staff-file, face and paging work.
    /// </summary>
    private bool InsertLiveUsersInfo(Biometric objBiometric, String responsedata, String BiometricCommandId)
    {
        DeviceDAL DeviceDAL = new DeviceDAL();
        string sLiveUsersInDevice = DeviceDAL.GetHysoonDeviceCommandByDeviceCommandId(BiometricCommandId);
        if (sLiveUsersInDevice.Equals("ViewUsersInDevice"))
        {
            WriteLogFile("{" + DateTime.Now + "}InsertLiveUsersInfo Begin executing AddUsersInfo serial Number" + objBiometric.BiometricSerialNumber, objBiometric.BiometricSerialNumber, false);
            string idd = string.Empty;
            string name = string.Empty;
            string passd = string.Empty;
            string deptid = string.Empty;
            string group_id = string.Empty;
            string cardid = "64";
            string fingersign = string.Empty;
            string is_admin = string.Empty;
            string IsFace = "No";

            // personInfos must exist and be an array, or parsing throws into Post's outer catch.
            JArray objJArray = JArray.Parse(JObject.Parse(responsedata)["personInfos"].ToString());
            DataTable dt = new DataTable();
            dt.Columns.Add("idd", typeof(string));
            dt.Columns.Add("name", typeof(string));
            dt.Columns.Add("passd", typeof(string));
            dt.Columns.Add("deptid", typeof(string));
            dt.Columns.Add("group_id", typeof(string));
            dt.Columns.Add("cardid", typeof(string));
            dt.Columns.Add("is_admin", typeof(string));
            dt.Columns.Add("fingersign", typeof(string));
            dt.Columns.Add("IsFace", typeof(string));
            dt.Columns.Add("DeviceId", typeof(int));
            dt.Columns.Add("SerialNumber", typeof(string));

            Hashtable htHashTable = new Hashtable();
            htHashTable.Add("idd", "idd");
            htHashTable.Add("name", "name");
            htHashTable.Add("passd", "passd");
            htHashTable.Add("deptid", "deptid");
            htHashTable.Add("group_id", "group_id");
            htHashTable.Add("cardid", "cardid");
            htHashTable.Add("is_admin", "is_admin");
            htHashTable.Add("fingersign", "fingersign");
            htHashTable.Add("IsFace", "IsFace");
            htHashTable.Add("DeviceId", "DeviceId");
            htHashTable.Add("SerialNumber", "SerialNumber");
            foreach (JToken t in objJArray.Children())
            {
                object sPersonData = JsonConvert.DeserializeObject(t.ToString());
                JObject jsonPersonData = JObject.Parse(sPersonData.ToString());
                // Each row takes id, name and card from the person. Password, department, group
                // and fingerprint stay empty, is_admin is always USER and IsFace is always No.
                idd = jsonPersonData["id"].ToString();
                name = jsonPersonData["name"].ToString();
                cardid = jsonPersonData["idcardNum"].ToString();
                is_admin = "USER";
                dt.Rows.Add(idd, name, passd, deptid, group_id, cardid, is_admin, fingersign, IsFace, objBiometric.BiometricId, objBiometric.BiometricSerialNumber);
            }

            // One bulk insert covers the whole page. The device id is passed both in each row and
            // as the last argument.
            DeviceDAL.AddLiveDeviceUsersBulkInsert(dt, "LiveUsersInDevice", htHashTable, objBiometric.BiometricId.ToString());
            dt.Dispose();
            return true;
        }
        return false;
    }
}
