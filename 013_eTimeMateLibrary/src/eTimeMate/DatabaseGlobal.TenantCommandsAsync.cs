/*
 * Runs SQL statements and bulk loads asynchronously against a per-account SQL Server connection.
 * Each method opens its own connection from ConnctToDBSQLClientWeb. When IsCloudApp and
 * Tenant.IsUseSQLServerRLS are both set, it then stamps that session with the current tenant id
 * before any other statement, so the order is open, set context, execute. The command helpers fall
 * back to their synchronous counterparts outside a web application.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using ClosedXML.Excel;
using System.Net.Mail;
using MySql.Data.MySqlClient;
using System.Threading.Tasks;
using NCalc;

namespace eTimeMate
{
    public abstract partial class DatabaseGlobal
    {
        /// <summary>
        /// Session context belongs to one connection session, so this must run on an already opened
        /// connection and before the statements that should see the TenantId value through
        /// SESSION_CONTEXT.
        /// </summary>
        private async Task SetTenantContext(SqlConnection conn, int tenantId)
        {
            using var cmd = new SqlCommand(@"EXEC sys.sp_set_session_context 
          @key=N'TenantId', 
          @value=@TenantId;", conn);

            cmd.Parameters.Add("@TenantId", SqlDbType.Int).Value = tenantId;

            await cmd.ExecuteNonQueryAsync().ConfigureAwait(false);
        }

        public async Task BulkCopyAzure(string APIAccountName, string DBTableName, Hashtable objMappingHashTable, DataTable objDataTable)
        {
            // For any other database type the method returns without copying anything.
            if (DatabaseGlobal.DatabaseType == "SQL Server")
            {
                using var conn = ConnctToDBSQLClientWeb(APIAccountName, false);

                await conn.OpenAsync().ConfigureAwait(false);


                if (DatabaseGlobal.IsCloudApp && Tenant.IsUseSQLServerRLS)
                    await SetTenantContext(conn, Tenant.TenantId).ConfigureAwait(false);


                using var objSqlBulkCopy = new SqlBulkCopy(conn);

                // Timeout is in seconds, so a copy running past two minutes fails.
                objSqlBulkCopy.BulkCopyTimeout = 120;
                objSqlBulkCopy.DestinationTableName = DBTableName;

                // Keys are source column names in the DataTable and values are destination column
                // names, so an entry "Emp" → "EmployeeId" loads the Emp column into EmployeeId.
                foreach (DictionaryEntry de in objMappingHashTable)
                    objSqlBulkCopy.ColumnMappings.Add(de.Key.ToString(), de.Value.ToString());

                await objSqlBulkCopy.WriteToServerAsync(objDataTable).ConfigureAwait(false);
            }
        }

        public async Task eTime_ExecuteNonQueryWithOutFilterAsync(string AccountName, string cmdText)
        {

            // Unlike the helpers below, the web path sends cmdText as given, without passing it
            // through FilterCommand.
            if (DatabaseGlobal.IsWebApplication)
            {

                using var conn1 = ConnctToDBSQLClientWeb(AccountName, false);

                await conn1.OpenAsync().ConfigureAwait(false);

                if (DatabaseGlobal.IsCloudApp && Tenant.IsUseSQLServerRLS)
                    await SetTenantContext(conn1, Tenant.TenantId).ConfigureAwait(false);

                using var cmd1 = new SqlCommand(cmdText, conn1);

                cmd1.CommandTimeout = 120;

                await cmd1.ExecuteNonQueryAsync().ConfigureAwait(false);

            }

            else eTime_ExecuteNonQueryWithOutFilter(cmdText);

        }

        public async Task<int> eTime_ExecuteNonQueryWithScopeIdentityAsync(string AccountName, string cmdText)
        {
            var intIdentity = 0;

            if (DatabaseGlobal.IsWebApplication)
            {
                using var conn1 = ConnctToDBSQLClientWeb(AccountName, false);

                await conn1.OpenAsync().ConfigureAwait(false);

                if (DatabaseGlobal.IsCloudApp && Tenant.IsUseSQLServerRLS)
                    await SetTenantContext(conn1, Tenant.TenantId).ConfigureAwait(false);

                // SCOPE_IDENTITY returns the identity created by this batch, or NULL when the
                // statement inserted no identity row.
                using var cmd1 = new SqlCommand(FilterCommand(cmdText) + "; SELECT SCOPE_IDENTITY();", conn1);

                cmd1.CommandTimeout = 120;

                var obj = await cmd1.ExecuteScalarAsync().ConfigureAwait(false);

                // The identity comes back as a decimal, so it is converted twice; for example, a
                // new row id of 42 arrives as 42M and returns as 42. NULL gives 0.
                intIdentity = obj == null || obj == DBNull.Value ? 0 : Convert.ToInt32(Convert.ToDecimal(obj));

            }
            else intIdentity = eTime_ExecuteNonQueryWithScopeIdentity(cmdText);

            return intIdentity;

        }


        private async Task eTime_ExecuteNonQueryWithTryCatchAsync(string AccountName, string cmdText)
        {
            if (DatabaseGlobal.IsWebApplication)
            {
                // Any exception from connecting or executing is caught and ignored, so the task
                // completes normally either way.
                try
                {
                    // When the tenant flags are on, statements beginning with the lower-case text
                    // "alter table " or "create table " are skipped. The check is case-sensitive,
                    // so upper-case forms still run.
                    if (DatabaseGlobal.IsCloudApp && Tenant.IsUseSQLServerRLS && (cmdText.StartsWith("alter table ") || cmdText.StartsWith("create table ")))
                        return;

                    using var conn1 = ConnctToDBSQLClientWeb(AccountName, false);

                    await conn1.OpenAsync().ConfigureAwait(false);

                    if (DatabaseGlobal.IsCloudApp && Tenant.IsUseSQLServerRLS)
                        await SetTenantContext(conn1, Tenant.TenantId).ConfigureAwait(false);

                    using var cmd1 = new SqlCommand(FilterCommand(cmdText), conn1);

                    cmd1.CommandTimeout = 120;

                    await cmd1.ExecuteNonQueryAsync().ConfigureAwait(false);
                }
                catch (Exception)
                {
                }
            }
            else eTime_ExecuteNonQueryWithTryCatch(cmdText);


        }

    }
}
