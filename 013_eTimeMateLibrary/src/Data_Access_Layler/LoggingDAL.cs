using System;
using eTimeMate;
using eTimeMate_Library.ClassObj;

namespace eTimeMate_Library.Data_Access_Layler
{
    /// <summary>
    /// Writes the application change log (table AppChangeLog, shown on the AppChangeLogs page):
    /// what was changed, by which login, from which address and channel.
    /// </summary>
    public class LoggingDAL : DatabaseGlobal
    {
        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;

        public LoggingDAL(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
        }

        /// <summary>
        /// Adds one AppChangeLog row for LogDescription, stamped with the current time, the session
        /// user's login name, the request address and the channel the request came from.
        /// EmployeeId and EmployeeCodeInDevice name the employee the change was about ("0" for
        /// none); the table has no columns for them, so they go to the log4net line written when
        /// the row cannot be saved. A logging failure never fails the caller's operation.
        /// </summary>
        public void InserLog(string LogDescription, string EmployeeId = "0", string EmployeeCodeInDevice = "0", string AccountName = "")
        {
            string strMessage = LogDescription ?? "";
            // Message is varchar(400) in AppChangeLog.
            if (strMessage.Length > 400) strMessage = strMessage.Remove(400);

            string strModifiedBy = objSessionSystemUser == null ? "" : (objSessionSystemUser.LoginName ?? "");
            string strRequestCameFrom = _tenantDbContext == null ? "" : (_tenantDbContext.RequestCameFrom ?? "");

            try
            {
                eTime_ExecuteNonQuery_Parameterize(
                    "insert into AppChangeLog(ChangeDate,Message,ModifiedBy,IPAddress,RequestCameFrom) values(@ChangeDate,@Message,@ModifiedBy,@IPAddress,@RequestCameFrom)",
                    AccountName,
                    ("@ChangeDate", DateTime.Now),
                    ("@Message", strMessage),
                    ("@ModifiedBy", strModifiedBy),
                    ("@IPAddress", GetRequestIPAddress()),
                    ("@RequestCameFrom", strRequestCameFrom));
            }
            catch (Exception ex)
            {
                log.Error("AppChangeLog entry not saved (" + ex.Message + "): " + LogDescription + " EmployeeId=" + EmployeeId + " EmployeeCodeInDevice=" + EmployeeCodeInDevice + " ModifiedBy=" + strModifiedBy);
            }
        }

        /// <summary>
        /// Runs cmdText as it stands (no FilterCommand rewriting), for admin scripts such as a
        /// database restore, and returns the text to show the user: a success note or the error.
        /// </summary>
        public string ExcuteNonQuery(string cmdText)
        {
            try
            {
                eTime_ExecuteNonQueryWithOutFilter(cmdText);
                return "Query executed successfully.";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// The address recorded with the tenant for this request, else the web request's own
        /// address, else "" (services and background work have no request).
        /// </summary>
        private string GetRequestIPAddress()
        {
            if (_tenantDbContext != null && !string.IsNullOrWhiteSpace(_tenantDbContext.RequestIPAddress))
                return _tenantDbContext.RequestIPAddress;
            try
            {
                System.Web.HttpContext context = System.Web.HttpContext.Current;
                if (context != null && context.Request != null)
                    return context.Request.UserHostAddress ?? "";
            }
            catch (Exception)
            {
            }
            return "";
        }
    }
}
