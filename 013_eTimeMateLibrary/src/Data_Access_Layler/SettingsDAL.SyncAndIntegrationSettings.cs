/*
 * Reads and writes the settings that drive integrations and employee sync. Most methods use the
 * inherited eTime_* helpers against the tenant database. The two date lookups instead open their
 * own connection on MultiDomainConnectionString and read DomainDetails. Settings tables are
 * treated as single-row stores: loaders map only row 0 to a plain settings object and usually turn
 * NULL columns into empty strings. Each method is independent and needs no call order. The
 * third-party update first writes provider-specific columns, then a flag shared by all providers.
 */
using eTimeMate;
using eTimeMate_Library.ClassObj;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class SettingsDAL : DatabaseGlobal
    {
        /// <summary>
        /// One logger shared by every SettingsDAL instance, looked up by name, so log4net
        /// configuration decides where its output goes.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger("SOApplicationLogs");

        #region GET_CLOUD_DETAILS_BY_ACCOUNT_NAME
        /// <summary>
        /// Maps the first record returned for the account onto a new CloudSubscriptionDetails. With
        /// no rows, the object keeps its defaults and Exists stays false, so callers should test
        /// Exists rather than null. Property names do not match columns here: TotalUsers goes into
        /// EmployeeId, TotalDevice into DeviceSerialNumber, TotalSyncRefresh into SyncId and
        /// LicenseCount into DomainLicenseId.
        /// </summary>
        public async Task<CloudSubscriptionDetails> GetCloudSubscriptionDetails(string CloudAccountName)
        {
            CloudSubscriptionDetails objCloudSubscriptionDetails = new CloudSubscriptionDetails();
            // The using disposes the table once mapping ends. Every value is copied out as an int,
            // string or enum first, so nothing refers to the table afterwards.
            using (DataTable dt = await GetETimeTrackRecordsByAccountName(CloudAccountName))
            {
                if (dt.Rows.Count > 0)
                {
                    DataRow dr = dt.Rows[0];
                    objCloudSubscriptionDetails.Exists = true;
                    // Convert.ToInt32 throws InvalidCastException on DBNull, so a NULL in any
                    // numeric column fails the whole call instead of giving zero.
                    objCloudSubscriptionDetails.EmployeeId = Convert.ToInt32(dr["TotalUsers"]);
                    objCloudSubscriptionDetails.DeviceSerialNumber = Convert.ToInt32(dr["TotalDevice"]);
                    objCloudSubscriptionDetails.SyncId = Convert.ToInt32(dr["TotalSyncRefresh"]);
                    objCloudSubscriptionDetails.ForceSubscriptionPeriod = Convert.ToInt32(dr["ForceSubscriptionPeriod"]);
                    objCloudSubscriptionDetails.PlanDuration = dr["PlanDuration"].ToString();
                    objCloudSubscriptionDetails.SubscriptionType = dr["SubscriptionType"].ToString();
                    objCloudSubscriptionDetails.DomainLicenseId = Convert.ToInt32(dr["LicenseCount"]);
                    objCloudSubscriptionDetails.Customername = dr["CompanyName"].ToString();
                    objCloudSubscriptionDetails.SupportUntill = dr["SupportUntill"].ToString();
                    // Enum.Parse accepts a member name or a numeric string, and it is
                    // case-sensitive. Text that matches neither throws ArgumentException.
                    objCloudSubscriptionDetails.Status = (Status)Enum.Parse(typeof(Status), dr["Status"].ToString());
                }
            }

            return objCloudSubscriptionDetails;
        }
        #endregion

        #region GET CREATION DATE
        /// <summary>
        /// Returns DomainDetails.Creation for the account as text, or an empty string when there is
        /// no row, the value is NULL, or anything fails.
        /// </summary>
        public async Task<string> GetCreation(string AccountName)
        {
            string Creation = "";
            // Every exception is swallowed, including connection, query and date conversion
            // errors. Callers therefore cannot tell a failure from a missing value; both give "".
            try
            {
                // Uses a dedicated connection on the multi-domain database instead of the base
                // helpers. The using closes it even when the query throws.
                using (SqlConnection cloudConnection = new SqlConnection(MultiDomainConnectionString))
                {
                    await cloudConnection.OpenAsync();
                    string query = "select Creation from DomainDetails where DomainName=@DomainName";
                    using (SqlCommand cmd1 = new SqlCommand(query, cloudConnection))
                    {
                        // A null account name is sent as DBNull. Since "DomainName = NULL" matches
                        // no row in SQL, the result is then "".
                        cmd1.Parameters.AddWithValue("@DomainName", (object)AccountName ?? DBNull.Value);
                        // ExecuteScalarAsync returns the first column of the first row. It gives
                        // null when no row matches and DBNull when the column is NULL, and both
                        // are checked below. The variable name lastLogin is reused here for the
                        // Creation value.
                        var lastLogin = await cmd1.ExecuteScalarAsync();
                        if (lastLogin != null && lastLogin != DBNull.Value)
                        {
                            DateTime dateTime = Convert.ToDateTime(lastLogin);
                            // The format is a two-digit day, the current culture's abbreviated
                            // month name, a four-digit year and 24-hour time, joined by dashes.
                            // The month text therefore changes with the thread culture.
                            Creation = dateTime.ToString("dd-MMM-yyyy HH:mm");
                        }
                    }
                }
            }
            catch (Exception)
            {

            }

            return Creation;
        }
        #endregion

        #region GET LAST LOGIN
        /// <summary>
        /// Same pattern as GetCreation, but reads DomainDetails.LastLogin. It returns "" for no
        /// row, a NULL value or any swallowed exception.
        /// </summary>
        public async Task<string> GetLastLogin(string AccountName)
        {
            string LastLogin = "";
            try
            {
                using (SqlConnection cloudConnection = new SqlConnection(MultiDomainConnectionString))
                {
                    await cloudConnection.OpenAsync();
                    string query = "select LastLogin from DomainDetails where DomainName=@DomainName";
                    using (SqlCommand cmd1 = new SqlCommand(query, cloudConnection))
                    {
                        cmd1.Parameters.AddWithValue("@DomainName", (object)AccountName ?? DBNull.Value);
                        var lastLogin = await cmd1.ExecuteScalarAsync();
                        if (lastLogin != null && lastLogin != DBNull.Value)
                        {
                            DateTime dateTime = Convert.ToDateTime(lastLogin);
                            LastLogin = dateTime.ToString("dd-MMM-yyyy HH:mm");
                        }
                    }
                }
            }
            catch (Exception)
            {

            }

            return LastLogin;
        }
        #endregion

        #region Update stringCode and numericCode
        /// <summary>
        /// Back-fills StringCode and NumericCode for active employees (RecordStatus=1) where either
        /// column is NULL. Each EmployeeCode is split by
        /// CommonFunction.BreakStringIntoStringandNumber. Both columns are rewritten even if only
        /// one was NULL. Rows are updated one at a time, so a failing row is logged and skipped
        /// while the rest continue. Running it again only revisits rows still NULL.
        /// </summary>
        public void UpdateStringCodeAndNumericCode()
        {
            string query = "SELECT * FROM Employees WHERE RecordStatus=1 and (StringCode is null or NumericCode is null)";
            DataTable dataTable = new DataTable();
            // The select runs once before any update, so the loop works on a snapshot. Updates
            // made inside the loop do not change which rows are visited.
            eTime_FillDataTable(query, "", dataTable, "");
            foreach (DataRow item in dataTable.Rows)
            {
                var EmployeeCode = item["EmployeeCode"].ToString();
                var EmployeeId = item["EmployeeId"].ToString();
                // Both codes start as "" so the error log below shows defined values even when the
                // split throws before assigning them.
                string StringCode = "";
                string NumericCode = "";

                try
                {
                    CommonFunction.BreakStringIntoStringandNumber(EmployeeCode, ref StringCode, ref NumericCode);
                    query = "Update Employees Set StringCode=@StringCode,NumericCode=@NumericCode WHERE EmployeeId=@EmployeeId";
                    List<SqlParameter> sqlParamList = new List<SqlParameter>();
                    // The DBNull fallback only takes effect if the split helper sets a ref value
                    // to null. Otherwise the returned strings, possibly empty, are stored as they
                    // are.
                    sqlParamList.Add(new SqlParameter("@StringCode", (object)StringCode ?? DBNull.Value));
                    sqlParamList.Add(new SqlParameter("@NumericCode", (object)NumericCode ?? DBNull.Value));
                    // EmployeeId is passed as the string read from the row. SqlParameter infers a
                    // string type, and SQL Server converts it when comparing with the column.
                    sqlParamList.Add(new SqlParameter("@EmployeeId", EmployeeId));
                    eTime_ExecuteParametrizeQuery_Cloud(query, sqlParamList, "");
                }
                catch (Exception ex)
                {
                    // The message carries the employee code and whatever split values existed, so
                    // a failed row can be found in the log.
                    WriteLog4("Error-" + ex.Message + " and EmployeeCode-" + EmployeeCode + " and StringCode-" + StringCode + " and NumericCode-" + NumericCode);
                }

            }
        }
        #endregion

        /// <summary>
        /// Hands the table straight to eTime_BulkInsert with MessageLogs as the target. The column
        /// mapping, file path and account name are forwarded unchanged, and both strings default to
        /// "".
        /// </summary>
        public void BulkInsertMessageLogs(DataTable objDataTable, Hashtable objMappingHashTable, string FilePath = "", string APIAccountName = "")
        {
            eTime_BulkInsert(objDataTable, "MessageLogs", objMappingHashTable, FilePath, APIAccountName);
        }

        /// <summary>
        /// Loads the employee synchronization settings from the first row of
        /// EmployeeSynchronization. An empty table returns an object with default values, not null.
        /// A NULL string column becomes "", and a column missing from the table throws
        /// ArgumentException.
        /// </summary>
        public EmployeeSynchronization LoadEmployeeSynchronization()
        {
            string query = "Select * from EmployeeSynchronization";
            DataTable dt = eTime_ReturnDataTable(query, "");

            EmployeeSynchronization objEmployeeSynchronization = new EmployeeSynchronization();
            if (dt.Rows.Count > 0)
            {
                objEmployeeSynchronization.ServerType = dt.Rows[0]["ServerType"] == DBNull.Value ? "" : dt.Rows[0]["ServerType"].ToString();
                objEmployeeSynchronization.DatabaseServer = dt.Rows[0]["DatabaseServer"] == DBNull.Value ? "" : dt.Rows[0]["DatabaseServer"].ToString();
                objEmployeeSynchronization.DatabaseName = dt.Rows[0]["DatabaseName"] == DBNull.Value ? "" : dt.Rows[0]["DatabaseName"].ToString();
                objEmployeeSynchronization.AuthenTicationType = dt.Rows[0]["AuthenTicationType"] == DBNull.Value ? "" : dt.Rows[0]["AuthenTicationType"].ToString();
                objEmployeeSynchronization.SQLUserName = dt.Rows[0]["SQLUserName"] == DBNull.Value ? "" : dt.Rows[0]["SQLUserName"].ToString();
                objEmployeeSynchronization.SQLPassword = dt.Rows[0]["SQLPassword"] == DBNull.Value ? "" : dt.Rows[0]["SQLPassword"].ToString();
                objEmployeeSynchronization.ServiceName = dt.Rows[0]["ServiceName"] == DBNull.Value ? "" : dt.Rows[0]["ServiceName"].ToString();
                objEmployeeSynchronization.Port = dt.Rows[0]["Port"] == DBNull.Value ? "" : dt.Rows[0]["Port"].ToString();


                // The && short-circuits on DBNull, so NULL means disabled. Without it,
                // Convert.ToBoolean(DBNull) would throw InvalidCastException. A bit value converts
                // directly, and for an integer any nonzero value gives true.
                objEmployeeSynchronization.IsEmployeeSyncEnabled = dt.Rows[0]["IsEmployeeSyncEnabled"] != DBNull.Value && Convert.ToBoolean(dt.Rows[0]["IsEmployeeSyncEnabled"]);

                objEmployeeSynchronization.MappedEmployeeTableName = dt.Rows[0]["MappedEmployeeTableName"] == DBNull.Value ? "" : dt.Rows[0]["MappedEmployeeTableName"].ToString();
                objEmployeeSynchronization.MappedEmployeeCode = dt.Rows[0]["MappedEmployeeCode"] == DBNull.Value ? "" : dt.Rows[0]["MappedEmployeeCode"].ToString();
                objEmployeeSynchronization.MappedEmployeeName = dt.Rows[0]["MappedEmployeeName"] == DBNull.Value ? "" : dt.Rows[0]["MappedEmployeeName"].ToString();
                objEmployeeSynchronization.MappedCompanyCode = dt.Rows[0]["MappedCompanyCode"] == DBNull.Value ? "" : dt.Rows[0]["MappedCompanyCode"].ToString();
                objEmployeeSynchronization.MappedDeptCode = dt.Rows[0]["MappedDeptCode"] == DBNull.Value ? "" : dt.Rows[0]["MappedDeptCode"].ToString();
                objEmployeeSynchronization.MappedLocation = dt.Rows[0]["MappedLocation"] == DBNull.Value ? "" : dt.Rows[0]["MappedLocation"].ToString();
                objEmployeeSynchronization.MappedDesignation = dt.Rows[0]["MappedDesignation"] == DBNull.Value ? "" : dt.Rows[0]["MappedDesignation"].ToString();
                objEmployeeSynchronization.MappedGender = dt.Rows[0]["MappedGender"] == DBNull.Value ? "" : dt.Rows[0]["MappedGender"].ToString();
                objEmployeeSynchronization.MappedDOJ = dt.Rows[0]["MappedDOJ"] == DBNull.Value ? "" : dt.Rows[0]["MappedDOJ"].ToString();
                objEmployeeSynchronization.MappedDOR = dt.Rows[0]["MappedDOR"] == DBNull.Value ? "" : dt.Rows[0]["MappedDOR"].ToString();

                // The company, department and location mapping groups follow the same rule: NULL
                // is stored as "".
                objEmployeeSynchronization.MappedCompanyTableName = dt.Rows[0]["MappedCompanyTableName"] == DBNull.Value ? "" : dt.Rows[0]["MappedCompanyTableName"].ToString();
                objEmployeeSynchronization.MappedCompanyCompanyId = dt.Rows[0]["MappedCompanyCompanyId"] == DBNull.Value ? "" : dt.Rows[0]["MappedCompanyCompanyId"].ToString();
                objEmployeeSynchronization.MappedCompanyCompanyCode = dt.Rows[0]["MappedCompanyCompanyCode"] == DBNull.Value ? "" : dt.Rows[0]["MappedCompanyCompanyCode"].ToString();

                objEmployeeSynchronization.MappedDepartmentTableName = dt.Rows[0]["MappedDepartmentTableName"] == DBNull.Value ? "" : dt.Rows[0]["MappedDepartmentTableName"].ToString();
                objEmployeeSynchronization.MappedDepartmentDeptId = dt.Rows[0]["MappedDepartmentDeptId"] == DBNull.Value ? "" : dt.Rows[0]["MappedDepartmentDeptId"].ToString();
                objEmployeeSynchronization.MappedDepartmentDeptCode = dt.Rows[0]["MappedDepartmentDeptCode"] == DBNull.Value ? "" : dt.Rows[0]["MappedDepartmentDeptCode"].ToString();

                objEmployeeSynchronization.MappedLocationTableName = dt.Rows[0]["MappedLocationTableName"] == DBNull.Value ? "" : dt.Rows[0]["MappedLocationTableName"].ToString();
                objEmployeeSynchronization.MappedLocationLocationId = dt.Rows[0]["MappedLocationLocationId"] == DBNull.Value ? "" : dt.Rows[0]["MappedLocationLocationId"].ToString();
                objEmployeeSynchronization.MappedLocationLocation = dt.Rows[0]["MappedLocationLocation"] == DBNull.Value ? "" : dt.Rows[0]["MappedLocationLocation"].ToString();

            }


            return objEmployeeSynchronization;

        }

        /// <summary>
        /// Builds an UPDATE on EmployeeSynchronization from the hashtable with
        /// generateUpdateCommand and runs it. The hashtable's entries decide which columns are
        /// written.
        /// </summary>
        public void SaveEmployeeSynchronizationSettings(Hashtable objHashtable)
        {
            var cmd = generateUpdateCommand("EmployeeSynchronization", objHashtable, "");
            eTime_ExecuteNonQuery(cmd, "");
        }

        /// <summary>
        /// Replaces the whole MultiMaster list: every row is deleted, then one row is inserted per
        /// comma-separated id. The delete and each insert are separate calls. If an insert fails,
        /// the table keeps only the ids inserted before it.
        /// </summary>
        public void UpdateMultiMasterDeviceIds(string DeviceIds)
        {
            string query = "DELETE FROM MultiMaster";
            eTime_ExecuteNonQuery(query, "");
            // Split keeps empty entries and surrounding spaces. For example, "12,,34" inserts
            // "12", "" and "34", and "12, 34" inserts " 34" with its leading space.
            foreach (string item in DeviceIds.Split(','))
            {
                query = "INSERT INTO MultiMaster(MasterDeviceId) VALUES (@MasterDeviceId)";
                List<SqlParameter> sqlParamList = new List<SqlParameter>();
                sqlParamList.Add(new SqlParameter("@MasterDeviceId", item));
                eTime_ExecuteParametrizeQuery_Cloud(query, sqlParamList, "");
            }
        }

        /// <summary>
        /// Returns every MultiMaster row unfiltered in a new DataTable, which the caller owns and
        /// should dispose.
        /// </summary>
        public DataTable LoadMultiMasterDevices()
        {
            DataTable dt = new DataTable();
            string cmd = "SELECT * FROM MultiMaster";
            eTime_FillDataTable(cmd, "", dt, "");
            return dt;
        }

        /// <summary>
        /// Loads the parallel database import settings from the first row of
        /// ParallelDatabaseImportDetails. An empty table returns an object with default values.
        /// Most columns use ToString directly, which is safe on NULL because DBNull.ToString()
        /// returns an empty string.
        /// </summary>
        public ParallelDatabaseImport GetParallelDatabaseImportDetails()
        {
            ParallelDatabaseImport objParallelDatabaseImport = new ParallelDatabaseImport();
            string cmd = "select * from ParallelDatabaseImportDetails";
            DataTable dt = eTime_ReturnDataTable(cmd, "");
            if (dt.Rows.Count > 0)
            {
                objParallelDatabaseImport.DatabaseType = dt.Rows[0]["DatabaseType"].ToString();
                objParallelDatabaseImport.Authentication = dt.Rows[0]["Authentication"].ToString();
                objParallelDatabaseImport.DatabaseServer = dt.Rows[0]["DatabaseServer"].ToString();
                objParallelDatabaseImport.DatabaseName = dt.Rows[0]["DatabaseName"].ToString();
                objParallelDatabaseImport.UserName = dt.Rows[0]["UserName"].ToString();
                objParallelDatabaseImport.DatabasePassword = dt.Rows[0]["DatabasePassword"].ToString();
                objParallelDatabaseImport.ServiceName = dt.Rows[0]["ServiceName"].ToString();
                objParallelDatabaseImport.PortNumber = dt.Rows[0]["PortNumber"].ToString();
                objParallelDatabaseImport.FilePath = dt.Rows[0]["FilePath"].ToString();

                objParallelDatabaseImport.TableNameMappedField = dt.Rows[0]["TableNameMappedField"].ToString();

                objParallelDatabaseImport.EmpCodeInDeviceMappedField = dt.Rows[0]["EmpCodeInDeviceMappedField"].ToString();


                objParallelDatabaseImport.PunchDirectionMappedField = dt.Rows[0]["PunchDirectionMappedField"].ToString();
                objParallelDatabaseImport.PunchDirectionInName = dt.Rows[0]["PunchDirectionInName"].ToString();
                objParallelDatabaseImport.PunchDirectionOutName = dt.Rows[0]["PunchDirectionOutName"].ToString();

                objParallelDatabaseImport.LogDateTimeMappedField = dt.Rows[0]["LogDateTimeMappedField"].ToString();
                // This explicit DBNull check gives the same "" that ToString alone would. APIURl
                // below follows the same pattern.
                objParallelDatabaseImport.SerialNumberMappedField = dt.Rows[0]["SerialNumberMappedField"] == DBNull.Value ? "" : dt.Rows[0]["SerialNumberMappedField"].ToString();

                objParallelDatabaseImport.MappedBiometricTableName = dt.Rows[0]["MappedBiometricTableName"].ToString();
                objParallelDatabaseImport.MappedBiometricBiometricId = dt.Rows[0]["MappedBiometricBiometricId"].ToString();
                objParallelDatabaseImport.MappedBiometricBiometricCode = dt.Rows[0]["MappedBiometricBiometricCode"].ToString();
                objParallelDatabaseImport.MappedBiometricSerialNumber = dt.Rows[0]["MappedBiometricSerialNumber"].ToString();
                objParallelDatabaseImport.APIURl = dt.Rows[0]["APIURl"] == DBNull.Value ? "" : dt.Rows[0]["APIURl"].ToString();

            }
            // The table is disposed before returning, since only copied strings leave the method.
            dt.Dispose();
            return objParallelDatabaseImport;
        }

        /// <summary>
        /// Reads the third-party API columns from MasterSettings. Unlike the other loaders, it
        /// indexes Rows[0] without checking the count, so an empty MasterSettings table throws
        /// IndexOutOfRangeException. A NULL string column becomes "".
        /// </summary>
        public ThirdPartyRestAPI LoadThrirdPartyIntegration()
        {
            ThirdPartyRestAPI objThirdPartyRestAPI = new ThirdPartyRestAPI();

            string query = "Select APIPrivateKey,APIURL,APILoginName,APIPassword,SubscriptionName,Token,DomainName,APIId,client_id,client_secret,refresh_token,ZohoAPICountryExtension,IsUseEmployeeCode from MasterSettings";
            DataRow dr = eTime_ReturnDataTable(query, "").Rows[0];
            objThirdPartyRestAPI.APIPrivateKey = dr["APIPrivateKey"] == DBNull.Value ? "" : dr["APIPrivateKey"].ToString();
            objThirdPartyRestAPI.APIURL = dr["APIURL"] == DBNull.Value ? "" : dr["APIURL"].ToString();
            objThirdPartyRestAPI.APILoginName = dr["APILoginName"] == DBNull.Value ? "" : dr["APILoginName"].ToString();
            objThirdPartyRestAPI.APIPassword = dr["APIPassword"] == DBNull.Value ? "" : dr["APIPassword"].ToString();
            objThirdPartyRestAPI.SubscriptionName = dr["SubscriptionName"] == DBNull.Value ? "" : dr["SubscriptionName"].ToString();
            objThirdPartyRestAPI.Token = dr["Token"] == DBNull.Value ? "" : dr["Token"].ToString();
            objThirdPartyRestAPI.DomainName = dr["DomainName"] == DBNull.Value ? "" : dr["DomainName"].ToString();
            objThirdPartyRestAPI.APIId = dr["APIId"] == DBNull.Value ? "" : dr["APIId"].ToString();
            objThirdPartyRestAPI.client_id = dr["client_id"] == DBNull.Value ? "" : dr["client_id"].ToString();
            objThirdPartyRestAPI.client_secret = dr["client_secret"] == DBNull.Value ? "" : dr["client_secret"].ToString();
            objThirdPartyRestAPI.refresh_token = dr["refresh_token"] == DBNull.Value ? "" : dr["refresh_token"].ToString();
            // This is the one column with a non-empty default: NULL becomes ".in". A stored empty
            // string stays empty.
            objThirdPartyRestAPI.ZohoAPICountryExtension = dr["ZohoAPICountryExtension"] == DBNull.Value ? ".in" : dr["ZohoAPICountryExtension"].ToString();
            // Short-circuits on DBNull, so a NULL flag reads as false instead of throwing.
            objThirdPartyRestAPI.IsUseEmployeeCode = dr["IsUseEmployeeCode"] != DBNull.Value && Convert.ToBoolean(dr["IsUseEmployeeCode"]);
            return objThirdPartyRestAPI;
        }

        /// <summary>
        /// Reads IsFacePunhEnable as an integer through eTime_ExecuteScalarInt. Convert.ToBoolean
        /// then maps zero to false and any nonzero value to true.
        /// </summary>
        public bool GetIsFacePunhEnable()
        {
            string query = "select IsFacePunhEnable from mastersettings";
            return Convert.ToBoolean(eTime_ExecuteScalarInt(query, ""));
        }

        /// <summary>
        /// Picks the UPDATE statement and its parameters from the lowercased HRMSCompanyName, so
        /// matching ignores case. A null name throws NullReferenceException before anything is
        /// written. None of the statements has a WHERE clause, so each one updates every row in
        /// mastersettings.
        /// </summary>
        public void UpdateThrirdPartyIntegration(ThirdPartyRestAPI objThirdPartyRestAPI)
        {
            string cmd = "";
            List<SqlParameter> sqlParamList = new List<SqlParameter>();

            switch (objThirdPartyRestAPI.HRMSCompanyName.ToLower())
            {

                case "greythr":
                    {
                        cmd = "UPDATE mastersettings SET APIPrivateKey = @APIPrivateKey, DomainName = @DomainName, APIId = @APIId";
                        sqlParamList.Add(new SqlParameter("@APIPrivateKey", objThirdPartyRestAPI.APIPrivateKey));
                        sqlParamList.Add(new SqlParameter("@DomainName", objThirdPartyRestAPI.DomainName.ToLower().Replace("https", "").Replace("http", "").Replace("://", "")));
                        sqlParamList.Add(new SqlParameter("@APIId", objThirdPartyRestAPI.APIId));
                    }
                    break;
                case "keka":
                    {

                        cmd = "UPDATE mastersettings SET APIPrivateKey = @APIPrivateKey, APIURL = @APIURL";
                        sqlParamList.Add(new SqlParameter("@APIPrivateKey", objThirdPartyRestAPI.APIPrivateKey));
                        sqlParamList.Add(new SqlParameter("@APIURL", objThirdPartyRestAPI.APIURL));
                    }
                    break;
                case "zoho":
                    {
                        // Zoho always stores the fixed accounts URL in the SQL text and ignores
                        // the object's APIURL. The regional suffix is saved separately in
                        // ZohoAPICountryExtension.
                        cmd = "UPDATE mastersettings SET APIURL = 'https://accounts.zoho.in', client_id = @client_id, client_secret = @client_secret, refresh_token = @refresh_token, ZohoAPICountryExtension = @ZohoAPICountryExtension";
                        sqlParamList.Add(new SqlParameter("@client_id", objThirdPartyRestAPI.client_id));
                        sqlParamList.Add(new SqlParameter("@client_secret", objThirdPartyRestAPI.client_secret));
                        sqlParamList.Add(new SqlParameter("@refresh_token", objThirdPartyRestAPI.refresh_token));
                        sqlParamList.Add(new SqlParameter("@ZohoAPICountryExtension", objThirdPartyRestAPI.ZohoAPICountryExtension));
                    }
                    break;
                case "zinghr":
                    {
                        // The start of the statement comes from a text file under the application
                        // base directory, and two columns are appended to it. The file must
                        // therefore end in a SET list that ", SubscriptionName = ..." can extend.
                        // A missing file throws before any update runs.
                        cmd = File.ReadAllText(AppDomain.CurrentDomain.BaseDirectory + "ThirdPartyAPIFiles\\zinghr.txt");
                        cmd += ", SubscriptionName = @SubscriptionName, Token = @Token";
                        sqlParamList.Add(new SqlParameter("@SubscriptionName", objThirdPartyRestAPI.SubscriptionName));
                        sqlParamList.Add(new SqlParameter("@Token", objThirdPartyRestAPI.Token));
                    }
                    break;
                case "darwinbox":
                    {
                        // The whole statement comes from a file, and these four parameters are
                        // always supplied. The file text must use these exact names; a parameter
                        // it references but that is not supplied makes execution fail.
                        cmd = File.ReadAllText(AppDomain.CurrentDomain.BaseDirectory + "ThirdPartyAPIFiles\\darwinbox.txt");
                        sqlParamList.Add(new SqlParameter("@APIPrivateKey", objThirdPartyRestAPI.APIPrivateKey));
                        sqlParamList.Add(new SqlParameter("@APIURL", objThirdPartyRestAPI.APIURL));
                        sqlParamList.Add(new SqlParameter("@APILoginName", objThirdPartyRestAPI.APILoginName));
                        sqlParamList.Add(new SqlParameter("@APIPassword", objThirdPartyRestAPI.APIPassword));
                    }
                    break;
                case "adreline":
                    {
                        cmd = "UPDATE mastersettings SET APILoginName = @APILoginName, APIURL = @APIURL, APIPassword = @APIPassword";
                        sqlParamList.Add(new SqlParameter("@APILoginName", objThirdPartyRestAPI.APILoginName));
                        // Only the URL is lowercased. The login name and password are stored as
                        // given.
                        sqlParamList.Add(new SqlParameter("@APIURL", objThirdPartyRestAPI.APIURL.ToLower()));
                        sqlParamList.Add(new SqlParameter("@APIPassword", objThirdPartyRestAPI.APIPassword));
                    }
                    break;

            }

            // An unrecognised provider leaves cmd empty, so the provider-specific update is
            // skipped. The flag update below still runs.
            if (!string.IsNullOrEmpty(cmd))
            {
                eTime_ExecuteParametrizeQuery_Cloud(cmd, sqlParamList, "");
            }

            // This runs for every provider, including unlisted ones, and updates every row in
            // mastersettings. The bool is written as 1 or 0, so the value is concatenated
            // into the SQL text rather than passed as a parameter.
            var query = "Update mastersettings set IsUseEmployeeCode=" + (objThirdPartyRestAPI.IsUseEmployeeCode ? "1" : "0");
            eTime_ExecuteNonQuery(query, "");
        }
    }
}
