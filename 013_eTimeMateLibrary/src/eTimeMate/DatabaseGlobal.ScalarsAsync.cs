/*
 * Runs single-value queries asynchronously and turns the result into a DateTime, double, int,
 * bool, long, string or raw object, with a fixed default when the query yields null or DBNull.
 * Methods that take AccountName check IsWebApplication: web applications await the cloud scalar
 * call, and the rest call the matching synchronous method, which finishes before the returned task
 * does. The _MultiDomain methods always use the multi-domain cloud call. The _cldb and Cldb
 * methods catch every exception and return their default value instead. eTime_ExecuteScalarAsync
 * opens its own SQL Server connection and can set tenant context before it runs the filtered
 * command.
 */
using System;
using System.Data.SqlClient;
using System.Data.Common;
using log4net;
using System.Web;
using log4net.Config;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using System.DirectoryServices;
using System.Reflection.Emit;
using System.Threading.Tasks;

namespace eTimeMate
{
    public abstract partial class DatabaseGlobal
    {
        // --- eTime_ExecuteScalar variants ---
        public async Task<DateTime> eTime_ExecuteScalarDateTimeAsync(string cmdText, string AccountName)
        {
            if (IsWebApplication)
            {
                object obj = await eTime_ExecuteScalar_CloudAsync(cmdText, AccountName).ConfigureAwait(false);
                // An empty result becomes 1900-01-01, so callers must test for that date rather
                // than for null.
                return (obj == null) || (obj == DBNull.Value) ? Convert.ToDateTime("1900-01-01") : Convert.ToDateTime(obj);
            }
            else
            {
                // AccountName is not passed on here: the synchronous path always runs with an
                // empty account name.
                return eTime_ExecuteScalarDateTime(cmdText, "");
            }
        }

        public async Task<DateTime> eTime_ExecuteScalarDateTimeAsync_cldb(string cmdText, string AccountName)
        {
            try
            {
                if (IsWebApplication)
                {
                    object obj = await eTime_ExecuteScalar_CloudAsync(cmdText, AccountName).ConfigureAwait(false);
                    return (obj == null) || (obj == DBNull.Value) ? Convert.ToDateTime("1900-01-01") : Convert.ToDateTime(obj);
                }
                else
                {
                    return eTime_ExecuteScalarDateTime(cmdText, "");
                }
            }
            catch (Exception)
            {
                // Any exception, including a value that cannot be read as a date, also gives
                // 1900-01-01, so a failed query and an empty result look the same to the caller.
                return Convert.ToDateTime("1900-01-01");
            }
        }

        /// <summary>
        /// Both null and DBNull are mapped to the default here.
        /// </summary>
        public async Task<DateTime> eTime_ExecuteScalarDateTimeAsync_MultiDomain(string cmdText)
        {
            object obj = await eTime_ExecuteScalar_MultiDomain_CloudAsync(cmdText).ConfigureAwait(false);
            if ((obj == null) || (obj == DBNull.Value))
            {
                return Convert.ToDateTime("1900-01-01");
            }
            return Convert.ToDateTime(obj);
        }

        public async Task<double> eTime_ExecuteScalarDoubleAsync(string cmdText, string AccountName)
        {
            if (IsWebApplication)
            {
                object obj = await eTime_ExecuteScalar_CloudAsync(cmdText, AccountName).ConfigureAwait(false);
                // Only the web path visibly rounds, to two places: for example 7.456 becomes 7.46.
                return (obj == null) || (obj == DBNull.Value) ? 0 : Math.Round(Convert.ToDouble(obj), 2);
            }
            else
            {
                return eTime_ExecuteScalarDouble(cmdText, "");
            }
        }

        public async Task<int> eTime_ExecuteScalarIntAsync(string cmdText, string AccountName)
        {
            if (IsWebApplication)
            {
                object obj= await eTime_ExecuteScalar_CloudAsync(cmdText, AccountName).ConfigureAwait(false);
                 // Convert.ToInt32 rounds a decimal or double result to the nearest even integer,
                 // so 2.5 gives 2. A value outside the int range throws OverflowException, and
                 // that exception reaches the caller here.
                 return (obj == null) || (obj == DBNull.Value) ? 0 : Convert.ToInt32(obj);
            }
            else
            {
                return eTime_ExecuteScalarInt(cmdText, "");
            }
        }

        /// <summary>
        /// A null or DBNull result gives false, as in the synchronous eTime_ExecuteScalarbool.
        /// </summary>
        public async Task<bool> eTime_ExecuteScalarboolAsync(string cmdText, string AccountName)
        {
            if (IsWebApplication)
            {
                object obj = await eTime_ExecuteScalar_CloudAsync(cmdText, AccountName).ConfigureAwait(false);
                // Convert.ToBoolean treats any non-zero number as true and parses "True" or
                // "False". A string such as "1" throws FormatException.
                return (obj == null) || (obj == DBNull.Value) ? false : Convert.ToBoolean(obj);
            }
            else
            {
                return eTime_ExecuteScalarbool(cmdText, "");
            }
        }

        public async Task<int> eTime_ExecuteScalarIntAsyncCldb(string cmdText, string AccountName)
        {
            try
            {
                if (IsWebApplication)
                {
                    object obj = await eTime_ExecuteScalar_CloudAsync(cmdText, AccountName).ConfigureAwait(false);
                    return (obj == null) || (obj == DBNull.Value) ? 0 : Convert.ToInt32(obj);
                }
                else
                {
                    return eTime_ExecuteScalarInt(cmdText, "");
                }
            }
            catch (Exception)
            {
                // Zero here can mean an empty result, a real zero or a failure.
                return 0;
            }
        }

        /// <summary>
        /// An empty result gives 1, not 0 as in the other int variants. DBNull is treated as an
        /// empty result.
        /// </summary>
        public async Task<int> eTime_ExecuteScalarIntAsync_MultiDomain(string cmdText)
        {
            object obj = await eTime_ExecuteScalar_MultiDomain_CloudAsync(cmdText).ConfigureAwait(false);
            if ((obj == null) || (obj == DBNull.Value))
            {
                return 1;
            }
            return Convert.ToInt32(obj);
        }

        public async Task<long> eTime_ExecuteScalarLongAsync(string cmdText, string AccountName)
        {
            if (IsWebApplication)
            {
                object obj= await eTime_ExecuteScalar_CloudAsync(cmdText, AccountName).ConfigureAwait(false);
                return (obj == null) || (obj == DBNull.Value) ? 0 : Convert.ToInt64(obj);
            }
            else
            {
                return eTime_ExecuteScalarLong(cmdText, "");
            }
        }

        public async Task<string> eTime_ExecuteScalarStrAsync(string cmdText, string AccountName)
        {
            if (IsWebApplication)
            {
                object obj= await eTime_ExecuteScalar_CloudAsync(cmdText, AccountName);
                return (obj == null) || (obj == DBNull.Value) ? "" : obj.ToString();
            }
            else
            {
                return eTime_ExecuteScalarStr(cmdText, "");
            }
        }

        public async Task<string> eTime_ExecuteScalarStrAsync_MultiDomain(string cmdText)
        {
            object obj = await eTime_ExecuteScalar_MultiDomain_CloudAsync(cmdText).ConfigureAwait(false);
            // Only null is tested, but a DBNull result still becomes "" because Convert.ToString
            // returns an empty string for DBNull.
            if (obj == null)
            {
                return "";
            }
            return Convert.ToString(obj);
        }

        public async Task<object> eTime_ExecuteScalarAsync(string cmdText, string AccountName)
        {
            if (IsWebApplication)
            {
                // The using block disposes the connection after the scalar has been read, so no
                // open connection outlives this call.
                using (SqlConnection cnn = ConnctToDBSQLClientWeb(AccountName, false))
                {
                    await cnn.OpenAsync().ConfigureAwait(false);

                    // Tenant context is set on this same open connection, after OpenAsync and
                    // before the command, so the query runs in a session that already carries
                    // Tenant.TenantId.
                    if (IsCloudApp && Tenant.IsUseSQLServerRLS)
                    {
                        await SetTenantContext(cnn, Tenant.TenantId);
                    }

                    // The command text passes through FilterCommand before it is executed.
                    using (SqlCommand SQLCmd = new SqlCommand(FilterCommand(cmdText), cnn))
                    {
                        // The 120-second timeout replaces the SqlCommand default of 30 seconds.
                        SQLCmd.CommandTimeout = 120;
                        // ExecuteScalarAsync returns the first column of the first row. It gives
                        // null when there are no rows and DBNull when that value is SQL NULL,
                        // which is why the typed wrappers check for both.
                        return await SQLCmd.ExecuteScalarAsync().ConfigureAwait(false);
                    }
                }
            }
            else
            {
                return eTime_ExecuteScalar(cmdText, "");
            }
        }
    }

}
