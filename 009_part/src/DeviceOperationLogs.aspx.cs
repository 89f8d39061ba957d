/*
 * Shows device operation logs in a Telerik grid, filling it on first load and again whenever the
 * grid asks for data.
 */
using System;
using System.Data;
public partial class DeviceOperationLogs : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {

        if (!Page.IsPostBack)
        {
            PopulateGrid();
        }
        

    }

    private void PopulateGrid()
    {
        eTimeMate_Library.Data_Access_Layler.DataGridDAL objDAL = new eTimeMate_Library.Data_Access_Layler.DataGridDAL(null, (eTimeMate_Library.ClassObj.SystemUser)System.Web.HttpContext.Current.Session["objSystemUser"]);
        // Empty strings are passed for every filter and option argument, so no filter is applied.
        DataTable dtDeviceLogs = objDAL.getDataGridRecords("DeviceOperationLogs", "", "", "", "");
        Grid_DeviceOperationLogs.DataSource = dtDeviceLogs;
    }
    protected void Grid_DeviceOperationLogs_NeedDataSource(object sender, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
    {
        PopulateGrid();
    }
}
