/*
 * Makes a database backup on request and sends it to the browser as a download. A fresh visit
 * deletes and recreates the FileUpload_PostedFile folder, clearing earlier backups. The click
 * checks the entered password against a fixed string. On a match, the database writes a backup
 * file named by the current timestamp into that folder, and the page writes that file as an
 * attachment and ends the response.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using eTimeMate_Library.Data_Access_Layler;
using System.IO;
using eTimeMate_Library.ClassObj;

public partial class TakeDatabaseBakcup : System.Web.UI.Page
{
	#region--Pageload--

	protected void Page_Load(object sender, EventArgs e)
	{
        if (!IsPostBack)
        {
            // The folder is cleared and recreated only when it already exists; if it is absent,
            // nothing is created here.
            if (System.IO.Directory.Exists(AppDomain.CurrentDomain.BaseDirectory + "//FileUpload_PostedFile"))
            {
                System.IO.Directory.Delete(AppDomain.CurrentDomain.BaseDirectory + "//FileUpload_PostedFile", true);
                System.IO.Directory.CreateDirectory(AppDomain.CurrentDomain.BaseDirectory + "//FileUpload_PostedFile");
            }
        }
	}
	#endregion

	#region--button_click--

	protected void btn_TakeBackup_Click(object sender, EventArgs e)
	{
        // The button is re-enabled only on the backup branch, so after a wrong password it comes
        // back disabled.
        btn_TakeBackup.Enabled = false;

        SettingsDAL objDALSetting = new SettingsDAL(null, Session["objSystemUser"] as SystemUser);
        objDALSetting.GetCloudApp();

        if (txt_Password.Text == "<BACKUP_PASSWORD>")
        {
            DatabaseSettingsDAL objDAL = new DatabaseSettingsDAL(null, Session["objSystemUser"] as SystemUser);
            // The timestamp, for example 20240315093000, names the backup file that the database
            // writes to FileUpload_PostedFile and the page then sends.
            String dateFieldName = DateTime.Now.ToString("yyyyMMddHHmmss");
            // The name is kept in the hidden field so the download step reads the same file name
            // the backup used.
            hdn_DateFieldName.Value = dateFieldName;
            objDAL.BackupSQLServerDatabase(Server.MapPath("~//FileUpload_PostedFile//" + dateFieldName));


            if (!string.IsNullOrWhiteSpace(hdn_DateFieldName.Value))
            {
                btn_TakeBackup.Enabled = true;

                string FileName = hdn_DateFieldName.Value;
                // Clear drops any page output already buffered, so the response holds only the
                // file bytes.
                Response.Clear();
                Response.ContentType = "application/CSV";
                Response.AddHeader("content-disposition", "attachment; filename=\"" + FileName + "\"");
                Response.WriteFile(Server.MapPath("~//FileUpload_PostedFile//" + FileName));
                // End stops the request here, so the page markup is not rendered after the file.
                Response.End();
            }

        }
        else
        {
            // No backup is made and no file is sent when the password does not match.
            lbl_Message.Text = "Wrong Password";
        }
      
		

	}

	#endregion
}
