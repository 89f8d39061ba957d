/*
 * Lists device offline log records in a Telerik grid and exports them to Excel on request. On each
 * bind, rows are limited to the session user's LocationIds when present and ordered by
 * CurrentOnline descending. An added OfflineTime column is filled from OfflineMins through
 * ConvertMinuteToProperFormat.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Web;
using pelteLin_Library.Data_Access_Layler;
using Telerik.Web.UI;
using pelteLin_Library.ClassObj;

public partial class DeviceOfflineLogs : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {

    }

    protected void Grid_DeviceOfflineLogs_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        PopulateGrid();
    }

    private void PopulateGrid()
    {
        pelteLin_Library.ClassObj.SystemUser objSystemUser = Session["objSystemUser"] as pelteLin_Library.ClassObj.SystemUser;
        DataGridDAL objDataGridDAL = new DataGridDAL(null, System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser);
        string strFilter = string.Empty;
        // With no LocationIds the filter stays empty, so neither the location restriction nor the
        // ordering is applied.
        if (!string.IsNullOrWhiteSpace(objSystemUser.LocationIds))
        {
            strFilter = " LocationId in (" + objSystemUser.LocationIds + ") Order By CurrentOnline desc";
        }
        DataTable dtblRecords = objDataGridDAL.getDataGridRecords("DeviceOfflineLogs", strFilter, "", "", "");
       
        dtblRecords.Columns.Add("OfflineTime", typeof(string));

        // A row whose OfflineMins cannot be converted ends the loop silently. That row and all
        // later rows keep an empty OfflineTime.
        try
        {
            foreach (DataRow dr in dtblRecords.Rows)
            {
                string time = ConvertMinuteToProperFormat(Convert.ToDouble(dr["OfflineMins"]));
                dr["OfflineTime"] = time;
            }
        }
        catch(Exception ex)
        { }
        Grid_DeviceOfflineLogs.DataSource = dtblRecords;
    }

    /// <summary>
    /// Rounds the minutes to a whole number and formats them as hh:mm. For example, 125 gives hour
    /// 2 and remainder 125 - 120 = 5, so "02:05". 7 gives "00:07", 45 gives "00:45" and 59.6 rounds
    /// to 60, giving "01:00". Hours are not capped, so 1500 gives "25:00".
    /// </summary>
    public string ConvertMinuteToProperFormat(double minuteInDouble)
    {
        string result;

        long _min = Convert.ToInt64(minuteInDouble);

        if (_min >= 60)
        {
            long _hour = _min / 60;
            result = _hour.ToString().PadLeft(2, '0') + ":" + (_min - _min / 60 * 60).ToString().PadLeft(2, '0');
        }
        else if (_min < 10)
        {
            result = "00:0" + _min.ToString();
        }
        else
        {
            result = "00:" + _min.ToString();
        }

        return result;
    }

    protected void Grid_DeviceOfflineLogs_ItemCommand(object sender, GridCommandEventArgs e)
    {
        if (e.CommandName == "ExportToExcel")
        {
            // The export writes data only, across all pages rather than the current page, and
            // opens in a new window.
            this.Grid_DeviceOfflineLogs.ExportSettings.ExportOnlyData = true;
            this.Grid_DeviceOfflineLogs.ExportSettings.IgnorePaging = true;
            this.Grid_DeviceOfflineLogs.ExportSettings.OpenInNewWindow = true;
            Grid_DeviceOfflineLogs.MasterTableView.ExportToExcel();
        }
    }

}
