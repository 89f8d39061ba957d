/*
 * Reads and writes single-value settings and screen-visibility flags in the database for one part
 * of a settings data-access class. Most methods build a SELECT or UPDATE statement from a table
 * name and a column name, then hand it to inherited eTime_ helpers along with an account name,
 * which is empty by default. One method copies the first row of CustomizeFormatSettings into a
 * report-format object and puts defaults where nullable columns hold DBNull. The ESS visibility
 * methods upsert a row keyed by screen name and category: they count matching rows first, then
 * either update them or insert one. The async methods follow their synchronous counterparts but
 * await async helpers.
 */
using eTimeMate;
using eTimeMate_Library.ClassObj;
using log4net;
using System;
using System.Data;
using System.Linq;
using System.Threading.Tasks;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class SettingsDAL : DatabaseGlobal
    {
        /// <summary>
        /// Fills the result from the first row of CustomizeFormatSettings only, and ignores any
        /// further rows. When the table is empty, the object is returned with its default property
        /// values.
        /// </summary>
        public CustomizeFormatSettingsReport GetCustomizeFormatSettingsReportDetails()
        {
            CustomizeFormatSettingsReport objCustomizeFormatSettingsReport = new CustomizeFormatSettingsReport();
            string strSQL = "select * from CustomizeFormatSettings";
            DataTable dt = eTime_ReturnDataTable(strSQL);
            // With no rows, nothing below runs and the freshly constructed object is returned as
            // is.
            if (dt.Rows.Count > 0)
            {
                // Convert.ToInt16 throws on DBNull, so IsThirdPartyFormat, ShowHeader and IsPrefix
                // must hold a value. The columns read further down with an explicit DBNull check
                // may be NULL.
                objCustomizeFormatSettingsReport.IsThirdPartyFormat = Convert.ToInt16(dt.Rows[0]["IsThirdPartyFormat"]);
                // ToString on a DBNull cell yields an empty string, so a NULL text column comes
                // back as "" rather than null.
                objCustomizeFormatSettingsReport.DataField1 = dt.Rows[0]["DataField1"].ToString();
                objCustomizeFormatSettingsReport.DataField2 = dt.Rows[0]["DataField2"].ToString();
                objCustomizeFormatSettingsReport.DataField3 = dt.Rows[0]["DataField3"].ToString();
                objCustomizeFormatSettingsReport.DataField4 = dt.Rows[0]["DataField4"].ToString();
                objCustomizeFormatSettingsReport.DataField5 = dt.Rows[0]["DataField5"].ToString();
                objCustomizeFormatSettingsReport.DataField6 = dt.Rows[0]["DataField6"].ToString();
                objCustomizeFormatSettingsReport.DataField7 = dt.Rows[0]["DataField7"].ToString();
                objCustomizeFormatSettingsReport.DataField8 = dt.Rows[0]["DataField8"].ToString();
                objCustomizeFormatSettingsReport.DataField9 = dt.Rows[0]["DataField9"].ToString();

                objCustomizeFormatSettingsReport.DataField1Header = dt.Rows[0]["DataField1Header"].ToString();
                objCustomizeFormatSettingsReport.DataField2Header = dt.Rows[0]["DataField2Header"].ToString();
                objCustomizeFormatSettingsReport.DataField3Header = dt.Rows[0]["DataField3Header"].ToString();
                objCustomizeFormatSettingsReport.DataField4Header = dt.Rows[0]["DataField4Header"].ToString();
                objCustomizeFormatSettingsReport.DataField5Header = dt.Rows[0]["DataField5Header"].ToString();
                objCustomizeFormatSettingsReport.DataField6Header = dt.Rows[0]["DataField6Header"].ToString();
                objCustomizeFormatSettingsReport.DataField7Header = dt.Rows[0]["DataField7Header"].ToString();
                objCustomizeFormatSettingsReport.DataField8Header = dt.Rows[0]["DataField8Header"].ToString();
                objCustomizeFormatSettingsReport.DataField9Header = dt.Rows[0]["DataField9Header"].ToString();

                objCustomizeFormatSettingsReport.DataField1Format = dt.Rows[0]["DataField1Format"].ToString();
                objCustomizeFormatSettingsReport.DataField2Format = dt.Rows[0]["DataField2Format"].ToString();
                objCustomizeFormatSettingsReport.DataField3Format = dt.Rows[0]["DataField3Format"].ToString();
                objCustomizeFormatSettingsReport.DataField4Format = dt.Rows[0]["DataField4Format"].ToString();
                objCustomizeFormatSettingsReport.DataField5Format = dt.Rows[0]["DataField5Format"].ToString();
                objCustomizeFormatSettingsReport.DataField6Format = dt.Rows[0]["DataField6Format"].ToString();
                objCustomizeFormatSettingsReport.DataField7Format = dt.Rows[0]["DataField7Format"].ToString();
                objCustomizeFormatSettingsReport.DataField8Format = dt.Rows[0]["DataField8Format"].ToString();
                objCustomizeFormatSettingsReport.DataField9Format = dt.Rows[0]["DataField9Format"].ToString();

                objCustomizeFormatSettingsReport.DataField1PrefixText = dt.Rows[0]["DataField1PrefixText"].ToString();
                objCustomizeFormatSettingsReport.DataField2PrefixText = dt.Rows[0]["DataField2PrefixText"].ToString();
                objCustomizeFormatSettingsReport.DataField3PrefixText = dt.Rows[0]["DataField3PrefixText"].ToString();
                objCustomizeFormatSettingsReport.DataField4PrefixText = dt.Rows[0]["DataField4PrefixText"].ToString();
                objCustomizeFormatSettingsReport.DataField5PrefixText = dt.Rows[0]["DataField5PrefixText"].ToString();
                objCustomizeFormatSettingsReport.DataField6PrefixText = dt.Rows[0]["DataField6PrefixText"].ToString();
                objCustomizeFormatSettingsReport.DataField7PrefixText = dt.Rows[0]["DataField7PrefixText"].ToString();
                objCustomizeFormatSettingsReport.DataField8PrefixText = dt.Rows[0]["DataField8PrefixText"].ToString();
                objCustomizeFormatSettingsReport.DataField9PrefixText = dt.Rows[0]["DataField9PrefixText"].ToString();

                objCustomizeFormatSettingsReport.InText = dt.Rows[0]["InText"].ToString();
                objCustomizeFormatSettingsReport.OutText = dt.Rows[0]["OutText"].ToString();
                objCustomizeFormatSettingsReport.BreakInText = dt.Rows[0]["BreakInText"].ToString();
                objCustomizeFormatSettingsReport.BreakOutText = dt.Rows[0]["BreakOutText"].ToString();
                objCustomizeFormatSettingsReport.ShowHeader = Convert.ToInt16(dt.Rows[0]["ShowHeader"]);
                // A NULL CreateFileLastDownload becomes 0.
                objCustomizeFormatSettingsReport.CreateFileLastDownload = dt.Rows[0]["CreateFileLastDownload"] != DBNull.Value ? Convert.ToInt16(dt.Rows[0]["CreateFileLastDownload"]) : 0;
                // A stored date is formatted with seconds (yyyy-MM-dd HH:mm:ss), but the NULL
                // fallback has no seconds part. Code that parses this string must accept both
                // shapes.
                objCustomizeFormatSettingsReport.LastLogDownloadDate = dt.Rows[0]["LastLogDownloadDate"] == DBNull.Value ? "1900-01-01 00:00" : Convert.ToDateTime(dt.Rows[0]["LastLogDownloadDate"]).ToString("yyyy-MM-dd HH:mm:ss");
                objCustomizeFormatSettingsReport.FileNameFormat = (dt.Rows[0]["FileNameFormat"].ToString());
                objCustomizeFormatSettingsReport.IsPrefix = Convert.ToInt16(dt.Rows[0]["IsPrefix"]);
                objCustomizeFormatSettingsReport.PrefixText = dt.Rows[0]["PrefixText"].ToString();
                objCustomizeFormatSettingsReport.FileExtension = dt.Rows[0]["FileExtension"].ToString();
                objCustomizeFormatSettingsReport.FieldSeparator = dt.Rows[0]["FieldSeparator"].ToString();
                objCustomizeFormatSettingsReport.EmpCodeSuffixText = (dt.Rows[0]["EmpCodeSuffixText"] == DBNull.Value ? "" : dt.Rows[0]["EmpCodeSuffixText"].ToString());
                objCustomizeFormatSettingsReport.EmpDCodeSuffixText = (dt.Rows[0]["EmpDCodeSuffixText"] == DBNull.Value ? "" : dt.Rows[0]["EmpDCodeSuffixText"].ToString());
                objCustomizeFormatSettingsReport.IsCoFirstLatPunch = (dt.Rows[0]["IsCoFirstLatPunch"] != DBNull.Value ? Convert.ToInt16(dt.Rows[0]["IsCoFirstLatPunch"]) : 0);
            }
            // The table is disposed only after every field has been copied out of it.
            dt.Dispose();
            return objCustomizeFormatSettingsReport;
        }
        public void UpdateESSOptionRowScaler(string TableName, string FieldName, string FieldValue)
        {
            string strSQL = "Update " + TableName + " set  IsVisible=" + FieldValue + " where ScreenName=@ScreenName";
            eTime_ExecuteNonQuery_Parameterize(strSQL, "", ("@ScreenName", FieldName));
        }
        /// <summary>
        /// Uses the id only to look up a screen name, then writes visibility for the pair of that
        /// screen name and CategoryId. If the row at this id belongs to another category, a
        /// different row is updated or a new one is inserted.
        /// </summary>
        public void UpdateESSOptionRowScalerById(string VisibleInvisibleOpESSId, string FieldValue, string CategoryId)
        {
            string strSQL = "";
            string screenName = "";
            strSQL = "Select * from VisibleInvisibleOpESS  where VisibleInvisibleOpESSId=" + VisibleInvisibleOpESSId;
            // Rows[0] throws when no row has this id, so the id must exist before the call.
            screenName = eTime_ReturnDataTable(strSQL).Rows[0]["ScreenName"].ToString();
            strSQL = "Select count(*) from VisibleInvisibleOpESS  where ScreenName=@ScreenName and CategoryId=@CategoryId";
            // A count above zero updates all rows for the screen and category; zero inserts one
            // new row. The count and the write are separate statements.
            if (eTime_ExecuteScalarInt_Parameterize(strSQL, "", ("@ScreenName", screenName), ("@CategoryId", CategoryId)) > 0)
            {
                strSQL = "Update VisibleInvisibleOpESS set  IsVisible=" + FieldValue + " where ScreenName=@ScreenName and CategoryId=@CategoryId";
                eTime_ExecuteNonQuery_Parameterize(strSQL, "", ("@ScreenName", screenName), ("@CategoryId", CategoryId));
            }
            else
            {
                strSQL = "Insert into VisibleInvisibleOpESS(ScreenName,IsVisible,CategoryId) values(@ScreenName," + FieldValue + ",@CategoryId)";
                eTime_ExecuteNonQuery_Parameterize(strSQL, "", ("@ScreenName", screenName), ("@CategoryId", CategoryId));
            }
        }
        /// <summary>
        /// Same upsert as UpdateESSOptionRowScalerById, but the caller supplies the screen name
        /// directly, so no id lookup is needed. FieldValue again goes into the SQL as a literal.
        /// </summary>
        public void UpdateESSOptionRowScalerByScreenName(string ScreenName, string FieldValue, string CategoryId)
        {
            string strSQL = "Select count(*) from VisibleInvisibleOpESS  where ScreenName=@ScreenName and CategoryId=@CategoryId";
            if (eTime_ExecuteScalarInt_Parameterize(strSQL, "", ("@ScreenName", ScreenName), ("@CategoryId", CategoryId)) > 0)
            {
                strSQL = "Update VisibleInvisibleOpESS set  IsVisible=" + FieldValue + " where ScreenName=@ScreenName and CategoryId=@CategoryId";
                eTime_ExecuteNonQuery_Parameterize(strSQL, "", ("@ScreenName", ScreenName), ("@CategoryId", CategoryId));
            }
            else
            {
                strSQL = "Insert into VisibleInvisibleOpESS(ScreenName,IsVisible,CategoryId) values(@ScreenName," + FieldValue + ",@CategoryId)";
                eTime_ExecuteNonQuery_Parameterize(strSQL, "", ("@ScreenName", ScreenName), ("@CategoryId", CategoryId));
            }
        }
        /// <summary>
        /// Mobile counterpart of UpdateESSOptionRowScaler: it sets isVisibleMobile on every row
        /// with this screen name, in every category.
        /// </summary>
        public void UpdateMobileESSOptionRowScaler(string TableName, string FieldName, string FieldValue)
        {
            string strSQL = "Update " + TableName + " set  isVisibleMobile=" + FieldValue + " where ScreenName=@ScreenName";
            eTime_ExecuteNonQuery_Parameterize(strSQL, "", ("@ScreenName", FieldName));
        }
        /// <summary>
        /// Targets one row by VisibleInvisibleOpESSId, which is written as a quoted string literal.
        /// The statement runs on the given AccountName.
        /// </summary>
        public void UpdateMobileESSOptionRowScalerById(string TableName, string VisibleInvisibleOpESSId, string FieldValue, string CategoryId, string AccountName = "")
        {
            string strSQL = "Update " + TableName + " set  isVisibleMobile=" + FieldValue + " where VisibleInvisibleOpESSId='" + VisibleInvisibleOpESSId + "'";
            eTime_ExecuteNonQuery(strSQL, AccountName);
        }
        /// <summary>
        /// Writes one column on every row of TableName, since the statement has no WHERE. For
        /// LastLogDownloadDate the value goes in unquoted, so the caller must pass it as a complete
        /// SQL expression. Every other field is wrapped in single quotes: with FieldName X and
        /// FieldValue 5 the statement becomes "Update T set X='5'".
        /// </summary>
        public void UpdateSettingsScaler(string TableName, string FieldName, string FieldValue, string AccountName = "")
        {
            string strSQL = "";
            if (FieldName == "LastLogDownloadDate")
            {
                strSQL = "Update " + TableName + " set " + FieldName + "=" + FieldValue;
            }
            else
            {
                strSQL = "Update " + TableName + " set " + FieldName + "='" + FieldValue + "'";
            }
            eTime_ExecuteNonQuery(strSQL, AccountName);
        }

        /// <summary>
        /// A setting that addSettingsKeyField adds to MasterSettings; left null it is not added.
        /// </summary>
        public string IsBufferNightEndTimeSetting { get; set; }

        /// <summary>
        /// Adds the settings set on this object (IsBufferNightEndTimeSetting) to MasterSettings:
        /// the column is created when missing and takes the value set.
        /// </summary>
        public void addSettingsKeyField()
        {
            // Only a null value skips the write; an empty string still creates the column and
            // stores "".
            if (IsBufferNightEndTimeSetting != null)
            {
                // Runs before the update so that the column exists when the update names it. On
                // later calls the column is already there, and this call goes through the TryCatch
                // variant of the helper.
                eTime_ExecuteNonQueryWithTryCatch("alter table MasterSettings add IsBufferNightEndTimeSetting varchar(50)", "");
                // The value is bound as a parameter. With no WHERE, every MasterSettings row
                // receives it.
                eTime_ExecuteNonQuery_Parameterize("update MasterSettings set IsBufferNightEndTimeSetting=@IsBufferNightEndTimeSetting", "", ("@IsBufferNightEndTimeSetting", IsBufferNightEndTimeSetting));
            }
        }
        /// <summary>
        /// Logs at Info level through the log4net logger held in log. The message is prefixed with
        /// the local time in braces and followed by the company name.
        /// </summary>
        private void WriteLogFile(String strMessage, string CompanyName)
        {
            log.Info("{" + System.DateTime.Now.ToString() + "}" + strMessage + " and companyname-" + CompanyName);//log4net
        }
        private void WriteLog4(String Error)
        {
        }

        #region ConvertVB Functions
        /// <summary>
        /// The SELECT has no WHERE or ORDER BY, so these getters treat the settings table as a
        /// single row. The AccountName is passed straight to the helper.
        /// </summary>
        public string GetSettingsScaler(string TableName, string FieldName, string AccountName = "")
        {
            string strSQL = "Select " + FieldName + " from " + TableName;
            return eTime_ExecuteScalarStr(strSQL, AccountName);
        }
        /// <summary>
        /// Repairs a missing column on first read. SQL Server error 207 means "invalid column
        /// name", so the column is added as int and false is returned. Any other SqlException is
        /// rethrown unchanged.
        /// </summary>
        public bool GetSettingsScalerBool(string TableName, string FieldName, string AccountName = "")
        {
            try
            {
                string strSQL = "Select " + FieldName + " from " + TableName;
                return eTime_ExecuteScalarboolWithTryCatch(strSQL, AccountName);
            }
            catch (System.Data.SqlClient.SqlException e)
            {
                // Only the missing-column error is handled here; connection, permission or
                // missing-table errors still reach the caller.
                if (e.Number == 207)
                {
                    string strAlterCommand = "alter table " + TableName + " Add " + FieldName + " int";
                    eTime_ExecuteNonQuery(strAlterCommand, AccountName);
                    // The new column is NULL for existing rows, so later reads go through the
                    // helper with that NULL rather than hitting error 207 again.
                    return false;
                }
                else
                    throw;
            }
        }
        /// <summary>
        /// Runs the same read as GetSettingsScalerBool, but without the step that adds a missing
        /// column.
        /// </summary>
        public bool GetSettingsScalerBoolTryCatch(string TableName, string FieldName, string AccountName = "")
        {
            string strSQL = "Select " + FieldName + " from " + TableName;
            return eTime_ExecuteScalarboolWithTryCatch(strSQL, AccountName);
        }
        /// <summary>
        /// The int is formatted with ToString and written without quotes to every row of the table.
        /// The result comes from the bool scalar helper.
        /// </summary>
        public bool SetSettingsScaler(string TableName, string FieldName, int FieldValue, string AccountName = "")
        {
            string strSQL = "Update " + TableName + " set " + FieldName + "=" + FieldValue.ToString();
            return eTime_ExecuteScalarbool(strSQL, AccountName);
        }
        /// <summary>
        /// Every exception, whether from a missing column, a missing table or a failed connection,
        /// ends as false. Callers cannot tell a stored false from a failed read.
        /// </summary>
        public bool GetSettingsScalerTryCatchBool(string TableName, string FieldName, string AccountName = "")
        {
            try
            {
                string strSQL = "Select " + FieldName + " from " + TableName;
                return eTime_ExecuteScalarbool(strSQL, AccountName);
            }
            catch (Exception)
            {
            }
            return false;
        }
        /// <summary>
        /// Same single-column read as GetSettingsScaler, converted by the DateTime scalar helper.
        /// </summary>
        public DateTime GetSettingsScalerDateTime(string TableName, string FieldName, string AccountName = "")
        {
            string strSQL = "Select " + FieldName + " from " + TableName;
            return eTime_ExecuteScalarDateTime(strSQL, AccountName);
        }
        /// <summary>
        /// Builds the same statement as GetSettingsScaler and uses the same helper, so the two
        /// return the same value.
        /// </summary>
        public string GetSettingsScalerStr(string TableName, string FieldName, string AccountName = "")
        {
            string strSQL = "Select " + FieldName + " from " + TableName;
            return eTime_ExecuteScalarStr(strSQL, AccountName);
        }

        /// <summary>
        /// Async form of UpdateSettingsScaler with the same quoting rule: LastLogDownloadDate is
        /// written raw and other fields are quoted. Here AccountName has no default.
        /// </summary>
        public async Task UpdateSettingsScalerAsync(string TableName, string FieldName, string FieldValue, string AccountName)
        {
            string strSQL = "";
            if (FieldName == "LastLogDownloadDate")
            {
                strSQL = "Update " + TableName + " set " + FieldName + "=" + FieldValue;
            }
            else
            {
                strSQL = "Update " + TableName + " set " + FieldName + "='" + FieldValue + "'";
            }
            await eTime_ExecuteNonQueryAsync(strSQL, AccountName);
        }

        /// <summary>
        /// Async single-column reads; each has the same statement shape as its synchronous twin,
        /// and AccountName is required.
        /// </summary>
        public async Task<string> GetSettingsScalerAsync(string TableName, string FieldName, string AccountName)
        {
            string strSQL = "Select " + FieldName + " from " + TableName;
            return await eTime_ExecuteScalarStrAsync(strSQL, AccountName);
        }
        public async Task<bool> GetSettingsScalerBoolAsync(string TableName, string FieldName, string AccountName)
        {
            string strSQL = "Select " + FieldName + " from " + TableName;
            return await eTime_ExecuteScalarboolAsync(strSQL, AccountName);
        }
        public async Task<DateTime> GetSettingsScalerDateTimeAsync(string TableName, string FieldName, string AccountName)
        {
            string strSQL = "Select " + FieldName + " from " + TableName;
            return await eTime_ExecuteScalarDateTimeAsync(strSQL, AccountName);
        }
        public async Task<string> GetSettingsScalerStrAsync(string TableName, string FieldName, string AccountName)
        {
            string strSQL = "Select " + FieldName + " from " + TableName;
            return await eTime_ExecuteScalarStrAsync(strSQL, AccountName);
        }
        /// <summary>
        /// Async form of SetSettingsScaler. It runs the statement as a non-query and returns no
        /// result.
        /// </summary>
        public async Task SetSettingsScalerAsync(string TableName, string FieldName, int FieldValue, string AccountName)
        {
            string strSQL = "Update " + TableName + " set " + FieldName + "=" + FieldValue.ToString();
            await eTime_ExecuteNonQueryAsync(strSQL, AccountName);
        }
        /// <summary>
        /// First stores 1 wherever IsIncludeWOAInAbsent is NULL, so an unset value is saved and
        /// counted as on. The value is then read through GetSettingsScalerBool on the same account.
        /// </summary>
        public bool IsIncludeWOAInAbsent(string CloudAccountName = "")
        {
            string strSQL = "Update mastersettings set IsIncludeWOAInAbsent=1 where IsIncludeWOAInAbsent is null";
            eTime_ExecuteNonQuery(strSQL, CloudAccountName);
            return GetSettingsScalerBool("mastersettings", "IsIncludeWOAInAbsent", CloudAccountName);
        }
        /// <summary>
        /// Reads the flag on the default empty account name, with no NULL defaulting step.
        /// </summary>
        public bool IsKeepWOPCountInPresentCount()
        {
            string strSQL = "select IsKeepWOPCountInPresentCount from MasterSettings";
            return eTime_ExecuteScalarbool(strSQL, "");
        }
        /// <summary>
        /// Runs the caller's SQL text as given on the default empty account. The next two methods
        /// return the same scalar as an int and as a DateTime.
        /// </summary>
        public string GetScalerValue(string strSQL)
        {
            return eTime_ExecuteScalarStr(strSQL, "");
        }
        public int GetScalerValuelong(string strSQL)
        {
            return eTime_ExecuteScalarInt(strSQL, "");
        }
        public DateTime GetScalerValueDateTime(string strSQL)
        {
            return eTime_ExecuteScalarDateTime(strSQL, "");
        }
        /// <summary>
        /// Any exception yields "", the same value an empty stored string would give.
        /// </summary>
        public string GetScalerValueWithTryCatch(string strSQL)
        {
            try
            {
                return eTime_ExecuteScalarStr(strSQL, "");
            }
            catch (Exception)
            {
                return "";
            }
        }
        public MasterDetail GetESSOpSettingsDetails()
        {
            MasterDetail MD = new MasterDetail();
            try
            {
                string strSQL = "select * from VisibleInvisibleOpESS";
                DataTable dt = eTime_ReturnDataTable(strSQL);
                if (dt.Rows.Count > 0)
                {

                    dt.Dispose();
                }
            }
            catch (Exception)
            {
            }
            return MD;
        }
        /// <summary>
        /// Returns the object held in objMasterSettingsDetail without running a query.
        /// </summary>
        public MasterDetail GetGlobalMasterSettingsDetails(string AccountName = "")
        {
            return objMasterSettingsDetail;
        }
        #endregion
    }
}
