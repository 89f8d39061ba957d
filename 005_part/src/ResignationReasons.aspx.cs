/*
 * Lists resignation reasons in a Telerik grid, fetched from DataGridDAL each time the grid asks
 * for data. Non-admin users lose the add bar and the edit and delete columns, and no permission
 * ids are checked to give them back. Edit links call the client-side ShowEditForm with the row's
 * ResignationReasonId and index. Delete goes through ResignationReasonDAL, shows its result and
 * rebinds the grid.
 */
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Profile;
using System.Web.UI.WebControls;
using Telerik.Web.UI;

public partial class ResignationReasons : System.Web.UI.Page
{

    protected void Page_Load(object sender, EventArgs e)
    {
       
    }  
    protected void Grid_ResignationReason_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        PopulateDataGrid();
    }
    public void PopulateDataGrid()
    {
        DataGridDAL clsDAL = new DataGridDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        string recordCount = "0";
        // As with other grids, the string "0" becomes the integer 0 and is passed as the record
        // limit.
        DataTable dtResignationReasonData = clsDAL.getDataGridRecordsWithMaxRecords("ResignationReason", "", Convert.ToInt32(recordCount), "", "", "", "");
        Grid_ResignationReason.DataSource = dtResignationReasonData;
        CheckLoginUserPermission();
    }
   
    private void CheckLoginUserPermission()
    {
        SystemUser objSystemUser = (SystemUser)Session["objSystemUser"];
        // Admins keep the add bar and columns as the markup defines them. For everyone else all
        // three are hidden.
        if (!Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            Grid_ResignationReason.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.None;
            Grid_ResignationReason.Columns.FindByUniqueName("EditColumn").Visible = false;
            Grid_ResignationReason.Columns.FindByUniqueName("DeleteColumn").Visible = false;
        }
    }
    protected void Grid_ResignationReason_ItemCreated(object sender, GridItemEventArgs e)
    {
        if (e.Item is GridDataItem)
        {
            HyperLink link = (HyperLink)e.Item.FindControl("EditLink");
            link.Attributes["href"] = "javascript:void(0);";
            // The link itself does nothing, and clicking it hands the row's ResignationReasonId
            // data key and item index to the client-side ShowEditForm.
            link.Attributes["onclick"] = String.Format("return ShowEditForm('{0}','{1}');", e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["ResignationReasonId"], e.Item.ItemIndex);
        }
    }
    protected void Grid_ResignationReason_DeleteCommand(object sender, GridCommandEventArgs e)
    {
        // The grid's built-in delete is cancelled, and the id is read from the ResignationReasonId
        // cell text and converted with Convert.ToInt32.
        e.Canceled = true;
        e.Item.Selected = true;
        ImageButton imgBtn = (ImageButton)e.CommandSource;
        GridDataItem item = (GridDataItem)imgBtn.NamingContainer;
        string ResignationReasonId = item["ResignationReasonId"].Text;
        ResignationReasonDAL objResignationReasonDAL = new ResignationReasonDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        string ResultMsg = objResignationReasonDAL.DeleteResignationReason(Convert.ToInt32(ResignationReasonId));
        // "Failure" is only the default here. MessageBox picks the success icon when the DAL's
        // message contains "Success", and that check is case-sensitive.
        MessageBox(ResultMsg, "Failure");
        Grid_ResignationReason.Rebind();
    }
    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        if (str.Contains("Success"))
        {
            InformationIcon = "Success";
        }
        if (InformationIcon == "Failure")
        {
            RadWindowManager1.RadAlert(str, 400, 40, "ResignationReason Details", "");
        }
        else
            RadWindowManager1.RadAlert(str, 400, 40, "ResignationReason Details", "", "Images//success.png");
    }
}
