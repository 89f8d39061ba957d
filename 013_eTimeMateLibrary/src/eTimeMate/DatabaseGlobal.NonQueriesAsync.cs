using log4net;
using NCalc;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Threading.Tasks;
using System.Web.UI;

namespace eTimeMate
{
    public abstract partial class DatabaseGlobal
    {
        #region Async SQL Operation
        /// <summary>
        /// Executes any Database Request [INSERT, UPDATE, SELECT] -> asynchronous
        /// </summary>
        /// <param name="cmdText">SQL Statement</param>
        /// <param name="AccountName">Provide Tenant Information for the Context</param>
        public async Task eTime_ExecuteNonQueryAsync(string cmdText, string AccountName)
        {

            if (DatabaseGlobal.IsWebApplication)
            {
                // Every exception from opening, setting the context or executing is swallowed, so
                // callers cannot tell whether the statement ran.
                try
                {
                    using (SqlConnection conn = ConnctToDBSQLClientWeb(AccountName: AccountName, IsOpenConnection: false))
                    {
                        await conn.OpenAsync().ConfigureAwait(false);
                        // The tenant context is set on the open connection before the command
                        // runs, so row-level security filters apply to this statement. It is only
                        // set when the app runs in the cloud and the tenant has RLS enabled.
                        if (DatabaseGlobal.IsCloudApp && this.Tenant.IsUseSQLServerRLS == true)
                        {
                            await this.SetTenantContext(conn, Tenant.TenantId);
                        }
                        using (SqlCommand cmd = new SqlCommand(this.FilterCommand(cmdText), conn))
                        {

                            cmd.CommandTimeout = 120; // seconds
                            await cmd.ExecuteNonQueryAsync().ConfigureAwait(false);

                        } // End of SqlCommand cmd
                    } // End of using SqlConnection conn
                }
                catch (Exception e1)
                {
                }
            } // IsWebApplication
            else // Multi-Domain
            {
                // Outside the web application the call is synchronous, and the returned Task is
                // already complete.
                eTime_ExecuteNonQueryWithTryCatch(cmdText, AccountName);// Multi-Domain

            }

        } // End of eTime_ExecuteNonQueryAsync




        /// <summary>
        /// SELECT, INSERT, UPDATE, DELETE SELECT - >
        /// </summary>
        public static async Task eTime_ExecuteNonQueryAsync(string cmdText)
        {

            // Static overload: it always uses the multi-domain connection string, sets no tenant
            // context and applies no FilterCommand.
            using (SqlConnection conn = new SqlConnection(DatabaseGlobal.MultiDomainConnectionString))
            {
                await conn.OpenAsync().ConfigureAwait(false);

                using (SqlCommand cmd = new SqlCommand(cmdText, conn))
                {
                    cmd.CommandTimeout = 120; // seconds
                    await cmd.ExecuteNonQueryAsync().ConfigureAwait(false);
                } // End of SqlCommand cmd
            } // Sql connection

        } // End of eTime_ExecuteNonQueryAsync

        /// <summary>
        /// // SELECT, INSERT, UPDATE, DELETE ->
        /// </summary>
        public async Task eTime_ExecuteNonQueryAsync(string cmdText, List<SqlParameter> parameters, string AccountName)
        {

            // Parameterized overload: the connection is opened with bypassRLS: true, and cmdText
            // is passed without FilterCommand. Exceptions are not caught here, so callers see SQL
            // and connection failures.
            if (DatabaseGlobal.IsWebApplication)
            {
                using (SqlConnection conn = ConnctToDBSQLClientWeb(AccountName: AccountName, IsOpenConnection: false, bypassRLS: true))
                {
                    await conn.OpenAsync().ConfigureAwait(false);
                    if (DatabaseGlobal.IsCloudApp && this.Tenant.IsUseSQLServerRLS == true)
                    {
                        await this.SetTenantContext(conn, Tenant.TenantId).ConfigureAwait(false);
                    }
                    using (SqlCommand cmd = new SqlCommand(cmdText, conn))
                    {

                        if (parameters != null && parameters.Count > 0)
                        {
                            cmd.Parameters.AddRange(parameters.ToArray());
                        }
                        // A timeout of 0 lets the command run with no time limit, unlike the 120
                        // seconds used by the other overloads.
                        cmd.CommandTimeout = 0; // seconds
                        await cmd.ExecuteNonQueryAsync().ConfigureAwait(false);

                    } // End of SqlCommand cmd
                } // End of using SqlConnection conn
            } // For the Web Applicationq
            else
            {
                // Outside the web application the AccountName argument is not forwarded; an empty
                // string is passed instead.
                eTime_ExecuteNonQueryWithTryCatch(cmdText, parameters, "");
            }

        } // End of eTime_ExecuteNonQueryAsync

        /// <summary>
        /// Executes any Database Request [INSERT, UPDATE, SELECT] -> asynchronous
        /// </summary>
        /// <param name="cmdText">SQL Statement</param>
        /// <param name="AccountName">Provide Tenant Information for the Context</param>
        public async Task eTime_ExecuteNonQuery_WO_WithTryCatch_Async(string cmdText, string AccountName)
        {

            // Same flow as the first overload but without try/catch, so failures propagate to the
            // awaiting caller.
            if (DatabaseGlobal.IsWebApplication)
            {
                using (SqlConnection conn = ConnctToDBSQLClientWeb(AccountName: AccountName, IsOpenConnection: false))
                {
                    await conn.OpenAsync().ConfigureAwait(false);
                    if (DatabaseGlobal.IsCloudApp && this.Tenant.IsUseSQLServerRLS == true)
                    {
                        await this.SetTenantContext(conn, Tenant.TenantId);
                    }
                    using (SqlCommand cmd = new SqlCommand(this.FilterCommand(cmdText), conn))
                    {

                        cmd.CommandTimeout = 120; // seconds
                        await cmd.ExecuteNonQueryAsync().ConfigureAwait(false);

                    } // End of SqlCommand cmd
                } // End of using SqlConnection conn
            } // For Web Applicationq
            else //Multi-Domain
            {
                // Falls back to the synchronous eTime_ExecuteNonQuery rather than the try/catch
                // variant, so errors are not suppressed here either.
                eTime_ExecuteNonQuery(cmdText, AccountName);

            }

        } // eTime_ExecuteNonQuery_WO_WithTryCatch_Async

        #endregion


        #region Async Cloud SQL Operation


        public async Task<bool> eTime_ExecuteScalar_Cloud_WO_WithTryCatch_Async(string cmdText, string AccountName)
        {
            if (DatabaseGlobal.IsWebApplication)
            {
                try
                {
                    object ret = await eTime_ExecuteScalar_CloudAsync(cmdText, AccountName).ConfigureAwait(false);
                    // Only null is checked here; a DBNull result makes Convert.ToBoolean throw,
                    // and the catch returns false.
                    if (ret == null) return false;
                    return Convert.ToBoolean(ret);
                }
                catch (Exception e1)
                {
                    return false;
                }
            }
            else// Multi-Domain
            {
                return eTime_ExecuteScalarbool(cmdText, AccountName);
            }
        } // End of eTime_ExecuteScalar_Cloud_WO_WithTryCatch_Async

        #endregion
    } // End of Class DatabaseGlobal partial
} // End of Namespace
