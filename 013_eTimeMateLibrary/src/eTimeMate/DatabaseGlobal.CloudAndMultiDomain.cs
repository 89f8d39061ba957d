/*
 * Runs SQL for DatabaseGlobal over one of three kinds of connection: the class's shared OleDb
 * connection, per-call SqlClient connections from ConnctToDBSQLClientWeb for an account name, or
 * per-call connections from MultiDomainConnectionString. It also reads an Excel worksheet into a
 * DataTable. Many async methods capture HttpContext.Current and then do blocking ADO.NET work
 * inside Task.Run. Those methods fill the shared DatabaseType field from an app setting when it is
 * empty and act only when it equals "SQL Server". Typed scalar wrappers call a raw scalar method
 * and turn null or DBNull into a default. The _Parameterize methods get their connection from
 * GetDbConnection, bind tuples through AddParameters, and dispose only connections other than the
 * shared OleDb one.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Threading.Tasks;
using Microsoft.WindowsAzure.Storage;
using Microsoft.WindowsAzure.Storage.Auth;
using Microsoft.WindowsAzure.Storage.Blob;
using System.Web.Script.Serialization;
using System.Web.Mvc;

namespace eTimeMate
{
    public abstract partial class DatabaseGlobal
    {

        protected void ExecuteUpdateParametrizeCommand(String TableName, System.Collections.Hashtable objHashtable, Hashtable objFilterHashtable)
        {
            // On the SQL client (web application) there is no OleDb connection: the same statement
            // runs there with the values bound as they are.
            if (!(IsCloudApp || IsSQLClientApp) && (objOleDbConnection.State == System.Data.ConnectionState.Closed || objOleDbConnection.State == System.Data.ConnectionState.Broken))
            {
                // ConnctToDB("") reopens the shared connection, which the OleDb command further
                // down is bound to.
                ConnctToDB("");
            }

            string sStatementParameter = String.Empty;
            OleDbCommand objOleDbCommand;

            // Each SET entry adds "key=@key,", so every placeholder carries the same name as its
            // column.
            foreach (DictionaryEntry de in objHashtable)
            {
                sStatementParameter = sStatementParameter + de.Key.ToString() + "=@" + de.Key.ToString() + ",";
            }

            sStatementParameter = "Update " + TableName + " Set " + sStatementParameter;
            // Cutting at the last comma drops the trailing separator, so "Set A=@A,B=@B," becomes
            // "Set A=@A,B=@B". There is a comma to cut only when the values table holds at least
            // one entry.
            sStatementParameter = sStatementParameter.Remove(sStatementParameter.LastIndexOf(","));

            string sFilterParameter = String.Empty;
            foreach (DictionaryEntry de in objFilterHashtable)
            {
                // Filter terms are joined with " and ", which leaves one trailing " and " for the
                // cut below to remove.
                sFilterParameter = sFilterParameter + de.Key.ToString() + "=@" + de.Key.ToString() + " and ";
            }
            if (sFilterParameter != String.Empty)
            {
                sStatementParameter = sStatementParameter + " Where " + sFilterParameter;
            }
            // Cuts at the last "and" found anywhere in the text, so it depends on the trailing "
            // and " from the filter loop. "Where Id=@Id and " becomes "Where Id=@Id ", and SQL
            // ignores the trailing space.
            sStatementParameter = sStatementParameter.Remove(sStatementParameter.LastIndexOf("and"));

            // On the SqlClient path the values are bound as typed objects, with null sent as
            // DBNull.Value. The # wrapping and the ToString conversion used on the OleDb path are
            // not applied here.
            if (IsCloudApp || IsSQLClientApp)
            {
                List<SqlParameter> parameters = new List<SqlParameter>();
                // SET parameters go in first and filter parameters after them, the same order in
                // which their placeholders appear in the text.
                foreach (DictionaryEntry de in objHashtable) parameters.Add(new SqlParameter("@" + de.Key.ToString(), de.Value ?? DBNull.Value));
                foreach (DictionaryEntry de in objFilterHashtable) parameters.Add(new SqlParameter("@" + de.Key.ToString(), de.Value ?? DBNull.Value));
                // Hands the finished statement and its parameters to
                // eTime_ExecuteParametrizeQuery_Cloud. The return skips the OleDb code below.
                eTime_ExecuteParametrizeQuery_Cloud(sStatementParameter, parameters);
                return;
            }
            // OleDb matches parameters by position, so they are added by walking the same two
            // hashtables in the same order used to build the text. An unchanged Hashtable
            // enumerates in a stable order, which keeps the two sequences aligned.
            objOleDbCommand = new OleDbCommand(sStatementParameter, objOleDbConnection);

            foreach (DictionaryEntry de in objHashtable)
            {
                bool blnIsDate = false;

                // strDateTimeFields holds the column names treated as dates. Array.IndexOf
                // compares strings by ordinal equality, so only an exact, case-sensitive match
                // counts.
                if (Array.IndexOf(strDateTimeFields, de.Key.ToString()) >= 0)
                {
                    blnIsDate = true;
                }

                // Every value is passed as its ToString() text. Only date columns on MS Access get
                // wrapped, so a DateTime becomes "#" + its current-culture text + "#".
                if ((DatabaseType == "MS Access") && blnIsDate)
                {
                    //for MS Access

                    // MS Access takes the value of a date-time column wrapped in # marks.
                    objOleDbCommand.Parameters.AddWithValue("@" + de.Key.ToString(), "#" + de.Value.ToString() + "#");//for MS Access
                }
                else
                {
                    //for SQL Server
                    objOleDbCommand.Parameters.AddWithValue("@" + de.Key.ToString(), de.Value.ToString());
                }
            }

            // Filter values follow the same date rule and are added after the SET values, so their
            // positions line up with the WHERE placeholders.
            foreach (DictionaryEntry de in objFilterHashtable)
            {
                bool blnIsDate = false;

                if (Array.IndexOf(strDateTimeFields, de.Key.ToString()) >= 0)
                {
                    blnIsDate = true;
                }

                if ((DatabaseType == "MS Access") && blnIsDate)
                {
                    //for MS Access

                    // MS Access takes the value of a date-time column wrapped in # marks.
                    objOleDbCommand.Parameters.AddWithValue("@" + de.Key.ToString(), "#" + de.Value.ToString() + "#");//for MS Access
                }
                else
                {
                    //for SQL Server
                    objOleDbCommand.Parameters.AddWithValue("@" + de.Key.ToString(), de.Value.ToString());
                }
            }
            // Runs on the shared connection and leaves it open. The count of affected rows is
            // discarded.
            objOleDbCommand.ExecuteNonQuery();

        }

        /// <summary>
        /// Reads one worksheet of an .xlsx workbook into a new DataTable through the ACE OLEDB 12.0
        /// provider. HDR=true makes the first row of the sheet supply the column names.
        /// </summary>
        public System.Data.DataTable pelteLin_FillDataTableUsingXLXS(string FilePath)
        {
            string strConnection = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + FilePath + ";Extended Properties = 'Excel 12.0 Xml;HDR=true';";
            System.Data.DataTable dt = new System.Data.DataTable();

            // This local connection hides the class field of the same name, so the shared OleDb
            // connection is neither used nor closed here. The using disposes only this local
            // connection.
            using (System.Data.OleDb.OleDbConnection objOleDbConnection = new System.Data.OleDb.OleDbConnection(strConnection))
            {
                try
                {
                    // Open throws when the ACE provider is not installed or the file cannot be
                    // opened, and the catch below handles both cases the same way.
                    objOleDbConnection.Open();
                }
                catch (Exception Ex)
                {
                    // The log entry holds the exception message and the whole connection string,
                    // including FilePath. The exception is then rethrown to the caller.
                    WriteLog(Ex.Message + System.Environment.NewLine + strConnection);
                    throw Ex;
                }

                // The Tables schema lists the workbook's sheets and named ranges as tables.
                // Passing null as the restriction returns all of them.
                System.Data.DataTable dtSchema = objOleDbConnection.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);

                // Row 0 is read, which is whichever table the provider lists first, whatever the
                // variable name says. If the schema has no rows, Rows[0] throws
                // IndexOutOfRangeException.
                string sSecondSheetName = dtSchema.Rows[0]["TABLE_NAME"].ToString();

                // The sheet name, such as "Sheet1$", is put in brackets so names containing spaces
                // or $ still parse in the SELECT.
                using (System.Data.OleDb.OleDbCommand objOleDbCommand = new System.Data.OleDb.OleDbCommand("SELECT * FROM [" + sSecondSheetName + "]", objOleDbConnection))
                {
                    // A timeout of 0 removes the command's time limit, so a large sheet is never
                    // cut off.
                    objOleDbCommand.CommandTimeout = 0;
                    using (System.Data.OleDb.OleDbDataAdapter objOleDbDataAdapter = new System.Data.OleDb.OleDbDataAdapter(objOleDbCommand))
                    {
                        // Fill finds the connection already open and leaves it open, so the
                        // surrounding using is what closes it.
                        objOleDbDataAdapter.Fill(dt);
                    }

                }
            }

            return dt;
        }

        #region Web Cloud SQL Server Connection Methods

        /// <summary>
        /// Async version for executing parameterized query (CLOUD/SQL Server)
        /// </summary>
        public async Task eTime_ExecuteParametrizeQuery_CloudAsync(String cmdText, List<System.Data.SqlClient.SqlParameter> parameters, string AccountName = "")
        {
            // HttpContext.Current is read on the request thread before Task.Run, because it is
            // null on the pool thread that runs the lambda. The captured object is used only when
            // DatabaseType still has to be loaded.
            var objHttpContext = System.Web.HttpContext.Current;
            await Task.Run(() =>
            {
                // The app setting key is the signed-in user's name followed by "DatabaseType", so
                // user "u1" reads key "u1DatabaseType". The value stays in the field, so later
                // calls on this instance skip the lookup.
                if (string.IsNullOrEmpty(DatabaseType))
                {
                    var objWebConfigFunctions = new ClsWebConfigFunctions();
                    var WebMailID = objHttpContext.User.Identity.Name.ToString();
                    DatabaseType = objWebConfigFunctions.GetAppSettingsValue(WebMailID + "DatabaseType");
                }

                // Only the exact text "SQL Server" does any work. Any other value, including one
                // the lookup left empty, makes the call finish without touching a database.
                if (DatabaseType == "SQL Server")
                {
                    // The connection comes from ConnctToDBSQLClientWeb for the given account and
                    // is not wrapped in a using. CloseSQLClientConnection releases it after the
                    // command.
                    System.Data.SqlClient.SqlConnection conSQLConnection = ConnctToDBSQLClientWeb(AccountName);

                    System.Data.SqlClient.SqlCommand cmdSqlCommand = new System.Data.SqlClient.SqlCommand(cmdText, conSQLConnection);
                    // Adding the list ties each SqlParameter to this command's collection. Putting
                    // the same parameter objects into another command afterwards throws
                    // ArgumentException.
                    using (cmdSqlCommand)
                    {
                        // 1. Create the SqlCommand object and pass in the SQL string.
                        cmdSqlCommand.CommandTimeout = 120;
                        
                        // 2. Set up the SqlParameter objects and add to SqlCommand.
                        cmdSqlCommand.Parameters.AddRange(parameters.ToArray());

                        // 3. Execute the SqlCommand
                        cmdSqlCommand.ExecuteNonQuery();
                    }
                    // The same connection object that ConnctToDBSQLClientWeb returned is handed
                    // back to CloseSQLClientConnection after the command has been disposed.
                    CloseSQLClientConnection(conSQLConnection);
                }
            });
        }

        /// <summary>
        /// Async version for executing INSERT/UPDATE/DELETE (CLOUD/SQL Server)
        /// </summary>
        protected async Task eTime_ExecuteNonQuery_MultiDomain_CloudAsync(String cmdText)
        {
            // The MultiDomain methods build their connection from MultiDomainConnectionString, not
            // from an account, and never check DatabaseType. Task.Run only moves the blocking
            // ADO.NET call onto a pool thread.
            await Task.Run(() =>
            {
                using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(MultiDomainConnectionString))
                {
                    // Each call opens its own connection, and the using closes it when the block
                    // exits, whether or not an error occurs.
                    conn.Open();
                    using (System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(cmdText, conn))
                    {
                        // Limits the command to 120 seconds, where several per-account methods
                        // further down use 0, meaning no limit.
                        cmd.CommandTimeout = 120;
                        cmd.ExecuteNonQuery();
                    }
                }
            });
        }

        /// <summary>
        /// Async version for executing scalar query (CLOUD/SQL Server)
        /// </summary>
        protected async Task<object> eTime_ExecuteScalar_MultiDomain_CloudAsync(String cmdText)
        {
            // Returns the raw ExecuteScalar value. That value is null when the query returns no
            // rows and DBNull.Value when the first column of the first row is NULL.
            return await Task.Run(() =>
            {
                using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(MultiDomainConnectionString))
                {
                    conn.Open();
                    using (System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(cmdText, conn))
                    {
                        cmd.CommandTimeout = 120;
                        return cmd.ExecuteScalar();
                    }
                }
            });
        }

        /// <summary>
        /// Async version for executing scalar query and returning integer
        /// </summary>
        protected async Task<int> eTime_ExecuteScalarInt_MultiDomain_CloudAsync(String cmdText)
        {
            object objReturnValue = await eTime_ExecuteScalar_MultiDomain_CloudAsync(cmdText);
            // Both empty cases become 0. Other values go through Convert.ToInt32, so a decimal 2.5
            // becomes 2 under round-half-to-even, and non-numeric text throws FormatException.
            if (objReturnValue == null || objReturnValue == DBNull.Value)
                return 0;
            return Convert.ToInt32(objReturnValue);
        }

        /// <summary>
        /// Async version for executing scalar query and returning boolean
        /// </summary>
        protected async Task<bool> eTime_ExecuteScalarBool_MultiDomain_CloudAsync(String cmdText)
        {
            object objReturnValue = await eTime_ExecuteScalar_MultiDomain_CloudAsync(cmdText);
            // Both empty cases become false. A SQL bit converts to its bool and any nonzero number
            // gives true, while text other than "True" or "False" throws FormatException.
            if (objReturnValue == null || objReturnValue == DBNull.Value)
                return false;
            return Convert.ToBoolean(objReturnValue);
        }

        /// <summary>
        /// Async version for executing scalar query and returning string
        /// </summary>
        protected async Task<string> eTime_ExecuteScalarString_MultiDomain_CloudAsync(String cmdText)
        {
            object objReturnValue = await eTime_ExecuteScalar_MultiDomain_CloudAsync(cmdText);
            // Only null is tested, yet DBNull also ends as "", because Convert.ToString of
            // DBNull.Value returns an empty string.
            if (objReturnValue == null)
                return "";
            return Convert.ToString(objReturnValue);
        }

        /// <summary>
        /// Async version for executing scalar query and returning DateTime
        /// </summary>
        protected async Task<DateTime> eTime_ExecuteScalarDateTime_MultiDomain_CloudAsync(String cmdText)
        {
            object objReturnValue = await eTime_ExecuteScalar_MultiDomain_CloudAsync(cmdText);
            // A fixed sentinel date parsed from text stands for "no value". The parse uses the
            // current culture, which accepts this year-month-day form.
            if (objReturnValue == null || objReturnValue == DBNull.Value)
                return Convert.ToDateTime("1900-01-01");
            return Convert.ToDateTime(objReturnValue);
        }

        

        /// <summary>
        /// Async version for returning DataTable from SQL query
        /// </summary>
        public async Task<System.Data.DataTable> eTime_ReturnDataTable_MultiDomain_CloudAsync(String cmdText)
        {
            // Load takes both the reader's schema and all its rows, so an empty result still gives
            // a table with columns and no rows.
            return await Task.Run(() =>
            {
                System.Data.DataTable objDataTable = new System.Data.DataTable();
                using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(MultiDomainConnectionString))
                {
                    conn.Open();
                    using (System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(cmdText, conn))
                    {
                        cmd.CommandTimeout = 120;
                        using (System.Data.SqlClient.SqlDataReader sqlReader = cmd.ExecuteReader())
                        {
                            objDataTable.Load(sqlReader);
                        }
                    }
                }
                return objDataTable;
            });
        }

        /// <summary>
        /// Synchronous version for executing INSERT/UPDATE/DELETE (CLOUD/SQL Server)
        /// </summary>
        public void eTime_ExecuteNonQuery_MultiDomain(String cmdText)
        {
            // The synchronous MultiDomain methods repeat the async ones without Task.Run. Each one
            // blocks the calling thread for up to 120 seconds per command.
            using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(MultiDomainConnectionString))
            {
                conn.Open();
                using (System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(cmdText, conn))
                {
                    cmd.CommandTimeout = 120;
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Synchronous version for executing scalar query (CLOUD/SQL Server)
        /// </summary>
        public object eTime_ExecuteScalar_MultiDomain(String cmdText)
        {
            using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(MultiDomainConnectionString))
            {
                conn.Open();
                using (System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(cmdText, conn))
                {
                    cmd.CommandTimeout = 120;
                    return cmd.ExecuteScalar();
                }
            }
        }

        /// <summary>
        /// Synchronous version for executing scalar query and returning integer
        /// </summary>
        public int eTime_ExecuteScalarInt_MultiDomain(String cmdText)
        {
            object objReturnValue = eTime_ExecuteScalar_MultiDomain(cmdText);
            // Only null maps to 0 here. Unlike the async twin, a DBNull result goes on to
            // Convert.ToInt32, which throws InvalidCastException for it.
            if (objReturnValue == null)
                return 0;
            return Convert.ToInt32(objReturnValue);
        }

        /// <summary>
        /// Synchronous version for executing scalar query and returning boolean
        /// </summary>
        public bool eTime_ExecuteScalarBool_MultiDomain(String cmdText)
        {
            object objReturnValue = eTime_ExecuteScalar_MultiDomain(cmdText);
            // As in the Int variant above, only null is caught here, and a DBNull result reaches
            // Convert.ToBoolean.
            if (objReturnValue == null)
                return false;
            return Convert.ToBoolean(objReturnValue);
        }

        /// <summary>
        /// Synchronous version for executing scalar query and returning string
        /// </summary>
        public string eTime_ExecuteScalarString_MultiDomain(String cmdText)
        {
            object objReturnValue = eTime_ExecuteScalar_MultiDomain(cmdText);
            // DBNull still ends as "" through Convert.ToString, the same result as in the async
            // twin.
            if (objReturnValue == null)
                return "";
            return Convert.ToString(objReturnValue);
        }

        /// <summary>
        /// Synchronous version for executing scalar query and returning DateTime
        /// </summary>
        public DateTime eTime_ExecuteScalarDateTime_MultiDomain(String cmdText)
        {
            object objReturnValue = eTime_ExecuteScalar_MultiDomain(cmdText);
            // Only null gets the sentinel date. A DBNull result reaches Convert.ToDateTime.
            if (objReturnValue == null)
                return Convert.ToDateTime("1900-01-01");
            return Convert.ToDateTime(objReturnValue);
        }

        /// <summary>
        /// Synchronous version for returning DataTable from SQL query
        /// </summary>
        public System.Data.DataTable eTime_ReturnDataTable_MultiDomain(String cmdText)
        {
            // Fills the table on the calling thread, with the same 120-second command limit as the
            // async variant.
            System.Data.DataTable objDataTable = new System.Data.DataTable();
            using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(MultiDomainConnectionString))
            {
                conn.Open();
                using (System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(cmdText, conn))
                {
                    cmd.CommandTimeout = 120;
                    using (System.Data.SqlClient.SqlDataReader sqlReader = cmd.ExecuteReader())
                    {
                        objDataTable.Load(sqlReader);
                    }
                }
            }
            return objDataTable;
        }

        /// <summary>
        /// Async version for CLOUD/SQL Server bulk insert
        /// </summary>
        protected async Task eTime_BulkInsert_CloudAsync(System.Data.DataTable objDataTable, string DBTableName,
            System.Collections.Hashtable objMappingHashTable, string APIAccountName = "")
        {
            // This lookup reads HttpContext.Current directly, unlike the other async methods. That
            // works because the code runs before the first await, while still on the request
            // thread.
            if (string.IsNullOrEmpty(DatabaseType))
            {
                var objWebConfigFunctions = new ClsWebConfigFunctions();
                var WebMailID = System.Web.HttpContext.Current.User.Identity.Name.ToString();
                DatabaseType = objWebConfigFunctions.GetAppSettingsValue(WebMailID + "DatabaseType");
            }

            if (DatabaseType == "SQL Server")
            {
                // Before the bulk copy, the shared OleDb connection is closed and set to null, and
                // the session's "SqlConnectionObj" entry is cleared. GetDbConnection reconnects
                // when it later finds the field null.
                if (objOleDbConnection != null)
                {
                    objOleDbConnection.Close();
                    objOleDbConnection = null;
                    HttpContext context = System.Web.HttpContext.Current;
                    if (context != null) context.Session["SqlConnectionObj"] = null;
                }

                // The stacked usings dispose the bulk copy first and then the connection once the
                // copy has finished.
                using (System.Data.SqlClient.SqlConnection objSqlConnection = ConnctToDBSQLClientWeb(APIAccountName))
                using (System.Data.SqlClient.SqlBulkCopy objSqlBulkCopy = new System.Data.SqlClient.SqlBulkCopy(objSqlConnection))
                {
                    // A timeout of 0 lets the copy run with no time limit.
                    objSqlBulkCopy.BulkCopyTimeout = 0;
                    objSqlBulkCopy.DestinationTableName = DBTableName;
                    // Each entry maps a source column of objDataTable (the key) to a destination
                    // column of DBTableName (the value). With an empty hashtable, SqlBulkCopy maps
                    // columns by ordinal position.
                    foreach (DictionaryEntry objDictionaryEntry in objMappingHashTable)
                    {
                        objSqlBulkCopy.ColumnMappings.Add(objDictionaryEntry.Key.ToString(), objDictionaryEntry.Value.ToString());
                    }

                    // WriteToServerAsync is awaited directly, with no Task.Run, and sends all rows
                    // in one bulk operation rather than one INSERT per row.
                    await objSqlBulkCopy.WriteToServerAsync(objDataTable);
                }
            }
        }

        /// <summary>
        /// Async version for CLOUD/SQL Server ExecuteNonQuery
        /// </summary>
        public async Task eTime_ExecuteNonQuery_CloudAsync(String cmdText, string AccountName = "")
        {
            var objHttpContext = System.Web.HttpContext.Current;
            await Task.Run(() =>
            {
                if (string.IsNullOrEmpty(DatabaseType))
                {
                    var objWebConfigFunctions = new ClsWebConfigFunctions();
                    var WebMailID = objHttpContext.User.Identity.Name.ToString();
                    DatabaseType = objWebConfigFunctions.GetAppSettingsValue(WebMailID + "DatabaseType");
                }

                if (DatabaseType == "SQL Server")
                {
                    using (System.Data.SqlClient.SqlConnection objSqlConnection = ConnctToDBSQLClientWeb(AccountName))
                    {
                        // FilterCommand rewrites the text before it runs. The result overwrites
                        // the captured parameter, so the rewritten text is what executes.
                        cmdText = FilterCommand(cmdText);
                        using (System.Data.SqlClient.SqlCommand objSqlCommand = new System.Data.SqlClient.SqlCommand(cmdText.ToString(), objSqlConnection))
                        {
                            // 0 means no time limit, so a long-running statement holds the pool
                            // thread until it finishes.
                            objSqlCommand.CommandTimeout = 0;
                            objSqlCommand.ExecuteNonQuery();
                        }
                        // CloseSQLClientConnection runs inside the using, so it gets the
                        // connection before the using disposes it.
                        CloseSQLClientConnection(objSqlConnection);
                    }
                }
            });
        }

        /// <summary>
        /// Async version for CLOUD/SQL Server return sql dataTable
        /// </summary>
        public async Task<DataTable> eTime_ExecuteSelectQuery_CloudAsync(String cmdText, List<System.Data.SqlClient.SqlParameter> parameters, string AccountName = "")
        {
            var objHttpContext = System.Web.HttpContext.Current;
            return await Task.Run(() =>
            {
                if (string.IsNullOrEmpty(DatabaseType))
                {
                    var objWebConfigFunctions = new ClsWebConfigFunctions();
                    var WebMailID = objHttpContext.User.Identity.Name.ToString();
                    DatabaseType = objWebConfigFunctions.GetAppSettingsValue(WebMailID + "DatabaseType");
                }

                // When DatabaseType is not "SQL Server", this empty table is returned as it is,
                // which looks the same as a query that matched no rows.
                DataTable dtReturnDataTable = new System.Data.DataTable();

                if (DatabaseType == "SQL Server")
                {
                    // Parameterized text here is not passed through FilterCommand, unlike the
                    // plain-text methods.
                    System.Data.SqlClient.SqlConnection conSQLConnection = ConnctToDBSQLClientWeb(AccountName);

                    System.Data.SqlClient.SqlCommand cmdSqlCommand = new System.Data.SqlClient.SqlCommand(cmdText, conSQLConnection);
                    using (cmdSqlCommand)
                    {
                        // 1. Create the SqlCommand object and pass in the SQL string.
                        cmdSqlCommand.CommandTimeout = 120;

                        // 2. Set up the SqlParameter objects and add to SqlCommand.
                        cmdSqlCommand.Parameters.AddRange(parameters.ToArray());

                        // 3. Open the connection and execute the SqlCommand
                        using (SqlDataReader sqlReader = cmdSqlCommand.ExecuteReader())
                        {
                            dtReturnDataTable.Load(sqlReader);
                        }
                    }

                    this.CloseSQLClientConnection(conSQLConnection);
                }

                return dtReturnDataTable;
            });
        }

        /// <summary>
        /// Async version for CLOUD/SQL Server ExecuteNonQueryWithTryCatch
        /// </summary>
        public async Task eTime_ExecuteNonQueryWithTryCatch_CloudAsync(String cmdText, string AccountName = "")
        {
            var objHttpContext = System.Web.HttpContext.Current;
            await Task.Run(() =>
            {
                if (string.IsNullOrEmpty(DatabaseType))
                {
                    var objWebConfigFunctions = new ClsWebConfigFunctions();
                    var WebMailID = objHttpContext.User.Identity.Name.ToString();
                    DatabaseType = objWebConfigFunctions.GetAppSettingsValue(WebMailID + "DatabaseType");
                }

                if (DatabaseType == "SQL Server")
                {
                    // Any exception from connecting, filtering or executing is discarded. The task
                    // completes normally whether or not the statement ran, so callers get no sign
                    // of a failure.
                    try
                    {
                        using (System.Data.SqlClient.SqlConnection objSqlConnection = ConnctToDBSQLClientWeb(AccountName))
                        {
                            cmdText = FilterCommand(cmdText);
                            using (System.Data.SqlClient.SqlCommand objSqlCommand = new System.Data.SqlClient.SqlCommand(cmdText.ToString(), objSqlConnection))
                            {
                                objSqlCommand.CommandTimeout = 0;
                                objSqlCommand.ExecuteNonQuery();
                            }
                            CloseSQLClientConnection(objSqlConnection);
                        }
                    }
                    catch (Exception) { }
                }
            });
        }

        /// <summary>
        /// Async version for CLOUD/SQL Server Scalar query and return value
        /// </summary>
        public async Task<object> eTime_ExecuteScalar_CloudAsync(String cmdText, string AccountName = "")
        {
            var objHttpContext = System.Web.HttpContext.Current;
            return await Task.Run(() =>
            {
                if (string.IsNullOrEmpty(DatabaseType))
                {
                    var objWebConfigFunctions = new ClsWebConfigFunctions();
                    var WebMailID = objHttpContext.User.Identity.Name.ToString();
                    DatabaseType = objWebConfigFunctions.GetAppSettingsValue(WebMailID + "DatabaseType");
                }

                // Starts as DBNull.Value and is returned unchanged when DatabaseType is not "SQL
                // Server". ExecuteScalar can replace it with null when the query returns no rows.
                object objReturnValue = System.DBNull.Value;

                if (DatabaseType == "SQL Server")
                {
                    using (System.Data.SqlClient.SqlConnection objSqlConnection = ConnctToDBSQLClientWeb(AccountName))
                    {
                        cmdText = FilterCommand(cmdText);
                        using (System.Data.SqlClient.SqlCommand objSqlCommand = new System.Data.SqlClient.SqlCommand(cmdText.ToString(), objSqlConnection))
                        {
                            objSqlCommand.CommandTimeout = 0;
                            objReturnValue = objSqlCommand.ExecuteScalar();
                        }
                        CloseSQLClientConnection(objSqlConnection);
                    }
                }

                return objReturnValue;
            });
        }

        /// <summary>
        /// Async version for CLOUD/SQL Server return string
        /// </summary>
        protected async Task<string> eTime_ExecuteScalarString_CloudAsync(String cmdText, string AccountName = "")
        {
            return await Task.Run(() =>
            {
                string returnValue = String.Empty;
                // .Result blocks this pool thread on the inner task, and an exception from it
                // arrives wrapped in an AggregateException. The inner method captures
                // HttpContext.Current on this pool thread, where it is null, so DatabaseType has
                // to be set already before these wrappers are called.
                object objReturnVale = eTime_ExecuteScalar_CloudAsync(cmdText, AccountName).Result;

                if (objReturnVale == null)
                {
                    returnValue = String.Empty;
                }
                else
                {
                    // DBNull.ToString() gives "", so DBNull and null both end as an empty string.
                    returnValue = objReturnVale.ToString();
                }

                return returnValue;
            });
        }

        /// <summary>
        /// Async version for CLOUD/SQL Server return integer
        /// </summary>
        protected async Task<int> eTime_ExecuteScalarInt_CloudAsync(String cmdText, string AccountName = "")
        {
            return await Task.Run(() =>
            {
                int returnValue;
                object objReturnVale = eTime_ExecuteScalar_CloudAsync(cmdText, AccountName).Result;

                // Null and DBNull both become 0. Other values go through Convert.ToInt32, so a
                // bigint of 5000000000 throws OverflowException.
                if (objReturnVale == null)
                {
                    returnValue = 0;
                }
                else if (objReturnVale == DBNull.Value)
                {
                    returnValue = 0;
                }
                else
                {
                    returnValue = Convert.ToInt32(objReturnVale);
                }

                return returnValue;
            });
        }

        /// <summary>
        /// Async version for CLOUD/SQL Server return decimal
        /// </summary>
        protected async Task<decimal> eTime_ExecuteScalar_CloudAsyncDecimal(String cmdText, string AccountName = "")
        {
            return await Task.Run(() =>
            {
                decimal returnValue;
                // Null and DBNull give 0. Convert.ToDecimal keeps SQL decimal and money values
                // exact, and converts a float column from its double value.
                object objReturnVale = eTime_ExecuteScalar_CloudAsync(cmdText, AccountName).Result;

                if (objReturnVale == null || objReturnVale == DBNull.Value)
                {
                    returnValue = 0;
                }
                else
                {
                    returnValue = Convert.ToDecimal(objReturnVale);
                }

                return returnValue;
            });
        }

        /// <summary>
        /// Async version for CLOUD/SQL Server return integer with try-catch
        /// </summary>
        public async Task<int> eTime_ExecuteScalarInt_CloudAsyncWithTryCatch(String cmdText, string AccountName = "")
        {
            return await Task.Run(() =>
            {
                int returnValue;

                try
                {
                    object objReturnVale = eTime_ExecuteScalar_CloudAsync(cmdText, AccountName).Result;

                    // Only null is tested here. A DBNull result reaches Convert.ToInt32, which
                    // throws InvalidCastException, and the catch then turns it into 0 as well.
                    if (objReturnVale == null)
                    {
                        returnValue = 0;
                    }
                    else
                    {
                        returnValue = Convert.ToInt32(objReturnVale);
                    }
                }
                catch (Exception ex)
                {
                    // Every failure, whether from the query, the .Result wait or the conversion,
                    // returns 0, the same value as an empty result.
                    returnValue = 0;
                }

                return returnValue;
            });
        }

        /// <summary>
        /// Async version for CLOUD/SQL Server return long
        /// </summary>
        protected async Task<long> eTime_ExecuteScalarLong_CloudAsync(String cmdText, string AccountName = "")
        {
            return await Task.Run(() =>
            {
                long returnValue;
                try
                {
                    object objReturnVale = eTime_ExecuteScalar_CloudAsync(cmdText, AccountName).Result;

                    // Convert.ToString gives "" for null, for DBNull and for an empty string, so
                    // all three map to 0. A text value "123" converts to 123, while "12a" throws
                    // FormatException, which the catch turns into 0.
                    if (Convert.ToString(objReturnVale) == "")
                    {
                        returnValue = 0;
                    }
                    else
                    {
                        returnValue = Convert.ToInt64(objReturnVale);
                    }
                }
                catch (Exception ex)
                {
                    returnValue = 0;
                }

                return returnValue;
            });
        }

        /// <summary>
        /// Async version for CLOUD/SQL Server return decimal
        /// </summary>
        protected async Task<decimal> eTime_ExecuteScalarDecimal_CloudAsync(String cmdText, string AccountName = "")
        {
            return await Task.Run(() =>
            {
                decimal returnValue;
                // Follows the same rule as eTime_ExecuteScalar_CloudAsyncDecimal: null or DBNull
                // gives 0, and any other value goes through Convert.ToDecimal.
                object objReturnVale = eTime_ExecuteScalar_CloudAsync(cmdText, AccountName).Result;

                if (objReturnVale == null || objReturnVale == DBNull.Value)
                {
                    returnValue = 0;
                }
                else
                {
                    returnValue = Convert.ToDecimal(objReturnVale);
                }

                return returnValue;
            });
        }

        /// <summary>
        /// Async version for CLOUD/SQL Server return bool
        /// </summary>
        protected async Task<bool> eTime_ExecuteScalarBool_CloudAsync(String cmdText, string AccountName = "")
        {
            return await Task.Run(() =>
            {
                bool returnValue;
                object objReturnValue = eTime_ExecuteScalar_CloudAsync(cmdText, AccountName).Result;

                // Null and DBNull give false. An int 1 gives true and 0 gives false, while the
                // string "1" throws FormatException, which reaches the caller through the awaited
                // task.
                if (objReturnValue == null || objReturnValue == DBNull.Value)
                {
                    returnValue = false;
                }
                else
                {
                    returnValue = Convert.ToBoolean(objReturnValue);
                }

                return returnValue;
            });
        }

        /// <summary>
        /// Async version for CLOUD/SQL Server return bool with try-catch
        /// </summary>
        protected async Task<bool> eTime_ExecuteScalarBool_CloudAsyncWithTryCatch(String cmdText, string AccountName = "")
        {
            return await Task.Run(() =>
            {
                bool returnValue;
                // The body matches the plain Bool variant and has no try/catch, so errors from the
                // query or the conversion reach the caller.
                object objReturnValue = eTime_ExecuteScalar_CloudAsync(cmdText, AccountName).Result;

                if (objReturnValue == null || objReturnValue == DBNull.Value)
                {
                    returnValue = false;
                }
                else
                {
                    returnValue = Convert.ToBoolean(objReturnValue);
                }

                return returnValue;
            });
        }

        /// <summary>
        /// Async version for CLOUD/SQL Server return double
        /// </summary>
        protected async Task<double> eTime_ExecuteScalarDouble_CloudAsync(String cmdText, string AccountName = "")
        {
            return await Task.Run(() =>
            {
                double returnValue;
                object objReturnValue = eTime_ExecuteScalar_CloudAsync(cmdText, AccountName).Result;

                // Null and DBNull give 0. A decimal such as 0.1 converts to the nearest double
                // value.
                if (objReturnValue == null || objReturnValue == DBNull.Value)
                {
                    returnValue = 0;
                }
                else
                {
                    returnValue = Convert.ToDouble(objReturnValue);
                }

                return returnValue;
            });
        }

        /// <summary>
        /// Async version for CLOUD/SQL Server return DateTime
        /// </summary>
        protected async Task<DateTime> eTime_ExecuteScalarDateTime_CloudAsync(String cmdText, string AccountName = "")
        {
            return await Task.Run(() =>
            {
                DateTime returnValue;
                object objReturnValue = eTime_ExecuteScalar_CloudAsync(cmdText, AccountName).Result;

                // Empty results give the same sentinel date used by the MultiDomain variants. A
                // string value is parsed with the current culture.
                if (objReturnValue == null || objReturnValue == DBNull.Value)
                {
                    returnValue = Convert.ToDateTime("1900-01-01");
                }
                else
                {
                    returnValue = Convert.ToDateTime(objReturnValue);
                }

                return returnValue;
            });
        }

        /// <summary>
        /// Async version for CLOUD/SQL Server return DateTime with try-catch
        /// </summary>
        protected async Task<DateTime> eTime_ExecuteScalarDateTime_CloudAsyncWithTryCatch(String cmdText, string AccountName = "")
        {
            return await Task.Run(() =>
            {
                DateTime returnValue;

                try
                {
                    object objReturnValue = eTime_ExecuteScalar_CloudAsync(cmdText, AccountName).Result;

                    // Two different fixed dates mark two outcomes: null (no row) gets one and any
                    // caught exception gets the other. A DBNull value makes Convert.ToDateTime
                    // throw, so it gets the failure date, not the no-row date.
                    if (objReturnValue == null)
                    {
                        returnValue = Convert.ToDateTime("1901-01-01");
                    }
                    else
                    {
                        returnValue = Convert.ToDateTime(objReturnValue);
                    }
                }
                catch (Exception ex)
                {
                    returnValue = Convert.ToDateTime("1902-01-01");
                }

                return returnValue;
            });
        }

        /// <summary>
        /// Async version for CLOUD/SQL Server return sql dataTable
        /// </summary>
        public async Task<DataTable> eTime_ReturnDataTable_CloudAsync(String cmdText, string AccountName = "")
        {
            var objHttpContext = System.Web.HttpContext.Current;
            return await Task.Run(() =>
            {
                if (string.IsNullOrEmpty(DatabaseType))
                {
                    var objWebConfigFunctions = new ClsWebConfigFunctions();
                    var WebMailID = objHttpContext.User.Identity.Name.ToString();
                    DatabaseType = objWebConfigFunctions.GetAppSettingsValue(WebMailID + "DatabaseType");
                }

                DataTable returnValue = new DataTable();

                if (DatabaseType == "SQL Server")
                {
                    using (System.Data.SqlClient.SqlConnection objSqlConnection = ConnctToDBSQLClientWeb(AccountName))
                    {
                        // The text goes through FilterCommand, the same as in
                        // eTime_ExecuteNonQuery_CloudAsync.
                        cmdText = FilterCommand(cmdText);
                        using (System.Data.SqlClient.SqlCommand objSqlCommand = new System.Data.SqlClient.SqlCommand(cmdText.ToString(), objSqlConnection))
                        {
                            // Reads are limited to 120 seconds, while the non-query methods near
                            // here allow unlimited time.
                            objSqlCommand.CommandTimeout = 120;
                            using (System.Data.SqlClient.SqlDataReader objSqlDataReader = objSqlCommand.ExecuteReader())
                            {
                                returnValue.Load(objSqlDataReader);
                            }
                        }
                        CloseSQLClientConnection(objSqlConnection);
                    }
                }

                return returnValue;
            });
        }

        /// <summary>
        /// Async version for CLOUD/SQL Server fill dataTable using filter expression
        /// </summary>
        public async Task eTime_FillDataTable_CloudAsync(String cmdText, String FilterExpression, DataTable objDataTable, string AccountName = "")
        {
            var objHttpContext = System.Web.HttpContext.Current;
            await Task.Run(() =>
            {
                if (string.IsNullOrEmpty(DatabaseType))
                {
                    var objWebConfigFunctions = new ClsWebConfigFunctions();
                    var WebMailID = objHttpContext.User.Identity.Name.ToString();
                    DatabaseType = objWebConfigFunctions.GetAppSettingsValue(WebMailID + "DatabaseType");
                }

                if (DatabaseType == "SQL Server")
                {
                    using (System.Data.SqlClient.SqlConnection objSqlConnection = ConnctToDBSQLClientWeb(AccountName))
                    {
                        cmdText = FilterCommand(cmdText);
                        using (System.Data.SqlClient.SqlCommand objSqlCommand = new System.Data.SqlClient.SqlCommand(cmdText.ToString(), objSqlConnection))
                        {
                            objSqlCommand.CommandTimeout = 120;
                            using (System.Data.SqlClient.SqlDataAdapter objSqlDataAdapter = new System.Data.SqlClient.SqlDataAdapter(objSqlCommand))
                            {
                                DataTable objTempDataTable = new DataTable();
                                objSqlDataAdapter.Fill(objTempDataTable);
                                // Merging an empty clone copies only the column schema. It adds
                                // any columns objDataTable lacks so ImportRow below has somewhere
                                // to put the values, and existing rows in objDataTable are kept.
                                objDataTable.Merge(objTempDataTable.Clone());
                                // Select uses DataTable expression syntax, such as "Status = 'A'",
                                // not SQL. An empty expression selects every row, and with no sort
                                // the rows keep the table's order.
                                foreach (DataRow dr in objTempDataTable.Select(FilterExpression, null, DataViewRowState.CurrentRows))
                                {
                                    // ImportRow copies each row's values and row state and appends
                                    // it after any rows objDataTable already held.
                                    objDataTable.ImportRow(dr);
                                }
                            }
                        }
                        CloseSQLClientConnection(objSqlConnection);
                    }
                }
            });
        }

        /// <summary>
        /// Async version for CLOUD/SQL Server return integer with scope identity
        /// </summary>
        protected async Task<int> eTime_ExecuteNonQueryWithScopeIdentity_CloudAsync(String cmdText, string AccountName = "")
        {
            var objHttpContext = System.Web.HttpContext.Current;
            return await Task.Run(() =>
            {
                int returnValue;

                if (string.IsNullOrEmpty(DatabaseType))
                {
                    var objWebConfigFunctions = new ClsWebConfigFunctions();
                    var WebMailID = objHttpContext.User.Identity.Name.ToString();
                    DatabaseType = objWebConfigFunctions.GetAppSettingsValue(WebMailID + "DatabaseType");
                }

                if (DatabaseType == "SQL Server")
                {
                    using (System.Data.SqlClient.SqlConnection objSqlConnection = ConnctToDBSQLClientWeb(AccountName))
                    {
                        // Unlike eTime_ExecuteNonQuery_CloudAsync, this text is not passed through
                        // FilterCommand.
                        using (System.Data.SqlClient.SqlCommand objSqlCommand = new System.Data.SqlClient.SqlCommand(cmdText.ToString(), objSqlConnection))
                        {
                            objSqlCommand.CommandTimeout = 0;
                            // The result is the first column of the first row, so the new id comes
                            // back only if the statement ends with a query such as SELECT
                            // SCOPE_IDENTITY(). Convert.ToInt32 turns null (no row) into 0 and
                            // throws for DBNull.
                            returnValue = Convert.ToInt32(objSqlCommand.ExecuteScalar());
                        }
                        CloseSQLClientConnection(objSqlConnection);
                    }
                }
                else
                {
                    // Any DatabaseType other than "SQL Server" returns 0 without running the
                    // statement.
                    returnValue = 0;
                }

                return returnValue;
            });
        }

        #endregion

        #region Web Cloud SQL Server Connection Methods

        /// <summary>
        /// Async version for CLOUD/SQL Server ExecuteNonQueryWithOutFilter
        /// </summary>
        protected async Task eTime_ExecuteNonQueryWithOutFilter_CloudAsync(String cmdText, string AccountName = "")
        {
            var objHttpContext = System.Web.HttpContext.Current;
            await Task.Run(() =>
            {
                if (string.IsNullOrEmpty(DatabaseType))
                {
                    var objWebConfigFunctions = new ClsWebConfigFunctions();
                    var WebMailID = objHttpContext.User.Identity.Name.ToString();
                    DatabaseType = objWebConfigFunctions.GetAppSettingsValue(WebMailID + "DatabaseType");
                }

                if (DatabaseType == "SQL Server")
                {
                    using (System.Data.SqlClient.SqlConnection objSqlConnection = ConnctToDBSQLClientWeb(AccountName))
                    {
                        // Identical to eTime_ExecuteNonQuery_CloudAsync except that the text skips
                        // FilterCommand and reaches SQL Server as given.
                        using (System.Data.SqlClient.SqlCommand objSqlCommand = new System.Data.SqlClient.SqlCommand(cmdText.ToString(), objSqlConnection))
                        {
                            objSqlCommand.CommandTimeout = 0;
                            objSqlCommand.ExecuteNonQuery();
                        }
                        CloseSQLClientConnection(objSqlConnection);
                    }
                }
            });
        }

        /// <summary>
        /// Async version for CLOUD/SQL Server fill dataTable using expression Max Records
        /// </summary>
        protected async Task eTime_FillDataTableWithMaxRecords_CloudAsync(String cmdText, String FilterExpression, DataTable objDataTable, int MaxRecords, string AccountName = "")
        {
            var objHttpContext = System.Web.HttpContext.Current;
            await Task.Run(() =>
            {
                if (string.IsNullOrEmpty(DatabaseType))
                {
                    var objWebConfigFunctions = new ClsWebConfigFunctions();
                    var WebMailID = objHttpContext.User.Identity.Name.ToString();
                    DatabaseType = objWebConfigFunctions.GetAppSettingsValue(WebMailID + "DatabaseType");
                }

                if (DatabaseType == "SQL Server")
                {
                    using (System.Data.SqlClient.SqlConnection objSqlConnection = ConnctToDBSQLClientWeb(AccountName))
                    {
                        using (System.Data.SqlClient.SqlCommand objSqlCommand = new System.Data.SqlClient.SqlCommand(cmdText.ToString(), objSqlConnection))
                        {
                            objSqlCommand.CommandTimeout = 0;
                            using (System.Data.SqlClient.SqlDataAdapter objSqlDataAdapter = new System.Data.SqlClient.SqlDataAdapter(objSqlCommand))
                            {
                                DataTable objTempDataTable = new DataTable();
                                // The whole result is loaded before filtering and capping, so
                                // MaxRecords limits what is kept, not what the server sends.
                                objSqlDataAdapter.Fill(objTempDataTable);
                                objDataTable.Merge(objTempDataTable.Clone());
                                // MaxRecords caps how many matching rows are imported, taken in
                                // table order, and 0 or a negative value means no cap. Example:
                                // MaxRecords 50 with 120 matches imports the first 50, while
                                // MaxRecords 0 imports all 120.
                                foreach (DataRow dr in objTempDataTable.Select(FilterExpression, null, DataViewRowState.CurrentRows).Take(MaxRecords > 0 ? MaxRecords : int.MaxValue))
                                {
                                    objDataTable.ImportRow(dr);
                                }
                            }
                        }
                        CloseSQLClientConnection(objSqlConnection);
                    }
                }
            });
        }

        /// <summary>
        /// Async version for CLOUD/SQL Server ExecuteNonQueryWithTryCatchAlterTable
        /// </summary>
        public async Task eTime_ExecuteNonQueryWithTryCatchAlterTable_CloudAsync(String cmdText, string AccountName = "")
        {
            // Passes straight to eTime_ExecuteNonQueryWithTryCatch_CloudAsync, so any error from
            // the ALTER is discarded there.
            await eTime_ExecuteNonQueryWithTryCatch_CloudAsync(cmdText, AccountName);
        }

        /// <summary>
        /// Async version for CLOUD/SQL Server ExecuteNonQueryWithTryCatchCreateTable
        /// </summary>
        public async Task eTime_ExecuteNonQueryWithTryCatchCreateTable_CloudAsync(String cmdText, string AccountName = "")
        {
            // Uses the same delegation, so a CREATE TABLE for a table that already exists fails
            // without any sign.
            await eTime_ExecuteNonQueryWithTryCatch_CloudAsync(cmdText, AccountName);
        }

        /// <summary>
        /// Async version for CLOUD/SQL Server ExecuteNonQueryWithTryCatchDropColumn
        /// </summary>
        public async Task eTime_ExecuteNonQueryWithTryCatchDropColumn_CloudAsync(String cmdText, string AccountName = "")
        {
            // Delegates the same way as the two methods above, and errors are discarded in the
            // same place.
            await eTime_ExecuteNonQueryWithTryCatch_CloudAsync(cmdText, AccountName);
        }

        #endregion


        #region Web Cloud GoDaddy SQL Server Connection by Close Account

        /// <summary>
        /// Returns the shared OleDb connection for MS Access, reconnecting it first when it is
        /// null, closed or broken. Any other DatabaseType gets a SqlClient connection from
        /// ConnctToDBSQLClientWeb with true as the second argument.
        /// </summary>
        private System.Data.Common.DbConnection GetDbConnection(string AccountName)
        {
            if (DatabaseType == "MS Access")
            {
                if (objOleDbConnection == null || objOleDbConnection.State == System.Data.ConnectionState.Closed || objOleDbConnection.State == System.Data.ConnectionState.Broken)
                {
                    ConnctToDB();
                }
                return objOleDbConnection;
            }

            // Every value other than "MS Access", including an empty one, takes this SqlClient
            // branch. The callers below own this connection and dispose it.
            return ConnctToDBSQLClientWeb(AccountName, true);
        }

        // Returns the number of rows affected (INSERT / UPDATE / DELETE)
        public int eTime_ExecuteNonQuery_Parameterize(
            string        sql,
            string        AccountName,
            params (string Name, object Value)[] parameters)
        {
            var conn = GetDbConnection(AccountName);
            // A using over null is allowed and does nothing. The shared OleDb connection therefore
            // survives the call, while a SqlClient connection is disposed when the block ends.
            using (conn == objOleDbConnection ? null : conn)
            using (var cmd  = conn.CreateCommand())
            {
                cmd.CommandText = sql;
                AddParameters(cmd, parameters);
                // Returns the number of rows changed. Example: sql "update T set A=@A where
                // Id=@Id" with ("@A", 1) and ("@Id", 7) returns 1 when one row has Id 7.
                return cmd.ExecuteNonQuery();
            }
        }

        public int eTime_ExecuteScalarInt_Parameterize(
            string        sql,
            string        AccountName,
            params (string Name, object Value)[] parameters)
        {
            var conn = GetDbConnection(AccountName);
            using (conn == objOleDbConnection ? null : conn)
            using (var cmd  = conn.CreateCommand())
            {
                cmd.CommandText = sql;
                AddParameters(cmd, parameters);
                object result = cmd.ExecuteScalar();
                // Null (no row) and DBNull (a NULL value) both give 0. A count(*) of 3 returns 3.
                return result == null || result == DBNull.Value
                    ? 0
                    : Convert.ToInt32(result);
            }
        }

        public string eTime_ExecuteScalarString_Parameterize(
            string        sql,
            string        AccountName,
            params (string Name, object Value)[] parameters)
        {
            var conn = GetDbConnection(AccountName);
            using (conn == objOleDbConnection ? null : conn)
            using (var cmd  = conn.CreateCommand())
            {
                cmd.CommandText = sql;
                AddParameters(cmd, parameters);
                // ToString on DBNull gives "", so a NULL value and a missing row both return an
                // empty string.
                return cmd.ExecuteScalar()?.ToString() ?? string.Empty;
            }
        }

        public System.Data.DataTable eTime_ExecuteDataTable_Parameterize(
            string        sql,
            string        AccountName,
            params (string Name, object Value)[] parameters)
        {
            var conn = GetDbConnection(AccountName);
            using (conn == objOleDbConnection ? null : conn)
            using (var cmd  = conn.CreateCommand())
            {
                cmd.CommandText = sql;
                AddParameters(cmd, parameters);

                var dt = new System.Data.DataTable();

                // The adapter type follows the command's provider: OleDb for the shared Access
                // connection, SqlClient otherwise. Any other DbCommand type would fail the cast in
                // the else branch with InvalidCastException.
                if (cmd is System.Data.OleDb.OleDbCommand oleCmd)
                {
                    using (var oleAdapter = new System.Data.OleDb.OleDbDataAdapter(oleCmd))
                    {
                        // Fill leaves the connection in the state it found it, so the shared
                        // connection stays open after the call.
                        oleAdapter.Fill(dt);
                    }
                }
                else
                {
                    using (var sqlAdapter = new System.Data.SqlClient.SqlDataAdapter((System.Data.SqlClient.SqlCommand)cmd))
                    {
                        // If the connection arrives closed, Fill opens it and closes it again
                        // itself. Otherwise it stays open until the using disposes it.
                        sqlAdapter.Fill(dt);
                    }
                }

                return dt;
            }
        }

        /// <summary>
        /// Adds parameters to a command based on connection type.
        /// OleDb uses positional '?' placeholders — names are ignored, only order matters.
        /// SqlClient uses named @ parameters.
        /// </summary>
        private static void AddParameters(
            System.Data.Common.DbCommand          cmd,
            params (string Name, object Value)[]  parameters)
        {
            // A null array returns at once and an empty array adds nothing. Calling with no tuples
            // after AccountName passes an empty array, not null.
            if (parameters == null) return;

            if (cmd is System.Data.OleDb.OleDbCommand)
            {
                // MS Access — positional, names not needed
                foreach (var (_, value) in parameters)
                {
                    // Names are dropped, so binding depends only on order. Two tuples with the
                    // same name still fill two separate ? marks.
                    var p   = cmd.CreateParameter();
                    p.Value = value ?? DBNull.Value;
                    cmd.Parameters.Add(p);
                }
            }
            else
            {
                // SQL Server and other providers — named
                foreach (var (name, value) in parameters)
                {
                    // ParameterName is taken from the tuple exactly as given, such as ("@Id", 7),
                    // and a null value is sent as DBNull.Value so SQL NULL is written.
                    var p             = cmd.CreateParameter();
                    p.ParameterName   = name;
                    p.Value           = value ?? DBNull.Value;
                    cmd.Parameters.Add(p);
                }
            }
        }

        private void eTime_BulkInsert_Cloud(DataTable objDataTable, string DBTableName, Hashtable objMappingHashTable, string APIAccountName = "")
        {
            if (DatabaseType == "SQL Server")
            {
                // Gets its connection from ConnctToDBSQLClientWeb with true as the second argument
                // and hands it to CloseSQLClientConnection after the copy.
                System.Data.SqlClient.SqlConnection objSqlConnection = ConnctToDBSQLClientWeb(APIAccountName, true);
                System.Data.SqlClient.SqlBulkCopy objSqlBulkCopy = new System.Data.SqlClient.SqlBulkCopy(objSqlConnection);
                objSqlBulkCopy.BulkCopyTimeout = 0;
                objSqlBulkCopy.DestinationTableName = DBTableName;
                // Uses the same source-to-destination mapping as the async variant. An empty
                // hashtable leaves the columns mapped by ordinal.
                foreach (DictionaryEntry objDictionaryEntry in objMappingHashTable)
                {
                    objSqlBulkCopy.ColumnMappings.Add(objDictionaryEntry.Key.ToString(), objDictionaryEntry.Value.ToString());
                }
                // WriteToServer blocks until every row is copied, and BulkCopyTimeout 0 sets no
                // time limit.
                objSqlBulkCopy.WriteToServer(objDataTable);

                this.CloseSQLClientConnection(objSqlConnection);
            }
            else
            {
                // For any other DatabaseType only MessageLogs is handled, one INSERT per row. Rows
                // meant for other tables are dropped without an error, and objMappingHashTable is
                // not used on this path.
                if (DBTableName == "MessageLogs")
                {
                    foreach (DataRow dr in objDataTable.Rows)
                    {
                        // Values are put into the statement text itself. Single quotes are
                        // doubled, so A'B becomes 'A''B', and both date columns use the yyyy-MM-dd
                        // HH:mm:ss format. Each row needs all seven named columns, and a DBNull
                        // date makes Convert.ToDateTime throw.
                        string insertSql = "insert into MessageLogs(DownloadDate,EmployeeCode,MessageText,Status,IsSuccess,LogDate,SMSLogMobileNumber) values('" + Convert.ToDateTime(dr["DownloadDate"]).ToString("yyyy-MM-dd HH:mm:ss") + "','" + dr["EmployeeCode"].ToString().Replace("'", "''") + "','" + dr["MessageText"].ToString().Replace("'", "''") + "','" + dr["Status"].ToString().Replace("'", "''") + "','" + dr["IsSuccess"].ToString().Replace("'", "''") + "','" + Convert.ToDateTime(dr["LogDate"]).ToString("yyyy-MM-dd HH:mm:ss") + "','" + dr["SMSLogMobileNumber"].ToString().Replace("'", "''") + "')";
                        // Each row runs as a separate statement through eTime_ExecuteNonQuery, so
                        // a failure partway through leaves the earlier rows inserted.
                        eTime_ExecuteNonQuery(insertSql, "");
                    }
                }
            }
        }

        private void eTime_ExecuteNonQuery_Cloud(String cmdText, string AccountName = "")
        {
            // Synchronous counterpart of eTime_ExecuteNonQuery_CloudAsync with no DatabaseType
            // check. It always goes to SqlClient, through ConnctToDBSQLClientWeb with true.
            using (System.Data.SqlClient.SqlConnection objSqlConnection = ConnctToDBSQLClientWeb(AccountName,true))
            {
                // FilterCommand rewrites the text before it runs, as in the async versions.
                cmdText = FilterCommand(cmdText);
                using (System.Data.SqlClient.SqlCommand objSqlCommand = new System.Data.SqlClient.SqlCommand(cmdText.ToString(), objSqlConnection))
                {
                    // 0 removes the command time limit, so the calling thread blocks until the
                    // statement ends.
                    objSqlCommand.CommandTimeout = 0;
                    objSqlCommand.ExecuteNonQuery();
                }
                // CloseSQLClientConnection gets the connection before the using disposes it.
                this.CloseSQLClientConnection(objSqlConnection);
            }
        }

        #endregion

    }
}
