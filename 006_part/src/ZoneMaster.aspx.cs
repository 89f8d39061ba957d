/*
 * Lists zones in a Telerik grid and lets admin users edit or delete them. The grid asks for data
 * through NeedDataSource, which calls PopulateDataGrid. PopulateDataGrid also hides the command
 * item and the edit and delete columns when the session user is not an admin. Each row's edit link
 * calls the client function ShowEditForm, while deletes are handled on the server and refuse zone
 * "1".
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using eTimeMate_Library.Data_Access_Layler;
using eTimeMate_Library.ClassObj;
using Telerik.Web.UI;
using eTimeMate_Library;





public partial class ZoneMaster : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// Telerik raises this whenever the grid needs data, including after Rebind in the delete
    /// handler.
    /// </summary>
    protected void Grid_Zone_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        PopulateDataGrid();
    }

    protected void Grid_Zone_ItemCreated(object sender, GridItemEventArgs e)
    {
        if (e.Item is GridDataItem)
        {
            HyperLink EditLink = (HyperLink)e.Item.FindControl("EditLink");

            EditLink.Attributes["href"] = "javascript:void(0);";

            // For example, row index 2 with ZoneId 5 gives "return ShowEditForm('5','2');". This
            // needs ZoneId among the table view's data keys.
            EditLink.Attributes["onclick"] = String.Format("return ShowEditForm('{0}','{1}');", e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["ZoneId"], e.Item.ItemIndex);


        }
    }

    protected void Grid_Zone_DeleteCommand(object sender, GridCommandEventArgs e)
    {
        // Cancelling stops the grid's own delete handling; the row is found through the clicked
        // image button's naming container.
        e.Canceled = true;
        e.Item.Selected = true;
        GridDataItem item = (GridDataItem)((ImageButton)e.CommandSource).NamingContainer;

        String AId = item["ZoneId"].Text;

        // The check compares the cell text, so zone 1 is never sent to DeleteZone.
        if (AId == "1")
        {
            MessageBox("Default Zone Cannot be deleted", "Failure");
            return;
        }

        ZoneDAL objZoneDAL = new ZoneDAL(null, (SystemUser)System.Web.HttpContext.Current.Session["objSystemUser"]);
        string retval = objZoneDAL.DeleteZone(Convert.ToInt32(AId));
        // "Failure" is passed every time, but MessageBox switches to the success image when the
        // reply contains "Success".
        MessageBox(retval, "Failure");

        // Rebind fetches fresh data through NeedDataSource, so the deleted row disappears.
        Grid_Zone.Rebind();

    }
    public void PopulateDataGrid()
    {
        DataGridDAL objDataGridDTO = new DataGridDAL(null, (SystemUser)System.Web.HttpContext.Current.Session["objSystemUser"]);
        String maxRecords = "0";
        DataTable dt = objDataGridDTO.getDataGridRecordsWithMaxRecords("Zone", "",
            Convert.ToInt32(maxRecords), "", "", "", "");

        Grid_Zone.DataSource = dt;
        // The permission check runs every time data is supplied, so the column visibility is set
        // again on each rebind.
        CheckLoginUserPermission();
    }

    private void CheckLoginUserPermission()
    {
        SystemUser objSystemUser = Session["objSystemUser"] as SystemUser;
        if (!Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            Grid_Zone.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.None;
            Grid_Zone.Columns.FindByUniqueName("EditColumn").Visible = false;
            Grid_Zone.Columns.FindByUniqueName("DeleteColumn").Visible = false;

        }

    }
    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        if (str.Contains("Success"))
        {
            InformationIcon = "Success";
        }
        if (InformationIcon == "Failure")
            RadWindowManager1.RadAlert(str, 400, 40, "Zone Details", "");
        else
            RadWindowManager1.RadAlert(str, 400, 40, "Zone Details", "", "Images//success.png");
    }

}
