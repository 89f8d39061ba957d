/*
 * Reads and writes settings tables in the tenant database. UpdateMailSettings turns a
 * column-to-value hashtable into an UPDATE statement for the given table, runs it and writes a log
 * entry. GetDeviceSettingsDetails copies the first DeviceSettings row into a DeviceSettings
 * object.
 */
#region namespace
using System;
using System.Collections;
using System.Data;
using eTimeMate;
using eTimeMate_Library.ClassObj;
using System.Net.NetworkInformation;
using System.Management;
#endregion

namespace eTimeMate_Library.Data_Access_Layler
{
    public class MailSettigsDAL : DatabaseGlobal
    {
        LoggingDAL objLoggingManagement;
        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;

        public MailSettigsDAL(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            objLoggingManagement = new LoggingDAL(tenant, objSystemUser);
        }
        /// <summary>
        /// If building or running the statement throws, no log entry is written. On success it
        /// always returns the same fixed message.
        /// </summary>
        public string UpdateMailSettings(Hashtable objHashtable, string TableName)
        {
            string strCmd = generateUpdateCommand(TableName, objHashtable, "");
            eTime_ExecuteNonQuery(strCmd, "");
            objLoggingManagement.InserLog(" Update " + TableName + " Settings", "0", "0", "");
            return "Details Updated Successfully.";
        }

        #region GetAutoMailSettings
        public DeviceSettings GetDeviceSettingsDetails()
        {
            DeviceSettings objDeviceSettings = new DeviceSettings();
            string strCmd = "select * from DeviceSettings";
            DataTable dtEmailLog = eTime_ReturnDataTable(strCmd, "");
            // An empty table returns an object with default values. Only the first row is read,
            // and a DBNull in any integer column makes Convert.ToInt32 throw.
            if (dtEmailLog.Rows.Count > 0)
            {
                objDeviceSettings.IsAutoDownLoading = Convert.ToInt32(dtEmailLog.Rows[0]["IsAutoDownLoading"]);
                objDeviceSettings.IsAutoClearLogs = Convert.ToInt32(dtEmailLog.Rows[0]["IsAutoClearLogs"]);
                objDeviceSettings.IsDownLoadingFromBegining = Convert.ToInt32(dtEmailLog.Rows[0]["IsDownLoadingFromBegining"]);
                objDeviceSettings.DownloadInterval = Convert.ToInt32(dtEmailLog.Rows[0]["DownloadInterval"]);
                objDeviceSettings.CheckedDeviceIds = dtEmailLog.Rows[0]["CheckedDeviceIds"].ToString();
            }
            dtEmailLog.Dispose();
            return objDeviceSettings;
        }
        #endregion GetAutoMailSettings

    }
}
