/*
 * Lists canteen timings in a Telerik grid and lets admins edit or delete them. The grid loads
 * through NeedDataSource into PopulateDataGrid, which also hides the command bar and the edit and
 * delete columns for users who are not admins. Edit links open a client-side form, while deletes
 * go to the data layer and then rebind the grid.
 */
using System;
using System.Data;

public partial class CanteenTimingMaster : System.Web.UI.Page
{
    /// <summary>
    /// Left empty because the grid asks for its own data through NeedDataSource.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
    }
    public void PopulateDataGrid()
    {
        eTimeMate_Library.Data_Access_Layler.DataGridDAL objDAL = new eTimeMate_Library.Data_Access_Layler.DataGridDAL(null, (eTimeMate_Library.ClassObj.SystemUser)System.Web.HttpContext.Current.Session["objSystemUser"]);
        String strMaxRecords    = "0";
        DataTable dt            = objDAL.getDataGridRecordsWithMaxRecords("CanteenTimings", "", Convert.ToInt32(strMaxRecords), "", "", "", "");
        Grid_Canteen.DataSource = dt;
        CheckLoginUserPermission();
    }
    /// <summary>
    /// Check whether login user has admin permission to perform this function.
    /// </summary>
    private void CheckLoginUserPermission()
    {
        // Reads IsAdmin from the session user; when it converts to false, adding, editing and
        // deleting are hidden.
        eTimeMate_Library.ClassObj.SystemUser objSystemUser = (eTimeMate_Library.ClassObj.SystemUser)Session["objSystemUser"];

        if (!(Convert.ToBoolean(objSystemUser.IsAdmin)))
        {
            Grid_Canteen.MasterTableView.CommandItemDisplay = Telerik.Web.UI.GridCommandItemDisplay.None;
            Grid_Canteen.Columns.FindByUniqueName("EditColumn").Visible = false;
            Grid_Canteen.Columns.FindByUniqueName("DeleteColumn").Visible = false;
        }

    }
    protected void Grid_Canteen_ItemCreated(object sender, Telerik.Web.UI.GridItemEventArgs e)
    {
        //Check whether row is Datarow
        if (e.Item is Telerik.Web.UI.GridDataItem)
        {
            System.Web.UI.WebControls.HyperLink EditLink = (System.Web.UI.WebControls.HyperLink)e.Item.FindControl("EditLink");
            EditLink.Attributes["href"] = "javascript:void(0);";
            // The link does not navigate; a click calls the page script ShowEditForm with the
            // row's CanteenTimingId key and its row index.
            EditLink.Attributes["onclick"] = string.Format("return ShowEditForm('{0}','{1}');", e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["CanteenTimingId"], e.Item.ItemIndex);
        }

    }
    protected void Grid_Canteen_NeedDataSource(object source, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
    {
        PopulateDataGrid();
    }
    protected void Grid_Canteen_DeleteCommand(object source, Telerik.Web.UI.GridCommandEventArgs e)
    {
        // Cancels the grid's own delete handling and marks the row as selected. The actual delete
        // is done by the data layer call below.
        e.Canceled = true;
        e.Item.Selected = true;
        Telerik.Web.UI.GridDataItem item = (Telerik.Web.UI.GridDataItem)((System.Web.UI.WebControls.ImageButton)e.CommandSource).NamingContainer;
        // The id is read from the row's CanteenTimingId cell text and must convert to an integer.
        String canteenId = ((Telerik.Web.UI.GridEditableItem)item)["CanteenTimingId"].Text;

        eTimeMate_Library.Data_Access_Layler.CanteenDAL clsCanteenDAL = new eTimeMate_Library.Data_Access_Layler.CanteenDAL(null, (eTimeMate_Library.ClassObj.SystemUser)System.Web.HttpContext.Current.Session["objSystemUser"]);
        String returnMessage = clsCanteenDAL.DeleteCanteenTiming(Convert.ToInt32(canteenId));
        // The text returned by the data layer is shown as it is, and MessageBox turns it into a
        // success alert when it contains "Success". Rebind then reloads the list.
        MessageBox(returnMessage,"Failure");
        Grid_Canteen.Rebind();
    }

    private void MessageBox(String str, String InformationIcon = "Failure")
    {
        if (str.Contains("Success"))
        {
            InformationIcon = "Success";
        }
        if (InformationIcon == "Failure")
        {
            RadWindowManager1.RadAlert(str, 400, 40, "Canteen Details", "");
        }
        else
        {
            RadWindowManager1.RadAlert(str, 400, 40, "Canteen Details", "", "Images//success.png");
        }
    }
}
