/*
 * Lists the files in the backup folder, whose path comes from the MasterSettings AutoBackuppath
 * setting, in a Telerik grid, and restores a database from each selected file.
 * Grid_BackFiles_NeedDataSource rebuilds the file list through PopulateGrid. The database name
 * comes from the fourth line of DatabaseSettings.txt. For every selected row, btn_Restore_OnClick
 * builds one T-SQL batch and runs it through LoggingDAL, then shows the returned string in a
 * RadAlert.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using eTimeMate_Library.ClassObj;
using Telerik.Web.UI;
using System.Collections.Generic;
using System.Data;
using System.IO;
using eTimeMate_Library.Data_Access_Layler;

public partial class RestoreBackUpDatabase : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
        protected void Page_Load(object sender, EventArgs e)
        {
        }

        protected void RadGrid_ItemCreated(object sender, GridItemEventArgs e)
        {
            if (e.Item is GridPagerItem)
            {
                // For pager items only, the page-size combo's items are replaced with five fixed
                // sizes, and each item carries the owning table view's client ID.
                var pageSizeCombo = (RadComboBox)e.Item.FindControl("PageSizeComboBox");
                Dictionary<string, string> lstValue = new Dictionary<string, string>()
                    {
                        {"10","10"},
                        {"50","50"},
                        {"100","100"},
                        {"500","500"},
                        {"800","800"}
                };
                pageSizeCombo.Items.Clear();
                foreach (KeyValuePair<string, string> lst in lstValue)
                {
                    RadComboBoxItem item = new RadComboBoxItem
                    {
                        Text = lst.Key,
                        Value = lst.Value
                    };
                    item.Attributes.Add("ownerTableViewId", e.Item.OwnerTableView.ClientID);
                    pageSizeCombo.Items.Add(item);
                }
                // Marks the entry whose value equals the table view's current PageSize.
                pageSizeCombo.FindItemByValue(e.Item.OwnerTableView.PageSize.ToString()).Selected = true;
            }
        }
        protected void btn_Restore_OnClick(object sender, EventArgs e)
        {
            SettingsDAL odbcHelper = new SettingsDAL((TenantDbContext)null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
            string strFilePath = odbcHelper.GetSettingsScaler("MasterSettings", "AutoBackuppath", "");
            
            string strDatabaseSettingFile = Server.MapPath("DatabaseSettings.txt");
            string[] readText = System.IO.File.ReadAllLines(strDatabaseSettingFile);
            // Index 3 is the fourth line, so the settings file needs at least four lines.
            string strDatabaseName = readText[3].ToString();
            // Rows are restored one after another into the same database, so with several rows
            // selected the last file processed is what remains.
            foreach (GridDataItem item in Grid_BackFiles.SelectedItems)
            {
                string filename = Convert.ToString(item.GetDataKeyValue("FileName"));
                // Single quotes are doubled because the path is placed inside the quoted
                // DISK='...' literal.
                string strBackupFile = (strFilePath + "\\" + filename).Replace("'", "''");
                // Switching to master moves the session off the target database. SINGLE_USER WITH
                // ROLLBACK IMMEDIATE rolls back other connections so RESTORE gets exclusive use.
                // REPLACE overwrites the existing database, and MULTI_USER then reopens it.
                string strQuery = "USE MASTER " +
                               "ALTER DATABASE " + strDatabaseName + " SET SINGLE_USER WITH ROLLBACK IMMEDIATE; " +
                               "RESTORE DATABASE " + strDatabaseName + " FROM DISK='" + strBackupFile + "' WITH REPLACE ; " +
                               "ALTER DATABASE " + strDatabaseName + " SET MULTI_USER WITH ROLLBACK IMMEDIATE ; " +
                               "USE " + strDatabaseName;
                LoggingDAL odbcHelper1 = new LoggingDAL((TenantDbContext)null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
                // Whatever string ExcuteNonQuery returns is shown as is, one alert per file.
                string strResult = odbcHelper1.ExcuteNonQuery(strQuery);
                MessageBox(strResult);
            }

        }

        protected void Grid_BackFiles_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            PopulateGrid();
        }
        private void PopulateGrid()
        {
            DataTable dtBackup = new DataTable();
            dtBackup.Columns.Add(new DataColumn("FileName"));
            dtBackup.Columns.Add(new DataColumn("FileModifiedDate"));
            dtBackup.Columns.Add(new DataColumn("FileType"));
            dtBackup.Columns.Add(new DataColumn("FilePath"));
            SettingsDAL settingsDAL = new SettingsDAL((TenantDbContext)null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
            string strFilePath = settingsDAL.GetSettingsScaler("MasterSettings", "AutoBackuppath", "");
            // With a null or empty path, the grid binds to a table that has columns but no rows.
            if (strFilePath != "" && strFilePath != null)
            {
                string[] files = Directory.GetFiles(strFilePath);
                foreach (string file in files)
                {
                    FileInfo fileLoc = new FileInfo(file);
                    // The FileModifiedDate column holds the file's creation time, formatted
                    // day-month-year with 24-hour time.
                    dtBackup.Rows.Add(fileLoc.Name, fileLoc.CreationTime.ToString("dd-MM-yyyy HH:mm:ss"), fileLoc.Extension, strFilePath);
                }
            }

            // Only the DataSource is set here, because this runs from the NeedDataSource event.
            Grid_BackFiles.DataSource = dtBackup;

        }
        private void MessageBox(string str)
        {
            // The alert is 500 wide by 40 high, titled "Message", and every message uses the
            // success image.
            RadWindowManager1.RadAlert(str, 500, 40, "Message", "", "Images//success.png");
        }


}
