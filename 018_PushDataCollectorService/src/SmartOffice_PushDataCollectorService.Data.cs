using System;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.IO;
using System.Net;
using System.ServiceProcess;
using System.Text;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using log4net;
using MySql.Data.MySqlClient;
using Newtonsoft.Json.Linq;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.OpenSsl;

namespace PushDataCollectorService
{
    public partial class SmartOffice_PushDataCollectorService : ServiceBase
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(SmartOffice_PushDataCollectorService));

        /// <summary>
        /// Held by timer1_Elapsed for a whole pass over the sites, so two ticks never read and
        /// move the same files.
        /// </summary>
        private readonly object thisLock = new object();

        #region Site database

        /// <summary>
        /// The connection string of the site in FileDirectory, built from the site's
        /// DatabaseSettings.txt (the file the web site's database settings page writes: type,
        /// database file, server, database, authentication, user, password, Oracle service,
        /// password needed, database password). Sets DatabaseType for the site. A SQL Server site
        /// is also handed to the data-access library, so that its classes (DeviceDAL and the rest)
        /// work on the same database while this site is processed. Returns "" when the site has no
        /// settings file, and the site is then skipped.
        /// </summary>
        private string GetConnectionstring()
        {
            string strSettingsFile = FileDirectory + "\\DatabaseSettings.txt";
            if (!File.Exists(strSettingsFile))
            {
                WriteLogFile("{Error}-DatabaseSettings.txt not found for site " + FileDirectory);
                return "";
            }
            string[] strParameters = File.ReadAllLines(strSettingsFile);
            DatabaseType = strParameters[0].Trim();
            string strDatabasePath = strParameters[1];
            string strDatabaseServer = strParameters[2];
            string strDatabaseName = strParameters[3];
            string strAuthentication = strParameters[4];
            string strUserName = strParameters[5];
            string strPassword = strParameters[6];
            string strOracleServiceName = strParameters.Length > 7 ? strParameters[7] : "";
            string strDatabasePasswordNeeded = strParameters.Length > 8 ? strParameters[8] : "false";
            string strDatabasePassword = strParameters.Length > 9 ? strParameters[9] : "";

            string strConnectionString;
            if (DatabaseType == "SQL Server")
            {
                if (strAuthentication == "Windows Authentication")
                {
                    strConnectionString = "Data Source=" + strDatabaseServer + ";Initial Catalog=" + strDatabaseName + ";Integrated Security=SSPI;";
                }
                else
                {
                    strConnectionString = "Data Source=" + strDatabaseServer + ";Initial Catalog=" + strDatabaseName + ";User ID=" + strUserName + ";Password=" + strPassword + ";";
                }
                new SettingsDAL().SetWebAppSqlClientSetting(strConnectionString);
            }
            else if (DatabaseType == "MySQL")
            {
                strConnectionString = "Server=" + strDatabaseServer + ";Database=" + strDatabaseName + ";Uid=" + strUserName + ";Pwd=" + strPassword + ";";
            }
            else if (DatabaseType == "MS Access")
            {
                if (strDatabasePath == "")
                {
                    strDatabasePath = FileDirectory + "\\SmartOffice.mdb";
                }
                strConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + strDatabasePath;
                if (strDatabasePasswordNeeded.Trim().ToLower() == "true")
                {
                    strConnectionString = strConnectionString + ";Jet OLEDB:Database Password=" + strDatabasePassword;
                }
            }
            else
            {
                // Oracle: host:port in the server line. The Provider setting chooses between
                // Oracle's own OLE DB provider and Microsoft's (IsUseOraOledb, read in OnStart).
                string strHost = strDatabaseServer.Split(':')[0];
                string strPort = strDatabaseServer.Split(':')[1];
                strConnectionString = (IsUseOraOledb ? "Provider=OraOLEDB.Oracle;" : "Provider=MSDAORA.1;") + "Data Source=(DESCRIPTION = (ADDRESS_LIST = (ADDRESS = (PROTOCOL = TCP)(HOST = " + strHost + ")(PORT = " + strPort + ")))(CONNECT_DATA = (SERVICE_NAME = " + strOracleServiceName + "))); User Id =" + strUserName + "; Password = " + strPassword + ";";
            }
            return strConnectionString;
        }

        /// <summary>
        /// An open connection to the current site's database (MainConnectionString), of the kind
        /// its DatabaseType needs.
        /// </summary>
        private DbConnection OpenSiteConnection()
        {
            DbConnection objConnection;
            if (DatabaseType == "SQL Server")
            {
                objConnection = new SqlConnection(MainConnectionString);
            }
            else if (DatabaseType == "MySQL")
            {
                objConnection = new MySqlConnection(MainConnectionString);
            }
            else
            {
                objConnection = new OleDbConnection(MainConnectionString);
            }
            objConnection.Open();
            return objConnection;
        }

        private void eTimeMate_ExecuteNonQuery(string strSql)
        {
            using (DbConnection objConnection = OpenSiteConnection())
            using (DbCommand objCommand = objConnection.CreateCommand())
            {
                objCommand.CommandText = strSql;
                objCommand.CommandTimeout = 0;
                objCommand.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// For statements that may fail harmlessly, such as adding a column that already exists:
        /// the error is logged and not raised.
        /// </summary>
        private void eTimeMate_ExecuteNonQueryTryCatch(string strSql)
        {
            try
            {
                eTimeMate_ExecuteNonQuery(strSql);
            }
            catch (Exception ex)
            {
                AddInfoLog("eTimeMate_ExecuteNonQueryTryCatch-" + ex.Message);
            }
        }

        private object eTimeMate_ExecuteScalerService(string strSql)
        {
            using (DbConnection objConnection = OpenSiteConnection())
            using (DbCommand objCommand = objConnection.CreateCommand())
            {
                objCommand.CommandText = strSql;
                objCommand.CommandTimeout = 0;
                return objCommand.ExecuteScalar();
            }
        }

        /// <summary>
        /// The first column of the first row as a flag: no row or NULL is false, any number other
        /// than 0 is true. A failing statement throws, which callers take as a missing column.
        /// </summary>
        private bool eTimeMate_ExecuteScalerServiceBool(string strSql)
        {
            object objValue = eTimeMate_ExecuteScalerService(strSql);
            if (objValue == null || objValue == DBNull.Value)
            {
                return false;
            }
            if (objValue is bool)
            {
                return (bool)objValue;
            }
            string strValue = objValue.ToString().Trim();
            bool bValue;
            if (bool.TryParse(strValue, out bValue))
            {
                return bValue;
            }
            return strValue != "" && Convert.ToDecimal(strValue) != 0;
        }

        /// <summary>
        /// The first column of the first row as a number; no row or NULL gives 0.
        /// </summary>
        private int eTimeMate_ExecuteScalerServiceint(string strSql)
        {
            object objValue = eTimeMate_ExecuteScalerService(strSql);
            if (objValue == null || objValue == DBNull.Value || objValue.ToString().Trim() == "")
            {
                return 0;
            }
            return Convert.ToInt32(objValue);
        }

        /// <summary>
        /// The first column of the first row as text; no row or NULL gives "".
        /// </summary>
        private string eTimeMate_ExecuteScalerServiceStr(string strSql)
        {
            object objValue = eTimeMate_ExecuteScalerService(strSql);
            if (objValue == null || objValue == DBNull.Value)
            {
                return "";
            }
            return Convert.ToString(objValue);
        }

        /// <summary>
        /// The first column of the first row as a date; no row or NULL gives 1900-01-01, which
        /// callers read as "not stored yet".
        /// </summary>
        private DateTime eTimeMate_ExecuteScalerServiceDateTime(string strSql)
        {
            object objValue = eTimeMate_ExecuteScalerService(strSql);
            if (objValue == null || objValue == DBNull.Value)
            {
                return new DateTime(1900, 1, 1);
            }
            return Convert.ToDateTime(objValue);
        }

        private DataTable eTimeMate_FillDataTable(string strSql)
        {
            DataTable objDataTable = new DataTable();
            using (DbConnection objConnection = OpenSiteConnection())
            using (DbCommand objCommand = objConnection.CreateCommand())
            {
                objCommand.CommandText = strSql;
                objCommand.CommandTimeout = 0;
                using (DbDataReader objReader = objCommand.ExecuteReader())
                {
                    objDataTable.Load(objReader);
                }
            }
            return objDataTable;
        }

        /// <summary>
        /// The site's devices, which the parallel database export reads the serial number,
        /// machine id, names and direction from.
        /// </summary>
        private void GetDevicesDatatable()
        {
            objDevicesDatatable = eTimeMate_FillDataTable("Select * from Devices");
        }

        #endregion

        #region Logs

        private void WriteLogFile(string strMessage)
        {
            log.Info("{" + DateTime.Now.ToString() + "}" + strMessage);
        }

        /// <summary>
        /// Progress messages, written only when the IsLogEnabled setting is on.
        /// </summary>
        private void AddInfoLog(string strMessage)
        {
            if (IsLogEnabled)
            {
                log.Info("{" + DateTime.Now.ToString() + "}" + strMessage);
            }
        }

        #endregion

        #region Device logs

        /// <summary>
        /// Stores the punches of one DeviceLogs file in the site's database. The lines are the
        /// web handlers' format (DeviceId, DownloadDate, UserId, LogDate, Direction, AttDirection,
        /// ...), stored by the library's DeviceDAL.AddPushDeviceLogs: punches already there are
        /// skipped and each new punch's day is marked for recalculation. When the site sends its
        /// punches to an HR system (MasterSettings.IsSendDataInAPI), the punches that failed
        /// before are sent again first, then each punch of the file is posted to the API that
        /// MasterSettings names (APIURL, MethodType, BodyText, authorization header); with
        /// IsSendPushNotificatoToManager the employee's phone is notified. Returns false when the
        /// punches could not be stored, so that the file stays for the next tick; a failing post
        /// is logged and kept for the retry.
        /// </summary>
        private bool AddPushDeviceLogs(StringBuilder textBuilder)
        {
            string DeviceId = "";
            string FromDate = "";
            foreach (string Data in textBuilder.ToString().Split('\n'))
            {
                string[] arrData = Data.Trim().Split(',');
                if (arrData.Length > 3)
                {
                    DeviceId = arrData[0].Trim();
                    FromDate = arrData[3].Trim();
                    break;
                }
            }
            if (DeviceId == "")
            {
                // A file without punches has nothing to store.
                return true;
            }

            string APIURL = "", MethodType = "", BodyText = "", SuccessResponseCode = "", APIAuthorizationHeaderName = "", APIAuthorizationHeaderKey = "";
            if (IsSendDataInAPI == 1 || IsSendPushNotificatoToManager)
            {
                DataTable dtAPI = eTimeMate_FillDataTable("Select APIURL,MethodType,BodyText,SuccessResponseCode,APIAuthorizationHeaderName,APIAuthorizationHeaderKey from MasterSettings");
                if (dtAPI.Rows.Count > 0)
                {
                    APIURL = Convert.ToString(dtAPI.Rows[0]["APIURL"]);
                    MethodType = Convert.ToString(dtAPI.Rows[0]["MethodType"]);
                    BodyText = Convert.ToString(dtAPI.Rows[0]["BodyText"]);
                    SuccessResponseCode = Convert.ToString(dtAPI.Rows[0]["SuccessResponseCode"]);
                    APIAuthorizationHeaderName = Convert.ToString(dtAPI.Rows[0]["APIAuthorizationHeaderName"]);
                    APIAuthorizationHeaderKey = Convert.ToString(dtAPI.Rows[0]["APIAuthorizationHeaderKey"]);
                }
                if (IsSendDataInAPI == 1)
                {
                    SendFailedPostedDataAPI(APIURL, MethodType, BodyText, SuccessResponseCode, APIAuthorizationHeaderName, APIAuthorizationHeaderKey);
                }
            }

            DeviceDAL objDeviceDAL = new DeviceDAL(new TenantDbContext(), new SystemUser() { IsAdmin = 1 });
            if (!objDeviceDAL.AddPushDeviceLogs(textBuilder, FromDate, DeviceId, "0"))
            {
                return false;
            }

            if (IsSendDataInAPI == 1 || IsSendPushNotificatoToManager)
            {
                foreach (string Data in textBuilder.ToString().Split('\n'))
                {
                    string[] arrData = Data.Trim().Split(',');
                    if (arrData.Length < 6)
                    {
                        continue;
                    }
                    try
                    {
                        DateTime dtLogDate = Convert.ToDateTime(arrData[3].Trim());
                        string LogDate = dtLogDate.ToString("yyyy-MM-dd HH:mm:ss");
                        string TableName = "DeviceLogs_" + dtLogDate.ToString("M_yyyy");
                        string UserId = arrData[2].Trim();
                        if (IsSendDataInAPI == 1)
                        {
                            UpdateAPIData(APIURL, BodyText, APIAuthorizationHeaderName, APIAuthorizationHeaderKey, UserId, LogDate, arrData[0].Trim(), arrData[5].Trim(), MethodType, SuccessResponseCode, TableName);
                        }
                        if (IsSendPushNotificatoToManager)
                        {
                            string EmployeeId = eTimeMate_ExecuteScalerServiceStr("Select EmployeeId from Employees where EmployeeCodeInDevice='" + EscapeSqlText(UserId) + "' and RecordStatus=1");
                            SendPushNotification(IsSendPushNotificatoToManager, EmployeeId, APIURL, BodyText, arrData[1].Trim(), LogDate, arrData[0].Trim(), arrData[5].Trim(), MethodType, SuccessResponseCode, TableName, "", "");
                        }
                    }
                    catch (Exception ex)
                    {
                        WriteLogFile("{Error}-AddPushDeviceLogs API-" + ex.Message);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Copies one punch into the customer's own database as the parallel export settings map
        /// it (the library's SettingsDAL.InsertParallelDatabaseLogs, with the site's devices for
        /// serial number, machine id and names).
        /// </summary>
        private void InsertParallelDatabaseLogs(string EmployeeCodeInDevice, string LogDate, string DownloadDate, string Direction, string WorkCode, string DeviceId, string VerifyMode, string EmployeeName, string Temperature)
        {
            if (objDevicesDatatable == null)
            {
                GetDevicesDatatable();
            }
            string EmployeeCode = eTimeMate_ExecuteScalerServiceStr("Select EmployeeCode from Employees where EmployeeCodeInDevice='" + EscapeSqlText(EmployeeCodeInDevice) + "' and RecordStatus=1");
            new SettingsDAL(new TenantDbContext(), new SystemUser() { IsAdmin = 1 }).InsertParallelDatabaseLogs(objParallelDatabaseExport, objDevicesDatatable,
                EmployeeCodeInDevice, EmployeeCode, LogDate, DownloadDate, Direction, WorkCode, DeviceId, VerifyMode, EmployeeName, Temperature);
        }

        #endregion

        #region HR system and phone notifications

        /// <summary>
        /// The greytHR swipe signature: the swipes text signed with SHA1withRSA by the private key
        /// (PEM text of MasterSettings.APIPrivateKey), in base64.
        /// </summary>
        private string Sign(string data, string keyString)
        {
            RsaPrivateCrtKeyParameters privateKey;
            using (StringReader sr = new StringReader(keyString))
            {
                object objKey = new PemReader(sr).ReadObject();
                privateKey = objKey is Org.BouncyCastle.Crypto.AsymmetricCipherKeyPair ? (RsaPrivateCrtKeyParameters)((Org.BouncyCastle.Crypto.AsymmetricCipherKeyPair)objKey).Private : (RsaPrivateCrtKeyParameters)objKey;
            }
            var signer = Org.BouncyCastle.Security.SignerUtilities.GetSigner("SHA1withRSA");
            signer.Init(true, privateKey);
            byte[] dataBytes = Encoding.UTF8.GetBytes(data);
            signer.BlockUpdate(dataBytes, 0, dataBytes.Length);
            return Convert.ToBase64String(signer.GenerateSignature());
        }

        /// <summary>
        /// Sends one notification to the phone with the given OneSignal player id (the
        /// employee's device token), with the punch's position as data. The app id, REST key and
        /// address come from the OneSignalAppId, OneSignalRestAPIKey and OneSignalURL settings.
        /// Returns the provider's answer, or the error text.
        /// </summary>
        private string SendNotify_OneSignal(string DeviceToken, string strBody, string Lattitude, string Longitude)
        {
            string strURL = System.Configuration.ConfigurationManager.AppSettings["OneSignalURL"] ?? "https://onesignal.com/api/v1/notifications";
            string strAppId = System.Configuration.ConfigurationManager.AppSettings["OneSignalAppId"] ?? "";
            string strRestAPIKey = System.Configuration.ConfigurationManager.AppSettings["OneSignalRestAPIKey"] ?? "";

            JObject objMessage = new JObject();
            objMessage.Add("app_id", strAppId);
            objMessage.Add("include_player_ids", new JArray(DeviceToken));
            objMessage.Add("contents", new JObject(new JProperty("en", strBody)));
            objMessage.Add("data", new JObject(new JProperty("Lattitude", Lattitude), new JProperty("Longitude", Longitude)));
            try
            {
                using (WebClient client = new WebClient())
                {
                    client.Headers["Content-type"] = "application/json; charset=utf-8";
                    client.Headers["Authorization"] = "Basic " + strRestAPIKey;
                    client.Encoding = Encoding.UTF8;
                    return client.UploadString(strURL, objMessage.ToString(Newtonsoft.Json.Formatting.None));
                }
            }
            catch (Exception ex)
            {
                WriteLogFile("{Error}-SendNotify_OneSignal-" + ex.Message);
                return ex.Message;
            }
        }

        #endregion
    }
}
