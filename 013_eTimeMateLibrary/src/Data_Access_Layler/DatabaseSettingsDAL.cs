using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.IO;
using eTimeMate;
using eTimeMate_Library.ClassObj;

namespace eTimeMate_Library.Data_Access_Layler
{
    /// <summary>
    /// Database-level operations behind the settings, backup and service screens: the database
    /// kind, reconnecting after DatabaseSettings.txt changes or for another account, and SQL
    /// Server backup and log shrink.
    /// </summary>
    public class DatabaseSettingsDAL : DatabaseGlobal
    {
        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;

        public DatabaseSettingsDAL(TenantDbContext tenant = null, SystemUser objSystemUser = null) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
        }

        /// <summary>
        /// "SQL Server", "MS Access" or "Oracle". Read from the first line of DatabaseSettings.txt
        /// only while no connection has set it yet; after that the value in use is returned.
        /// </summary>
        public string GetDatabaseType()
        {
            if (string.IsNullOrEmpty(DatabaseType))
            {
                string[] strParameters = File.ReadAllLines(AppDomain.CurrentDomain.BaseDirectory + "DatabaseSettings.txt");
                DatabaseType = strParameters[0];
            }
            return DatabaseType;
        }

        /// <summary>
        /// Called after DatabaseSettings.txt has been rewritten: the current OleDb connection is
        /// dropped, so the next command connects with the new settings.
        /// </summary>
        public void SaveDatabaseSettings()
        {
            CloseDBConnection();
            objOleDbConnection = null;
        }

        /// <summary>
        /// Connects to the database described by AccountPath\DatabaseSettings.txt (one account
        /// folder of a multi-account service), closing the current connection first.
        /// </summary>
        public void ChangeDatabase(string AccountPath)
        {
            CloseDBConnection();
            ConnctToDB(AccountPath);
        }

        public void CloseDBConnection()
        {
            if (objOleDbConnection != null)
            {
                objOleDbConnection.Close();
            }
        }

        /// <summary>
        /// Adds the FTP upload columns to the monthly device log tables of FromDate and ToDate
        /// (DeviceLogs_M_yyyy). A column that already exists is left as it is.
        /// </summary>
        public void CreateTableComun_IsFTPUpload(string FromDate, string ToDate)
        {
            string[] strTables = { "DeviceLogs_" + Convert.ToDateTime(FromDate).ToString("M_yyyy"), "DeviceLogs_" + Convert.ToDateTime(ToDate).ToString("M_yyyy") };
            foreach (string strTable in strTables)
            {
                if (DatabaseType == "Oracle")
                {
                    eTime_ExecuteNonQueryWithTryCatch("alter table " + strTable + " add (IsFTPUpload number(10,0))", CloudAccountName);
                    eTime_ExecuteNonQueryWithTryCatch("alter table " + strTable + " add (FTPUploadOn timestamp)", CloudAccountName);
                }
                else
                {
                    eTime_ExecuteNonQueryWithTryCatch("alter table " + strTable + " Add IsFTPUpload int", CloudAccountName);
                    eTime_ExecuteNonQueryWithTryCatch("alter table " + strTable + " Add FTPUploadOn DateTime", CloudAccountName);
                }
            }
        }

        /// <summary>
        /// Full backup of the connected SQL Server database to strBackupPath, a path on the
        /// database server. WITH INIT replaces an earlier backup in the same file, so a restore
        /// from that file gets this backup.
        /// </summary>
        public void BackupSQLServerDatabase(string strBackupPath)
        {
            string strSql = "BACKUP DATABASE " + GetBracketedDatabaseName() + " TO DISK=@BackupPath WITH INIT";
            if (IsCloudApp || IsSQLClientApp)
            {
                eTime_ExecuteParametrizeQuery_Cloud(strSql, new List<SqlParameter> { new SqlParameter("@BackupPath", strBackupPath) }, CloudAccountName);
                return;
            }
            if (objOleDbConnection == null || objOleDbConnection.State == System.Data.ConnectionState.Closed || objOleDbConnection.State == System.Data.ConnectionState.Broken)
            {
                ConnctToDB();
            }
            // OleDb binds by position: the marker is ?.
            using (OleDbCommand cmd = new OleDbCommand(strSql.Replace("@BackupPath", "?"), objOleDbConnection))
            {
                cmd.CommandTimeout = 0;
                cmd.Parameters.AddWithValue("@BackupPath", strBackupPath);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Shrinks the transaction log of the connected database to 5 MB: recovery is set to
        /// SIMPLE so the log can be truncated, the log file is shrunk, and recovery is set back to
        /// FULL.
        /// </summary>
        public void ShrinkDatabase()
        {
            string strDatabaseName = GetBracketedDatabaseName();
            string strLogFileName = eTime_ExecuteScalarStr("select name from sys.database_files where type_desc='LOG'", CloudAccountName);
            string strSql = "ALTER DATABASE " + strDatabaseName + " SET RECOVERY SIMPLE;DBCC SHRINKFILE ([" + strLogFileName.Replace("]", "]]") + "], 5);ALTER DATABASE " + strDatabaseName + " SET RECOVERY FULL;";
            eTime_ExecuteNonQueryWithOutFilter(strSql, CloudAccountName);
        }

        /// <summary>
        /// The connected database's name in brackets, with any "]" doubled, for statements that
        /// take the name as an identifier.
        /// </summary>
        private string GetBracketedDatabaseName()
        {
            return "[" + eTime_ExecuteScalarStr("select DB_NAME()", CloudAccountName).Replace("]", "]]") + "]";
        }
    }
}
