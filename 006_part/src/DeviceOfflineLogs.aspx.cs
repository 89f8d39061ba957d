/*
 * Shows device offline log rows in a Telerik grid, limited to the signed-in user's locations.
 * Offline minutes are turned into an hours:minutes text column, and the grid can export its data
 * to Excel.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;

public partial class DeviceOfflineLogs : System.Web.UI.Page
{

    protected void Page_Load(object sender, EventArgs e)
    {
        
    }   

    protected void Grid_DeviceOfflineLogs_NeedDataSource(object sender, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
    {
        PopulateGrid();
    }

    private void PopulateGrid()
    {
        SystemUser sysUser = (HttpContext.Current.Session["objSystemUser"] as SystemUser);
        DataGridDAL DataGridDAL = new DataGridDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        string strWhereCondi = string.Empty;

        if (!string.IsNullOrWhiteSpace(sysUser.LocationIds))
        {
            // With no location ids on the session user the condition stays empty, so the query
            // runs with no location filter and no ordering.
            strWhereCondi = " LocationId in (" + sysUser.LocationIds + ") Order By CurrentOnline desc";
        }
        DataTable dtCalResult = DataGridDAL.getDataGridRecords("DeviceOfflineLogs", strWhereCondi, "", "", "");
        // OfflineTime is added after the query so it can hold the formatted text of each row's
        // OfflineMins.
        dtCalResult.Columns.Add("OfflineTime", typeof(System.String));

        // If one row's OfflineMins cannot be converted, the loop stops there and later rows keep
        // an empty OfflineTime, but the table is still bound.
        try
        {
            foreach (DataRow dr in dtCalResult.Rows)
            {
                string timeinString = ConvertMinuteToProperFormat(Convert.ToDouble(dr["OfflineMins"]));
                dr["OfflineTime"] = timeinString;
            }
        }
        catch (Exception)
        { }
        Grid_DeviceOfflineLogs.DataSource = dtCalResult;
    }

    public string ConvertMinuteToProperFormat(double minuteInDouble)
    {
        string html;
        // Convert.ToInt64 rounds to the nearest whole minute, so 59.6 becomes 60 and prints
        // "01:00".
        long value = Convert.ToInt64(minuteInDouble);
        if (value >= 60)
        {
            long val = (value / 60);
            // For 125 minutes, 125/60 gives 2 hours and 125 - 120 leaves 5, so the result is
            // "02:05"; 100 hours or more print with three digits.
            html = val.ToString().PadLeft(2, '0') + ":" + (value - (value / 60) * 60).ToString().PadLeft(2, '0');
        }
        else
        {
            // Below 60 the hour part is fixed at 00, so 7 gives "00:07" and 45 gives "00:45".
            if (value < 10)
            {
                html = "00:0" + value;
            }
            else
            {
                html = "00:" + value;
            }
        }
        return html;
    }

    protected void Grid_DeviceOfflineLogs_ItemCommand(object sender, Telerik.Web.UI.GridCommandEventArgs e)
    {
        if (e.CommandName == "ExportToExcel")
        {
            // The export holds only data, covers all pages rather than just the current one, and
            // opens in a new window.
            Grid_DeviceOfflineLogs.ExportSettings.ExportOnlyData = true;
            Grid_DeviceOfflineLogs.ExportSettings.IgnorePaging = true;
            Grid_DeviceOfflineLogs.ExportSettings.OpenInNewWindow = true;
            Grid_DeviceOfflineLogs.MasterTableView.ExportToExcel();
        }
    }
}
