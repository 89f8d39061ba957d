/*
 * Imports leave entries from an uploaded file and reports the outcome in a Telerik alert. The
 * Import click saves the first uploaded file on the server, passes its path and the session user's
 * login name to EmployeeLeaveEntryDAL, and shows the returned count of imported leaves along with
 * any error text. The Close click registers a client script that closes the import window after
 * the next client load.
 */
using eTimeMate_Library;
using eTimeMate_Library.Data_Access_Layler;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public class ImportEmployeeLeaveEntries : System.Web.UI.Page
{
    protected Telerik.Web.UI.RadScriptManager RadScriptManager1;
    protected Telerik.Web.UI.RadWindowManager RadWindowManager1;
    protected Telerik.Web.UI.RadAjaxManager RadAjaxManager1;
    protected Telerik.Web.UI.RadAjaxLoadingPanel ralp;
    protected System.Web.UI.WebControls.HyperLink lnk_FileFormat;
    protected Telerik.Web.UI.RadAsyncUpload fleup_Path;
    protected System.Web.UI.WebControls.Label Label1;
    protected Telerik.Web.UI.RadButton btn_Import;
    protected Telerik.Web.UI.RadButton btn_Close;
    protected System.Web.UI.WebControls.Panel Panel1;
    protected Telerik.Web.UI.RadWindow ImportDialog;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
    }

    protected void btn_Import_OnClick(object sender, EventArgs e)
    {
        ImportLeaveEntries();
    }

    private void ImportLeaveEntries()
    {
        bool IsAutoDeduct = false;
        eTimeMate_Library.ClassObj.SystemUser objSystemUser = Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser;
        // Nothing happens when no file was uploaded; if several were, only the first is used.
        if (fleup_Path.UploadedFiles.Count > 0)
        {
            Telerik.Web.UI.UploadedFile File = fleup_Path.UploadedFiles[0];
            // GetFileName keeps only the file-name part of the uploaded name, and the true
            // argument overwrites an existing file of the same name in FileUpload_PostedFile.
            File.SaveAs(Server.MapPath("FileUpload_PostedFile//" + System.IO.Path.GetFileName(File.GetName())), true);
            string ImportFilePath = Server.MapPath("FileUpload_PostedFile//" + System.IO.Path.GetFileName(File.GetName()));

            EmployeeLeaveEntryDAL objEmployeeLeaveEntryDAL = new EmployeeLeaveEntryDAL(null, HttpContext.Current.Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);
            // Imported entries are always marked as not auto-deducted; the tuple returned holds
            // the imported count and any error text.
            var result = objEmployeeLeaveEntryDAL.ImportEmpoyeeLeaveEntries(ImportFilePath, objSystemUser.LoginName, IsAutoDeduct);
            int totalcount = result.Item1;
            string dberrorstring = result.Item2;
            // Rows can fail while others succeed, so a non-empty error string is shown together
            // with the count of those that did import.
            if (!string.IsNullOrWhiteSpace(dberrorstring))
            {
                MessageBox("Total " + totalcount + " Leaves Imported Successfully. and below error occured for the remaining leave." + Environment.NewLine + Environment.NewLine + dberrorstring);
            }
            else
            {
                MessageBox("Total " + totalcount + " Leaves Imported Successfully.");
            }
        }
    }

    private void MessageBox(string str)
    {
        // Apostrophes and periods are stripped before newlines become ".</br>", so only the
        // periods added here stay: "Imported Successfully." shows as "Imported Successfully".
        str = str.Replace("'", "").Replace(".", "").Replace(Environment.NewLine, ".</br>");
        RadWindowManager1.RadAlert(str, 400, 40, "Import Employee Leave Entries", "");
    }

    protected void btn_Close_OnClick(object sender, EventArgs e)
    {
        // The function unregisters itself after running, so the window is closed once, on the load
        // that follows this postback.
        String script = "function f(){$find(\"" + ImportDialog.ClientID + "\").close(); Sys.Application.remove_load(f);} Sys.Application.add_load(f);";
        System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "ShowRadWindow", script, true);
    }
}
