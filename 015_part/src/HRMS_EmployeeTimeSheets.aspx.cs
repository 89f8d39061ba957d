/*
 * Shows employee timesheet records in a read-only RadGrid. They are loaded on NeedDataSource
 * through DataGridDAL, for the SystemUser held in the session.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using eTimeMate_Library;
using eTimeMate_Library.Data_Access_Layler;
using eTimeMate_Library.ClassObj;
using System.Data;

public partial class HRMS_EmployeeTimeSheets : System.Web.UI.Page
{
    public DataTable dt;

    protected void Page_Load(object sender, EventArgs e)
    {
    }

    protected void Grid_EmployeeTimeSheet_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        PopulateDataGrid();
    }

    private void PopulateDataGrid()
    {
        DataGridDAL Comm = new DataGridDAL(null, (SystemUser)HttpContext.Current.Session["objSystemUser"]);
        string Condition = "0";
        // The "EmployeesTimeSheet" source is requested with no filter and with 0 as the
        // max-records argument, and the result goes straight to the grid's DataSource.
        DataTable dt = Comm.getDataGridRecordsWithMaxRecords("EmployeesTimeSheet", "", Convert.ToInt32(Condition), "", "", "", "");

        Grid_EmployeeTimeSheet.DataSource = dt;
    }
}
