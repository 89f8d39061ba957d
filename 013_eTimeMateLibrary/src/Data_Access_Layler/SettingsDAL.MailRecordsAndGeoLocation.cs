/*
 * Keeps backup scheduling, message logs and employee location history for the application, all in
 * this part of SettingsDAL. The backup method reads and updates the shared
 * objMasterSettingsDetail. Most other methods open their own connection on
 * DatabaseGlobal.MultiDomainConnectionString. Mail and location data live in a live table plus a
 * matching "_bck" table. Readers either merge both tables or try the live one first and fall back
 * to "_bck" when it yields nothing. Distances come from stored odometer readings, divided by 1000
 * and shown as km. The route method also fills in missing addresses through an external
 * reverse-geocoding call and writes them back to the table it read from.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using eTimeMate_Library.ClassObj;
using System.Data;
using System.Linq;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Data.SqlClient;
using eTimeMate;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class SettingsDAL : DatabaseGlobal
    {
        /// <summary>
        /// Backs up only when IsAutoBackUp converts to true and at least BackupDays whole days have
        /// passed since LastBackUpDate. The backup also needs a SQL Server database and an existing
        /// AutoBackuppath folder. If either condition fails, the method leaves LastBackUpDate
        /// unchanged, so the next call checks again.
        /// </summary>
        public void TakeDatabaseBackup()
        {
            if (Convert.ToBoolean(objMasterSettingsDetail.IsAutoBackUp))
            {
                // Check if DB Backup is due today
                if (objMasterSettingsDetail.LastBackUpDate == "")
                    objMasterSettingsDetail.LastBackUpDate = DateTime.Now.AddDays(-7).ToString("yyyy-MM-dd");

                // An empty LastBackUpDate was just seeded to seven days ago. With BackupDays "7"
                // the difference is 7, and 7 >= 7, so a fresh install backs up on its first call.
                // Convert.ToInt16 throws if BackupDays is not numeric.
                if (CommonFunction.DateDiff_int(DateInterval.Day, objMasterSettingsDetail.LastBackUpDate, DateTime.Now.ToString("yyyy-MMM-dd")) >= (Convert.ToInt16(objMasterSettingsDetail.BackupDays)))
                {
                    // DatabaseSettingsDAL is built on this instance's tenant context and session
                    // user, so the type check and the backup both target the same database.
                    DatabaseSettingsDAL objDatabaseSettingsDAL = new DatabaseSettingsDAL(_tenantDbContext,objSessionSystemUser);
                    if ((objDatabaseSettingsDAL.GetDatabaseType() == "SQL Server") && (Directory.Exists(objMasterSettingsDetail.AutoBackuppath)))
                    {
                        // The name holds only the date as yyyyMMdd plus ".bak", so two backups on
                        // the same day produce the same file path in that folder.
                        string strBackupPath = @objMasterSettingsDetail.AutoBackuppath + @"\" + DateTime.Now.ToString("yyyyMMdd") + ".bak";
                        objDatabaseSettingsDAL.BackupSQLServerDatabase(strBackupPath);//Backup databse
                        // Only the LastBackUpDate key goes into the hashtable, so UpdateSettings
                        // changes just that field of the MasterSettings record.
                        Hashtable hstPara = new Hashtable();
                        hstPara.Add("LastBackUpDate", DateTime.Now.ToString("yyyy-MMM-dd"));
                        // The in-memory copy is set to the same text as the stored value. Later
                        // calls on this instance then see the new date without reloading settings,
                        // and the next backup waits another BackupDays.
                        objMasterSettingsDetail.LastBackUpDate = DateTime.Now.ToString("yyyy-MMM-dd");

                        UpdateSettings(hstPara, "MasterSettings");
                    }
                }
            }
        }

        /// <summary>
        /// Writes one row to PushNotificationDetails per call, tagged with the tenant's database
        /// name and the current local time.
        /// </summary>
        public void InsertPushNotificationDetails(string EmployeeCode,string EmployeeName,string DeviceToken,string result,string body)
        {
            using (SqlConnection myConn = new SqlConnection(DatabaseGlobal.MultiDomainConnectionString))
            {
                myConn.Open();
                if (result!=null)
                  {
                    // Encodes the result text before storing it: every apostrophe becomes "$" and
                    // every "http" becomes "httpp". A null result skips this step and is stored as
                    // an empty string below.
                    result = result.Replace("'", "$").Replace("http", "httpp");
                   }
                using (SqlCommand cmd = new SqlCommand("Insert into PushNotificationDetails(EmployeeCode,EmployeeName,DeviceToken,result,CloudAccountName,UpdatedOn,body) values"
                   + "(@EmployeeCode,@EmployeeName,@DeviceToken,@result,@CloudAccountName,@UpdatedOn,@body)"
                    , myConn))
                {
                    // Each null argument becomes an empty string, so this insert never sends
                    // DBNull for these columns.
                    cmd.Parameters.AddWithValue("@EmployeeCode", EmployeeCode ?? "");
                    cmd.Parameters.AddWithValue("@EmployeeName", EmployeeName ?? "");
                    cmd.Parameters.AddWithValue("@DeviceToken", DeviceToken ?? "");
                    cmd.Parameters.AddWithValue("@result", result ?? "");
                    cmd.Parameters.AddWithValue("@CloudAccountName", (object)_tenantDbContext.DatabaseName ?? "");
                    // UpdatedOn is sent as a formatted local-time string rather than a DateTime
                    // value.
                    cmd.Parameters.AddWithValue("@UpdatedOn", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    cmd.Parameters.AddWithValue("@body", body ?? "");
                    cmd.ExecuteNonQuery();
                }
            }
        }


        /// <summary>
        /// FilterExpresssion is appended verbatim after WHERE, so the caller must supply a
        /// complete, non-empty SQL condition. An empty one leaves a bare WHERE and the query fails.
        /// </summary>
        public DataTable GetPushNotificationDetails(string FilterExpresssion)
        {
            DataTable dt = new DataTable();
            using (SqlConnection conn = new SqlConnection(DatabaseGlobal.MultiDomainConnectionString))
            {
                conn.Open();
                using (SqlDataAdapter adapt = new SqlDataAdapter("Select * from PushNotificationDetails where "+ FilterExpresssion, conn))
                {
                    adapt.Fill(dt);
                }
            }
            return dt;
        }


        /// <summary>
        /// Runs the same caller-supplied condition against SendMailESSRecords and
        /// SendMailESSRecords_bck on one open connection, then combines the rows.
        /// </summary>
        public DataTable GetESSMailRecordsDetails(string FilterExpresssion)
        {
            DataTable dt = new DataTable();
            DataTable dt1 = new DataTable();
            using (SqlConnection conn = new SqlConnection(DatabaseGlobal.MultiDomainConnectionString))
            {
                conn.Open();
                using (SqlDataAdapter adapt = new SqlDataAdapter("Select SendMailESSRecordsId,FileNameWithFullPath,FromMailId,toMailId,InsertedOn,Subject,IsMailSent,MailResponse from SendMailESSRecords where " + FilterExpresssion, conn))
                {
                    adapt.Fill(dt);
                }

                using (SqlDataAdapter adapt = new SqlDataAdapter("Select SendMailESSRecordsId,FileNameWithFullPath,FromMailId,toMailId,InsertedOn,Subject,IsMailSent,MailResponse from SendMailESSRecords_bck where " + FilterExpresssion, conn))
                {
                    adapt.Fill(dt1);
                }
            }
            // Both tables were filled with the same column list and no primary key, so Merge
            // simply appends the "_bck" rows after the live ones. A record present in both tables
            // appears twice.
            dt.Merge(dt1);
            return dt;
        }

        /// <summary>
        /// Weekly-mail counterpart of the ESS reader. It adds a FileName column, made by stripping
        /// the fixed output-folder prefix from FileNameWithFullPath, plus the BCC and CC address
        /// columns. Live and "_bck" rows are appended together.
        /// </summary>
        public DataTable GetWeeklyMailRecordsDetails(string FilterExpresssion)
        {
            DataTable dt = new DataTable();
            DataTable dt1 = new DataTable();
            using (SqlConnection conn = new SqlConnection(DatabaseGlobal.MultiDomainConnectionString))
            {
                conn.Open();
                using (SqlDataAdapter adapt = new SqlDataAdapter("Select WeeklyMailsId,FileNameWithFullPath,FromMailId,toMailId,InsertedOn,REPLACE(FileNameWithFullPath, 'c:\\inetpub\\wwwroot\\SmartApp\\OutPutFile\\', '') as FileName,Subject,IsMailSent,MailResponse,BCCMailIds,CMailIds from WeeklyMails where " + FilterExpresssion, conn))
                {
                    adapt.Fill(dt);
                }
                using (SqlDataAdapter adapt = new SqlDataAdapter("Select WeeklyMailsId,FileNameWithFullPath,FromMailId,toMailId,InsertedOn,REPLACE(FileNameWithFullPath, 'c:\\inetpub\\wwwroot\\SmartApp\\OutPutFile\\', '') as FileName,Subject,IsMailSent,MailResponse,BCCMailIds,CMailIds from WeeklyMails_bck where " + FilterExpresssion, conn))
                {
                    adapt.Fill(dt1);
                }
            }
            dt.Merge(dt1);
            return dt;
        }

        /// <summary>
        /// Reads only the live WeeklyMails table and has no CMailIds column. Instead of opening the
        /// multi-domain connection here, it hands the SQL to a DataGridDAL built on the tenant
        /// context.
        /// </summary>
        public DataTable GetWeeklyMailRecordsDetails_OnPremises(string FilterExpresssion)
        {
            DataTable dt = new DataTable();
            string SQLStr = "Select WeeklyMailsId,FileNameWithFullPath,FromMailId,toMailId,InsertedOn,REPLACE(FileNameWithFullPath, 'c:\\inetpub\\wwwroot\\SmartApp\\OutPutFile\\', '') as FileName,Subject,IsMailSent,MailResponse,BCCMailIds from WeeklyMails where " + FilterExpresssion;
            DataGridDAL ObjDataGridDAL = new DataGridDAL(_tenantDbContext, objSessionSystemUser);
            return ObjDataGridDAL.getDataGridRecordsWithSQL(SQLStr);
        }

        /// <summary>
        /// Returns one weekly mail body by id. It first counts matching rows in WeeklyMails and
        /// reads BodyContent from there if the count is non-zero, otherwise from WeeklyMails_bck.
        /// If the id is in neither table, ExecuteScalar returns null and the ToString call throws.
        /// </summary>
        public string GetWeeklyMailBodyRecordsDetails(string WeeklyMailsId)
        {
            DataTable dt = new DataTable();
            string connectionString = DatabaseGlobal.MultiDomainConnectionString;
            string BodyContent=string.Empty;

            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();
                int RecordsCount = 0;
                string sqlQuery = "Select Count(*) from WeeklyMails where WeeklyMailsId= @WeeklyMailsId";
                using (SqlCommand cmd = new SqlCommand(sqlQuery, conn))
                {
                    // Both commands take the id as a parameter, and a null id is sent as an empty
                    // string.
                    cmd.Parameters.AddWithValue("@WeeklyMailsId", WeeklyMailsId ?? "");
                    RecordsCount = Convert.ToInt32(cmd.ExecuteScalar());
                }
                sqlQuery = "Select BodyContent from WeeklyMails where WeeklyMailsId= @WeeklyMailsId";
                if (RecordsCount == 0)
                {
                    sqlQuery = "Select BodyContent from WeeklyMails_bck where WeeklyMailsId= @WeeklyMailsId";
                }
                using (SqlCommand cmd = new SqlCommand(sqlQuery, conn))
                {
                    cmd.Parameters.AddWithValue("@WeeklyMailsId", WeeklyMailsId ?? "");
                    BodyContent= cmd.ExecuteScalar().ToString();
                }
            }
            BodyContent = BodyContent.Replace("$$", " ");
            BodyContent = BodyContent.Replace("$", "'").Replace("httpp", "http");
            BodyContent = BodyContent.Replace("http://http//", "http://");
            return BodyContent;
        }

        /// <summary>
        /// Same two-step lookup as the weekly-mail body reader, applied to SendMailESSRecords and
        /// its "_bck" table. It likewise throws when the id is found in neither table.
        /// </summary>
        public string GetESSMailBodyRecordsDetails(string SendMailESSRecordsId)
        {
            DataTable dt = new DataTable();
            string connectionString = DatabaseGlobal.MultiDomainConnectionString;
            string BodyContent = string.Empty;

            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();
                int RecordsCount = 0;
                string sqlQuery = "Select Count(*) from SendMailESSRecords where SendMailESSRecordsId= @SendMailESSRecordsId";
                using (SqlCommand cmd = new SqlCommand(sqlQuery, conn))
                {
                    cmd.Parameters.AddWithValue("@SendMailESSRecordsId", SendMailESSRecordsId ?? "");
                    RecordsCount = Convert.ToInt32(cmd.ExecuteScalar());
                }
                sqlQuery = "Select BodyContent from SendMailESSRecords where SendMailESSRecordsId= @SendMailESSRecordsId";
                if (RecordsCount == 0)
                {
                    sqlQuery = "Select BodyContent from SendMailESSRecords_bck where SendMailESSRecordsId= @SendMailESSRecordsId";
                }
                using (SqlCommand cmd = new SqlCommand(sqlQuery, conn))
                {
                    cmd.Parameters.AddWithValue("@SendMailESSRecordsId", SendMailESSRecordsId ?? "");
                    BodyContent = cmd.ExecuteScalar().ToString();
                }
            }
            // Same decoding as the weekly body, in the same order: "$$" to space, then "$" to
            // apostrophe, then "httpp" to "http", then the doubled prefix.
            BodyContent = BodyContent.Replace("$$", " ");
            BodyContent = BodyContent.Replace("$", "'").Replace("httpp", "http");
            BodyContent = BodyContent.Replace("http://http//", "http://");
            return BodyContent;
        }

        /// <summary>
        /// Lists FakeGPS rows joined to Employees for code and name, newest DOC first. The query
        /// runs through eTime_FillDataTable rather than the multi-domain connection used elsewhere
        /// in this part.
        /// </summary>
        public List<FakeGPS> Get_FakeGPS()
        {
            DataTable dt = new DataTable();
            string sqlCmd = "select FakeGPS.EmployeeId,EmployeeCode,EmployeeName,PackageName,FakeGPS.DOC from FakeGPS inner join Employees on FakeGPS.EmployeeId=Employees.EmployeeId order by FakeGPS.DOC desc";
            eTime_FillDataTable(sqlCmd, "", dt);

            return CommonFunction.ConvertDataTable<FakeGPS>(dt);
        }


        /// <summary>
        /// Returns live plus "_bck" geolocation rows for one API account that match a
        /// caller-supplied condition. Each row with a positive EmployeeId gets the employee's code
        /// and name filled in.
        /// </summary>
        public List<EmployeeLocationData> Get_EmployeeLocationData(string AccountName,string filterExpression)
        {
            List<EmployeeLocationData> lstEmployeeLocationData = new List<EmployeeLocationData>();
            string connectionString = DatabaseGlobal.MultiDomainConnectionString;
            DataTable dt = new DataTable();
            // These two columns are created before Fill, so every row has them for the loop below.
            // Rows with EmployeeId 0 or less leave them empty.
            dt.Columns.Add("EmployeeCode");
            dt.Columns.Add("EmployeeName");
            EmployeeDAL objEmployeeDAL = new EmployeeDAL(_tenantDbContext,objSessionSystemUser);

            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();
                // filterExpression is inserted into both halves of the UNION ALL, so it may
                // reference only columns both tables share. The single @AccountName parameter
                // serves both halves.
                using (SqlDataAdapter adapt = new SqlDataAdapter(new SqlCommand("Select * from EmployeeWatchGeoLocation where APIAccountName=@AccountName and " + filterExpression + " Union All Select * from EmployeeWatchGeoLocation_bck where APIAccountName=@AccountName and " + filterExpression, conn)))
                {
                    adapt.SelectCommand.Parameters.AddWithValue("@AccountName", AccountName ?? "");
                    adapt.Fill(dt);
                    foreach (DataRow dr in dt.Rows)
                    {
                        // Convert.ToInt16 throws OverflowException for an EmployeeId above 32767,
                        // and the exception leaves the method.
                        if (Convert.ToInt16(dr["EmployeeId"]) > 0)
                        {
                            // Runs two scalar queries per row, one for the code and one for the
                            // name, so the number of lookups grows with the number of location
                            // rows returned.
                            dr["EmployeeCode"] = eTime_ExecuteScalarStr("select EmployeeCode from employees where EmployeeId=" + Convert.ToInt16(dr["EmployeeId"]).ToString());
                            dr["EmployeeName"] = eTime_ExecuteScalarStr("select EmployeeName from employees where EmployeeId=" + Convert.ToInt16(dr["EmployeeId"]).ToString());
                        }
                    }
                    lstEmployeeLocationData = CommonFunction.ConvertDataTable<EmployeeLocationData>(dt);
                }
                conn.Close();
            }

            return lstEmployeeLocationData;
        }
        /// <summary>
        /// Produces one record per listed employee per calendar day from FromDate through ToDate
        /// inclusive. A day with no readings still yields a 0.00km entry. Readings come from live
        /// and "_bck" tables in one union. The employee list comes from
        /// GetEmployeeDetailsByEmployeeIds, so employees outside it are skipped even if they have
        /// readings.
        /// </summary>
        public List<EmployeeDistanceTravelled> Get_EmployeeDistanceTravelled(string AccountName, string EmployeeIds, string filterExpression,DateTime FromDate,DateTime ToDate)
        {
            // Keeps only motionchange and providerchange events. The condition starts with "and",
            // so the caller's filterExpression must be non-empty.
            filterExpression += "  and ActionEvent in ('motionchange','providerchange')";


            List<EmployeeDistanceTravelled> lstEmployeeDistanceTravelled = new List<EmployeeDistanceTravelled>();
            string connectionString = DatabaseGlobal.MultiDomainConnectionString;
            DataTable dt = new DataTable();
            EmployeeDAL objEmployeeDAL = new EmployeeDAL(_tenantDbContext, objSessionSystemUser);

            DataTable dtemployeesDetails = objEmployeeDAL.GetEmployeeDetailsByEmployeeIds(EmployeeIds);

            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();
                using (SqlDataAdapter adapt = new SqlDataAdapter("Select EmployeeWatchGeoLocationId,odometer,EmployeeId,CaptureTimeStamp from EmployeeWatchGeoLocation where APIAccountName=@AccountName and " + filterExpression + " Union All Select EmployeeWatchGeoLocationId,odometer,EmployeeId,CaptureTimeStamp from EmployeeWatchGeoLocation_bck where APIAccountName=@AccountName and " + filterExpression, conn))
                {
                    adapt.SelectCommand.Parameters.AddWithValue("@AccountName", AccountName ?? "");
                    adapt.Fill(dt);
                }
                conn.Close();
            }

            EmployeeDistanceTravelled objEmployeeDistanceTravelled = new EmployeeDistanceTravelled();

            foreach (DataRow dr in dtemployeesDetails.Rows)
            {
                string EmployeeId = dr["EmployeeId"].ToString();
                string EmployeeCode = dr["EmployeeCode"].ToString();
                string EmployeeName = dr["EmployeeName"].ToString();
                // Only the date part of each loop value is used in the day filters, so the time of
                // day in FromDate does not shift the windows.
                for (var date = FromDate; date <= ToDate; date = date.AddDays(1))
                {
                    // Finds this day's readings whose odometer is zero, sorted oldest first. The
                    // next steps treat each zero as a point where the odometer restarted.
                    DataRow[] dr21 = dt.Select("EmployeeId=" + EmployeeId + " and CaptureTimeStamp>='" + date.ToString("yyyy-MM-dd") +" 00:00' and CaptureTimeStamp<='" + date.ToString("yyyy-MM-dd") + " 23:59' and odometer='0'", "CaptureTimeStamp asc");

                    decimal TotalDistanceTravelled = 0;
                    if (dr21 != null && dr21.Count() > 0)
                    {

                        foreach (DataRow dr22 in dr21)
                        {
                            Int64 EmployeeWatchGeoLocationId = Convert.ToInt64(dr22["EmployeeWatchGeoLocationId"]);
                            // For each zero reading, takes the same employee's reading with the
                            // next-lower EmployeeWatchGeoLocationId, from any day, and adds its
                            // odometer as the distance counted before the restart.
                            DataRow dr23 = dt.Select("EmployeeId=" + EmployeeId + " and EmployeeWatchGeoLocationId<" + EmployeeWatchGeoLocationId.ToString(), "EmployeeWatchGeoLocationId desc").FirstOrDefault();
                            if (dr23 != null)
                            {
                                decimal odometer = Convert.ToDecimal(dr23["odometer"]);
                                TotalDistanceTravelled += odometer;
                            }

                        }
                    }

                    // Adds the odometer of the day's latest reading. Worked example for one day
                    // with ids 1 to 5, odometers 0, 1200, 3500, 0, 800, timestamps rising with id,
                    // and no earlier rows: zero at id 1 has no predecessor and adds nothing; zero
                    // at id 4 adds 3500 from id 3; the last reading adds 800. Total 4300 gives
                    // "4.30km".
                    DataRow dr24 = dt.Select("EmployeeId=" + EmployeeId + " and CaptureTimeStamp>='" + date.ToString("yyyy-MM-dd") + " 00:00' and CaptureTimeStamp<='" + date.ToString("yyyy-MM-dd") + " 23:59'", "CaptureTimeStamp desc").FirstOrDefault();
                    if (dr24 != null)
                    {
                        TotalDistanceTravelled += Convert.ToDecimal(dr24["odometer"]);
                    }
                    string TotalDistanceTravelled_Str = string.Format("{0:0.00}km", (TotalDistanceTravelled / 1000));
                    lstEmployeeDistanceTravelled.Add(new EmployeeDistanceTravelled()
                    {
                        EmployeeId = EmployeeId,
                        EmployeeCode = EmployeeCode,
                        EmployeeName = EmployeeName,
                        TotalDistanceTravelled = TotalDistanceTravelled,
                        TotalDistanceTravelledKM = TotalDistanceTravelled_Str,
                        TravelledDate = date
                    });

                }

            }

            return lstEmployeeDistanceTravelled;
        }


        /// <summary>
        /// Builds the route points for one employee on the day given by FromDateStr and returns
        /// them with a final odometer value. Points are kept only where the moving state changes or
        /// the activity involves a customer. Both bounds are taken from FromDateStr, covering 00:00
        /// to 23:59. An empty FromDateStr makes Convert.ToDateTime throw FormatException.
        /// </summary>
        public Tuple<List<LiveEmployeeLocationData>, double> GetTodaysRoutesEmployeeLocationV2(string AccountName, int EmployeeId, string FromDateStr = "", string ToDateStr = "", bool IsAllRoute = false)
        {
            string FromDate = Convert.ToDateTime(FromDateStr).ToString("yyyy-MM-dd")+ " 00:00";
            string ToDate = Convert.ToDateTime(FromDateStr).ToString("yyyy-MM-dd") + " 23:59";

            List<LiveEmployeeLocationData> lstEmployeeLocationData = new List<LiveEmployeeLocationData>();
            string connectionString =DatabaseGlobal.MultiDomainConnectionString;
            double TotalDistanceTravelled = 0;
            string TableName = "EmployeeWatchGeoLocation";

            DataTable dt = new DataTable();
            // Apostrophes in AccountName are doubled before it is embedded, and EmployeeId is an
            // int, so both fit into the SQL literal text.
            string sqlcmd = string.Format("Select * from EmployeeWatchGeoLocation where APIAccountName='{0}' and CaptureTimeStamp between '{1}' and '{2}' and EmployeeId={3} order by CaptureTimeStamp asc",(AccountName ?? "").Replace("'", "''"),FromDate,ToDate,EmployeeId);
            dt = GetDataTable(sqlcmd, connectionString);

            // Falls back to the "_bck" table only when the live table has no rows for that day.
            // TableName records the choice so address write-backs update the same table that was
            // read.
            if (dt.Rows.Count == 0)
            {
                TableName = "EmployeeWatchGeoLocation_bck";
                sqlcmd = sqlcmd.Replace("EmployeeWatchGeoLocation", "EmployeeWatchGeoLocation_bck");
                dt = GetDataTable(sqlcmd, connectionString);
            }

            string is_MovingOld = "";
            Decimal odometerOld = 0;
            // This far-future value is only a starting value. It is read only once odometerOld is
            // non-zero, and by then the previous point's timestamp has replaced it.
            DateTime CaptureTimeStampOld = Convert.ToDateTime("3000-01-01");
            foreach (DataRow dr in dt.Rows)
            {
                // A row becomes a point if its ActivityType contains "Customer" or its is_moving
                // value differs from the last kept point. Because is_MovingOld starts empty, the
                // first row is always kept. A run of rows in the same moving state collapses to
                // its first row.
                if (Convert.ToString(dr["ActivityType"]).Contains("Customer") || is_MovingOld != Convert.ToString(dr["is_moving"]))
                {
                    LiveEmployeeLocationData objLiveEmployeeLocationData = new LiveEmployeeLocationData();
                    objLiveEmployeeLocationData.CaptureTimeStamp = Convert.ToDateTime(dr["CaptureTimeStamp"]).ToString("yyyy-MM-dd HH:mm");
                    objLiveEmployeeLocationData.lat = Convert.ToDecimal(dr["Lattitude"]);
                    objLiveEmployeeLocationData.lng = Convert.ToDecimal(dr["Longitude"]);
                    objLiveEmployeeLocationData.ActivityType = Convert.ToString(dr["ActivityType"]);
                    objLiveEmployeeLocationData.ActionEvent = Convert.ToString(dr["ActionEvent"]);
                    String Address =  dr["Address"] == DBNull.Value ? "" : Convert.ToString(dr["Address"]);

                    if (string.IsNullOrWhiteSpace(Address))
                    {
                        // These are process-wide ServicePointManager settings, so they also apply
                        // to any other HTTP connections made later in the same process.
                        ServicePointManager.Expect100Continue = true;
                        ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

                        string stringResult = string.Format("https://api.olamaps.io/places/v1/reverse-geocode?latlng={0},{1}&api_key=YOUR_OLA_MAPS_API_KEY", objLiveEmployeeLocationData.lat, objLiveEmployeeLocationData.lng);
                        using (var WebClient = new WebClient())
                        {
                            var jsonResult = WebClient.DownloadString(stringResult);
                            dynamic obj = JsonConvert.DeserializeObject(jsonResult);
                            // Takes the first result's formatted_address. If the response has no
                            // results, the indexing throws, and because this is outside the try
                            // below, the whole method fails.
                            Address = obj.results[0].formatted_address;

                            // Writes the address to every row in the same table with identical
                            // coordinates, whatever the account or employee. Later calls then find
                            // the address and skip the external request.
                            string UpdateAddress = string.Format("Update {0} set Address ='{1}' where Lattitude='{2}' and Longitude='{3}'", TableName, (Address ?? "").Replace("'", "''"), objLiveEmployeeLocationData.lat, objLiveEmployeeLocationData.lng);
                            ExecuteNonQueryMultiDomain(UpdateAddress);
                        }
                    }

                    objLiveEmployeeLocationData.Address = Address;

                    // Any conversion failure here is swallowed. The point is still added with the
                    // fields set so far, and the previous-point state is not advanced for that
                    // row.
                    try
                    {
                        objLiveEmployeeLocationData.Speed = Convert.ToDecimal(dr["Speed"]);
                        objLiveEmployeeLocationData.IsBatteryCharging = Convert.ToInt16(dr["IsBatteryCharging"]);
                        objLiveEmployeeLocationData.BatteryLevel = Convert.ToString(dr["BatteryLevel"]);
                        objLiveEmployeeLocationData.is_moving = Convert.ToInt16(dr["is_moving"]);

                        objLiveEmployeeLocationData.odometer = Convert.ToString(dr["odometer"]);
                        objLiveEmployeeLocationData.network = dr["network"] == DBNull.Value? "" : Convert.ToString(dr["network"]);
                        objLiveEmployeeLocationData.gps = dr["gps"] == DBNull.Value ? "" : Convert.ToString(dr["gps"]);
                        objLiveEmployeeLocationData.airplane = dr["airplane"] == DBNull.Value ? "" : Convert.ToString(dr["airplane"]);
                        objLiveEmployeeLocationData.enabled = dr["enabled"] == DBNull.Value ? "" : Convert.ToString(dr["enabled"]);
                        objLiveEmployeeLocationData.status = dr["status"] == DBNull.Value ? "" : Convert.ToString(dr["status"]);
                        objLiveEmployeeLocationData.accuracyAuthorization = dr["accuracyAuthorization"] == DBNull.Value ? "" : Convert.ToString(dr["accuracyAuthorization"]);


                        // Outage checks run only for providerchange events. Each matching check
                        // overwrites OutageReason, so the last match wins: network "False"
                        // together with status "2" ends with "Location permission denied.". Any
                        // status other than "3" marks an outage.
                        if (objLiveEmployeeLocationData.ActionEvent== "providerchange")
                        {
                            if (objLiveEmployeeLocationData.network == "False")
                            {
                                objLiveEmployeeLocationData.IsOutage = true;
                                objLiveEmployeeLocationData.OutageReason = "Network is disabled.";
                            }
                            if (objLiveEmployeeLocationData.gps == "False")
                            {
                                objLiveEmployeeLocationData.IsOutage = true;
                                objLiveEmployeeLocationData.OutageReason = "gps is disabled.";
                            }
                            if (objLiveEmployeeLocationData.airplane == "False")
                            {
                                objLiveEmployeeLocationData.IsOutage = true;
                                objLiveEmployeeLocationData.OutageReason = "airplane mode is enabled.";
                            }
                            if (objLiveEmployeeLocationData.enabled == "False")
                            {
                                objLiveEmployeeLocationData.IsOutage = true;
                                objLiveEmployeeLocationData.OutageReason = "Application killed by user.";
                            }
                            if (objLiveEmployeeLocationData.status != "3")
                            {
                                objLiveEmployeeLocationData.IsOutage = true;
                                objLiveEmployeeLocationData.OutageReason = "Location permission denied.";
                            }
                        }


                        // With no earlier odometer, or an earlier one of zero, the point shows "0
                        // km" and no time. Otherwise it shows the difference from the previous
                        // kept point. Example: previous 2500, current 4000, twelve minutes later
                        // gives "1.50km" and "12 m".
                        if ((odometerOld) == 0)
                        {
                            objLiveEmployeeLocationData.DistanceTraveled = "0 km";
                            objLiveEmployeeLocationData.TimeTaken = "";
                        }
                        else
                        {
                            decimal Distance = (Convert.ToDecimal(dr["odometer"]) - (odometerOld));
                            DateTime CaptureTimeStamp = Convert.ToDateTime(dr["CaptureTimeStamp"]);
                            int TimeMinute = CommonFunction.DateDiff_int(DateInterval.Minute, CaptureTimeStampOld, CaptureTimeStamp);
                            objLiveEmployeeLocationData.DistanceTraveled = string.Format("{0:0.00}km",(Distance / 1000));
                            objLiveEmployeeLocationData.TimeTaken = TimeMinute.ToString() + " m";
                        }
                        // Overwritten, not summed, so the tuple's second value is the odometer of
                        // the last kept row whose fields all converted.
                        TotalDistanceTravelled = Convert.ToDouble(dr["odometer"]);
                        is_MovingOld = Convert.ToString(dr["is_moving"]);

                        odometerOld = Convert.ToDecimal(dr["odometer"]);
                        CaptureTimeStampOld = Convert.ToDateTime(dr["CaptureTimeStamp"]);
                    }
                    catch (Exception)
                    {

                    }
                    lstEmployeeLocationData.Add(objLiveEmployeeLocationData);
                }
            }
            return Tuple.Create(lstEmployeeLocationData, TotalDistanceTravelled);
        }

        /// <summary>
        /// Returns coordinates and customer names from EmployeeGeoTrack for one employee and
        /// account over the single day of FromDateStr, in time order. It falls back to
        /// EmployeeGeoTrack_bck when the live table has no rows.
        /// </summary>
        public DataTable GetTodaysRouteEmployeeGeoTrack(string AccountName, int EmployeeId, string FromDateStr = "", string ToDateStr = "", bool IsAllRoute = false)
        {
            string FromDate = Convert.ToDateTime(FromDateStr).ToString("yyyy-MM-dd") + " 00:00";
            string ToDate = Convert.ToDateTime(FromDateStr).ToString("yyyy-MM-dd") + " 23:59";

            string connectionString = DatabaseGlobal.MultiDomainConnectionString;
            DataTable dt = new DataTable();
            string sqlcmd = string.Format("Select Lattitude,Longitude,CustomerName from EmployeeGeoTrack where CloudAccountName='{0}' and UpdateTimeStamp between '{1}' and '{2}' and EmployeeId={3} order by UpdateTimeStamp asc", (AccountName ?? "").Replace("'", "''"), FromDate, ToDate, EmployeeId);
            dt = GetDataTable(sqlcmd, connectionString);

            if (dt.Rows.Count == 0)
            {
                // Replace renames the only table reference in the SQL, so the "_bck" query keeps
                // the same columns, filters and ordering.
                sqlcmd = sqlcmd.Replace("EmployeeGeoTrack", "EmployeeGeoTrack_bck");
                dt = GetDataTable(sqlcmd, connectionString);
            }
            return dt;
        }

        /// <summary>
        /// Returns the SalesForceOutage events for one employee and account over the single day of
        /// FromDateStr, oldest first, with no fallback table.
        /// </summary>
        public DataTable GetTodaysSalesForceOutage(string AccountName, int EmployeeId, string FromDateStr = "", string ToDateStr = "", bool IsAllRoute = false)
        {
            string FromDate = Convert.ToDateTime(FromDateStr).ToString("yyyy-MM-dd") + " 00:00";
            string ToDate = Convert.ToDateTime(FromDateStr).ToString("yyyy-MM-dd") + " 23:59";

            string connectionString = DatabaseGlobal.MultiDomainConnectionString;
            DataTable dt = new DataTable();
            string sqlcmd = string.Format("Select EventName,EventValue,UpdatedOn from SalesForceOutage where CloudAccountName='{0}' and UpdatedOn between '{1}' and '{2}' and EmployeeId={3} order by UpdatedOn asc", (AccountName ?? "").Replace("'", "''"), FromDate, ToDate, EmployeeId);
            return GetDataTable(sqlcmd, connectionString);
        }



    }
}
