/*
 * Runs SQL text against one of two backends chosen by the static flags IsCloudApp and
 * IsSQLClientApp. When both are false, every call shares a per-thread OleDb connection that
 * ConnctToDB builds from a settings file. It reopens that connection whenever it is null, closed
 * or broken. Otherwise each call opens its own SqlConnection through ConnctToDBSQLClientWeb, which
 * can also set a tenant session context, and closes it when done. Most calls pass the text through
 * FilterCommand, which rewrites boolean literals, date delimiters and ISNULL for the current
 * DatabaseType. Subclasses can build INSERT and UPDATE text from a Hashtable, and these builders
 * also read DatabaseType, so a connection method should have set it first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.IO;

namespace SmartOfficeStoreProcedureLibrary
{
    /// <summary>
    /// Static fields are shared by every instance and thread in the process, except
    /// objOleDbConnection, which is per thread. Only the Tenant field belongs to one instance.
    /// </summary>
    public abstract class DatabaseGlobal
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
        /// Each thread starts with this field null. The null check in every OleDb path therefore
        /// makes the first call on a new thread run ConnctToDB for that thread.
        /// </summary>
        [ThreadStatic]
        public static OleDbConnection objOleDbConnection;//For Local & Web App

        /// <summary>
        /// Template for the cloud path. ConnctToDBSQLClientWeb replaces the literal tokens
        /// SQLUserName, SQLPassword and DBName, then appends pool options directly after it. The
        /// template must therefore end with a semicolon.
        /// </summary>
        public static string Cloud_ConnectionString_SQLClient = "";//For Cloud App
        /// <summary>
        /// Row-level-security template. The {MainDBServerName} and {MainDBName} placeholders are
        /// filled from the tenant context, and pool options are appended right after it.
        /// </summary>
        public static string SQLRLSConnectionString = "";//For Cloud App

        public static string DatabaseType;
        public static bool IsWebApplication;
        /// <summary>
        /// If either flag is true, every public execute and fill method dispatches to its _Cloud
        /// counterpart. ConnctToDB does nothing when IsCloudApp is true.
        /// </summary>
        public static bool IsCloudApp = false;
        public static bool IsSQLClientApp = false;

        public static string RootAllAccountAppFolder = "";
        public static string MachineName = "";
        public static string MultiDomainConnectionString = "";

        /// <summary>
        /// Used as is by ConnctToDBSQLClientWeb when IsCloudApp is false, with pool options
        /// appended. It needs a trailing semicolon.
        /// </summary>
        public static string WebApp_ConnectionString_SQLClient = "";
        public static string AzureStorageConnectionString = "";
        /// <summary>
        /// Lists employees with RecordStatus=1, with salary structure and bank names defaulted to
        /// '' through lowercase isnull. For a non-SQL Server DatabaseType, FilterCommand rewrites
        /// each isnull(X,'') to IIF(IsNull(X),'',X).
        /// </summary>
        public const string vw_ExportEmployeePayrollDetails = @"SELECT Employees.EmployeeCode, Employees.EmployeeName, Employees.BankAccountNumber, Employees.ModeOfPayment, Employees.SalaryCalculateFrom, Employees.ESINo, Employees.ESIDispensary,   Employees.PFNo, Employees.UANNo, Employees.PANNo, isnull(SalaryStructureName,'') as SalaryStructure, isnull(FinancialInstitutionName,'') as BankAccountName FROM            Employees LEFT OUTER JOIN   PRoll_SalaryStructure ON Employees.SalaryStructureId = PRoll_SalaryStructure.SalaryStructureId LEFT OUTER JOIN  PRoll_FinancialInstitution ON Employees.FinancialInstitutionId = PRoll_FinancialInstitution.FinancialInstitutionId where Employees.RecordStatus=1";


        /// <summary>
        /// May be null. The cloud branch of ConnctToDBSQLClientWeb throws if it is null or its
        /// TenantId is 0, and the RLS session context is set only when it is present.
        /// </summary>
        private readonly eTimeMate_Library.ClassObj.TenantDbContext Tenant;

        /// <summary>
        /// Field names whose values the builders wrap in # for Access and Oracle. The Array.IndexOf
        /// lookup is case-sensitive, so both "Shiftdate" and "ShiftDate" must be listed. The
        /// repeated "LogDate" has no effect on the lookup.
        /// </summary>
        private string[] strDateTimeFields = new string[] { "LogDate", "HolidayDate", "DOJ", "DOR", "DOC", "DOB", "LastModifiedDate", "Shiftdate", "LeaveDate", "ToDate", "SpecialEntryDate", "BeginDay", "EndDay", "ShiftDate", "LastLogDownloadDate", "LogDate", "DownloadDate", "UploadedDate" };

        /// <summary>
        /// Stores the tenant context without checking it. Checks happen only when the cloud
        /// connection is built.
        /// </summary>
        protected DatabaseGlobal(eTimeMate_Library.ClassObj.TenantDbContext tenant)
        {
            Tenant = tenant;

        }
        
        public void ConnctToDB()
        {
            if (!IsCloudApp)
            {
                try
                {
                    string strDataSource = string.Empty;
                    string fileName = AppDomain.CurrentDomain.BaseDirectory + "DatabaseSettings.txt";
                    // Line layout: 0 database type, 1 Access file path, 2 server (or host:port for
                    // Oracle), 3 catalog, 4 authentication type, 5 login, 6 password, 7 Oracle
                    // service, 8 password-protected flag, 9 Access password.
                    string[] arrString = File.ReadAllLines(fileName);
                    string IsPasswordProtected = "false";
                    string DatabasePassword = "";
                    DatabaseType = arrString[0];
                    string DatabaseName = arrString[1];
                    string DataSource = arrString[2];
                    string Catalog = arrString[3];
                    string SQLServerAuthenticationType = arrString[4];
                    string SQLLoginID = arrString[5];
                    string SQLPassword = arrString[6];
                    string OracleService = arrString[7];
                    // Handles files with fewer than ten lines by swallowing the index error. The
                    // defaults "false" and "" then stand. With exactly nine lines, the flag is
                    // read but the password stays empty.
                    try
                    {
                        IsPasswordProtected = arrString[8];
                        DatabasePassword = arrString[9];
                    }
                    catch (Exception ex)
                    {
                    }

                    // An empty path falls back to SmartOffice.mdb beside the executable.
                    if (DatabaseName == "")
                        DatabaseName = AppDomain.CurrentDomain.BaseDirectory + "SmartOffice.mdb";

                    if (DatabaseType == "MS Access")
                    {
                        // Convert.ToBoolean accepts "true" or "false" in any letter case. Any
                        // other text throws a FormatException, which the outer catch rethrows.
                        if (!Convert.ToBoolean(IsPasswordProtected))
                            strDataSource = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + DatabaseName;
                        else
                            strDataSource = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + DatabaseName + ";Jet OLEDB:Database Password=" + DatabasePassword;
                    }
                    else if (DatabaseType == "SQL Server")
                    {
                        // The match is exact. An authentication type that equals neither string
                        // leaves strDataSource empty, so the connection cannot open.
                        if (SQLServerAuthenticationType == "Windows Authentication")
                            strDataSource = "Provider=SQLOLEDB;Data Source=" + DataSource + ";Initial Catalog=" + Catalog + ";Integrated Security=SSPI;Connect Timeout=0;";
                        else if (SQLServerAuthenticationType == "SQL Server Authentication")
                            strDataSource = "Provider=SQLOLEDB;Data Source=" + DataSource + ";Initial Catalog=" + Catalog + ";User ID=" + SQLLoginID + ";Password=" + SQLPassword + ";Connect Timeout=0;";
                    }
                    else
                    {
                        // For example, "server:1521" gives HOST=server and PORT=1521. Text with no
                        // colon makes index [1] throw, and the outer catch rethrows it.
                        string IPAddress = DataSource.Split(':')[0].ToString();
                        string Port = DataSource.Split(':')[1].ToString();
                        strDataSource = "Provider=OraOLEDB.Oracle;Data Source=(DESCRIPTION = (ADDRESS_LIST = (ADDRESS = (PROTOCOL = TCP)(HOST = " + IPAddress + ")(PORT = " + Port + ")))(CONNECT_DATA = (SERVICE_NAME = " + OracleService + "))); User Id =" + SQLLoginID + "; Password = " + SQLPassword + ";";
                    }

                    // This connection replaces the thread's shared connection. Every OleDb execute
                    // and fill method on this thread uses it until it is found closed or broken.
                    objOleDbConnection = new OleDbConnection(strDataSource);

                    objOleDbConnection.Open();
                }
                catch (Exception ex)
                {
                    // A bare throw keeps the original stack trace for the caller.
                    throw;
                }
            }
        }
        
        /// <summary>
        /// Always sets DatabaseType to "SQL Server", so FilterCommand applies SQL Server rewrites
        /// on this path. In cloud mode the string comes from the RLS template, the given account
        /// name, or the tenant's database name, in that order of preference. Otherwise it is the
        /// web-app string. Returns an open connection, or an unopened one when IsOpenConnection is
        /// false.
        /// </summary>
        public SqlConnection ConnctToDBSQLClientWeb(string AccountName = "", bool IsOpenConnection = true)
        {
            DatabaseType = "SQL Server";

            string strDataSource = "";
            string CloudAccountName = "";


            // If RLS is off, AccountName is blank and the tenant has no DatabaseName, none of the
            // branches below runs. The string is then only the appended pool options.
            if (IsCloudApp)
            {
                if (Tenant == null)
                    throw new Exception("Tenant context is not available.");

                if (Tenant.TenantId == 0)
                    throw new Exception("Tenant context is not available.");

                if (Tenant.IsUseSQLServerRLS)
                {
                    strDataSource = SQLRLSConnectionString
                    .Replace("{MainDBServerName}", Tenant.MainDBServerName)
                    .Replace("{MainDBName}", Tenant.MainDBName);
                }
                else if (!string.IsNullOrWhiteSpace(AccountName))
                {
                    // For example, AccountName "Branch01" becomes "branch01". The template's user
                    // becomes "branch01_1", and the password and database name become "branch01".
                    // Replace is ordinal and case-sensitive.
                    CloudAccountName = AccountName.ToLower();
                    strDataSource = Cloud_ConnectionString_SQLClient.Replace("SQLUserName", CloudAccountName + "_1").Replace("SQLPassword", CloudAccountName).Replace("DBName", CloudAccountName);
                }
                else if (Tenant != null && !string.IsNullOrWhiteSpace(Tenant.DatabaseName))
                {
                    // Unlike AccountName, the tenant database name is used without lowercasing.
                    CloudAccountName = Tenant.DatabaseName;
                    strDataSource = Cloud_ConnectionString_SQLClient.Replace("SQLUserName", CloudAccountName + "_1").Replace("SQLPassword", CloudAccountName).Replace("DBName", CloudAccountName);
                }
            }
            else
            {
                strDataSource = WebApp_ConnectionString_SQLClient;
            }

            // Appended directly with no separator. Connection Lifetime=0 places no age limit on
            // pooled connections, and the pool allows up to 200 connections per distinct string.
            strDataSource = strDataSource + "Connection Timeout=120;Connection Lifetime=0;Min Pool Size=0;Max Pool Size=200;Pooling=true;";

            // With false, the caller gets an unopened connection and no tenant session context.
            // SetTenantContextNonAsync needs an open connection, so it can only run after the
            // caller opens it.
            if (IsOpenConnection)
            {
                SqlConnection objSqlConnection = new SqlConnection(strDataSource);
                objSqlConnection.Open();

                // Runs right after Open and before any caller command, so the first query on this
                // connection already carries TenantId.
                if (Tenant != null && Tenant.IsUseSQLServerRLS)
                    SetTenantContextNonAsync(objSqlConnection, Tenant.TenantId);

                return objSqlConnection;
            }
            else
                return new SqlConnection(strDataSource);
        }

        /// <summary>
        /// Stores the tenant id under the session key TenantId with sys.sp_set_session_context,
        /// passing it as a typed Int parameter. The connection must already be open.
        /// </summary>
        public void SetTenantContextNonAsync(SqlConnection conn, int tenantId)
        {
            // Use non-async overload since open already happened.
            using (var cmd = new SqlCommand(@"EXEC sys.sp_set_session_context 
              @key = N'TenantId',
              @value = @TenantId;", conn))
            {
                cmd.Parameters.Add("@TenantId", System.Data.SqlDbType.Int).Value = tenantId;
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Only acts on the OleDb path. It reconnects this thread's connection when it is null,
        /// closed or broken, and does nothing in cloud or SQL-client mode.
        /// </summary>
        public void OpenConnection()
        {
            if (IsCloudApp == false && IsSQLClientApp == false)
            {
                if (objOleDbConnection == null
                || objOleDbConnection.State == ConnectionState.Closed
                || objOleDbConnection.State == ConnectionState.Broken
                )
                {
                    ConnctToDB();
                }
            }
        }

        public void CloseConnection()
        {
        }

        /// <summary>
        /// With Pooling=true in the connection string, Close returns the physical connection to the
        /// pool. The next ConnctToDBSQLClientWeb call with the same string can reuse it.
        /// </summary>
        public void CloseSQLClientConnection(SqlConnection objSqlConnection)
        {
            objSqlConnection.Close();
        }
        
        /// <summary>
        /// AccountName matters only on the cloud path. CommandTimeout 0 makes the command wait with
        /// no time limit, and the same holds for every command in this class.
        /// </summary>
        public void SmartOfficePayroll_ExecuteNonQuery(string cmdText, string AccountName = "")
        {
            if (IsCloudApp || IsSQLClientApp)
            {
                SmartOfficePayroll_ExecuteNonQuery_Cloud(cmdText, AccountName);
            }
            else
            {
                if (objOleDbConnection == null
                || objOleDbConnection.State == ConnectionState.Closed
                || objOleDbConnection.State == ConnectionState.Broken
                )
                {
                    ConnctToDB();
                }

                cmdText = FilterCommand(cmdText);
                OleDbCommand objOleDbCommand = new OleDbCommand(cmdText, objOleDbConnection);
                objOleDbCommand.CommandTimeout = 0;
                objOleDbCommand.ExecuteNonQuery();
                objOleDbCommand.Dispose();
            }
        }
        
        /// <summary>
        /// Same as SmartOfficePayroll_ExecuteNonQuery but skips FilterCommand. Text such as '#',
        /// 'True' or ISNULL reaches the database unchanged.
        /// </summary>
        public void SmartOfficePayroll_ExecuteNonQueryWithoutFilter(string cmdText, string AccountName = "")
        {
            if (IsCloudApp || IsSQLClientApp)
            {
                SmartOfficePayroll_ExecuteNonQuery_Cloud_WithOutFilter(cmdText, AccountName);
            }
            else
            {
                if (objOleDbConnection == null
                || objOleDbConnection.State == ConnectionState.Closed
                || objOleDbConnection.State == ConnectionState.Broken
                )
                {
                    ConnctToDB();
                }

                OleDbCommand objOleDbCommand = new OleDbCommand(cmdText, objOleDbConnection);
                objOleDbCommand.CommandTimeout = 0;
                objOleDbCommand.ExecuteNonQuery();
                objOleDbCommand.Dispose();
            }
        }
        
        public int SmartOfficePayroll_ExecuteNonQueryWithScopeIdentity(string cmdText, string AccountName = "")
        {
            if (IsCloudApp || IsSQLClientApp)
            {
                return SmartOfficePayroll_ExecuteNonQueryWithScopeIdentity_Cloud(cmdText, AccountName);
            }
            else
            {
                if (objOleDbConnection == null
                || objOleDbConnection.State == ConnectionState.Closed
                || objOleDbConnection.State == ConnectionState.Broken
                )
                {
                    ConnctToDB();
                }

                cmdText = FilterCommand(cmdText);
                OleDbCommand objOleDbCommand = new OleDbCommand(cmdText, objOleDbConnection);
                objOleDbCommand.CommandTimeout = 0;
                objOleDbCommand.ExecuteNonQuery();
                objOleDbCommand.Dispose();

                OleDbCommand objOleDbCommand2 = new OleDbCommand("SELECT @@IDENTITY", objOleDbConnection);
                objOleDbCommand2.CommandTimeout = 0;
                int AutoGenerateCode = Convert.ToInt32(objOleDbCommand2.ExecuteScalar());
                objOleDbCommand2.Dispose();

                return AutoGenerateCode;
            }
        }
        
        /// <summary>
        /// Returns the raw result: null when the query yields no row, and DBNull.Value when the
        /// first column is NULL.
        /// </summary>
        public object SmartOfficePayroll_ExecuteScalar(string cmdText, string AccountName = "")
        {
            if (IsCloudApp || IsSQLClientApp)
            {
                return SmartOfficePayroll_ExecuteScalar_Cloud(cmdText, AccountName);
            }
            else
            {
                if (objOleDbConnection == null
                || objOleDbConnection.State == ConnectionState.Closed
                || objOleDbConnection.State == ConnectionState.Broken
                )
                {
                    ConnctToDB();
                }

                cmdText = FilterCommand(cmdText);
                object objResult;
                OleDbCommand objOleDbCommand = new OleDbCommand(cmdText, objOleDbConnection);
                objOleDbCommand.CommandTimeout = 0;
                objResult = objOleDbCommand.ExecuteScalar();
                objOleDbCommand.Dispose();
                return objResult;
            }
        }
        
        /// <summary>
        /// Both null (no row) and DBNull (NULL value) map to 1900-01-01, so callers cannot tell
        /// these cases from a real value of that date.
        /// </summary>
        public DateTime SmartOfficePayroll_ExecuteScalarDateTime(string cmdText, string AccountName = "")
        {
            if (IsCloudApp || IsSQLClientApp)
            {
                return SmartOfficePayroll_ExecuteScalarDateTime_Cloud(cmdText, AccountName);
            }
            else
            {
                if (objOleDbConnection == null
                || objOleDbConnection.State == ConnectionState.Closed
                || objOleDbConnection.State == ConnectionState.Broken
                )
                {
                    ConnctToDB();
                }

                cmdText = FilterCommand(cmdText);
                object objResult;
                OleDbCommand objOleDbCommand = new OleDbCommand(cmdText, objOleDbConnection);
                objOleDbCommand.CommandTimeout = 0;
                objResult = objOleDbCommand.ExecuteScalar();
                objOleDbCommand.Dispose();
                if (objResult == null)
                    return Convert.ToDateTime("1900-01-01");
                else
                {
                    if (objResult == DBNull.Value)
                        return Convert.ToDateTime("1900-01-01");
                    else
                        return Convert.ToDateTime(objResult);
                }
            }
        }
        
        /// <summary>
        /// DBNull maps to "" explicitly. A null result (no row) also yields "", because
        /// Convert.ToString of a null object returns an empty string.
        /// </summary>
        public string SmartOfficePayroll_ExecuteScalarString(string cmdText, string AccountName = "")
        {
            if (IsCloudApp || IsSQLClientApp)
            {
                return SmartOfficePayroll_ExecuteScalarString_Cloud(cmdText, AccountName);
            }
            else
            {
                if (objOleDbConnection == null
                || objOleDbConnection.State == ConnectionState.Closed
                || objOleDbConnection.State == ConnectionState.Broken
                )
                {
                    ConnctToDB();
                }

                cmdText = FilterCommand(cmdText);
                object objResult;
                OleDbCommand objOleDbCommand = new OleDbCommand(cmdText, objOleDbConnection);
                objOleDbCommand.CommandTimeout = 0;
                objResult = objOleDbCommand.ExecuteScalar();
                objOleDbCommand.Dispose();
                if (objResult == DBNull.Value)
                    return "";
                else
                    return Convert.ToString(objResult);
            }
        }
        
        /// <summary>
        /// DBNull maps to 0 explicitly. A null result (no row) also yields 0, because
        /// Convert.ToDecimal of a null object returns 0.
        /// </summary>
        public decimal SmartOfficePayroll_ExecuteScalarDecimal(string cmdText, string AccountName = "")
        {
            if (IsCloudApp || IsSQLClientApp)
            {
                return SmartOfficePayroll_ExecuteScalarDecimal_Cloud(cmdText, AccountName);
            }
            else
            {
                if (objOleDbConnection == null
                || objOleDbConnection.State == ConnectionState.Closed
                || objOleDbConnection.State == ConnectionState.Broken
                )
                {
                    ConnctToDB();
                }

                cmdText = FilterCommand(cmdText);
                object objResult;
                OleDbCommand objOleDbCommand = new OleDbCommand(cmdText, objOleDbConnection);
                objOleDbCommand.CommandTimeout = 0;
                objResult = objOleDbCommand.ExecuteScalar();
                objOleDbCommand.Dispose();
                if (objResult == DBNull.Value)
                    return (decimal)0;
                else
                    return Convert.ToDecimal(objResult);
            }
        }
        
        /// <summary>
        /// DBNull and no row both yield 0, the second through Convert.ToInt32 of null. Values
        /// outside the int range throw an OverflowException.
        /// </summary>
        public int SmartOfficePayroll_ExecuteScalarInt(string cmdText, string AccountName = "")
        {
            if (IsCloudApp || IsSQLClientApp)
            {
                return SmartOfficePayroll_ExecuteScalarInt_Cloud(cmdText, AccountName);
            }
            else
            {
                if (objOleDbConnection == null
                || objOleDbConnection.State == ConnectionState.Closed
                || objOleDbConnection.State == ConnectionState.Broken
                )
                {
                    ConnctToDB();
                }

                cmdText = FilterCommand(cmdText);
                object objResult;
                OleDbCommand objOleDbCommand = new OleDbCommand(cmdText, objOleDbConnection);
                objOleDbCommand.CommandTimeout = 0;
                objResult = objOleDbCommand.ExecuteScalar();
                objOleDbCommand.Dispose();
                if (objResult == DBNull.Value)
                    return 0;
                else
                    return Convert.ToInt32(objResult);
            }
        }
        
        /// <summary>
        /// Same mapping as the int version, widened to long: DBNull and no row both yield 0.
        /// </summary>
        public long SmartOfficePayroll_ExecuteScalarLong(string cmdText, string AccountName = "")
        {
            if (IsCloudApp || IsSQLClientApp)
            {
                return SmartOfficePayroll_ExecuteScalarLong_Cloud(cmdText, AccountName);
            }
            else
            {
                if (objOleDbConnection == null
                || objOleDbConnection.State == ConnectionState.Closed
                || objOleDbConnection.State == ConnectionState.Broken
                )
                {
                    ConnctToDB();
                }

                cmdText = FilterCommand(cmdText);
                object objResult;

                OleDbCommand objOleDbCommand = new OleDbCommand(cmdText, objOleDbConnection);
                objOleDbCommand.CommandTimeout = 0;
                objResult = objOleDbCommand.ExecuteScalar();
                objOleDbCommand.Dispose();
                if (objResult == DBNull.Value)
                    return 0;
                else
                    return Convert.ToInt64(objResult);
            }
        }

        /// <summary>
        /// Any exception, including a failed connect, bad SQL or a conversion error, yields 0. A
        /// result of 0 can therefore mean a real zero, NULL, no row or a failure.
        /// </summary>
        public long SmartOfficePayroll_ExecuteScalarWithTryCathLong(string cmdText, string AccountName = "")
        {
            try
            {
                if (IsCloudApp || IsSQLClientApp)
                {
                    return SmartOfficePayroll_ExecuteScalarLongWithTryCath_Cloud(cmdText, AccountName);
                }
                else
                {
                    if (objOleDbConnection == null
                    || objOleDbConnection.State == ConnectionState.Closed
                    || objOleDbConnection.State == ConnectionState.Broken
                    )
                    {
                        ConnctToDB();
                    }

                    cmdText = FilterCommand(cmdText);
                    object objResult;

                    OleDbCommand objOleDbCommand = new OleDbCommand(cmdText, objOleDbConnection);
                    objOleDbCommand.CommandTimeout = 0;
                    objResult = objOleDbCommand.ExecuteScalar();
                    objOleDbCommand.Dispose();
                    if (objResult == DBNull.Value)
                        return 0;
                    else
                        return Convert.ToInt64(objResult);
                }
            }
            catch (Exception ex)
            {
                return 0;
            }
        }
        
        /// <summary>
        /// DBNull yields 1, but no row yields 0, because Convert.ToInt32 of null is 0. For example,
        /// SELECT MAX(x) on an empty table returns one NULL row and gives 1.
        /// </summary>
        public int SmartOfficePayroll_ExecuteScalarOppositeInt(string cmdText, string AccountName = "")
        {
            if (IsCloudApp || IsSQLClientApp)
            {
                return SmartOfficePayroll_ExecuteScalarOppositeInt_Cloud(cmdText, AccountName);
            }
            else
            {
                if (objOleDbConnection == null
                || objOleDbConnection.State == ConnectionState.Closed
                || objOleDbConnection.State == ConnectionState.Broken
                )
                {
                    ConnctToDB();
                }

                cmdText = FilterCommand(cmdText);
                object objResult;
                OleDbCommand objOleDbCommand = new OleDbCommand(cmdText, objOleDbConnection);
                objOleDbCommand.CommandTimeout = 0;
                objResult = objOleDbCommand.ExecuteScalar();
                objOleDbCommand.Dispose();
                if (objResult == DBNull.Value)
                    return 1;
                else
                    return Convert.ToInt32(objResult);
            }
        }
        
        /// <summary>
        /// DBNull and no row both yield false. Numeric values convert as non-zero true, and strings
        /// must read "True" or "False".
        /// </summary>
        public bool SmartOfficePayroll_ExecuteScalarBool(string cmdText, string AccountName = "")
        {
            if (IsCloudApp || IsSQLClientApp)
            {
                return SmartOfficePayroll_ExecuteScalarBool_Cloud(cmdText, AccountName);
            }
            else
            {
                if (objOleDbConnection == null
                || objOleDbConnection.State == ConnectionState.Closed
                || objOleDbConnection.State == ConnectionState.Broken
                )
                {
                    ConnctToDB();
                }

                cmdText = FilterCommand(cmdText);
                object objResult;
                OleDbCommand objOleDbCommand = new OleDbCommand(cmdText, objOleDbConnection);
                objOleDbCommand.CommandTimeout = 0;
                objResult = objOleDbCommand.ExecuteScalar();
                objOleDbCommand.Dispose();
                if (objResult == DBNull.Value)
                    return false;
                else
                    return Convert.ToBoolean(objResult);
            }
        }
        
        /// <summary>
        /// A non-empty filter is appended as " where " plus the filter, with no checks. cmdText
        /// must therefore have no WHERE or ORDER BY of its own. Fill adds the results to objDataSet
        /// as new tables.
        /// </summary>
        public void SmartOfficePayroll_FillDataset(string cmdText, string FilterExpression, DataSet objDataSet, string AccountName = "")
        {
            if (IsCloudApp || IsSQLClientApp)
            {
                SmartOfficePayroll_FillDataset_Cloud(cmdText, FilterExpression, objDataSet, AccountName);
            }
            else
            {
                if (objOleDbConnection == null
                || objOleDbConnection.State == ConnectionState.Closed
                || objOleDbConnection.State == ConnectionState.Broken
                )
                {
                    ConnctToDB();
                }

                if (FilterExpression != "")
                    cmdText = cmdText + " where " + FilterExpression;

                cmdText = FilterCommand(cmdText);
                OleDbCommand objOleDbCommand = new OleDbCommand(cmdText, objOleDbConnection);
                objOleDbCommand.CommandTimeout = 0;
                OleDbDataAdapter objOleDbAdapter = new OleDbDataAdapter(objOleDbCommand);
                objOleDbAdapter.Fill(objDataSet);
                objOleDbAdapter.Dispose();
                objOleDbCommand.Dispose();

            }
        }
        
        /// <summary>
        /// Merges the filter into cmdText using four cases, based on case-insensitive checks for
        /// "where" and "order by". An existing WHERE gets " and " plus the filter, and an ORDER BY
        /// tail is moved after the filter.
        /// </summary>
        public void SmartOfficePayroll_FillDataTable(string cmdText, string FilterExpression, DataTable objDataTable, string AccountName = "")
        {
            if (IsCloudApp || IsSQLClientApp)
            {
                SmartOfficePayroll_FillDataTable_Cloud(cmdText, FilterExpression, objDataTable, AccountName);
            }
            else
            {
                if (objOleDbConnection == null
                || objOleDbConnection.State == ConnectionState.Closed
                || objOleDbConnection.State == ConnectionState.Broken
                )
                {
                    ConnctToDB();
                }


                if ((FilterExpression != "") & (cmdText.ToLower().Contains("where")) && cmdText.ToLower().Contains("order by"))
                {
                    // For example, "select * from T where A=1 order by B" with filter "C=2" cuts
                    // off "order by B" and rebuilds the text as "select * from T where A=1  and
                    // C=2 order by B". The tail is taken from the original text, so its letter
                    // case is kept and Replace finds it.
                    string orderby = cmdText.Substring(cmdText.ToLower().IndexOf("order by"));
                    cmdText = cmdText.Replace(orderby, "") + " and " + FilterExpression + " " + orderby;
                }

                else if (FilterExpression != "" && !cmdText.ToLower().Contains("where") && cmdText.ToLower().Contains("order by"))
                {
                    // For example, "select * from T order by B" with filter "C=2" becomes "select
                    // * from T  where C=2 order by B".
                    string orderby = cmdText.Substring(cmdText.ToLower().IndexOf("order by"));
                    cmdText = cmdText.Replace(orderby, "") + " where " + FilterExpression + " " + orderby;
                }

                else if ((FilterExpression != "") & (cmdText.ToLower().Contains("where")))
                    cmdText = cmdText + " and " + FilterExpression;
                else if (FilterExpression != "")
                    cmdText = cmdText + " where " + FilterExpression;

                cmdText = FilterCommand(cmdText);
                OleDbCommand objOleDbCommand = new OleDbCommand(cmdText, objOleDbConnection);
                objOleDbCommand.CommandTimeout = 0;
                OleDbDataAdapter objOleDbAdapter = new OleDbDataAdapter(objOleDbCommand);
                objOleDbAdapter.Fill(objDataTable);
                objOleDbAdapter.Dispose();
                objOleDbCommand.Dispose();
            }
        }
        
        /// <summary>
        /// Returns a new table filled from cmdText after FilterCommand, with no filter handling.
        /// </summary>
        public DataTable SmartOfficePayroll_FillDataTable(string cmdText, string AccountName = "")
        {
            if (IsCloudApp || IsSQLClientApp)
            {
                return SmartOfficePayroll_FillDataTable_Cloud(cmdText, AccountName);
            }
            else
            {
                DataTable objDataTable = new DataTable();
                if (objOleDbConnection == null
                || objOleDbConnection.State == ConnectionState.Closed
                || objOleDbConnection.State == ConnectionState.Broken
                )
                {
                    ConnctToDB();
                }

                cmdText = FilterCommand(cmdText);
                OleDbCommand objOleDbCommand = new OleDbCommand(cmdText, objOleDbConnection);
                objOleDbCommand.CommandTimeout = 0;
                OleDbDataAdapter objOleDbAdapter = new OleDbDataAdapter(objOleDbCommand);
                objOleDbAdapter.Fill(objDataTable);
                objOleDbAdapter.Dispose();
                objOleDbCommand.Dispose();
                return objDataTable;
            }
        }
        
        /// <summary>
        /// After FilterCommand, removes a dangling keyword left by callers that build conditions:
        /// "where a=1 and order by b" loses its "and", and "where order by b" loses its "where".
        /// Each fix applies once, is case-sensitive, and leaves a double space behind.
        /// </summary>
        public DataTable SmartOfficePayroll_ReturnDataTable(string cmdText, string AccountName = "")
        {
            if (IsCloudApp || IsSQLClientApp)
            {
                return SmartOfficePayroll_ReturnDataTable_Cloud(cmdText, AccountName);
            }
            else
            {
                DataTable objDataTable = new DataTable();
                if (objOleDbConnection == null
                || objOleDbConnection.State == ConnectionState.Closed
                || objOleDbConnection.State == ConnectionState.Broken
                )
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
                OleDbCommand objOleDbCommand = new OleDbCommand(cmdText, objOleDbConnection);
                objOleDbCommand.CommandTimeout = 0;
                OleDbDataAdapter objOleDbAdapter = new OleDbDataAdapter(objOleDbCommand);
                objOleDbAdapter.Fill(objDataTable);
                objOleDbCommand.Dispose();
                objOleDbAdapter.Dispose();

                cmdText = "";

                return objDataTable;
            }
        }

        /// <summary>
        /// For Cloud
        /// </summary>
        /// <param name="cmdText"></param>
        /// <param name="AccountName"></param>
        void SmartOfficePayroll_ExecuteNonQuery_Cloud(string cmdText, string AccountName)
        {
            // Each cloud call opens its own connection (with tenant context if RLS applies) and
            // closes it at the end. No state is kept between calls.
            SqlConnection objSqlConnection = ConnctToDBSQLClientWeb(AccountName, true);
            cmdText = FilterCommand(cmdText);
            SqlCommand objSqlCommand = new SqlCommand(cmdText, objSqlConnection);
            objSqlCommand.CommandTimeout = 0;
            objSqlCommand.ExecuteNonQuery();
            objSqlCommand.Dispose();
            CloseSQLClientConnection(objSqlConnection);
        }
        /// <summary>
        /// Cloud form of the unfiltered non-query. Text such as '#' or 'True' reaches SQL Server
        /// unchanged.
        /// </summary>
        void SmartOfficePayroll_ExecuteNonQuery_Cloud_WithOutFilter(string cmdText, string AccountName)
        {
            SqlConnection objSqlConnection = ConnctToDBSQLClientWeb(AccountName, true);
            SqlCommand objSqlCommand = new SqlCommand(cmdText, objSqlConnection);
            objSqlCommand.CommandTimeout = 0;
            objSqlCommand.ExecuteNonQuery();
            objSqlCommand.Dispose();
            CloseSQLClientConnection(objSqlConnection);
        }
        
        int SmartOfficePayroll_ExecuteNonQueryWithScopeIdentity_Cloud(string cmdText, string AccountName)
        {
            SqlConnection objSqlConnection = ConnctToDBSQLClientWeb(AccountName, true);
            cmdText = FilterCommand(cmdText);
            SqlCommand objSqlCommand = new SqlCommand(cmdText, objSqlConnection);
            objSqlCommand.CommandTimeout = 0;
            objSqlCommand.ExecuteNonQuery();
            objSqlCommand.Dispose();

            SqlCommand objSqlCommand2 = new SqlCommand("SELECT @@IDENTITY", objSqlConnection);
            objSqlCommand2.CommandTimeout = 0;
            int AutoGenerateCode = Convert.ToInt32(objSqlCommand2.ExecuteScalar());
            objSqlCommand2.Dispose();

            CloseSQLClientConnection(objSqlConnection);

            return AutoGenerateCode;
        }
        
        /// <summary>
        /// Base for all typed cloud scalars. It returns null for no row and DBNull for a NULL
        /// value, just like the OleDb version.
        /// </summary>
        object SmartOfficePayroll_ExecuteScalar_Cloud(string cmdText, string AccountName)
        {
            SqlConnection objSqlConnection = ConnctToDBSQLClientWeb(AccountName, true);
            cmdText = FilterCommand(cmdText);
            SqlCommand objSqlCommand = new SqlCommand(cmdText, objSqlConnection);
            objSqlCommand.CommandTimeout = 0;
            object objResult = objSqlCommand.ExecuteScalar();
            objSqlCommand.Dispose();

            CloseSQLClientConnection(objSqlConnection);

            return objResult;
        }
        
        /// <summary>
        /// Both DBNull and null map to "", matching the OleDb string scalar.
        /// </summary>
        string SmartOfficePayroll_ExecuteScalarString_Cloud(string cmdText, string AccountName)
        {
            object objResult = SmartOfficePayroll_ExecuteScalar_Cloud(cmdText, AccountName);
            if (objResult == DBNull.Value)
                return "";
            else
                return Convert.ToString(objResult);
        }
        
        /// <summary>
        /// DBNull and no row both yield 0, the second through Convert.ToDecimal of null.
        /// </summary>
        decimal SmartOfficePayroll_ExecuteScalarDecimal_Cloud(string cmdText, string AccountName)
        {
            object objResult = SmartOfficePayroll_ExecuteScalar_Cloud(cmdText, AccountName);
            if (objResult == DBNull.Value)
                return (decimal)0;
            else
                return Convert.ToDecimal(objResult);
        }
        
        /// <summary>
        /// DBNull and no row both yield 0. Out-of-range values throw an OverflowException.
        /// </summary>
        int SmartOfficePayroll_ExecuteScalarInt_Cloud(string cmdText, string AccountName)
        {
            object objResult = SmartOfficePayroll_ExecuteScalar_Cloud(cmdText, AccountName);
            if (objResult == DBNull.Value)
                return 0;
            else
                return Convert.ToInt32(objResult);
        }
        
        /// <summary>
        /// Same mapping as the int version, widened to long.
        /// </summary>
        long SmartOfficePayroll_ExecuteScalarLong_Cloud(string cmdText, string AccountName)
        {
            object objResult = SmartOfficePayroll_ExecuteScalar_Cloud(cmdText, AccountName);
            if (objResult == DBNull.Value)
                return 0;
            else
                return Convert.ToInt64(objResult);
        }

        /// <summary>
        /// Any failure, including a failed connection or tenant check, is swallowed and returns 0.
        /// </summary>
        long SmartOfficePayroll_ExecuteScalarLongWithTryCath_Cloud(string cmdText, string AccountName)
        {
            try
            {
                object objResult = SmartOfficePayroll_ExecuteScalar_Cloud(cmdText, AccountName);
                if (objResult == DBNull.Value)
                    return 0;
                else
                    return Convert.ToInt64(objResult);
            }
            catch (Exception ex)
            {
                return 0;
            }
        }
        /// <summary>
        /// DBNull yields 1 while no row yields 0, the same split as in the OleDb version.
        /// </summary>
        int SmartOfficePayroll_ExecuteScalarOppositeInt_Cloud(string cmdText, string AccountName)
        {
            object objResult = SmartOfficePayroll_ExecuteScalar_Cloud(cmdText, AccountName);
            if (objResult == DBNull.Value)
                return 1;
            else
                return Convert.ToInt32(objResult);
        }
        
        /// <summary>
        /// DBNull and no row both yield false.
        /// </summary>
        bool SmartOfficePayroll_ExecuteScalarBool_Cloud(string cmdText, string AccountName)
        {
            object objResult = SmartOfficePayroll_ExecuteScalar_Cloud(cmdText, AccountName);
            if (objResult == DBNull.Value)
                return false;
            else
                return Convert.ToBoolean(objResult);
        }
        
        /// <summary>
        /// null and DBNull both map to 1900-01-01, the same sentinel as the OleDb path.
        /// </summary>
        DateTime SmartOfficePayroll_ExecuteScalarDateTime_Cloud(string cmdText, string AccountName)
        {
            object objResult = SmartOfficePayroll_ExecuteScalar_Cloud(cmdText, AccountName);
            if (objResult == null)
                return Convert.ToDateTime("1900-01-01");
            else
            {
                if (objResult == DBNull.Value)
                    return Convert.ToDateTime("1900-01-01");
                else
                    return Convert.ToDateTime(objResult);
            }
        }
        
        /// <summary>
        /// Appends " where " plus the filter with no checks, as in the OleDb version, so cmdText
        /// must not already contain WHERE or ORDER BY.
        /// </summary>
        void SmartOfficePayroll_FillDataset_Cloud(string cmdText, string FilterExpression, DataSet objDataSet, string AccountName)
        {
            SqlConnection objSqlConnection = ConnctToDBSQLClientWeb(AccountName, true);
            if (FilterExpression != "")
                cmdText = cmdText + " where " + FilterExpression;

            cmdText = FilterCommand(cmdText);
            SqlCommand objSqlCommand = new SqlCommand(cmdText, objSqlConnection);
            objSqlCommand.CommandTimeout = 0;
            SqlDataAdapter objSqlAdapter = new SqlDataAdapter(objSqlCommand);
            objSqlAdapter.Fill(objDataSet);
            objSqlAdapter.Dispose();
            objSqlCommand.Dispose();

            CloseSQLClientConnection(objSqlConnection);
        }
        
        /// <summary>
        /// Uses the same four-case filter merge as the OleDb SmartOfficePayroll_FillDataTable. For
        /// example, "select * from T order by B" with "C=2" becomes "select * from T  where C=2
        /// order by B".
        /// </summary>
        void SmartOfficePayroll_FillDataTable_Cloud(string cmdText, string FilterExpression, DataTable objDataTable, string AccountName)
        {
            SqlConnection objSqlConnection = ConnctToDBSQLClientWeb(AccountName, true);
            if ((FilterExpression != "") & (cmdText.ToLower().Contains("where")) && cmdText.ToLower().Contains("order by"))
            {
                string orderby = cmdText.Substring(cmdText.ToLower().IndexOf("order by"));
                cmdText = cmdText.Replace(orderby, "") + " and " + FilterExpression + " " + orderby;
            }
            else if (FilterExpression != "" && !cmdText.ToLower().Contains("where") && cmdText.ToLower().Contains("order by"))
            {
                string orderby = cmdText.Substring(cmdText.ToLower().IndexOf("order by"));
                cmdText = cmdText.Replace(orderby, "") + " where " + FilterExpression + " " + orderby;
            }
            else if ((FilterExpression != "") & (cmdText.ToLower().Contains("where")))
                cmdText = cmdText + " and " + FilterExpression;
            else if (FilterExpression != "")
                cmdText = cmdText + " where " + FilterExpression;

            cmdText = FilterCommand(cmdText);
            SqlCommand objSqlCommand = new SqlCommand(cmdText, objSqlConnection);
            objSqlCommand.CommandTimeout = 0;
            SqlDataAdapter objSqlAdapter = new SqlDataAdapter(objSqlCommand);
            objSqlAdapter.Fill(objDataTable);
            objSqlAdapter.Dispose();
            objSqlCommand.Dispose();

            CloseSQLClientConnection(objSqlConnection);
        }
        
        /// <summary>
        /// Returns a new table filled after FilterCommand, on a connection opened and closed inside
        /// this call.
        /// </summary>
        DataTable SmartOfficePayroll_FillDataTable_Cloud(string cmdText, string AccountName)
        {
            DataTable objDataTable = new DataTable();
            SqlConnection objSqlConnection = ConnctToDBSQLClientWeb(AccountName, true);
            cmdText = FilterCommand(cmdText);
            SqlCommand objSqlCommand = new SqlCommand(cmdText, objSqlConnection);
            objSqlCommand.CommandTimeout = 0;
            SqlDataAdapter objSqlAdapter = new SqlDataAdapter(objSqlCommand);
            objSqlAdapter.Fill(objDataTable);
            objSqlAdapter.Dispose();
            objSqlCommand.Dispose();

            CloseSQLClientConnection(objSqlConnection);

            return objDataTable;
        }
        
        /// <summary>
        /// Unlike the OleDb SmartOfficePayroll_ReturnDataTable, this one does not remove a dangling
        /// "and" or "where" before "order by".
        /// </summary>
        DataTable SmartOfficePayroll_ReturnDataTable_Cloud(string cmdText, string AccountName = "")
        {
            DataTable objDataTable = new DataTable();
            SqlConnection objSqlConnection = ConnctToDBSQLClientWeb(AccountName, true);

            cmdText = FilterCommand(cmdText);
            using (SqlCommand objSqlCommand = new SqlCommand(cmdText, objSqlConnection))
            {
                objSqlCommand.CommandTimeout = 0;

                using (SqlDataAdapter objSqlAdapter = new SqlDataAdapter(objSqlCommand))
                {
                    objSqlAdapter.Fill(objDataTable);
                }
            }

            CloseSQLClientConnection(objSqlConnection);

            return objDataTable;
        }
        /// <summary>
        /// Fields and values come from the same loop, so they stay in the same order even though
        /// Hashtable order is not fixed. Text values are quoted with embedded quotes doubled. For
        /// example, Remark "it's" gives "Insert into T(Remark) Values('it''s')". A bool value turns
        /// into 'True', and FilterCommand later turns "'True'," into "1,".
        /// </summary>
        protected String generateInsertCommand(String TableName, Hashtable objHashtable)
        {
            string strSQl = String.Empty;
            string strFields = String.Empty;
            string strValues = String.Empty;
            strFields = "Insert into " + TableName + "(";
            foreach (DictionaryEntry kvp in objHashtable)
            {
                strFields += kvp.Key + ",";
                bool IsDate = false;
                // Date fields are wrapped in # only for MS Access or Oracle. SQL Server gets them
                // quoted like any other text.
                if (Array.IndexOf(strDateTimeFields, kvp.Key.ToString()) >= 0)
                {
                    IsDate = true;
                }
                if ((DatabaseType == "MS Access" || DatabaseType == "Oracle") & IsDate)
                    strValues = strValues + "#" + kvp.Value.ToString() + "#,";
                else
                    strValues = strValues + "'" + kvp.Value.ToString().Replace("'", "''") + "',";
            }
            // Strips the trailing comma from each list. An empty Hashtable leaves no comma in the
            // values text, so LastIndexOf returns -1 and Remove throws. A null value makes
            // ToString throw earlier.
            strFields = strFields.Remove(strFields.LastIndexOf(",")) + ") Values(";
            strValues = strValues.Remove(strValues.LastIndexOf(",")) + ")";
            strSQl = strFields + strValues;
            return strSQl;
        }
        //To filter any invalid command
        public string FilterCommand(string strSQL)
        {
            // For example, "Set A='True',B='x' where C='false'" becomes "Set A=1,B='x' where C=0".
            // The "'True'," rule handles the first value and "='false'" handles the last.
            strSQL = strSQL.Replace("'False',", "0,");
            strSQL = strSQL.Replace("'false',", "0,");
            strSQL = strSQL.Replace("'True',", "1,");
            strSQL = strSQL.Replace("'true',", "1,");
            strSQL = strSQL.Replace("= 'False'", "= 0");
            strSQL = strSQL.Replace("= 'false'", "= 0");
            strSQL = strSQL.Replace("='false'", "=0");
            strSQL = strSQL.Replace("='False'", "=0");
            strSQL = strSQL.Replace("= 'True'", "= 1");
            strSQL = strSQL.Replace("='True'", "=1");
            strSQL = strSQL.Replace("= 'true'", "= 1");
            strSQL = strSQL.Replace("='true'", "=1");
            // The @RoundLength placeholder becomes 1 here, for every DatabaseType.
            strSQL = strSQL.Replace("@RoundLength", "1");
            strSQL = strSQL.Replace("= 'True'", "= '1'");
            strSQL = strSQL.Replace("='True'", "='1'");
            strSQL = strSQL.Replace("= 'true'", "= '1'");
            strSQL = strSQL.Replace("='true'", "='1'");
            strSQL = strSQL.Replace("=False,", "=0,");
            strSQL = strSQL.Replace("=false,", "=0,");
            strSQL = strSQL.Replace("=True,", "=1,");
            strSQL = strSQL.Replace("=true,", "=1,");
            strSQL = strSQL.Replace("= False,", "= 0,");
            strSQL = strSQL.Replace("= True,", "= 1,");
            strSQL = strSQL.Replace("= true", "= 1");
            strSQL = strSQL.Replace("= False", "= 0");
            strSQL = strSQL.Replace("=False", "=0");
            strSQL = strSQL.Replace(", False", ", 0");
            strSQL = strSQL.Replace(", True", ", 1");
            strSQL = strSQL.Replace(", false", ", 0");
            strSQL = strSQL.Replace(", true", ", 1");
            strSQL = strSQL.Replace(", 'False'", ", '0'");
            strSQL = strSQL.Replace(", 'True'", ", '1'");
            strSQL = strSQL.Replace(",'False'", ", '0'");
            strSQL = strSQL.Replace(",'True'", ", '1'");
            strSQL = strSQL.Replace(",False,", ",0,");
            strSQL = strSQL.Replace(",True,", ",1,");
            strSQL = strSQL.Replace(",false,", ",0,");
            strSQL = strSQL.Replace(",true,", ",1,");
            strSQL = strSQL.Replace(",False)", ",0)");
            strSQL = strSQL.Replace(",false)", ",0)");
            strSQL = strSQL.Replace(",True)", ",1)");
            strSQL = strSQL.Replace(",true)", ",1)");
            strSQL = strSQL.Replace(",True,", ",1,");
            strSQL = strSQL.Replace(",True,", ",1,");
            strSQL = strSQL.Replace("True,", "1,");
            // SQL Server path. Every # turns into a single quote, so "#d#" from the builders
            // becomes "'d'". Unspaced boolean forms and in(...) lists become 1 or 0, and ALIKE
            // becomes LIKE.
            if (DatabaseType == "SQL Server")
            {
                strSQL = strSQL.Replace("#", "'");
                strSQL = strSQL.Replace("=true", "=1");
                strSQL = strSQL.Replace("=false", "=0");
                strSQL = strSQL.Replace("in(true,false)", "in(1,0)").Replace("in(true)", "in(1)").Replace("in(false)", "in(0)");
                strSQL = strSQL.Replace("=True", "=1");
                strSQL = strSQL.Replace("=False", "=0");
                strSQL = strSQL.Replace(",True", ",1");
                strSQL = strSQL.Replace(",False", ",0");
                strSQL = strSQL.Replace(" ALIKE ", " LIKE ");
                strSQL = strSQL.Replace("@RoundLength", "0");
            }
            else
            {
                // Non-SQL Server path. Uppercase ISNULL( becomes Nz( first, so the checks below
                // only ever match the lowercase or mixed-case spellings.
                strSQL = strSQL.Replace("ISNULL(", "Nz(");
                if (strSQL.Contains("ISNULL(SUM(ISNULL("))
                {
                    strSQL = strSQL.Replace("isnull(", "ISNULL(").Replace("IsNull(", "ISNULL(");

                    while (strSQL.Contains("ISNULL(SUM(ISNULL("))
                        strSQL = FilterSumIsNull(strSQL);
                }
                else if ((strSQL.Contains("isnull(") || strSQL.Contains("ISNULL(") || strSQL.Contains("IsNull(")) && (!strSQL.Contains("IIf(")))
                {
                    strSQL = strSQL.Replace("isnull(", "ISNULL(").Replace("IsNull(", "ISNULL(");

                    while (strSQL.Contains("ISNULL("))
                        strSQL = FilterIsNull(strSQL);
                }
            }
            return strSQL;
        }

        /// <summary>
        /// Rewrites the first ISNULL(Name,value) as IIF(IsNull(Name),value,Name). It replaces every
        /// identical occurrence, so "ISNULL(Amount,0)" becomes "IIF(IsNull(Amount),0,Amount)". The
        /// text is cut at the first ')', so there must be a comma before it. Otherwise indexing
        /// arr1[1] throws, for example with "ISNULL(SUM(x),0)".
        /// </summary>
        private string FilterIsNull(string strSQL)
        {
            string tempdiv = strSQL.Substring(strSQL.IndexOf("ISNULL("));
            tempdiv = tempdiv.Remove(tempdiv.IndexOf(")")).Replace("ISNULL(", "");
            string[] arr1 = tempdiv.Split(',');
            string Name = arr1[0];
            string value = arr1[1];
            string oldStr = "ISNULL(" + Name + "," + value + ")";
            string newStr = "IIF(IsNull(" + Name + ")," + value + "," + Name + ")";
            strSQL = strSQL.Replace(oldStr, newStr);
            return strSQL;
        }

        /// <summary>
        /// Takes the text between the first "ISNULL(SUM(ISNULL(" and the next ')', and needs at
        /// least three comma-separated parts there. Otherwise arr1[2] throws. It then tries three
        /// spellings of the nested form and replaces each one found with a single
        /// SUM(IIf(ISNULL(...)...)) expression.
        /// </summary>
        private string FilterSumIsNull(string strSQL)
        {
            string tempdiv = strSQL.Substring(strSQL.IndexOf("ISNULL(SUM(ISNULL("));
            tempdiv = tempdiv.Remove(tempdiv.IndexOf(")")).Replace("ISNULL(SUM(ISNULL(", "");
            string[] arr1 = tempdiv.Split(',');
            string Name = arr1[0];
            string value = arr1[1];
            string value2 = arr1[2];


            string oldStr = "ISNULL(SUM(ISNULL(" + Name + "," + value + "," + value2 + ")";
            string newStr = "SUM(IIf(ISNULL(" + Name + "),0)";
            strSQL = strSQL.Replace(oldStr, newStr);
            // A second spelling that closes the inner call before the outer default. It gets the
            // same replacement as the first.
            oldStr = "ISNULL(SUM(ISNULL(" + Name + "," + value + ")," + value + ")";
            strSQL = strSQL.Replace(oldStr, newStr);
            // For example, "ISNULL(SUM(ISNULL(Amount,0)),0)" becomes
            // "SUM(IIf(ISNULL(Amount),0,Amount))".
            oldStr = "ISNULL(SUM(ISNULL(" + Name + "," + value + "))," + value + ")";
            newStr = "SUM(IIf(ISNULL(" + Name + "),0," + Name + "))";
            strSQL = strSQL.Replace(oldStr, newStr);
            return strSQL;
        }
        /// <summary>
        /// Builds "Update T Set k='v',..." from the Hashtable using the same quoting and # date
        /// rules as the insert builder. For example, {Remark:"it's"} with filter "Id=5" gives
        /// "Update T Set Remark='it''s' Where Id=5". An empty filter adds no Where clause, so every
        /// row is updated.
        /// </summary>
        protected String generateUpdateCommand(String TableName, Hashtable objHashtable, String FilterExpression)
        {
            // The method creates dynamic update command based 
            // on data availability in hashtable.

            String strSQl = String.Empty;
            String strfieldsvalues = String.Empty;
            foreach (DictionaryEntry kvp in objHashtable)
            {
                bool IsDate = false;
                if (Array.IndexOf(strDateTimeFields, kvp.Key.ToString()) >= 0)
                {
                    IsDate = true;
                }
                if ((DatabaseType == "MS Access" || DatabaseType == "Oracle") & IsDate)
                    strfieldsvalues = strfieldsvalues + kvp.Key + "=#" + kvp.Value.ToString() + "#,";
                else
                    strfieldsvalues = strfieldsvalues + kvp.Key + "='" + kvp.Value.ToString().Replace("'", "''") + "',";

            }
            strSQl = "Update " + TableName + " Set " + strfieldsvalues;
            // Drops the trailing comma after the last pair. An empty Hashtable leaves no comma, so
            // LastIndexOf returns -1 and Remove throws.
            strSQl = strSQl.Remove(strSQl.LastIndexOf(","));
            if (FilterExpression != "")
            {
                strSQl = strSQl + " Where " + FilterExpression;
            }
            return strSQl;
        }

    }
}
