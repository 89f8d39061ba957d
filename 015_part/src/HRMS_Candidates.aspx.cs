/*
 * Backs a job-candidate page built on a Telerik RadGrid, with a keyword and date-range filter, an
 * edit form and resume files on disk. Each load sets the toolbar and edit/delete columns from the
 * session user's permissions. NeedDataSource then builds a condition text from the filter controls
 * and loads the Candidate table through DataGridDAL. An edit form is filled with the vacancy list
 * and, for an existing row, the candidate record. Update saves through CandidateDAL and may store
 * an uploaded .doc or .docx named after the candidate, which the row's link streams back later.
 * GetResumePath resolves every resume file name inside the CandidateResumes folder.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Telerik.Web.UI;
using eTimeMate_Library;
using eTimeMate_Library.Data_Access_Layler;
using eTimeMate_Library.ClassObj;

public partial class Candidates : System.Web.UI.Page
{
    /// <summary>
    /// Runs on every request, postbacks included, so the permission-based visibility is reapplied
    /// each time.
    /// </summary>
    protected void Page_Load(object sender, System.EventArgs e)
    {
        CheckLoginUserPermission();
    }

    /// <summary>
    /// The grid's request for rows; PopulateDataGrid reads the filter controls and assigns the
    /// result as DataSource.
    /// </summary>
    protected void Grid_Candidate_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        PopulateDataGrid();
    }

    /// <summary>
    /// Rebind makes the grid raise NeedDataSource again, so the current keyword and dates are read
    /// afresh.
    /// </summary>
    protected void btn_Filter_OnClick(object sender, EventArgs e)
    {
        this.Grid_Candidate.Rebind();
    }

    /// <summary>
    /// Each optional clause ends with "and", and the fixed " CandidateId&gt;0" closes the chain so
    /// the text never ends on a bare "and". For example, keyword o'neil with no dates gives "
    /// Keywords like '%o''neil%' and  CandidateId&gt;0".
    /// </summary>
    public void PopulateDataGrid()
    {
        DataGridDAL Comm = new DataGridDAL(null, (SystemUser)HttpContext.Current.Session["objSystemUser"]);
        string Condition = "0";

        string condition = "";
        if (txt_Keywords.Text != "")
        {
            // Single quotes are doubled so the keyword stays inside its quoted literal; the %
            // signs match it anywhere in the Keywords text.
            condition += " Keywords like '%" + txt_Keywords.Text.Replace("'", "''") + "%' and ";
        }

        // The range is applied only when both pickers hold a date; a single date adds no clause.
        // Dates are written as yyyy-MM-dd, and SQL BETWEEN includes both ends.
        if (dtp_FromDate.SelectedDate != null && dtp_ToDate.SelectedDate != null)
        {
            condition += " DateOfApplication between '" + dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + "' and '" + dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + "' and";
        }

        condition += " CandidateId>0";

        DataTable dt = Comm.getDataGridRecordsWithMaxRecords("Candidate", condition, Convert.ToInt32(Condition), "", "", "", "");

        Grid_Candidate.DataSource = dt;
    }

    /// <summary>
    /// Uses the same rules as the customer page. Admins are untouched; for others the toolbar and
    /// edit/delete columns start hidden. Ids are then applied in list order: 14 hides all three, 15
    /// shows the toolbar at the top, 16 shows edit, and 17 shows delete. A later 14 therefore
    /// cancels any earlier grant.
    /// </summary>
    private void CheckLoginUserPermission()
    {
        var objSystemUser = Session["objSystemUser"] as SystemUser;

        bool IsAdmin = Convert.ToBoolean(objSystemUser.IsAdmin);
        if (IsAdmin != true)
        {
            this.Grid_Candidate.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.None;
            this.Grid_Candidate.Columns.FindByUniqueName("EditColumn").Visible = false;
            this.Grid_Candidate.Columns.FindByUniqueName("DeleteColumn").Visible = false;

            foreach (int each in objSystemUser.PermissionIds)
            {
                short value = (short)each;
                if (value == 14)
                {
                    Grid_Candidate.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.None;
                    Grid_Candidate.Columns.FindByUniqueName("EditColumn").Visible = false;
                    Grid_Candidate.Columns.FindByUniqueName("DeleteColumn").Visible = false;

                }
                if (value == 15)
                {
                    Grid_Candidate.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.Top;
                }
                if (value == 16)
                {
                    Grid_Candidate.Columns.FindByUniqueName("EditColumn").Visible = true;

                }
                if (value == 17)
                {
                    Grid_Candidate.Columns.FindByUniqueName("DeleteColumn").Visible = true;
                }
            }

        }
    }

    /// <summary>
    /// Handles only an open edit form. The vacancy list is filled before the candidate details so
    /// the stored VacancyId can be selected among its items. A form with a negative index keeps
    /// Condition "0", so it gets the list but no record.
    /// </summary>
    protected void Grid_Candidate_ItemDataBound(object sender, GridItemEventArgs e)
    {
        if (e.Item is GridEditFormItem && e.Item.IsInEditMode)
        {
            GridEditableItem item = e.Item as GridEditableItem;
            string Condition = "0";
            if (e.Item.ItemIndex >= 0)
            {
                Condition = ((item.OwnerTableView.DataKeyValues[e.Item.ItemIndex] as Hashtable)["CandidateId"]).ToString();
            }

            GridEditFormItem editform = (GridEditFormItem)e.Item;
            LoadVacancy(editform);
            if (Condition != "0")
            {
                LoadCandidateDetails(editform, Condition);
            }
        }
    }

    private void LoadVacancy(GridEditFormItem editform)
    {
        ListDAL obj = new ListDAL(null, (SystemUser)HttpContext.Current.Session["objSystemUser"]);
        // Fills the edit form's drp_Vacancy drop-down from the "Vacancy" list through ListDAL.
        obj.GetItems_ComboBox("Vacancy", editform.FindControl("drp_Vacancy") as DropDownList, "", false, "", false, false);
    }

    /// <summary>
    /// Canceling stops the grid's own update handling, so SaveCandidateDetails does the write. The
    /// key is read as in ItemDataBound, and 0 is used when there is no row index.
    /// </summary>
    protected void Grid_Candidate_UpdateCommand(object source, GridCommandEventArgs e)
    {
        if (e.Item is GridEditFormItem && e.Item.IsInEditMode)
        {
            e.Canceled = true;
            GridEditableItem item = e.Item as GridEditableItem;
            string Condition = "0";
            if (e.Item.ItemIndex >= 0)
            {
                Condition = ((item.OwnerTableView.DataKeyValues[e.Item.ItemIndex] as Hashtable)["CandidateId"]).ToString();
            }
            GridEditFormItem editForm = (GridEditFormItem)e.Item;
            SaveCandidateDetails(editForm, Convert.ToInt32(Condition));
        }
    }

    /// <summary>
    /// Looks up every edit-form control by id and packs the trimmed values into a Hashtable keyed
    /// by column name. The condition text depends on the id: 0 gives an empty condition, and 12
    /// gives " CandidateId=12". The date picker must hold a date and the marital-status list must
    /// have a selected item, because both are read directly.
    /// </summary>
    private void SaveCandidateDetails(GridEditFormItem editform, int CandidateId)
    {
        TextBox txtName = editform.FindControl("txt_Name") as TextBox;
        TextBox txtCity = editform.FindControl("txt_City") as TextBox;
        TextBox txtState = editform.FindControl("txt_State") as TextBox;
        TextBox txtPostalCode = editform.FindControl("txt_PostalCode") as TextBox;
        TextBox txtCountry = editform.FindControl("txt_Country") as TextBox;
        TextBox txtMobileNumber = editform.FindControl("txt_MobileNumber") as TextBox;
        TextBox txteMail = editform.FindControl("txt_eMail") as TextBox;
        TextBox txtAddress = editform.FindControl("txt_Address") as TextBox;
        RadioButtonList rBtnMaritalStatus = editform.FindControl("rbtn_MaritalStatus") as RadioButtonList;
        TextBox txtKeywords = editform.FindControl("txt_Keywords") as TextBox;
        TextBox txtComment = editform.FindControl("txt_Comment") as TextBox;

        RadDatePicker DTP_DateOfApplication = editform.FindControl("DTP_DateOfApplication") as RadDatePicker;


        RadAsyncUpload dlFileName = editform.FindControl("dlFileName") as RadAsyncUpload;

        DropDownList drpvacancy = editform.FindControl("drp_Vacancy") as DropDownList;
        DropDownList drpStatus = editform.FindControl("drp_Status") as DropDownList;

        string condition = string.Empty;

        Hashtable value = new Hashtable();
        value.Add("CandidateId", CandidateId);

        if (CandidateId != 0)
        {
            condition = " CandidateId=" + CandidateId.ToString();
        }
        value.Add("CandidateName", txtName.Text.Trim());
        value.Add("CandidateStatus", drpStatus.Text.Trim());
        value.Add("Address", txtAddress.Text.Trim());
        value.Add("City", txtCity.Text.Trim());
        value.Add("State", txtState.Text.Trim());
        value.Add("ZipCode", txtPostalCode.Text.Trim());
        value.Add("Country", txtCountry.Text.Trim());
        value.Add("MobileNumber", txtMobileNumber.Text.Trim());
        value.Add("eMail", txteMail.Text.Trim());
        value.Add("Keywords", txtKeywords.Text.Trim());
        value.Add("Comment", txtComment.Text.Trim());
        // Stored as yyyy-MM-dd text, the same format the grid filter uses.
        value.Add("DateOfApplication", DTP_DateOfApplication.SelectedDate.Value.ToString("yyyy-MM-dd"));
        value.Add("MaritialStatus", rBtnMaritalStatus.SelectedItem.Text);
        value.Add("VacancyId", drpvacancy.SelectedValue);

        // Only the first uploaded file is considered, and it is written only when its extension is
        // .doc or .docx in any letter case. Other files are skipped while the record is still
        // saved. The file is named after the candidate plus the upload's extension and overwrites
        // any existing file of that name.
        if (dlFileName.UploadedFiles.Count > 0)
        {
            string extension = dlFileName.UploadedFiles[0].GetExtension();
            if (string.Equals(extension, ".doc", StringComparison.OrdinalIgnoreCase) || string.Equals(extension, ".docx", StringComparison.OrdinalIgnoreCase))
            {
                string path = GetResumePath(txtName.Text + extension);
                dlFileName.UploadedFiles[0].SaveAs(path, true);
            }
        }


        // The resume is written before the record, so an exception while saving the file stops the
        // record save as well.
        CandidateDAL OBJ = new CandidateDAL(null, (SystemUser)HttpContext.Current.Session["objSystemUser"]);

        string result = OBJ.AddorEditCandidate(value, condition);
        MessageBox(result);
    }

    /// <summary>
    /// Handles a row's file link. The row is found through the link's NamingContainer, and
    /// CandidateName is read from its data keys, so it must be among the grid's data key names. The
    /// name.doc file is tried first, and name.docx is used whenever that is absent; for example, A
    /// gives A.doc, or else A.docx.
    /// </summary>
    protected void btnlnk_Click(object sender, EventArgs e)
    {
        LinkButton lnkFileName = sender as LinkButton;
        GridDataItem row = lnkFileName.NamingContainer as GridDataItem;
        string CandidateName = row.GetDataKeyValue("CandidateName").ToString();

        // Registering the link as a postback control makes its later clicks do a full postback,
        // which a file download response needs.
        ScriptManager sm = ScriptManager.GetCurrent(this.Page);
        sm.RegisterPostBackControl(lnkFileName);
        string filential = ".doc";
        string filePath = GetResumePath(CandidateName + ".doc");

        if (!System.IO.File.Exists(filePath))
        {
            filential = ".docx";
            filePath = GetResumePath(CandidateName + ".docx");
        }
        // Clearing drops any buffered page output so only the file bytes are sent. The attachment
        // disposition makes the browser save the file as name plus extension, and End stops the
        // rest of the page from running.
        Response.Clear();
        Response.ContentType = "application/octet-stream";
        Response.AddHeader("Content-Disposition", "attachment; filename=" + CandidateName + filential);
        Response.WriteFile(filePath);
        Response.End();
    }

    /// <summary>
    /// Marks the clicked row and reads its id from the "CandidateId" column's cell text. It then
    /// deletes the record, shows the result, and rebinds so NeedDataSource reloads the grid.
    /// </summary>
    protected void Grid_Candidate_OnDeleteCommand(object source, Telerik.Web.UI.GridCommandEventArgs e)
    {
        e.Canceled = true;
        e.Item.Selected = true;
        var buttonClicked = e.CommandSource as ImageButton;
        var row = buttonClicked.NamingContainer as GridDataItem;

        string candidateId = row["CandidateId"].Text;


        CandidateDAL obj = new CandidateDAL(null, (SystemUser)HttpContext.Current.Session["objSystemUser"]);

        string result = obj.DeleteCandidate(Convert.ToInt32(candidateId));

        MessageBox(result);

        this.Grid_Candidate.Rebind();
    }

    /// <summary>
    /// Fills the edit form from the record fetched by id, finding controls by the same ids that
    /// SaveCandidateDetails reads.
    /// </summary>
    private void LoadCandidateDetails(GridEditFormItem editform, string CandidateId)
    {
        TextBox txtName = editform.FindControl("txt_Name") as TextBox;
        TextBox txtCity = editform.FindControl("txt_City") as TextBox;
        TextBox txtState = editform.FindControl("txt_State") as TextBox;
        TextBox txtPostalCode = editform.FindControl("txt_PostalCode") as TextBox;
        TextBox txtCountry = editform.FindControl("txt_Country") as TextBox;
        TextBox txtMobileNumber = editform.FindControl("txt_MobileNumber") as TextBox;
        TextBox txteMail = editform.FindControl("txt_eMail") as TextBox;
        TextBox txtAddress = editform.FindControl("txt_Address") as TextBox;
        RadioButtonList rBtnMaritalStatus = editform.FindControl("rbtn_MaritalStatus") as RadioButtonList;
        TextBox txtKeywords = editform.FindControl("txt_Keywords") as TextBox;
        TextBox txtComment = editform.FindControl("txt_Comment") as TextBox;

        RadDatePicker DTP_DateOfApplication = editform.FindControl("DTP_DateOfApplication") as RadDatePicker;
        RadAsyncUpload dlFileName = editform.FindControl("dlFileName") as RadAsyncUpload;
        DropDownList drpvacancy = editform.FindControl("drp_Vacancy") as DropDownList;
        DropDownList drpStatus = editform.FindControl("drp_Status") as DropDownList;

        CandidateDAL OBJ = new CandidateDAL(null, (SystemUser)HttpContext.Current.Session["objSystemUser"]);
        Candidate OBJ_Candidate = OBJ.GetCandidateDetails(Convert.ToInt32(CandidateId));

        txtName.Text = OBJ_Candidate.CandidateName;
        drpStatus.Text = OBJ_Candidate.CandidateStatus;
        txtAddress.Text = OBJ_Candidate.Address;
        txtCity.Text = OBJ_Candidate.City;
        txtState.Text = OBJ_Candidate.State;
        txtPostalCode.Text = OBJ_Candidate.ZipCode;
        txtCountry.Text = OBJ_Candidate.Country;
        txtMobileNumber.Text = OBJ_Candidate.MobileNumber;
        txteMail.Text = OBJ_Candidate.eMail;
        txtKeywords.Text = OBJ_Candidate.Keywords;
        txtComment.Text = OBJ_Candidate.Comment;
        DTP_DateOfApplication.SelectedDate = Convert.ToDateTime(OBJ_Candidate.DateOfApplication);
        // "Single" selects the first item, and any other value, empty included, selects the
        // second, so the list order must match.
        if (OBJ_Candidate.MaritialStatus == "Single")
        {
            rBtnMaritalStatus.Items[0].Selected = true;
        }
        else
        {
            rBtnMaritalStatus.Items[1].Selected = true;
        }
        // Selection depends on LoadVacancy having filled this list first, which ItemDataBound
        // ensures.
        drpvacancy.SelectedValue = OBJ_Candidate.VacancyId.ToString();
    }

    private void MessageBox(string str)
    {
        // Shows str in a 400 by 40 RadAlert titled "Candidate".
        this.RadWindowManager1.RadAlert(str, 400, 40, "Candidate", "");
    }

    /// <summary>
    /// Maps a file name into the CandidateResumes folder. The base path gets a trailing separator
    /// so the prefix test cannot match a sibling such as CandidateResumesOld. Combining and then
    /// GetFullPath resolves ".." segments, and an absolute fileName replaces the base entirely. Any
    /// result outside the folder raises HTTP 400. For example, "A.doc" passes, while "..\x.doc"
    /// resolves to the parent folder and is rejected.
    /// </summary>
    private string GetResumePath(string fileName)
    {
        string baseDir = System.IO.Path.GetFullPath(Server.MapPath("~/CandidateResumes/"));
        if (!baseDir.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
        {
            baseDir += System.IO.Path.DirectorySeparatorChar;
        }
        string fullPath = System.IO.Path.GetFullPath(System.IO.Path.Combine(baseDir, fileName));
        if (!fullPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase))
        {
            throw new HttpException(400, "Invalid file name.");
        }
        return fullPath;
    }
}
