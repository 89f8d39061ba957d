/*
 * Lets a user pick employees in a paged Telerik grid, choose a shift and a date range, and assign
 * that shift to every selected employee for the range. The grid is fed on demand. NeedDataSource
 * and SortCommand both build a filter-and-order expression and pass it to PopulateDataGrid, which
 * fetches one page plus a total count and relabels the column headers from configuration. The
 * shift list is filled once, on the first request. The assign button checks the dates, the
 * attendance lock and the selection before it sends one EmployeeShift request, and results are
 * shown through MessageBox.
 */
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI;

public partial class AssignEmployeeShift : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Filling the shift combo only on the first request keeps the user's selection across
        // postbacks.
        if (!IsPostBack)
        {
            LoadShift();
        }
    }

    protected void Grid_Employee_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        // With no grid filter the base query is used; otherwise the filter is joined in front with
        // 'and'. Both paths end with the StringCode/NumericCode ordering, which PopulateDataGrid
        // later cuts off for the count query.
        string strexpression = Grid_Employee.MasterTableView.FilterExpression;
        if (strexpression.Trim() == "")
        {
            PopulateDataGrid("EmployeeId>0 order by StringCode asc, NumericCode asc");
        }
        else
        {
            PopulateDataGrid(strexpression + " and EmployeeId>0 order by StringCode asc, NumericCode asc");
        }
    }

    /// <summary>
    /// The passed expression must contain 'order by ', because the count query cuts the string at
    /// its last occurrence.
    /// </summary>
    public void PopulateDataGrid(string FilterExpression)
    {
        // Paging is done here rather than in the data layer. For page index 2 and page size 20,
        // subset is 40 and maxrecords is 60, so up to 60 rows are fetched and rows 41 to 60 are
        // kept.
        int subset = Grid_Employee.CurrentPageIndex * Grid_Employee.PageSize;
        int pgsize = Grid_Employee.PageSize;
        int maxrecords = (Grid_Employee.CurrentPageIndex + 1) * Grid_Employee.PageSize;
        string expression = Grid_Employee.MasterTableView.FilterExpression;

        // An active grid filter is put in front of the passed expression with 'and'. An empty
        // passed expression becomes the grid filter alone.
        if ((expression != null) && (expression != ""))
        {

            if (FilterExpression != "")
            {
                FilterExpression = expression + " and " + FilterExpression;
            }
            else
            {
                FilterExpression = expression;
            }
        }

        // The DAL is given the logged-in user stored in session under objSystemUser.
        DataGridDAL _DataGridDAL = new DataGridDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        DataTable dt = _DataGridDAL.getDataGridRecordsWithMaxRecords("Employee", FilterExpression, maxrecords, "", "",
                                                                                                 "", "");




        if (dt != null && dt.Rows.Count > 0)
        {
            // Skip and Take cut the fetched rows down to the current page. When nothing was
            // fetched, the table is left as returned.
            dt = dt.AsEnumerable().Skip(subset).Take(pgsize).CopyToDataTable();
        }

        // The count uses the same filter without its ordering, so 'EmployeeId>0 order by
        // StringCode asc, NumericCode asc' becomes 'EmployeeId>0 '. The first cell of the result
        // sets VirtualItemCount, which lets the pager show every page while only one page is
        // bound.
        DataTable dtcount = _DataGridDAL.getDataGridRecordsWithMaxRecords("EmployeeCount", FilterExpression.Remove(FilterExpression.LastIndexOf("order by ")),
                                                                                                           0, "", "", "", "");
        Grid_Employee.VirtualItemCount = Convert.ToInt32(dtcount.Rows[0][0]);
        Grid_Employee.DataSource = dt;

        SetCustomText();
    }

    /// <summary>
    /// Swaps fixed words in each column header and in the assign button's text for the terms
    /// configured in appSettings.
    /// </summary>
    private void SetCustomText()
    {
        string EmployeeTermCustomText = ConfigurationManager.AppSettings["EmployeeCustomText"];


        foreach (GridColumn column in Grid_Employee.Columns)
        {

            // Replacements run in order, so 'Employee Code' and 'Employee Name' are handled before
            // the single words. A header containing none of the listed words stays unchanged.
            column.HeaderText = column.HeaderText.Replace("Employee Code",
                                    ConfigurationManager.AppSettings["EmployeeCodeCustomText"]);
            column.HeaderText = column.HeaderText.Replace("Employee Name",
                                    ConfigurationManager.AppSettings["EmployeeNameCustomText"]);
            column.HeaderText = column.HeaderText.Replace("Company",
                                    ConfigurationManager.AppSettings["CompanyCustomText"]);
            column.HeaderText = column.HeaderText.Replace("Department",
                                    ConfigurationManager.AppSettings["DepartmentCustomText"]);
            column.HeaderText = column.HeaderText.Replace("Category",
                                        ConfigurationManager.AppSettings["CategoryCustomText"]);
            column.HeaderText = column.HeaderText.Replace("Designation",
                                        ConfigurationManager.AppSettings["DesignationCustomText"]);
            column.HeaderText = column.HeaderText.Replace("Employment Type",
                                        ConfigurationManager.AppSettings["EmploymentTypeCustomText"]);
            column.HeaderText = column.HeaderText.Replace("Grade",
                                        ConfigurationManager.AppSettings["GradeCustomText"]);
            column.HeaderText = column.HeaderText.Replace("Team",
                                      ConfigurationManager.AppSettings["TeamCustomText"]);
        }
        btn_AssignEmployeeShift.Text = btn_AssignEmployeeShift.Text.Replace("Employee", EmployeeTermCustomText);
    }

    /// <summary>
    /// Every new order starts from 'EmployeeId&gt;0', and PopulateDataGrid adds any active grid
    /// filter in front of it.
    /// </summary>
    protected void Grid_Employee_SortCommand(object source, Telerik.Web.UI.GridSortCommandEventArgs e)
    {
        string strsortbyoption = "";

        switch (e.NewSortOrder)
        {
            case GridSortOrder.Ascending:
                strsortbyoption = "StringCode asc , NumericCode asc";
                break;
            case GridSortOrder.Descending:
                strsortbyoption = "StringCode desc , NumericCode desc";
                break;
        }

        // The EmployeeCode column is sorted by the pair StringCode, NumericCode in the chosen
        // direction instead of by its own name.
        if ((e.CommandArgument == "EmployeeCode") && (strsortbyoption != ""))
        {
            string expression = "EmployeeId>0 order by " + strsortbyoption;
            PopulateDataGrid(expression);
            return;
        }


        if (e.NewSortOrder.ToString() != "")
        {
            string sortcolumn = Convert.ToString(e.CommandArgument);
            // Only a name equal to some column's SortExpression is placed into the ORDER BY. Any
            // other name leaves the grid as it was.
            if (!IsGridSortExpression(sortcolumn))
            {
                return;
            }

            string strby = "asc";
            if (e.NewSortOrder == GridSortOrder.Ascending)
            {
                strby = " asc";
            }
            else
            {
                strby = " desc";
            }
            string expression = "EmployeeId>0 order by " + sortcolumn + strby;
            PopulateDataGrid(expression);
            return;
        }
    }

    /// <summary>
    /// Returns true when any grid column declares exactly this non-empty sort expression; the
    /// comparison is case-sensitive.
    /// </summary>
    private bool IsGridSortExpression(string sortExpression)
    {
        foreach (GridColumn column in Grid_Employee.Columns)
        {
            if (!string.IsNullOrEmpty(column.SortExpression) && column.SortExpression == sortExpression)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Fills drp_Shift from the list source named ShiftWithWeeklyOff. Its selected value later
    /// becomes EmployeeShift.ShiftId.
    /// </summary>
    private void LoadShift()
    {
        ListDAL _ListDAL = new ListDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        _ListDAL.GetItems_ComboBox("ShiftWithWeeklyOff", drp_Shift, "", false,
                                         "", false, false);
    }

    /// <summary>
    /// Checks run in a fixed order: both dates, then the attendance lock for the range, then that
    /// at least one row is selected. The first failure shows a message and stops.
    /// </summary>
    protected void btn_AssignEmployeeShift_OnClick(object sender, EventArgs e)
    {
        SystemUser _SystemUser = (Session["objSystemUser"] as SystemUser);

        EmployeeShiftDAL _EmployeeShiftDAL = new EmployeeShiftDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);

        EmployeeShift _EmployeeShift = new EmployeeShift();
        _EmployeeShift.EmployeeIds = new ArrayList();

        ArrayList er = new ArrayList();

        if (dtp_FromDate.SelectedDate == null)
        {
            MessageBox("Please select From Date", "Failure");
            return;
        }

        if (dtp_ToDate.SelectedDate == null)
        {
            MessageBox("Please select To Date", "Failure");
            return;
        }

        int itemcount = 0;
        // The EmployeeId data key of each selected row is collected as a string into the ArrayList
        // sent with the request.
        foreach (GridDataItem dataItem in Grid_Employee.SelectedItems)
        {
            itemcount = itemcount + 1;
            int employeeid = Convert.ToInt32(dataItem.GetDataKeyValue("EmployeeId"));

            er.Add(employeeid.ToString());
        }


        AttMonthDAL _AttMonthDAL = new AttMonthDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);

        // The lock check receives both dates as yyyy-MM-dd text. A locked range blocks the
        // assignment even before the selection count is checked.
        bool islocked = _AttMonthDAL.IsAttendanceLocked(dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd"),
                                                        dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd"),
                                                        0, ""
                                                        );
        if (islocked)
        {
            MessageBox("Attendance has been locked for the given date range", "Failure");
            return;
        }

        if (itemcount == 0)
        {
            MessageBox("Please select at least one Employee.", "Failure");
            return;
        }

        DateTime Shiftdate = Convert.ToDateTime(Convert.ToDateTime(dtp_FromDate.SelectedDate).ToString("yyyy-MM-dd"));
        DateTime ShiftToDate = Convert.ToDateTime(Convert.ToDateTime(dtp_ToDate.SelectedDate).ToString("yyyy-MM-dd"));

        _EmployeeShift.EmployeeIds = er;
        // Dates are sent as yyyy-MM-dd strings, and the modification time as yyyy-MM-dd HH:mm:ss
        // text from the server clock.
        _EmployeeShift.EmployeeShiftId = 0;
        _EmployeeShift.LastModifiedBy = _SystemUser.LoginName;
        _EmployeeShift.Shiftdate = dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd");
        _EmployeeShift.ToDate = dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd");

        _EmployeeShift.ShiftId = Convert.ToInt32(drp_Shift.SelectedValue);
        _EmployeeShift.ShiftType = "Shift";
        _EmployeeShift.LastModifiedDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");


        // An empty or whitespace result means success. Any other text is shown to the user with
        // its line breaks turned into <br>.
        string msg = _EmployeeShiftDAL.AssignEmployeeShift(_EmployeeShift, "");

        if (string.IsNullOrWhiteSpace(msg))
        {
            // The text contains 'Success', so MessageBox shows it with the success image despite
            // the Failure argument.
            MessageBox("Employee shift Assigned Successfully.", "Failure");
            return;
        }
        else
        {
            MessageBox(msg.Replace("\r\n", "<br>"), "Failure");
            return;
        }
    }

    /// <summary>
    /// Replaces 'Employee' in both the text and the title with the configured term, then shows a
    /// 500 by 40 Telerik alert. The text decides the icon: any message containing 'Success' gets
    /// the success image.
    /// </summary>
    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        string EmployeeTermCustomText = ConfigurationManager.AppSettings["EmployeeCustomText"];
        str = str.Replace("Employee", EmployeeTermCustomText);

        if (str.Contains("Success"))
        {
            InformationIcon = "Success";
        }

        if (InformationIcon == "Failure")
        {
            RadWindowManager1.RadAlert(str, 500, 40,
                                    "Assign Employee Shift".Replace("Employee", EmployeeTermCustomText), "");
        }
        else
        {
            RadWindowManager1.RadAlert(str, 500, 40,
                                  "Assign Employee Shift".Replace("Employee", EmployeeTermCustomText), "", "Images//success.png");
        }
    }

}
