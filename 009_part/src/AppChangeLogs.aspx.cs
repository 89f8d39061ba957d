/*
 * Lists application change-log rows for a date range in a Telerik grid, newest first. Both pickers
 * default to today. The grid asks for data through NeedDataSource, and the filter button calls
 * Rebind to raise that event again with the current dates.
 */
using System;
using System.Data;
using eTimeMate_Library.ClassObj;

using eTimeMate_Library.Data_Access_Layler;

using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Telerik.Web.UI;
public partial class AppChangeLogs : System.Web.UI.Page
{
    #region Events
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            dtp_FromDate.SelectedDate = DateTime.Now;
            dtp_ToDate.SelectedDate = DateTime.Now;
        }
    }
    #endregion
    private void PopulateGrid()
    {
        // If either picker is cleared, an empty array is bound so the grid still renders, and a
        // browser alert asks for both dates.
        if (!dtp_FromDate.SelectedDate.HasValue || !dtp_ToDate.SelectedDate.HasValue)
        {
            Grid_AppChangeLog.DataSource = new object[0];
            ClientScript.RegisterStartupScript(GetType(), "DateRequired", "alert('Please select both From and To dates.');", true);
            return;
        }
        DataGridDAL dataCont = new DataGridDAL(null, System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser);
        // The # delimiters mark date literals, and the range runs from 00:00:00 on From to
        // 23:59:59 on To, so From = To covers that whole day.
        string Criteria = " ChangeDate between #" + dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd")
                        + " 00:00:00# and #" + dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd")+" 23:59:59# order by ChangeDate desc";
        DataTable dt = dataCont.getDataGridRecords("AppChangeLog", Criteria, "", "", "");
        Grid_AppChangeLog.DataSource = dt;

    }

    protected void Grid_AppChangeLog_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        PopulateGrid();
    }
    protected void btn_Filter_Click(object sender, EventArgs e)
    {
        Grid_AppChangeLog.Rebind();
    }
}
