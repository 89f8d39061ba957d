/*
 * Pushes attendance punches stored in the monthly DeviceLogs_M_yyyy tables to an external HR or
 * attendance API chosen from the MasterSettings row, and records each punch's outcome in the same
 * table. OnRestart arms a shared static timer. Its Elapsed handler, guarded by a lock and a
 * running flag, calls SendAPIData, which runs SendAPIDataTableWise for the current month's table
 * and then the previous month's, and then stamps the last run time. SendAPIDataTableWise reads the
 * settings and, by matching credentials and URL or domain substrings, hands the table to one
 * PostDataTo method, or falls back to a templated per-row WebClient call. Each path picks rows
 * whose IsSuccessAPI is 0 or null and uses IsSuccessAPI and APIResponseText to record what the API
 * answered.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Net;
using System.IO;
using System.Timers;
using eTimeMate;
using eTimeMate_Library.ClassObj;
using System.Configuration;
using RestSharp;
using RestSharp.Authenticators;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.OpenSsl;

namespace ralroNor.Data_Access_Layler
{
    /// <summary>
    /// Data-access class for the push to third-party APIs. It runs all its SQL through the eTime_
    /// helpers inherited from DatabaseGlobal, which is built with the tenant, and the generic path
    /// also uses the static DatabaseGlobal.objOleDbConnection. All timer state is static, so it is
    /// shared by every instance in the process.
    /// </summary>
    public class ThirdPartyAPIIntegrationDAL : DatabaseGlobal
    {

        /// <summary>
        /// Tenant context from the constructor. Together with the session user below, it is used
        /// only to build the SettingsDAL that OnRestart reads the send interval from.
        /// </summary>
        private readonly TenantDbContext _tenantDbContext;
        /// <summary>
        /// Session user passed through to SettingsDAL in OnRestart alongside the tenant context.
        /// </summary>
        private readonly SystemUser objSessionSystemUser;
        /// <summary>
        /// Passes the tenant to DatabaseGlobal before keeping both arguments, so the inherited
        /// query helpers already target that tenant when any method here runs.
        /// </summary>
        public ThirdPartyAPIIntegrationDAL(eTimeMate_Library.ClassObj.TenantDbContext tenant, eTimeMate_Library.ClassObj.SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
        }

        /// <summary>
        /// Rebuilds the shared send timer from the current settings. Call it at start-up and
        /// whenever the interval or the IsSendDataInAPI switch changes. Any exception, such as an
        /// unparsable config value, is logged and the existing timer is left untouched.
        /// </summary>
        public void OnRestart()
        {
            try
            {
                eTimeMate_Library.Data_Access_Layler.SettingsDAL objSettingsDAL = new eTimeMate_Library.Data_Access_Layler.SettingsDAL(_tenantDbContext, objSessionSystemUser);
                // A missing IsSendDataInAPI key means false. A value that is not "true" or "false"
                // makes Convert.ToBoolean throw, and the catch below logs it, so no timer is
                // armed.
                bool IsSendDataInAPI = ConfigurationManager.AppSettings["IsSendDataInAPI"] != null && Convert.ToBoolean(ConfigurationManager.AppSettings["IsSendDataInAPI"]);
                // The stored interval is in seconds, because it is multiplied by 1000 below to get
                // the millisecond value that System.Timers.Timer.Interval expects.
                int SendDataInAPIInterval = objSettingsDAL.GetSettingsScalerInt("MasterSettings", "SendDataInAPIInterval", "");
                // A zero or unset interval falls back to 36000 ms. Any other value is scaled, so a
                // stored 60 becomes 60000 ms and the timer fires once a minute.
                if(SendDataInAPIInterval == 0)
                {
                    SendDataInAPIInterval = 36000;
                }
                else {SendDataInAPIInterval = SendDataInAPIInterval * 1000;}
                // When the switch is off, the static timer is neither stopped nor replaced, so a
                // timer armed by an earlier call keeps whatever state it had.
                if (IsSendDataInAPI == true)
                {
                    // Stops the old static timer before the field is replaced. Otherwise the
                    // previous instance would keep raising Elapsed next to the new one and run the
                    // push twice as often.
                    SendDataInAPITimer.Stop();
                    // Creates a fresh timer rather than reusing the old one, so handlers attached
                    // to the previous instance are not carried over and fire only on their stopped
                    // timer.
                    SendDataInAPITimer = new System.Timers.Timer();
                    SendDataInAPITimer.Interval = SendDataInAPIInterval;
                    // The handler is an instance method, so each tick runs on this DAL object and
                    // its tenant, even though the timer field is static.
                    SendDataInAPITimer.Elapsed += new System.Timers.ElapsedEventHandler(timer_Elapsed_SendDataInAPI);
                    // Enabled = true starts the countdown. The first push happens one full
                    // interval after OnRestart, not immediately.
                    SendDataInAPITimer.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                // Errors from settings lookup or config parsing end here. The method returns
                // normally so the caller's restart sequence continues.
                WriteLog("OnRestart - " + ex.Message);
            }
        }

        /// <summary>
        /// Static, so one timer serves the whole process. OnRestart is the only code shown that
        /// replaces it.
        /// </summary>
        public static System.Timers.Timer SendDataInAPITimer = new System.Timers.Timer();
        /// <summary>
        /// Lock object for the Elapsed handler. Because it is static, it serializes ticks across
        /// all instances of this class.
        /// </summary>
        static readonly object thisLock = new object();
        /// <summary>
        /// Set while SendAPIData is running. Because it is static and public, other code can read
        /// it to see whether a push is in progress.
        /// </summary>
        public static bool IsAPIRunning = false;
        /// <summary>
        /// System.Timers.Timer raises Elapsed on thread-pool threads, so a tick can arrive while a
        /// previous push is still running. The lock makes such ticks wait their turn.
        /// </summary>
        public void timer_Elapsed_SendDataInAPI(object sender, ElapsedEventArgs e)
        {
            // Only one push runs at a time. A tick that arrives during a long push blocks here
            // until the running one releases the lock.
            lock (thisLock)
            {
                try
                {
                    // Skips the push when the flag is already set. Inside the lock this holds only
                    // if a previous run left the flag set.
                    if (IsAPIRunning == false)
                    {
                        IsAPIRunning = true;
                        // The finally clears the flag even when SendAPIData throws, so the next
                        // tick can still run.
                        try { SendAPIData(); }
                        finally { IsAPIRunning = false; }
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions from SendAPIData are logged here and not rethrown, so the timer
                    // keeps ticking after a failed run.
                    WriteLog("timer4_Elapsed_MigrateDeviceCommand-->" + ex.Message);
                }
                // Forces a garbage collection after every tick, still inside the lock, so the next
                // tick cannot start until it finishes.
                GC.Collect();
            }
        }

        /// <summary>
        /// Runs the push for two monthly tables in a fixed order, current month first, then records
        /// when the run finished.
        /// </summary>
        public void SendAPIData()
        {
            WriteLog("SendAPIData");
            string TableName = "DeviceLogs_";
            string srtSQL;
            // "M" inside a longer custom pattern is the month number without a leading zero. March
            // 2024 gives DeviceLogs_3_2024 and November 2024 gives DeviceLogs_11_2024, so the name
            // must match the tables' naming exactly.
            TableName = TableName + DateTime.Now.ToString("M_yyyy");
            SendAPIDataTableWise(TableName);

            TableName = "DeviceLogs_";
            DateTime PrevMonth = DateTime.Now;
            // Going back one month lets punches that were still unsent at a month boundary be
            // retried. In January 2024 this yields DeviceLogs_12_2023.
            PrevMonth = PrevMonth.AddMonths(-1);
            TableName = TableName + PrevMonth.ToString("M_yyyy");
            SendAPIDataTableWise(TableName);

            // Stamps the run time only after both tables were attempted. An exception in either
            // call skips this update, leaving the previous value in place.
            srtSQL = "Update MasterSettings set SendDataInAPILastRun='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "'";
            eTime_ExecuteNonQuery(srtSQL);
        }

        /// <summary>
        /// Sends one monthly table's pending punches. It loads the integration settings, picks
        /// exactly one integration by the first matching rule, and otherwise posts row by row using
        /// URL and body templates from the settings.
        /// </summary>
        public void SendAPIDataTableWise(string TableName)
        {
            WriteLog("SendAPIDataTableWise Started");
            // Reads the whole MasterSettings table but uses only its first row. Further rows are
            // ignored.
            string strSQL = "Select *from MasterSettings ";
            DataTable dt1 = new DataTable();
            dt1 = eTime_ReturnDataTable(strSQL);
            string APIURL = "";
            string MethodType = "";
            string BodyText = "";
            string SuccessResponseCode = "";
            string APIPrivateKey = "";
            string DomainName = "";
            string APIId = "";
            string APILoginName = "";
            string APIPassword = "";
            string client_id = "";
            string client_secret = "";
            string refresh_token = "";
            // Default country extension used by PostDataToZoho when the settings row is missing or
            // the column is null.
            string ZohoAPICountryExtension = ".in";
            bool IsUseEmployeeCode = false;
            string UserName = "";
            string Password = "";
            string TenantCode = "";
            // With no settings row, every string stays empty. The branch chain below then matches
            // nothing, because each branch needs a non-empty credential or URL, so nothing is
            // sent.
            if (dt1.Rows.Count > 0)
            {
                APIURL = dt1.Rows[0]["APIURL"].ToString();
                MethodType = dt1.Rows[0]["MethodType"].ToString();
                BodyText = dt1.Rows[0]["BodyText"].ToString();
                SuccessResponseCode = dt1.Rows[0]["SuccessResponseCode"].ToString();
                // Optional columns are null-checked. DBNull.ToString() already yields "", so the
                // checks mainly make the empty default explicit.
                APIPrivateKey = dt1.Rows[0]["APIPrivateKey"] == DBNull.Value ? "" : dt1.Rows[0]["APIPrivateKey"].ToString();
                DomainName = dt1.Rows[0]["DomainName"] == DBNull.Value ? "" : dt1.Rows[0]["DomainName"].ToString();
                APIId = dt1.Rows[0]["APIId"] == DBNull.Value ? "" : dt1.Rows[0]["APIId"].ToString();
                APILoginName = dt1.Rows[0]["APILoginName"] == DBNull.Value ? "" : dt1.Rows[0]["APILoginName"].ToString();
                APIPassword = dt1.Rows[0]["APIPassword"] == DBNull.Value ? "" : dt1.Rows[0]["APIPassword"].ToString();
                client_id = dt1.Rows[0]["client_id"] == DBNull.Value ? "" : dt1.Rows[0]["client_id"].ToString();
                client_secret = dt1.Rows[0]["client_secret"] == DBNull.Value ? "" : dt1.Rows[0]["client_secret"].ToString();
                refresh_token = dt1.Rows[0]["refresh_token"] == DBNull.Value ? "" : dt1.Rows[0]["refresh_token"].ToString();
                // A null extension keeps ".in". Any stored value, such as ".eu", is later
                // substituted into the API host names.
                ZohoAPICountryExtension = dt1.Rows[0]["ZohoAPICountryExtension"] == DBNull.Value ? ".in" : dt1.Rows[0]["ZohoAPICountryExtension"].ToString();
                // When true, each integration replaces the device UserId with
                // Employees.Employeecode before sending. A null column counts as false.
                IsUseEmployeeCode = dt1.Rows[0]["IsUseEmployeeCode"] != DBNull.Value && Convert.ToBoolean(dt1.Rows[0]["IsUseEmployeeCode"]);
                UserName = dt1.Rows[0]["UserName"] == DBNull.Value ? "" : dt1.Rows[0]["UserName"].ToString();
                Password = dt1.Rows[0]["Password"] == DBNull.Value ? "" : dt1.Rows[0]["Password"].ToString();
                TenantCode = dt1.Rows[0]["TenantCode"] == DBNull.Value ? "" : dt1.Rows[0]["TenantCode"].ToString();
            }
            // The config switch is read again on every run, so turning it off stops sending even
            // though the timer keeps firing.
            bool IsSendDataInAPI = ConfigurationManager.AppSettings["IsSendDataInAPI"] != null && Convert.ToBoolean(ConfigurationManager.AppSettings["IsSendDataInAPI"]);
            string strSQL2 = "";
            try
            {
                if (IsSendDataInAPI == true)
                {
                    WriteLog("SendAPIDataTableWise Started with IsSendDataInAPI=1");
                    // The branches are tested in order and the first match wins. This test
                    // lower-cases the URL, while most later tests are case-sensitive substring
                    // checks on APIURL or DomainName.
                    if (!string.IsNullOrWhiteSpace(APIPrivateKey) && APIURL.ToLower().Contains("darwinbox.in"))
                    {
                        WriteLog("Started darwinbox -->" + strSQL2);
                        PostDataToDarwinBox(TableName, APIPrivateKey, APILoginName, APIPassword, APIURL, IsUseEmployeeCode);
                    }
                    else if (!string.IsNullOrWhiteSpace(APIPrivateKey) && DomainName.Contains("greythr"))
                    {
                        WriteLog("Started greythr -->" + strSQL2);
                        PostDataToGreytHR(APIPrivateKey, DomainName, APIId, TableName, IsUseEmployeeCode);
                    }
                    else if (!string.IsNullOrWhiteSpace(APIPrivateKey) && !string.IsNullOrWhiteSpace(client_secret) && APIURL.Contains("melnofen"))
                    {
                        WriteLog("Started Frappehr -->" + strSQL2);
                        PostDataToFrappehr(TableName, APIURL, APIPrivateKey, client_secret, IsUseEmployeeCode);
                    }
                    else if (!string.IsNullOrWhiteSpace(APIPrivateKey) && APIURL.Contains("keka"))
                    {
                        WriteLog("Started Keka -->" + strSQL2);
                        PostDataToKeka(TableName, APIURL, APIPrivateKey, IsUseEmployeeCode);
                    }
                    else if (!string.IsNullOrWhiteSpace(APILoginName) && !string.IsNullOrWhiteSpace(APIPassword) && APIURL.Contains("myadrenalin.com"))
                    {
                        WriteLog("Started Adrenalin -->" + strSQL2);
                        PostDataToAdrenalin(TableName, APIURL, APILoginName, APIPassword, IsUseEmployeeCode);
                    }
                    else if (!string.IsNullOrWhiteSpace(client_id) && !string.IsNullOrWhiteSpace(client_secret) && !string.IsNullOrWhiteSpace(refresh_token) && APIURL.Contains("zoho"))
                    {
                        WriteLog("Started Zoho -->" + strSQL2);
                        PostDataToZoho(TableName, APIURL, client_id, client_secret, refresh_token, ZohoAPICountryExtension, IsUseEmployeeCode);
                    }
                    else if (!string.IsNullOrWhiteSpace(client_id) && APIURL.Contains("zinghr") && !string.IsNullOrWhiteSpace(client_secret))
                    {
                        WriteLog("Started zinghr -->" + strSQL2);
                        PostDataToZinghr(TableName, APIURL, client_id, client_secret, IsUseEmployeeCode);
                    }
                    else if (!string.IsNullOrWhiteSpace(APIPrivateKey) && !string.IsNullOrWhiteSpace(APILoginName) && !string.IsNullOrWhiteSpace(APIPassword) && APIURL.ToLower().Contains("tcsapps") && !string.IsNullOrWhiteSpace(DomainName))
                    {
                        WriteLog("Started TCS -->" + strSQL2);
                        PostDataToTCS(TableName, APIURL, APILoginName, APIPassword, UserName, Password, APIPrivateKey, DomainName, TenantCode);
                    }
                    else if (!string.IsNullOrWhiteSpace(APIURL))
                    {
                        // The inner joins keep only punches whose device, location, employee and
                        // category all exist, and only rows with IsSyncThirdPartyAPI=1 that are
                        // not yet marked successful.
                        using (OleDbDataAdapter dr1 = new OleDbDataAdapter("Select Devices.DeviceId,DeviceLogId,AttDirection,LocationName,UserId,LogDate,DownloadDate,EmployeeCode from   " + TableName + " inner join Devices on " + TableName + ".DeviceId=Devices.DeviceId  INNER JOIN     Locations ON Devices.DeviceLocation = Locations.LocationId  INNER JOIN                   Employees ON " + TableName + ".UserId = Employees.EmployeeCodeInDevice  INNER JOIN  Categories ON Employees.CategoryId = Categories.CategoryId where (IsSuccessAPI=0 or IsSuccessAPI is null) and IsSyncThirdPartyAPI=1", objOleDbConnection))
                        {
                        DataTable dt = new DataTable();
                        // Fill opens the shared OleDb connection itself if it is closed. The
                        // per-row updates below run their own commands on the same connection.
                        dr1.Fill(dt);
                        foreach (DataRow dr in dt.Rows)
                        {
                            // Two nested catches log a failing row and move on to the next, so one
                            // bad row never stops the rest of the table.
                            try
                            {
                                try
                                {
                                    string DeviceId = dr["DeviceId"].ToString();
                                    string DeviceLogId = dr["DeviceLogId"].ToString();
                                    string AttDirection = dr["AttDirection"].ToString();
                                    string MachineLocation = dr["LocationName"].ToString();
                                    string EmpCode = dr["EmployeeCode"].ToString();

                                    // Fills the URL template for this row. For example,
                                    // "/punch?emp=$$EmpCode$$&t=$$LogDate$$" with EmployeeCode E01
                                    // and a punch at 2024-01-05 09:30 becomes
                                    // "/punch?emp=E01&t=2024-01-05 09:30:00".
                                    string APIURLtosend = APIURL.Replace("$$EmployeeCode$$", dr["UserId"].ToString()).Replace("$$EmpCode$$", EmpCode).Replace("$$LogDate$$", Convert.ToDateTime(dr["LogDate"]).ToString("yyyy-MM-dd HH:mm:ss")).Replace("$$DeviceId$$", DeviceId);
                                    // $$EmployeeCode$$ means the device UserId, while $$EmpCode$$
                                    // below means Employees.EmployeeCode. A template can carry
                                    // either or both.
                                    string APIBodyText = BodyText.Replace("$$EmployeeCode$$", dr["UserId"].ToString());
                                    APIBodyText = APIBodyText.Replace("$$LogDate$$", Convert.ToDateTime(dr["LogDate"]).ToString("yyyy-MM-dd HH:mm:ss"));
                                    // DownloadDate must be convertible to a date. A null there
                                    // makes Convert.ToDateTime fail, and the row is logged and
                                    // skipped.
                                    APIBodyText = APIBodyText.Replace("$$DownloadDate$$", Convert.ToDateTime(dr["DownloadDate"]).ToString("yyyy-MM-dd HH:mm:ss"));
                                    APIBodyText = APIBodyText.Replace("$$DeviceId$$", DeviceId).Replace("$$AttDirection$$", AttDirection).Replace("$$DeviceLogId$$", DeviceLogId);
                                    APIBodyText = APIBodyText.Replace("$$MachineLocation$$", MachineLocation);
                                    APIBodyText = APIBodyText.Replace("$$EmpCode$$", EmpCode);
                                    // These ServicePointManager settings are process-wide, so
                                    // enabling TLS 1.0–1.2 here also affects every later HTTPS
                                    // call in the process.
                                    if (APIURLtosend.ToLower().Contains("https"))
                                    {
                                        ServicePointManager.Expect100Continue = true;
                                        ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                                    }
                                    using (var client = new WebClient())
                                    {
                                        // Headers.Add accepts a "Name: value" string. The
                                        // User-Agent is set because some servers reject requests
                                        // without one.
                                        client.Headers.Add("User-Agent: Other");
                                        // MethodType from settings is used as the Content-type
                                        // header value. When it is blank, JSON is assumed for both
                                        // Content-type and MediaType.
                                        if (string.IsNullOrWhiteSpace(MethodType))
                                        {
                                            
                                            client.Headers["Content-type"] = "application/json";
                                            client.Headers["MediaType"] = "application/json";
                                        }
                                        else
                                        {
                                            client.Headers["Content-type"] = MethodType;
                                        }
                                        // Starts as success. Only a missing "success" in the reply
                                        // or an exception lowers it to 0.
                                        int IsSuccess = 1;
                                        string Response = "";
                                        try
                                        {
                                            // A non-empty body is sent with UploadString, which
                                            // posts when no method is given. An empty body
                                            // template turns the call into a plain GET of the
                                            // filled URL.
                                            if (!string.IsNullOrWhiteSpace(APIBodyText))
                                            {
                                                Response = client.UploadString(APIURLtosend, APIBodyText);
                                            }
                                            else
                                            {
                                                Response = client.DownloadString(APIURLtosend);
                                            }
                                            // Success is judged only by the reply text. A reply
                                            // containing "Success" in any case counts, while an
                                            // empty reply or an error page without that word
                                            // leaves the row at 0 to be retried.
                                            if (!Response.ToLower().Contains("success"))
                                            {
                                                IsSuccess = 0;
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            // On a network or HTTP error, the exception message
                                            // becomes the stored response text, so the failure
                                            // reason is visible in APIResponseText.
                                            WriteLog(ex.Message + Environment.NewLine + ex.StackTrace);
                                            IsSuccess = 0;
                                            Response = ex.Message;
                                        }
                                        // OleDb binds "?" markers by position, not by name, so the
                                        // AddWithValue calls must stay in the order
                                        // APIResponseText, UserId, LogDate. Rows are matched by
                                        // UserId plus punch time.
                                        using (OleDbCommand objOleDbCommand = new OleDbCommand("Update " + TableName + " set IsSuccessAPI=" + IsSuccess.ToString() + ",APIResponseText=? where UserId=? and LogDate=?", DatabaseGlobal.objOleDbConnection))
                                        {
                                            objOleDbCommand.Parameters.AddWithValue("@APIResponseText", Response ?? "");
                                            objOleDbCommand.Parameters.AddWithValue("@UserId", dr["UserId"].ToString());
                                            // LogDate is bound as a "yyyy-MM-dd HH:mm:ss" string,
                                            // so the database must convert that text to match the
                                            // stored punch time.
                                            objOleDbCommand.Parameters.AddWithValue("@LogDate", Convert.ToDateTime(dr["LogDate"]).ToString("yyyy-MM-dd HH:mm:ss"));
                                            objOleDbCommand.ExecuteNonQuery();
                                        }
                                    }



                                }
                                catch (Exception Ex)
                                {
                                    // Logs per-row failures such as a bad date or a failed update,
                                    // then continues with the next row.
                                    WriteLog(strSQL2 + "-->" + Ex.Message + Environment.NewLine + Ex.StackTrace);
                                }
                            }
                            catch (Exception Ex)
                            {
                                WriteLog(strSQL2 + "-->" + Ex.Message + Environment.NewLine + Ex.StackTrace);
                            }
                        }
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                // Catches failures of the branch dispatch itself. Each PostDataTo method also has
                // its own catch, so errors rarely reach here.
                WriteLog(strSQL2 + "-->" + Ex.Message + Environment.NewLine + Ex.StackTrace);
            }
        }

        /// <summary>
        /// Sends each pending punch separately as a signed comma-separated swipe. A post is marked
        /// successful whenever RestSharp reports no error message.
        /// </summary>
        public void PostDataToGreytHR(string APIPrivateKey, string DomainName, string APIId, string TableName, bool IsUseEmployeeCode)
        {                       
            DataTable DT = new DataTable();
            try
            {
                //IsSuccessAPI for old column will be not understand null data
                string strSQL = "Update " + TableName + " set IsSuccessAPI=0 where IsSuccessAPI is null";
                // Turns null flags into 0 first, so later updates and filters see a definite
                // value.
                eTime_ExecuteNonQuery(strSQL);

                strSQL = "Select * from   " + TableName + " where IsSuccessAPI=0 or IsSuccessAPI is null";
                // Loads every pending row of the month table. Unlike the generic path, there is no
                // employee or category filter here.
                DT = eTime_ReturnDataTable(strSQL);
                StringBuilder sbBody = new StringBuilder();

                WriteLog("Started greythr Rows count -->" + DT.Rows.Count);
                foreach (DataRow dr in DT.Rows)
                {
                    // Adds milliseconds and the local UTC offset to the time. 09:30 on 5 Jan 2024
                    // at +05:30 becomes "2024-01-05T09:30:00.000+05:30".
                    string LogDate = Convert.ToDateTime(dr["LogDate"]).ToString("yyyy-MM-ddTHH:mm:ss.fffzzz");
                    string EmployeeCode = Convert.ToString(dr["UserId"]);

                    if (IsUseEmployeeCode == true)
                    {
                        // Quotes in the device id are doubled before embedding. An id with no
                        // Employees row yields whatever eTime_ExecuteScalarStr returns for no
                        // result.
                        strSQL = "select Employeecode  from Employees where EmployeeCodeInDevice = '" + EscapeSql(EmployeeCode) + "'";
                        EmployeeCode = eTime_ExecuteScalarStr(strSQL);
                    }

                    string DeviceId = Convert.ToString(dr["DeviceId"]);
                    // A null AttDirection is treated as "in".
                    string Direction = dr["AttDirection"] == DBNull.Value ? "in" : Convert.ToString(dr["AttDirection"]);

                    // Case- and space-insensitive: "in", " IN " or an empty value map to "0", and
                    // any other text, such as "out", maps to "1".
                    if (Direction.ToLower().Trim() == "in" || Direction.ToLower().Trim() == "")
                    {
                        Direction = "0";
                    }
                    else
                    {
                        Direction = "1";
                    }
                    // DeviceId is embedded without quotes, so it must be numeric text. The
                    // device's name is sent in place of its id.
                    string DeviceName = eTime_ExecuteScalarStr("select devicesname from devices where deviceid= " + DeviceId);
                    // Field order is time, employee, device name, direction, for example
                    // "2024-01-05T09:30:00.000+05:30,E01,Gate1,0".
                    string data = LogDate + "," + EmployeeCode + "," + DeviceName + "," + Direction;
                    System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls | System.Net.SecurityProtocolType.Tls11 | System.Net.SecurityProtocolType.Tls12;
                    // A new client is built for every punch, with the host taken from DomainName
                    // over HTTPS.
                    var client = new RestClient("https://" + DomainName);
                    // The signature covers this exact string, and the same string is sent as the
                    // swipes field. Any change to data after signing would make the two differ.
                    string sign = Sign(data, APIPrivateKey);                    

                    // The three values go as request parameters of a POST to the swipes endpoint,
                    // with the XMLHttpRequest header added.
                    var request = new RestRequest("/v2/attendance/asca/swipes", Method.Post);
                    request.AddHeader("X-Requested-With", "XMLHttpRequest");
                    request.AddParameter("swipes", data);
                    request.AddParameter("sign", sign);
                    request.AddParameter("id", APIId);
                    
                    RestResponse response = client.Execute(request);
                    WriteLog("GreytHr data -- " + data);
                    int IsSuccess = 0;
                    // Only transport-level errors count as failure. The response body and the HTTP
                    // status are not inspected.
                    if (response.ErrorMessage == null) { IsSuccess = 1; }
                    // Stored text is the RestSharp status plus any error, for example
                    // "Completed()" when no error message was set.
                    string Response = response.ResponseStatus + "(" + response.ErrorMessage + ")";
                    // The row is matched by its original UserId and LogDate, not by the mapped
                    // employee code that was sent.
                    string StrUp = "Update " + TableName + " set IsSuccessAPI=" + IsSuccess.ToString() + ",APIResponseText='" + EscapeSql(Response) + "' where UserId='" + EscapeSql(dr["UserId"].ToString()) + "' and LogDate='" + Convert.ToDateTime(dr["LogDate"]).ToString("yyyy-MM-dd HH:mm:ss") + "'";
                    eTime_ExecuteNonQuery(StrUp);
                }

            }
            catch (Exception ex)
            {
                                
                // When the error mentions IsSuccessAPI, as when the column does not exist yet,
                // both tracking columns are added. The rows are sent on the next run.
                if (ex.Message.ToUpper().Contains("ISSUCCESSAPI") == true)
                {
                    string strSQL = "Alter TABLE " + TableName + " Add IsSuccessAPI int NULL,APIResponseText varchar(2000)";
                    eTime_ExecuteNonQuery(strSQL);
                }
                else { WriteLog("Error -- " + ex.Message); }
            }
        }

        /// <summary>
        /// Posts pending punches one at a time as JSON check-in logs, authorised with a "Token
        /// key:secret" header. A reply is a failure only when it mentions ValidationError.
        /// </summary>
        public void PostDataToFrappehr(string TableName, string APIURL, string api_key, string api_secret, bool IsUseEmployeeCode = false)
        {
            WriteLog("Inside PostDataToFrappehr");
            DataTable DT = new DataTable();
            try
            {
                string strSQL = "Update " + TableName + " set IsSuccessAPI=0 where IsSuccessAPI is null";
                eTime_ExecuteNonQuery(strSQL);

                // After the null-to-0 update above, pending rows are exactly those with
                // IsSuccessAPI=0.
                strSQL = "Select * from   " + TableName + " where IsSuccessAPI=0";
                DT = eTime_ReturnDataTable(strSQL);
                WriteLog("Inside DataTable " + DT.Rows.Count);
                StringBuilder sbBody = new StringBuilder();
                int recordCount = DT.Rows.Count; // Get the total number of records

                int IsSuccess = 0;
                string Response = "";

                // Forms "key:secret", the value that follows "Token " in the Authorization header.
                string token = api_key + ":" + api_secret;

                // Both parts must be present. Otherwise nothing is sent and the rows stay pending.
                if (!string.IsNullOrWhiteSpace(api_key) && !string.IsNullOrWhiteSpace(api_secret))
                {
                    
                    string APIUrlSuffix = "/api/method/hrms.hr.doctype.employee_checkin.employee_checkin.add_log_based_on_employee_field";

                    List<dynamic> jsonDataList = new List<dynamic>();
                                        

                    foreach (DataRow dr in DT.Rows)
                    {
                        try
                        {
                            string LogDate = Convert.ToDateTime(dr["LogDate"]).ToString("yyyy-MM-dd HH:mm:ss");
                            string EmployeeCode = Convert.ToString(dr["UserId"]);

                            if (IsUseEmployeeCode == true)
                            {
                                strSQL = "select Employeecode  from Employees where EmployeeCodeInDevice = '" + EscapeSql(EmployeeCode) + "'";
                                EmployeeCode = eTime_ExecuteScalarStr(strSQL);
                            }

                            string DeviceLogId = Convert.ToString(dr["DeviceLogId"]);
                            string DeviceId = Convert.ToString(dr["DeviceId"]);

                            // Uses the Direction column, not AttDirection. A null value becomes
                            // "IN", and the value is upper-cased when sent, so "out" goes as
                            // "OUT".
                            string Direction = dr["Direction"] == DBNull.Value ? "IN" : Convert.ToString(dr["Direction"]);

                            string DeviceName = eTime_ExecuteScalarStr("select devicesname from devices where deviceid= " + DeviceId);

                            string logtext = LogDate + "," + EmployeeCode + "," + DeviceName + "," + Direction;

                            // Anonymous object serialised to JSON with these four property names.
                            // Both employee fields carry the same code.
                            var data = new
                            {
                                employee_field_value = EmployeeCode,
                                timestamp = LogDate,
                                employee_fieldname = EmployeeCode,
                                log_type = Direction.ToUpper()

                            };

                            string jsonString = Newtonsoft.Json.JsonConvert.SerializeObject(data, Newtonsoft.Json.Formatting.Indented);

                            // A client is created per row from the base APIURL, and the method
                            // path below is appended to it.
                            var options = new RestClientOptions(APIURL)
                            {
                                MaxTimeout = -1
                            };
                            WriteLog("Frappehr jsonString -- " + jsonString);
                            var client = new RestClient(options);
                            var request = new RestRequest(APIUrlSuffix, Method.Post);
                            request.AddHeader("Authorization", "Token " + token);
                            request.AddHeader("Content-Type", "application/json");
                            // The JSON text is sent as the raw request body with a JSON content
                            // type.
                            request.AddStringBody(jsonString, DataFormat.Json);
                            RestResponse response = client.Execute(request);
                            WriteLog("Frappehr URL -- " + response.ResponseUri?.ToString());
                            WriteLog("Frappehr Response Status -- " + response.ResponseStatus.ToString());
                            WriteLog("Frappehr Error Message -- " + response.ErrorMessage);
                            WriteLog("Frappehr Content -- " + response.Content);
                            // Only a body containing ValidationError counts as failure. Its
                            // exception property becomes the stored text, and every other reply is
                            // recorded as "Success".
                            if (response.Content.Contains("ValidationError") == true)
                            {
                                dynamic tobeValidate = Newtonsoft.Json.JsonConvert.DeserializeObject(response.Content);
                                Response = tobeValidate.exception;
                                IsSuccess = 0;                                
                            }
                            else
                            {
                                Response = "Success";
                                IsSuccess = 1;
                            }

                            WriteLog("Frappehr Update -- " + TableName);
                            // Quotes are removed from the response text, and EscapeSql then
                            // doubles any that remain before it goes into the SQL literal.
                            Response = Response.Replace("'", "");
                            // Rows are matched on the code that was sent and on the punch time
                            // re-formatted to "yyyy-MM-dd HH:mm:ss".
                            string StrUp = "Update " + TableName + " set IsSuccessAPI=" + IsSuccess.ToString() + ",APIResponseText='" + EscapeSql(Response) + "' where UserId='" + EscapeSql(EmployeeCode) + "' and LogDate='" + Convert.ToDateTime(LogDate).ToString("yyyy-MM-dd HH:mm:ss") + "'";               
                            eTime_ExecuteNonQuery(StrUp);

                        }
                        catch (Exception ex) { WriteLog("Error strSQL2-- " + ex.Message); }
                    }
                }
                else
                {
                    WriteLog("Frappehr Error");
                }
            }
            catch (Exception ex)
            {
                // Adds the tracking columns when they are missing. The pending rows are then
                // picked up on the next tick.
                if (ex.Message.ToUpper().Contains("ISSUCCESSAPI") == true)
                {
                    string strSQL = "Alter TABLE " + TableName + " Add IsSuccessAPI int NULL,APIResponseText varchar(2000)";
                    eTime_ExecuteNonQuery(strSQL);
                }
                else { WriteLog("Error Frappehr-- " + ex.Message); }
            }
        }

        /// <summary>
        /// Sends pending punches in batches of up to 500 as a JSON array to the logs endpoint,
        /// authenticated by the X-API-Key header. Each batch's reply decides the stored status.
        /// </summary>
        public void PostDataToKeka(string TableName, string APIURL, string api_key, bool IsUseEmployeeCode = false)
        {
            WriteLog("Inside PostDataToKeka");
            DataTable DT = new DataTable();
            try
            {
                string strSQL = "Update " + TableName + " set IsSuccessAPI=0 where IsSuccessAPI is null";
                eTime_ExecuteNonQuery(strSQL);
                
                // The query is written against a sample table name, and Replace swaps every
                // occurrence for the real one. With TableName DeviceLogs_2_2024, all four
                // references point to that table.
                strSQL = "SELECT DeviceLogs_1_2024.LogDate, DeviceLogs_1_2024.Direction, DeviceLogs_1_2024.AttDirection, DeviceLogs_1_2024.DeviceLogId, DeviceLogs_1_2024.DeviceId, DeviceLogs_1_2024.UserId, Devices.MachineId FROM DeviceLogs_1_2024 INNER JOIN Devices ON DeviceLogs_1_2024.DeviceId = Devices.DeviceId where IsSuccessAPI=0";
                strSQL = strSQL.Replace("DeviceLogs_1_2024", TableName);
                // Joins Devices to get MachineId, which is sent as the device identifier.
                DT = eTime_ReturnDataTable(strSQL);
                WriteLog("Inside DataTable " + DT.Rows.Count);
                StringBuilder sbBody = new StringBuilder();
                // 1200 pending rows go as three posts of 500, 500 and 200, driven by recordsSent
                // and Math.Min below.
                int batchSize = 500; // Number of records to send in each batch
                int recordCount = DT.Rows.Count; // Get the total number of records
                int recordsSent = 0;
                string APIUrlSuffix = "/v1/logs";

                int IsSuccess = 0;
                string Response = "";

                if (!string.IsNullOrWhiteSpace(api_key) && !string.IsNullOrWhiteSpace(APIURL))
                {
                    
                    while (recordsSent < recordCount)
                    {
                        List<dynamic> jsonDataList = new List<dynamic>();
                        
                        // Never more than what is left. On the last pass of the 1200-row example,
                        // Math.Min(500, 200) gives 200.
                        int recordsToSend = Math.Min(batchSize, recordCount - recordsSent);
                        for (int i = 0; i < recordsToSend; i++)
                        {
                            // Rows are read by absolute index, so each batch covers the next slice
                            // of the fetched table.
                            DataRow dr = DT.Rows[recordsSent + i];
                            string LogDate = Convert.ToDateTime(dr["LogDate"]).ToString("yyyy-MM-ddTHH:mm:ss");
                            string EmployeeCode = Convert.ToString(dr["UserId"]);
                            
                            if (IsUseEmployeeCode == true)
                            {
                                strSQL = "select Employeecode  from Employees where EmployeeCodeInDevice = '" + EscapeSql(EmployeeCode) + "'";
                                EmployeeCode = eTime_ExecuteScalarStr(strSQL);
                            }

                            string MachineId = Convert.ToString(dr["MachineId"]);

                            // 1 means in and 0 means out. Values other than "in" and "out",
                            // including null, which Convert.ToString turns into "", stay 1.
                            int Direction = 1; // Default to 1 (in)

                            // Retrieve Direction value from dr
                            string directionString = Convert.ToString(dr["Direction"]).ToLower();

                            // Check if directionString is not null or empty
                            if (!string.IsNullOrWhiteSpace(directionString))
                            {
                                // Set Direction based on the value in dr
                                Direction = (directionString == "in") ? 1 : (directionString == "out") ? 0 : Direction;
                            }

                            // Prepare the request body
                            var data = new Dictionary<string, object>
                            {
                                { "EmployeeAttendanceNumber", EmployeeCode },
                                { "Timestamp", LogDate },
                                { "DeviceIdentifier", MachineId },
                                { "Status", Direction }
                            };

                            jsonDataList.Add(data);

                        }
                        var options = new RestClientOptions(APIURL)
                        {
                            MaxTimeout = -1
                        };
                        // Convert the array of items to a JSON string
                        string jsonString = Newtonsoft.Json.JsonConvert.SerializeObject(jsonDataList);
                        
                        var client = new RestClient(options);
                        var request = new RestRequest(APIUrlSuffix, Method.Post);
                        request.AddHeader("X-API-Key", api_key??"");
                        request.AddHeader("Content-Type", "application/json");
                        request.AddStringBody(jsonString, DataFormat.Json);
                        // One synchronous post per batch. A null Content would make the Contains
                        // check throw, and the outer catch would end the whole method.
                        RestResponse response = client.Execute(request);
                        WriteLog("Keka Response Status -- " + response.ResponseStatus.ToString());
                        WriteLog("Keka Error Message -- " + response.ErrorMessage);
                        WriteLog("Keka Content -- " + response.Content);
                        // A reply containing "errors" is a failure and its full text is kept. Any
                        // other reply is stored as "Success".
                        if (response.Content.Contains("errors") == true)
                        {
                            Response = response.Content.ToString();
                            IsSuccess = 0;
                        }
                        else
                        {
                            Response = "Success";
                            IsSuccess = 1;
                        }
                        foreach (DataRow dr in DT.Rows)
                        {
                            WriteLog("Zoho Update -- " + TableName);
                            string StrUp = "Update " + TableName + " set IsSuccessAPI=" + IsSuccess.ToString() + ",APIResponseText='" + EscapeSql(Response) + "' where UserId='" + EscapeSql(dr["UserId"].ToString()) + "' and LogDate='" + Convert.ToDateTime(dr["LogDate"]).ToString("yyyy-MM-dd HH:mm:ss") + "'";
                            eTime_ExecuteNonQuery(StrUp);
                        }

                        // Moves the offset forward only after the batch's updates, so the loop
                        // ends once recordsSent reaches recordCount.
                        recordsSent += recordsToSend;
                    }
                }
                else
                {
                    WriteLog("Keka Error");
                }
            }
            catch (Exception ex)
            {
                // Adds the tracking columns when the error mentions IsSuccessAPI, so the next run
                // can filter on them.
                if (ex.Message.ToUpper().Contains("ISSUCCESSAPI") == true)
                {
                    string strSQL = "Alter TABLE " + TableName + " Add IsSuccessAPI int NULL,APIResponseText varchar(2000)";
                    eTime_ExecuteNonQuery(strSQL);
                }
                else { WriteLog("Error Keka-- " + ex.Message); }
            }
        }

        /// <summary>
        /// Sends at most 200 pending punches per call in one post, grouped by employee, with the
        /// token in the body and Basic authentication. The per-employee results in the reply are
        /// written back by DeviceLogId.
        /// </summary>
        public void PostDataToDarwinBox(string TableName, string APIPrivateKey, string APILoginName, string APIPassword, string APIURL, bool IsUseEmployeeCode)
        {
            DataTable DT = new DataTable();            
            try
            { 
                
                string strSQL = "Update " + TableName + " set IsSuccessAPI=0 where IsSuccessAPI is null";
                eTime_ExecuteNonQuery(strSQL);
                                
                        // STRING_AGG joins the canteen device ids into one comma list, such as
                        // "4,7", so their punches can be excluded below.
                        strSQL = "SELECT STRING_AGG(DeviceId, ',') AS CanteenDeviceIds FROM Devices  WHERE DeviceType='Canteen'";
                        string UnwantedDevices = eTime_ExecuteScalarStr(strSQL);
                        // With no canteen devices, the list becomes "0", so the NOT IN clause
                        // still has a value and stays valid SQL.
                        if (string.IsNullOrWhiteSpace(UnwantedDevices))
                        {
                            UnwantedDevices = "0";
                        }
                // TOP 200 limits one call, and the rest wait for later ticks. Only employees whose
                // employment type has IsSyncThirdPartyRestAPI=1 are included.
                strSQL = "Select top 200 LogDate,UserId,DeviceId,DeviceLogId,Direction,AttDirection from  " + TableName + " inner join Employees on  " + TableName + ".UserId=Employees.EmployeeCodeInDevice inner join EmploymentType on Employees.EmployementType=EmploymentType.EmploymentTypeId where (IsSuccessAPI=0 or IsSuccessAPI is null) and IsSyncThirdPartyRestAPI=1 and " + TableName + ".DeviceId not in ("+ UnwantedDevices+ ")";
                        // On one specific machine name, the same query is limited to a single row.
                        if (Environment.MachineName == "DEVBOX-01")
                        {
                            strSQL = "Select top 1 LogDate,UserId,DeviceId,DeviceLogId,Direction,AttDirection from  " + TableName + " inner join Employees on  " + TableName + ".UserId=Employees.EmployeeCodeInDevice inner join EmploymentType on Employees.EmployementType=EmploymentType.EmploymentTypeId where (IsSuccessAPI=0 or IsSuccessAPI is null) and IsSyncThirdPartyRestAPI=1 and " + TableName + ".DeviceId not in (" + UnwantedDevices + ")";

                        }
                WriteLog("strSQL - " + strSQL);
                DT = eTime_ReturnDataTable(strSQL);
                StringBuilder sbBody = new StringBuilder();
                
                // Maps each employee code to the list of its punches, which becomes the data
                // object of the request.
                Dictionary<string, List<object>> request_body = new Dictionary<string, List<object>>();
                foreach (DataRow dr in DT.Rows)
                {
                    // Time with milliseconds and the local UTC offset, such as
                    // "2024-01-05T09:30:00.000+05:30".
                    string LogDate = Convert.ToDateTime(dr["LogDate"]).ToString("yyyy-MM-ddTHH:mm:ss.fffzzz");
                    string EmployeeCode = Convert.ToString(dr["UserId"]);

                    if (IsUseEmployeeCode == true)
                    {
                        strSQL = "select Employeecode  from Employees where EmployeeCodeInDevice = '" + EscapeSql(EmployeeCode) + "'";
                        EmployeeCode = eTime_ExecuteScalarStr(strSQL);
                    }

                    string DeviceLogId = Convert.ToString(dr["DeviceLogId"]);
                    string DeviceId = Convert.ToString(dr["DeviceId"]);
                    string Direction = dr["Direction"] == DBNull.Value ? "in" : Convert.ToString(dr["Direction"]);
                    string AttDirection = dr["AttDirection"] == DBNull.Value ? "in" : Convert.ToString(dr["AttDirection"]);
                    // AttDirection alone decides the event type: "in" gives "0", "out" gives "1",
                    // and anything else gives an empty string. A null AttDirection was already
                    // turned into "in", so it gives "0".
                    if(AttDirection.ToLower().Trim() == "in")
                    {
                        Direction = "0";
                    }
                    else if(AttDirection.ToLower().Trim() == "out")
                    {
                        Direction = "1";
                    }
                    else
                    {
                        Direction = "";
                    }

                    string DeviceName = eTime_ExecuteScalarStr("select devicesname from devices where deviceid= " + DeviceId);
                    string logtext = LogDate + "," + EmployeeCode + "," + DeviceName + "," + Direction;
                    string request_body_key = EmployeeCode;
                    // One punch entry. DeviceLogId is sent as refId, which the reply echoes back
                    // as ref_id.
                    var request_body_value = new
                    {
                        refId = DeviceLogId,
                        eventDate = LogDate,
                        locationCode = DeviceName,
                        eventType = Direction
                    };
                    // Creates the list the first time a code appears. Two punches by E01 and one
                    // by E02 give {"E01":[p1,p2],"E02":[p3]}.
                    if (!request_body.ContainsKey(request_body_key))
                    {
                        // Add the list if it's not present in the dictionary
                        request_body[request_body_key] = new List<object>();
                    }

                    // Add the value to the appropriate list based on the key
                    request_body[request_body_key].Add(request_body_value);

                }
                // Posts only when rows were fetched, so an empty table makes no HTTP call.
                if (DT.Rows.Count > 0)
                {
                    // The login name and password go as HTTP Basic credentials, while
                    // APIPrivateKey travels as the token field of the body.
                    var options = new RestClientOptions(APIURL)
                    {
                        Authenticator = new HttpBasicAuthenticator(APILoginName, APIPassword)
                    };
                    var client = new RestClient(options);
                    // No resource path is given, so the post goes to APIURL itself.
                    var request = new RestRequest();
                    request.Method = Method.Post;
                    request.AddHeader("Content-Type", "application/json");
                    // The body shape is {"token": key, "data": {employee code: [punches]}}.
                    string jsonString = Newtonsoft.Json.JsonConvert.SerializeObject(new { token = APIPrivateKey, data = request_body });
                    WriteLog(Newtonsoft.Json.JsonConvert.SerializeObject(request_body));
                    request.AddParameter("application/json", jsonString, ParameterType.RequestBody);
                    RestResponse response = client.Execute(request);

                    try
                    {
                        // The reply is expected to carry status, message and attendance_status,
                        // the last keyed by employee code with ref_id, status and message for
                        // each.
                        var responseObject = Newtonsoft.Json.JsonConvert.DeserializeObject<Response>(response.Content);
                        var respstatus = responseObject.status;
                        var attendanceStatus = responseObject.attendance_status;
                        string responseMessage = responseObject.message;
                        WriteLog("message-->" + responseMessage);
                        // Each employee in attendance_status gets one result, which is applied to
                        // all of that employee's rows in this batch.
                        foreach (var item in attendanceStatus)
                        {
                            string empcode = item.Key;
                            string refId = item.Value.ref_id;
                            var status = item.Value.status;
                            string Response = item.Value.message;
                            int IsSuccess = 0;
                            // Case-sensitive: only a message containing lower-case "success" marks
                            // the rows as sent.
                            if (Response.Contains("success"))
                            {
                                IsSuccess = 1;
                            }
                            // Stored text joins the message and the echoed ref_id, for example
                            // "success and refId-123".
                            string APIResponseText = Response + " and refId-" + refId;

                            // DataTable.Select also uses doubled single quotes inside string
                            // literals, so EscapeSql fits this filter. Each matching row is
                            // updated by its DeviceLogId.
                            foreach (DataRow dr in DT.Select("UserId='" + EscapeSql(empcode) + "'"))
                            {
                                string StrUp = string.Format(
                                    "Update {0} set IsSuccessAPI={1},APIResponseText='{2}' where DeviceLogId={3}",
                                    TableName, IsSuccess, EscapeSql(APIResponseText), dr["DeviceLogId"].ToString());

                                eTime_ExecuteNonQuery(StrUp);
                            }
                       }
                    }
                    catch (Exception ex)
                    {
                        WriteLog("Error -- " + ex.Message);
                        WriteLog("responseContent -- " + response.Content);
                    }

                }
            }
            catch (Exception ex)
            {

                WriteLog("Error -- " + ex.Message);
            }
        }

        /// <summary>
        /// Gets a bearer token with the password grant, then posts pending punches in batches of up
        /// to 500 to the Rollovershift endpoint and writes a status back for every fetched row.
        /// </summary>
        public void PostDataToAdrenalin(string TableName, string APIURL, string APILoginName, string APIPassword, bool IsUseEmployeeCode = false)
        {
            WriteLog("Inside PostDataToAdrenalin");
            DataTable DT = new DataTable();
            try
            {
                string strSQL = "Update " + TableName + " set IsSuccessAPI=0 where IsSuccessAPI is null";
                eTime_ExecuteNonQuery(strSQL);

                strSQL = "Select * from   " + TableName + " where IsSuccessAPI=0";
                DT = eTime_ReturnDataTable(strSQL);
                WriteLog("Inside DataTable " + DT.Rows.Count);
                StringBuilder sbBody = new StringBuilder();
                int batchSize = 500; // Number of records to send in each batch
                int recordCount = DT.Rows.Count; // Get the total number of records
                int recordsSent = 0;
                

                int IsSuccess = 0;
                string Response = "";

                // The token call reuses ZohoTokenResponse only to read its access_token. A null
                // result skips sending, and the rows stay pending.
                ZohoTokenResponse tokenResponse = getaccess_Aderlintoken(APIURL,APILoginName,APIPassword, "password");
                if (tokenResponse != null)
                {
                    string APIUrlSuffix = "/Attendance/Rollovershift";
                    WriteLog("After access_token");
                    while (recordsSent < recordCount)
                    {
                        List<Dictionary<string, string>> jsonDataList = new List<Dictionary<string, string>>();
                        int recordsToSend = Math.Min(batchSize, recordCount - recordsSent);
                        for (int i = 0; i < recordsToSend; i++)
                        {
                            // Rows are read by absolute index into the fetched table, one slice
                            // per batch.
                            DataRow dr = DT.Rows[recordsSent + i];
                            string LogDate = Convert.ToDateTime(dr["LogDate"]).ToString("yyyy-MM-dd HH:mm:ss");
                            string EmployeeCode = Convert.ToString(dr["UserId"]);
                            
                            if (IsUseEmployeeCode == true)
                            {
                                strSQL = "select Employeecode  from Employees where EmployeeCodeInDevice = '" + EscapeSql(EmployeeCode) + "'";
                                EmployeeCode = eTime_ExecuteScalarStr(strSQL);
                            }

                            string DeviceLogId = Convert.ToString(dr["DeviceLogId"]);
                            string DeviceId = Convert.ToString(dr["DeviceId"]);

                            string Direction = dr["Direction"] == DBNull.Value ? "in" : Convert.ToString(dr["Direction"]);
                            // AttDirection is what gets sent, lower-cased and trimmed as
                            // Punchtype. A null value becomes "in".
                            string AttDirection = dr["AttDirection"] == DBNull.Value ? "in" : Convert.ToString(dr["AttDirection"]);

                            string DeviceName = eTime_ExecuteScalarStr("select devicesname from devices where deviceid= " + DeviceId);

                            string logtext = LogDate + "," + EmployeeCode + "," + DeviceName + "," + Direction;

                            // Each punch is sent as an object with the three string keys Empid,
                            // Punchtime and Punchtype.
                            var data = new Dictionary<string, string>
                            {
                                { "Empid", EmployeeCode },
                                { "Punchtime", LogDate },
                                { "Punchtype", AttDirection.ToLower().Trim() }
                            };
                            jsonDataList.Add(data);

                        }
                        var options = new RestClientOptions(APIURL)
                        {
                            MaxTimeout = -1
                        };
                        string jsonString = Newtonsoft.Json.JsonConvert.SerializeObject(jsonDataList);


                        var client = new RestClient(options);
                        var request = new RestRequest(APIUrlSuffix, Method.Post);
                        // Sends the token from the first call as a bearer token on every batch.
                        request.AddHeader("Authorization", "Bearer " + tokenResponse.access_token);
                        request.AddHeader("Accept", "application/json");
                        request.AddHeader("Content-Type", "application/json");
                        request.AddStringBody(jsonString, DataFormat.Json);
                        WriteLog("Adrenalin requestData -- " + jsonString.ToString());
                        RestResponse response = client.Execute(request);
                        // The reply must be a JSON array. An empty array makes index 0 throw, and
                        // the outer catch ends the run.
                        var responseData = Newtonsoft.Json.JsonConvert.DeserializeObject<List<AdernlinAPIResponse>>(response.Content);
                        // The first element's Success flag decides the status for the whole batch.
                        bool responsesuccess = responseData[0].Success;
                        WriteLog("Adrenalin Response Status -- " + response.ResponseStatus.ToString());
                        WriteLog("Adrenalin Error Message -- " + response.ErrorMessage);
                        WriteLog("Adrenalin Content -- " + response.Content);
                        Response = response.Content;
                        if (responsesuccess)
                        {
                            IsSuccess = 1;
                        }
                        else
                        {
                            IsSuccess = 0;
                        }

                        // Advances to the next slice. The loop ends when every fetched row has
                        // been included in a batch.
                        recordsSent += recordsToSend;
                    }
                    // After all batches, each fetched row is updated by UserId and LogDate with
                    // the IsSuccess and Response values held when the loop ended.
                    foreach (DataRow dr in DT.Rows)
                    {
                        WriteLog("Zoho Update -- " + TableName);
                        string StrUp = "Update " + TableName + " set IsSuccessAPI=" + IsSuccess.ToString() + ",APIResponseText='" + EscapeSql(Response) + "' where UserId='" + EscapeSql(dr["UserId"].ToString()) + "' and LogDate='" + Convert.ToDateTime(dr["LogDate"]).ToString("yyyy-MM-dd HH:mm:ss") + "'";
                        eTime_ExecuteNonQuery(StrUp);
                    }

                }
                else { WriteLog("Adrenalin Access_token is NULL , Regenerate refresh_token again and put in DB_Tabl"); }

            }
            catch (Exception ex)
            {
                // Adds the tracking columns when the error mentions IsSuccessAPI.
                if (ex.Message.ToUpper().Contains("ISSUCCESSAPI") == true)
                {
                    string strSQL = "Alter TABLE " + TableName + " Add IsSuccessAPI int NULL,APIResponseText varchar(2000)";
                    eTime_ExecuteNonQuery(strSQL);
                }
                else { WriteLog("Error -- " + ex.Message); }
            }
        }

        /// <summary>
        /// Exchanges the refresh token for an access token, then posts pending punches in batches
        /// of up to 500 to the bulk attendance import as a form field holding JSON.
        /// </summary>
        public void PostDataToZoho(string TableName, string APIURL, string client_id, string client_secret, string refresh_token, string ZohoAPICountryExtension, bool IsUseEmployeeCode = false)
        {
            WriteLog("Inside PostDataToZoho");
            DataTable DT = new DataTable();
            try
            {
                // Every ".in" in the URL is replaced with the configured extension. With ".eu", a
                // host ending in ".in" ends in ".eu" instead.
                APIURL = APIURL.Replace(".in", ZohoAPICountryExtension); //".in" = ".eu" 
                string strSQL = "Update " + TableName + " set IsSuccessAPI=0 where IsSuccessAPI is null";
                eTime_ExecuteNonQuery(strSQL);

                strSQL = "Select * from   " + TableName + " where IsSuccessAPI=0";
                DT = eTime_ReturnDataTable(strSQL);
                WriteLog("Inside DataTable "+ DT.Rows.Count);                StringBuilder sbBody = new StringBuilder();
                int batchSize = 500; // Number of records to send in each batch
                int recordCount = DT.Rows.Count; // Get the total number of records
                int recordsSent = 0;
                
                int IsSuccess = 0;
                string Response = "";

                // The token request goes to the settings URL after the country swap. A null result
                // skips sending.
                ZohoTokenResponse tokenResponse = Getaccess_token(APIURL, client_id, client_secret, refresh_token);
                if (tokenResponse != null)
                {
                    // Uploads go to a fixed host, not the settings URL, with the same country swap
                    // applied.
                    APIURL = "https://people.zoho.in";
                    APIURL = APIURL.Replace(".in", ZohoAPICountryExtension); //".in" = ".eu" 
                    // The dateFormat in the query matches the "yyyy-MM-dd HH:mm:ss" format of
                    // LogDate below, so the two must be changed together.
                    string APIUrlSuffix = "/people/api/attendance/bulkImport?dateFormat=yyyy-MM-dd HH:mm:ss";
                    WriteLog("After access_token");
                    while (recordsSent < recordCount)
                    {
                        List<Dictionary<string, string>> jsonDataList = new List<Dictionary<string, string>>();
                        int recordsToSend = Math.Min(batchSize, recordCount - recordsSent);
                        for (int i = 0; i < recordsToSend; i++)
                        {
                            DataRow dr = DT.Rows[recordsSent + i];
                            string LogDate = Convert.ToDateTime(dr["LogDate"]).ToString("yyyy-MM-dd HH:mm:ss");
                            string EmployeeCode = Convert.ToString(dr["UserId"]);
                            
                            if (IsUseEmployeeCode == true)
                            {
                                strSQL = "select Employeecode  from Employees where EmployeeCodeInDevice = '" + EscapeSql(EmployeeCode) + "'";
                                EmployeeCode = eTime_ExecuteScalarStr(strSQL);
                            }

                            string DeviceLogId = Convert.ToString(dr["DeviceLogId"]);
                            string DeviceId = Convert.ToString(dr["DeviceId"]);

                            string AttDirection = dr["AttDirection"] == DBNull.Value ? "in" : Convert.ToString(dr["AttDirection"]);

                            string DeviceName = eTime_ExecuteScalarStr("select devicesname from devices where deviceid= " + DeviceId);

                            // A blank value or exactly "in" becomes a checkIn entry. Any other
                            // value becomes a checkOut entry with the same time.
                            if (AttDirection.Trim() == "" || AttDirection.Trim() == "in")
                            {
                                var dataIn = new Dictionary<string, string>
                                {
                                    { "empId", EmployeeCode },
                                    { "checkIn", LogDate }
                                };

                                jsonDataList.Add(dataIn);
                            }
                            else
                            {
                                var dataOut = new Dictionary<string, string>
                                {
                                    { "empId", EmployeeCode },
                                    { "checkOut", LogDate }
                                };

                                jsonDataList.Add(dataOut);
                            }

                        }
                        var options = new RestClientOptions(APIURL)
                        {
                            MaxTimeout = -1
                        };
                        string jsonString = Newtonsoft.Json.JsonConvert.SerializeObject(jsonDataList);
                        WriteLog(jsonString);

                        var client = new RestClient(options);
                        var request = new RestRequest(APIUrlSuffix, Method.Post);
                        // Zoho expects its own header scheme, "Zoho-oauthtoken <token>", not
                        // "Bearer".
                        request.AddHeader("Authorization", "Zoho-oauthtoken " + tokenResponse.access_token);
                        request.AddHeader("Content-Type", "application/x-www-form-urlencoded");
                        // The JSON array travels as the form field "data". The true argument asks
                        // RestSharp to URL-encode it.
                        request.AddParameter("data", jsonString, true);
                        WriteLog("Zoho requestData -- " + jsonString.ToString());
                        RestResponse response = client.Execute(request);
                        // The reply's response field is compared as text. Only exactly "success"
                        // counts.
                        var responseData = Newtonsoft.Json.JsonConvert.DeserializeObject<ZohoAPIResponse>(response.Content);
                        string responseMessage = responseData.response.ToString();
                        WriteLog("Zoho Response Status -- " + response.ResponseStatus.ToString());
                        WriteLog("Zoho Error Message -- " + response.ErrorMessage);
                        WriteLog("Zoho Content -- " + response.Content);
                        Response = responseMessage;
                        if (responseMessage == "success")
                        {
                            IsSuccess = 1;
                        }
                        else
                        {
                            IsSuccess = 0;
                        }

                        // Moves the offset by the batch size so the next pass starts at the first
                        // unsent row.
                        recordsSent += recordsToSend;
                    }
                    // Each row is matched by UserId and LogDate and receives the status and text
                    // held after the batch loop.
                    foreach (DataRow dr in DT.Rows)
                    {
                        WriteLog("Zoho Update -- " + TableName);
                        string StrUp = "Update " + TableName + " set IsSuccessAPI=" + IsSuccess.ToString() + ",APIResponseText='" + EscapeSql(Response) + "' where UserId='" + EscapeSql(dr["UserId"].ToString()) + "' and LogDate='" + Convert.ToDateTime(dr["LogDate"]).ToString("yyyy-MM-dd HH:mm:ss") + "'";
                            
                        eTime_ExecuteNonQuery(StrUp);
                    }
                }
                else { WriteLog("ZOHO Access_token is NULL , Regenerate refresh_token again and put in DB_Tabl"); }

            }
            catch (Exception ex)
            {
                // Adds the tracking columns when the error mentions IsSuccessAPI.
                if (ex.Message.ToUpper().Contains("ISSUCCESSAPI") == true)
                {
                    string strSQL = "Alter TABLE " + TableName + " Add IsSuccessAPI int NULL,APIResponseText varchar(2000)";
                    eTime_ExecuteNonQuery(strSQL);
                }
                else { WriteLog("Error -- " + ex.Message); }
            }
        }

        //This function used to get an access token from the refresh token for uploading the attendance.
        public ZohoTokenResponse Getaccess_token(string APIURL, string client_id, string client_secret, string refresh_token)
        {
            // Posts the refresh-token grant to /oauth/v2/token on the given base URL, with every
            // value in the query string.
            var options = new RestClientOptions(APIURL)
            {
                MaxTimeout = -1
            };
            var client = new RestClient(options);
            var request = new RestRequest("/oauth/v2/token?refresh_token=" + refresh_token + "&client_id=" + client_id + "&client_secret=" + client_secret + "&grant_type=refresh_token", Method.Post);
            RestResponse response = client.Execute(request);
            // Returns whatever the reply deserialises to. Callers treat null as "no token" and
            // skip sending.
            ZohoTokenResponse result = Newtonsoft.Json.JsonConvert.DeserializeObject<ZohoTokenResponse>(response.Content);
            return result;
        }
        /// <summary>
        /// Gets a bearer token with the OAuth password grant. The three values are sent URL-encoded
        /// in a form body to /Adrenalintoken.
        /// </summary>
        public ZohoTokenResponse getaccess_Aderlintoken(string apiurl, string username, string password, string grant_type)
        {
            var options = new RestClientOptions(apiurl)
            {
                MaxTimeout = -1
            };
            var client = new RestClient(options);
            var request = new RestRequest("/Adrenalintoken", Method.Post);
            request.AddHeader("Content-Type", "application/x-www-form-urlencoded");
            request.AddHeader("Accept", "application/json");
            request.AddParameter("grant_type", grant_type, true);
            request.AddParameter("username", username, true);
            request.AddParameter("password", password, true);
            RestResponse response = client.Execute(request);
            // The reply is read into ZohoTokenResponse, because only its access_token field is
            // needed by PostDataToAdrenalin.
            ZohoTokenResponse result = Newtonsoft.Json.JsonConvert.DeserializeObject<ZohoTokenResponse>(response.Content);
            return result;
        }

        /// <summary>
        /// Fetches a JWT with Basic client credentials, then posts pending punches in batches of up
        /// to 500 to SynSwipes, wrapped in a result array.
        /// </summary>
        public void PostDataToZinghr(string TableName, string APIURL, string client_id, string client_secret, bool IsUseEmployeeCode = false)
        {
            WriteLog("Inside PostDataToZinghr");
            DataTable DT = new DataTable();
            try
            {
                string strSQL = "Update " + TableName + " set IsSuccessAPI=0 where IsSuccessAPI is null";
                eTime_ExecuteNonQuery(strSQL);

                strSQL = "Select * from   " + TableName + " where IsSuccessAPI=0";
                DT = eTime_ReturnDataTable(strSQL);
                WriteLog("Inside DataTable " + DT.Rows.Count);
                StringBuilder sbBody = new StringBuilder();
                int batchSize = 500; // Number of records to send in each batch
                int recordCount = DT.Rows.Count; // Get the total number of records
                int recordsSent = 0;

                int IsSuccess = 0;
                string Response = "";

                // A null token response skips sending, and the rows stay pending.
                ZinghrApiResponse tokenResponse = GenerateJWTToken(APIURL, client_id, client_secret);
                if (tokenResponse != null)
                {
                    string APIUrlSuffix = "/etl/api/v2/TNA/SynSwipes";
                    while (recordsSent < recordCount)
                    {
                        List<Dictionary<string, string>> jsonDataList = new List<Dictionary<string, string>>();
                        int recordsToSend = Math.Min(batchSize, recordCount - recordsSent);
                        for (int i = 0; i < recordsToSend; i++)
                        {
                            DataRow dr = DT.Rows[recordsSent + i];
                            string LogDate = Convert.ToDateTime(dr["LogDate"]).ToString("yyyy-MM-dd HH:mm:ss");

                            string EmployeeCode = Convert.ToString(dr["UserId"]);

                            if (IsUseEmployeeCode == true)
                            {
                                strSQL = "select Employeecode from Employees where EmployeeCodeInDevice = '" + EscapeSql(EmployeeCode) + "'";
                                EmployeeCode = eTime_ExecuteScalarStr(strSQL);
                            }

                            string DeviceLogId = Convert.ToString(dr["DeviceLogId"]);
                            string DeviceId = Convert.ToString(dr["DeviceId"]);

                            string Direction = dr["AttDirection"] == DBNull.Value ? "in" : Convert.ToString(dr["AttDirection"]);
                            // Exact, case-sensitive match: only "in" (or null, which became "in")
                            // maps to "0", and every other value maps to "1".
                            if (Direction == "in")
                            {
                                Direction = "0";
                            }
                            else
                            {
                                Direction = "1";
                            }

                            string DeviceName = eTime_ExecuteScalarStr("select devicesname from devices where deviceid= " + DeviceId);

                            // The punch time fills both the swipe and receive times. DeviceId goes
                            // as TerminalId and DeviceLogId as UniqueId, and location and source
                            // are sent empty.
                            var dataInOutFlag = new Dictionary<string, string>
                            {
                                { "empIdentification", EmployeeCode },
                                { "SwipeReceiveDateTime", LogDate },
                                { "SwipeDateTime", LogDate },
                                { "TerminalId", DeviceId },
                                { "UniqueId", DeviceLogId },
                                { "SwipeLocation", "" },
                                { "InOutFlag", Direction },
                                { "Source", "" }
                            };

                            jsonDataList.Add(dataInOutFlag);

                        }
                        var options = new RestClientOptions(APIURL)
                        {
                            MaxTimeout = -1
                        };
                        // The body shape is {"result":[…]}, indented.
                        string jsonString = Newtonsoft.Json.JsonConvert.SerializeObject(new { result = jsonDataList }, Newtonsoft.Json.Formatting.Indented);
                        WriteLog(jsonString);

                        var client = new RestClient(options);
                        var request = new RestRequest(APIUrlSuffix, Method.Post);
                        // The JWT is taken from the Data field of the token response.
                        request.AddHeader("Authorization", "Bearer " + tokenResponse.Data);
                        request.AddHeader("Content-Type", "application/json");
                        request.AddParameter("application/json", jsonString, ParameterType.RequestBody);
                        WriteLog("Zinghr requestData -- " + jsonString.ToString());
                        RestResponse response = client.Execute(request);
                        var responseData = Newtonsoft.Json.JsonConvert.DeserializeObject<ZingApiResponse>(response.Content);
                        // Any positive Code means the batch was accepted. The Message is stored
                        // whether the batch succeeded or not.
                        int responseMessage = responseData.Code;
                        WriteLog("Zinghr Response Status -- " + response.ResponseStatus.ToString());
                        WriteLog("Zinghr Error Message -- " + response.ErrorMessage);
                        WriteLog("Zinghr Content -- " + response.Content);
                        if (responseMessage > 0)
                        {
                            IsSuccess = 1;
                            Response = responseData.Message;
                        }
                        else
                        {
                            IsSuccess = 0;
                            Response = responseData.Message;
                        }

                        // Advances past the batch just posted.
                        recordsSent += recordsToSend;
                    }

                    // Each fetched row is matched by UserId and LogDate and receives the status
                    // and message held after the loop.
                    foreach (DataRow dr in DT.Rows)
                    {
                        WriteLog("Zinghr Update -- " + TableName);
                        string StrUp = "Update " + TableName + " set IsSuccessAPI=" + IsSuccess.ToString() + ",APIResponseText='" + EscapeSql(Response) + "' where UserId='" + EscapeSql(dr["UserId"].ToString()) + "' and LogDate='" + Convert.ToDateTime(dr["LogDate"]).ToString("yyyy-MM-dd HH:mm:ss") + "'";

                        eTime_ExecuteNonQuery(StrUp);
                    }
                }
                else { WriteLog("Zinghr Access_token is NULL , Regenerate refresh_token again and put in DB_Tabl"); }

            }
            catch (Exception ex)
            {
                // Adds the tracking columns when the error mentions IsSuccessAPI.
                if (ex.Message.ToUpper().Contains("ISSUCCESSAPI") == true)
                {
                    string strSQL = "Alter TABLE " + TableName + " Add IsSuccessAPI int NULL,APIResponseText varchar(2000)";
                    eTime_ExecuteNonQuery(strSQL);
                }
                else { WriteLog("Error -- " + ex.Message); }
            }
        }        

        /// <summary>
        /// GETs a JWT scoped by apiPermission=sswp. The client id and secret are base64 "id:secret"
        /// in a Basic header.
        /// </summary>
        public ZinghrApiResponse GenerateJWTToken(string APIURL, string client_id, string client_secret)
        {            
            var options = new RestClientOptions(APIURL)
            {
                MaxTimeout = -1
            };
            var client = new RestClient(options);
            var request = new RestRequest("/etl/api/v2/Auth/GenerateJWTToken?apiPermission=sswp", Method.Get);
            // For example, client id "a" and secret "b" become "YTpi".
            string auth = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(client_id + ":" + client_secret));
            request.AddHeader("Authorization", "Basic " + auth);
            RestResponse response = client.Execute(request);
            // Returns the deserialised reply, whose Data field holds the JWT used by
            // PostDataToZinghr.
            ZinghrApiResponse result = Newtonsoft.Json.JsonConvert.DeserializeObject<ZinghrApiResponse>(response.Content);
            return result;
        }

        /// <summary>
        /// Uses a two-step token exchange, then posts pending punches in batches of up to 250 with
        /// a tenant code. It writes back per-punch results from the reply, keyed by employee number
        /// and punch time.
        /// </summary>
        public void PostDataToTCS(string TableName, string APIURL, string APILoginName, string APIPassword, string username, string password, string APIPrivateKey, string DomainName, string TenantCode)
        {
            WriteLog("Inside PostDataToTCS");
            DataTable DT = new DataTable();
            try
            {
                // Adds the APIUpdatedOn column through the try-catch variant of the executor, so
                // the statement can run on every call.
                string strSQL = "alter table " + TableName + " Add APIUpdatedOn DateTime";
                eTime_ExecuteNonQueryWithTryCatch(strSQL);

                // Also resets rows whose stored reply contains "html", so they are sent again in
                // this run.
                strSQL = "Update " + TableName + " set IsSuccessAPI=0 where (IsSuccessAPI is null or APIResponseText like '%html%')"; //added APIResponseText for failed when insert network not available case.
                eTime_ExecuteNonQuery(strSQL);

                // Same selection as the generic path: only punches with a device, location,
                // employee and category, with IsSyncThirdPartyAPI=1.
                strSQL = "Select Devices.DeviceId,DeviceLogId,AttDirection,LocationName,UserId,LogDate,DownloadDate,EmployeeCode from   " + TableName + " inner join Devices on " + TableName + ".DeviceId=Devices.DeviceId  INNER JOIN     Locations ON Devices.DeviceLocation = Locations.LocationId  INNER JOIN                   Employees ON " + TableName + ".UserId = Employees.EmployeeCodeInDevice  INNER JOIN  Categories ON Employees.CategoryId = Categories.CategoryId where (IsSuccessAPI=0 or IsSuccessAPI is null) and IsSyncThirdPartyAPI=1";
                DT = eTime_ReturnDataTable(strSQL);
                WriteLog("Inside DataTable TableName - " + TableName + " and Total Records Count - " + DT.Rows.Count);                
                StringBuilder sbBody = new StringBuilder();
                int batchSize = 250; // Number of records to send in each batch
                int recordCount = DT.Rows.Count; // Get the total number of records
                int recordsSent = 0;

                int IsSuccess = 0;

                // The first token comes from the /token password grant. An empty string stops the
                // method before any punch is sent.
                string tcstoken = GetTCSAccess_token(APIURL, APILoginName, APIPassword, APIPrivateKey);
                if (tcstoken == "")
                {
                    return;
                }
                // The second token is requested with the first one as bearer, and is later sent as
                // the access_token query value.
                TCSAPITokenResponse tokenResponse = GetTCSAPIToken(APIURL, username, password, tcstoken, DomainName);
                if (tokenResponse.Tokens.access_token != null)
                {
                    // The upload path is built from DomainName, for example
                    // "/t/<DomainName>/1/api/v1/tms/uploadBulkAttendance".
                    string APIUrlSuffix = "/t/" + DomainName + "/1/api/v1/tms/uploadBulkAttendance";
                    while (recordsSent < recordCount)
                    {
                        List<AttendanceData> jsonDataList = new List<AttendanceData>();
                        int recordsToSend = Math.Min(batchSize, recordCount - recordsSent);
                        for (int i = 0; i < recordsToSend; i++)
                        {
                            DataRow dr = DT.Rows[recordsSent + i];
                            // The punch is split into a date and a time. 2024-01-05 09:30:00 gives
                            // "05-01-2024" and "09:30:00".
                            string punchdate = Convert.ToDateTime(dr["LogDate"]).ToString("dd-MM-yyyy");
                            string punchtime = Convert.ToDateTime(dr["LogDate"]).ToString("HH:mm:ss");
                            string EmployeeCode = Convert.ToString(dr["UserId"]);
                            string DeviceLogId = Convert.ToString(dr["DeviceLogId"]);
                            string DeviceId = Convert.ToString(dr["DeviceId"]);
                            // Null becomes "IN", blank or whitespace becomes "BOTH", "in" in any
                            // case becomes "IN", and every other value becomes "OUT".
                            string Direction = dr["AttDirection"] == DBNull.Value ? "in" : Convert.ToString(dr["AttDirection"]);

                            if (string.IsNullOrWhiteSpace(Direction))
                            {
                                Direction = "BOTH";
                            }
                            else
                            {
                                if (Direction.ToLower() == "in") { Direction = "IN"; } else { Direction = "OUT"; }

                            }
                            // Each punch goes as an AttendanceData item, and its location field
                            // carries the DeviceLogId.
                            AttendanceData attendanceData = new AttendanceData
                            {
                                empNum = EmployeeCode,
                                clockDate = punchdate,
                                clockTime = punchtime,
                                indicator = Direction,
                                location = DeviceLogId
                            };
                            jsonDataList.Add(attendanceData);

                        }

                        // A tenant code returned with the API token replaces the one from
                        // settings, for this batch and all later ones.
                        string _tenantcode = tokenResponse.TenantCode;
                        if (!string.IsNullOrWhiteSpace(_tenantcode))
                        {
                            TenantCode = _tenantcode;
                        }

                        AttendanceRequest attendanceRequest = new AttendanceRequest
                        {
                            tenantCode = TenantCode,
                            attendanceDataList = jsonDataList
                        };



                        var options = new RestClientOptions(APIURL)
                        {
                            MaxTimeout = -1
                        };
                        string jsonString = Newtonsoft.Json.JsonConvert.SerializeObject(attendanceRequest);

                        var client = new RestClient(options);
                        var request = new RestRequest(APIUrlSuffix, Method.Post);
                        // Both tokens are used: the first as the bearer header and the second as
                        // the access_token query value.
                        request.AddHeader("Authorization", "Bearer " + tcstoken);
                        request.AddHeader("Content-Type", "application/json");
                        request.AddParameter("access_token", tokenResponse.Tokens.access_token, ParameterType.QueryString); //added for additional framework authorization format
                        request.AddParameter("application/json", jsonString, ParameterType.RequestBody);

                        RestResponse response = client.Execute(request);
                        WriteLog(string.Format("tcs Update TableName -- {0}  tcs Response Status -- {1} and tcs Error Message -- {2} and tcs Content -- {3}", TableName, response.ResponseStatus, response.ErrorMessage, response.Content));
                        // When the endpoint denies access, the method returns at once. This batch
                        // and all later ones stay pending for the next tick.
                        if (response != null && response.ResponseStatus == ResponseStatus.Error && response.Content != null && response.Content.Contains("Access failure for API"))
                        {
                            return; //wait to next process due to no permission for this end point.
                        }
                        // The offset moves on whether or not results are written, so an unparsed
                        // batch is not resent within this run.
                        recordsSent += recordsToSend;
                        // Results are read only when the reply mentions tenantCode, meaning it
                        // echoes the request shape with per-item results. Otherwise the batch's
                        // rows stay at 0.
                        if (response.Content.Contains("tenantCode"))
                        {
                            IsSuccess = 0;
                            int statusCode = (int)(response.StatusCode);
                            var responseData = Newtonsoft.Json.JsonConvert.DeserializeObject<AttendanceRequest>(response.Content);
                            foreach (var data in responseData.attendanceDataList)
                            {
                                try
                                {
                                    string datamsg = data.message;
                                    string APIResponseText = data.message + " " + data.uploadFlag;
                                    // An uploadFlag of "Y" sets the status to 1.
                                    IsSuccess = data.uploadFlag == "Y" ? 1 : IsSuccess;

                                    // Stored text longer than 50 characters is replaced by an
                                    // empty string.
                                    if (APIResponseText.Length > 50)
                                    {
                                        APIResponseText = "";
                                    }

                                    // Messages saying uploaded, invalid employee number or data
                                    // already present all count as done, so those punches are not
                                    // sent again.
                                    if (datamsg.Contains("UPLOADED") || datamsg.Contains("Invalid empNum") || datamsg.Contains("Data Exists"))
                                    {
                                        IsSuccess = 1;
                                    }
                                    string _ldate = "1900-01-01";
                                    // Rebuilds the stored punch time from the echoed date and
                                    // time: "05-01-2024" and "09:30:00" give "2024-01-05
                                    // 09:30:00", which is matched against LogDate.
                                    _ldate = data.clockDate.Split('-')[2] + "-" + data.clockDate.Split('-')[1] + "-" + data.clockDate.Split('-')[0] + " " + data.clockTime;
                                    // Besides the status and text, this records the update time in
                                    // APIUpdatedOn.
                                    string StrUp = "Update " + TableName + " set IsSuccessAPI=" + IsSuccess.ToString() + ",APIResponseText='" + EscapeSql(APIResponseText) + "',APIUpdatedOn='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' where UserId='" + EscapeSql(data.empNum) + "' and LogDate='" + EscapeSql(_ldate) + "'";
                                    eTime_ExecuteNonQuery(StrUp);
                                }
                                catch (Exception ex)
                                {
                                    // A malformed result item is logged, and the remaining items
                                    // are still processed.
                                    WriteLog("TCS attendanceData Error-->" + ex.Message);
                                }
                            }
                        }
                    }
                }
                else { WriteLog("TCS Access_token is NULL , Regenerate refresh_token again and put in DB_Tabl"); }

            }
            catch (Exception ex)
            {
                // Any other failure, such as an unreadable token reply, ends the run here, and
                // unsent rows stay pending.
                WriteLog("TCS Error -- " + ex.Message);
            }
        }

        /// <summary>
        /// Password grant against /token. APIPrivateKey is put after "Basic " as given, so it must
        /// already be in the encoded form the server expects.
        /// </summary>
        public static string GetTCSAccess_token(string APIURL, string username, string password, string APIPrivateKey)
        {
            var options = new RestClientOptions(APIURL)
            {
                MaxTimeout = -1
            };
            var client = new RestClient(options, headers =>
            {
                // The configure-headers callback sets Connection: close on the client's default
                // headers, so each token call uses a new connection.
                headers.ConnectionClose = true; // This will set 'Connection: close'
            });
            var request = new RestRequest("/token", Method.Post);
            request.AddHeader("Authorization", "Basic " + APIPrivateKey);
            request.AddHeader("Content-Type", "application/x-www-form-urlencoded");
            request.AddParameter("grant_type", "password", true);
            request.AddParameter("username", username, true);
            request.AddParameter("password", password, true);
            RestResponse response = client.Execute(request);
            TCSTokenResponse data = Newtonsoft.Json.JsonConvert.DeserializeObject<TCSTokenResponse>(response.Content);
            // Returns only the access_token field. The caller stops sending when it is an empty
            // string.
            return data.access_token;

        }

        /// <summary>
        /// Second step of the token exchange. It posts to the tenant's apitoken path with the first
        /// token as bearer and the user credentials in the query string.
        /// </summary>
        public static TCSAPITokenResponse GetTCSAPIToken(string APIURL, string username, string password, string access_token, string DomainName)
        {
            var options = new RestClientOptions(APIURL)
            {
                MaxTimeout = -1
            };
            var client = new RestClient(options, headers =>
            {
                headers.ConnectionClose = true; // This will set 'Connection: close'
            });
            var request = new RestRequest("/t/" + DomainName + "/1/apitoken?userName=" + username + "&password=" + password, Method.Post);
            request.AddHeader("Authorization", "Bearer " + access_token);
            request.AddHeader("Content-Type", "application/x-www-form-urlencoded");
            RestResponse response = client.Execute(request);
            // The caller reads Tokens.access_token and TenantCode from this object.
            TCSAPITokenResponse result = Newtonsoft.Json.JsonConvert.DeserializeObject<TCSAPITokenResponse>(response.Content);
            return result;

        }

        /// <summary>
        /// Produces the base64 SHA1-with-RSA signature of the UTF-8 bytes of data, using the PEM
        /// private key text in keyString.
        /// </summary>
        public string Sign(string data, string keyString)
        {
            RsaKeyParameters privateKey = getPrivateKey(keyString);

            //Signature Instance from bouncy castle api
            var signatureInstance = Org.BouncyCastle.Security.SignerUtilities.GetSigner("SHA1withRSA");
            // Passing true puts the signer in signing mode, which needs the private key.
            signatureInstance.Init(true, privateKey);

            //Get bytes of data
            var dataBytes = System.Text.Encoding.UTF8.GetBytes(data);
            // Feeds the whole byte array in one call. The signature depends on every byte, so any
            // change to data changes the result.
            signatureInstance.BlockUpdate(dataBytes, 0, dataBytes.Length);

            //Sign it
            var base64ConvertedSignature = Convert.ToBase64String(signatureInstance.GenerateSignature());

            // Base64 text, sent as the sign field in PostDataToGreytHR.
            return base64ConvertedSignature;
        }

        /// <summary>
        /// Parses PEM text with BouncyCastle's PemReader and returns the RSA private key it
        /// contains.
        /// </summary>
        public RsaPrivateCrtKeyParameters getPrivateKey(string keyString)
        {
            RsaPrivateCrtKeyParameters keyPair;
            using (var sr = new StringReader(keyString))
            {
                var pemReader = new PemReader(sr);
                // The cast requires ReadObject to yield RsaPrivateCrtKeyParameters. PEM content of
                // any other kind throws InvalidCastException, and the caller's catch handles it.
                keyPair = (RsaPrivateCrtKeyParameters)pemReader.ReadObject();
            }
            return keyPair;
        }
        public void WriteLog(string Message)
        {
            // Prefixes each message with the local time in braces, for example "{<time>} -
            // SendAPIData", and logs it at Info level.
            PushCollectorlog.Info("{" + DateTime.Now.ToString() + "} - " + Message);
        }
        /// <summary>
        /// Every instance shares this logger. Its output goes wherever the log4net configuration
        /// routes the "RestAPILogger" name.
        /// </summary>
        private static readonly log4net.ILog PushCollectorlog = log4net.LogManager.GetLogger("RestAPILogger");

        /// <summary>
        /// Makes a value safe to embed in a single-quoted SQL literal by doubling quotes, so "ab'c"
        /// becomes "ab''c". Null becomes an empty string.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }
    }


}
