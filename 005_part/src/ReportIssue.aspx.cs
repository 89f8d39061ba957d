/*
 * Lists, adds and deletes issue reports in a ClientIssues table reached through the OLE DB
 * connection string named "ReportIssue". The list shows only rows whose ActivationCode matches the
 * license record read through SettingsDAL. The grid's update command saves the edit form as a new
 * row with status "Open" and the bytes of an optional attachment. Delete removes a row by
 * ClientIssueId. Both actions rebind the grid and show an alert.
 */
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Telerik.Web.UI;
using System.Data.OleDb;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;

public partial class ReportIssue : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {

    }

    protected void Grid_ClientIssue_NeedDataSource(object sender, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
    {
        PopulateDataGrid();
    }
    public void PopulateDataGrid()
    {
        SettingsDAL objSettingsDAL = new SettingsDAL((eTimeMate_Library.ClassObj.TenantDbContext)null, HttpContext.Current.Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);
        eTimeMate_Library.ClassObj.LicenseMaster licenseMaster = objSettingsDAL.GetLicenseMaster();
        DataTable dt = new DataTable();
        // OLE DB matches parameters by position rather than name, so the order of AddWithValue
        // calls must follow the placeholders.
        string str = "Select * from ClientIssues where ActivationCode=@ActivationCode";
        OleDbConnection cn = new OleDbConnection(ConfigurationManager.ConnectionStrings["ReportIssue"].ConnectionString);
        cn.Open();
        OleDbCommand cmd = new OleDbCommand(str, cn);
        // Concatenating with an empty string turns a null activation code into empty text instead
        // of a null parameter value.
        cmd.Parameters.AddWithValue("@ActivationCode", "" + licenseMaster.Activationcode);
        OleDbDataAdapter da = new OleDbDataAdapter(cmd);
        da.Fill(dt);
        Grid_ClientIssue.DataSource = dt;
    }

    protected void Grid_ClientIssue_UpdateCommand(object source, GridCommandEventArgs e)
    {
        if (e.Item is GridEditFormItem && e.Item.IsInEditMode)
        {
            // Cancelling stops the grid's automatic update, leaving the save to
            // SaveClientIssueDetails.
            e.Canceled = true;
            GridEditableItem item = e.Item as GridEditableItem;
            // The id stays "0" when the item index is negative; otherwise it comes from the row's
            // ClientIssueId data key.
            string leaveid = "0";
            if ((e.Item).ItemIndex >= 0)
            {
                leaveid = item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["ClientIssueId"].ToString();
            }
            GridEditFormItem editform = (GridEditFormItem)e.Item;
            SaveClientIssueDetails(editform, Convert.ToInt32(leaveid));
        }

    }
    private void SaveClientIssueDetails(GridEditFormItem editform, int ClientIssueId)
    {
        SettingsDAL objSettingsDAL = new SettingsDAL((eTimeMate_Library.ClassObj.TenantDbContext)null, HttpContext.Current.Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);
        eTimeMate_Library.ClassObj.LicenseMaster licenseMaster = objSettingsDAL.GetLicenseMaster();
        TextBox txt_Description = editform.FindControl("txt_Description") as TextBox;
        RadAsyncUpload uplAttachment = (editform.FindControl("dlFileName") as RadAsyncUpload);

        // Open time is stored as text to the minute, in yyyy-MM-dd HH:mm form.
        string time = DateTime.Now.ToString("yyyy-MM-dd HH:mm");
        byte[] AttachmentData = new byte[0];
        // Only the first uploaded file is read, whole, into a byte array; with no upload an empty
        // array is stored.
        if (uplAttachment.UploadedFiles.Count > 0)
        {
            System.IO.Stream fs = uplAttachment.UploadedFiles[0].InputStream;
            System.IO.BinaryReader br = new System.IO.BinaryReader(fs);
            AttachmentData = br.ReadBytes((Int32)fs.Length);
        }
        // The parameters below are added in the same order as the column list, as positional OLE
        // DB binding requires.
        string str = "Insert into ClientIssues(AssigneName,AssigneeContactNo,OpenTime,Status,ActivationCode,Description,AttachedFile) values(@AssigneName,@AssigneeContactNo,@OpenTime,@Status,@ActivationCode,@Description,@AttachedFile)";
        OleDbConnection cn = new OleDbConnection(ConfigurationManager.ConnectionStrings["ReportIssue"].ConnectionString);
        cn.Open();
        OleDbCommand cmd = new OleDbCommand(str, cn);
        cmd.Parameters.AddWithValue("@AssigneName","ss");
        cmd.Parameters.AddWithValue("@AssigneeContactNo","ss");
        cmd.Parameters.AddWithValue("@OpenTime", time);
        cmd.Parameters.AddWithValue("@Status", "Open");
        cmd.Parameters.AddWithValue("@ActivationCode", licenseMaster.Activationcode);
        cmd.Parameters.AddWithValue("@Description", txt_Description.Text);
        cmd.Parameters.AddWithValue("@AttachedFile", AttachmentData);
        cmd.ExecuteNonQuery();

        // Rebinding fires NeedDataSource, so the new row appears in the list.
        Grid_ClientIssue.Rebind();
        MessageBox("Issue Reported Succesfully. We will get back to you with 48 Hrs.");
    }
    protected void Grid_ClientIssue_OnDeleteCommand(object source, GridCommandEventArgs e)
    {
        e.Canceled = true;
        e.Item.Selected = true;
        GridDataItem item = (e.CommandSource as ImageButton).NamingContainer as GridDataItem;

        // The id is taken from the clicked row's ClientIssueId cell text and passed as a string
        // parameter.
        string ClientIssueId = item["ClientIssueId"].Text;
        string str = "Delete from ClientIssues where ClientIssueId=@ClientIssueId";
        OleDbConnection cn = new OleDbConnection(ConfigurationManager.ConnectionStrings["ReportIssue"].ConnectionString);
        cn.Open();
        OleDbCommand cmd = new OleDbCommand(str, cn);
        cmd.Parameters.AddWithValue("@ClientIssueId", ClientIssueId);
        cmd.ExecuteNonQuery();
        Grid_ClientIssue.Rebind();
        MessageBox("Record Deleted Succesfully.");
    }
    private void MessageBox(string str)
    {
        RadWindowManager1.RadAlert(str, 400, 40, "Reported Issue", "");
    }
}
