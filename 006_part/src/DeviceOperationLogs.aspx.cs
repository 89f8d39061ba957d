/*
 * Lists device operation log records in a RadGrid, loading them through DataGridDAL with the
 * session's SystemUser. The grid is filled directly on the first request, and afterwards whenever
 * it raises NeedDataSource.
 */
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public class DeviceOperationLogs : System.Web.UI.Page
{
    protected Telerik.Web.UI.RadScriptManager RadScriptManager1;
    protected Telerik.Web.UI.RadWindowManager RadWindowManager1;
    protected Telerik.Web.UI.RadAjaxLoadingPanel RadAjaxLoadingPanel1;
    protected Telerik.Web.UI.RadAjaxManager RadAjaxManager1;
    protected Telerik.Web.UI.RadGrid Grid_DeviceOperationLogs;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            PopulateGrid();
        }
    }

    private void PopulateGrid()
    {
        DataGridDAL objdataGrid = new DataGridDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        DataTable dtDataSource = objdataGrid.getDataGridRecords("DeviceOperationLogs", "", "", "", "");
        Grid_DeviceOperationLogs.DataSource = dtDataSource;
    }

    /// <summary>
    /// Runs on each rebind the grid requests, so PopulateGrid queries the data again rather than
    /// reusing the table from the first load.
    /// </summary>
    protected void Grid_DeviceOperationLogs_NeedDataSource(object sender, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
    {
        PopulateGrid();
    }
}
