/*
 * Lists shift roster entries in a Telerik grid and shows the add, edit and delete controls
 * according to the signed-in user's rights. Each NeedDataSource call reloads the data and then
 * applies the permission rules. Delete goes through ShiftRosterManagement and rebinds, and each
 * row's edit link opens a client-side edit form for its ShiftRotationMasterId.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data;
using Telerik.Web.UI;
using eTimeMate_Library.Data_Access_Layler;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library;
public partial class ShiftRoster : System.Web.UI.Page
{
    protected void Grid_EmployeeShiftRoster_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        PopulateDataGrid();
    }
    public void PopulateDataGrid()
    {
        DataGridDAL DataGridDAL = new DataGridDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser); 
        string strEmployeeIds = "0";
        
        DataTable dtEmployeeShiftRoster = DataGridDAL.getDataGridRecordsWithMaxRecords("ShiftRoster", "", Convert.ToInt32(strEmployeeIds), "", "", "", "");
        Grid_EmployeeShiftRoster.DataSource = dtEmployeeShiftRoster;

        // Permissions are applied after each load, so they hold again after every rebind.
        CheckLoginUserPermission();
    }    

    private void CheckLoginUserPermission()
    {
        SystemUser Objsystemuser = (Session["objSystemUser"] as SystemUser);
        #region LoginUser Permission
        // Admins keep the grid's default layout; for other users every control is hidden first and
        // then shown again by permission ids.
        if (!Convert.ToBoolean(Objsystemuser.IsAdmin))
        {
            Grid_EmployeeShiftRoster.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.None;
            Grid_EmployeeShiftRoster.Columns.FindByUniqueName("TemplateEditColumn").Visible = false;
            Grid_EmployeeShiftRoster.Columns.FindByUniqueName("DeleteColumn").Visible = false;
       

            // Ids are handled in list order, so an 86 after 87, 88 or 89 hides again what those
            // showed. For example, ids 87 and 89 give the top command bar and the delete column
            // but no edit column.
            foreach(Int32 PermissionId in  Objsystemuser.PermissionIds)
            {
                short PermId = Convert.ToInt16(PermissionId);

                if (PermId == 86)
                {
                    Grid_EmployeeShiftRoster.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.None;
                    Grid_EmployeeShiftRoster.Columns.FindByUniqueName("TemplateEditColumn").Visible = false;
                    Grid_EmployeeShiftRoster.Columns.FindByUniqueName("DeleteColumn").Visible = false;
                }

                if (PermId == 87)
                {
                    Grid_EmployeeShiftRoster.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.Top;                  
                }

                if (PermId == 88)
                {
                    Grid_EmployeeShiftRoster.Columns.FindByUniqueName("TemplateEditColumn").Visible = true;                    
                }

                if (PermId == 89)
                {
                   Grid_EmployeeShiftRoster.Columns.FindByUniqueName("DeleteColumn").Visible = true;                 
                }                
            }       
        }
        #endregion
    }

    protected void Grid_EmployeeShiftRoster_OnDeleteCommand(object source, GridCommandEventArgs e)
    {
        // cancel the default delete
        e.Canceled = true;

        // select the row 
        e.Item.Selected = true;
      
        // The clicked ImageButton's naming container is the grid row that holds the data.
        GridDataItem item = (e.CommandSource as ImageButton).NamingContainer as GridDataItem;
        // The id is read from the row's cell text, so the ShiftRotationMasterId column must be in
        // the grid and hold an integer.
        string strShiftRotationMasterId = item["ShiftRotationMasterId"].Text;

        ShiftRosterManagement _EmployeeShiftRosterDAL = new ShiftRosterManagement(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        String strMessage = _EmployeeShiftRosterDAL.DeleteShiftRoster(Convert.ToInt32(strShiftRotationMasterId));

        // The DAL's message is shown whatever it says, and the grid is then rebound, which raises
        // NeedDataSource again.
        MessageBox(strMessage);
        // refresh

        Grid_EmployeeShiftRoster.Rebind();
    }

    protected void Grid_EmployeeShiftRoster_ItemCreated(object sender, GridItemEventArgs e)
    {
        if (e.Item is GridDataItem)
        {
            HyperLink link = (HyperLink)e.Item.FindControl("EditLink");
            // The link's own navigation is replaced by an onclick that calls ShowEditForm with the
            // row's data key and item index; key 12 on the third row gives "return
            // ShowEditForm('12','2');".
            link.Attributes["href"] = "#"; link.Attributes["onclick"] =
            String.Format("return ShowEditForm('{0}','{1}');",
            e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["ShiftRotationMasterId"],
            e.Item.ItemIndex);
        }
    }

    #region Error Messages
    private void MessageBox(string str)
    {
        RadWindowManager1.RadAlert(str, 400, 40, "Employee Shift Roster", "");
    }
    #endregion
}
