/*
 * Keeps application-wide switches, paths and connection settings, and reads single settings rows
 * from the tenant database. Most members are plain setters and getters over fields this class
 * inherits from DatabaseGlobal. The query methods send one-value or first-row SELECTs through the
 * inherited eTime_Execute* helpers and map the result into flags or settings objects, some with
 * defaults when a value is null or blank. InsertWeeklyMailEntries queues one mail row per subject,
 * recipient, account and day, then writes the new row id to a file. SetWebAppSqlClientSetting has
 * to run before GetDatabaseName, which opens a connection with that string.
 */
using eTimeMate;
using eTimeMate_Library.ClassObj;
using Microsoft.WindowsAzure.Storage;
using Microsoft.WindowsAzure.Storage.Blob;
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Web;
using System.Web.Configuration;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class SettingsDAL : eTimeMate.DatabaseGlobal
    {
        /// <summary>
        /// Queues a mail for later sending by inserting a WeeklyMails row with IsMailSent
        /// defaulting to 0. Nothing happens unless toMailId is non-blank and contains "@". Every
        /// failure is logged with the account name and swallowed, including a null BodyContent, so
        /// callers never learn whether the row was added.
        /// </summary>
        public void InsertWeeklyMailEntries(string FromMailId, string SMTPHost, string Port, int EnableSSL, string DisplayName, string SMTPUserName, string SMTPPassword, string toMailId, string Subject, string BodyContent, int IsHTML, int IsHighPriority, string FileNameWithFullPath, string CloudAccountName, string BBCLassificationMailIds,string ReplytoMailIds="",string CMailIds="", int IsMailSent = 0)
        {
            // Doubles single quotes so a value such as O'Neil becomes O''Neil inside the SQL
            // literal. A null stays null and is concatenated as an empty string.
            string Esc(string value) => value?.Replace("'", "''");
            try
            {
                // The body is not passed through Esc. Each apostrophe is replaced with "$", so
                // "don't" is stored as "don$t" and the stored text no longer matches the input.
                BodyContent = BodyContent.Replace("'", "$");
                if (string.IsNullOrWhiteSpace(toMailId) == false && toMailId.Contains("@"))
                {
                    // Duplicate guard: style 23 turns InsertedOn into yyyy-mm-dd, which is
                    // compared with today's local date. A second call on the same day with the
                    // same subject, recipient and account inserts nothing.
                    string sql = "select 1 from WeeklyMails where subject='" + Esc(Subject) + "' and toMailId='" + Esc(toMailId) + "' and CloudAccountName='" + Esc(CloudAccountName) + "' and convert(varchar, InsertedOn, 23) ='" + DateTime.Now.ToString("yyyy-MM-dd") + "'";

                    if (eTime_ExecuteScalarInt_MultiDomain(sql) == 0)
                    {
                        // InsertedOn uses the "yyyy-MM-d HH:mm:ss" pattern, so the day has no
                        // leading zero. The 5th of a month is written as "-5 " while the month
                        // keeps two digits.
                        sql = "Insert into WeeklyMails(FromMailId,SMTPHost,Port,EnableSSL,DisplayName,SMTPUserName,SMTPPassword,toMailId,Subject,BodyContent,IsHTML,IsHighPriority,FileNameWithFullPath,IsMailSent,CloudAccountName,BCCMailIds,InsertedOn,ReplytoMailIds,CMailIds) values('" + Esc(FromMailId) + "','" + Esc(SMTPHost) + "','" + Esc(Port) + "','" + EnableSSL + "','" + Esc(DisplayName) + "','" + Esc(SMTPUserName) + "','" + Esc(SMTPPassword) + "','" + Esc(toMailId) + "','" + Esc(Subject) + "','" + BodyContent + "','" + IsHTML + "','" + IsHighPriority + "','" + Esc(FileNameWithFullPath) + "'," + IsMailSent + ",'" + Esc(CloudAccountName) + "','" + Esc(BBCLassificationMailIds) + "','" + DateTime.Now.ToString("yyyy-MM-d HH:mm:ss") + "','"+Esc(ReplytoMailIds)+"','"+Esc(CMailIds)+"')";
                        eTime_ExecuteNonQuery_MultiDomain(sql);

                        // This lookup has no date filter. Any unsent row with the same account,
                        // recipient and subject matches it, and the helper returns a single value
                        // from the result.
                        sql = "Select WeeklyMailsId from WeeklyMails where CloudAccountName='" + Esc(CloudAccountName) + "' and toMailId='" + Esc(toMailId) + "' and Subject='" + Esc(Subject) + "' and IsMailSent=0";

                        int WeeklyMailsId = eTime_ExecuteScalarInt_MultiDomain(sql);
                        // The file is written only for an id above zero. If the lookup finds no
                        // row, the insert stays in the table with no record file.
                        if (WeeklyMailsId > 0)
                        {
                            // The file name is the current time down to seven fractional-second
                            // digits, and the file holds just the id. If the WeeklyMailRecords
                            // folder is missing, WriteAllText throws and the catch logs it, but
                            // the inserted row is not removed.
                            File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + "WeeklyMailRecords\\" + DateTime.Now.ToString("yyyyMMddHHmmssfffffff") + ".txt", WeeklyMailsId.ToString());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                WriteLogFile("Error Occured InsertWeeklyMailEntries-->" + ex.Message + Environment.NewLine + ex.StackTrace, CloudAccountName);
            }
        }



        /// <summary>
        /// GetCloudApp returns this flag, and CreateDBUSER uses it to choose between rebuilding a
        /// login from DatabaseSettings.txt and running a given script on the tenant database.
        /// </summary>
        public void SetCloudApp(bool IsCloudApplication)
        {
            IsCloudApp = IsCloudApplication;
        }
        public void SetCloudURL(string strCloudURL)
        {
            CloudURL = strCloudURL;
        }

        public void SetCloudURLApplicationFolder(string strCloudURLApplicationFolder)
        {
            CloudURLApplicationFolder = strCloudURLApplicationFolder;
        }
        public string GetCloudURLApplicationFolder()
        {
            return CloudURLApplicationFolder;
        }

        public string GetAzureStorageConnectionString()
        {
            return AzureStorageConnectionString;
        }
        public void SetAzureStorageConnectionString(string _AzureStorageConnectionString)
        {
            AzureStorageConnectionString = _AzureStorageConnectionString;
        }

        public string GetCloudURL()
        {
            return CloudURL;
        }

        /// <summary>
        /// Uses the ApplicationDirectorPath app setting when it is present and otherwise falls back
        /// to the AppDomain base directory.
        /// </summary>
        public void SetApplicationDirectorPathh()
        {
            ApplicationDirectorPath = WebConfigurationManager.AppSettings["ApplicationDirectorPath"] == null ? System.AppDomain.CurrentDomain.BaseDirectory : WebConfigurationManager.AppSettings["ApplicationDirectorPath"].ToString();
        }
        public string GetApplicationDirectorPath()
        {
            return ApplicationDirectorPath;
        }
        /// <summary>
        /// Reads the same ApplicationDirectorPath key with the same fallback as
        /// SetApplicationDirectorPathh, so the two paths always end up equal.
        /// </summary>
        public void SetEmployeePhotoCloudPath()
        {
            EmployeePhotoCloudPath = WebConfigurationManager.AppSettings["ApplicationDirectorPath"] == null ? System.AppDomain.CurrentDomain.BaseDirectory : WebConfigurationManager.AppSettings["ApplicationDirectorPath"].ToString();
        }
        public string GetEmployeePhotoCloudPath()
        {
            return EmployeePhotoCloudPath;
        }
        public void SetEnforceHttpsLogin(bool _IsEnforceHttpsLogin)
        {
            IsEnforceHttpsLogin = _IsEnforceHttpsLogin;
        }
        public bool GetEnforceHttpsLogin()
        {
            return IsEnforceHttpsLogin;
        }

        public void SetIsShowGeneralError(bool _IsShowGeneralError)
        {
            IsShowGeneralError = _IsShowGeneralError;
        }

        /// <summary>
        /// Only sets the flag to true. Nothing in this class sets it back to false.
        /// </summary>
        public void SetIsWebApplication()
        {
            IsWebApplication = true;
        }

        public void SetIsWebAttendance()
        {
            IsWebAttendance = true;
        }

        /// <summary>
        /// Reads DatabaseSettings.txt by position using zero-based indexes. Index 2 is the server,
        /// 3 the database, 5 the user and 6 the password, and indexes 0, 1 and 4 are not used here.
        /// A missing file, or one with fewer than seven lines, throws to the caller because there
        /// is no catch.
        /// </summary>
        public void SetWebAppSqlClientSetting()
        {
            string[] strArrLines = File.ReadAllLines(AppDomain.CurrentDomain.BaseDirectory + "DatabaseSettings.txt");

            string DatabaseServer = strArrLines[2];
            string DatabaseName = strArrLines[3];
            string UserName = strArrLines[5];

            string DBPassword = strArrLines[6];
            // The values go into the connection string exactly as they appear on those lines, with
            // no trimming or quoting.
            WebApp_ConnectionString_SQLClient = "Data Source=" + DatabaseServer + ";Initial Catalog=" + DatabaseName + ";UID=" + UserName + ";password=" + DBPassword + ";";
            DatabaseType = "SQL Server";
            IsSQLClientApp = true;
        }
        public string GetWebApp_ConnectionString_SQLClient()
        {
            return WebApp_ConnectionString_SQLClient;
        }

        /// <summary>
        /// Does the same as the file-based overload but takes a ready connection string, so
        /// DatabaseSettings.txt is not read.
        /// </summary>
        public void SetWebAppSqlClientSetting(string _WebApp_ConnectionString_SQLClient)
        {
            DatabaseType = "SQL Server";
            IsSQLClientApp = true;
            WebApp_ConnectionString_SQLClient = _WebApp_ConnectionString_SQLClient;
        }

        public bool GetCloudApp()
        {
            return IsCloudApp;
        }
        public bool GetIsUsePushDataCollectorService()
        {
            return IsPushDataCollectorServiceEnable;
        }
        public void SetIsUsePushDataCollectorService()
        {
            IsPushDataCollectorServiceEnable = true;
        }
      
        /// <summary>
        /// Stores the result of GetMasterSettingsDetails in the static
        /// DatabaseGlobal.objMasterSettingsDetail, replacing any earlier value for every user of
        /// that field.
        /// </summary>
        public void SetGlobalMasterDetails()
        {
            eTimeMate.DatabaseGlobal.objMasterSettingsDetail = GetMasterSettingsDetails();
        }
        public bool GetIsSaveAttendancePhoto()
        {
            return IsSaveAttendancePhoto;
        }

        /// <summary>
        /// Caches the MasterSettings flag. If the query fails, the catch returns and
        /// IsSaveAttendancePhoto keeps its previous value.
        /// </summary>
        public void SetIsSaveAttendancePhoto()
        {
            try
            {
                string Query = "select IsSaveAttendancePhoto from MasterSettings";
                IsSaveAttendancePhoto = eTime_ExecuteScalarbool(Query);
            }
            catch (Exception ex)
            {
                return;
            }
        }

        public bool GetIsSaveUnauthorizeLogs()
        {
            return IsSaveUnauthorizeLogs;
        }

        /// <summary>
        /// Follows the same caching pattern as SetIsSaveAttendancePhoto: a failed query leaves
        /// IsSaveUnauthorizeLogs unchanged.
        /// </summary>
        public void SetIIsSaveUnauthorizeLogs()
        {
            try
            {
                string Query = "select IsSaveUnauthorizeLogs from MasterSettings";
                IsSaveUnauthorizeLogs = eTime_ExecuteScalarbool(Query);
            }
            catch (Exception ex)
            {
                return;
            }
        }



        public void SetClientName(string _ClientName)
        {
            ClientName = _ClientName;
        }
        public string GetClientName()
        {
            return ClientName;
        }

        /// <summary>
        /// Changes only this flag. SetWebAppSqlClientSetting sets it together with DatabaseType and
        /// the connection string.
        /// </summary>
        public void SetIsSQLClientApp(bool _IsSQLClientApp)
        {
            IsSQLClientApp = _IsSQLClientApp;
        }

        /// <summary>
        /// Replaces the connection string but leaves DatabaseType and IsSQLClientApp as they are,
        /// unlike SetWebAppSqlClientSetting(string).
        /// </summary>
        public void SetWebApp_ConnectionString_SQLClient(string _WebApp_ConnectionString_SQLClient)
        {
            WebApp_ConnectionString_SQLClient = _WebApp_ConnectionString_SQLClient;
        }

        public void SetCloud_ConnectionString_SQLClient(string _Cloud_ConnectionString_SQLClient)
        {
            Cloud_ConnectionString_SQLClient = _Cloud_ConnectionString_SQLClient;
        }
        public void SetDatabaseType(string _DatabaseType)
        {
            DatabaseType = _DatabaseType;
        }

        public bool GetBBSingleApp()
        {
            return eTimeMate.DatabaseGlobal.IsBBSingleApp;
        }
        /// <summary>
        /// The assignment is itself the return value, so the method returns the value it was given.
        /// </summary>
        public bool SetBBSingleApp(bool _IsBBSingleApp)
        {
            return eTimeMate.DatabaseGlobal.IsBBSingleApp= _IsBBSingleApp;
        }
        public bool IsShowGeneralErrorPage()
        {
            return IsShowGeneralError;
        }
        public void SetIsShowPushDataCollectorLogs(bool _IsShowPushDataCollectorLogs)
        {
            IsShowPushDataCollectorLogs = _IsShowPushDataCollectorLogs;
        }

        public void SetPushLogsDevices(string _PushLogsDevices)
        {
            PushLogsDevices = _PushLogsDevices;
        }
        public string GetPushLogsDevices()
        {
            return PushLogsDevices;
        }

        public bool GetIsShowPushDataCollectorLogs()
        {
            return IsShowPushDataCollectorLogs;
        }

        public void SetRootAllAccountAppFolder(string strRootAllAccountAppFolder)
        {
            RootAllAccountAppFolder = strRootAllAccountAppFolder;
        }
        public string GetRootAllAccountAppFolder()
        {
            return RootAllAccountAppFolder;
        }

        public void SetIsShowLogs(bool _IsShowLogs)
        {
            IsShowLogs = _IsShowLogs;
        }
        public bool GetShowLogs()
        {
            return IsShowLogs;
        }

        /// <summary>
        /// Counts successful MessageLogs rows whose text matches exactly, with quotes doubled. Any
        /// count above zero converts to true, so duplicates still give true.
        /// </summary>
        public bool isSMSEntryExistsInMessageLogs(string MessageText)
        {
            string Qry = "Select Count(*) from MessageLogs where MessageText='" + MessageText?.Replace("'", "''") + "' and IsSuccess=1";

            return Convert.ToBoolean(eTime_ExecuteScalarInt(Qry));
        }

        /// <summary>
        /// Builds a second SettingsDAL with the same tenant context and session user, and reads
        /// IsAttLockByCompany from mastersettings through GetSettingsScalerBool.
        /// </summary>
        public bool IsAttLockByCompanyMasterSettings()
        {
            SettingsDAL objSettingsDAL = new SettingsDAL(_tenantDbContext, objSessionSystemUser);
            return objSettingsDAL.GetSettingsScalerBool("mastersettings", "IsAttLockByCompany");
        }

        /// <summary>
        /// The UPDATE comes from generateUpdateCommand with an empty third argument. The success
        /// message is fixed and does not depend on how many rows changed. Exceptions reach the
        /// caller.
        /// </summary>
        public string UpdateSMSSettings(Hashtable objHashtable, string TableName)
        {
            string sqlQry = generateUpdateCommand(TableName, objHashtable, "");
            eTime_ExecuteNonQueryWithOutFilter(sqlQry);

            return "Details Updated Successfully.";
        }

        public string GetDatabaseServerName()
        {
            // @@ServerName returns the name the SQL Server instance reports for itself.
            string Qry = "Select @@ServerName";
            return eTime_ExecuteScalarStr(Qry);
        }

        /// <summary>
        /// Uses the creation date of the built-in SYSTEM or NETWORK SERVICE server principal as the
        /// install time. FORMAT yields text, which the DateTime helper reads back and the method
        /// formats again with the same pattern.
        /// </summary>
        public string GetSQL_Server_Install_Date()
        {
            string Qry  = "SELECT  FORMAT (create_date,'yyyy-MM-dd HH:mm:ss') AS SQL_Server_Install_Date " +
                " FROM sys.server_principals WITH (NOLOCK) WHERE name = N'NT AUTHORITY\\SYSTEM' OR name = N'NT AUTHORITY\\NETWORK SERVICE'";

            return eTime_ExecuteScalarDateTime(Qry).ToString("yyyy-MM-dd HH:mm:ss");
        }

        /// <summary>
        /// Opens a real connection with the static WebApp connection string and returns the
        /// database the connection is using after open. The using block closes the connection
        /// again.
        /// </summary>
        public string GetDatabaseName()
        {
            using (SqlConnection connection = new SqlConnection(eTimeMate.DatabaseGlobal.WebApp_ConnectionString_SQLClient))
            {
                connection.Open();
                return connection.Database;
            }
        }

        /// <summary>
        /// Reads index 5, the same line that SetWebAppSqlClientSetting uses as the user name. The
        /// file is read again on every call.
        /// </summary>
        public string GetDatabaseUserName()
        {
            string[] strArrLines = File.ReadAllLines(AppDomain.CurrentDomain.BaseDirectory + "DatabaseSettings.txt");

            return strArrLines[5];
        }

        /// <summary>
        /// Reads index 6, the line SetWebAppSqlClientSetting uses as the password. A file with
        /// fewer than seven lines throws.
        /// </summary>
        public string GetDatabasePassword()
        {
            string[] strArrLines = File.ReadAllLines(AppDomain.CurrentDomain.BaseDirectory + "DatabaseSettings.txt");

            return strArrLines[6];
        }
        public void CreateDBUSER(string strsql = "")
        {
            SettingsDAL objSettingsDAL = new SettingsDAL(_tenantDbContext, objSessionSystemUser);
            if (!objSettingsDAL.GetCloudApp())
            {
                string UserName = GetDatabaseUserName();
                string Pwd = GetDatabasePassword();

                // Initial Catalog is set to the user name, so this branch only works when a
                // database with that exact name exists.
                string MasterConnectionString = "Data Source=db-server.example;Initial Catalog=" + UserName + ";User ID=hr;Password=YOUR_DB_PASSWORD;";

                try
                {
                    // The IF EXISTS test checks only the server login. When the login exists, the
                    // login is dropped before the database user, and both are then created again
                    // with CHECK_POLICY OFF and given execute rights and db_owner membership.
                    string QryNew = "IF EXISTS (" +
                        " SELECT * FROM sys.server_principals WHERE name = N'" + UserName + "')" +
                        " begin   DROP LOGIN " + UserName + "  drop user " + UserName + ";   end;" +
                        " Create login " + UserName + " with password='" + Pwd + "', DEFAULT_LANGUAGE = us_english, CHECK_POLICY= OFF;" +
                        " Create user " + UserName + " for login " + UserName + ";" +
                        " Grant Execute to " + UserName + ";" +
                        " EXEC sp_addrolemember 'db_owner', '" + UserName + "'";




                    using (SqlConnection Conn = new SqlConnection(MasterConnectionString))
                    {

                        Conn.Open();

                        using (SqlCommand cmd = new SqlCommand(QryNew, Conn))
                        {
                            // A CommandTimeout of 0 lets the batch run with no time limit.
                            cmd.CommandTimeout = 0;
                            cmd.ExecuteNonQuery();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Errors in the non-cloud branch are logged through WriteLog4 and not
                    // rethrown.
                    WriteLog4("Error-" + ex.Message);
                }
            }
            else
            {
                string MasterConnectionString = "Data Source=db-server.example;Initial Catalog=" + _tenantDbContext.DatabaseName + ";User ID=hr;Password=YOUR_DB_PASSWORD;";
                // On one specific machine name, the local SQLEXPRESS instance with the sa login is
                // used instead of the shared server.
                if (Environment.MachineName.ToUpper() == "DEV-LAPTOP.EXAMPLE")
                {
                    MasterConnectionString = "Data Source=DEV-LAPTOP.EXAMPLE\\SQLEXPRESS;Initial Catalog=" + _tenantDbContext.DatabaseName + ";User ID=sa;Password=YOUR_SA_PASSWORD;";
                }


                using (SqlConnection Conn = new SqlConnection(MasterConnectionString))
                {

                    Conn.Open();
                    using (SqlCommand cmd = new SqlCommand(strsql, Conn))
                    {
                        cmd.CommandTimeout = 0;
                        cmd.ExecuteNonQuery();
                    }

                }


            }
        }

        /// <summary>
        /// The int result converts to bool, so any nonzero value means true. AccountName is passed
        /// through to the helper.
        /// </summary>
        public bool IsAutoCreditLeave(string AccountName = "")
        {

            string Query = "select IsAutoCreditLeave from MasterSettings";
            return Convert.ToBoolean(eTime_ExecuteScalarInt(Query, AccountName));
        }

        /// <summary>
        /// Runs the same query as IsAutoCreditLeave through the async helper, with the same
        /// zero-to-false conversion.
        /// </summary>
        async public Task<bool> IsAutoCreditLeaveAsync(string AccountName = "")
        {

            string Query = "select IsAutoCreditLeave from MasterSettings";
            return Convert.ToBoolean(await eTime_ExecuteScalarIntAsync(Query, AccountName));
        }

        /// <summary>
        /// Maps only the first row of FetchControllerLogs. If the table is empty, a default object
        /// is returned. The text columns use ToString, so DBNull becomes an empty string, but a
        /// DBNull IsFetchContLogs makes Convert.ToBoolean throw.
        /// </summary>
        public FetchControllerLogs GetFetchControllerLogs()
        {
            FetchControllerLogs ObjFetchControllerLogs = new FetchControllerLogs();

            string Query = "select * from FetchControllerLogs";
            DataTable dt = eTime_ReturnDataTable(Query);
            if (dt.Rows.Count > 0)
            {
                ObjFetchControllerLogs.DatabaseType = dt.Rows[0]["DatabaseType"].ToString();
                ObjFetchControllerLogs.Authentication = dt.Rows[0]["Authentication"].ToString();
                ObjFetchControllerLogs.DatabaseServer = dt.Rows[0]["DatabaseServer"].ToString();
                ObjFetchControllerLogs.DatabaseName = dt.Rows[0]["DatabaseName"].ToString();
                ObjFetchControllerLogs.UserName = dt.Rows[0]["UserName"].ToString();
                ObjFetchControllerLogs.DatabasePassword = dt.Rows[0]["DatabasePassword"].ToString();
                ObjFetchControllerLogs.PortNumber = dt.Rows[0]["PortNumber"].ToString();

                ObjFetchControllerLogs.acc_monitor_log = dt.Rows[0]["acc_monitor_log"].ToString();
                ObjFetchControllerLogs.time = dt.Rows[0]["time"].ToString();
                ObjFetchControllerLogs.state = dt.Rows[0]["state"].ToString();
                ObjFetchControllerLogs.event_point_name = dt.Rows[0]["event_point_name"].ToString();
                ObjFetchControllerLogs.event_name = dt.Rows[0]["event_name"].ToString();
                ObjFetchControllerLogs.event_nameExcluded = dt.Rows[0]["event_nameExcluded"].ToString();
                ObjFetchControllerLogs.pin = dt.Rows[0]["pin"].ToString();

                ObjFetchControllerLogs.IsFetchContLogs = Convert.ToBoolean(dt.Rows[0]["IsFetchContLogs"]);
            }
            dt.Dispose();

            return ObjFetchControllerLogs;
        }

        /// <summary>
        /// Builds the object from the values already held in fields, without running a query.
        /// </summary>
        public LicenseMaster GetLicenseMaster()
        {
            LicenseMaster ObjLicenseMaster = new LicenseMaster();
            ObjLicenseMaster.LiecenceKey = LiecenceKey;
            ObjLicenseMaster.Version = Version;
            ObjLicenseMaster.Activationcode = Activationcode;
            ObjLicenseMaster.LicensedDeviceCount = LicensedDeviceCount;
            ObjLicenseMaster.LicensedEmployeeCount = LicensedEmployeeCount;
            ObjLicenseMaster.EncryptedLiecenceKey = EncryptedLiecenceKey;
            ObjLicenseMaster.OptionalHolidayType = OptionalHolidayType;
            ObjLicenseMaster.LicenseValidUpTo = LicenseValidUpTo;
            ObjLicenseMaster.LicensedESSEmployeeCount = LicensedESSUserCount;
            ObjLicenseMaster.LicensedMobilePunchGPSUserCount = LicensedMobilePunchGPSUserCount;
            ObjLicenseMaster.LicensedMobileFacePunchUserCount = LicensedMobileFacePunchUserCount;

            return ObjLicenseMaster;
        }

        /// <summary>
        /// The local LiecenceKey hides the field of the same name, so that field is not changed.
        /// EncryptedLiecenceKey receives the LiecenceKey column read from mastersettings.
        /// </summary>
        public void UpdateLicenseMaster(string _Version, string _Activationcode, string _LicensedDeviceCount, string _LicensedEmployeeCount, string _EncryptedLiecenceKey, string _LicensedESSUserCount, string _LicensedMobilePunchGPSUserCount)
        {
            string Qry = "select LiecenceKey from mastersettings ";
            string LiecenceKey = eTime_ExecuteScalarStr(Qry);
            Version = _Version;
            Activationcode = _Activationcode;
            LicensedDeviceCount = _LicensedDeviceCount;
            LicensedEmployeeCount = _LicensedEmployeeCount;
            EncryptedLiecenceKey = LiecenceKey;
            LicensedESSUserCount = _LicensedESSUserCount;
            LicensedMobilePunchGPSUserCount = _LicensedMobilePunchGPSUserCount;
        }

        /// <summary>
        /// Maps the first DeviceSettings row. Only IsParallelDatabaseDownload treats DBNull as 0. A
        /// DBNull in any other Int16 column makes Convert.ToInt16 throw InvalidCastException.
        /// </summary>
        public DeviceSettings GetDeviceSettingsDetails()
        {
            DeviceSettings ObjDeviceSettings = new DeviceSettings();

            string Query = "select * from DeviceSettings";
            DataTable dt = eTime_ReturnDataTable(Query);
            if (dt.Rows.Count > 0)
            {
                ObjDeviceSettings.IsAutoDownLoading = Convert.ToInt16(dt.Rows[0]["IsAutoDownLoading"]);
                ObjDeviceSettings.IsAutoClearLogs = Convert.ToInt16(dt.Rows[0]["IsAutoClearLogs"]);
                ObjDeviceSettings.IsParallelDatabaseDownload = dt.Rows[0]["IsParallelDatabaseDownload"] == DBNull.Value ? 0 : Convert.ToInt16(dt.Rows[0]["IsParallelDatabaseDownload"]);
                ObjDeviceSettings.IsDownLoadingFromBegining = Convert.ToInt16(dt.Rows[0]["IsDownLoadingFromBegining"]);
                ObjDeviceSettings.DownloadInterval = Convert.ToInt16(dt.Rows[0]["DownloadInterval"]);
                ObjDeviceSettings.CheckedDeviceIds = dt.Rows[0]["CheckedDeviceIds"].ToString();
            }
            dt.Dispose();
            return ObjDeviceSettings;
        }



        /// <summary>
        /// Every flag maps DBNull to 0. A null ExcludeDays becomes a single space rather than an
        /// empty string, so a blank check has to allow for that space.
        /// </summary>
        public ExcludeSMSDays GetExcludeSMSDaysDetails()
        {
            ExcludeSMSDays objExcludeSMSDays = new ExcludeSMSDays();

            string Query = "select * from ExcludeSMSDays";
            DataTable dt = eTime_ReturnDataTable(Query);
            if (dt.Rows.Count > 0)
            {
                objExcludeSMSDays.IsFirstIn = dt.Rows[0]["IsFirstIn"] == DBNull.Value ? 0 : Convert.ToInt16(dt.Rows[0]["IsFirstIn"]);
                objExcludeSMSDays.IsLastOut = dt.Rows[0]["IsLastOut"] == DBNull.Value ? 0 : Convert.ToInt16(dt.Rows[0]["IsLastOut"]);
                objExcludeSMSDays.IsAllInOut = dt.Rows[0]["IsAllInOut"] == DBNull.Value ? 0 : Convert.ToInt16(dt.Rows[0]["IsAllInOut"]);
                objExcludeSMSDays.IsNoPunch = dt.Rows[0]["IsNoPunch"] == DBNull.Value ? 0 : Convert.ToInt16(dt.Rows[0]["IsNoPunch"]);
                objExcludeSMSDays.IsPresent = dt.Rows[0]["IsPresent"] == DBNull.Value ? 0 : Convert.ToInt16(dt.Rows[0]["IsPresent"]);
                objExcludeSMSDays.IsAbsent = dt.Rows[0]["IsAbsent"] == DBNull.Value ? 0 : Convert.ToInt16(dt.Rows[0]["IsAbsent"]);
                objExcludeSMSDays.ExcludeDays = dt.Rows[0]["ExcludeDays"] == DBNull.Value ? " " : Convert.ToString(dt.Rows[0]["ExcludeDays"]);
            }
            dt.Dispose();
            return objExcludeSMSDays;
        }

        /// <summary>
        /// Defaults to day 1 when the column is DBNull or the query returns null. If the query
        /// throws, result keeps its starting 0, so the method returns 0. A stored 15 returns 15.
        /// </summary>
        public int GetAttendanceLockOnDay()
        {
            string Query = "select AttendanceLockOn from MasterSettings";
            Object result = 0;
            try
            {
                result = eTime_ExecuteScalar(Query);
                if (result == DBNull.Value)
                {
                    result = 1;
                }
                else if (result == null)
                {
                    result = 1;
                }
            }
            catch (Exception ex)
            {

            }
            return Convert.ToInt16(result);
        }

        /// <summary>
        /// A null, empty or whitespace DeviceType falls back to "Smart3".
        /// </summary>
        public string GetDeviceType(string AccountName = "")
        {
            string Query = "select DeviceType from MasterSettings";
            string DeviceType = "";
            DeviceType = eTime_ExecuteScalarStr(Query, AccountName);
            if (string.IsNullOrWhiteSpace(DeviceType))
            {
                DeviceType = "Smart3";
            }
            return DeviceType;
        }
        /// <summary>
        /// Applies the same "Smart3" fallback to an unknown DeviceId or a blank DeviceModel.
        /// </summary>
        public string GetDeviceModelByDeviceId(string DeviceId)
        {
            string Query = "select DeviceModel from Devices where DeviceId='" + DeviceId?.Replace("'", "''") + "'";
            string DeviceType = "";
            DeviceType = eTime_ExecuteScalarStr(Query);
            if (string.IsNullOrWhiteSpace(DeviceType))
            {
                DeviceType = "Smart3";
            }
            return DeviceType;
        }

        /// <summary>
        /// Like GetDeviceModelByDeviceId, but matches on SerialNumber, with the quotes doubled.
        /// </summary>
        public string GetDeviceModelBySerialNumber(string SerialNumber)
        {
            string Query = "select DeviceModel from Devices where SerialNumber='" + SerialNumber?.Replace("'", "''") + "'";
            string DeviceType = "";
            DeviceType = eTime_ExecuteScalarStr(Query);
            if (string.IsNullOrWhiteSpace(DeviceType))
            {
                DeviceType = "Smart3";
            }
            return DeviceType;
        }

        /// <summary>
        /// TableName and FieldName are placed into the SQL exactly as given, so they must be valid
        /// identifiers. Errors reach the caller.
        /// </summary>
        public int GetSettingsScalerInt(string TableName, string FieldName, string AccountName = "")
        {
            string Qry = "Select " + FieldName + " from " + TableName;
            return eTime_ExecuteScalarInt(Qry, AccountName);
        }


        /// <summary>
        /// Any exception returns 0, so a 0 result can mean either a stored zero or a failed query.
        /// </summary>
        public int GetSettingsScalerIntTryCatch(string TableName, string FieldName, string AccountName = "")
        {
            try
            {
                string Qry = "Select " + FieldName + " from " + TableName;
                return eTime_ExecuteScalarInt(Qry, AccountName);
            }
            catch (Exception ex)
            {
                
            }
            return 0;
        }







        /// <summary>
        /// Runs two lookups: the employee's CategoryId, then that category's LapseCompOffDays. For
        /// an unknown employee, whatever the helper returns for an empty result is used as the
        /// CategoryId.
        /// </summary>
        public int GetLapseCompOffDaysByEmployeeId(string EmployeeId, string AccountName = "")
        {
            string qry = "Select CategoryId from Employees where EmployeeId='" + EmployeeId?.Replace("'", "''") + "'";

            int CategoryId = eTime_ExecuteScalarInt(qry, AccountName);
            qry = "Select LapseCompOffDays from categories where CategoryId=" + CategoryId;
            return eTime_ExecuteScalarInt(qry, AccountName);
        }



        /// <summary>
        /// Has no catch, so a missing column or a query error reaches the caller.
        /// </summary>
        public bool IsUseFpDataCovDLL()
        {
            string Query = "select IsUseFpDataCovDLL from MasterSettings";
            return eTime_ExecuteScalarbool(Query);
        }
        public bool IsUpdateUseVerifyType()
        {
            string Query = "select IsUpdateUseVerifyType from MasterSettings";
            return eTime_ExecuteScalarbool(Query);
        }

        /// <summary>
        /// A null scalar converts to false. DBNull or a value that is not boolean throws inside the
        /// try and is swallowed, which also gives false.
        /// </summary>
        public bool IsLockAttendance()
        {
            string Query = "select IsLockAttendance from MasterSettings";
            bool IsCheck = false;
            try
            {
                IsCheck = Convert.ToBoolean(eTime_ExecuteScalar(Query));
            }
            catch (Exception ex)
            {
                
            }
            return IsCheck;
        }
        /// <summary>
        /// Reads the database column. GetIsUsePushDataCollectorService returns a separate in-memory
        /// flag and does not run this query.
        /// </summary>
        public bool IsUsePushDataCollectorService()
        {
            string Query = "select IsUsePushDataCollectorService from MasterSettings";
            bool IsCheck = false;
            try
            {
                IsCheck = Convert.ToBoolean(eTime_ExecuteScalar(Query));
            }
            catch (Exception ex)
            {

            }
            return IsCheck;
        }
        /// <summary>
        /// Follows the same pattern: any failure or null value returns false.
        /// </summary>
        public bool IsBackgroundLeaveRunning()
        {
            string Query = "select IsBackgroundLeaveRunning from MasterSettings";
            bool IsCheck = false;
            try
            {
                IsCheck = Convert.ToBoolean(eTime_ExecuteScalar(Query));
            }
            catch (Exception ex)
            {
            }
            return IsCheck;
        }
        

    }
}
