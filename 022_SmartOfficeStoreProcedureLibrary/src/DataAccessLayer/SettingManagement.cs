/*
 * Reads and writes single configuration values by building "Select field from table" or "Update
 * table set field=value" text and passing it, with an optional account name, to the inherited
 * scalar helpers of DatabaseGlobal. It also loads SMTP mail settings from the MailDetails table
 * and exposes setters for connection strings and the cloud flag held in DatabaseGlobal. TableName
 * and FieldName go into the SQL text exactly as given, so callers must pass real table and column
 * names.
 */
using eTimeMate_Library;
using System;
using System.Data;
using System.Linq;
using eTimeMate_Library.ClassObj;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public class SettingManagement : DatabaseGlobal
    {

        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;
        AuditLogManagement objAuditLogManagement;

        public SettingManagement(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);
        }

        /// <summary>
        /// The account name, empty by default, is passed to the base helper unchanged.
        /// </summary>
        public string GetSettingsScaler(string TableName, string FieldName, string AccountName = "")
        {
                string SQl = "Select " + FieldName + " from " + TableName;
               
                string Retval = SmartOfficePayroll_ExecuteScalarString(SQl,AccountName);
                return Retval;
        }


		public bool GetSettingsScalerBool(string TableName, string FieldName, string AccountName = "")
		{
            string SQl = "Select " + FieldName + " from " + TableName;
            
			bool Retval = SmartOfficePayroll_ExecuteScalarBool(SQl,AccountName);
			return Retval;
		}
		/// <summary>
		/// Has no exception handling of its own, so errors from the helper reach the caller;
		/// GetSettingsScalerTryCatchBool is the variant that catches them.
		/// </summary>
		public bool GetSettingsScalerBoolTryCatch(string TableName, string FieldName, string AccountName = "")
        {
                string SQl = "Select " + FieldName + " from " + TableName;
               
                bool Retval = SmartOfficePayroll_ExecuteScalarBool(SQl,AccountName);
                return Retval;
        }
        /// <summary>
        /// The update has no WHERE clause, so it sets the field on every row of the table. It runs
        /// through the boolean scalar helper, and the caller receives whatever that helper returns.
        /// </summary>
        public bool SetSettingsScaler(string TableName, string FieldName, int FieldValue, string AccountName = "")
        {
                string SQl = "Update " + TableName + " set " + FieldName + "=" + FieldValue.ToString();
                
                bool Retval = SmartOfficePayroll_ExecuteScalarBool(SQl,AccountName);
                return Retval;
        }
        /// <summary>
        /// Assigns a static member of DatabaseGlobal, so the new string applies to every
        /// DatabaseGlobal-derived instance in the process, not just this one.
        /// </summary>
        public void SetMultiDomainConnectionString(string ConnectionString)
        {
            DatabaseGlobal.MultiDomainConnectionString = ConnectionString;
        }
        public void SetSQLRLSConnectionString(string ConnectionString)
        {
            DatabaseGlobal.SQLRLSConnectionString = ConnectionString;
        }
        /// <summary>
        /// Performs the same read as GetSettingsScalerBool, but catches any exception, such as a
        /// missing table or column, and returns false. A false result can therefore mean either a
        /// stored false or a failed read.
        /// </summary>
        public bool GetSettingsScalerTryCatchBool(string TableName, string FieldName, string AccountName = "")
        {
            try
            {
                string SQl = "Select " + FieldName + " from " + TableName;

                bool Retval = SmartOfficePayroll_ExecuteScalarBool(SQl,AccountName);
                return Retval;
            }
            catch (Exception )
            {
                return false;
            }
        }

        public DateTime GetSettingsScalerDateTime(string TableName, string FieldName, string AccountName = "")
        {
                string SQl = "Select " + FieldName + " from " + TableName;
               
                DateTime Retval = SmartOfficePayroll_ExecuteScalarDateTime(SQl,AccountName);
                return Retval;
        }

		public string GetSettingsScalerStr(string TableName, string FieldName, string AccountName = "")
		{
			string SQl = "Select " + FieldName + " from " + TableName;
			string Retval = SmartOfficePayroll_ExecuteScalarString(SQl,AccountName);
			return Retval;
		}

        /// <summary>
        /// Maps the first row of MailDetails onto an SMTPMailSetting and decrypts the stored
        /// password with CommonFunction.Decrypt. If there is no row, or if any step throws
        /// (decryption included), the exception is discarded and the object comes back holding only
        /// the fields set before the failure.
        /// </summary>
        public SMTPMailSetting GetMailSettingsDetails(string AccountName = "")
        {

            SMTPMailSetting objMailSetting = new SMTPMailSetting();
            try
            {
                string SQL = "select * from MailDetails";
                
                DataTable dt = SmartOfficePayroll_ReturnDataTable(SQL,AccountName);
               
                if (dt.Rows.Count > 0)
                {
                    objMailSetting.EnableSSL = Convert.ToInt16(dt.Rows[0]["EnableSSL"]);
                    objMailSetting.SenderEmail = dt.Rows[0]["email"].ToString();
                    objMailSetting.HostName = dt.Rows[0]["SMTPHost"].ToString();
                    objMailSetting.SMTPPort = dt.Rows[0]["Port"].ToString();
                    objMailSetting.SenderEmailUserName = dt.Rows[0]["SMTPUserName"].ToString();
                    objMailSetting.SenderEmailPassword =CommonFunction.Decrypt(dt.Rows[0]["SMTPPassword"].ToString());
                    objMailSetting.DisplayName = dt.Rows[0]["DisplayName"].ToString() == null ? "" : dt.Rows[0]["DisplayName"].ToString();
                    objMailSetting.DomainName = dt.Rows[0]["DomainName"].ToString() == null ? "" : dt.Rows[0]["DomainName"].ToString();
                }
                dt.Dispose();
            }
            catch (Exception)
            {

            }
            return objMailSetting;

        }

        /// <summary>
        /// Reads the inherited IsCloudApp member, which SetIsCloudApp writes.
        /// </summary>
        public bool GetCloudApp()
        {
            return IsCloudApp;
        }

        public void SetIsCloudApp(bool _IsCloudApp)
        {
            IsCloudApp = _IsCloudApp;
        }

    }
}
