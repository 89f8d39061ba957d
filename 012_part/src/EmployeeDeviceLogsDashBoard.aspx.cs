/*
 * Shows today's device punch counts on two cards and a grid of the latest device log rows. The
 * data is read from a table named after the current month, and each row is given a picture path.
 * Page_Load fills the cards once and starts Timer1. Each tick then refreshes the cards and calls
 * Rebind, which raises NeedDataSource, which calls PopulateDataGrid. The grid's own column filters
 * are turned into a SQL where clause. Any exception in these handlers is caught and dropped, so
 * the page still renders.
 */
using eTimeMate;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using Telerik.Web.UI;

public partial class EmployeeDeviceLogsDashBoard : System.Web.UI.Page
{

    protected void Page_Load(object sender, EventArgs e)
    {
        // Cards are filled only on the first request; later refreshes come from Timer1_Tick.
        if (!IsPostBack)
        {
            try
            {
                SetCardValues();
            }
            catch (Exception)
            {

            }
            // Enabled after the try block, so the timer starts even if the first card query fails.
            Timer1.Enabled = true;
        }
    }
    /// <summary>
    /// Runs two scalar counts over today's rows in the current month's table and writes them into
    /// the two spans.
    /// </summary>
    public void SetCardValues()
    {
        string TableName = "DeviceLogs_";
        string QueryText;
        DatabaseGlobal objDAL;
        // The "M_yyyy" format gives the month without a leading zero, then an underscore and a
        // four-digit year.
        TableName += DateTime.Now.ToString("M_yyyy");
        // Today's range is built as text from 00:00 to 23:59 of the current date.
        QueryText = "Select count(*) from " + TableName + " where LogDate between '" + DateTime.Now.ToString("yyyy-MM-dd") + " 00:00' and '" + DateTime.Now.ToString("yyyy-MM-dd") + " 23:59'";
        // The same data access object runs both counts. It is built from the session's SystemUser
        // and a null context.
        objDAL = new SettingsDAL((TenantDbContext)null, System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser);
        int TotalTodayPunch = objDAL.eTime_ExecuteScalarInt(QueryText);
        spn_TotalTodayPunch.Text = TotalTodayPunch.ToString();
        // Counts today's rows whose TemperatureState is 2, the same state that the grid's checkbox
        // filters on.
        QueryText = "Select count(*) from " + TableName + " where  TemperatureState=2 and LogDate between '" + DateTime.Now.ToString("yyyy-MM-dd") + " 00:00' and '" + DateTime.Now.ToString("yyyy-MM-dd") + " 23:59'";
        int TotalTodayHighTempPunch = objDAL.eTime_ExecuteScalarInt(QueryText);
        spn_TotalTodayHighTempPunch.Text = TotalTodayHighTempPunch.ToString();

    }
    /// <summary>
    /// A tick refreshes both cards and then rebinds the grid, which raises NeedDataSource to reload
    /// the rows.
    /// </summary>
    public void Timer1_Tick(object sender, EventArgs e)
    {
        try
        {
            SetCardValues();
            Grid_EmployeeDeviceLogs.Rebind();
        }
        catch (Exception)
        {

        }
    }
    protected void Grid_EmployeeDeviceLogs_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        try
        {
            PopulateDataGrid();
        }
        catch (Exception)
        {
        }

    }
    #region DataPopulateRegion    

    /// <summary>
    /// The CTE takes the 20 newest rows by LogDate before the inner joins. Logs with no matching
    /// device or employee are dropped, so the grid can show fewer than 20 rows. Column filters
    /// apply to those rows only and do not search the whole table.
    /// </summary>
    public void PopulateDataGrid()
    {
        string strWhere = Grid_EmployeeDeviceLogs.MasterTableView.FilterExpression;
        DataGridDAL objDataSource = new DataGridDAL((TenantDbContext)null, System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser);
        DataTable dt = new DataTable();
        string TableName = "DeviceLogs_" + DateTime.Now.ToString("M_yyyy");
        string QueryText = "with CTE_DeviceLogs as (Select top 20 UserId,LogDate,Temperature,TemperatureState,DeviceId,Direction from " + TableName + " order by logdate desc)  " +
                            " SELECT  Devices.DeviceSName, Devices.SerialNumber, Employees.EmployeeCodeInDevice,Employees.EmployeeName, CTE_DeviceLogs.LogDate, CTE_DeviceLogs.Direction, CTE_DeviceLogs.Temperature,CTE_DeviceLogs.TemperatureState" +
                            " FROM     CTE_DeviceLogs INNER JOIN   Devices ON CTE_DeviceLogs.DeviceId = Devices.DeviceId INNER JOIN    Employees ON CTE_DeviceLogs.UserId = Employees.EmployeeCodeInDevice ";
        if (chk_ShowOnlyHighTemperature.Checked)
        {
            // With the checkbox set, the 20 newest rows are taken from rows with TemperatureState
            // 2 only.
            QueryText = "with CTE_DeviceLogs as (Select top 20 UserId,LogDate,Temperature,TemperatureState,DeviceId,Direction from " + TableName + " where  TemperatureState=2 order by logdate desc)  " +
                            " SELECT  Devices.DeviceSName, Devices.SerialNumber, Employees.EmployeeCodeInDevice,Employees.EmployeeName, CTE_DeviceLogs.LogDate, CTE_DeviceLogs.Direction, CTE_DeviceLogs.Temperature,CTE_DeviceLogs.TemperatureState" +
                            " FROM     CTE_DeviceLogs INNER JOIN   Devices ON CTE_DeviceLogs.DeviceId = Devices.DeviceId INNER JOIN    Employees ON CTE_DeviceLogs.UserId = Employees.EmployeeCodeInDevice ";
        }

        string where = "";
        var ColumnFilter = Grid_EmployeeDeviceLogs.MasterTableView.Columns;
        // Each column whose filter function is not NoFilter adds one predicate, named by the
        // column's UniqueName. That name must resolve to a column of the joined select.
        foreach (GridColumn column in ColumnFilter)
        {
            string filterCotaionOnGrid = Grid_EmployeeDeviceLogs.MasterTableView.GetColumn(column.UniqueName).CurrentFilterFunction.ToString();
            if (filterCotaionOnGrid.Equals("NoFilter") == false)
            {
                // A null filter value becomes empty, and single quotes are doubled so the value
                // stays inside its quoted literal.
                string filtervalueOnGrid = (Grid_EmployeeDeviceLogs.MasterTableView.GetColumn(column.UniqueName).CurrentFilterValue ?? "").Replace("'", "''");
                string sql = column.UniqueName + " ";
                if (filterCotaionOnGrid == "EqualTo")
                {
                    sql += "='" + filtervalueOnGrid + "' ";
                }
                else if (filterCotaionOnGrid == "Contains")
                {
                    sql += " like '%" + filtervalueOnGrid + "%' ";
                }
                else if (filterCotaionOnGrid == "DoesNotContain")
                {
                    sql += " Not like '%" + filtervalueOnGrid + "%' ";
                }
                else if (filterCotaionOnGrid == "GreaterThan")
                {
                    sql += " > '" + filtervalueOnGrid + "' ";
                }
                else if (filterCotaionOnGrid == "LessThan")
                {
                    sql += " < '" + filtervalueOnGrid + "' ";
                }
                else if (filterCotaionOnGrid == "GreaterThanOrEqualTo")
                {
                    sql += " >= '" + filtervalueOnGrid + "' ";
                }
                else if (filterCotaionOnGrid == "LessThanOrEqualTo")
                {
                    sql += " <= '" + filtervalueOnGrid + "' ";
                }
                else if (filterCotaionOnGrid == "EndsWith")
                {
                    sql += " like '%" + filtervalueOnGrid + "' ";
                }
                else
                {
                    // Any other filter function, such as StartsWith, falls back to a contains
                    // match. For example, Contains "ab" on EmployeeName gives "EmployeeName  like
                    // '%ab%' ".
                    sql += " like '%" + filtervalueOnGrid + "%' ";
                }
                where += sql + " and ";
            }
        }

        // Each predicate ends with " and ", and the text from the last "and" onward is cut off.
        // For example, "A ='x'  and " becomes "A ='x'  " before it is appended after " where ".
        if (string.IsNullOrWhiteSpace(where) == false && where.EndsWith("and "))
        {
            where = where.Remove(where.LastIndexOf("and"));
            QueryText += " where " + where;
        }
        string Query = QueryText;
        objDataSource.getDataGridRecordsWithSQL(Query, ref dt);

        // An extra column holds a relative image path for each row. It is filled below, after the
        // query returns.
        dt.Columns.Add("LogDateWithUserId", typeof(string));
        foreach (DataRow dtrow in dt.Rows)
        {
            string attphotourl = AppDomain.CurrentDomain.BaseDirectory + "EmployeeAttendancePhoto\\";
            string photourl = AppDomain.CurrentDomain.BaseDirectory + "Employee Photos\\";
            // The attendance photo name is the LogDate as fourteen digits (yyyyMMddHHmmss), a
            // dash, the device employee code and ".jpg".
            string attPhotoPath = (Convert.ToDateTime(dtrow["LogDate"].ToString()).ToString("yyyyMMddHHmmss") + "-" + dtrow["EmployeeCodeInDevice"].ToString() + ".jpg");
            attphotourl = attphotourl + attPhotoPath;
            // The lookup order is the attendance photo for this punch, then the employee's profile
            // photo, then noPhoto.jpg.
            if (File.Exists(attphotourl))
            {
                dtrow["LogDateWithUserId"] = "EmployeeAttendancePhoto/" + attPhotoPath;
            }
            else
            {
                string photopath = photourl + dtrow["EmployeeCodeInDevice"].ToString() + ".jpg";
                if (File.Exists(photopath))
                {
                    dtrow["LogDateWithUserId"] = "Employee Photos/" + dtrow["EmployeeCodeInDevice"].ToString() + ".jpg";
                }
                else
                {
                    dtrow["LogDateWithUserId"] = "Employee Photos/noPhoto.jpg";
                }
            }

        }
        strWhere = Grid_EmployeeDeviceLogs.MasterTableView.FilterExpression;
        // Only the DataSource is set here; the grid binds it itself, because this runs inside
        // NeedDataSource.
        Grid_EmployeeDeviceLogs.DataSource = dt;
    }
    #endregion
}
