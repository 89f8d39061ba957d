/*
 * Lists device users for a change-privilege screen, limited to the locations of the signed-in
 * user, and exports the grid to Excel on request. The grid binds itself through NeedDataSource, so
 * Page_Load has nothing to do.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using eTimeMate_Library.Data_Access_Layler;
using Telerik.Web.UI;
using eTimeMate_Library.ClassObj;

public partial class DeviceUserChangePrivilege : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {

    }

    private void PopulateGrid()
    {
        SystemUser User = Session["objSystemUser"] as SystemUser;
        DataGridDAL objData = new DataGridDAL(null, Session["objSystemUser"] as SystemUser);
        string WhereCondition = string.Empty;

        // With no location ids, the where text stays empty, so no location filter and no explicit
        // order are applied. Otherwise rows are limited to those locations and ordered by
        // CurrentOnline descending.
        if (!string.IsNullOrWhiteSpace(User.LocationIds))
        {
            WhereCondition = " LocationId in (" + User.LocationIds + ") Order By CurrentOnline desc";
        }

        DataTable dt = objData.getDataGridRecords("DeviceUserChangePrivilege", WhereCondition, "", "", "");
        Grid_DeviceUserChangePrivilege.DataSource = dt;
    }


    protected void Grid_DeviceUserChangePrivilege_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        PopulateGrid();
    }

    protected void Grid_DeviceUserChangePrivilege_InsertCommand(object sender, GridCommandEventArgs e)
    {
        if (e.CommandName == "ExportToExcel")
        {
            // The export writes data only, covers every page, and opens in a new window.
            Grid_DeviceUserChangePrivilege.ExportSettings.ExportOnlyData = true;
            Grid_DeviceUserChangePrivilege.ExportSettings.IgnorePaging = true;
            Grid_DeviceUserChangePrivilege.ExportSettings.OpenInNewWindow = true;
            Grid_DeviceUserChangePrivilege.MasterTableView.ExportToExcel();
        }
    }
}
