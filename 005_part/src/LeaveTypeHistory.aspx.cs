/*
 * Lists the history records of one leave type in a Telerik grid. The grid's NeedDataSource event
 * calls PopulateDataGrid, which reads LeaveTypeId from the query string and loads the
 * "LeaveTypeHistory" records for that id through DataGridDAL.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using eTimeMate_Library;
using eTimeMate_Library.Data_Access_Layler;
using eTimeMate_Library.ClassObj;

public partial class LeaveTypeHistory : System.Web.UI.Page
{
    #region Methods
    protected void Page_Load(object sender, EventArgs e)
    {

    }
    protected void Grid_LeaveTypeHistory_NeedDataSource(object sender, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
    {
        PopulateDataGrid();
    }
    public void PopulateDataGrid()
    {
        // A missing LeaveTypeId throws here. A value that is not numeric leaves leaveTypeId at 0,
        // so the filter becomes "LeaveTypes.LeaveTypeId=0".
        string EmployeeId = Request.QueryString["LeaveTypeId"].ToString();
        int leaveTypeId;
        int.TryParse(EmployeeId, out leaveTypeId);
        DataGridDAL objDataGridDAL = new DataGridDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        string NumberOfRecords = "0";
        DataTable Dt_Leave_History = objDataGridDAL.getDataGridRecordsWithMaxRecords("LeaveTypeHistory", "LeaveTypes.LeaveTypeId=" + leaveTypeId, Convert.ToInt32(NumberOfRecords), "", "", "", "");
        // Only DataSource is set, because the grid binds by itself after NeedDataSource returns.
        Grid_LeaveTypeHistory.DataSource = Dt_Leave_History;
    }
    #endregion

    #region Events

    private void MessageBox(string str)
    {
        RadWindowManager1.RadAlert(str, 400, 40, "Employee History", "");
    }
    #endregion
}
