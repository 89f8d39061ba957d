/*
 * Inserts rows into a MessageLogs table and sets their success flag later, in the tenant database
 * given at construction. Each new row is stamped with the local time of insertion, written as a
 * #-delimited date literal.
 */
using eTimeMate;
using eTimeMate_Library.ClassObj;
using System;

namespace eTimeMate_Library.Data_Access_Layler
{
    public class MessageLogDAL : DatabaseGlobal
    {
        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;
        public MessageLogDAL(TenantDbContext tenant,SystemUser objSystemUser):base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
        }
        public void AddMessageLog(string EmployeeCode, string LogDate, string MessageText, string Status, int IsSuccess, string SMSLogMobileNumber)
        {
            // Status must not be null. A status longer than 200 characters is replaced whole by a
            // fixed marker rather than cut, so a 250-character status is stored as "String
            // Terminate".
            if (Status.Length>200)
            {
                Status = "String Terminate";
            }

            string WhereValue = "Insert into MessageLogs(DownloadDate,EmployeeCode,LogDate,MessageText,Status,IsSuccess,SMSLogMobileNumber) values(#" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "#,'" + (EmployeeCode ?? "").Replace("'", "''") + "','" + (LogDate ?? "").Replace("'", "''") + "','" + (MessageText ?? "").Replace("'", "''") + "','" + Status.Replace("'", "''") + "'," + IsSuccess.ToString() + ",'"+ (SMSLogMobileNumber ?? "").Replace("'", "''") + "')";
            eTime_ExecuteNonQuery(WhereValue);

        }
        public void UpdateMessageLog(string MessageLogId, int IsSuccess)
        {
            // Convert.ToInt64 parses the id first, so only a number reaches the SQL, and
            // non-numeric input throws before any query runs.
            string WhereValue = "Update MessageLogs set IsSuccess=" + IsSuccess.ToString() + " where MessageLogId=" + Convert.ToInt64(MessageLogId).ToString();
            eTime_ExecuteNonQuery(WhereValue);
        }
    }
}
