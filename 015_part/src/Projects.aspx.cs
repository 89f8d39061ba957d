/*
 * Manages projects in a Telerik grid. Each NeedDataSource fetches the "Project" records through
 * DataGridDAL, and every request sets command bar and edit or delete column visibility from the
 * session user's admin flag and permission ids. The edit form holds a customer list and a
 * project-admin list, filled from ListDAL on each bind, plus name and description boxes. An
 * existing project's values are then selected and filled from ProjectDAL. Saving and deleting call
 * ProjectDAL, and each result string is shown in a RadAlert.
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

public partial class Projects : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        CheckLoginUserPermission();
    }
    
    protected void Grid_Project_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        PopulateDataGrid();
    }

    public void PopulateDataGrid()
    {
        DataGridDAL objDataGridDAL = new DataGridDAL(null, Session["objSystemUser"] as SystemUser);
        string MaxRecords = "0";
        DataTable dt = objDataGridDAL.getDataGridRecordsWithMaxRecords("Project", "", Convert.ToInt32(MaxRecords), "", "", "", "");
        Grid_Project.DataSource = dt;
    }

    /// <summary>
    /// Non-admins start with the command bar, edit column and delete column hidden. Ids 15, 16 and
    /// 17 then show the command bar, edit column and delete column, and 14 hides all three. Ids
    /// apply in list order, so a later 14 cancels earlier grants: [16, 14] leaves the edit column
    /// hidden. Reading IsAdmin needs a SystemUser in session.
    /// </summary>
    private void CheckLoginUserPermission()
    {
        SystemUser objLogin = Session["objSystemUser"] as SystemUser;

        if (!(Convert.ToBoolean(objLogin.IsAdmin)))
        {
            Grid_Project.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.None;
            Grid_Project.Columns.FindByUniqueName("EditColumn").Visible = false;
            Grid_Project.Columns.FindByUniqueName("DeleteColumn").Visible = false;

            short PermissionId;
            foreach (int i in objLogin.PermissionIds)
            {
                PermissionId = (short)i;
                if (PermissionId == 14)
                {
                    Grid_Project.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.None;
                    Grid_Project.Columns.FindByUniqueName("EditColumn").Visible = false;
                    Grid_Project.Columns.FindByUniqueName("DeleteColumn").Visible = false;
                }
                if (PermissionId == 15)
                {
                    Grid_Project.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.TopAndBottom;
                }
                if (PermissionId == 16)
                {
                    Grid_Project.Columns.FindByUniqueName("EditColumn").Visible = true;
                }
                if (PermissionId == 17)
                {
                    Grid_Project.Columns.FindByUniqueName("DeleteColumn").Visible = true;
                }
            }
        }        
    }

    protected void Grid_Project_ItemDataBound(object sender, GridItemEventArgs e)
    {
        if (e.Item is GridEditFormItem && e.Item.IsInEditMode)
        {
            GridEditableItem item = e.Item as GridEditableItem;

            string ProjectId = "0";

            if (e.Item.ItemIndex >= 0)
            {
                ProjectId = item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["ProjectId"].ToString();
            }

            GridEditFormItem editform = (GridEditFormItem)e.Item;

            // Both lists are filled before LoadProjectDetails so the stored customer and admin ids
            // have items to select; an insert form (id "0") gets the filled lists and no loaded
            // values.
            LoadProjectAdmin(editform);

            LoadCustomers(editform);

            if (ProjectId != "0")
            {
                LoadProjectDetails(editform, ProjectId);
            }
        }
    }
    
    protected void Grid_Project_UpdateCommand(object source, Telerik.Web.UI.GridCommandEventArgs e)
    {
        if (e.Item is GridEditFormItem && e.Item.IsInEditMode)
        {
            // Cancelling stops the grid's own update handling; the project is saved through
            // ProjectDAL instead.
            e.Canceled = true;

            GridEditableItem item = e.Item as GridEditableItem;

            string ProjectId = "0";

            if (e.Item.ItemIndex >= 0)
            {
                ProjectId = item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["ProjectId"].ToString();
            }

            GridEditFormItem editform = (GridEditFormItem)e.Item;

            // The key string is converted to int here, and 0 marks a new project for
            // SaveProjectDetails.
            SaveProjectDetails(editform, Convert.ToInt32(ProjectId));
        }
    }

    private void SaveProjectDetails(GridEditFormItem editform, int ProjectId)
    {
        DropDownList drp_CustomerName= editform.FindControl("drp_CustomerName") as DropDownList; 

        TextBox txt_Name = editform.FindControl("txt_Name") as TextBox;

        DropDownList drp_ProjectAdmin = editform.FindControl("drp_ProjectAdmin") as DropDownList;

        TextBox txt_Description = editform.FindControl("txt_Description") as TextBox;

        string ConditionWhereClause = string.Empty;

        Hashtable objProjectDetails = new Hashtable();
        objProjectDetails.Add("ProjectId", ProjectId);

        // Id 0 leaves the condition empty; an existing project such as id 12 gets " ProjectId=12",
        // and the id also goes in the Hashtable.
        if (ProjectId != 0)
        {
            ConditionWhereClause = " ProjectId=" + ProjectId;
        }

        // SelectedValue strings are stored as they are, so the customer and admin ids reach the
        // DAL as strings.
        objProjectDetails.Add("CustomerId", drp_CustomerName.SelectedValue);
        objProjectDetails.Add("ProjectName", txt_Name.Text.Trim());
        objProjectDetails.Add("ProjectAdminId", drp_ProjectAdmin.SelectedValue);
        objProjectDetails.Add("Description", txt_Description.Text.Trim());

        ProjectDAL dal = new ProjectDAL(null, Session["objSystemUser"] as SystemUser);

        string strResult = dal.AddorEditProject(objProjectDetails, ConditionWhereClause);

        MessageBox(strResult);
    }

    protected void Grid_Project_OnDeleteCommand(object source, GridCommandEventArgs e)
    {
        // Cancelling stops the grid's own delete handling.
        e.Canceled = true; 

        e.Item.Selected = true;

        // The command source must be an ImageButton inside a grid row; the project id is read from
        // that row's ProjectId cell text.
        GridDataItem di = (e.CommandSource as ImageButton).NamingContainer as GridDataItem;

        string ProjectId = di["ProjectId"].Text;

        ProjectDAL dal = new ProjectDAL(null, Session["objSystemUser"] as SystemUser);

        string strResult = dal.DeleteProject(Convert.ToInt32(ProjectId));

        MessageBox(strResult);

        // Rebind raises NeedDataSource, so the grid is fetched again after the delete.
        Grid_Project.Rebind();
    }
    

    /// <summary>
    /// Fills the drp_ProjectAdmin list in the edit form with "Employee" items from ListDAL.
    /// </summary>
    private void LoadProjectAdmin(GridEditFormItem editform)
    {
        ListDAL dal = new ListDAL(null, Session["objSystemUser"] as SystemUser);

        dal.GetItems_ComboBox("Employee", (editform.FindControl("drp_ProjectAdmin") as DropDownList), "", false, "", false, false);
    }

    /// <summary>
    /// Fills the drp_CustomerName list in the edit form with "Customer" items from ListDAL.
    /// </summary>
    private void LoadCustomers(GridEditFormItem editform)
    {
        ListDAL dal = new ListDAL(null, Session["objSystemUser"] as SystemUser);

        dal.GetItems_ComboBox("Customer", (editform.FindControl("drp_CustomerName") as DropDownList), "", false, "", false, false);
    }

    private void LoadProjectDetails(GridEditFormItem editform, string ProjectId)
    {
        DropDownList drp_CustomerName = editform.FindControl("drp_CustomerName") as DropDownList;
        TextBox txt_Name = editform.FindControl("txt_Name") as TextBox;
        DropDownList drp_ProjectAdmin = editform.FindControl("drp_ProjectAdmin") as DropDownList;
        TextBox txt_Description = editform.FindControl("txt_Description") as TextBox;

        ProjectDAL dal = new ProjectDAL(null,Session["objSystemUser"] as SystemUser);

        Project objProject = dal.GetProjectDetails(Convert.ToInt32(ProjectId));

        // SelectedValue takes a string, so the ids are converted; each must match a value in the
        // lists filled just before this call.
        drp_CustomerName.SelectedValue = objProject.CustomerId.ToString();
        txt_Name.Text = objProject.ProjectName;
        drp_ProjectAdmin.SelectedValue = objProject.ProjectAdminId.ToString();
        txt_Description.Text = objProject.Description;
    }
    #region "Standard Controls"
    private void MessageBox(string str)
    {
        // Shows the message in a 400 by 40 alert titled "Project".
        RadWindowManager1.RadAlert(str, 400, 40, "Project", "");
    }
    #endregion
}
