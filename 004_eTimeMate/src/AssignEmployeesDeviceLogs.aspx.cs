/*
 * An ASP.NET page where the user selects employees in a paged grid and writes manual device log
 * entries for each of them, one per day across a date range, at a single chosen time. On first
 * load it fills the device combo and sets both dates to today. The grid gets its rows through
 * PopulateDataGrid, which builds a filter and order string, fetches rows up to the end of the
 * current page, slices that page in memory and then queries the total count separately. Sorting
 * rebuilds the order clause and runs the same fetch again. The assign button validates the dates,
 * checks the attendance lock, then adds one log per selected employee per day, and also copies
 * each log to a parallel database when that export is switched on.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml.Linq;
using eTimeMate_Library.Data_Access_Layler;
using eTimeMate_Library.ClassObj;
using Telerik.Web.UI;
using System.Configuration;

public partial class AssignEmployeesDeviceLogs : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs only on the first request, so the device and dates the user picks survive
        // postbacks.
        if (!IsPostBack)
        {
            LoadDevice();
            dtp_FromDate.SelectedDate = DateTime.Now.Date;
            dtp_ToDate.SelectedDate = DateTime.Now.Date;
        }
    }
    private void LoadDevice()
    {
        ListDAL objData = new ListDAL(null, Session["objSystemUser"] as SystemUser);
        objData.GetItems_ComboBox("Device", drp_Device, "", false, "", false, false);
        // Preselects the item with value "5" on first load only; the user can change it
        // afterwards.
        drp_Device.SelectedValue = "5";

    }

    /// <summary>
    /// Telerik raises this whenever the grid needs rows, such as on first bind, paging or
    /// filtering; the empty sort argument keeps the default StringCode/NumericCode order.
    /// </summary>
    protected void Grid_Employee_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        PopulateDataGrid("");
    }

    /// <summary>
    /// strFilterExpressionSort is either empty or a full "order by ..." clause that replaces the
    /// default order; the grid's own filter, if any, is ANDed with EmployeeId &gt; 0.
    /// </summary>
    public void PopulateDataGrid(string strFilterExpressionSort)
    {
        DataGridDAL datagridDAL = new DataGridDAL(null, Session["objSystemUser"] as SystemUser);
        string FilterExpression = Grid_Employee.MasterTableView.FilterExpression;
        string strFilterExpression = "";
        if (FilterExpression.Trim() == string.Empty)
        {
            strFilterExpression = "EmployeeId > 0 order by StringCode asc, NumericCode asc";

            if (!string.IsNullOrWhiteSpace(strFilterExpressionSort))
            {
                strFilterExpression = "EmployeeId > 0  " + strFilterExpressionSort;
            }
        }
        else
        {
            strFilterExpression = FilterExpression + " and EmployeeId>0 order by StringCode asc, NumericCode asc";

            if (!string.IsNullOrWhiteSpace(strFilterExpressionSort))
            {
                strFilterExpression = FilterExpression + " and EmployeeId>0 " + strFilterExpressionSort;
            }

        }
        // With page index 2 and size 20, countfrom is 40 and countto is 60, so the query returns
        // up to 60 rows and Skip(40).Take(20) keeps rows 41 to 60.
        int countfrom = Grid_Employee.CurrentPageIndex * Grid_Employee.PageSize;
        int pageSize = Grid_Employee.PageSize;
        int countto = (Grid_Employee.CurrentPageIndex + 1) * Grid_Employee.PageSize;

        DataTable dtAllEmployees = datagridDAL.getDataGridRecordsWithMaxRecords("Employee", strFilterExpression, countto, "", "", "", "");
        if (dtAllEmployees != null && dtAllEmployees.Rows.Count > 0)
        {
            // CopyToDataTable needs at least one row, hence the row check before slicing.
            dtAllEmployees = dtAllEmployees.AsEnumerable().Skip(countfrom).Take(pageSize).CopyToDataTable();
        }

        // The count query reuses the same filter with the order clause cut off at its last "order
        // by "; every branch above adds one, so "EmployeeId > 0 order by StringCode asc,
        // NumericCode asc" becomes "EmployeeId > 0 ".
        DataTable dtAllEmployeesCount = datagridDAL.getDataGridRecordsWithMaxRecords("EmployeeCount", strFilterExpression.Remove(strFilterExpression.LastIndexOf("order by ")), 0, "", "", "", "");
        // VirtualItemCount lets the pager cover the whole result while DataSource holds only the
        // current page.
        Grid_Employee.VirtualItemCount = Convert.ToInt32(dtAllEmployeesCount.Rows[0][0]);
        Grid_Employee.DataSource = dtAllEmployees;

        // Header labels are rewritten on every bind, after the data is set.
        SetCustomText();
    }

    private void SetCustomText()
    {
        //--To Employee Custom Text
        string EmployeeCustomText = System.Configuration.ConfigurationManager.AppSettings["EmployeeCustomText"];
        foreach (GridColumn column in Grid_Employee.Columns)
        {
            // Whole phrases are replaced; if an app setting is missing, String.Replace gets null
            // and removes the phrase from the header.
            column.HeaderText = column.HeaderText.Replace("Employee Code", ConfigurationManager.AppSettings["EmployeeCodeCustomText"]);
            column.HeaderText = column.HeaderText.Replace("Employee Name", ConfigurationManager.AppSettings["EmployeeNameCustomText"]);
            column.HeaderText = column.HeaderText.Replace("Company", ConfigurationManager.AppSettings["CompanyCustomText"]);
            column.HeaderText = column.HeaderText.Replace("Department", ConfigurationManager.AppSettings["DepartmentCustomText"]);
            column.HeaderText = column.HeaderText.Replace("Category", ConfigurationManager.AppSettings["CategoryCustomText"]);
            column.HeaderText = column.HeaderText.Replace("Designation", ConfigurationManager.AppSettings["DesignationCustomText"]);
            column.HeaderText = column.HeaderText.Replace("Employment Type", ConfigurationManager.AppSettings["EmploymentTypeCustomText"]);
            column.HeaderText = column.HeaderText.Replace("Grade", ConfigurationManager.AppSettings["GradeCustomText"]);
            column.HeaderText = column.HeaderText.Replace("Team", ConfigurationManager.AppSettings["TeamCustomText"]);
        }

        btn_AssignEmployeeManualEntry.Text = btn_AssignEmployeeManualEntry.Text.Replace("Employee", EmployeeCustomText);
    }

    //Sorting 
    protected void Grid_Employee_SortCommand(object source, GridSortCommandEventArgs e)
    {
        string SortExpression = "";
        // A sort order of None matches neither case and leaves SortExpression empty.
        switch (e.NewSortOrder)
        {
            case GridSortOrder.Ascending:
                SortExpression = "StringCode asc , NumericCode asc";
                break;
            case GridSortOrder.Descending:
                SortExpression = "StringCode desc , NumericCode desc";
                break;
        }
        // The EmployeeCode column sorts on StringCode and then NumericCode, not on its own name.
        if (Convert.ToString(e.CommandArgument) == "EmployeeCode" && SortExpression != "")
        {
            string strcc = "order by " + SortExpression;
            PopulateDataGrid(strcc);
            return;
        }

        if (e.NewSortOrder.ToString() != "")
        {
            string sortColumn = Convert.ToString(e.CommandArgument);
            // The requested column is pasted into the order clause, so it must match some grid
            // column's SortExpression exactly (ordinal); otherwise the method returns without
            // querying again.
            if (!IsSortableColumn(sortColumn))
            {
                return;
            }
            string asc = "asc";
            // A request for column "DepartmentName" in ascending order becomes "order by
            // DepartmentName asc"; any order other than Ascending, None included, gives desc.
            if (e.NewSortOrder == GridSortOrder.Ascending)
            {
                asc = " asc";
            }
            else
            {
                asc = " desc";
            }
            string strcc = "order by " + sortColumn + asc;
            PopulateDataGrid(strcc);
        }

    }

    private bool IsSortableColumn(string sortExpression)
    {
        return !string.IsNullOrWhiteSpace(sortExpression) &&
            Grid_Employee.Columns.OfType<GridColumn>().Any(c => string.Equals(c.SortExpression, sortExpression, StringComparison.Ordinal));
    }

    protected void btn_AssignEmployeeManualEntry_OnClick(object sender, EventArgs e)
    {
        SystemUser objSystemUser = Session["objSystemUser"] as SystemUser;

        if (dtp_FromDate.SelectedDate == null)
        {
            MessageBox("Please select From Date.", "Failure");
            return;
        }
        if (dtp_ToDate.SelectedDate == null)
        {
            MessageBox("Please select To Date.", "Failure");
            return;
        }
        if (dtp_Time.SelectedDate == null)
        {
            MessageBox("Please select Time.", "Failure");
            return;
        }

        // Both dates are known to be set here, so this compares real values.
        if (dtp_FromDate.SelectedDate > dtp_ToDate.SelectedDate)
        {
            MessageBox("From Date cannot be greater than ToDate", "Failure");
            return;
        }

        //---To Check Month lock
        SettingsDAL objSettingsDAL = new SettingsDAL(null, Session["objSystemUser"] as SystemUser);

        // The lock day sets the cutoff date used below, and only when IsLockAttendance is on.
        int AttLockOn = objSettingsDAL.GetAttendanceLockOnDay();
        bool AttendanceLock = objSettingsDAL.IsLockAttendance();

        if (AttendanceLock == true)
        {
            DateTime AttendanceDate = DateTime.MinValue;

            // With lock day 10, on day 15 the cutoff is day 10 of this month and on day 5 it is
            // day 10 of the previous month; a lock day of 31 in a 30-day month is clamped to 30.
            if (DateTime.Now.Day >= AttLockOn)
            {
                AttendanceDate = Convert.ToDateTime(DateTime.Now.Year + "-" + DateTime.Now.Month + "-" + Math.Min(AttLockOn, DateTime.DaysInMonth(DateTime.Now.Year, DateTime.Now.Month)));
            }
            else
            {
                DateTime previousMonth = DateTime.Now.AddMonths(-1);
                AttendanceDate = Convert.ToDateTime(previousMonth.Year + "-" + previousMonth.Month + "-" + Math.Min(AttLockOn, DateTime.DaysInMonth(previousMonth.Year, previousMonth.Month)));
            }
            // The cutoff is at midnight, so a From Date on or before it is rejected; only the From
            // Date is checked.
            if (dtp_FromDate.SelectedDate <= AttendanceDate)
            {
                MessageBox("Attendance has been locked for this Month.", "Failure");
                return;
            }
        }
        //---End of To Check Month lock

        int count = 0;
        // objData and objSettingsDAL are both SettingsDAL; the device table and export settings
        // are read once, outside the loops.
        SettingsDAL objData = new SettingsDAL(null, Session["objSystemUser"] as SystemUser);
        DeviceDAL objDevice = new DeviceDAL(null, Session["objSystemUser"] as SystemUser);
        ParallelDatabaseExport objConfig = objData.GetParallelDatabaseExportDetails();
        DataTable dt = objSettingsDAL.GetDevicesDatatable();
        EmployeeDAL objEmployeeDAL = new EmployeeDAL(null, Session["objSystemUser"] as SystemUser);

        // count counts selected employees, not written logs.
        foreach (GridDataItem Item in Grid_Employee.SelectedItems)
        {
            // The date range restarts for each employee.
            DateTime currentDate = Convert.ToDateTime(dtp_FromDate.SelectedDate).Date;
            DateTime lastDate = Convert.ToDateTime(dtp_ToDate.SelectedDate).Date;
            count++;
            while (currentDate <= lastDate)
            {
                int EmployeeId = Convert.ToInt32(Item.GetDataKeyValue("EmployeeId"));
                string EmployeeCode = Convert.ToString(Item.GetDataKeyValue("EmployeeCodeInDevice"));
                string DownloadDate = string.Empty;
                Hashtable rowItems = new Hashtable();
                // LogDate joins the current day with only the hour and minute from dtp_Time.
                string LogDate = currentDate.ToString("yyyy-MM-dd") + " " + dtp_Time.SelectedDate.Value.ToString("HH:mm");
                string UploadTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm");

                // Direction and work code are each stored under two keys with the same value.
                rowItems.Add("DeviceId", drp_Device.SelectedValue);
                rowItems.Add("DownloadDate", UploadTime);
                rowItems.Add("UserId", EmployeeCode);
                rowItems.Add("LogDate", LogDate);
                rowItems.Add("Direction", drp_Direction.Text);
                rowItems.Add("AttDirection", drp_Direction.Text);
                rowItems.Add("WorkCode", mtxt_Workcode.Text);
                rowItems.Add("StatusCode", mtxt_Workcode.Text);
                rowItems.Add("IsApproved", "1");
                rowItems.Add("alternateattdirection", "");
                rowItems.Add("Remarks", txt_Remarks.Text);

                // The returned message is checked only after the parallel insert below has run.
                string strMessage = objDevice.AddDeviceLogsManualEantry(rowItems);

                if (Convert.ToBoolean(objConfig.IsParallelDatabaseExport))
                {
                    // The result is split on '$', with part 0 used as the string code and part 1
                    // as the employee name.
                    string EmployeeStringCodeAndEmployeeName = objEmployeeDAL.GetEmployeeCodeWithEmployeeNameDolorByEmployeeCodeInDevice(EmployeeCode, "");

                    objSettingsDAL.InsertParallelDatabaseLogs(objConfig, dt, EmployeeCode, EmployeeStringCodeAndEmployeeName.Split('$')[0], LogDate, UploadTime, drp_Direction.Text,
                        mtxt_Workcode.Text, drp_Device.SelectedValue, "", EmployeeStringCodeAndEmployeeName.Split('$')[1], "");

                }

                // A lock message stops all remaining days and employees; logs already added stay
                // written.
                if (strMessage.Contains("been locked"))
                {
                    MessageBox(strMessage, "Failure");
                    return;
                }

                currentDate = currentDate.AddDays(1);
            }
        }
        if (count > 0)
        {
            // Although "Failure" is passed, MessageBox switches to the success icon because the
            // text contains "Success".
            MessageBox("Employee Manual Entry Assigned Successfully.", "Failure");
        }
        else
        {
            MessageBox("Please select at least one Employee.", "Failure");
        }
    }

    /// <summary>
    /// Replaces "Employee" with the configured term in the text and title, and shows the success
    /// image for any text that contains "Success".
    /// </summary>
    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        string EmployeeCustomText = ConfigurationManager.AppSettings["EmployeeCustomText"];
        str = str.Replace("Employee", EmployeeCustomText);
        if (str.Contains("Success"))
        {
            InformationIcon = "Success";
        }
        if (InformationIcon == "Failure")
        {
            RadWindowManager1.RadAlert(str, 500, 40, "Employee Manual Entry".Replace("Employee", EmployeeCustomText), "");
        }
        else
        {
            RadWindowManager1.RadAlert(str, 500, 40, "Employee Manual Entry".Replace("Employee", EmployeeCustomText), "", "Images//success.png");
        }
    }
}
