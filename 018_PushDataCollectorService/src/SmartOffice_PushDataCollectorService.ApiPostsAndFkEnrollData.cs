/*
 * Sends stored attendance punches to configured HTTP endpoints, sends mobile push notifications
 * for punches, loads the parallel-database export settings, prunes old text logs, and builds or
 * reads the length-prefixed byte buffers used with enrollment data. SendFailedPostedDataAPI and
 * PostDataToGreytHR both work over the current month's DeviceLogs_ table and use IsSuccessAPI as a
 * per-row send flag: null is first turned into 0, rows at 0 are the ones sent, and the outcome is
 * written back. If the column is missing, an error naming it makes the handler add the column, so
 * a later call can proceed. UpdateAPIData applies the same send-and-record step to one punch in a
 * caller-named table. SQL is built by string concatenation: EscapeSqlText doubles quotes in text
 * values and SqlNumericOrNull lets through only text that parses as a long. The buffer helpers
 * share one layout, a 4-byte length followed by that many bytes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Net.NetworkInformation;
using System.Net.Security;
using System.Net.Sockets;
using System.Net.WebSockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.ServiceProcess;
using System.Text;
using System.Timers;
using System.Web;
using eTimeMate_Library.ClassObj;
using log4net;
using log4net.Config;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using MySql.Data;
using MySql.Data.MySqlClient;
using RestSharp;
using Org.BouncyCastle.Crypto.Engines;
using System.Security.Policy;
using System.Web.Services.Description;
using System.Runtime.Remoting.Messaging;

namespace PushDataCollectorService
{
    public partial class SmartOffice_PushDataCollectorService : ServiceBase
    {
        #region SendFailedPostAPIData



        /// <summary>
        /// Resends every row of the current month's log table whose IsSuccessAPI is 0, one HTTP
        /// call per row. It fills placeholders in APIURL and BodyText from the row, calls the
        /// endpoint, and then stores 1 or 0 with the response or error text. A failed row stays at
        /// 0, so each later call tries it again. Exceptions outside the per-row HTTP call end the
        /// whole run.
        /// </summary>
        public void SendFailedPostedDataAPI(String APIURL,String MethodType,String BodyText, String SuccessResponseCode,String APIAuthorizationHeaderName,String APIAuthorizationHeaderKey)
        {          
            
            DataTable dt = new DataTable();
            // The month has no leading zero, so month 3 gives "DeviceLogs_3_" followed by the
            // four-digit year. Rows from earlier months are never looked at here.
            string fullTableName = "DeviceLogs_" + DateTime.Now.ToString("M_yyyy");            
            try
            {
                string strSQL = "";               
                // New rows arrive with a null flag, and the select below matches only 0. This step
                // pulls them into the set to send. If the column does not exist, this statement
                // fails, and the catch at the end adds the column.
                strSQL = "Update " + fullTableName + " set IsSuccessAPI=0 where IsSuccessAPI is null";
                eTimeMate_ExecuteNonQuery(strSQL);
                strSQL = "Select * from   " + fullTableName + " where IsSuccessAPI=0";
                dt = eTimeMate_FillDataTable(strSQL);
                foreach (DataRow row in dt.Rows)
                {                    
                    string IndiAPIURL = APIURL;
                    string IndiBodyText = BodyText;
                    // When APIURL is blank, no row is sent or updated, so every row keeps flag 0.
                    if (!String.IsNullOrWhiteSpace(IndiAPIURL))
                    {
                        string DeviceId = row["DeviceId"].ToString();
                        string AttDirection = row["AttDirection"].ToString();

                        // The template placeholders are filled from the row. For a LogDate whose
                        // time is 14:05:09, $$AttendanceTime$$ becomes "14:05:09",
                        // $$AttendanceDate$$ becomes the date as "yyyy-MM-dd", and $$LogDate$$
                        // becomes both joined by a space. A null LogDate makes Convert.ToDateTime
                        // throw, which ends the loop in the outer catch and leaves the remaining
                        // rows unsent.
                        IndiAPIURL = APIURL.Replace("$$EmployeeCode$$", row["UserId"].ToString()).Replace("$$LogDate$$", Convert.ToDateTime(row["LogDate"]).ToString("yyyy-MM-dd HH:mm:ss"))
                        .Replace("$$AttendanceDate$$", Convert.ToDateTime(row["LogDate"]).ToString("yyyy-MM-dd"))                                 
                        .Replace("$$AttendanceTime$$", Convert.ToDateTime(row["LogDate"]).ToString("HH:mm:ss"))
                        .Replace("$$DeviceId$$", DeviceId).Replace("$$AttDirection$$", AttDirection)
                        .Replace("$$EmployeeCode$$", row["UserId"].ToString()).Replace("$$DeviceId$$", DeviceId);

                        IndiBodyText = IndiBodyText.Replace("$$EmployeeCode$$", row["UserId"].ToString()).Replace("$$LogDate$$", Convert.ToDateTime(row["LogDate"]).ToString("yyyy-MM-dd HH:mm:ss"))
                        .Replace("$$AttendanceDate$$", Convert.ToDateTime(row["LogDate"]).ToString("yyyy-MM-dd"))
                        .Replace("$$DeviceId$$", DeviceId).Replace("$$AttDirection$$", AttDirection)
                        .Replace("$$EmployeeCode$$", row["UserId"].ToString()).Replace("$$DeviceId$$", DeviceId);

                        // The device IP is looked up only when the body asks for it. A non-numeric
                        // DeviceId turns the filter into "DeviceId=NULL", which matches no row in
                        // SQL.
                        if (IndiBodyText.Contains("$$DeviceIP$$"))
                        {
                            strSQL = "select IPAddress from Devices where DeviceId=" + SqlNumericOrNull(DeviceId);
                            var IPAddress=eTimeMate_ExecuteScalerServiceStr(strSQL);
                            IndiBodyText = IndiBodyText.Replace("$$DeviceIP$$", IPAddress);                           
                        }

                        log.Info("IndiAPIURL-" + IndiAPIURL);
                        log.Info("IndiBodyText-" + IndiBodyText);

                        if (IndiAPIURL.Contains("https"))
                        {
                            // ServicePointManager is process-wide, so this callback applies to
                            // every later HTTPS request in the service, not only this one. It
                            // accepts a certificate only when there are no policy errors.
                            ServicePointManager.ServerCertificateValidationCallback = delegate (object sender,X509Certificate certificate,X509Chain chain, SslPolicyErrors sslPolicyErrors) { return sslPolicyErrors == SslPolicyErrors.None; };
                        }
                        using (var client = new WebClient())
                        {
                            // MethodType is sent as the Content-type header value, for example
                            // "application/json".
                            client.Headers["Content-type"] = MethodType;

                            // The custom header is added only when both its name and its value are
                            // non-blank.
                            if(!String.IsNullOrWhiteSpace(APIAuthorizationHeaderName) && !String.IsNullOrWhiteSpace(APIAuthorizationHeaderKey))
                            {
                                client.Headers[APIAuthorizationHeaderName] = APIAuthorizationHeaderKey;

                            }


                            int IsSuccessAPI = 1;
                            string jsonResponse = "";
                            try
                            {
                                // A non-blank body is sent with UploadString, which posts by
                                // default. A blank body makes the call a plain GET of the URL.
                                if (!String.IsNullOrWhiteSpace(IndiBodyText))
                                {
                                    jsonResponse = client.UploadString(IndiAPIURL, IndiBodyText);
                                }
                                else
                                {
                                    jsonResponse = client.DownloadString(IndiAPIURL);
                                }
                                log.Info("jsonResponse-" + jsonResponse);
                            }
                            catch (Exception ex1)
                            {
                                // WebClient throws on a non-success HTTP status as well as on
                                // network errors. The exception message then takes the place of
                                // the response text, so the failure reason is stored with the row.
                                IsSuccessAPI = 0;
                                jsonResponse = ex1.Message;
                                log.Info("Error jsonResponse-" + ex1.Message);

                            }
                            // The row is matched by UserId plus LogDate to the second. Any other
                            // rows sharing both values get the same flag and response text.
                            strSQL = "Update " + fullTableName + " set IsSuccessAPI=" + IsSuccessAPI + ",APIResponseText='"+EscapeSqlText(jsonResponse)+"' where UserId='" + EscapeSqlText(row["UserId"].ToString()) + "' and LogDate='" + Convert.ToDateTime(row["LogDate"]).ToString("yyyy-MM-dd HH:mm:ss") + "'";
                            log.Info("strSQL API-" + strSQL);
                            eTimeMate_ExecuteNonQuery(strSQL);

                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Only an error whose message names IsSuccessAPI is treated as a missing column,
                // and both tracking columns are then added. Other errors are swallowed, and the
                // rows wait for the next call.
                if (ex.Message.ToUpper().Contains("ISSUCCESSAPI"))
                {
                    string strSQL = "Alter TABLE " + fullTableName + " Add IsSuccessAPI int NULL,APIResponseText varchar(2000)";
                    eTimeMate_ExecuteNonQuery(strSQL);
                }
            }
        }

        /// <summary>
        /// Sends one punch to the endpoint and records the outcome on the matching row of
        /// TableName. It uses the same steps as the per-row loop above, plus extra lookups for
        /// $$SerialNumber$$ and $$CategorySName$$. LogDate arrives as text; it must parse with
        /// Convert.ToDateTime, and there is no catch here, so a parse error reaches the caller.
        /// </summary>
        private void UpdateAPIData(String APIURL, String BodyText, String APIAuthorizationHeaderName, String APIAuthorizationHeaderKey
            ,String EmployeeCodeInDevice, String LogDate,String DeviceId, String AttDirection,string MethodType,String SuccessResponseCode,string TableName)
        {
            string IndiAPIURL = APIURL;
            string IndiBodyText = BodyText;
            if (!String.IsNullOrWhiteSpace(IndiAPIURL))
            {
                // $$LogDate$$ is inserted exactly as passed. Only the date and time placeholders
                // are reformatted, as "yyyy-MM-dd" and "HH:mm:ss".
                IndiAPIURL = APIURL.Replace("$$EmployeeCodeInDevice$$", EmployeeCodeInDevice)
                    .Replace("$$EmployeeCode$$", EmployeeCodeInDevice)                   
                    .Replace("$$LogDate$$", LogDate)
                    .Replace("$$AttendanceDate$$", Convert.ToDateTime(LogDate).ToString("yyyy-MM-dd"))
                    .Replace("$$AttendanceTime$$", Convert.ToDateTime(LogDate).ToString("HH:mm:ss"))
                    .Replace("$$DeviceId$$", DeviceId);

                IndiBodyText = IndiBodyText.Replace("$$EmployeeCodeInDevice$$", EmployeeCodeInDevice)
                    .Replace("$$EmployeeCode$$", EmployeeCodeInDevice)                   
                    .Replace("$$AttendanceDate$$", Convert.ToDateTime(LogDate).ToString("yyyy-MM-dd"))
                    .Replace("$$AttendanceTime$$", Convert.ToDateTime(LogDate).ToString("HH:mm:ss"))
                    .Replace("$$LogDate$$", LogDate).Replace("$$DeviceId$$", DeviceId)
                    .Replace("$$AttDirection$$", AttDirection);

                if (IndiBodyText.Contains("$$DeviceIP$$"))
                {
                    var strSQL = "select IPAddress from Devices where DeviceId=" + SqlNumericOrNull(DeviceId);
                    var IPAddress = eTimeMate_ExecuteScalerServiceStr(strSQL);
                    IndiBodyText = IndiBodyText.Replace("$$DeviceIP$$", IPAddress);
                }
                if (IndiBodyText.Contains("$$EmployeeCode$$"))
                {                   
                    // The lookup only considers employees with RecordStatus=1.
                    var strSQL = "select EmployeeCode from Employees where EmployeeCodeInDevice='" + EscapeSqlText(EmployeeCodeInDevice) +"' and RecordStatus=1";
                    var EmployeeCode = eTimeMate_ExecuteScalerServiceStr(strSQL);
                    IndiBodyText = IndiBodyText.Replace("$$EmployeeCode$$", EmployeeCode);
                }
                if (IndiBodyText.Contains("$$SerialNumber$$"))
                {
                    var strSQL = "select SerialNumber from Devices where DeviceId=" + SqlNumericOrNull(DeviceId);
                    var SerialNumber = eTimeMate_ExecuteScalerServiceStr(strSQL);
                    IndiBodyText = IndiBodyText.Replace("$$SerialNumber$$", SerialNumber);
                }

                if (IndiBodyText.Contains("$$CategorySName$$"))
                {
                    // This takes two queries: first the employee's CategoryId, then that
                    // category's CategorySName.
                    var strSQL = "select CategoryId from Employees where EmployeeCodeInDevice='" + EscapeSqlText(EmployeeCodeInDevice) + "' and RecordStatus=1";
                    var CategoryId = eTimeMate_ExecuteScalerServiceint(strSQL);
                    strSQL = "select CategorySName from Categories where CategoryId=" + CategoryId;
                    var CategorySName = eTimeMate_ExecuteScalerServiceStr(strSQL);
                    IndiBodyText = IndiBodyText.Replace("$$CategorySName$$", CategorySName);
                }

                log.Info("IndiAPIURL-" + IndiAPIURL);
                log.Info("IndiBodyText-" + IndiBodyText);

                if (IndiAPIURL.Contains("https"))
                {
                    ServicePointManager.ServerCertificateValidationCallback = delegate (object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors) { return sslPolicyErrors == SslPolicyErrors.None; };
                }
                using (var client = new WebClient())
                {
                    // With no MethodType given, the request is labelled as JSON.
                    if (String.IsNullOrWhiteSpace(MethodType)){
                        MethodType= "application/json";
                    }
                    client.Headers["Content-type"] = MethodType;
                    if (!String.IsNullOrWhiteSpace(APIAuthorizationHeaderName) && !String.IsNullOrWhiteSpace(APIAuthorizationHeaderKey))
                    {
                        client.Headers[APIAuthorizationHeaderName] = APIAuthorizationHeaderKey;
                    }

                    int IsSuccessAPI = 1;
                    string jsonResponse = "";
                    try
                    {
                        if (!String.IsNullOrWhiteSpace(IndiBodyText))
                        {
                            jsonResponse = client.UploadString(IndiAPIURL, IndiBodyText);
                        }
                        else
                        {
                            jsonResponse = client.DownloadString(IndiAPIURL);
                        }
                        log.Info("jsonResponse-" + jsonResponse);
                    }
                    catch (Exception ex1)
                    {
                        IsSuccessAPI = 0;
                        jsonResponse = ex1.Message;
                        log.Info("Error jsonResponse-" + ex1.Message);
                    }
                    // The LogDate text is matched exactly as passed, so it must be in the same
                    // form as the stored value for the update to find the row.
                    string strSQL = "Update " + TableName + " set IsSuccessAPI=" + IsSuccessAPI + ",APIResponseText='" + EscapeSqlText(jsonResponse) 
                        + "' where UserId='" + EscapeSqlText(EmployeeCodeInDevice) + "' and LogDate='" + EscapeSqlText(LogDate) + "'";
                    log.Info("strSQL API-" + strSQL);
                    eTimeMate_ExecuteNonQuery(strSQL);
                }
            }
        }
        /// <summary>
        /// Sends a notification for a punch to the employee's stored device token, then records the
        /// attempt. It does nothing unless IsSendPushNotificatoToManager is true. The message text
        /// comes from PushNotification1 or PushNotification2, depending on the punch time, or from
        /// a fixed default.
        /// </summary>
        private void SendPushNotification(bool IsSendPushNotificatoToManager, String EmployeeId, String APIURL, string BodyText,string DownloadDate,String LogDate, String DeviceId, String AttDirection, string MethodType
            , String SuccessResponseCode, string TableName,string Lattitude,string Longitude)
        {
            if (IsSendPushNotificatoToManager)
            {
                var logdt = Convert.ToDateTime(LogDate);
                // If several rows come back, the last one's values are used. With no row, the
                // token stays blank and nothing is sent.
                var strSQL = "select EmployeeDeviceToken,EmployeeCode,EmployeeName from Employees where EmployeeId=" + SqlNumericOrNull(EmployeeId);

                DataTable dt = eTimeMate_FillDataTable(strSQL);

                string DeviceToken = ""; string EmployeeCode = ""; string EmployeeName = "";
                string Result = ""; string strBody = "";
                foreach (DataRow row in dt.Rows)
                {
                    DeviceToken = row["EmployeeDeviceToken"].ToString();
                    EmployeeName = row["EmployeeName"].ToString();
                    EmployeeCode = row["EmployeeCode"].ToString();

                }
               
                WriteLogFile("PushNotification1-->" + PushNotification1);
                WriteLogFile("PushNotification1Time-->" + PushNotification1Time.ToString());
                WriteLogFile("PushNotification1Time TimeOfDay-->" + PushNotification1Time.TimeOfDay.ToString());
                WriteLogFile("PushNotification2-->" + PushNotification2);
                WriteLogFile("PushNotification2Time-->" + PushNotification2Time.ToString());
                WriteLogFile("PushNotification2Time TimeOfDay-->" + PushNotification2Time.TimeOfDay.ToString());
                // A notification is sent only when the token is non-blank and its length does not
                // exceed FACEDATAVER_100.
                if (!String.IsNullOrWhiteSpace(DeviceToken) && DeviceToken.Length <= FACEDATAVER_100)
                {
                    // Only the time of day is compared. With PushNotification1Time at 10:00, a
                    // 09:30 punch uses template 1. A 10:30 punch uses template 2 if it is
                    // non-blank, or otherwise the default text. A blank template 1 also falls
                    // through to template 2.
                    if (!String.IsNullOrWhiteSpace(PushNotification1) && logdt.TimeOfDay <= PushNotification1Time.TimeOfDay)
                    {
                        // The templates show times in 12-hour form with AM/PM, for example
                        // "02:05:09 PM".
                        strBody = PushNotification1.Replace("$$EmployeeCode$$", EmployeeCode).Replace("$$EmployeeName$$", EmployeeName)
                            .Replace("$$LogDate$$", logdt.ToString("dd-MMM-yyyy")).Replace("$$LogTime$$", logdt.ToString("hh:mm:ss tt"))
                            .Replace("$$LogDateTime$$", logdt.ToString("dd-MMM-yyyy hh:mm:ss tt"));
                        Result = SendNotify_OneSignal(DeviceToken, strBody, Lattitude, Longitude);
                    }
                    else if (!String.IsNullOrWhiteSpace(PushNotification2))
                    {
                        strBody = PushNotification2.Replace("$$EmployeeCode$$", EmployeeCode).Replace("$$EmployeeName$$", EmployeeName)
                            .Replace("$$LogDate$$", logdt.ToString("dd-MMM-yyyy")).Replace("$$LogTime$$", logdt.ToString("hh:mm:ss tt"))
                            .Replace("$$LogDateTime$$", logdt.ToString("dd-MMM-yyyy hh:mm:ss tt"));
                        Result = SendNotify_OneSignal(DeviceToken, strBody,Lattitude,Longitude);
                    }
                    else
                    {
                        // The default message uses 24-hour time, unlike the templates.
                        strBody = EmployeeName + " has marked the attendance on " + Convert.ToDateTime(LogDate).ToString("dd-MMM-yyyy HH:mm:ss");
                        Result = SendNotify_OneSignal(DeviceToken, strBody,Lattitude,Longitude);
                    }
                    // The attempt is recorded whatever SendNotify_OneSignal returned, with its
                    // result text stored next to the body that was sent.
                    InsertPushNotificationDetails(EmployeeCode, EmployeeName, DeviceToken, Result, strBody);
                }
               
            }

        }
        public void InsertPushNotificationDetails(string EmployeeCode, string EmployeeName, string DeviceToken, string result,string body)
        { 
            // UpdatedOn is the service's local time, written as "yyyy-MM-dd HH:mm:ss".
            string strSQL = "Insert into PushNotificationDetails(EmployeeCode,EmployeeName,DeviceToken,result,UpdatedOn,body) values('" + EscapeSqlText(EmployeeCode) + "','" + EscapeSqlText(EmployeeName) + "','" + EscapeSqlText(DeviceToken) +
                "','" + EscapeSqlText(result) + "','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','"+EscapeSqlText(body)+"')";
            eTimeMate_ExecuteNonQuery(strSQL);
        }
       
        public void UpdateAttendanceEntryByDate(String EmployeeId, string FromDate)
        {      
               
        }       

        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted SQL literal: "it's" becomes
        /// "it''s". Null becomes the empty string.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns the input text itself when it parses as a long, and otherwise the literal NULL.
        /// "12" stays "12". Values like "abc", blank, or 20 digits become "NULL", so an equality
        /// filter built with it matches nothing.
        /// </summary>
        private static string SqlNumericOrNull(string value)
        {
            long number;
            return long.TryParse(value, out number) ? value : "NULL";
        }
        #endregion
        #region Delete Old Error Text
        /// <summary>
        /// Deletes .txt files in DirPath whose creation time is at least four whole days ago. Any
        /// exception is logged and ends the pass, so files after the failing one are left for the
        /// next call.
        /// </summary>
        public void DeleteOldErrorText(string DirPath)
        {
            try
            {
                DirectoryInfo di = new DirectoryInfo(DirPath);
                foreach (FileInfo file in di.GetFiles())
                {
                    // The extension comparison is case-sensitive, so a ".TXT" file is kept.
                    if (file.Extension.Equals(".txt"))
                    {
                        TimeSpan t = DateTime.Now - file.CreationTime;
                        // TimeSpan.Days counts whole days only: a file 4 days 1 hour old is
                        // deleted, and one 3 days 23 hours old is kept.
                        if (t.Days >= 4)
                        {
                            file.Delete();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.Info("Error-" + DateTime.Now.ToString() + "-DeleteOldErrorText--->" + ex.Message);
            }
        }
        #endregion

        #region Parallel Database Details
        /// <summary>
        /// Replaces objParallelDatabaseExport with a new object and fills it from the first row of
        /// ParallelDatabaseExportDetails. Any further rows are ignored.
        /// </summary>
        public void GetParallelDatabaseDetails()
        {
            objParallelDatabaseExport = new ParallelDatabaseExport();
            string strSQL = "select * from ParallelDatabaseExportDetails";
            DataTable dt = eTimeMate_FillDataTable(strSQL);
            // With no row, the object keeps the defaults of a freshly constructed
            // ParallelDatabaseExport.
            if (dt.Rows.Count > 0)
            {
                objParallelDatabaseExport.IsParallelDatabaseExport = Convert.ToInt16(dt.Rows[0]["IsParallelDatabaseExport"]);
                objParallelDatabaseExport.DatabaseType = dt.Rows[0]["DatabaseType"].ToString();
                objParallelDatabaseExport.Authentication = dt.Rows[0]["Authentication"].ToString();
                objParallelDatabaseExport.DatabaseServer = dt.Rows[0]["DatabaseServer"].ToString();
                objParallelDatabaseExport.DatabaseName = dt.Rows[0]["DatabaseName"].ToString();
                objParallelDatabaseExport.UserName = dt.Rows[0]["UserName"].ToString();
                objParallelDatabaseExport.DatabasePassword = dt.Rows[0]["DatabasePassword"].ToString();
                objParallelDatabaseExport.ServiceName = dt.Rows[0]["ServiceName"].ToString();
                objParallelDatabaseExport.PortNumber = dt.Rows[0]["PortNumber"].ToString();
                objParallelDatabaseExport.FilePath = dt.Rows[0]["FilePath"].ToString();
                objParallelDatabaseExport.TableNameMappedField = dt.Rows[0]["TableNameMappedField"].ToString();
                objParallelDatabaseExport.EmployeeCodeMappedField = dt.Rows[0]["EmployeeCodeMappedField"].ToString();
                objParallelDatabaseExport.EmployeeCodeLength = dt.Rows[0]["EmployeeCodeLength"].ToString();
                // Fields read with ToString get "" from a database null. Flag fields like this one
                // fall back to 0, but Convert.ToInt16 on a null column without such a check
                // throws, and the exception reaches the caller.
                objParallelDatabaseExport.IsEmployeeCodePrefix = dt.Rows[0]["IsEmployeeCodePrefix"] == DBNull.Value ? 0 : Convert.ToInt16(dt.Rows[0]["IsEmployeeCodePrefix"]);
                objParallelDatabaseExport.EmployeeCodePrefixText = dt.Rows[0]["EmployeeCodePrefixText"].ToString();
                objParallelDatabaseExport.LogDateMappedField = dt.Rows[0]["LogDateMappedField"].ToString();
                objParallelDatabaseExport.LogDateFormat = dt.Rows[0]["LogDateFormat"].ToString();
                objParallelDatabaseExport.PunchDirectionMappedField = dt.Rows[0]["PunchDirectionMappedField"].ToString();
                objParallelDatabaseExport.PunchDirectionInName = dt.Rows[0]["PunchDirectionInName"].ToString();
                objParallelDatabaseExport.PunchDirectionOutName = dt.Rows[0]["PunchDirectionOutName"].ToString();
                objParallelDatabaseExport.WorkCodeMappedField = dt.Rows[0]["WorkCodeMappedField"].ToString();
                objParallelDatabaseExport.DownloadDateMappedField = dt.Rows[0]["DownloadDateMappedField"].ToString();
                objParallelDatabaseExport.DownloadDateFormat = dt.Rows[0]["DownloadDateFormat"].ToString();
                objParallelDatabaseExport.ReservedField1MappedField = dt.Rows[0]["ReservedField1MappedField"].ToString();
                objParallelDatabaseExport.ReservedField1MappedFieldValue = dt.Rows[0]["ReservedField1MappedFieldValue"].ToString();
                objParallelDatabaseExport.ReservedField2MappedField = dt.Rows[0]["ReservedField2MappedField"].ToString();
                objParallelDatabaseExport.ReservedField2MappedFieldValue = dt.Rows[0]["ReservedField2MappedFieldValue"].ToString();
                objParallelDatabaseExport.ReservedField3MappedField = dt.Rows[0]["ReservedField3MappedField"].ToString();
                objParallelDatabaseExport.ReservedField3MappedFieldValue = dt.Rows[0]["ReservedField3MappedFieldValue"].ToString();
                // This value is read from the VerifyMode column, not from a column named after the
                // property.
                objParallelDatabaseExport.VerifyModeMappedField = dt.Rows[0]["VerifyMode"].ToString();
                objParallelDatabaseExport.EmployeeNameMappedField = dt.Rows[0]["EmployeeNameMappedField"].ToString();
                objParallelDatabaseExport.BranchNameMappedField = dt.Rows[0]["BranchNameMappedField"]== DBNull.Value? "": dt.Rows[0]["BranchNameMappedField"].ToString();
                objParallelDatabaseExport.LogTimeMappedField = dt.Rows[0]["LogTimeMappedField"].ToString();
                objParallelDatabaseExport.LogTimeFormat = dt.Rows[0]["LogTimeFormat"].ToString();
                objParallelDatabaseExport.RFIDMappedField = dt.Rows[0]["RFIDMappedField"].ToString();
                objParallelDatabaseExport.LogDateTimeMappedField = dt.Rows[0]["LogDateTimeMappedField"].ToString();
                objParallelDatabaseExport.LogDateTimeFormat = dt.Rows[0]["LogDateTimeFormat"].ToString();
                objParallelDatabaseExport.DeviceNameMappedField = dt.Rows[0]["DeviceNameMappedField"].ToString();
                objParallelDatabaseExport.DeviceIdMappedField = dt.Rows[0]["DeviceIdMappedField"].ToString();
                objParallelDatabaseExport.DeviceIdPrefixLength = Convert.ToInt16(dt.Rows[0]["DeviceIdPrefixLength"]);
                objParallelDatabaseExport.DeviceIdPrefixText = dt.Rows[0]["DeviceIdPrefixText"].ToString();

                objParallelDatabaseExport.EmpCodeFieldName = dt.Rows[0]["EmpCodeFieldName"].ToString();
                objParallelDatabaseExport.EmpCodePrefixLength = dt.Rows[0]["EmpCodePrefixLength"].ToString();
                objParallelDatabaseExport.IsEmpCodePrefixText = dt.Rows[0]["IsEmpCodePrefixText"] != DBNull.Value ? Convert.ToInt16(dt.Rows[0]["IsEmpCodePrefixText"]) : 0;
                objParallelDatabaseExport.EmpCodePrefixText = dt.Rows[0]["EmpCodePrefixText"].ToString();
                objParallelDatabaseExport.RFIDNoWithIssueNoMappedField = dt.Rows[0]["RFIDNoWithIssueNoMappedField"].ToString();
                objParallelDatabaseExport.RFIDIssueNoMappedField = dt.Rows[0]["RFIDIssueNoMappedField"].ToString();

                objParallelDatabaseExport.IsEmpDeviceCodeUnique = dt.Rows[0]["IsEmpDeviceCodeUnique"] != DBNull.Value ? Convert.ToInt16(dt.Rows[0]["IsEmpDeviceCodeUnique"]) : 0;
                objParallelDatabaseExport.IsEmpCodeUnique = dt.Rows[0]["IsEmpCodeUnique"] != DBNull.Value ? Convert.ToInt16(dt.Rows[0]["IsEmpCodeUnique"]) : 0;
                objParallelDatabaseExport.IsLogDateUnique = dt.Rows[0]["IsLogDateUnique"] != DBNull.Value ? Convert.ToInt16(dt.Rows[0]["IsLogDateUnique"]) : 0;
                objParallelDatabaseExport.IsLogTimeUnique = dt.Rows[0]["IsLogTimeUnique"] != DBNull.Value ? Convert.ToInt16(dt.Rows[0]["IsLogTimeUnique"]) : 0;
                objParallelDatabaseExport.IsLogDateTimeUnique = dt.Rows[0]["IsLogDateTimeUnique"] != DBNull.Value ? Convert.ToInt16(dt.Rows[0]["IsLogDateTimeUnique"]) : 0;
                objParallelDatabaseExport.IsRFIDUnique = dt.Rows[0]["IsRFIDUnique"] != DBNull.Value ? Convert.ToInt16(dt.Rows[0]["IsRFIDUnique"]) : 0;
                objParallelDatabaseExport.IsRFIDNoWithIssueNoUnique = dt.Rows[0]["IsRFIDNoWithIssueNoUnique"] != DBNull.Value ? Convert.ToInt16(dt.Rows[0]["IsRFIDNoWithIssueNoUnique"]) : 0;
                objParallelDatabaseExport.MachineId = dt.Rows[0]["MachineId"] == DBNull.Value ? "" : dt.Rows[0]["MachineId"].ToString();
                objParallelDatabaseExport.TemperatureMappedFiled = dt.Rows[0]["TemperatureMappedFiled"] == DBNull.Value ? "" : dt.Rows[0]["TemperatureMappedFiled"].ToString();
                // These four settings are read inside a try with an empty catch. If one of them
                // fails, it and the ones after it keep the values they had.
                try
                {
                    objParallelDatabaseExport.IsDeviceIdUnique = dt.Rows[0]["IsDeviceIdUnique"] != DBNull.Value ? Convert.ToInt16(dt.Rows[0]["IsDeviceIdUnique"]) : 0;
                    objParallelDatabaseExport.SerialNumber = dt.Rows[0]["SerialNumber"] == DBNull.Value ? "" : dt.Rows[0]["SerialNumber"].ToString();
                    objParallelDatabaseExport.DeviceFName = dt.Rows[0]["DeviceFName"] == DBNull.Value ? "" : dt.Rows[0]["DeviceFName"].ToString();
                    objParallelDatabaseExport.IsUseParameterWithAdd = dt.Rows[0]["IsUseParameterWithAdd"] == DBNull.Value ? false : Convert.ToBoolean(dt.Rows[0]["IsUseParameterWithAdd"]);

                }
                catch
                {

                }
            }
        }

        /// <summary>
        /// Splits OriginalCode into its letters and its digits, keeping their order: "AB12C3"
        /// appends "ABC" to StringCode and "123" to NumericCode. Other characters are dropped. The
        /// results are appended to the incoming ref values, so callers get a clean split only when
        /// they pass empty strings.
        /// </summary>
        public static void BreakStringIntoStringandNumber(string OriginalCode, ref string StringCode, ref string NumericCode)
        {
            string OrigianlString = OriginalCode;
            for (int i = 0; i < OrigianlString.Length; i++)
            {
                char thechar = OrigianlString[i];

                if (System.Char.IsLetter(thechar))
                {
                    StringCode = StringCode + thechar.ToString();
                }

                if (System.Char.IsNumber(thechar))
                {
                    NumericCode = NumericCode + thechar.ToString();
                }
            }
        }
        #endregion

        #region greyTHR Api
        /// <summary>
        /// Sends every unsent row of the current month's log table in one signed POST, one swipe
        /// per line. On a 2xx status it marks those rows as sent. It uses the same IsSuccessAPI
        /// flag and missing-column handling as SendFailedPostedDataAPI.
        /// </summary>
        public void PostDataToGreytHR(string APIPrivateKey, string DomainName, string APIId)
        {            

            DataTable dt = new DataTable();
            string fullTableName = "DeviceLogs_" + DateTime.Now.ToString("M_yyyy");
            try
            {
                string strSQL = "";

                strSQL = "Update " + fullTableName + " set IsSuccessAPI=0 where IsSuccessAPI is null";
                eTimeMate_ExecuteNonQuery(strSQL);
                strSQL = "Select * from   " + fullTableName + " where IsSuccessAPI=0";
                dt = eTimeMate_FillDataTable(strSQL);

                StringBuilder sb = new StringBuilder();
                foreach (DataRow row in dt.Rows)
                {
                    // append swipe as per the greytHr format rules
                    // Format=Timestamp,EmployeeID,GateName,Direction
                    // eg: 2018-10-01T09:10:59.440+05:30,1001,SideGate1,0
                    var LogDate = Convert.ToDateTime(row["LogDate"]).ToString("yyyy-MM-ddTHH:mm:ss.fffzzz");
                    var EmployeeCode = Convert.ToString(row["UserId"]);
                    var DeviceId= Convert.ToString(row["DeviceId"]);
                    // A null direction counts as "in". The match ignores case, so "IN" and "in"
                    // become 0, and any other value, "out" included, becomes 1.
                    var Direction = row["Direction"] == DBNull.Value? "in" : Convert.ToString(row["Direction"]);
                    if(Direction.ToLower()=="in")
                    {
                        Direction = "0";
                    }else
                    {
                        Direction = "1";
                    }
                    // The device name is fetched with one query per row. A non-numeric DeviceId
                    // yields no matching device.
                    var DeviceName= eTimeMate_ExecuteScalerServiceStr("select devicesname from devices where deviceid= " + SqlNumericOrNull(DeviceId));
                    var Swipe = LogDate + "," + EmployeeCode +"," + DeviceName + "," + Direction;
                    sb.AppendLine(Swipe);

                }
                //remove newline at end
                String Swipes = sb.ToString();
                // With no unsent rows the text is empty, this check fails, and nothing is sent.
                if(Swipes.EndsWith("\r\n"))
                {
                    Swipes = Swipes.Remove(Swipes.LastIndexOf("\r\n"));
                    // The signature is computed over exactly the text that is posted, after the
                    // trailing line break is removed.
                    String Signature = Sign(Swipes, APIPrivateKey);

                    // The request always uses HTTPS to DomainName.
                    var client = new RestClient("https://" + DomainName);
                    var request = new RestRequest("/v2/attendance/asca/swipes", Method.POST);
                    request.AddParameter("swipes", Swipes);
                    request.AddParameter("sign", Signature);
                    request.AddParameter("id", APIId);

                    // The result is logged; on a 2xx status the sent rows are marked
                    // IsSuccessAPI=1 so they are not posted again.
                    IRestResponse response = client.Execute(request);
                    log.Info("GreytHr Response Status -- " + response.ResponseStatus.ToString());
                    log.Info("GreytHr Error Message -- " + response.ErrorMessage);
                    // Any non-2xx status, or no status at all, leaves every row at 0, so the whole
                    // batch is sent again on the next call.
                    if ((int)response.StatusCode >= 200 && (int)response.StatusCode < 300)
                    {
                        foreach (DataRow sentRow in dt.Rows)
                        {
                            strSQL = "Update " + fullTableName + " set IsSuccessAPI=1 where UserId='" + EscapeSqlText(sentRow["UserId"].ToString()) + "' and LogDate='" + Convert.ToDateTime(sentRow["LogDate"]).ToString("yyyy-MM-dd HH:mm:ss") + "'";
                            eTimeMate_ExecuteNonQuery(strSQL);
                        }
                    }
                    
                }
            }
            catch (Exception ex)
            {
                // The same missing-column recovery as in SendFailedPostedDataAPI; other errors are
                // swallowed.
                if (ex.Message.ToUpper().Contains("ISSUCCESSAPI"))
                {
                    string strSQL = "Alter TABLE " + fullTableName + " Add IsSuccessAPI int NULL,APIResponseText varchar(2000)";
                    eTimeMate_ExecuteNonQuery(strSQL);
                }
            }
        }
        #endregion


        #region Fk Device Enroll Related
        /// <summary>
        /// Replaces abytDest with a new array holding its bytes followed by abytSrc. No length
        /// prefix is added, unlike AppendBinData. For example, 7 bytes plus 3 bytes gives a 10-byte
        /// array.
        /// </summary>
        public void ConcateByteArray(ref byte[] abytDest, byte[] abytSrc)
        {
            int nSumLength = abytDest.Length + abytSrc.Length;

            // An empty source leaves abytDest as the same array instance.
            if (abytSrc.Length == 0)
                return;

            byte[] abytTmpDest = new byte[nSumLength];

            Buffer.BlockCopy(abytDest, 0, abytTmpDest, 0, abytDest.Length);
            Buffer.BlockCopy(abytSrc, 0, abytTmpDest, abytDest.Length, abytSrc.Length);

            abytDest = abytTmpDest;
        }

        /// <summary>
        /// Builds a buffer of a 4-byte length, the UTF-8 text, and a terminating zero byte, where
        /// the length counts the text plus the terminator. "AB" gives 7 bytes: the value 3 in the
        /// machine's byte order, then 'A', 'B', 0. An empty string yields four zero bytes and true.
        /// </summary>
        public bool CreateBSCommBufferFromString(string asCmdParamText, out byte[] abytBuffer)
        {
            abytBuffer = new byte[4];
            Array.Clear(abytBuffer, 0, 4);

            try
            {
                if (asCmdParamText.Length == 0)
                {
                    return true;
                }

                byte[] abytCmdText = Encoding.UTF8.GetBytes(asCmdParamText);

                // The length is UTF-8 bytes, not characters, so non-ASCII text makes it larger
                // than the string length.
                byte[] bytCmdTextLen = BitConverter.GetBytes(Convert.ToUInt32(abytCmdText.Length + 1));
                abytBuffer = new byte[4 + abytCmdText.Length + 1];

                bytCmdTextLen.CopyTo(abytBuffer, 0);
                abytCmdText.CopyTo(abytBuffer, 4);
                abytBuffer[4 + abytCmdText.Length] = 0;

                return true;
            }
            catch
            {
                // On any failure, such as null input, the caller gets four zero bytes, meaning
                // length 0, and false.
                abytBuffer = new byte[4];
                Array.Clear(abytBuffer, 0, 4);
                return false;
            }
        }       

        /// <summary>
        /// Converts enrollment template bytes to version anDstFpDataVer through the FPCONV_
        /// routines. It returns true with the converted bytes, or a copy of the input when no
        /// conversion is needed. It returns false with an empty array on empty input, an unreadable
        /// or zero source version or size, or a failed conversion.
        /// </summary>
        public bool ConvertFpDataForDestFK(byte[] abytSrcFpData,int anDstFpDataVer, out byte[] abytDstFpData)
        {
            int nRetVal = 0;
            int nSrcFpDataVer = 0;
            int nSrcFpDataSize = 0;
            int nDstFpDataSize = 0;

            abytDstFpData = new byte[0];

            if (abytSrcFpData.Length < 1)
                return false;

            FPCONV_Init();
            nRetVal = FPCONV_GetFpDataVersionAndSize(abytSrcFpData, ref nSrcFpDataVer, ref nSrcFpDataSize);
            if (nRetVal != FPCONV_ERR_NONE)
            {
                return false;
            }
            if (nSrcFpDataVer == 0 || nSrcFpDataSize == 0)
            {
                return false;
            }
            // in case src & dst data version is same.
            if(nSrcFpDataVer == anDstFpDataVer || anDstFpDataVer==0)
            {
                abytDstFpData = new byte[abytSrcFpData.Length];
                abytSrcFpData.CopyTo(abytDstFpData, 0);
                return true;
            }


            nRetVal = FPCONV_GetFpDataSize(anDstFpDataVer, ref nDstFpDataSize);
            if (nRetVal != FPCONV_ERR_NONE)
            {
                return false;
            }
            // The output is sized from the destination version's reported size, not from the
            // source length.
            abytDstFpData =new byte[nDstFpDataSize];
            nRetVal = FPCONV_Convert(nSrcFpDataVer, abytSrcFpData, anDstFpDataVer, abytDstFpData);
            if (nRetVal != FPCONV_ERR_NONE)
            {
                // A failed conversion discards the partly filled buffer, so callers never get it.
                abytDstFpData = new byte[0];
                return false;
            }
            return true;
        }

        /// <summary>
        /// Maps the requested version to the converter's constant, then calls _FcConvFaceEnrollData
        /// on the source array. A return of 1 or 0 copies the source bytes, as they are after that
        /// call, into the output and gives true. Any other return gives false, with the output left
        /// as a zero-filled array of the source length.
        /// </summary>
        public bool ConvFaceDataForCurFK(byte[] abytSrcFaceData, int anDstFaceDataVer, out byte[] abytDstFaceData)
        {
            abytDstFaceData = new byte[abytSrcFaceData.Length];

            // FACEDATAVER_100 and FACEDATAVER_200 are translated to VER_FACEINFO_1 and
            // VER_FACEINFO_2_H. Any other value is passed to the converter unchanged.
            switch (anDstFaceDataVer)
            {
                case FACEDATAVER_100:
                    {
                        anDstFaceDataVer = VER_FACEINFO_1;
                        break;
                    }
                case FACEDATAVER_200:
                    {
                        anDstFaceDataVer = VER_FACEINFO_2_H;
                        break;
                    }
            }

            int nRetVal = _FcConvFaceEnrollData(abytSrcFaceData, abytSrcFaceData.Length, anDstFaceDataVer);
            if (nRetVal == 1)
            {
                abytSrcFaceData.CopyTo(abytDstFaceData, 0);
                return true;
            }
            else
            {
                if (nRetVal == 0)
                {
                    abytSrcFaceData.CopyTo(abytDstFaceData, 0);
                    return true;
                }
            }            

            return false;
        }

        /// <summary>
        /// Appends one length-prefixed block to abytBSComm: a 4-byte length of abytToAdd, then its
        /// bytes. Appending 3 bytes to a 7-byte buffer gives 14 bytes. Empty data adds nothing. Any
        /// exception, such as a null array, is swallowed and leaves abytBSComm unchanged.
        /// </summary>
        public static void AppendBinData(ref byte[] abytBSComm, byte[] abytToAdd)
        {
            try
            {
                byte[] bytesBSComm = (byte[])abytBSComm;
                byte[] bytesToAdd = (byte[])abytToAdd;
                if (bytesToAdd.Length == 0)
                    return;

                byte[] bytesNew = new byte[bytesBSComm.Length + 4 + bytesToAdd.Length];
                byte[] bytesSize = BitConverter.GetBytes(Convert.ToUInt32(bytesToAdd.Length));

                Buffer.BlockCopy(bytesBSComm, 0, bytesNew, 0, bytesBSComm.Length);
                Buffer.BlockCopy(bytesSize, 0, bytesNew, bytesBSComm.Length, 4);
                Buffer.BlockCopy(bytesToAdd, 0, bytesNew, bytesBSComm.Length + 4, bytesToAdd.Length);

                abytBSComm = bytesNew;
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Reads the text written by CreateBSCommBufferFromString. The first 4 bytes give the
        /// length. A length of 0, or one larger than the bytes that follow, gives "". For the
        /// 7-byte "AB" buffer the length is 3 and byte 6 is 0, so 2 bytes decode to "AB". A
        /// negative length ends in the catch and also returns "".
        /// </summary>
        public string GetStringFromBSCommBuffer(byte[] abytBSComm)
        {
            if (abytBSComm.Length < 4)
            {
                return "";
            }
            try
            {
                string strBSCommCmdResult;
                int size = BitConverter.ToInt32(abytBSComm, 0);
                if (size > (abytBSComm.Length) - 4)
                {
                    return "";
                }
                else
                {
                    if (size == 0)
                        return "";
                    // A trailing zero terminator is left out of the decoded text. Without one, all
                    // size bytes are decoded.
                    if (abytBSComm[4 + size - 1] == 0)
                        strBSCommCmdResult = Encoding.UTF8.GetString(abytBSComm, 4, size - 1);
                    else
                        strBSCommCmdResult = Encoding.UTF8.GetString(abytBSComm, 4, size);
                    return strBSCommCmdResult;
                }
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Writes each byte as its decimal value followed by "$": {1, 255} becomes "1$255$", and an
        /// empty array gives "".
        /// </summary>
        public static string ConvertBytesToString(Byte[] mbytCurEnrollData)
        {
            var str = new StringBuilder();
      
            foreach (Byte b in mbytCurEnrollData)
            {
                str.AppendLine(b + "$");
            }

            // AppendLine adds Environment.NewLine after each entry, and removing "\r\n" joins the
            // entries into one line where the newline is "\r\n".
            return str.ToString().Replace("\r\n", ""); ;
        }

        #endregion
    }
}
