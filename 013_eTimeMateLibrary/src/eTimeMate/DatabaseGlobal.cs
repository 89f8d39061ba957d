/*
 * Builds and runs the database calls behind the DAL classes, choosing between one process-wide
 * OleDb connection (MS Access, SQL Server through SQLOLEDB, or Oracle) configured from
 * DatabaseSettings.txt, and per-call SQL client connections for cloud, SQL-client and web modes.
 * Most eTime_ executors first check IsCloudApp or IsSQLClientApp and hand off to their _Cloud
 * counterpart. Otherwise they reopen the shared static connection when it is null, closed or
 * broken, usually pass the text through FilterCommand, and run it. The static connection and
 * DatabaseType are shared by every instance, while the tenant context belongs to each instance,
 * set by the protected constructor or UseTenant. In cloud RLS mode the tenant id is written into
 * the SQL session context right after a connection opens.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using eTimeMate_Library.ClassObj;

namespace eTimeMate
{
    public abstract partial class DatabaseGlobal
    {
        public const string SQLDataAbseTypecode1 = "158";
        public const string SQLDataAbseTypecode2 = "975";
        public const string MSAccessDataAbseTypecode1 = "269";
        public const string MSAccessDataAbseTypecode2 = "864";
        public const string OracleDataAbseTypecode1 = "178";
        public const string OracleDataAbseTypecode2 = "876";
        public const string SQLDatabaseEndCode = "8405";
        public const string OracleDatabaseEndCode = "6281";


        /// <summary>
        /// Selects every column of Devices as it stands, with no aliasing.
        /// </summary>
        public const string vw_DeviceDashBoard = "SELECT * from Devices";

        public const string LI_ESS_AvailableCompOffDate = "select CONVERT(VARCHAR(11),WOP_HPDate,106)  as Name,CONVERT(VARCHAR(11),WOP_HPDate,106) as Id from EmployeeCompOffRequest";
        public const string LI_ESS_AvailableCompOffDateOrc = "select To_Char(WOP_HPDate,'DD-MON-YYYY')as Name,To_Char(WOP_HPDate,'DD-MON-YYYY') as Id from EmployeeCompOffRequest";

        /// <summary>
        /// Each LI_ list query aliases a key column as Id and a display column as Name, so callers
        /// can read every list the same way.
        /// </summary>
        public const string LI_DocumentMaster = "SELECT DocumentMasterId as Id , DocumentName as Name FROM DocumentMaster";
        public const string LI_HRMS_Client = "SELECT ClientId as Id , ClientCode as Name FROM HRMS_Client";
        public const string LI_HRMS_Project = "SELECT ProjectId as Id , ProjectCode as Name FROM HRMS_Project";
        public const string LI_DeviceTimeGroups = "SELECT DeviceTimeGroupId as Id , TimeGroupName as Name FROM DeviceTimeGroups";


        #region "Variable Declaration"

        /// <summary>
        /// Shared by all instances and all executors on the OleDb path. ConnctToDB replaces it, and
        /// the executors rebuild it lazily whenever it is null, Closed or Broken.
        /// </summary>
        public static OleDbConnection objOleDbConnection;
        /// <summary>
        /// Set from the first line of the settings file by ConnctToDB, or forced to "SQL Server" by
        /// ConnctToDBSQLClientWeb. ExecuteInsertParametrizeCommand compares it with "MS Access" to
        /// decide whether date columns are converted before binding.
        /// </summary>
        public static string DatabaseType;
        /// <summary>
        /// Together with IsCloudApp and IsSQLClientApp, a true value keeps the constructor and
        /// ConnctToDB from touching the OleDb connection at all.
        /// </summary>
        public static bool IsWebApplication;
        public static bool IsWebAttendance;

        public static List<DataCollectorService> objListDataCollectorService;

        public static MasterDetail objMasterSettingsDetail;

        /// <summary>
        /// Null when the parameterless constructor is used. In cloud mode ConnctToDBSQLClientWeb
        /// throws unless it is set with a non-zero TenantId.
        /// </summary>
        TenantDbContext Tenant;

        /// <summary>Points this object's later calls at another tenant (SettingsDAL.CreateOtherWindowSession), or back.</summary>
        protected void UseTenant(TenantDbContext tenant) { Tenant = tenant; }

        /// <summary>
        /// Shorthands read by the DAL classes: the process-wide cloud and web switches, and the
        /// account (tenant database) name that the executors take as AccountName. Without a
        /// tenant the account name is "", which the SQL client path ignores outside the cloud.
        /// </summary>
        protected bool IsCloud => IsCloudApp;
        protected bool IsWeb => IsWebApplication;
        protected string CloudAccountName => Tenant?.DatabaseName ?? "";
        /// <summary>
        /// Despite its name this is the tenant database name string, identical to CloudAccountName,
        /// not a connection object.
        /// </summary>
        protected string eTimeConnection => CloudAccountName;
        #endregion

        /// <summary>
        /// Column names whose values ExecuteInsertParametrizeCommand passes through
        /// Convert.ToDateTime on MS Access. Array.IndexOf compares exactly, which is why both
        /// "Shiftdate" and "ShiftDate" are listed. The repeated "LogDate" only adds a second match.
        /// </summary>
        string[] strDateTimeFields = new string[] {"LogDate", "HolidayDate", "DOJ", "DOR", "DOC", "DOB", "LastModifiedDate",
                     "Shiftdate", "LeaveDate", "ToDate", "SpecialEntryDate", "BeginDay", "EndDay", "ShiftDate", "LastLogDownloadDate",
                     "LogDate","DownloadDate", "UploadedDate" };

        /// <summary>
        /// Only stores the tenant and never opens the shared OleDb connection. Derived classes
        /// built this way are expected to use the SQL client path through ConnctToDBSQLClientWeb.
        /// </summary>
        protected DatabaseGlobal(TenantDbContext tenant)
        {
            Tenant = tenant;
        }


        public DatabaseGlobal()
        {
            // Only desktop mode (none of cloud, SQL client or web) uses the shared OleDb
            // connection. In every other mode construction does no I/O.
            if (!IsCloudApp && !IsSQLClientApp && !IsWebApplication)
            {
                // Any failure while connecting is swallowed, so construction never throws. The
                // next executor call sees the connection still null or closed, retries ConnctToDB,
                // and then lets the error surface.
                try
                {
                    if (objOleDbConnection == null || objOleDbConnection.State == System.Data.ConnectionState.Closed || objOleDbConnection.State == System.Data.ConnectionState.Broken)
                    {
                        ConnctToDB();
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        public void ConnctToDB(string FileMainPath = "")
        {
            if (!IsCloudApp && !IsSQLClientApp && !IsWebApplication)
            {
                try
                {
                    string strServerUsername = "";
                    string strServerPassword = "";
                    string strConnectionString = string.Empty;
                    // By default the file sits in the application base directory. A non-blank
                    // FileMainPath replaces that folder and is joined to the name with "/".
                    string strLogFilePath = AppDomain.CurrentDomain.BaseDirectory + "DatabaseSettings.txt";

                    if (!string.IsNullOrWhiteSpace(FileMainPath))
                    {
                        strLogFilePath = FileMainPath + @"/" + "DatabaseSettings.txt";
                    }


                    string[] strParameters = System.IO.File.ReadAllLines(strLogFilePath);
                    string DatabasePasswordNeeded = "false";
                    string DatabasePassword = "";

                    // Assigned before any connection is attempted, so the process-wide type is
                    // updated even when the later Open fails.
                    DatabaseType = strParameters[0];

                    string strDatabasePath = strParameters[1];
                    string strDatabaseServer = strParameters[2];

                    //Inorder to support older builds as well as newer - changes to read from config incase if key exist
                    if (System.Configuration.ConfigurationManager.AppSettings["DatabaseServer"] != null)
                    {
                        strDatabaseServer = System.Configuration.ConfigurationManager.AppSettings["DatabaseServer"].ToString();
                    }


                    string strDatabaseName = strParameters[3];

                    string strDatabaseLogonType = strParameters[4];
                    strServerUsername = strParameters[5];
                    strServerPassword = strParameters[6];
                    string strOracleServiceName = strParameters[7];

                    bool OracleConnectToSID = false;

                    // The optional lines are read one by one. If the file stops early, the
                    // IndexOutOfRange is swallowed and the values already read stay. A file with
                    // nine lines, for example, sets the password flag but leaves the password ""
                    // and the SID mode off. A non-boolean tenth value also throws here, leaving
                    // SID mode false.
                    try
                    {
                        DatabasePasswordNeeded = strParameters[8];
                        DatabasePassword = strParameters[9];
                        OracleConnectToSID = Convert.ToBoolean(strParameters[10]);
                    }
                    catch (Exception)
                    {
                    }

                    // An empty Access path falls back to a fixed .mdb file name in the application
                    // base directory.
                    if (strDatabasePath == "") //Auto Connect
                    {
                        strDatabasePath = AppDomain.CurrentDomain.BaseDirectory + "SmartOffice.mdb";
                    }

                    if (DatabaseType == "MS Access")
                    {
                        // Convert.ToBoolean accepts only "true" or "false" in any letter case. Any
                        // other text on the flag line throws here, outside the inner catch, so the
                        // error reaches the caller.
                        if (Convert.ToBoolean(DatabasePasswordNeeded) == false)
                        {
                            strConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + strDatabasePath;
                        }
                        else
                        {
                            strConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + strDatabasePath + ";Jet OLEDB:Database Password=" + DatabasePassword;
                        }
                    }
                    else if (DatabaseType == "SQL Server")
                    {
                        // A logon type other than these two exact strings matches no case and
                        // leaves strConnectionString empty.
                        switch (strDatabaseLogonType)
                        {
                            case "Windows Authentication":
                                strConnectionString = @"Provider=SQLOLEDB;Data Source=" + strDatabaseServer + ";Initial Catalog=" + strDatabaseName + ";Integrated Security=SSPI;Max Pool Size=5000;Pooling=true;";
                                break;

                            case "SQL Server Authentication":
                                strConnectionString = @"Provider=SQLOLEDB;Data Source=" + strDatabaseServer + ";Initial Catalog=" + strDatabaseName + ";User ID=" + strServerUsername +
                                ";Password=" + strServerPassword + ";Max Pool Size=5000;Pooling=true;";
                                break;
                        }
                    }
                    else
                    {
                        // Any type other than "MS Access" or "SQL Server" is treated as Oracle,
                        // and the server must be written as host:port. For example, "orahost:1521"
                        // gives host "orahost" and port "1521". Without a colon, Split returns one
                        // element and index 1 throws.
                        string strIPAddress = strDatabaseServer.Split(':')[0].ToString();
                        string strPort = strDatabaseServer.Split(':')[1].ToString();
                        if (OracleConnectToSID == false)
                        {
                            strConnectionString = @"Provider=OraOLEDB.Oracle;Data Source=(DESCRIPTION = (ADDRESS_LIST = (ADDRESS = (PROTOCOL = TCP)" +
                            "(HOST = " + strIPAddress + ")(PORT = " + strPort + ")))(CONNECT_DATA = (SERVICE_NAME = " + strOracleServiceName + ")))" +
                            "; User Id =" + strServerUsername + "; Password = " + strServerPassword + ";";
                        }
                        else
                        {
                            strConnectionString = @"Provider=OraOLEDB.Oracle;Data Source=(DESCRIPTION = (ADDRESS_LIST = (ADDRESS = (PROTOCOL = TCP)" +
                                "(HOST = " + strIPAddress + ")(PORT = " + strPort + ")))(CONNECT_DATA = (SID = " + strOracleServiceName + ")))" +
                                "; User Id =" + strServerUsername + "; Password = " + strServerPassword + ";";
                        }
                    }


                    // The new connection replaces whatever the static field held, for every
                    // instance, and is opened at once.
                    objOleDbConnection = new System.Data.OleDb.OleDbConnection(strConnectionString);
                    try
                    {
                        objOleDbConnection.Open();
                    }
                    catch (Exception Ex)
                    {
                        // Open failures propagate, carrying the provider's error, to whichever
                        // executor or constructor called ConnctToDB.
                        throw Ex;
                    }
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// A SQL client connection for the account, opened unless IsOpenConnection is false.
        /// bypassRLS leaves the tenant session context unset on the connection it opens.
        /// </summary>
        public System.Data.SqlClient.SqlConnection ConnctToDBSQLClientWeb(string AccountName = "", bool IsOpenConnection = true, bool bypassRLS = false)
        {
            // Sets the process-wide type on every call. Afterwards ExecuteInsertParametrizeCommand
            // stops converting date fields for all instances, even on the OleDb path.
            DatabaseType = "SQL Server";
            string AccountDatabase = "";
            string connStr = "";

            if (IsCloudApp)
            {
                // A missing tenant and a tenant with TenantId 0 both raise the same message,
                // before any connection string is built.
                if (Tenant == null)
                {
                    throw new Exception("Tenant context is not available.");
                }
                if (Tenant.TenantId == 0)
                {
                    throw new Exception("Tenant context is not available.");
                }

                // RLS mode - single shared database
                if (Tenant.IsUseSQLServerRLS)
                {
                    WriteLog($"Using RLS Connection String for TenantId: {Tenant.TenantId} and SQLRLSConnectionString-{SQLRLSConnectionString}");

                    // RLS mode takes precedence over AccountName: every tenant shares one database
                    // picked by server and database name, and isolation comes from the session
                    // context set after Open.
                    connStr = SQLRLSConnectionString
                        .Replace("{MainDBServerName}", Tenant.MainDBServerName)
                        .Replace("{MainDBName}", Tenant.MainDBName);
                }
                else if (!string.IsNullOrWhiteSpace(AccountName))
                {
                    // The account name is lowercased and reused as user (with "_1" appended),
                    // password and database. For example, "Branch" gives user "branch_1", password
                    // "branch" and database "branch". If neither AccountName nor
                    // Tenant.DatabaseName is set, connStr stays "" and only the pool settings
                    // below remain.
                    AccountDatabase = AccountName.ToLower();
                    connStr = Cloud_ConnectionString_SQLClient
                        .Replace("SQLUserName", AccountDatabase + "_1")
                        .Replace("SQLPassword", AccountDatabase)
                        .Replace("DBName", AccountDatabase);
                }
                else if (Tenant != null && !string.IsNullOrWhiteSpace(Tenant.DatabaseName))
                {
                    // The tenant's database name is used as stored, without the lowercasing
                    // applied to AccountName.
                    AccountDatabase = Tenant.DatabaseName;
                    connStr = Cloud_ConnectionString_SQLClient
                        .Replace("SQLUserName", AccountDatabase + "_1")
                        .Replace("SQLPassword", AccountDatabase)
                        .Replace("DBName", AccountDatabase);
                }
            }
            else
            {
                // Outside the cloud, AccountName and the tenant are ignored and one fixed web
                // connection string is used.
                connStr = WebApp_ConnectionString_SQLClient;
            }

            // The pool keys are appended with no separator, so the base string must already end
            // with ";" for the combined string to parse.
            connStr = connStr + "Connection Timeout=120;Connection Lifetime=0;Min Pool Size=0;Max Pool Size=200;Pooling=true;";

            if (IsOpenConnection)
            {
                var conn = new System.Data.SqlClient.SqlConnection(connStr);
                conn.Open();

                // Session context is only set on connections opened here. A connection returned
                // unopened when IsOpenConnection is false carries no TenantId, so a caller that
                // opens it in RLS mode must call SetTenantContextNonAsync itself.
                if (IsCloudApp && Tenant.IsUseSQLServerRLS && !bypassRLS)
                {
                    // Only set session context in RLS mode
                    SetTenantContextNonAsync(conn, Tenant.TenantId);
                }

                return conn;
            }
            else
            {
                return new System.Data.SqlClient.SqlConnection(connStr);
            }
        }
        /// <summary>
        /// Calls sys.sp_set_session_context so that the key TenantId holds the given id for the
        /// rest of this connection's session. The connection must already be open, and the id is
        /// bound as an Int parameter rather than spliced into the text.
        /// </summary>
        public void SetTenantContextNonAsync(SqlConnection conn, int tenantId)
        {
            using (var cmd = new SqlCommand(
                @"EXEC sys.sp_set_session_context 
              @key = N'TenantId',
              @value = @TenantId;", conn))
            {
                cmd.Parameters.Add("@TenantId", System.Data.SqlDbType.Int).Value = tenantId;
                cmd.ExecuteNonQuery();
            }
        }
        public void CloseSQLClientConnection(System.Data.SqlClient.SqlConnection objSqlConnection)
        {
            // Only closes the connection. With pooling on, this returns it to the pool rather than
            // ending the physical connection.
            objSqlConnection.Close();
        }


        public void OpenConnection()
        {
            // Always builds and opens a new shared connection, even if one is open. In cloud,
            // SQL-client and web modes ConnctToDB returns without doing anything.
            ConnctToDB();
        }

        public void CloseConnection()
        {
            // Later executor calls notice the Closed state and reconnect on their own, so closing
            // here is not permanent.
            objOleDbConnection.Close();
        }

        //Start of CRUD Function

        public DataTable eTime_ExecuteSelectQuery_OleDb(string cmdText,
    List<OleDbParameter> parameters)
        {
            // Always runs on OleDb, whatever the mode, because there is no cloud hand-off in this
            // method.
            if (objOleDbConnection == null || objOleDbConnection.State == ConnectionState.Closed || objOleDbConnection.State == ConnectionState.Broken)
            {
                ConnctToDB();
            }

            DataTable dataTable = new DataTable();

            using (OleDbCommand cmd = new OleDbCommand(cmdText, objOleDbConnection))
            {
                // Unlike the other executors, which set 0 (no limit), this query gives up after
                // 120 seconds.
                cmd.CommandTimeout = 120;

                if (parameters != null && parameters.Count > 0)
                {
                    // OleDb binds parameters by position, so the list order must match the
                    // placeholder order in cmdText. A null or empty list runs the text without
                    // parameters.
                    cmd.Parameters.AddRange(parameters.ToArray());
                }

                using (OleDbDataReader reader = cmd.ExecuteReader())
                {
                    // DataTable.Load infers columns from the reader's schema, so the result has
                    // exactly the columns the query returns.
                    dataTable.Load(reader);
                }
            }

            return dataTable;
        }

        /// <summary>
        /// Runs Oracle-only text (DDL with varchar2, sequences, triggers) on the open OleDb
        /// connection, as it stands and without catching errors. With noqueryresult the statement
        /// is executed and null returned; otherwise its rows are returned.
        /// </summary>
        public static DataTable ExecuteOracleQuery(string cmdText, bool noqueryresult = false)
        {
            // Static, and with no reconnect check, so objOleDbConnection must already exist and be
            // open. Text is not passed through FilterCommand.
            using (OleDbCommand cmd = new OleDbCommand(cmdText, objOleDbConnection))
            {
                // A timeout of 0 lets DDL such as trigger creation run for as long as it needs.
                cmd.CommandTimeout = 0;
                if (noqueryresult)
                {
                    cmd.ExecuteNonQuery();
                    return null;
                }
                // Filled through a data adapter, which opens and closes the connection itself only
                // when it is not already open.
                DataTable objDataTable = new DataTable();
                using (OleDbDataAdapter objDataAdapter = new OleDbDataAdapter(cmd))
                {
                    objDataAdapter.Fill(objDataTable);
                }
                return objDataTable;
            }
        }

        public void eTime_ExecuteNonQuery(string cmdText, string AccountName = "")
        {
            // Cloud and SQL-client modes never touch the OleDb connection; the _Cloud variant gets
            // the same text and account name.
            if (IsCloudApp || IsSQLClientApp)
            {
                eTime_ExecuteNonQuery_Cloud(cmdText, AccountName);
                return;
            }
            // Lazy reconnect shared by every OleDb executor: a null, Closed or Broken shared
            // connection is rebuilt from the settings file before use.
            if (objOleDbConnection == null || objOleDbConnection.State == System.Data.ConnectionState.Closed || objOleDbConnection.State == System.Data.ConnectionState.Broken)
            {
                ConnctToDB();
            }
            // The text is rewritten by FilterCommand before execution, so what runs may differ
            // from what the caller passed.
            cmdText = FilterCommand(cmdText);
            System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand(cmdText, objOleDbConnection);
            // 0 disables the command timeout, so long updates are never cut off by the client.
            cmd.CommandTimeout = 0;
            cmd.ExecuteNonQuery();
            cmd.Dispose();
        }
        /// <summary>
        /// Same flow as eTime_ExecuteNonQuery but runs the text exactly as given, for statements
        /// FilterCommand should not rewrite.
        /// </summary>
        public void eTime_ExecuteNonQueryWithOutFilter(string cmdText, string AccountName = "")
        {
            if (IsCloudApp || IsSQLClientApp)
            {
                eTime_ExecuteNonQueryWithOutFilter_Cloud(cmdText, AccountName);
                return;
            }
            if (objOleDbConnection == null || objOleDbConnection.State == System.Data.ConnectionState.Closed || objOleDbConnection.State == System.Data.ConnectionState.Broken)
            {
                ConnctToDB();
            }
            var cmd = new System.Data.OleDb.OleDbCommand(cmdText, objOleDbConnection);
            cmd.CommandTimeout = 0;
            cmd.ExecuteNonQuery();
            cmd.Dispose();
        }
        public int eTime_ExecuteNonQueryWithScopeIdentity(string cmdText, string AccountName = "")
        {
            if (IsCloudApp || IsSQLClientApp)
            {
                return eTime_ExecuteNonQueryWithScopeIdentity_Cloud(cmdText, AccountName);
            }
            if (objOleDbConnection == null || objOleDbConnection.State == System.Data.ConnectionState.Closed || objOleDbConnection.State == System.Data.ConnectionState.Broken)
            {
                ConnctToDB();
            }
            cmdText = FilterCommand(cmdText);
            System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand(cmdText, objOleDbConnection);
            cmd.CommandTimeout = 0;
            cmd.ExecuteNonQuery();
            cmd.Dispose();

            System.Data.OleDb.OleDbCommand cmdselect = new System.Data.OleDb.OleDbCommand("SELECT @@IDENTITY", objOleDbConnection);
            cmdselect.CommandTimeout = 0;
            int ScopeIdentity = Convert.ToInt32(cmdselect.ExecuteScalar());
            cmdselect.Dispose();
            return ScopeIdentity;
        }


        public void eTime_ExecuteNonQueryWithTryCatch(string cmdText, string AccountName = "")
        {
            if (IsCloudApp || IsSQLClientApp)
            {
                eTime_ExecuteNonQueryWithTryCatch_Cloud(cmdText, AccountName);
                return;
            }
            // Every failure on the OleDb path, reconnect errors included, is swallowed, and the
            // caller gets no signal. The cloud hand-off above sits outside the try, so its errors
            // still propagate.
            try
            {
                if (objOleDbConnection == null || objOleDbConnection.State == System.Data.ConnectionState.Closed || objOleDbConnection.State == System.Data.ConnectionState.Broken)
                {
                    ConnctToDB();
                }
                cmdText = FilterCommand(cmdText);
                System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand(cmdText, objOleDbConnection);
                cmd.CommandTimeout = 0;
                cmd.ExecuteNonQuery();
                cmd.Dispose();
            }
            catch (System.Data.OleDb.OleDbException ex)
            {

            }
            catch (Exception ex1)
            {
            }
        }

        /// <summary>
        /// Parameterized form: cmdText runs as given, with the parameters bound by name on the SQL
        /// client and in the same order on OleDb. Errors are swallowed like the plain form.
        /// </summary>
        public void eTime_ExecuteNonQueryWithTryCatch(string cmdText, List<SqlParameter> parameters, string AccountName = "")
        {
            // Here the try also wraps the cloud hand-off, so errors from
            // eTime_ExecuteParametrizeQuery_Cloud are swallowed too, unlike the plain form. A null
            // parameters list throws in the loop and is swallowed the same way.
            try
            {
                if (IsCloudApp || IsSQLClientApp)
                {
                    eTime_ExecuteParametrizeQuery_Cloud(cmdText, parameters, AccountName);
                    return;
                }
                if (objOleDbConnection == null || objOleDbConnection.State == System.Data.ConnectionState.Closed || objOleDbConnection.State == System.Data.ConnectionState.Broken)
                {
                    ConnctToDB();
                }
                using (OleDbCommand cmd = new OleDbCommand(cmdText, objOleDbConnection))
                {
                    cmd.CommandTimeout = 0;
                    foreach (SqlParameter objSqlParameter in parameters)
                    {
                        // Null values become DBNull.Value, so a missing value is sent as SQL NULL.
                        cmd.Parameters.AddWithValue(objSqlParameter.ParameterName, objSqlParameter.Value ?? DBNull.Value);
                    }
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception)
            {
            }
        }

        public object eTime_ExecuteScalar(string cmdText, string AccountName = "")
        {
            if (IsCloudApp || IsSQLClientApp)
            {
                return eTime_ExecuteScalar_Cloud(cmdText, AccountName);
            }
            if (objOleDbConnection == null || objOleDbConnection.State == System.Data.ConnectionState.Closed || objOleDbConnection.State == System.Data.ConnectionState.Broken)
            {
                ConnctToDB();
            }
            cmdText = FilterCommand(cmdText);
            System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand(cmdText, objOleDbConnection);
            cmd.CommandTimeout = 0;
            // Returned raw: no row gives null and a NULL column gives DBNull.Value, with no
            // conversion.
            object result = cmd.ExecuteScalar();
            cmd.Dispose();

            return result;
        }

        public string eTime_ExecuteScalarStr(string cmdText, string AccountName = "")
        {
            if (IsCloudApp || IsSQLClientApp)
            {
                return eTime_ExecuteScalarStr_Cloud(cmdText, AccountName);
            }
            if (objOleDbConnection == null || objOleDbConnection.State == System.Data.ConnectionState.Closed || objOleDbConnection.State == System.Data.ConnectionState.Broken)
            {
                ConnctToDB();
            }
            cmdText = FilterCommand(cmdText);
            System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand(cmdText, objOleDbConnection);
            cmd.CommandTimeout = 0;
            object result = cmd.ExecuteScalar();
            cmd.Dispose();

            // Both no row (null) and a NULL column (DBNull) come back as "", so callers cannot
            // tell them apart from an empty string value.
            if (result == DBNull.Value) return "";
            if (result == null) return "";
            return result.ToString();
        }

        public string eTime_ExecuteScalarStrWithTryCatch(string cmdText, string AccountName = "")
        {
            // Any error, including one from the cloud path or a failed reconnect, becomes "",
            // which looks the same as an empty result.
            try
            {
                return eTime_ExecuteScalarStr(cmdText, AccountName);
            }
            catch (System.Data.OleDb.OleDbException ex)
            {
                return "";
            }
            catch (Exception ex1)
            {
                return "";
            }
        }

        public DateTime eTime_ExecuteScalarDateTime(string cmdText, string AccountName = "")
        {
            if (IsCloudApp || IsSQLClientApp)
            {
                return eTime_ExecuteScalarDateTime_Cloud(cmdText, AccountName);
            }
            if (objOleDbConnection == null || objOleDbConnection.State == System.Data.ConnectionState.Closed || objOleDbConnection.State == System.Data.ConnectionState.Broken)
            {
                ConnctToDB();
            }
            cmdText = FilterCommand(cmdText);
            System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand(cmdText, objOleDbConnection);
            cmd.CommandTimeout = 0;
            object Result = cmd.ExecuteScalar();
            cmd.Dispose();

            // No row or NULL maps to 1900-01-01 midnight, which callers can test for as the "no
            // date" sentinel. Other values go through Convert.ToDateTime, which throws on text it
            // cannot parse.
            if (Result == DBNull.Value) return Convert.ToDateTime("1900-01-01 00:00:00");
            if (Result == null) return Convert.ToDateTime("1900-01-01 00:00:00");
            return Convert.ToDateTime(Result);
        }

        /// <summary>
        /// Same as eTime_ExecuteScalarDateTime, except that any failure, including on the cloud
        /// path, also yields the 1900-01-01 sentinel.
        /// </summary>
        public DateTime eTime_ExecuteScalarDateTimeWithTryCatch(string cmdText, string AccountName = "")
        {
            try
            {
                if (IsCloudApp || IsSQLClientApp)
                {
                    return eTime_ExecuteScalarDateTime_Cloud(cmdText, AccountName);
                }
                if (objOleDbConnection == null || objOleDbConnection.State == System.Data.ConnectionState.Closed || objOleDbConnection.State == System.Data.ConnectionState.Broken)
                {
                    ConnctToDB();
                }
                cmdText = FilterCommand(cmdText);
                System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand(cmdText, objOleDbConnection);
                cmd.CommandTimeout = 0;
                object Result = cmd.ExecuteScalar();
                cmd.Dispose();

                if (Result == DBNull.Value) return Convert.ToDateTime("1900-01-01 00:00:00");
                if (Result == null) return Convert.ToDateTime("1900-01-01 00:00:00");
                return Convert.ToDateTime(Result);
            }
            catch (System.Data.OleDb.OleDbException ex)
            {
            }
            catch (Exception ex1)
            {
            }
            return Convert.ToDateTime("1900-01-01 00:00:00");
        }

        public int eTime_ExecuteScalarInt(string cmdText, string AccountName = "")
        {
            if (IsCloudApp || IsSQLClientApp)
            {
                return eTime_ExecuteScalarInt_Cloud(cmdText, AccountName);
            }
            if (objOleDbConnection == null || objOleDbConnection.State == System.Data.ConnectionState.Closed || objOleDbConnection.State == System.Data.ConnectionState.Broken)
            {
                ConnctToDB();
            }
            cmdText = FilterCommand(cmdText);
            System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand(cmdText, objOleDbConnection);
            cmd.CommandTimeout = 0;
            object Result = cmd.ExecuteScalar();
            cmd.Dispose();

            // No row or NULL gives 0. Convert.ToInt32 throws on non-numeric text or on values
            // beyond the Int32 range, such as a count above 2147483647.
            if (Result == DBNull.Value) return 0;
            if (Result == null) return 0;
            return Convert.ToInt32(Result);
        }

        /// <summary>
        /// Errors from either path, and NULL or missing results, all return 0.
        /// </summary>
        public int eTime_ExecuteScalarIntWithTryCatch(string cmdText, string AccountName = "")
        {
            try
            {
                if (IsCloudApp || IsSQLClientApp)
                {
                    return eTime_ExecuteScalarInt_Cloud(cmdText, AccountName);
                }
                if (objOleDbConnection == null || objOleDbConnection.State == System.Data.ConnectionState.Closed || objOleDbConnection.State == System.Data.ConnectionState.Broken)
                {
                    ConnctToDB();
                }
                cmdText = FilterCommand(cmdText);
                System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand(cmdText, objOleDbConnection);
                cmd.CommandTimeout = 0;
                object Result = cmd.ExecuteScalar();
                cmd.Dispose();

                if (Result == DBNull.Value) return 0;
                if (Result == null) return 0;
                return Convert.ToInt32(Result);
            }
            catch (Exception ex)
            {
            }
            return 0;
        }

        public long eTime_ExecuteScalarLong(string cmdText, string AccountName = "")
        {
            if (IsCloudApp || IsSQLClientApp)
            {
                return eTime_ExecuteScalarLong_Cloud(cmdText, AccountName);
            }
            if (objOleDbConnection == null || objOleDbConnection.State == System.Data.ConnectionState.Closed || objOleDbConnection.State == System.Data.ConnectionState.Broken)
            {
                ConnctToDB();
            }
            cmdText = FilterCommand(cmdText);
            System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand(cmdText, objOleDbConnection);
            cmd.CommandTimeout = 0;
            object Result = cmd.ExecuteScalar();
            cmd.Dispose();

            // Same null handling as the Int version, converted with Int64 range.
            if (Result == DBNull.Value) return 0;
            if (Result == null) return 0;
            return Convert.ToInt64(Result);
        }

        public Decimal eTime_ExecuteScalarDecimal(string cmdText, string AccountName = "")
        {
            if (IsCloudApp || IsSQLClientApp)
            {
                return eTime_ExecuteScalarDecimal_Cloud(cmdText, AccountName);
            }
            if (objOleDbConnection == null || objOleDbConnection.State == System.Data.ConnectionState.Closed || objOleDbConnection.State == System.Data.ConnectionState.Broken)
            {
                ConnctToDB();
            }
            cmdText = FilterCommand(cmdText);
            System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand(cmdText, objOleDbConnection);
            cmd.CommandTimeout = 0;
            object Result = cmd.ExecuteScalar();
            cmd.Dispose();

            // Missing or NULL results give 0 rather than an error.
            if (Result == DBNull.Value) return 0;
            if (Result == null) return 0;
            return Convert.ToDecimal(Result);
        }

        public bool eTime_ExecuteScalarbool(string cmdText, string AccountName = "")
        {
            if (IsCloudApp || IsSQLClientApp)
            {
                return eTime_ExecuteScalarbool_Cloud(cmdText, AccountName);
            }
            if (objOleDbConnection == null || objOleDbConnection.State == System.Data.ConnectionState.Closed || objOleDbConnection.State == System.Data.ConnectionState.Broken)
            {
                ConnctToDB();
            }
            cmdText = FilterCommand(cmdText);
            System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand(cmdText, objOleDbConnection);
            cmd.CommandTimeout = 0;
            object Result = cmd.ExecuteScalar();
            cmd.Dispose();

            // No row or NULL gives false. Numeric results are true when non-zero, text must be
            // "True" or "False", and any other text throws.
            if (Result == DBNull.Value) return false;
            if (Result == null) return false;
            return Convert.ToBoolean(Result);
        }

        /// <summary>
        /// Every failure on either path returns false, the same value as a real false or a missing
        /// row.
        /// </summary>
        public bool eTime_ExecuteScalarboolWithTryCatch(string cmdText, string AccountName = "")
        {
            try
            {
                if (IsCloudApp || IsSQLClientApp)
                {
                    return eTime_ExecuteScalarbool_Cloud(cmdText, AccountName);
                }
                if (objOleDbConnection == null || objOleDbConnection.State == System.Data.ConnectionState.Closed || objOleDbConnection.State == System.Data.ConnectionState.Broken)
                {
                    ConnctToDB();
                }
                cmdText = FilterCommand(cmdText);
                System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand(cmdText, objOleDbConnection);
                cmd.CommandTimeout = 0;
                object Result = cmd.ExecuteScalar();
                cmd.Dispose();

                if (Result == DBNull.Value) return false;
                if (Result == null) return false;
                return Convert.ToBoolean(Result);
            }
            catch (System.Data.OleDb.OleDbException ex)
            {
                return false;
            }
            catch (Exception ex1)
            {
                return false;
            }
        }


        public double eTime_ExecuteScalarDouble(string cmdText, string AccountName = "")
        {
            if (IsCloudApp || IsSQLClientApp)
            {
                return eTime_ExecuteScalarDouble_Cloud(cmdText, AccountName);
            }
            if (objOleDbConnection == null || objOleDbConnection.State == System.Data.ConnectionState.Closed || objOleDbConnection.State == System.Data.ConnectionState.Broken)
            {
                ConnctToDB();
            }
            cmdText = FilterCommand(cmdText);
            System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand(cmdText, objOleDbConnection);
            cmd.CommandTimeout = 0;
            object Result = cmd.ExecuteScalar();
            cmd.Dispose();

            if (Result == DBNull.Value) return 0;
            if (Result == null) return 0;
            // Rounded to two places with Math.Round's default banker's rounding, so 3.14159
            // becomes 3.14 and 0.125 becomes 0.12. No row or NULL gives 0.
            return Math.Round(Convert.ToDouble(Result), 2);
        }

        public void eTime_FillDataTable(string cmdText, string FilterExpression, DataTable objDataTable, string AccountName = "")
        {
            if (IsCloudApp || IsSQLClientApp)
            {
                eTime_FillDataTable_Cloud(cmdText, FilterExpression, objDataTable, AccountName);
                return;
            }
            if (objOleDbConnection == null || objOleDbConnection.State == System.Data.ConnectionState.Closed || objOleDbConnection.State == System.Data.ConnectionState.Broken)
            {
                ConnctToDB();
            }

            // Merges FilterExpression into cmdText. The first test looks for "where" in any case,
            // the later ones only in lower case. A condition after an existing where is joined
            // with " and ". An "order by" filter is appended as given, so its own leading space
            // must separate it. Otherwise " where " is added. For example, "select * from T" with
            // "order by Name" becomes "select * from T where order by Name", which the cleanup
            // below repairs.
            if (FilterExpression != "" && (cmdText.IndexOf("where", StringComparison.OrdinalIgnoreCase) >= 0 && FilterExpression.ToLower().Trim().StartsWith("order by ") == false))
            {
                cmdText += " and " + FilterExpression;
            }
            else if (FilterExpression != "" && (cmdText.Contains("where")) && FilterExpression.ToLower().Trim().StartsWith("order by "))
            {
                cmdText += FilterExpression;
            }
            else if (FilterExpression != "" && cmdText.Contains("where") == false)
            {
                cmdText += " where " + FilterExpression;
            }

            cmdText = FilterCommand(cmdText);

            // Removes the three-letter "and" at the first "and order by", leaving " order by ...".
            // This runs after FilterCommand, so it acts on the rewritten text.
            if (cmdText.Contains("and order by"))
            {
                cmdText = cmdText.Remove(cmdText.IndexOf("and order by"), 3);
            }

            if (cmdText.Contains("where order by"))
            {
                // Removes the five-letter "where" from "where order by", giving "select * from T
                // order by Name" in the example above. It also covers uppercase-WHERE queries that
                // fell into the third branch.
                cmdText = cmdText.Remove(cmdText.IndexOf("where order by"), 5);
            }

            OleDbCommand cmd = new OleDbCommand(cmdText, objOleDbConnection);
            cmd.CommandTimeout = 0;
            OleDbDataAdapter objDataAdapter = new OleDbDataAdapter(cmd);
            objDataAdapter.Fill(objDataTable);
            cmd.Dispose();
            objDataAdapter.Dispose();

            cmdText = "";
        }

        /// <summary>
        /// Same execution as eTime_FillDataTable without filter merging, but still applies
        /// FilterCommand and both "order by" cleanups to the caller's text. It returns a new table
        /// rather than filling one.
        /// </summary>
        public DataTable eTime_ReturnDataTable(string cmdText, string AccountName = "")
        {
            if (IsCloudApp || IsSQLClientApp)
            {
                return eTime_ReturnDataTable_Cloud(cmdText, AccountName);
            }
            DataTable objDataTable = new DataTable();
            if (objOleDbConnection == null || objOleDbConnection.State == System.Data.ConnectionState.Closed || objOleDbConnection.State == System.Data.ConnectionState.Broken)
            {
                ConnctToDB();
            }

            cmdText = FilterCommand(cmdText);

            if (cmdText.Contains("and order by"))
            {
                cmdText = cmdText.Remove(cmdText.IndexOf("and order by"), 3);
            }

            if (cmdText.Contains("where order by"))
            {
                cmdText = cmdText.Remove(cmdText.IndexOf("where order by"), 5);
            }

            OleDbCommand cmd = new OleDbCommand(cmdText, objOleDbConnection);
            cmd.CommandTimeout = 0;
            OleDbDataAdapter objDataAdapter = new OleDbDataAdapter(cmd);
            objDataAdapter.Fill(objDataTable);
            cmd.Dispose();
            objDataAdapter.Dispose();

            cmdText = "";
            return objDataTable;
        }

        /// <summary>
        /// Same filter merging as eTime_FillDataTable, followed by a row limit. Only the "where
        /// order by" cleanup is applied here, not the "and order by" one.
        /// </summary>
        public void eTime_FillDataTableWithMaxRecords(string cmdText, string FilterExpression, DataTable objDataTable, int MaxRecords, string AccountName = "")
        {
            if (IsCloudApp || IsSQLClientApp)
            {
                eTime_FillDataTableWithMaxRecords_Cloud(cmdText, FilterExpression, objDataTable, MaxRecords, AccountName);
                return;
            }
            if (objOleDbConnection == null || objOleDbConnection.State == System.Data.ConnectionState.Closed || objOleDbConnection.State == System.Data.ConnectionState.Broken)
            {
                ConnctToDB();
            }

            if (FilterExpression != "" && (cmdText.IndexOf("where", StringComparison.OrdinalIgnoreCase) >= 0 && FilterExpression.ToLower().Trim().StartsWith("order by ") == false))
            {
                cmdText += " and " + FilterExpression;
            }
            else if (FilterExpression != "" && (cmdText.Contains("where")) && FilterExpression.ToLower().Trim().StartsWith("order by "))
            {
                cmdText += FilterExpression;
            }
            else if (FilterExpression != "" && cmdText.Contains("where") == false)
            {
                cmdText += " where " + FilterExpression;
            }

            cmdText = FilterCommand(cmdText);

            if (cmdText.Contains("where order by"))
            {
                cmdText = cmdText.Remove(cmdText.IndexOf("where order by"), 5);
            }

            // A MaxRecords of 0 means no limit. Otherwise " top N" is inserted after the first
            // "select", found case-insensitively; ToLower keeps the string length, so the index is
            // valid in cmdText. For example, "select * from T" with 50 becomes "select top 50 *
            // from T".
            if (MaxRecords != 0)
            {
                int SelectIndex = cmdText.ToLower().IndexOf("select");
                if (SelectIndex >= 0)
                {
                    cmdText = cmdText.Insert(SelectIndex + 6, " top " + MaxRecords.ToString());
                }
            }

            OleDbCommand cmd = new OleDbCommand(cmdText, objOleDbConnection);
            cmd.CommandTimeout = 0;
            OleDbDataAdapter objDataAdapter = new OleDbDataAdapter(cmd);

            if (MaxRecords != 0)
            {
                objDataAdapter.Fill(objDataTable);
            }
            else
            {
                objDataAdapter.Fill(objDataTable);
            }

            cmd.Dispose();
            objDataAdapter.Dispose();
        }

        /// <summary>
        /// Always uses a SQL client connection, whatever the mode, opened with tenant session
        /// context in RLS mode. The steps run in order: drop the table if it exists, create it from
        /// the caller's text, then bulk copy the rows.
        /// </summary>
        public void eTime_BulkInsert_CreateTempTable(DataTable objDataTable, string DBTableName, string TempTableCreateQuery, string APIAccountName = "")
        {
            using (var SQLObj = ConnctToDBSQLClientWeb(APIAccountName, true))
            {
                using (SqlCommand cmd = new SqlCommand($"DROP TABLE IF EXISTS {DBTableName};", SQLObj))
                {
                    cmd.ExecuteNonQuery();
                }
                using (SqlCommand cmd = new SqlCommand(TempTableCreateQuery, SQLObj))
                {
                    cmd.ExecuteNonQuery();
                }

                // With no column mappings, SqlBulkCopy matches columns by ordinal, so
                // objDataTable's column order must match the table created by
                // TempTableCreateQuery.
                using (var bulk = new SqlBulkCopy(SQLObj))
                {
                    bulk.DestinationTableName = DBTableName;
                    bulk.WriteToServer(objDataTable);
                }
            }
        }

        public void eTime_BulkInsert(DataTable objDataTable, string DBTableName, Hashtable objMappingHashTable, string FilePath = "", string APIAccountName = "")
        {
            // Cloud and SQL-client modes hand the whole job, mapping table included, to
            // eTime_BulkInsert_Cloud.
            if (IsCloudApp || IsSQLClientApp)
            {
                eTime_BulkInsert_Cloud(objDataTable, DBTableName, objMappingHashTable, APIAccountName);
                return;
            }

            // On the OleDb path only a MessageLogs table is written. For any other DBTableName the
            // call returns without writing anything.
            if (DBTableName == "MessageLogs")
            {
                if (objOleDbConnection == null || objOleDbConnection.State == System.Data.ConnectionState.Closed || objOleDbConnection.State == System.Data.ConnectionState.Broken)
                {
                    ConnctToDB();
                }

                foreach (DataRow dr in objDataTable.Rows)
                {
                    // One parameterized insert per row. OleDb ignores the parameter names and
                    // binds by the order the parameters are added, which must match the column
                    // list.
                    string MessageLogQ = "insert into MessageLogs(DownloadDate,EmployeeCode,MessageText,Status,IsSuccess,LogDate,SMSLogMobileNumber) " +
                                            "values(?,?,?,?,?,?,?)";

                    using (OleDbCommand cmd = new OleDbCommand(MessageLogQ, objOleDbConnection))
                    {
                        cmd.CommandTimeout = 0;
                        // Both date columns go through Convert.ToDateTime, so a row holding DBNull
                        // or unparseable text throws, and rows already inserted stay inserted.
                        cmd.Parameters.Add("@DownloadDate", OleDbType.Date).Value = Convert.ToDateTime(dr["DownloadDate"]);
                        cmd.Parameters.AddWithValue("@EmployeeCode", dr["EmployeeCode"].ToString());
                        cmd.Parameters.AddWithValue("@MessageText", dr["MessageText"].ToString());
                        cmd.Parameters.AddWithValue("@Status", dr["Status"].ToString());
                        cmd.Parameters.AddWithValue("@IsSuccess", dr["IsSuccess"].ToString());
                        cmd.Parameters.Add("@LogDate", OleDbType.Date).Value = Convert.ToDateTime(dr["LogDate"]);
                        cmd.Parameters.AddWithValue("@SMSLogMobileNumber", dr["SMSLogMobileNumber"].ToString());
                        cmd.ExecuteNonQuery();
                    }
                }
            }
        }

        protected void ExecuteInsertParametrizeCommand(string TableName, Hashtable objHashtable)
        {
            // Only the Closed and Broken states trigger a reconnect here, so the shared connection
            // must already have been created.
            if (objOleDbConnection.State == System.Data.ConnectionState.Closed || objOleDbConnection.State == System.Data.ConnectionState.Broken)
            {
                ConnctToDB();
            }

            string Keys = string.Empty;
            string Values = string.Empty;
            string WholeQuery = string.Empty;

            WholeQuery = "Insert into " + TableName + "(";

            foreach (DictionaryEntry objHastableEntry in objHashtable)
            {
                WholeQuery += objHastableEntry.Key.ToString() + ",";
                Values += "@" + objHastableEntry.Key.ToString() + ",";
            }

            // With an empty hashtable there is no comma, LastIndexOf returns -1, and Remove throws
            // before any command is built.
            WholeQuery = WholeQuery.Remove(WholeQuery.LastIndexOf(",")) + ") Values(";
            Values = Values.Remove(Values.LastIndexOf(",")) + ")";

            OleDbCommand objOleDbCommand = new OleDbCommand(WholeQuery + Values, objOleDbConnection);

            foreach (DictionaryEntry objHastableEntry in objHashtable)
            {
                bool DateTimeFlagArrayRelated = false;

                if (Array.IndexOf(strDateTimeFields, objHastableEntry.Key.ToString()) >= 0)
                {
                    DateTimeFlagArrayRelated = true;
                }

                // On MS Access, values for the listed date columns are converted with
                // Convert.ToDateTime, which parses text in the current culture, before binding.
                // Every other column, and every database type, is bound with the raw value.
                if (DatabaseType == "MS Access" & DateTimeFlagArrayRelated == true)
                {
                    objOleDbCommand.Parameters.AddWithValue("@" + objHastableEntry.Key.ToString(), Convert.ToDateTime(objHastableEntry.Value));
                }
                else
                {
                    objOleDbCommand.Parameters.AddWithValue("@" + objHastableEntry.Key.ToString(), objHastableEntry.Value);
                }
            }
            objOleDbCommand.ExecuteNonQuery();
        }

    }
}
