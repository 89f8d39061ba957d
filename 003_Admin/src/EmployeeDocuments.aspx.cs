/*
 * Lists, downloads, uploads and deletes documents for the employee named in the query string. The
 * grid gets its rows through NeedDataSource, which filters by the EmployeeId query value. A row's
 * link builds a path inside the configured document repository, checks that it stays inside that
 * folder, and streams the file as an attachment named from EmployeeCode. The edit form's update
 * and the delete button both cancel the grid's own handling and go through EmployeeDAL. Delete
 * then calls Rebind, which raises NeedDataSource again.
 */
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using System;
using System.IO;
using System.Net;
using System.Web;
using Telerik.Web.UI;
using eTimeMate_Library.Data_Access_Layler;
using System.Data;
using System.Web.UI.WebControls;

public partial class EmployeeDocuments : System.Web.UI.Page
{
    protected void Grid_EmployeeDocuments_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        PopulateDataGrid();
    }
    public void PopulateDataGrid()
    {

        DataGridDAL objclsDataGridDAL = new DataGridDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        string MaxRecords = "0";

        string EmployeeId = Request.QueryString["EmployeeId"];
        long employeeIdValue;
        // A missing or non-numeric EmployeeId leaves employeeIdValue at 0, so the filter becomes
        // "Employees.EmployeeId=0".
        long.TryParse(EmployeeId, out employeeIdValue);

        DataTable dtRecords = objclsDataGridDAL.getDataGridRecordsWithMaxRecords("EmployeeDocuments", "Employees.EmployeeId=" + employeeIdValue, Convert.ToInt32(MaxRecords), "", "", "", "");
        Grid_EmployeeDocuments.DataSource = dtRecords;

    }
    protected void btnlnk_Click(object sender, EventArgs e)
    {
        LinkButton lnk = sender as LinkButton;
        GridDataItem currentItem = lnk.NamingContainer as GridDataItem;
        // Cells are read by column unique name, so the grid must define Extension,
        // EmployeeDocumentId and DocumentName columns.
        string fileExtension = currentItem["Extension"].Text;
        string ID = currentItem["EmployeeDocumentId"].Text;
        string FileOriginalName = currentItem["DocumentName"].Text;
        string employeeCode = Request.QueryString["EmployeeCode"];
        // The download name is EmployeeCode, an underscore, the link text and the extension, for
        // example "E01_Passport.pdf".
        string saveasFilename = employeeCode + '_' + lnk.Text + fileExtension;
        SettingsDAL objSettingsDAL = new SettingsDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        MasterDetail objSystemSetting = objSettingsDAL.GetMasterSettingsDetails("");
        string repositoryPath = objSystemSetting.EmployeeDocumentRepository;
        // By default the stored file is named by its document id, such as "<repository>\42.pdf".
        string fileName = repositoryPath + "\\" + ID + fileExtension;
        // A blank grid cell comes back as the "&nbsp;" entity, so that text counts as no name and
        // the id-based path stays.
        if (!string.IsNullOrWhiteSpace(FileOriginalName) && FileOriginalName != "&nbsp;")
        {
            fileName = repositoryPath + "\\" + FileOriginalName + fileExtension;
        }
        // Any path that resolves outside the repository ends the click with no response and no
        // message.
        if (!IsInsideFolder(repositoryPath, fileName))
        {
            return;
        }
        WebClient req = new WebClient();
        HttpResponse response = HttpContext.Current.Response;
        response.Clear();
        response.ClearContent();
        response.ClearHeaders();
        response.Buffer = true;
        response.AddHeader("Content-Disposition", "attachment;filename=\"" + saveasFilename + "\"");
        // WebClient reads the whole file into memory, and response.End stops the page right after
        // the bytes are written.
        byte[] data = req.DownloadData(fileName);
        response.BinaryWrite(data);
        response.End();
    }
    private static bool IsInsideFolder(string baseFolder, string path)
    {
        // Both paths are made absolute, and the base gets a trailing separator. Without it,
        // "C:\Docs" would also match "C:\Docs2\x.pdf". With it, only paths below "C:\Docs\" pass,
        // and ".." segments are resolved before the compare.
        string baseFull = Path.GetFullPath(baseFolder + "\\");
        if (!baseFull.EndsWith(Path.DirectorySeparatorChar.ToString()))
        {
            baseFull += Path.DirectorySeparatorChar;
        }
        string full = Path.GetFullPath(path);
        return full.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase);
    }
    protected void Grid_Document_UpdateCommand(object source, GridCommandEventArgs e)
    {

        if (e.Item is GridEditFormItem && e.Item.IsInEditMode)
        {
            // Cancelling keeps the grid's own update from running, so the item stays in edit mode
            // and lbl_Message can show the result.
            e.Canceled = true;
            GridEditFormItem editForm = (GridEditFormItem)e.Item;
            SaveDocumentDetails(editForm);
        }
    }
    private void SaveDocumentDetails(GridEditFormItem editform)
    {
        EmployeeDAL objEmployeeDAL = new EmployeeDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);

        TextBox txt_DocumentTitle = editform.FindControl("txt_DocumentTitle") as TextBox;

        FileUpload uploadedFile_Photo = (editform.FindControl("fld_EmployeeDocument") as FileUpload);

        Label lbl_Message = (editform.FindControl("lbl_Message") as Label);

        // A title of only spaces counts as blank. The upload is sent even when no file was chosen,
        // and the DAL's result text is shown unchanged.
        if (txt_DocumentTitle.Text.Trim() == "")
        {
            lbl_Message.Text = "Please enter DocumentTitle.";
            return;
        }
        string result = objEmployeeDAL.UploadEmployeeDocument(txt_DocumentTitle.Text.Trim(), Request.QueryString["EmployeeCode"].ToString(), uploadedFile_Photo.PostedFile);
        lbl_Message.Text = result;

    }
    protected void Grid_Document_OnDeleteCommand(object source, GridCommandEventArgs e)
    {
        // The grid's delete is cancelled. The row is removed through EmployeeDAL by the
        // EmployeeDocumentId of the row that holds the clicked image button.
        e.Canceled = true;
        e.Item.Selected = true;

        GridDataItem Row = (e.CommandSource as ImageButton).NamingContainer as GridDataItem;

        string ID = Row["EmployeeDocumentId"].Text;
        EmployeeDAL objEmployeeDAL = new EmployeeDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);

        objEmployeeDAL.DeleteDocument(ID);

        RadWindowManager1.RadAlert("Employee Document Successfully.", 400, 40, "Employee Document", "");

        // Rebind raises NeedDataSource, so the grid reloads without the deleted row.
        Grid_EmployeeDocuments.Rebind();
    }
}
