/*
 * Reads and writes per-account settings and resolves tenant connection details for a multi-tenant
 * setup. The getters and updaters build plain SQL text from caller-supplied table and field names
 * and run it through inherited cloud helpers against the database picked by AccountName. Tenant
 * lookup takes values from appSettings when a debug key is present; otherwise it queries
 * DomainDetails in the multi-domain database. Last-login tracking opens its own parameterised
 * SqlConnection to that multi-domain database.
 */
using DocumentFormat.OpenXml.EMMA;
using log4net;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using eTimeMate;
using MySql.Data.MySqlClient;
using System.Threading.Tasks;
using eTimeMate_Library.ClassObj;
using System.Configuration;
using System.Web;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class SettingsDAL : DatabaseGlobal
    {
        /// <summary>
        /// FieldName and TableName are spliced in unquoted, so callers must pass plain column and
        /// table identifiers; the result comes from the scalar string helper run against the
        /// account's database.
        /// </summary>
        public async Task<string> getPurchaseCode(string FieldName, string TableName, string AccountName)
        {
            string str = "Select " + FieldName + " from " + TableName;
            return await eTime_ExecuteScalarString_CloudAsync(str, AccountName).ConfigureAwait(false);
        }


        /// <summary>
        /// Same query shape as getPurchaseCode, but the scalar is read through the bool helper.
        /// </summary>
        public async Task<bool> IsHasCreditLeaveAsync(string FieldName, string TableName, string AccountName)
        {
            string str = "Select " + FieldName + " from " + TableName;
            return await eTime_ExecuteScalarBool_CloudAsync(str, AccountName).ConfigureAwait(false);
        }

        /// <summary>
        /// Same query shape, read through the DateTime helper.
        /// </summary>
        public async Task<DateTime> getPurchaseUpto(string FieldName, string TableName, string AccountName)
        {
            string str = "Select " + FieldName + " from " + TableName;
            return await eTime_ExecuteScalarDateTime_CloudAsync(str, AccountName).ConfigureAwait(false);
        }

        public async Task<string> getModules(string FieldName, string TableName, string AccountName)
        {
            string str = "Select " + FieldName + " from " + TableName;
            return await eTime_ExecuteScalarString_CloudAsync(str, AccountName).ConfigureAwait(false);
        }


        /// <summary>
        /// Builds a TenantDbContext for the account. If the lookup finds no row, only DatabaseName
        /// is set, and the other fields keep the values the object starts with.
        /// </summary>
        public async Task<TenantDbContext> GetTenantFromDBNameAsync(string AccountName)
        {
            var TenantDbContext = new TenantDbContext();
            // Lowercased but not trimmed here, so this untrimmed value survives only when the
            // lookup below finds no row.
            TenantDbContext.DatabaseName = AccountName.ToLower();

            // The mere presence of DebugTenantId switches to config values; a non-numeric value
            // makes Convert.ToInt32 throw.
            if (System.Configuration.ConfigurationManager.AppSettings["DebugTenantId"] != null)
            {
                int debugTenantId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["DebugTenantId"]);
                string debugMainDBName = Convert.ToString(System.Configuration.ConfigurationManager.AppSettings["DebugMainDBName"]);
                string debugMainDBServerName = Convert.ToString(System.Configuration.ConfigurationManager.AppSettings["DebugMainDBServerName"]);
                TenantDbContext.DatabaseName = AccountName.Trim().ToLower();
                TenantDbContext.TenantId = debugTenantId;
                // The debug path always reports RLS as in use.
                TenantDbContext.IsUseSQLServerRLS = true;
                TenantDbContext.MainDBName = debugMainDBName;
                TenantDbContext.MainDBServerName = debugMainDBServerName;
            }
            else
            {
                // Doubling single quotes keeps the account name a valid SQL literal, e.g. O'Neil
                // becomes 'O''Neil'.
                var query = "select TenantId,IsUseRLS,MainDBName,MainDBServerName from DomainDetails where DomainName='" + AccountName.Replace("'", "''") + "'";
                var DT = await this.eTime_ReturnDataTable_MultiDomain_CloudAsync(query).ConfigureAwait(false);

                // Only the first matching row is read; missing columns fall back to 0, false or an
                // empty string.
                if (DT.Rows.Count > 0)
                {
                    TenantDbContext.DatabaseName = AccountName.Trim().ToLower();
                    TenantDbContext.TenantId = CommonFunction.GetInt16(DT.Rows[0], "TenantId", 0);
                    TenantDbContext.IsUseSQLServerRLS = CommonFunction.GetBool(DT.Rows[0], "IsUseRLS", false);
                    TenantDbContext.MainDBName = CommonFunction.GetString(DT.Rows[0], "MainDBName", "");
                    TenantDbContext.MainDBServerName = CommonFunction.GetString(DT.Rows[0], "MainDBServerName", "");
                }
                // On this one machine name the looked-up TenantId is replaced by a fixed value.
                if (MachineName == "LAPTOP-IM8PB288")
                {
                    TenantDbContext.TenantId = 111;
                }
            }
            return TenantDbContext;
        }
        public async Task<DataTable> GetTenantFromDBNameDataTableAsync(string AccountName)
        {
            // Returns the raw lookup table so callers read the columns themselves; a null
            // AccountName yields DomainName=''.
            var query = "select TenantId,IsUseRLS,MainDBName,MainDBServerName from DomainDetails where DomainName='" + AccountName?.Replace("'", "''") + "'";
            return await this.eTime_ReturnDataTable_MultiDomain_CloudAsync(query).ConfigureAwait(false);
        }

        public async Task<bool> IsautoCreditleaveAsync(string AccountName)
        {
            string str = "select IsAutoCreditLeave from MasterSettings";
            return await eTime_ExecuteScalarBool_CloudAsync(str, AccountName).ConfigureAwait(false);
        }


        /// <summary>
        /// Reports whether the SQL Server security policy named TenantSecurityPolicy is enabled,
        /// run with an empty account name.
        /// </summary>
        public async Task<bool> IsdeniedPermissionAsync()
        {
            string str = "SELECT is_enabled FROM sys.security_policies WHERE name = 'TenantSecurityPolicy'";
            return await eTime_ExecuteScalarBool_CloudAsync(str, "").ConfigureAwait(false);
        }

        public async Task updatepurchaseCodeAsync(string TableName, string FieldName, int FieldValue, string AccountName)
        {
            // There is no WHERE clause, so every row of the table receives FieldValue.
            string str = "Update " + TableName + " set " + FieldName + "=" + FieldValue + "";
            await eTime_ExecuteNonQuery_CloudAsync(str, AccountName).ConfigureAwait(false);
        }


        public async Task updateLastlogindateAsync(string AccountName)
        {
            string cs = eTimeMate.DatabaseGlobal.MultiDomainConnectionString;
            using (var con = new SqlConnection(cs))
            {
                await con.OpenAsync().ConfigureAwait(false);
                string str = "Update domaindetails set LastLogin=@login where DomainName=@name";
                using (var cmd = new SqlCommand(str, con))
                {
                    // DateTime.Now stores the server's local time, not UTC.
                    cmd.Parameters.AddWithValue("@login", DateTime.Now);
                    cmd.Parameters.AddWithValue("@name", AccountName);
                    await cmd.ExecuteNonQueryAsync().ConfigureAwait(false);
                }
            }
        }


        public async Task updatePurchaseCodeDetailsAsync(string FieldName, string TableName, string FieldValue, string AccountName)
        {
            string str = "";
            // LastLogDownloadDate is written unquoted, so its FieldValue must already be a valid
            // SQL value or expression; every other field is quoted with apostrophes doubled, and a
            // null value becomes ''.
            if (FieldName == "LastLogDownloadDate")
            {
                str = "Update " + TableName + " set " + FieldName + "=" + FieldValue + "";
            }
            else
            {
                str = "Update " + TableName + " set " + FieldName + "='" + FieldValue?.Replace("'", "''") + "'";
            }
            // Like updatepurchaseCodeAsync, the statement has no WHERE clause and changes every
            // row of the table.
            await eTime_ExecuteNonQuery_CloudAsync(str, AccountName).ConfigureAwait(false);
        }


    }
}
