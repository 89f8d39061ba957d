/*
 * Runs SQL against a connection from ConnctToDBSQLClientWeb(AccountName, true) and builds INSERT
 * and UPDATE text from Hashtables. Each execute method opens its own connection, passes the text
 * through FilterCommand (except the parameterized and WithOutFilter variants), runs it with no
 * command timeout, and calls CloseSQLClientConnection before the using block disposes the
 * connection. The typed scalar variants convert the first column of the first row and map both
 * null and DBNull to a default value. FilterCommand rewrites # delimiters and true/false literals
 * for SQL Server, or strips with(nolock) for other database types. The two generators read
 * DatabaseType and strDateTimeFields to choose how each value is quoted.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Resources;
using System.Collections;
using System.Dynamic;
using Microsoft.Win32;
using System.Security.Principal;
namespace eTimeMate
{
    public abstract partial class DatabaseGlobal
    {
        //---Cloud functions Start Here---------

        /// <summary>
        /// Run the Optimized code from Web application Function
        /// </summary>
        /// <param name="cmdText"></param>
        public void eTime_ExecuteParametrizeQuery_Cloud(string cmdText, List<SqlParameter> parameters, string AccountName = "")
        {

            // A new connection is opened for every call, so several calls never share a
            // transaction or session state.
            using (SqlConnection con = ConnctToDBSQLClientWeb(AccountName, true))
            {
                using (SqlCommand cmd = new SqlCommand(cmdText, con))
                {
                    // The text is not passed through FilterCommand, so # delimiters or true/false
                    // literals reach the server exactly as written. A null parameters list throws
                    // at ToArray before anything runs.
                    cmd.Parameters.AddRange(parameters.ToArray());

                    // A timeout of 0 tells ADO.NET to wait indefinitely, so a long statement
                    // blocks the caller until it finishes.
                    cmd.CommandTimeout = 0;
                    cmd.ExecuteNonQuery();
                }

                // CloseSQLClientConnection runs first, and the using block then disposes the
                // connection.
                CloseSQLClientConnection(con);
            }
        }

        /// <summary>
        /// Run the Optimized code from Web application Function
        /// </summary>
        /// <param name="cmdText"></param>
        private void eTime_ExecuteNonQueryWithTryCatch_Cloud(string cmdText, string AccountName = "")
        {
            // For a cloud tenant that uses row-level security, statements starting with lowercase
            // "alter table " or "create table " are returned without running. StartsWith is
            // case-sensitive here, so "ALTER TABLE ..." still executes.
            if (IsCloudApp && Tenant.IsUseSQLServerRLS)
            {
                if (cmdText.StartsWith("alter table ") || cmdText.StartsWith("create table "))
                {
                    return;
                }
            }
            using (SqlConnection con = ConnctToDBSQLClientWeb(AccountName, true))
            {
                // Any exception from FilterCommand or from execution is discarded. Control still
                // reaches CloseSQLClientConnection, and the caller gets no result or error.
                try
                {
                    cmdText = FilterCommand(cmdText);

                    SqlCommand cmd = new SqlCommand(cmdText, con);

                    cmd.CommandTimeout = 0;
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();
                }
                catch(Exception )
                {

                }

                CloseSQLClientConnection(con);
            }
        }

        /// <summary>
        /// Run the Optimized code from Web application Function
        /// </summary>
        /// <param name="cmdText"></param>
        private object eTime_ExecuteScalar_Cloud(string cmdText, string AccountName = "")
        {
            // Returns the raw ExecuteScalar object: null when the query yields no rows,
            // DBNull.Value when the first column is NULL.
            using (SqlConnection con = ConnctToDBSQLClientWeb(AccountName, true))
            {
                cmdText = FilterCommand(cmdText);

                object MaxID;
                using (SqlCommand cmd = new SqlCommand(cmdText, con))
                {
                    cmd.CommandTimeout = 0;
                    MaxID = cmd.ExecuteScalar();
                }

                CloseSQLClientConnection(con);
                return MaxID;
            }
        }

        /// <summary>
        /// Run the Optimized code from Web application Function
        /// </summary>
        /// <param name="cmdText"></param>
        private string eTime_ExecuteScalarStr_Cloud(string cmdText, string AccountName = "")
        {
            using (SqlConnection con = ConnctToDBSQLClientWeb(AccountName, true))
            {
                cmdText = FilterCommand(cmdText);

                object MaxID;
                using (SqlCommand cmd = new SqlCommand(cmdText, con))
                {
                    cmd.CommandTimeout = 0;
                    MaxID = cmd.ExecuteScalar();
                }

                CloseSQLClientConnection(con);


                // No rows and a NULL value both come back as the empty string. Any other value is
                // returned through ToString.
                if (MaxID == DBNull.Value)
                        return "";
                else if (MaxID == null)
                    return "";
                else
                    return MaxID.ToString();
            }
        }

        /// <summary>
        /// Run the Optimized code from Web application Function
        /// </summary>
        /// <param name="cmdText"></param>
        private DateTime eTime_ExecuteScalarDateTime_Cloud(string cmdText, string AccountName = "")
        {
            using (SqlConnection con = ConnctToDBSQLClientWeb(AccountName, true))
            {
                cmdText = FilterCommand(cmdText);

                object MaxID;
                using (SqlCommand cmd = new SqlCommand(cmdText, con))
                {
                    cmd.CommandTimeout = 0;
                    MaxID = cmd.ExecuteScalar();
                }

                CloseSQLClientConnection(con);


                // No rows and a NULL value both map to 1900-01-01 00:00:00. A non-null value that
                // is a string is parsed with the current culture by Convert.ToDateTime.
                if (MaxID == DBNull.Value)
                    return Convert.ToDateTime("1900-01-01 00:00:00");
                else if (MaxID == null)
                    return Convert.ToDateTime("1900-01-01 00:00:00");
                else
                    return Convert.ToDateTime(MaxID);
            }
        }

        /// <summary>
        /// Run the Optimized code from Web application Function
        /// </summary>
        /// <param name="cmdText"></param>
        private int eTime_ExecuteScalarInt_Cloud(string cmdText, string AccountName = "")
        {
            using (SqlConnection con = ConnctToDBSQLClientWeb(AccountName, true))
            {
                cmdText = FilterCommand(cmdText);

                object scalarResult;
                using (SqlCommand cmd = new SqlCommand(cmdText, con))
                {
                    cmd.CommandTimeout = 0;
                    scalarResult = cmd.ExecuteScalar();
                }

                CloseSQLClientConnection(con);

                // Missing or NULL results give 0. Convert.ToInt32 rounds a decimal or double to
                // the nearest even integer (2.5 gives 2), and a value outside the Int32 range
                // throws OverflowException.
                if (scalarResult == DBNull.Value)
                {
                    return 0;
                }
                else if (scalarResult == null)
                {
                    return 0;
                }
                else
                {
                    return Convert.ToInt32(scalarResult);
                }
            }
        }

        /// <summary>
        /// Run the Optimized code from Web application Function
        /// </summary>
        /// <param name="cmdText"></param>
        private long eTime_ExecuteScalarLong_Cloud(string cmdText, string AccountName = "")
        {
            using (SqlConnection con = ConnctToDBSQLClientWeb(AccountName, true))
            {
                cmdText = FilterCommand(cmdText);

                object scalarResult;
                using (SqlCommand cmd = new SqlCommand(cmdText, con))
                {
                    cmd.CommandTimeout = 0;
                    scalarResult = cmd.ExecuteScalar();
                }

                CloseSQLClientConnection(con);

                // Same null and DBNull handling as the int variant, widened to Int64, so counts or
                // identities above 2,147,483,647 do not overflow.
                if (scalarResult == DBNull.Value)
                {
                    return 0;
                }
                else if (scalarResult == null)
                {
                    return 0;
                }
                else
                {
                    return Convert.ToInt64(scalarResult);
                }
            }
        }

        /// <summary>
        /// Run the Optimized code from Web application Function
        /// </summary>
        /// <param name="cmdText"></param>
        private decimal eTime_ExecuteScalarDecimal_Cloud(string cmdText, string AccountName = "")
        {
            using (SqlConnection con = ConnctToDBSQLClientWeb(AccountName, true))
            {
                cmdText = FilterCommand(cmdText);

                object scalarResult;
                using (SqlCommand cmd = new SqlCommand(cmdText, con))
                {
                    cmd.CommandTimeout = 0;
                    scalarResult = cmd.ExecuteScalar();
                }

                CloseSQLClientConnection(con);

                // Missing or NULL results give 0m. Numeric column values keep their full decimal
                // precision through Convert.ToDecimal.
                if (scalarResult == DBNull.Value)
                {
                    return 0;
                }
                else if (scalarResult == null)
                {
                    return 0;
                }
                else
                {
                    return Convert.ToDecimal(scalarResult);
                }
            }
        }

        /// <summary>
        /// Run the Optimized code from Web application Function
        /// </summary>
        /// <param name="cmdText"></param>
        private bool eTime_ExecuteScalarbool_Cloud(string cmdText, string AccountName = "")
        {
            using (SqlConnection con = ConnctToDBSQLClientWeb(AccountName, true))
            {
                cmdText = FilterCommand(cmdText);

                object scalarResult;
                using (SqlCommand cmd = new SqlCommand(cmdText, con))
                {
                    cmd.CommandTimeout = 0;
                    scalarResult = cmd.ExecuteScalar();
                }

                CloseSQLClientConnection(con);

                // Missing or NULL results give false. A bit column converts directly. A numeric
                // value is true when nonzero, and a string must read "True" or "False" or
                // Convert.ToBoolean throws FormatException.
                if (scalarResult == DBNull.Value)
                {
                    return false;
                }
                else if (scalarResult == null)
                {
                    return false;
                }
                else
                {
                    return Convert.ToBoolean(scalarResult);
                }
            }
        }

        /// <summary>
        /// Run the Optimized code from Web application Function
        /// </summary>
        /// <param name="cmdText"></param>
        private double eTime_ExecuteScalarDouble_Cloud(string cmdText, string AccountName = "")
        {
            using (SqlConnection con = ConnctToDBSQLClientWeb(AccountName, true))
            {
                cmdText = FilterCommand(cmdText);

                object scalarResult;
                using (SqlCommand cmd = new SqlCommand(cmdText, con))
                {
                    cmd.CommandTimeout = 0;
                    scalarResult = cmd.ExecuteScalar();
                }

                CloseSQLClientConnection(con);

                // Missing or NULL results give 0.
                if (scalarResult == DBNull.Value)
                {
                    return 0;
                }
                else if (scalarResult == null)
                {
                    return 0;
                }
                else
                {
                    // The value is rounded to two places with Math.Round's default to-even rule,
                    // so 1.234 becomes 1.23.
                    return Math.Round((Convert.ToDouble(scalarResult)),2);
                }
            }
        }

        /// <summary>
        /// for dynamic html of reports
        /// </summary>
        /// <param name="cmdText"></param>
        /// <param name="FilterExpression"></param>
        /// <param name="objDataTable"></param>

        private void eTime_FillDataTable_Cloud(string cmdText, string FilterExpression, DataTable objDataTable, string AccountName = "")
        {

            using (SqlConnection con = ConnctToDBSQLClientWeb(AccountName, true))
            {
                // Merges FilterExpression into the query. With "select * from T where A=1" and
                // "B=2" the result is "... where A=1 and B=2". With no "where" it becomes "select
                // * from T where B=2". The first test ignores case, but the other two only see
                // lowercase "where". An "order by" filter is appended with no separator, so the
                // caller supplies any leading space.
                if (FilterExpression != "" && cmdText.IndexOf("where", StringComparison.OrdinalIgnoreCase) >= 0 && !(FilterExpression.ToLower().Trim().StartsWith("order by ")))
                    cmdText = cmdText + " and " + FilterExpression;
                else if (FilterExpression != "" && cmdText.Contains("where") && (FilterExpression.ToLower().Trim().StartsWith("order by ")))
                    cmdText = cmdText + FilterExpression;
                else if (FilterExpression != "" && !(cmdText.Contains("where")))
                    cmdText = cmdText + " where " + FilterExpression;


                // Filtering runs after the merge, so the appended FilterExpression is rewritten
                // too.
                cmdText = FilterCommand(cmdText);


                // Cleans up dangling keywords. An "order by" filter on a query without "where"
                // produces "... where order by X", and removing the 5 characters "where" leaves
                // "...  order by X". Likewise, 3 characters remove "and" from "and order by". Only
                // the first occurrence of each pattern is fixed.
                if (cmdText.Contains("and order by"))
                    cmdText = cmdText.Remove(cmdText.IndexOf("and order by"), 3);
                if (cmdText.Contains("where order by"))
                    cmdText = cmdText.Remove(cmdText.IndexOf("where order by"), 5);
                // Handles the same case when two spaces separate "where" and "order by".
                if (cmdText.Contains("where  order by"))
                    cmdText = cmdText.Remove(cmdText.IndexOf("where  order by"), 5);

                using (SqlCommand myCommand = new SqlCommand(cmdText, con))
                {
                    myCommand.CommandTimeout = 0;
                    // Fill adds rows to the caller's table rather than replacing it. Existing rows
                    // stay unless the table has a primary key that incoming rows match.
                    using (SqlDataAdapter myAdapter = new SqlDataAdapter(myCommand))
                            myAdapter.Fill(objDataTable);

                }


                CloseSQLClientConnection(con);
            }

        }

        /// <summary>
        /// Returns the result of the query as a DataTable
        /// </summary>
        /// <param name="cmdText"></param>
        /// <returns></returns>
        private DataTable eTime_ReturnDataTable_Cloud(string cmdText, string AccountName = "")
        {
            // A fresh table is created per call, so callers always receive only this query's rows.
            DataTable objDataTable = new DataTable();

            using (SqlConnection con = ConnctToDBSQLClientWeb(AccountName, true))
            {
                cmdText = FilterCommand(cmdText);


                // Only the single-space "and order by" and "where order by" forms are repaired
                // here. The double-space variant handled in eTime_FillDataTable_Cloud is left as
                // is.
                if (cmdText.Contains("and order by"))
                    cmdText = cmdText.Remove(cmdText.IndexOf("and order by"), 3);


                if (cmdText.Contains("where order by"))
                    cmdText = cmdText.Remove(cmdText.IndexOf("where order by"), 5);
                using (SqlCommand myCommand = new SqlCommand(cmdText, con))
                {
                    myCommand.CommandTimeout = 0;
                    using (SqlDataAdapter myAdapter = new SqlDataAdapter(myCommand))
                            myAdapter.Fill(objDataTable);

                }

                CloseSQLClientConnection(con);

                return objDataTable;
            }
        }

        /// <summary>
        /// Run the Optimized code from Web application Function
        /// </summary>
        /// <param name="cmdText"></param>
        private int eTime_ExecuteNonQueryWithScopeIdentity_Cloud(string cmdText, string AccountName = "")
        {
            // Filtering happens before the connection opens, so a failure in FilterCommand never
            // opens a connection.
            cmdText = FilterCommand(cmdText);

            using (SqlConnection con = ConnctToDBSQLClientWeb(AccountName, true))
            {
                int MaxID = 0;
                //
                // Instead of running ExecuteScalar here run the ExecuteNonQuery() and then get the max id
                //
                using (SqlCommand cmd = new SqlCommand(cmdText, con))
                {
                    cmd.CommandTimeout = 0;
                    cmd.ExecuteNonQuery();
                }

                // @@IDENTITY is read on the same connection right after the statement. It returns
                // the last identity generated in that session in any scope, including one
                // generated by a trigger. If no identity was generated it is NULL, and
                // Convert.ToInt32 on DBNull throws InvalidCastException.
                using (SqlCommand cmd2 = new SqlCommand("SELECT @@IDENTITY", con))
                {
                    cmd2.CommandTimeout = 0;
                    MaxID = Convert.ToInt32(cmd2.ExecuteScalar());
                }

                CloseSQLClientConnection(con);

                return MaxID;
            }
        }

        /// <summary>
        /// Run the Optimized code from Web application Function
        /// </summary>
        /// <param name="cmdText"></param>
        private void eTime_ExecuteNonQueryWithOutFilter_Cloud(string cmdText, string AccountName = "")
        {
            // Text is sent unchanged, with no FilterCommand pass. Use this variant when the
            // statement must keep literal # characters or true/false words.
            using (SqlConnection con = ConnctToDBSQLClientWeb(AccountName, true))
            {
                using (SqlCommand cmd = new SqlCommand(cmdText, con))
                {
                    cmd.CommandTimeout = 0;
                    cmd.ExecuteNonQuery();
                }

                CloseSQLClientConnection(con);
            }
        }

        /// <summary>
        /// Run the Optimized code from Web application Function
        /// </summary>
        /// <param name="cmdText"></param>
        private void eTime_FillDataTableWithMaxRecords_Cloud(string cmdText, string FilterExpression, DataTable objDataTable, int MaxRecords, string AccountName = "")
        {
            using (SqlConnection con = ConnctToDBSQLClientWeb(AccountName, true))
            {
                // The filter is merged exactly as in eTime_FillDataTable_Cloud. The keyword
                // cleanup that follows the filter there is not repeated here.
                if (FilterExpression != "" && cmdText.IndexOf("where", StringComparison.OrdinalIgnoreCase) >= 0 && !(FilterExpression.ToLower().Trim().StartsWith("order by ")))
                    cmdText = cmdText + " and " + FilterExpression;
                else if (FilterExpression != "" && cmdText.Contains("where") && (FilterExpression.ToLower().Trim().StartsWith("order by ")))
                    cmdText = cmdText + FilterExpression;
                else if (FilterExpression != "" && !(cmdText.Contains("where")))
                    cmdText = cmdText + " where " + FilterExpression;

                cmdText = FilterCommand(cmdText);

                // A MaxRecords of 0 means no limit. Otherwise " top N" is inserted right after the
                // first "select", found case-insensitively. With 50, "select name from T" becomes
                // "select top 50 name from T".
                if (MaxRecords != 0)
                {
                    int selectIndex = cmdText.IndexOf("select", StringComparison.OrdinalIgnoreCase);
                    if (selectIndex >= 0)
                        cmdText = cmdText.Insert(selectIndex + 6, " top " + MaxRecords.ToString());
                }

                using (SqlCommand myCommand = new SqlCommand(cmdText, con))
                {
                    myCommand.CommandTimeout = 0;
                    using (SqlDataAdapter myAdapter = new SqlDataAdapter(myCommand))
                        myAdapter.Fill(objDataTable);

                }

                CloseSQLClientConnection(con);
            }
        }

        //---Cloud functions End Here---------

       




        /// <summary>
        /// to Generate the Insert SQL Command
        /// </summary>
        /// <param name="TableName"></param>
        /// <param name="objHashtable"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        protected string generateInsertCommand(string TableName, Hashtable objHashtable)
        {
            // Builds the column list and the value list in one pass over the Hashtable. Their
            // order follows Hashtable enumeration, not the order entries were added. Entries with
            // a null value are left out of both lists.
            string strInsertCommand = string.Empty;
            string strColumns = string.Empty;
            string strValues = string.Empty;

            strColumns = "Insert into " + TableName + "(";
            foreach (DictionaryEntry hashKey in objHashtable)
            {
                if (hashKey.Value != null)
                {
                    strColumns = strColumns + hashKey.Key.ToString() + ",";
                    bool blnIsDateTime = false;
                    // A field counts as a date only on an exact, case-sensitive match against
                    // strDateTimeFields.
                    if (Array.IndexOf(strDateTimeFields, hashKey.Key.ToString()) >= 0)
                    {
                        blnIsDateTime = true;
                    }
                    // The non-short-circuit | and & evaluate every operand but give the same
                    // result as || and &&. Date values for MS Access or Oracle are wrapped in #
                    // without doubling quotes.
                    if ((DatabaseType == "MS Access" | DatabaseType == "Oracle") & blnIsDateTime)
                    {
                        strValues = strValues + "#" + hashKey.Value.ToString() + "#,";
                    }
                    else
                    {
                        // On SQL Server, the N prefix makes these two columns Unicode literals.
                        // Single quotes are doubled, so O'Neil is written as N'O''Neil'.
                        if ((hashKey.Key.ToString() == "EmployeeName" || hashKey.Key.ToString() == "CellValue") && DatabaseType == "SQL Server")
                            strValues = strValues + "N'" + hashKey.Value.ToString().Replace("'", "''") + "',";
                        else if (hashKey.Value.ToString().StartsWith("To_Date('"))
                            strValues = strValues + "'" + hashKey.Value.ToString() + "',"; // Oracle call for the parallel export, unwrapped by DeviceDAL
                        else
                            strValues = strValues + "'" + hashKey.Value.ToString().Replace("'", "''") + "',";
                    }

                }
            }
            // Strips the trailing comma from each list and closes the parentheses. For example,
            // {Name:"A", Id:"5"} becomes "Insert into T(Name,Id) Values('A','5')". If every value
            // is null, no comma exists, LastIndexOf returns -1, and Remove throws
            // ArgumentOutOfRangeException.
            strColumns = strColumns.Remove(strColumns.LastIndexOf(",")) + ")" + " Values(";
            strValues = strValues.Remove(strValues.LastIndexOf(",")) + ")";
            return strColumns + strValues;

        }

        /// <summary>
        /// this function is used to change the mysql query of genfunctionclass to g 
        /// eneralize for sql server
        /// </summary>
        /// <param name="strSQL"></param>
        /// <returns></returns>
        public string FilterCommand(string strSQL)
        {
            // Null and empty text are returned unchanged.
            if (string.IsNullOrEmpty(strSQL))
                return strSQL;

            // DatabaseType is compared as an exact string, so any other spelling takes the
            // non-SQL-Server branch.
            if (DatabaseType == "SQL Server")
            {
                // Every # becomes a single quote so #date# literals turn into 'date'. Statements
                // containing these two update prefixes are exempt and keep their # characters.
                if (!(strSQL.Contains("Update ParallelDatabaseExportDetails") || strSQL.Contains("Update FetchControllerLogs")))
                    strSQL = strSQL.Replace("#", "'");
                // StringBuilder.Replace matches ordinally and is case-sensitive, which is why both
                // casings are listed. "where IsActive=true and x in(True,False)" becomes "where
                // IsActive=1 and x in(1,0)". Entry order matters: if ",false" were applied before
                // "in(true,false)", the text would become "in(true,0)" and no entry would match
                // the leftover "true".
                Dictionary<string, string> replacements = new Dictionary<string, string>();
                replacements.Add("=true", "=1");
                replacements.Add("=false", "=0");
                replacements.Add("in(true,false)", "in(1,0)");
                replacements.Add("in(true)", "in(1)");
                replacements.Add("in(false)", "in(0)");
                replacements.Add(",true", ",1");
                replacements.Add(",false", ",0");

                replacements.Add("=True", "=1");
                replacements.Add("=False", "=0");
                replacements.Add("in(True,False)", "in(1,0)");
                replacements.Add("in(True)", "in(1)");
                replacements.Add("in(False)", "in(0)");
                replacements.Add(",True", ",1");
                replacements.Add(",False", ",0");


                StringBuilder sb = new StringBuilder(strSQL);
                foreach (KeyValuePair<string, string> entry in replacements)
                    sb.Replace(entry.Key, entry.Value);
                strSQL = sb.ToString();

            }
            else
                strSQL = strSQL.Replace("with(nolock)", "");

            // Runs for every database type and collapses fragments produced when an EmployeeId>0
            // prefix is joined to another employee condition. For example, "EmployeeId>0
            // EmployeeId in (1,2)" becomes "EmployeeId in (1,2)". It also drops the "and" before
            // "order by" after the RecordStatus test.
            strSQL = strSQL.Replace("EmployeeId>0 EmployeeId>0", "EmployeeId>0").Replace("EmployeeId>0 EmployeeId Not in", "EmployeeId Not in").Replace("EmployeeId>0 EmployeeId in", "EmployeeId in").Replace("Employees.RecordStatus=1 and  order by", "Employees.RecordStatus=1 order by");
            return strSQL;
        }

        /// <summary>
        /// To Generate the Update SQL Command
        /// </summary>
        /// <param name="TableName"></param>
        /// <param name="objHashtable"></param>
        /// <param name="FilterExpression"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        protected string generateUpdateCommand(string TableName, Hashtable objHashtable, string FilterExpression)
        {
            // Builds "col='value'," pairs using the same quoting rules as generateInsertCommand,
            // minus the To_Date passthrough. Null values are skipped. For example, {Name:"A"} with
            // filter "Id=5" gives "Update T Set Name='A' Where Id=5".
            string strUpdateCommand = string.Empty;

            foreach (DictionaryEntry hashKey in objHashtable)
            {
                if (hashKey.Value != null)
                {
                    bool blnIsDateTime = false;
                    if (Array.IndexOf(strDateTimeFields, hashKey.Key.ToString()) >= 0)
                    {
                        blnIsDateTime = true;
                    }
                    if ((DatabaseType == "MS Access" | DatabaseType == "Oracle") & blnIsDateTime)
                    {
                        strUpdateCommand = strUpdateCommand + hashKey.Key.ToString() + "=#" + hashKey.Value.ToString() + "#,";
                    }
                    else
                    {
                        if ((hashKey.Key.ToString() == "EmployeeName" || hashKey.Key.ToString() == "CellValue") && DatabaseType == "SQL Server")
                            strUpdateCommand = strUpdateCommand + hashKey.Key.ToString() + "=N'" + hashKey.Value.ToString().Replace("'", "''") + "',";
                        else
                            strUpdateCommand = strUpdateCommand + hashKey.Key.ToString() + "='" + hashKey.Value.ToString().Replace("'", "''") + "',";
                    }
                }
            }
            strUpdateCommand = "Update " + TableName + " Set " + strUpdateCommand;
            // Drops the trailing comma. With no non-null values the text has no comma, so
            // Remove(-1) throws ArgumentOutOfRangeException.
            strUpdateCommand = strUpdateCommand.Remove(strUpdateCommand.LastIndexOf(","));
            // FilterExpression is appended as given, and an empty filter produces an UPDATE with
            // no WHERE clause, touching every row.
            if (FilterExpression != "")
            {
                strUpdateCommand = strUpdateCommand + " Where " + FilterExpression;
            }
            return strUpdateCommand;
        }


        private void WriteLog(string Message)
        {
        }
    }
}
