/*
 * Receives task-result callbacks that devices post as JSON, checks the device serial against the
 * WhiteListDevices table, and acts on the outcome of the command the result refers to. A
 * successful result is turned into stored person, face or swipe-log data. Where the result carries
 * page info or needs a follow-up step, new commands are queued as Base64 bodies through
 * InsertBiometricCommand. Some failed create or update results are retried by swapping create and
 * update and deleting the original command. The helpers either call DAL methods directly or write
 * text files under MainApplicationPath, depending on IsUsePushDataCollectorService, which Post
 * loads from settings before any helper that reads it runs.
 */
using eTimeMate;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using log4net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SmartOffice__WebAPI.Models;
using System;
using System.Collections;
using System.Configuration;
using System.Data;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Web.Http;

namespace SmartOffice__WebAPI.Controllers
{
    public class TaskResultController : ApiController
    {
        /// <summary>
        /// Shared by every instance; all lines go through WriteLogFile at Info level, tagged with
        /// the device key.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger("PushDataCollectorLogger");
        /// <summary>
        /// Static, so the lock in Post covers every controller instance in the AppDomain, and
        /// callbacks are processed one at a time.
        /// </summary>
        private static object thisLock = new object();
        /// <summary>
        /// Starts as the application base directory; Post replaces it on each request from the
        /// MainApplicationPath app setting before any file is written.
        /// </summary>
        string MainApplicationPath = AppDomain.CurrentDomain.BaseDirectory;
        /// <summary>
        /// Set inside Post from SettingsDAL. AddStaffBioData, AddStaffFPUsersData and
        /// AddSwipeLogData branch on it, so they must only be called after that assignment.
        /// </summary>
        bool IsUsePushDataCollectorService;
        /// <summary>  
        /// Handles POST HTTP requests  
        /// </summary>  
        /// <param name="obj">HTTP POST data sent</param>  
        [HttpPost]
        public HttpResponseMessage Post(Object obj)
        {
            // Every return inside this block, including the early whitelist rejection, releases
            // the lock through the lock statement.
            lock (thisLock)
            {
                HttpResponseMessage response = new HttpResponseMessage();
                // Provisional status only; every path that reaches the end of the block overwrites
                // it with OK or Forbidden.
                response.StatusCode = HttpStatusCode.Accepted;

                string sStatus = string.Empty;
                Boolean IsSuccess = false;
                String strGetDeviceKeyForHistory = "";

                try
                {
                    // Turns the bound body into text and then back into a JSON value, so that
                    // strDatarecieved is JSON text that JObject.Parse can read whatever form the
                    // binder produced.
                    obj = JsonConvert.DeserializeObject(Convert.ToString(obj));
                    String strDatarecieved = Convert.ToString(obj);
                    // Falls back to the base directory when the setting is absent or blank; all
                    // file paths below are built by appending backslash-separated folders to this
                    // value.
                    MainApplicationPath = (ConfigurationManager.AppSettings["MainApplicationPath"] == null || string.IsNullOrWhiteSpace(ConfigurationManager.AppSettings["MainApplicationPath"].ToString())) ? AppDomain.CurrentDomain.BaseDirectory : ConfigurationManager.AppSettings["MainApplicationPath"].ToString();

                    JObject joforJsonData = JObject.Parse(strDatarecieved);                    

                    // deviceKey is required. If it is missing, the indexer returns null, ToString
                    // throws, and the outer catch answers Forbidden with the parameters-incorrect
                    // message.
                    strGetDeviceKeyForHistory = joforJsonData["deviceKey"].ToString();                    

                    DeviceDAL objDeviceDAL = new DeviceDAL();

                    try
                    {
                        // Single quotes in the key are doubled so the value stays inside the SQL
                        // string literal. A count of zero means the serial is not whitelisted.
                        string sQuery = "SELECT COUNT(*) FROM WhiteListDevices WHERE DeviceSerialNumber='" + strGetDeviceKeyForHistory.Replace("'", "''") + "'";

                        if (objDeviceDAL.eTime_ExecuteScalarInt(sQuery) == 0)
                        {
                            sStatus = "{\"code\":-1, \"text\": \"The parameters are incorrect, please check the parameters.\"}";
                            response.Content = new StringContent(sStatus, System.Text.Encoding.UTF8,
                                                                "application/json");
                            response.StatusCode = HttpStatusCode.Forbidden;
                            return response;
                        }
                    }
                    catch { }

                    // Stays Failure unless the result object reports success. This value decides
                    // between the success branches and the retry branches, and it is stored by
                    // UpdateDeviceCommandStatus.
                    string strDeviceCommandResult = "Failure";
                    string strDeviceCommandCode = "";
                    string strDeviceCommandTitle = "";
                    JObject joDeviceCommandResult = new JObject();

                    try
                    {
                        // taskNo carries the id of the queued device command. It is used as the
                        // key for every DAL lookup and for the final status update.
                        strDeviceCommandTitle = joforJsonData["taskNo"].ToString();

                        // result may arrive either as a JSON string or as an embedded object.
                        // ToString yields the raw text in both cases, and DeserializeObject then
                        // ToString normalises it for JObject.Parse.
                        joDeviceCommandResult = JObject.Parse(JsonConvert.DeserializeObject(joforJsonData["result"].ToString()).ToString());

                        // Json.NET renders a boolean token as True, so the text is lower-cased
                        // before it is compared.
                        if (joDeviceCommandResult["success"].ToString().ToLower() == "true")
                        {
                            strDeviceCommandResult = "Success";
                        }

                        strDeviceCommandCode = joDeviceCommandResult["code"].ToString();
                    }
                    catch (Exception ex)
                    {
                        WriteLogFile(ex.Message, strGetDeviceKeyForHistory);
                    }

                    Biometric objBiometric = objDeviceDAL.GetDeviceDetailsbySerialNumber(strGetDeviceKeyForHistory);
                    // The command name stored for this id picks the branch below. The comparisons
                    // use Equals on this value, so a null return would throw into the outer catch.
                    string strDeviceCommand = objDeviceDAL.GetDeviceCommandByDeviceCommandId(strDeviceCommandTitle);

                    WriteLogFile("Received for BiometricCommand - " + strDeviceCommand, strGetDeviceKeyForHistory);
                    SettingsDAL objSettingsDAL = new SettingsDAL();
                    // Must run before any helper below, because they read the field to choose
                    // between DAL writes and file output.
                    IsUsePushDataCollectorService = objSettingsDAL.IsUsePushDataCollectorService();

                    if (strDeviceCommandResult.Equals("Success"))
                    {                        
                        // Person list result: either hand it to InsertLiveUsersInfo or store each
                        // person and queue follow-up commands.
                        if (strDeviceCommand.Equals("person/find"))
                        {
                            var responsedata = JsonConvert.DeserializeObject(joDeviceCommandResult["data"].ToString());

                            // InsertLiveUsersInfo returns true only when the stored command was a
                            // ViewUsersInDevice request. In that case the rows go to the
                            // live-users table and no staff data or face commands are created
                            // here.
                            if (!InsertLiveUsersInfo(objBiometric, responsedata.ToString(), strDeviceCommandTitle))
                            {
                                JObject jarray = JObject.Parse(responsedata.ToString());
                                string sPersonInfos = jarray["personInfos"].ToString();
                                // pageInfo is optional. An empty string skips the next-page logic
                                // at the end of this branch.
                                string pageInfo = jarray["pageInfo"] == null ? "" : jarray["pageInfo"].ToString();

                                WriteLogFile("pageInfo - " + pageInfo, strGetDeviceKeyForHistory);
                                JArray recArray = JArray.Parse(sPersonInfos);
                                StringBuilder strStaffBioDataDetail = new StringBuilder();

                                foreach (JObject item in recArray.Children<JObject>())
                                {
                                    string sUserCode = item["id"].ToString();
                                    string sName = item["name"].ToString();
                                    string sCardNumber = item["idcardNum"].ToString();

                                    // One tab-separated line per person (id, name, card).
                                    // AddStaffBioData splits these lines back into their fields.
                                    strStaffBioDataDetail.AppendLine(sUserCode + "\t" + sName + "\t" + sCardNumber);

                                    JObject requestbody = new JObject();
                                    requestbody.Add("personId", sUserCode);
                                    // The literal placeholder is left in the body. This file never
                                    // replaces it with a real command id.
                                    requestbody.Add("taskNo", "$$DeviceCommandId$$");
                                    requestbody.Add("interfaceName", "face/find");
                                    requestbody.Add("result", true);
                                    string sTempDeviceCommandDetails = requestbody.ToString(Formatting.None);

                                    var byteArray = System.Text.Encoding.ASCII.GetBytes(sTempDeviceCommandDetails);
                                    // Command parameters are stored as Base64 of the ASCII bytes
                                    // of the compact JSON. The retry branches decode them the same
                                    // way.
                                    var sFaceFindDeviceCommand = Convert.ToBase64String(byteArray);

                                    // Queues one face/find per person, so a page of N people
                                    // produces N face requests whose results arrive later through
                                    // the face/find branch.
                                    InsertBiometricCommand("Get User Face - " + sUserCode, "face/find", "face/find", strGetDeviceKeyForHistory, sFaceFindDeviceCommand);
                                }

                                // Runs once after the loop with all lines of the page, so the
                                // whole page goes to staff data in one call.
                                AddStaffBioData(objBiometric.BiometricId, strGetDeviceKeyForHistory, strStaffBioDataDetail);

                                if (!String.IsNullOrEmpty(pageInfo))
                                {
                                    JObject joPageInfo = JObject.Parse(pageInfo);
                                    // Defaults are size 1, total 0 and index 0. A missing size
                                    // therefore gives a page count of 0, and no next page is
                                    // requested.
                                    int iSize = joPageInfo["size"] == null ? 1 : Convert.ToInt32(joPageInfo["size"].ToString());
                                    int iTotal = joPageInfo["total"] == null ? 0 : Convert.ToInt32(joPageInfo["total"].ToString());
                                    int iIndex = joPageInfo["index"] == null ? 0 : Convert.ToInt32(joPageInfo["index"].ToString());

                                    int iPageCount = iSize - 1;

                                    // Worked example: size 3 and index 0 give iPageCount 2.
                                    // Because 0 < 2, a command for index 1 is queued. Index 2 with
                                    // size 3 stops the chain.
                                    if (iIndex < iPageCount)
                                    {
                                        iIndex++;
                                        string strBiometricCommandTitle = "Get Next User Records from Biometric - " + objBiometric.BiometricSName;

                                        JObject requestbody = new JObject();
                                        requestbody.Add("personId", "-1");
                                        requestbody.Add("taskNo", "$$DeviceCommandId$$");
                                        requestbody.Add("interfaceName", "person/findByPage");
                                        // Each follow-up request asks for up to 1000 records at
                                        // the incremented page index.
                                        requestbody.Add("length", 1000);
                                        requestbody.Add("index", iIndex);
                                        requestbody.Add("result", true);
                                        string sTempDeviceCommandDetails = requestbody.ToString(Formatting.None);

                                        string sTempDeviceCommandDetailsstr = Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes(sTempDeviceCommandDetails));
                                        // The follow-up is stored under the person/find names, so
                                        // its result comes back through this same branch and
                                        // pagination continues on its own.
                                        InsertBiometricCommand(strBiometricCommandTitle, "person/find", "person/find", objBiometric.BiometricSerialNumber, sTempDeviceCommandDetailsstr);
                                    }
                                }
                            }
                        }
                        else if (strDeviceCommand.Equals("person/create"))
                        {
                            // The single person in the create result is stored the same way as one
                            // line of a person list.
                            JObject jarray = JObject.Parse(JsonConvert.DeserializeObject(joDeviceCommandResult["data"].ToString()).ToString());
                            string sUserCode = jarray["id"].ToString();
                            string sName = jarray["name"].ToString();
                            string sCardNumber = jarray["idcardNum"].ToString();

                            StringBuilder strStaffBioDataDetail = new StringBuilder();
                            strStaffBioDataDetail.AppendLine(sUserCode + "\t" + sName + "\t" + sCardNumber);
                            AddStaffBioData(objBiometric.BiometricId, strGetDeviceKeyForHistory, strStaffBioDataDetail);
                        }
                        else if (strDeviceCommand.Equals("person/update"))
                        {
                            JObject jarray = JObject.Parse(JsonConvert.DeserializeObject(joDeviceCommandResult["data"].ToString()).ToString());
                            string sUserCode = jarray["id"].ToString();
                            string sName = jarray["name"].ToString();
                            string sCardNumber = jarray["idcardNum"].ToString();

                            StringBuilder strStaffBioDataDetail = new StringBuilder();
                            strStaffBioDataDetail.AppendLine(sUserCode + "\t" + sName + "\t" + sCardNumber);
                            AddStaffBioData(objBiometric.BiometricId, strGetDeviceKeyForHistory, strStaffBioDataDetail);
                        }
                        else if (strDeviceCommand.Equals("findRecords"))
                        {
                            // Swipe-log result: records holds the log array and pageInfo drives
                            // the next page request, as in the person branch.
                            JObject jarray = JObject.Parse(JsonConvert.DeserializeObject(joDeviceCommandResult["data"].ToString()).ToString());
                            string sRecords = jarray["records"].ToString();
                            string pageInfo = jarray["pageInfo"] == null ? "" : jarray["pageInfo"].ToString();

                            WriteLogFile("pageInfo - " + pageInfo, strGetDeviceKeyForHistory);

                            string responsedata = JsonConvert.DeserializeObject(sRecords).ToString();
                            // All records of this page are converted and stored, or written to a
                            // file, before any next-page command is queued.
                            AddSwipeLogData(objBiometric, strGetDeviceKeyForHistory, responsedata);

                            if (!String.IsNullOrEmpty(pageInfo))
                            {
                                JObject joPageInfo = JObject.Parse(pageInfo);
                                int iSize = joPageInfo["size"] == null ? 1 : Convert.ToInt32(joPageInfo["size"].ToString());
                                int iTotal = joPageInfo["total"] == null ? 0 : Convert.ToInt32(joPageInfo["total"].ToString());
                                int iIndex = joPageInfo["index"] == null ? 0 : Convert.ToInt32(joPageInfo["index"].ToString());

                                int iPageCount = iSize - 1;

                                // Same page test as the person branch: with size 5 and index 3,
                                // iPageCount is 4, so index 4 is requested next.
                                if (iIndex < iPageCount)
                                {
                                    // The alternative command name of the original request shows
                                    // whether it was a date-bounded query. In that case the next
                                    // page must keep the same time window.
                                    string sDeviceCommand = objDeviceDAL.GetHysoonDeviceCommandByDeviceCommandId(strDeviceCommandTitle);

                                    string strBiometricCommandTitle = "Get Next Log Records from Biometric - " + objBiometric.BiometricSName;
                                    string sHDeviceCommand = "findRecords";
                                    string sDeviceCommand1 = "findRecords";
                                    // Zero start and end times are sent when the original query
                                    // had no date range.
                                    string sStartdate = "0";
                                    string sEnddate = "0";

                                    if (sDeviceCommand.Equals("findRecordsByDate"))
                                    {
                                        // Decodes the original command's stored Base64 parameters
                                        // to read its startTime and endTime. Convert.ToDateTime
                                        // then needs them in a form it can parse, or the outer
                                        // catch takes over.
                                        var base64EncodedBytes = Convert.FromBase64String(objDeviceDAL.GetDeviceCommandStrByDeviceCommandId(strDeviceCommandTitle));
                                        sStatus = Encoding.ASCII.GetString(base64EncodedBytes);
                                        JObject joTemp = JObject.Parse(sStatus);
                                        sStartdate = joTemp["startTime"].ToString();
                                        sEnddate = joTemp["endTime"].ToString();
                                        strBiometricCommandTitle = "Get Next Log Records for Biometric - " + objBiometric.BiometricSName + " from " + Convert.ToDateTime(sStartdate).ToString("dd-MMM-yyyy") + " - " + Convert.ToDateTime(sEnddate).ToString("dd-MMM-yyyy");
                                        sDeviceCommand1 = "findRecordsByDate";
                                    }

                                    iIndex++;

                                    JObject requestbody = new JObject();
                                    requestbody.Add("personId", "-1");
                                    requestbody.Add("taskNo", "$$DeviceCommandId$$");
                                    // The next page is always requested through newFindRecords.
                                    // The stored command names, findRecords or findRecordsByDate,
                                    // keep the result routed back to this branch and keep the date
                                    // lookup working.
                                    requestbody.Add("interfaceName", "newFindRecords");
                                    requestbody.Add("startTime", sStartdate);
                                    requestbody.Add("endTime", sEnddate);
                                    requestbody.Add("length", 1000);
                                    requestbody.Add("index", iIndex);
                                    requestbody.Add("result", true);
                                    string sTempDeviceCommandDetails = requestbody.ToString(Formatting.None);

                                    string sTempDeviceCommandDetailsstr = Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes(sTempDeviceCommandDetails));
                                    InsertBiometricCommand(strBiometricCommandTitle, sHDeviceCommand, sDeviceCommand1, objBiometric.BiometricSerialNumber, sTempDeviceCommandDetailsstr);
                                }
                            }
                        }
                        else if (strDeviceCommand.Equals("face/find"))
                        {
                            try
                            {
                                // data holds the face list, possibly as JSON text. It is logged in
                                // full before parsing.
                                string responsedata = joDeviceCommandResult["data"].ToString();

                                WriteLogFile("responsedata - " + responsedata, strGetDeviceKeyForHistory);

                                // Each element describes one face, with faceId, personId and the
                                // image as Base64.
                                foreach (JObject item in JArray.Parse(JsonConvert.DeserializeObject(responsedata).ToString()))
                                {
                                    string sFaceId = item["faceId"].ToString();
                                    string sUserCode = item["personId"].ToString();
                                    string sBase64ImageString = item["imgBase64"].ToString();

                                    // Entries without image data are skipped entirely: no file is
                                    // written and no face record is stored.
                                    if (!string.IsNullOrWhiteSpace(sBase64ImageString))
                                    {
                                        string savedFileName = MainApplicationPath + "\\DeviceEnrollphoto\\";
                                        // The image file is named deviceKey_personId.jpg inside
                                        // the DeviceEnrollphoto folder.
                                        string sEmployeeImageFileName = savedFileName + strGetDeviceKeyForHistory + "_" + sUserCode + ".jpg";

                                        // IsFileInFolder rejects names whose key or person id
                                        // would resolve outside the folder. An existing file is
                                        // never overwritten, so only the first image per device
                                        // and person is kept on disk.
                                        if (IsFileInFolder(savedFileName, sEmployeeImageFileName) && !File.Exists(sEmployeeImageFileName))
                                        {
                                            File.WriteAllBytes(sEmployeeImageFileName, Convert.FromBase64String(sBase64ImageString));
                                        }

                                        // Unlike the file, the face record is passed on for every
                                        // entry that has image data.
                                        AddStaffFPUsersData(objBiometric.BiometricId, strGetDeviceKeyForHistory, sUserCode, sFaceId, sBase64ImageString);
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                WriteLogFile(ex.Message, strGetDeviceKeyForHistory);
                            }
                        }
                        else if (strDeviceCommand.Equals("device/setTimeZone"))
                        {
                            string sBiometricCommandTitle = "Update Time for Device - " + objBiometric.BiometricSName;
                            strDeviceCommand = "SET_TIME";

                            DateTime d1 = DateTime.Now;
                            d1 = d1.ToUniversalTime();
                            // Milliseconds since the Unix epoch in UTC. For example, one second
                            // past the epoch gives 1000, which Convert.ToInt64 rounds to a whole
                            // number.
                            double ts = (d1 - (new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc))).TotalMilliseconds;

                            JObject requestbody = new JObject();
                            requestbody.Add("timestamp", Convert.ToInt64(ts));
                            requestbody.Add("taskNo", "$$DeviceCommandId$$");
                            requestbody.Add("interfaceName", "setTime");
                            requestbody.Add("result", true);
                            string sTempDeviceCommandDetails = requestbody.ToString(Formatting.None);

                            string sTempDeviceCommandDetailsstr = Convert.ToBase64String(Encoding.ASCII.GetBytes(sTempDeviceCommandDetails));
                            InsertBiometricCommand(sBiometricCommandTitle, strDeviceCommand, strDeviceCommand, objBiometric.BiometricSerialNumber, sTempDeviceCommandDetailsstr);
                        }
                    }
                    else
                    {
                        // Failure path: each retry below reuses the original command's title for
                        // the new command.
                        string sHBiometricCommandTitle = objDeviceDAL.GetHysoonDeviceCommandTitleByDeviceCommandId(strDeviceCommandTitle);

                        // A person/create that fails with code LAN_EXP-3005 is re-sent as
                        // person/update. The interface name is swapped by text replacement inside
                        // the decoded parameters.
                        if (strDeviceCommand.Equals("person/create") && strDeviceCommandCode.Equals("LAN_EXP-3005"))
                        {
                            var base64EncodedBytes = Convert.FromBase64String(objDeviceDAL.GetCmdParmStrByDeviceCommandId(strDeviceCommandTitle));
                            sStatus = Encoding.ASCII.GetString(base64EncodedBytes);
                            sStatus = sStatus.Replace("person/create", "person/update");

                            string sTempDeviceCommandDetailsstr = Convert.ToBase64String(Encoding.ASCII.GetBytes(sStatus));
                            InsertBiometricCommand(sHBiometricCommandTitle, "person/update", "person/update", objBiometric.BiometricSerialNumber, sTempDeviceCommandDetailsstr);
                            // The original command row is deleted after the replacement is queued.
                            // The status update at the end of the method is still issued for this
                            // id.
                            objDeviceDAL.DeleteDeviceCommand(Convert.ToInt64(strDeviceCommandTitle));
                        }
                        else if (strDeviceCommand.Equals("person/update") && strDeviceCommandCode.Equals("LAN_EXP-3009"))
                        {
                            var base64EncodedBytes = Convert.FromBase64String(objDeviceDAL.GetCmdParmStrByDeviceCommandId(strDeviceCommandTitle));
                            sStatus = Encoding.ASCII.GetString(base64EncodedBytes);
                            sStatus = sStatus.Replace("person/update", "person/create");

                            string sTempDeviceCommandDetailsstr = Convert.ToBase64String(Encoding.ASCII.GetBytes(sStatus));
                            InsertBiometricCommand(sHBiometricCommandTitle, "person/create", "person/create", objBiometric.BiometricSerialNumber, sTempDeviceCommandDetailsstr);
                            objDeviceDAL.DeleteDeviceCommand(Convert.ToInt64(strDeviceCommandTitle));
                        }
                        else if (strDeviceCommand.Equals("face/create") && strDeviceCommandCode.Equals("LAN_EXP-4007"))
                        {
                            var base64EncodedBytes = Convert.FromBase64String(objDeviceDAL.GetCmdParmStrByDeviceCommandId(strDeviceCommandTitle));
                            sStatus = Encoding.ASCII.GetString(base64EncodedBytes);
                            sStatus = sStatus.Replace("face/create", "face/update");

                            string sTempDeviceCommandDetailsstr = Convert.ToBase64String(Encoding.ASCII.GetBytes(sStatus));
                            InsertBiometricCommand(sHBiometricCommandTitle, "face/update", "face/update", objBiometric.BiometricSerialNumber, sTempDeviceCommandDetailsstr);
                            objDeviceDAL.DeleteDeviceCommand(Convert.ToInt64(strDeviceCommandTitle));
                        }
                        else if (strDeviceCommand.Equals("face/update") && strDeviceCommandCode.Equals("LAN_EXP-4031"))
                        {
                            var base64EncodedBytes = Convert.FromBase64String(objDeviceDAL.GetCmdParmStrByDeviceCommandId(strDeviceCommandTitle));
                            sStatus = Encoding.ASCII.GetString(base64EncodedBytes);
                            sStatus = sStatus.Replace("face/update", "face/create");

                            string sTempDeviceCommandDetailsstr = Convert.ToBase64String(Encoding.ASCII.GetBytes(sStatus));
                            InsertBiometricCommand(sHBiometricCommandTitle, "face/create", "face/update", objBiometric.BiometricSerialNumber, sTempDeviceCommandDetailsstr);
                            objDeviceDAL.DeleteDeviceCommand(Convert.ToInt64(strDeviceCommandTitle));
                        }
                        else if (strDeviceCommand.Equals("face/create") && strDeviceCommandCode.Equals("LAN_EXP-3009"))
                        {
                            string strDeviceCommandDetails = objDeviceDAL.GetCmdParmStrByDeviceCommandId(strDeviceCommandTitle);
                            var base64EncodedBytes = Convert.FromBase64String(strDeviceCommandDetails);
                            sStatus = Encoding.ASCII.GetString(base64EncodedBytes);
                            JObject joTempCmdParams = JObject.Parse(sStatus);
                            // The person id from the failed face command's parameters is the only
                            // real value in the new person; every other field is empty or the
                            // fixed permission value.
                            string sUserCode = joTempCmdParams["personId"].ToString();

                            JObject joTemp1 = new JObject();
                            joTemp1.Add("id", sUserCode);
                            joTemp1.Add("name", "");
                            joTemp1.Add("idcardNum", "");
                            joTemp1.Add("iDNumber", "");
                            joTemp1.Add("facePermission", "2");
                            joTemp1.Add("idCardPermission", "2");
                            joTemp1.Add("faceAndCardPermission", "2");
                            joTemp1.Add("iDPermission", "2");
                            joTemp1.Add("tag", "");
                            joTemp1.Add("phone", "");

                            JObject joTemp2 = new JObject();
                            joTemp2.Add("person", joTemp1);
                            joTemp2.Add("taskNo", "$$DeviceCommandId$$");
                            joTemp2.Add("interfaceName", "person/create");
                            joTemp2.Add("result", true);
                            sStatus = joTemp2.ToString(Formatting.None);

                            string sTempDeviceCommandDetailsstr = Convert.ToBase64String(Encoding.ASCII.GetBytes(sStatus));
                            // The person command is inserted before the face command is re-queued,
                            // and the original Base64 parameter string is reused as-is.
                            InsertBiometricCommand("Upload User " + sUserCode, "person/create", "person/create", objBiometric.BiometricSerialNumber, sTempDeviceCommandDetailsstr);

                            InsertBiometricCommand(sHBiometricCommandTitle, "face/create", "face/create", objBiometric.BiometricSerialNumber, strDeviceCommandDetails);
                            objDeviceDAL.DeleteDeviceCommand(Convert.ToInt64(strDeviceCommandTitle));
                        }
                        else if (strDeviceCommand.Equals("face/update") && strDeviceCommandCode.Equals("LAN_EXP-3009"))
                        {
                            string strDeviceCommandDetails = objDeviceDAL.GetCmdParmStrByDeviceCommandId(strDeviceCommandTitle);
                            var base64EncodedBytes = Convert.FromBase64String(strDeviceCommandDetails);
                            sStatus = Encoding.ASCII.GetString(base64EncodedBytes);
                            JObject joTempCmdParams = JObject.Parse(sStatus);
                            string sUserCode = joTempCmdParams["personId"].ToString();

                            JObject joTemp1 = new JObject();
                            joTemp1.Add("id", sUserCode);
                            joTemp1.Add("name", "");
                            joTemp1.Add("idcardNum", "");
                            joTemp1.Add("iDNumber", "");
                            joTemp1.Add("facePermission", "2");
                            joTemp1.Add("idCardPermission", "2");
                            joTemp1.Add("faceAndCardPermission", "2");
                            joTemp1.Add("iDPermission", "2");
                            joTemp1.Add("tag", "");
                            joTemp1.Add("phone", "");

                            JObject joTemp2 = new JObject();
                            joTemp2.Add("person", joTemp1);
                            joTemp2.Add("taskNo", "$$DeviceCommandId$$");
                            joTemp2.Add("interfaceName", "person/create");
                            joTemp2.Add("result", true);
                            sStatus = joTemp2.ToString(Formatting.None);

                            string sTempDeviceCommandDetailsstr = Convert.ToBase64String(Encoding.ASCII.GetBytes(sStatus));
                            InsertBiometricCommand("Upload User " + sUserCode, "person/create", "person/create", objBiometric.BiometricSerialNumber, sTempDeviceCommandDetailsstr);

                            InsertBiometricCommand(sHBiometricCommandTitle, "face/update", "face/update", objBiometric.BiometricSerialNumber, strDeviceCommandDetails);
                            objDeviceDAL.DeleteDeviceCommand(Convert.ToInt64(strDeviceCommandTitle));
                        }
                    }

                    // Reached on success and on every failure that did not throw. It records the
                    // result and device code against the command id.
                    objDeviceDAL.UpdateDeviceCommandStatus(strDeviceCommandTitle, strDeviceCommandResult, strGetDeviceKeyForHistory, strDeviceCommandCode);
                    // An exception anywhere above skips this line and IsSuccess, so the caller
                    // gets the parameters-incorrect body with Forbidden.
                    sStatus = JsonConvert.SerializeObject(new Response { result = true });
                    IsSuccess = true;
                }
                catch (Exception objException)
                {
                    WriteLogFile("ERROR - " + objException.Message, strGetDeviceKeyForHistory);

                    sStatus = "{\"code\":-1, \"text\": \"The parameters are incorrect, please check the parameters.\"}";
                }

                if (string.IsNullOrEmpty(sStatus))
                {
                    sStatus = "{\"code\":-1, \"text\": \"An error occurred at the target of an invocation.\"}";
                }
                response.Content = new StringContent(sStatus, System.Text.Encoding.UTF8,
                                                                "application/json");
                // Every non-success outcome, including malformed input, answers 403. Only a
                // completed pass answers 200 with result true.
                if (!IsSuccess)
                    response.StatusCode = HttpStatusCode.Forbidden;
                else
                    response.StatusCode = HttpStatusCode.OK;

                return response;
            }
        }

        /// <summary>
        /// Resolves both paths to absolute form and compares the folder with the file's parent
        /// directory, ignoring case. Example: folder X\DeviceEnrollphoto\ and file
        /// X\DeviceEnrollphoto\K_7.jpg give equal folders and return true. A person id containing
        /// ..\ resolves to another folder and returns false.
        /// </summary>
        private static bool IsFileInFolder(string folder, string filePath)
        {
            // The trailing separator is trimmed because GetDirectoryName returns the folder
            // without one, and the strings must match exactly.
            string fullFolder = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            string fileFolder = Path.GetDirectoryName(Path.GetFullPath(filePath));
            return string.Equals(fullFolder, fileFolder, StringComparison.OrdinalIgnoreCase);
        }

        private void WriteLogFile(string strMessage, string sDevId)
        {
            // The line includes the local time and the device id around the message. The
            // TaskResult.aspx prefix is fixed text.
            log.Info("TaskResult.aspx{" + DateTime.Now.ToString() + " --- " + sDevId + "---}" + strMessage);
        }

        /// <summary>
        /// Queues a device command as a Pending row with the current creation time and a fixed
        /// placeholder execution date. CmdParmStr is expected to be the Base64 body built by the
        /// callers.
        /// </summary>
        private void InsertBiometricCommand(string BiometricTitle, string BiometricCommand, string HBiometricCommand, string SerialNumber, string CmdParmStr)
        {
            Hashtable htAddPendingStaffDetails = new Hashtable();
            htAddPendingStaffDetails.Add("Title", BiometricTitle);
            htAddPendingStaffDetails.Add("DeviceCommand", BiometricCommand);
            // Callers pass the primary and alternative command names separately. The lookups in
            // Post later read them back to pick branches and detect date-bounded queries.
            htAddPendingStaffDetails.Add("HDeviceCommand", HBiometricCommand);
            htAddPendingStaffDetails.Add("SerialNumber", SerialNumber);
            htAddPendingStaffDetails.Add("Status", "Pending");
            htAddPendingStaffDetails.Add("CreationDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            htAddPendingStaffDetails.Add("ExecutionDate", "1900-01-01");
            htAddPendingStaffDetails.Add("CmdParmStr", CmdParmStr);

            DeviceDAL objDeviceDAL = new DeviceDAL();
            objDeviceDAL.AddDeviceCommand(htAddPendingStaffDetails);
        }

        /// <summary>
        /// Expects lines of the form id, tab, name, tab, card. Each non-blank line becomes either a
        /// database row or a USER record in a batch file, depending on
        /// IsUsePushDataCollectorService.
        /// </summary>
        private void AddStaffBioData(int BiometricId, string deviceKey, StringBuilder objStringBuilder)
        {
            StringBuilder sbUsersinfo = new StringBuilder();

            // AppendLine ends each line with the platform newline, so the text is split on \n and
            // any leftover \r is stripped below. The empty piece after the last newline is skipped
            // by the blank check.
            String[] sUserInfo = objStringBuilder.ToString().Split('\n');
            foreach (string temp1 in sUserInfo)
            {
                if (!string.IsNullOrWhiteSpace(temp1))
                {
                    // Lines with fewer than three tab-separated fields make the temp[2] index
                    // throw into Post's outer catch.
                    string[] temp = temp1.Replace("\r", "").Split('\t');

                    if (!IsUsePushDataCollectorService)
                    {
                        DeviceDAL objDeviceDAL = new DeviceDAL();

                        Hashtable htAddStaffDetails = new Hashtable();
                        htAddStaffDetails.Add("EmployeeCodeInDevice", temp[0]);
                        htAddStaffDetails.Add("EmployeeName", temp[1]);
                        htAddStaffDetails.Add("Privilege", "0");
                        htAddStaffDetails.Add("BioVersion", "9");
                        htAddStaffDetails.Add("BioId", "0");
                        htAddStaffDetails.Add("Bio", "");
                        htAddStaffDetails.Add("BioPassword", "");
                        htAddStaffDetails.Add("CardNumber", temp[2]);
                        htAddStaffDetails.Add("DeviceId", BiometricId);
                        htAddStaffDetails.Add("ValidFromDate", "1900-01-01");
                        htAddStaffDetails.Add("ValidToDate", "1900-01-01");

                        objDeviceDAL.AddPushEmployeeBioBasicInformation(htAddStaffDetails);
                    }
                    else
                    {
                        String tempRecord = "USER PIN=$$UserPin$$\tName=$$UserName$$\tPasswd=$$Passwd$$\tCard=$$Card$$\tGrp=$$Grp$$\tTZ=$$TZ$$\tPri=$$Pri$$\tValidFromDate=$$ValidFromDate$$\tValidToDate=$$ValidToDate$$";
                        // Fills the fixed USER template. Only the pin and name come from the
                        // device data, and all other fields get constant values.
                        tempRecord = tempRecord.Replace("$$UserPin$$", temp[0]).Replace("$$UserName$$", temp[1]).Replace("$$Passwd$$", "").Replace("$$Card$$", "").Replace("$$Grp$$", "1").Replace("$$TZ$$", "0001000100000000").Replace("$$Pri$$", "0").Replace("$$ValidFromDate$$", "1900-01-01").Replace("$$ValidToDate$$", "1900-01-01");
                        sbUsersinfo.AppendLine(tempRecord);
                    }
                }
            }

            // In file mode, all USER records of one call go into a single file written after the
            // loop.
            if (IsUsePushDataCollectorService)
            {
                string tempDevicekey = "9999";
                // The name is 9999, the device id and the current time to seven fractional-second
                // digits, for example 9999_12_ followed by the timestamp and .txt. The fine
                // timestamp keeps successive batches from sharing a name.
                string tempSerialNumber = tempDevicekey + "_" + BiometricId.ToString() + "_" + DateTime.Now.ToString("yyyyMMddHHmmssfffffff") + ".txt";

                // The EmployeeBio folder is not created here, so writing needs it to already exist
                // under MainApplicationPath.
                File.WriteAllText(MainApplicationPath + "\\EmployeeBio\\" + tempSerialNumber, sbUsersinfo.ToString());
            }
        }

        /// <summary>
        /// Stores one face either as a database photo record with FID 12, or as a single FACE
        /// record in its own EmployeeBio file. The Base64 image is put into the FingerPrint or TMP
        /// field.
        /// </summary>
        private void AddStaffFPUsersData(int BiometricId, string deviceKey, string sUserId, string faceId, string base64Image)
        {
            DeviceDAL objDeviceDAL = new DeviceDAL();

            if (!IsUsePushDataCollectorService)
            {
                Hashtable htTemp1 = new Hashtable();
                htTemp1.Add("EmployeeCodeInDevice", sUserId);
                htTemp1.Add("BioVersion", "9");
                htTemp1.Add("FID", 12);
                htTemp1.Add("FingerPrint", base64Image);
                htTemp1.Add("DeviceId", BiometricId);
                htTemp1.Add("FaceId", faceId);
                objDeviceDAL.AddPushEmployeeBioPhotoInformation(htTemp1);
            }
            else
            {
                StringBuilder sbUsersinfo = new StringBuilder();

                String tempRecord = "FACE PIN=$$FPPIN$$\tFID=$$FID$$\tSize=1280\tValid=1\tTMP=$$TMP$$\tFACE ID=$$FACEID$$";
                // Only the pin, FID, template data and face id vary. Size and Valid are fixed in
                // the template text.
                tempRecord = tempRecord.Replace("$$FPPIN$$", sUserId).Replace("$$FID$$", "12").Replace("$$TMP$$", base64Image).Replace("$$FACEID$$", faceId);
                sbUsersinfo.AppendLine(tempRecord);

                string tempDevicekey = "9999";
                string tempSerialNumber = tempDevicekey + "_" + BiometricId.ToString() + "_" + DateTime.Now.ToString("yyyyMMddHHmmssfffffff") + ".txt";

                File.WriteAllText(MainApplicationPath + "\\EmployeeBio\\" + tempSerialNumber, sbUsersinfo.ToString());
            }
        }

        /// <summary>
        /// Converts device swipe records into comma-separated log lines for one device. It then
        /// stores them through AddPushDeviceLogs or writes them as one file under DeviceLogs.
        /// </summary>
        private void AddSwipeLogData(Biometric objBiometric, string deviceKey, string data)
        {
            StringBuilder sbSwipeLogData = new StringBuilder();
            DeviceDAL objDeviceDAL = new DeviceDAL();

            SettingsDAL objSettingsDAL = new SettingsDAL();
            // Fetched once per call and passed to every per-record parallel insert in database
            // mode.
            ParallelDatabaseExport objParallelDatabaseExport = objSettingsDAL.GetParallelDatabaseExportDetails();

            JArray recArray = JArray.Parse(data);

            // Holds the time of the last record processed. It is used after the loop for the DAL
            // call and the file name.
            string sLogTime = "";
            foreach (JObject item in recArray.Children())
            {
                JObject jobj = JObject.Parse(Convert.ToString(item));
                string sUserCode = jobj["personId"].ToString();
                string time = jobj["time"].ToString();
                string passTimeType = jobj["passTimeType"].ToString();
                string recModeType = jobj["recModeType"].ToString();
                string temperature = "0", temperatureState = "0";
                try
                {
                    // Temperature fields are optional: when either is missing, the exception is
                    // swallowed and the defaults of 0 remain.
                    temperature = jobj["temperature"].ToString();
                    temperatureState = jobj["temperatureState"].ToString();
                }
                catch { }

                System.DateTime dtDateTime = new DateTime(1970, 1, 1, 0, 0, 0, 0);
                // time is milliseconds since the Unix epoch. ToLocalTime treats this
                // unspecified-kind value as UTC, so 1000 becomes one second past the epoch shifted
                // to the server's time zone.
                dtDateTime = dtDateTime.AddMilliseconds(Convert.ToDouble(time));
                dtDateTime = dtDateTime.ToLocalTime();
                sLogTime = dtDateTime.ToString("yyyy-MM-dd HH:mm:ss");
                
                string verifiedMode = "in";
                string job = "";
                string workType = "";
                string sWorkcode = "2";

                // Records are kept only for a positive device id and a non-blank person id that is
                // not STRANGERBABY or NOMASK. All other records are dropped from both the log text
                // and the parallel insert.
                if (objBiometric.BiometricId > 0 && !string.IsNullOrWhiteSpace(sUserCode) && !sUserCode.Equals("STRANGERBABY") && !sUserCode.Equals("NOMASK"))
                {
                    // Columns: device id, processing time, person id, swipe time, then fixed
                    // values for mode, job, work type, work code and flags, and finally
                    // temperature and its state.
                    sbSwipeLogData.AppendLine(objBiometric.BiometricId.ToString() + "," + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "," + sUserCode + "," + sLogTime + "," + verifiedMode + "," + job + "," + workType + ",0," + sWorkcode + ",0,0,1," + temperature + "," + temperatureState);

                    // In database mode each kept record is also sent to the parallel database as
                    // it is read. The batch insert follows after the loop.
                    if (!IsUsePushDataCollectorService) { objDeviceDAL.InsertParallelDatabaseLogs(objBiometric, objParallelDatabaseExport, sUserCode, sLogTime, verifiedMode, "", ""); }
                }
            }

            if (!IsUsePushDataCollectorService)
            {
                try
                {
                    // Failures of the batch insert are logged and not rethrown, so Post still
                    // reports success.
                    objDeviceDAL.AddPushDeviceLogs(sbSwipeLogData, sLogTime, objBiometric.BiometricId.ToString(), "0");
                }
                catch (Exception ex)
                {
                    WriteLogFile(ex.Message, deviceKey);
                }
            }
            else
            {
                // The file name combines the device id, the last record's time with dashes instead
                // of colons, and a fine-grained current timestamp that keeps names distinct.
                string strSerialNumber = objBiometric.BiometricId.ToString() + "_9999_" + Convert.ToDateTime(sLogTime).ToString("yyyy-MM-dd HH-mm-ss") + "_" + DateTime.Now.ToString("yyyyMMddHHmmssfffffff");

                // DeviceLogs is created on demand, unlike the EmployeeBio and DeviceEnrollphoto
                // folders used elsewhere.
                if (!System.IO.Directory.Exists(MainApplicationPath + "\\DeviceLogs"))
                {
                    System.IO.Directory.CreateDirectory(MainApplicationPath + "\\DeviceLogs");
                }
            
                System.IO.File.WriteAllText(MainApplicationPath + "\\DeviceLogs\\" + strSerialNumber, sbSwipeLogData.ToString());
            }
        }

        /// <summary>
        /// Handles a person list only when the stored alternative command name is
        /// ViewUsersInDevice. It returns true after a bulk insert into LiveUsersInDevice, otherwise
        /// false so Post falls back to its normal person handling.
        /// </summary>
        bool InsertLiveUsersInfo(Biometric objBiometric, string responsedata, string BiometricCommandId)
        {
            DeviceDAL objDeviceDAL = new DeviceDAL();

            string strDeviceCommand = objDeviceDAL.GetHysoonDeviceCommandByDeviceCommandId(BiometricCommandId);

            if (strDeviceCommand.Equals("ViewUsersInDevice"))
            {
                WriteLogFile("{" + DateTime.Now.ToString() + "}InsertLiveUsersInfo Begin executing AddUsersInfo serial Number" + objBiometric.BiometricSerialNumber, objBiometric.BiometricSerialNumber);
                string strFingerSign = string.Empty;

                string strCardID = string.Empty;
                string strUserName = string.Empty;
                string strUserPass = string.Empty;
                string strDeptID = string.Empty;
                string strGroupId = string.Empty;

                // This initial value is replaced with USER for every row before it is added.
                string strAdmin = "64";
                string strDeviceUserID = string.Empty;
                string strIsFace = "No";

                DataTable tbl = new DataTable();
                tbl.Columns.Add("idd", typeof(string));
                tbl.Columns.Add("name", typeof(string));
                tbl.Columns.Add("passd", typeof(string));
                tbl.Columns.Add("deptid", typeof(string));
                tbl.Columns.Add("group_id", typeof(string));
                tbl.Columns.Add("cardid", typeof(string));
                tbl.Columns.Add("is_admin", typeof(string));
                tbl.Columns.Add("fingersign", typeof(string));
                tbl.Columns.Add("IsFace", typeof(string));
                tbl.Columns.Add("DeviceId", typeof(int));
                tbl.Columns.Add("SerialNumber", typeof(string));

                // Maps each DataTable column to the destination column of the same name for the
                // bulk insert.
                Hashtable htColumnsNeed = new Hashtable();
                htColumnsNeed.Add("idd", "idd");
                htColumnsNeed.Add("name", "name");
                htColumnsNeed.Add("passd", "passd");
                htColumnsNeed.Add("deptid", "deptid");
                htColumnsNeed.Add("group_id", "group_id");
                htColumnsNeed.Add("cardid", "cardid");
                htColumnsNeed.Add("is_admin", "is_admin");
                htColumnsNeed.Add("fingersign", "fingersign");
                htColumnsNeed.Add("IsFace", "IsFace");
                htColumnsNeed.Add("DeviceId", "DeviceId");
                htColumnsNeed.Add("SerialNumber", "SerialNumber");

                // responsedata is parsed as a JSON array of person objects with id, name and
                // idcardNum. Password, department, group and finger fields are left empty and
                // IsFace is No for every row.
                var recArray = JArray.Parse(responsedata);
                foreach (JObject item in recArray.Children<JObject>())
                {
                    strDeviceUserID = item["id"].ToString();
                    strUserName = item["name"].ToString();
                    strCardID = item["idcardNum"].ToString();

                    strAdmin = "USER";

                    tbl.Rows.Add(strDeviceUserID, strUserName, strUserPass, strDeptID, strGroupId, strCardID, strAdmin, strFingerSign, strIsFace, objBiometric.BiometricId, objBiometric.BiometricSerialNumber);
                }

                // One bulk insert for the whole list, scoped to this device id.
                objDeviceDAL.AddLiveDeviceUsersBulkInsert(tbl, "LiveUsersInDevice", htColumnsNeed, objBiometric.BiometricId.ToString());

                tbl.Dispose();
                return true;
            }
            return false;
        }
    }
}
