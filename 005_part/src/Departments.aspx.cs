/*
 * Lists departments in a Telerik grid, fetched through DataGridDAL on every NeedDataSource.
 * Wherever the word "Department" appears in two column headers, the add button and alert text, it
 * is replaced with the DepartmentCustomText setting. For non-admin users the add bar and the edit
 * and delete columns are hidden first, then turned back on according to their permission ids.
 * Editing opens a client-side form through ShowEditForm, while deleting goes through
 * DepartmentManagement, refuses id "1" and rebinds the grid.
 */
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Profile;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
public partial class Departments : System.Web.UI.Page
{

    protected void Page_Load(object sender, EventArgs e)
    {
       
    }  
    protected void Grid_Department_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        PopulateDataGrid();
    }  
  
    public void PopulateDataGrid()
    {
        DataGridDAL clsDAL = new DataGridDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        // The string "0" is converted to the integer 0 and passed as the record limit to
        // getDataGridRecordsWithMaxRecords.
        string recordCount = "0";
        DataTable dtDepartmentData = clsDAL.getDataGridRecordsWithMaxRecords("Department", "", Convert.ToInt32(recordCount), "", "", "", "");
        Grid_Department.DataSource = dtDepartmentData;
        // The permission check runs on every data request, so visibility is set again each time
        // before the grid renders.
        CheckLoginUserPermission();
        var CustomText = ConfigurationManager.AppSettings["DepartmentCustomText"];
        // Columns are chosen by position, so reordering the markup changes which headers are
        // renamed. For example, "Department Name" with the setting "Division" becomes "Division
        // Name". If the setting is missing, String.Replace with a null replacement simply removes
        // the word.
        Grid_Department.Columns[1].HeaderText = Grid_Department.Columns[1].HeaderText.Replace("Department", CustomText);
        Grid_Department.Columns[2].HeaderText = Grid_Department.Columns[2].HeaderText.Replace("Department", CustomText); 
           
    }
    /// <summary>
    /// The button is looked up in PreRender, once the command item exists. If there is no command
    /// item, for instance when it is hidden for a non-admin, the lookup throws and the empty catch
    /// leaves the page unchanged.
    /// </summary>
    protected void Page_PreRender(object sender, EventArgs e)
    {
        try
        {
            LinkButton addLinkButton = (LinkButton)Grid_Department.MasterTableView.GetItems(Telerik.Web.UI.GridItemType.CommandItem)[0].FindControl("btnInitInsert");
            var CustomText = ConfigurationManager.AppSettings["DepartmentCustomText"];
            addLinkButton.Text = addLinkButton.Text.Replace("Department", CustomText);
        }
        catch (Exception ex) { } 
    }  
    private void CheckLoginUserPermission()
    {
        SystemUser objSystemUser = (SystemUser)Session["objSystemUser"];
        if (!Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            Grid_Department.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.None;
            Grid_Department.Columns.FindByUniqueName("EditColumn").Visible = false;
            Grid_Department.Columns.FindByUniqueName("DeleteColumn").Visible = false;
            // The checks run in the order of the permission list, and 14 hides everything again.
            // So ids [15,14] end with nothing shown, while [14,15] show the add bar. Id 16
            // re-enables Edit and 17 re-enables Delete.
            short StrPermissionId = 0;
            foreach (int PtmId in objSystemUser.PermissionIds)
            {

                StrPermissionId = (short)PtmId;
                if (StrPermissionId == 14)
                {
                    Grid_Department.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.None;
                    Grid_Department.Columns.FindByUniqueName("EditColumn").Visible = false;
                    Grid_Department.Columns.FindByUniqueName("DeleteColumn").Visible = false;
                }
                if (StrPermissionId == 15)
                {
                    Grid_Department.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.Top;
                }
                if (StrPermissionId == 16)
                {
                    Grid_Department.Columns.FindByUniqueName("EditColumn").Visible = true;
                }
                if (StrPermissionId == 17)
                {
                    Grid_Department.Columns.FindByUniqueName("DeleteColumn").Visible = true;
                }

            }
        }



    }
    protected void Grid_Department_ItemCreated(object sender, GridItemEventArgs e)
    {
        if (e.Item is GridDataItem)
        {
            HyperLink link = (HyperLink)e.Item.FindControl("EditLink");
            link.Attributes["href"] = "javascript:void(0);";
            // The href does nothing, and the onclick passes the row's DepartmentId data key and
            // its item index to the client-side ShowEditForm. The link follows whatever value
            // ShowEditForm returns.
            link.Attributes["onclick"] = String.Format("return ShowEditForm('{0}','{1}');", e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["DepartmentId"], e.Item.ItemIndex);
        }
    }
    protected void Grid_Department_OnDeleteCommand(object source, GridCommandEventArgs e)
    {
        // Cancelling stops the grid's built-in delete handling, and the deletion is done by hand
        // below. The id is taken from the text of the DepartmentId cell.
        e.Canceled = true;
        e.Item.Selected = true;
        ImageButton imgBtn = (ImageButton)e.CommandSource;
        GridDataItem item = (GridDataItem)imgBtn.NamingContainer;
        string DepartmentId = item["DepartmentId"].Text;
        // Id "1" is the default department and is rejected before DepartmentManagement is called.
        if(DepartmentId == "1")
        {
            MessageBox("Default Department cannot be deleted.", "Failure");
            return;
        }
        DepartmentManagement objDepartmentManagement = new DepartmentManagement(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        string ResultMsg = objDepartmentManagement.DeleteDepartment(Convert.ToInt32(DepartmentId));  
        // "Failure" is always passed, but MessageBox switches to the success icon when the result
        // text contains "Success".
        MessageBox(ResultMsg, "Failure");
        Grid_Department.Rebind();
    }
    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        var CustomText = ConfigurationManager.AppSettings["DepartmentCustomText"];
        // The check is case-sensitive, so only "Success" with a capital S selects the success
        // icon.
        if (str.Contains("Success"))
        {
            InformationIcon = "Success";
        }
        if (InformationIcon == "Failure")
        {
			// The title "Department" after Replace is just the custom text, or an empty string
			// when the setting is missing.
			RadWindowManager1.RadAlert(@str.Replace("Department", CustomText), 400, 40, "Department".Replace("Department",CustomText), "");
        }
        else
            RadWindowManager1.RadAlert(str.Replace("Department", CustomText), 400, 40, "Department".Replace("Department", CustomText),"", "Images//success.png");
    }
}
