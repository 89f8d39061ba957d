/*
 * Manages job titles in a Telerik grid. Each NeedDataSource fetches the "JobTitle" records through
 * DataGridDAL, and every request first decides from the session user which command bar and edit or
 * delete columns are shown. The edit form is filled from and saved through JobTitleDAL. The update
 * and delete handlers recheck the visibility that the permission step left, so a non-admin's
 * postback acts only where the grid offered the action. Each DAL result string is shown in a
 * RadAlert.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using eTimeMate_Library.Data_Access_Layler;
using eTimeMate_Library.ClassObj;
using System.Data;
using System.Collections;
using Telerik.Web.UI;

public partial class JobTitles : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs on every request, postbacks included, so column and command bar visibility is
        // already set when the update and delete handlers read it.
        CheckLoginUserPermission();
    }

    protected void Grid_JobTitle_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        PopulateDataGrid();
    }

    public void PopulateDataGrid()
    {
        DataGridDAL objDataGridDAL = new DataGridDAL(null, Session["objSystemUser"] as SystemUser);
        string MaxRecords = "0";
        DataTable dt = objDataGridDAL.getDataGridRecordsWithMaxRecords("JobTitle", "", Convert.ToInt32(MaxRecords), "", "", "", "");
        Grid_JobTitle.DataSource = dt;
    }

    /// <summary>
    /// Admins keep the grid's default layout; others start with the command bar, edit column and
    /// delete column hidden, and each permission id turns parts back on: 15 shows the command bar
    /// top and bottom, 16 the edit column, 17 the delete column, while 14 hides all three again.
    /// Ids apply in list order, so [15, 14] ends with nothing shown and [14, 15] shows the command
    /// bar. A SystemUser must be in session, or reading IsAdmin throws.
    /// </summary>
    private void CheckLoginUserPermission()
    {
        SystemUser objLogin = Session["objSystemUser"] as SystemUser;

        if (!(Convert.ToBoolean(objLogin.IsAdmin)))
        {
            Grid_JobTitle.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.None;
            Grid_JobTitle.Columns.FindByUniqueName("EditColumn").Visible = false;
            Grid_JobTitle.Columns.FindByUniqueName("DeleteColumn").Visible = false;

            short PermissionId;
            foreach (int i in objLogin.PermissionIds)
            {
                PermissionId = (short)i;
                if (PermissionId == 14)
                {
                    Grid_JobTitle.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.None;
                    Grid_JobTitle.Columns.FindByUniqueName("EditColumn").Visible = false;
                    Grid_JobTitle.Columns.FindByUniqueName("DeleteColumn").Visible = false;
                }
                if (PermissionId == 15)
                {
                    Grid_JobTitle.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.TopAndBottom;
                }
                if (PermissionId == 16)
                {
                    Grid_JobTitle.Columns.FindByUniqueName("EditColumn").Visible = true;
                }
                if (PermissionId == 17)
                {
                    Grid_JobTitle.Columns.FindByUniqueName("DeleteColumn").Visible = true;
                }
            }
        }        
    }

    protected void Grid_JobTitle_ItemDataBound(object sender, GridItemEventArgs e)
    {
        if (e.Item is GridEditFormItem && e.Item.IsInEditMode)
        {
            GridEditableItem item = e.Item as GridEditableItem;

            string JobTitleId = "0";

            // An insert form has a negative ItemIndex, so the id stays "0" and no details are
            // loaded; only an existing row's data key is used.
            if (e.Item.ItemIndex >= 0)
            {
                JobTitleId = item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["JobTitleId"].ToString();
            }

            GridEditFormItem editform = (GridEditFormItem)e.Item;

            if (JobTitleId != "0")
            {
                LoadJobTitleDetails(editform, JobTitleId);
            }
        }
    }
    
    protected void Grid_JobTitle_UpdateCommand(object source, Telerik.Web.UI.GridCommandEventArgs e)
    {
        if (e.Item is GridEditFormItem && e.Item.IsInEditMode)
        {
            // Cancelling stops the grid's own update handling; the record is saved through
            // JobTitleDAL below instead.
            e.Canceled = true;

            GridEditableItem item = e.Item as GridEditableItem;

            string JobTitleId = "0";

            if (e.Item.ItemIndex >= 0)
            {
                JobTitleId = item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["JobTitleId"].ToString();
            }

            GridEditFormItem editform = (GridEditFormItem)e.Item;

            SystemUser objLogin = Session["objSystemUser"] as SystemUser;
            // Admins are always allowed. Otherwise, editing an existing title (id other than "0")
            // needs the edit column visible, and inserting needs the command bar shown. A refused
            // request returns with no message.
            bool allowed = Convert.ToBoolean(objLogin.IsAdmin) || (JobTitleId != "0"
                ? Grid_JobTitle.Columns.FindByUniqueName("EditColumn").Visible
                : Grid_JobTitle.MasterTableView.CommandItemDisplay != GridCommandItemDisplay.None);
            if (!allowed)
            {
                return;
            }

            SaveJobTitleDetails(editform, Convert.ToInt32(JobTitleId));
        }
    }

    private void SaveJobTitleDetails(GridEditFormItem editform, int JobTitleId)
    {
        TextBox txt_Name = editform.FindControl("txt_Name") as TextBox;

        TextBox txt_Description = editform.FindControl("txt_Description") as TextBox;

        string ConditionWhereClause = string.Empty;

        Hashtable objJobTitleDetails = new Hashtable();
        objJobTitleDetails.Add("JobTitleId", JobTitleId);

        // A new title (id 0) gets an empty condition, and an existing one gets a clause such as "
        // JobTitleId=7" for id 7; the id is also passed in the Hashtable.
        if (JobTitleId != 0)
        {
            ConditionWhereClause = " JobTitleId=" + JobTitleId;
        }

        objJobTitleDetails.Add("JobTitleName", txt_Name.Text.Trim());
        objJobTitleDetails.Add("Description", txt_Description.Text.Trim());

        JobTitleDAL dal = new JobTitleDAL(null, Session["objSystemUser"] as SystemUser);

        string strResult = dal.AddorEditJobTitle(objJobTitleDetails, ConditionWhereClause);

        MessageBox(strResult);
    }

    protected void Grid_JobTitle_OnDeleteCommand(object source, GridCommandEventArgs e)
    {
        e.Canceled = true;

        SystemUser objLogin = Session["objSystemUser"] as SystemUser;
        if (!Convert.ToBoolean(objLogin.IsAdmin) && !Grid_JobTitle.Columns.FindByUniqueName("DeleteColumn").Visible)
        {
            return;
        }

        e.Item.Selected = true;

        // The command source must be an ImageButton inside a grid row; the id is read from that
        // row's JobTitleId cell text.
        GridDataItem di = (e.CommandSource as ImageButton).NamingContainer as GridDataItem;

        string JobTitleId = di["JobTitleId"].Text;

        JobTitleDAL dal = new JobTitleDAL(null, Session["objSystemUser"] as SystemUser);

        string strResult = dal.DeleteJobTitle(Convert.ToInt32(JobTitleId));

        MessageBox(strResult);

        // Rebind raises NeedDataSource again, so the grid reloads from the database after the
        // delete.
        Grid_JobTitle.Rebind();
    }
    
    private void LoadJobTitleDetails(GridEditFormItem editform, string JobTitleId)
    {
        TextBox txt_Name = editform.FindControl("txt_Name") as TextBox;
        TextBox txt_Description = editform.FindControl("txt_Description") as TextBox;

        JobTitleDAL dal = new JobTitleDAL(null,Session["objSystemUser"] as SystemUser);

        JobTitle objJobTitle = dal.GetJobTitleDetails(Convert.ToInt32(JobTitleId));

        txt_Name.Text = objJobTitle.JobTitleName;
        txt_Description.Text = objJobTitle.Description;
    }
    #region "Standard Controls"
    private void MessageBox(string str)
    {
        // Shows the message in a 400 by 40 alert titled "JobTitle".
        RadWindowManager1.RadAlert(str, 400, 40, "JobTitle", "");
    }
    #endregion
}
