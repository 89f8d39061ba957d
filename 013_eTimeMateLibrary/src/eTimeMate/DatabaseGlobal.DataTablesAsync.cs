/*
 * Async SQL helpers that, in web mode, open a SQL client connection for the given account and run
 * a query with a 120-second timeout. Before the query, they optionally set the tenant context for
 * SQL Server row-level security. They then return a decimal scalar, or load the result rows into a
 * DataTable. The fill methods first append a filter expression, and optionally a TOP clause, to
 * the SQL text and pass the result through FilterCommand. Outside web mode, each method that
 * checks IsWebApplication delegates to its synchronous counterpart with an empty account name. The
 * parameterized overload has no such check and skips FilterCommand.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Data.SqlClient;
using System.Data;
using log4net;
using System.Net.Mail;
using System.Data.Odbc;

namespace eTimeMate
{
    public abstract partial class DatabaseGlobal
    {
        public async Task<decimal> eTime_ExecuteScalarDecimalAsync(string cmdText, string AccountName)
        {
            if (IsWebApplication)
            {
                object value = await eTime_ExecuteScalar_CloudAsync(cmdText, AccountName).ConfigureAwait(false);
                // A null or DBNull scalar becomes 0M, so it never reaches Convert.ToDecimal.
                return (value == null || value == DBNull.Value) ? 0M : Convert.ToDecimal(value);
            }
            else
            {
                // The synchronous path receives an empty string, so AccountName has no effect
                // outside web mode.
                return eTime_ExecuteScalarDecimal(cmdText, "");
            }
        }

        public async Task<DataTable> eTime_ReturnDataTableAsync(string cmdText, string AccountName)
        {
            if (IsWebApplication)
            {
                DataTable dt = new DataTable();
                using (var objSqlConnection = ConnctToDBSQLClientWeb(AccountName, false))
                {
                    await objSqlConnection.OpenAsync().ConfigureAwait(false);
                    // The tenant context is set on this already-open connection before the command
                    // is created, so it applies to the query that follows on the same connection.
                    if (IsCloudApp && Tenant.IsUseSQLServerRLS)
                    {
                        await SetTenantContext(objSqlConnection, Tenant.TenantId).ConfigureAwait(false);
                    }
                    using (var objSqlCommand = new SqlCommand(FilterCommand(cmdText), objSqlConnection))
                    {
                        objSqlCommand.CommandTimeout = 120;
                        using (var objSqlDataReader = await objSqlCommand.ExecuteReaderAsync().ConfigureAwait(false))
                        {
                            dt.Load(objSqlDataReader);
                        }
                    }
                    // The rows were copied into dt by Load, so the table stays usable after the
                    // connection and reader are disposed.
                    return dt;
                }
            }
            else
            {
                return eTime_ReturnDataTable(cmdText, "");
            }
        }

        /// <summary>
        /// This overload takes the account name first, always uses the web connection, and sends
        /// cmdText without FilterCommand. The parameters list must not be null, because ToArray is
        /// called on it.
        /// </summary>
        public async Task<DataTable> eTime_ReturnDataTableAsync(string AccountName, string cmdText, List<SqlParameter> parameters)
        {

            DataTable dtProductionCountDetails = new DataTable();
            using (var objSqlConnection = ConnctToDBSQLClientWeb(AccountName, false))
            {
                await objSqlConnection.OpenAsync().ConfigureAwait(false);
                if (IsCloudApp && Tenant.IsUseSQLServerRLS)
                {
                    await SetTenantContext(objSqlConnection, Tenant.TenantId).ConfigureAwait(false);
                }
                using (var objSqlCommand = new SqlCommand(cmdText, objSqlConnection))
                {

                    objSqlCommand.Parameters.AddRange(parameters.ToArray());
                    objSqlCommand.CommandTimeout = 120;
                    using (var objSqlDataReader = await objSqlCommand.ExecuteReaderAsync().ConfigureAwait(false))
                    {
                        dtProductionCountDetails.Load(objSqlDataReader);
                    }
                }
            }
            return dtProductionCountDetails;
        }

        public async Task eTime_FillDataTableWithMaxRecordsAsync(string cmdText, string FilterExpression,
                                DataTable objDataTable, int MaxRecords, string AccountName)
        {
            if (IsWebApplication)
            {
                if (!string.IsNullOrWhiteSpace(FilterExpression))
                {
                    // The filter is joined with "and" when "where" appears anywhere in the text,
                    // ignoring case, and otherwise opens a new where clause. For example, "select
                    // * from T where A=1" with filter "B=2" becomes "select * from T where A=1 and
                    // B=2".
                    if (cmdText.IndexOf("where", StringComparison.OrdinalIgnoreCase) >= 0)
                    { cmdText += " and " + FilterExpression; }
                    else { cmdText += " where " + FilterExpression; }
                }
                if (MaxRecords > 0)
                {
                    // Only the first "select" gets the TOP clause. For example, "select * from T"
                    // with MaxRecords 50 becomes "select top 50 * from T", while a MaxRecords of 0
                    // or less leaves the query unlimited.
                    int selectIndex = cmdText.IndexOf("select", StringComparison.OrdinalIgnoreCase);
                    if (selectIndex >= 0)
                    { cmdText = cmdText.Insert(selectIndex + "select".Length, " top " + MaxRecords.ToString()); }
                }
                // FilterCommand runs after the filter and TOP edits, so it sees the final text.
                cmdText = FilterCommand(cmdText);
                using (var objSqlConnection = ConnctToDBSQLClientWeb(AccountName, false))
                {
                    await objSqlConnection.OpenAsync().ConfigureAwait(false);
                    if (IsCloudApp && Tenant.IsUseSQLServerRLS)
                    {
                        await SetTenantContext(objSqlConnection, Tenant.TenantId).ConfigureAwait(false);
                    }
                    using (var objSqlCommand = new SqlCommand(cmdText, objSqlConnection))
                    {
                        objSqlCommand.CommandTimeout = 120;
                        using (var objSqlDataReader = await objSqlCommand.ExecuteReaderAsync().ConfigureAwait(false))
                        {
                            // Rows are loaded into the caller's table, which this method does not
                            // clear first.
                            objDataTable.Load(objSqlDataReader);
                        }
                    }
                }
            }
            else
            {
                // The synchronous path gets the original cmdText, because the edits above happen
                // only in the web branch.
                eTime_FillDataTableWithMaxRecords(cmdText, FilterExpression, objDataTable, MaxRecords, "");
            }
        }

        public async Task eTime_FillDataTableAsync(string cmdText, string FilterExpression, DataTable objDataTable, string AccountName)
        {
            if (IsWebApplication)
            {
                // The same filter rule applies as in eTime_FillDataTableWithMaxRecordsAsync, but
                // no row limit is added.
                if (!string.IsNullOrWhiteSpace(FilterExpression))
                {
                    if (cmdText.IndexOf("where", StringComparison.OrdinalIgnoreCase) >= 0)
                    { cmdText += " and " + FilterExpression; }
                    else { cmdText += " where " + FilterExpression; }
                }

                cmdText = FilterCommand(cmdText);
                using (var objSqlConnection = ConnctToDBSQLClientWeb(AccountName, false))
                {
                    await objSqlConnection.OpenAsync().ConfigureAwait(false);
                    if (IsCloudApp && Tenant.IsUseSQLServerRLS)
                    {
                        await SetTenantContext(objSqlConnection, Tenant.TenantId).ConfigureAwait(false);
                    }
                    using (var objSqlCommand = new SqlCommand(cmdText, objSqlConnection))
                    {
                        objSqlCommand.CommandTimeout = 120;
                        using (var objSqlDataReader = await objSqlCommand.ExecuteReaderAsync().ConfigureAwait(false))
                        {
                            objDataTable.Load(objSqlDataReader);
                        }
                    }
                }
            }
            else
            {
                eTime_FillDataTable(cmdText, FilterExpression, objDataTable, "");
            }
        }
    }
}
