using System;
using eTimeMate_Library.ClassObj;
using System.Data.OleDb;
using System.Data.SqlClient;

using System.IO;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public class DatabaseSettingsManagement : DatabaseGlobal
    {

        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;
        private AuditLogManagement objAuditLogManagement;

        public DatabaseSettingsManagement(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            this.objSessionSystemUser = objSystemUser;
            this.objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);
        }

        /// <summary>
        /// Reads the settings file only while DatabaseType is still null; once it is set, here or
        /// by a setter, the file is not read again. A missing file throws FileNotFoundException,
        /// and an empty file throws IndexOutOfRangeException.
        /// </summary>
        public string GetDatabaseType()
        {

            if (DatabaseType == null)
            {
                string pathGenSettings = AppDomain.CurrentDomain.BaseDirectory + "DatabaseSettings.txt";
                string[] GenSettingsArr = File.ReadAllLines(pathGenSettings);
                DatabaseType = GenSettingsArr[0];

                return DatabaseType;
            }
            else
                return DatabaseType;

        }
        /// <summary>
        /// Only clears the base-class connection reference; it does not close or dispose that
        /// connection.
        /// </summary>
        public void SaveDatabaseSettings()
        {
            objOleDbConnection = null;
        }

        public void SetDatabaseTypeSQLServer()
        {
            DatabaseType = "SQL Server";
        }

        public void SetIsCloudApp(bool IsCloudApplication)
        {
            IsCloudApp = IsCloudApplication;
        }
        public string GetAzureStorageConnectionString()
        {
            return AzureStorageConnectionString;
        }
        public bool GetIsCloudApp()
        {
            return IsCloudApp;
        }

        public void SetAzureStorageConnectionString(string _AzureStorageConnectionString)
        {
            AzureStorageConnectionString = _AzureStorageConnectionString;
        }
        /// <summary>
        /// Stores Environment.MachineName in upper case.
        /// </summary>
        public void UpdateMachineName()
        {
            MachineName = Environment.MachineName.ToString().ToUpper();
        }

        public void SetIsWebApplication()
        {
            IsWebApplication = true;
        }
        public void SetWebAppSqlClientSetting()
        {
            string pathGenSettings = AppDomain.CurrentDomain.BaseDirectory + "DatabaseSettings.txt";
            string[] GenSettingsArr = File.ReadAllLines(pathGenSettings);

            string DataBaseType = GenSettingsArr[0];
            string mdbFilePath = GenSettingsArr[1];
            string ServerName = GenSettingsArr[2];
            string DataBaseName = GenSettingsArr[3];
            string AuthType = GenSettingsArr[4];
            string UserName = GenSettingsArr[5];
            string UserPwd = GenSettingsArr[6];
            string ConnectionStringSQLClient = GenSettingsArr[7];
            string Cloud_ConnectionString_SQLClient = GenSettingsArr[8];
            string UseService = GenSettingsArr[9];
            string IsSQLClientAppStr = "false";
            // A file without an eleventh line falls back to false. Convert.ToBoolean accepts true
            // or false in any casing and throws FormatException on any other text.
            try
            {
                IsSQLClientAppStr = GenSettingsArr[10];  // Incase someone is using older PayrollDatabaseSettings file
            }
            catch (Exception)
            {
                IsSQLClientAppStr = "false";
            }

            IsSQLClientApp = Convert.ToBoolean(IsSQLClientAppStr);
            // The connection string is built only from the server, database, user name and
            // password lines; the other entries read above do not affect it.
            WebApp_ConnectionString_SQLClient = "Data Source=" + ServerName + ";Initial Catalog=" + DataBaseName + ";UID=" + UserName + ";password=" + UserPwd + ";";

        }

        public void SetIsSQLClientApp(bool _IsSQLClientApp)
        {
            IsSQLClientApp = _IsSQLClientApp;
        }
        /// <summary>
        /// Overload that skips the file: it forces SQL Server, turns on the SQL client flag and
        /// stores the given connection string as is.
        /// </summary>
        public void SetWebAppSqlClientSetting(string sqlclientConnectionString)
        {


            DatabaseType = "SQL Server";
            IsSQLClientApp = true;
            WebApp_ConnectionString_SQLClient = sqlclientConnectionString;
        }


        public void UpdateMultiDomainConnectionString(string ConnectionString)
        {
            MultiDomainConnectionString = ConnectionString;
        }

        /// <summary>
        /// Returns the value last stored by UpdateMultiDomainConnectionString.
        /// </summary>
        public string GetMultiDomainConnectionString(string ConnectionString)
        {
            return MultiDomainConnectionString;
        }

        public void SetRootAllAccountAppFolder(string strRootAllAccountAppFolder)
        {
            RootAllAccountAppFolder = strRootAllAccountAppFolder;
        }

        public string GetRootAllAccountAppFolder()
        {
            return RootAllAccountAppFolder;
        }

        public string GetMSAccessSourceFile()
        {
            string pathGenSettings = AppDomain.CurrentDomain.BaseDirectory + "DatabaseSettings.txt";
            string[] GenSettingsArr = File.ReadAllLines(pathGenSettings);
            DatabaseType = GenSettingsArr[0];
            string pStrMdbFilePath = GenSettingsArr[1];
            if (pStrMdbFilePath == "")
                pStrMdbFilePath = AppDomain.CurrentDomain.BaseDirectory + "SmartOffice.mdb";
            return pStrMdbFilePath;
        }


        public void SetCloud_ConnectionString_SQLClient(string _Cloud_ConnectionString_SQLClient)
        {
            Cloud_ConnectionString_SQLClient = _Cloud_ConnectionString_SQLClient;
        }

    }
}
