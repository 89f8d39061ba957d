/*
 * Keeps a table that maps each main status code to a custom status code in the tenant database
 * given at construction. One method reads every pair, one adds or replaces the custom code for a
 * main code, and one removes it. Both write methods then log an entry through a LoggingDAL built
 * with the same tenant and user.
 */
using eTimeMate;
using eTimeMate_Library.ClassObj;
using System;
using System.Data;
using System.Web;


namespace eTimeMate_Library.Data_Access_Layler
{
    public class CustomizeStatusCodeDAL : DatabaseGlobal
    {
        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;
        private LoggingDAL objLoggingManagement;
        public CustomizeStatusCodeDAL(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            objLoggingManagement = new LoggingDAL(tenant, objSystemUser);
        }
        public DataTable getCustomizeStatusCode(string AccountName = "")
        {
            DataTable dtData = new DataTable();
            string WhereValue = "SELECT MainStatusCode,CustomStatusCode FROM CustomizeStatusCode";
            eTime_FillDataTable(WhereValue, "", dtData, AccountName);
            return dtData;
        }
        /// <summary>
        /// Works as an upsert keyed on MainStatusCode: a count query decides between updating the
        /// existing row and inserting a new one. Calling it twice with the same main code therefore
        /// leaves one row holding the latest custom code. Null arguments become empty strings, and
        /// single quotes are doubled so each value stays inside its SQL string literal.
        /// </summary>
        public void UpdateStatusCode(string MainStatusCode, string CustomStatusCode)
        {
            string safeMainStatusCode = (MainStatusCode ?? "").Replace("'", "''");
            string safeCustomStatusCode = (CustomStatusCode ?? "").Replace("'", "''");
            string WhereValue = "SELECT Count(*) FROM CustomizeStatusCode where MainStatusCode='" + safeMainStatusCode + "'";
            if (Convert.ToInt32(eTime_ExecuteScalar(WhereValue)) > 0)
            {
                WhereValue = "Update CustomizeStatusCode set CustomStatusCode='" + safeCustomStatusCode + "' where MainStatusCode='" + safeMainStatusCode + "'";
            }
            else
            {
                WhereValue = "insert into CustomizeStatusCode(CustomStatusCode,MainStatusCode) values('" + safeCustomStatusCode + "','" + safeMainStatusCode + "')";
            }
            eTime_ExecuteNonQuery(WhereValue);
            // The log text uses the raw arguments, not the quote-doubled copies.
            objLoggingManagement.InserLog(" Added/Update CustomizeStatusCode -" + CustomStatusCode + " MainStatusCode-" + MainStatusCode);
        }
        public void DeleteCustomizeStatusCode(string MainStatusCode)
        {
            string WhereValue = "Delete FROM CustomizeStatusCode where MainStatusCode='" + (MainStatusCode ?? "").Replace("'", "''") + "'";
            eTime_ExecuteNonQuery(WhereValue);
            objLoggingManagement.InserLog(" Delete CustomizeStatusCode -" + MainStatusCode);
        }
    }
}
