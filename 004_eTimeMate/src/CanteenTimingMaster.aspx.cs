/*
 * Lists canteen timings in a Telerik RadGrid and lets admins delete them. The grid asks for data
 * through NeedDataSource, which loads the "CanteenTimings" rows through DataGridDAL. The same step
 * hides the command bar and the edit and delete columns when the session user is not an admin.
 * Each row's edit link calls the client function ShowEditForm with the row key and row index.
 * Delete goes through CanteenDAL, shows the result in a RadAlert and rebinds.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Telerik.Web.UI;
using eTimeMate_Library;
using eTimeMate_Library.Data_Access_Layler;
using System.Web.Configuration;
using eTimeMate_Library.ClassObj;


public partial class CanteenTimingMaster : System.Web.UI.Page
{
    /// <summary>
    /// When page loads
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Populate the datagrid with the canteen timings
    /// </summary>
    public void PopulateDataGrid()
    {
        DataGridDAL objData = new DataGridDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        string MaxRows = "0";
        DataTable dtbl = objData.getDataGridRecordsWithMaxRecords("CanteenTimings", string.Empty, Convert.ToInt32(MaxRows));
        Grid_Canteen.DataSource = dtbl;
        // The permission check runs on every data bind, so column visibility is applied again each
        // time the grid rebinds.
        CheckLoginUserPermission();
    }

    /// <summary>
    /// Enable/Disable based on user role
    /// </summary>
    private void CheckLoginUserPermission()
    {
        SystemUser objSysUser = (SystemUser)Session["objSystemUser"];
        // Only non-admin users lose the command bar and the edit and delete columns; admins see
        // the full grid.
        if (!Convert.ToBoolean(objSysUser.IsAdmin))
        {
            Grid_Canteen.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.None;
            Grid_Canteen.Columns.FindByUniqueName("EditColumn").Visible = false;
            Grid_Canteen.Columns.FindByUniqueName("DeleteColumn").Visible = false;
        }
    }

    /// <summary>
    /// Itemcreated event, used to set the edit link of each row
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Grid_Canteen_ItemCreated(object sender, GridItemEventArgs e)
    {
        // Only data rows contain the EditLink control, so header, footer and pager items are
        // skipped.
        if (e.Item is GridDataItem)
        {
            HyperLink ImgFile = ((HyperLink)e.Item.FindControl("EditLink"));
            // The void(0) href keeps the link from navigating, leaving the onclick handler as the
            // only action.
            ImgFile.Attributes["href"] = "javascript:void(0);";
            // For row index 2 with key 7, this produces "return ShowEditForm('7','2');". The key
            // is read from DataKeyValues, so CanteenTimingId must be one of the grid's
            // DataKeyNames.
            ImgFile.Attributes["onclick"] = String.Format("return ShowEditForm('{0}','{1}');", e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["CanteenTimingId"], e.Item.ItemIndex);
        }
    }

    /// <summary>
    /// To assign datasource event in grid view
    /// </summary>
    /// <param name="source"></param>
    /// <param name="e"></param>
    protected void Grid_Canteen_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
    {
        PopulateDataGrid();
    }

    /// <summary>
    /// Deletes the canteen timing
    /// </summary>
    protected void Grid_Canteen_DeleteCommand(object source, GridCommandEventArgs e)
    {
        // Cancelling stops the grid's built-in delete handling, because the row is deleted here
        // through CanteenDAL instead.
        e.Canceled = true;
        e.Item.Selected = true;

        // The command source is cast to ImageButton, so the delete column must render an image
        // button; its NamingContainer is the data row.
        GridDataItem dataItem = (GridDataItem)((System.Web.UI.WebControls.ImageButton)e.CommandSource).NamingContainer;
        // The id comes from the rendered text of the CanteenTimingId cell, so that column must
        // exist in the grid.
        string ID = ((GridEditableItem)dataItem)["CanteenTimingId"].Text;
        CanteenDAL objCalDAL = new CanteenDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);

        string Result = objCalDAL.DeleteCanteenTiming(Convert.ToInt32(ID));

        MessageBox(Result);

        // Rebind raises NeedDataSource again, which reloads the rows and reapplies the permission
        // check.
        Grid_Canteen.Rebind();
    }

    /// <summary>
    /// shows messagebox
    /// </summary>
    /// <param name="str"></param>
    /// <param name="InformationIcon"></param>
    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        // Text containing "Success" (case-sensitive) switches the alert to the success icon.
        if (str.Contains("Success"))
        {
            InformationIcon = "Success";
        }

        if (InformationIcon == "Failure")
        {
            RadWindowManager1.RadAlert(str, 400, 40, "Canteen Details", "");
        }
        else
            RadWindowManager1.RadAlert(str, 400, 40, "Canteen Details", "", "Images//success.png");
    }
}
