/*
 * Builds a month grid of each filtered employee's shift code per day and lets a user assign a
 * chosen shift to selected day cells. Page_Load fills the filter lists once, and the Telerik
 * grid's NeedDataSource event calls PopulateDataGrid. That method gets matching employee ids from
 * GetEmployeeIds, cuts them to the current page, and fills one row per employee. Each day's code
 * comes from the employee's own assignment, else the rotation, else the department shift.
 * ItemDataBound then colours "WO" cells, export commands set IsExporting to skip paging, and
 * btn_Save_OnClick writes one record per selected cell.
 */
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Security.Cryptography;
using System.Web;
using System.Web.UI;
using Telerik.Web.UI;
using eTimeMate_Library;
using System.Configuration;
using static eTimeMate_Library.Attendance;
using MySql.Data.MySqlClient;

public partial class EmployeeShiftRegister : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Set only by the export commands in Grid_EmployeeShiftRegister_OnItemCommand and read by
    /// PopulateDataGrid to bind every matching employee instead of one page; it starts false on
    /// each request because the page object is new each time.
    /// </summary>
    private bool IsExporting;

    #region Protected Events
    protected void Page_Load(object sender, EventArgs e)
    {
        // Lists are filled and defaulted only on the first request, so the user's filter choices
        // are kept across postbacks.
        if (!IsPostBack)
        {
            CommonFunction.LoadMonth(ref drp_Month);
            CommonFunction.LoadYear(ref drp_Year);
            LoadShift();
            this.LoadCompany();
            this.LoadDepartment();
            this.LoadLocation();
            // Set after the lists are loaded so the value can match an item; "MM" gives two
            // digits, e.g. March becomes "03".
            drp_Month.SelectedValue = DateTime.Now.ToString("MM");
            drp_Year.SelectedValue = DateTime.Now.ToString("yyyy");
        }
    }

    protected void Grid_EmployeeShiftRegister_NeedDataSource(object sender, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
    {
        // Headers are rewritten after PopulateDataGrid has set the day headers, so the configured
        // names apply to the final text.
        this.PopulateDataGrid();
        this.SetCustomText();
    }

    public bool ShouldApplysortFilterorGroup()
    {
        // True if the grid has any filter expression, any group-by expression or any sort
        // expression.
        return Grid_EmployeeShiftRegister.MasterTableView.FilterExpression != "" ||
            (Grid_EmployeeShiftRegister.MasterTableView.GroupByExpressions.Count > 0) ||
            Grid_EmployeeShiftRegister.MasterTableView.SortExpressions.Count > 0;
    }

    #endregion

    #region Other Methods

    private void SetCustomText()
    {
        string sSql = ConfigurationManager.AppSettings["EmployeeCustomText"];

        // Each header has the default words swapped for the configured ones; Replace works on
        // substrings, so a longer header containing "Department" changes too, and a missing
        // setting (null) makes Replace delete the word.
        foreach (GridColumn item in Grid_EmployeeShiftRegister.Columns)
        {
            item.HeaderText = item.HeaderText.Replace("Employee Code", ConfigurationManager.AppSettings["EmployeeCodeCustomText"]);
            item.HeaderText = item.HeaderText.Replace("Employee Name", ConfigurationManager.AppSettings["EmployeeNameCustomText"]);
            item.HeaderText = item.HeaderText.Replace("Company", ConfigurationManager.AppSettings["CompanyCustomText"]);
            item.HeaderText = item.HeaderText.Replace("Department", ConfigurationManager.AppSettings["DepartmentCustomText"]);
            item.HeaderText = item.HeaderText.Replace("Category", ConfigurationManager.AppSettings["CategoryCustomText"]);
            item.HeaderText = item.HeaderText.Replace("Designation", ConfigurationManager.AppSettings["DesignationCustomText"]);
            item.HeaderText = item.HeaderText.Replace("Employment Type", ConfigurationManager.AppSettings["EmploymentTypeCustomText"]);
            item.HeaderText = item.HeaderText.Replace("Grade", ConfigurationManager.AppSettings["GradeCustomText"]);
            item.HeaderText = item.HeaderText.Replace("Team", ConfigurationManager.AppSettings["TeamCustomText"]);
        }
    }

    protected void RadGrid1_ItemDataBound(object sender, GridItemEventArgs e)
    {
        if (e.Item is GridDataItem)
        {
            GridDataItem gridItem = e.Item as GridDataItem;
            int DayColumnCnt = 0;
            // The loop runs only over days that exist in the selected month, e.g. a 30-day month
            // checks Day1Status to Day30Status, so later day columns are never read.
            DayColumnCnt = DateTime.DaysInMonth(Convert.ToInt16(drp_Year.Text), Convert.ToInt16(drp_Month.SelectedValue));
            for (int i = 1; i <= DayColumnCnt; i++)
            {
                string dayDataStatus = "Day" + i.ToString() + "Status";
                string Status = gridItem[dayDataStatus].Text.Trim();
                // Only the weekly-off code "WO" gets a yellow background; every other code keeps
                // the default style.
                switch (Status)
                {
                    case "WO":
                        gridItem["Day" + i.ToString() + "Status"].BackColor = System.Drawing.Color.Yellow;
                        break;
                    default:
                        break;
                }
            }
        }
    }

    protected void Grid_EmployeeShiftRegister_PageIndexChanged(object source, GridPageChangedEventArgs e)
    {
    }
    /// <summary>
    /// This function is used to Bind the Grid.
    /// </summary>
    private void PopulateDataGrid()
    {
        var oSystemUser = Session["objSystemUser"] as SystemUser;
        DataGridDAL dal = new DataGridDAL(null, oSystemUser);

        Attendance.WorkDurationDataTable workDurationDataTable = new Attendance.WorkDurationDataTable();

        // Month bounds as text, e.g. year 2024 and month "02" give "2024-02-01" and "2024-02-29"
        // because DaysInMonth handles leap years.
        string FromDate = this.drp_Year.Text + "-" + this.drp_Month.SelectedValue.ToString() + "-01";
        string ToDate = this.drp_Year.Text + "-" + this.drp_Month.SelectedValue.ToString() + "-" + DateTime.DaysInMonth(Convert.ToInt32(this.drp_Year.Text), Convert.ToInt32(this.drp_Month.SelectedValue.ToString()));
        DataTable dtEmployee = new DataTable();
        DataTable dtShift = new DataTable();
        DataTable dtRotation = new DataTable();
        DataTable dtWeek = new DataTable();
                

        string strEmployeeIds = GetEmployeeIds();
        // GetEmployeeIds already trims commas; this second trim is harmless, and an empty list
        // becomes "0" so the IN clause stays well formed.
        if (strEmployeeIds.EndsWith(","))
        {
            strEmployeeIds = strEmployeeIds.Remove(strEmployeeIds.LastIndexOf(","));
        }
        if (string.IsNullOrWhiteSpace(strEmployeeIds))
        {
            strEmployeeIds = "0";
        }

        string strWhereCond = "EmployeeId in (" + strEmployeeIds + ")";
        // Month range in the #…# date literal form, used to fetch department and rotation shifts
        // once for the whole month.
        string strWhereCondShift = "  ShiftDate between #" + FromDate + "# and #" + ToDate + "#";

        // Only the ids are read here; the row count drives the grid's custom paging before any
        // per-employee work is done.
        dtWeek = dal.getDataGridRecordsWithSQL("Select EmployeeId From Employees where " + strWhereCond, "");
        // Department and rotation shifts for the month are loaded once and filtered in memory for
        // each employee and day below.
        dtShift = dal.getDataGridRecords("DepartmentShift", strWhereCondShift, "", "", "");
        dtRotation = dal.getDataGridRecords("AttCalculation_ShiftRotationMasterShiftDetails", strWhereCondShift, "", "", "");

        // VirtualItemCount holds the full total so the pager shows every page while only one page
        // is built.
        this.Grid_EmployeeShiftRegister.VirtualItemCount = dtWeek.Rows.Count;
        // E.g. page index 2 with page size 50 gives startIndex 100, so Skip/Take keep rows 101 to
        // 150.
        int startIndex = this.Grid_EmployeeShiftRegister.CurrentPageIndex * this.Grid_EmployeeShiftRegister.PageSize;
        int noOfRecords = this.Grid_EmployeeShiftRegister.PageSize;


        // While exporting, or when startIndex is past the end, the full list is kept unsliced.
        if (!this.IsExporting && dtWeek.Rows.Count > 0 && dtWeek.Rows.Count > startIndex)
            dtWeek = dtWeek.AsEnumerable().Skip(startIndex).Take(noOfRecords).CopyToDataTable();

        // Distinct ids, so an employee appearing twice still yields one grid row.
        DataTable dtWeek1 = dtWeek.DefaultView.ToTable(true, "EmployeeId");

        foreach (DataRow dr in dtWeek1.Rows)
        {
            // One row per employee; the loop below fills its DayNStatus column for each day of the
            // month.
            WorkDurationRow _Attendance = workDurationDataTable.NewWorkDurationRow();
            string EmployeeId = dr["EmployeeId"].ToString();
            string strWhereCond1 = "";

            // Selects assignments whose period overlaps the month: the second OR clause matches
            // any ShiftDate-to-ToDate range touching FromDate..ToDate, which also covers ranges
            // lying fully inside the month.
            strWhereCond1 = " EmployeeId=" + EmployeeId + " and  ((ShiftDate>=#" + FromDate + "# and ToDate<=#" + ToDate + "#) OR (ToDate>=#" + FromDate + "# and ShiftDate<=#" + ToDate + "#))";
            dtEmployee = new DataTable();
            dtEmployee = dal.getDataGridRecords("EmployeeShiftWithShiftCode", strWhereCond1, "", "", "");

            DataTable dtWeekOffDays = dal.getDataGridRecords("Employee", "Employees.EmployeeId=" + EmployeeId, "", "", "");
            // Indexing [0] assumes the employee record exists; with no match this throws and the
            // whole bind fails.
            DataRow drWeekOff = dtWeekOffDays.Select("EmployeeId=" + EmployeeId)[0];
            string deptId = drWeekOff["DepartmentId"].ToString();

            DateTime startday = Convert.ToDateTime(FromDate);
            DateTime endday = Convert.ToDateTime(ToDate);

            // The rotation id falls back to "0" for null or DBNull so the Select filter below
            // stays valid and matches no rotation.
            var empRotaionId = drWeekOff["ShiftRotationMasterId"];
            var rotagionID = "";
            if (empRotaionId == null)
            {
                rotagionID = "0";
            }
            else
            {
                rotagionID = empRotaionId.ToString();
            }

            if (empRotaionId == DBNull.Value)
            {
                rotagionID = "0";
            }

            // Walks every calendar day of the month, one DayNStatus value per day.
            while (startday <= endday)
            {
                if (EmployeeId != "")
                {
                    DataRow shiftDetails = dtShift.Select("DepartmentId=" + deptId + " and ShiftDate='" + startday.ToString("yyyy-MM-dd") + "'").FirstOrDefault();
                    DataRow shiftRotation = dtRotation.Select("ShiftRotationMasterId=" + rotagionID + " and ShiftDate='" + startday.ToString("yyyy-MM-dd") + "'").FirstOrDefault();

                    // Order of precedence: the employee's own assignment covering the day wins,
                    // then the rotation shift, then the department shift, else an empty code;
                    // FirstOrDefault takes the first match when several overlap.
                    DataRow[] rows = dtEmployee.Select("ShiftDate<='" + Convert.ToDateTime(startday).ToString("yyyy-MM-dd") + "' and ToDate>='" + Convert.ToDateTime(startday).ToString("yyyy-MM-dd") + "' and EmployeeId=" + EmployeeId);
                    DataRow row = rows.FirstOrDefault();
                    if (row != null)
                    {
                        _Attendance.EmployeeId = drWeekOff["EmployeeId"].ToString();
                        _Attendance.EmployeeCode = drWeekOff["EmployeeCode"].ToString();
                        _Attendance.EmployeeName = drWeekOff["EmployeeName"].ToString();
                        _Attendance.CompanySName = drWeekOff["CompanySName"].ToString();
                        _Attendance.DepartmentSName = drWeekOff["DepartmentSName"].ToString();
                        _Attendance.Location = drWeekOff["LocationCode"].ToString();
                        // The column is named from the day number, e.g. the 7th fills
                        // "Day7Status".
                        _Attendance[("Day" + Convert.ToDateTime(startday).Day + "Status")] = row["ShiftCode"];
                    }
                    else if (shiftRotation != null)
                    {
                        _Attendance.EmployeeId = drWeekOff["EmployeeId"].ToString();
                        _Attendance.EmployeeCode = drWeekOff["EmployeeCode"].ToString();
                        _Attendance.EmployeeName = drWeekOff["EmployeeName"].ToString();
                        _Attendance.CompanySName = drWeekOff["CompanySName"].ToString();
                        _Attendance.DepartmentSName = drWeekOff["DepartmentSName"].ToString();
                        _Attendance.Location = drWeekOff["LocationCode"].ToString();

                        _Attendance[("Day" + Convert.ToDateTime(startday).Day + "Status")] = shiftRotation["ShiftCode"];
                    }

                    else if (shiftDetails != null)
                    {
                        _Attendance.EmployeeId = drWeekOff["EmployeeId"].ToString();
                        _Attendance.EmployeeCode = drWeekOff["EmployeeCode"].ToString();
                        _Attendance.EmployeeName = drWeekOff["EmployeeName"].ToString();
                        _Attendance.CompanySName = drWeekOff["CompanySName"].ToString();
                        _Attendance.DepartmentSName = drWeekOff["DepartmentSName"].ToString();
                        _Attendance.Location = drWeekOff["LocationCode"].ToString();
                        _Attendance[("Day" + Convert.ToDateTime(startday).Day + "Status")] = shiftDetails["ShiftCode"];
                    }
                    else
                    {
                        _Attendance.EmployeeId = drWeekOff["EmployeeId"].ToString();
                        _Attendance.EmployeeCode = drWeekOff["EmployeeCode"].ToString();
                        _Attendance.EmployeeName = drWeekOff["EmployeeName"].ToString();
                        _Attendance.CompanySName = drWeekOff["CompanySName"].ToString();
                        _Attendance.DepartmentSName = drWeekOff["DepartmentSName"].ToString();
                        _Attendance.Location = drWeekOff["LocationCode"].ToString();

                        // An empty code is stored so the cell is blank rather than missing a
                        // value.
                        _Attendance[("Day" + Convert.ToDateTime(startday).Day + "Status")] = "";
                    }
                }
                startday = startday.AddDays(1);
            }
            // The row is added once, after all days are set, so each employee gives exactly one
            // row.
            workDurationDataTable.AddWorkDurationRow(_Attendance);
        }
        this.Grid_EmployeeShiftRegister.DataSource = workDurationDataTable;

        // Counts day columns in grid order; every column not in the fixed list below is treated as
        // the next day.
        int i = 1;

        foreach (GridColumn column in this.Grid_EmployeeShiftRegister.Columns)
        {
            if (column.UniqueName != "EmployeeId" && column.UniqueName != "EmployeeCode" && column.UniqueName != "" && column.UniqueName != "EmployeeName" && column.UniqueName != "CompanySName" && column.UniqueName != "DepartmentSName" && column.UniqueName != "Location")
            {
                try
                {
                    // Headers become "day-weekday", e.g. "5-Tue"; the number before "-" is parsed
                    // back by the save and context-menu handlers. For a day past the month's end
                    // the date conversion throws, the header is left unchanged and i stops
                    // increasing.
                    string strDate = this.drp_Year.Text + "-" + this.drp_Month.SelectedValue.ToString() + "-" + i.ToString();
                    string days = Convert.ToDateTime(strDate).ToString("ddd");
                    column.HeaderText = i.ToString() + "-" + days;
                    i++;
                }
                catch (Exception e)
                {
                }
            }
        }
        // Runs after binding so the context menu's visibility reflects the current user on every
        // rebind.
        CheckLoginUserPermission();
    }
    #endregion

    private void CheckLoginUserPermission()
    {
        var oSystemUser = Session["objSystemUser"] as SystemUser;
        // Admins always keep the menu; other users need the Attendance_Override permission id in
        // PermissionIds.
        if (!Convert.ToBoolean(oSystemUser.IsAdmin))
        {
            if (oSystemUser.PermissionIds.IndexOf(Convert.ToInt16(eTimeMate_Library.EnumDefination.Permission.Attendance_Override)) == -1)
            {
                RadContextMenu_AttendanceOverride.Visible = false;
            }
        }
    }
    protected void Grid_EmployeeShiftRegister_OnItemCommand(object sender, GridCommandEventArgs e)
    {
        switch (e.CommandName)
        {
            // Each export sets IsExporting before exporting so the rebind during export skips
            // paging; only Excel opens in a new window and exports data only.
            case RadGrid.ExportToExcelCommandName:
                this.IsExporting = true;
                Grid_EmployeeShiftRegister.ExportSettings.OpenInNewWindow = true;
                Grid_EmployeeShiftRegister.ExportSettings.ExportOnlyData = true;
                Grid_EmployeeShiftRegister.MasterTableView.ExportToExcel();
                break;
            case RadGrid.ExportToWordCommandName:
                this.IsExporting = true;
                Grid_EmployeeShiftRegister.MasterTableView.ExportToWord();
                break;
            case RadGrid.ExportToCsvCommandName:
                this.IsExporting = true;
                Grid_EmployeeShiftRegister.MasterTableView.ExportToCSV();
                break;
            case RadGrid.ExportToPdfCommandName:
                this.IsExporting = true;
                Grid_EmployeeShiftRegister.MasterTableView.ExportToPdf();
                break;
        }
    }
    protected void RadGrid_ItemCreated(object sender, GridItemEventArgs e)
    {
        // Rebuilds the pager's page-size combo with fixed choices 10, 50, 100 and 500, each tagged
        // with the table view's client id.
        if (e.Item is GridPagerItem)
        {
            RadComboBox combo = (RadComboBox)e.Item.FindControl("PageSizeComboBox");
            int itemsCnt = ((GridPagerItem)e.Item).Paging.DataSourceCount;
            Dictionary<string, string> dataSource = new Dictionary<string, string>();
            dataSource.Add("10", "10");
            dataSource.Add("50", "50");
            dataSource.Add("100", "100");
            dataSource.Add("500", "500");

            combo.Items.Clear();
            foreach (var item in dataSource)
            {
                RadComboBoxItem comboItem = new RadComboBoxItem() { Text = item.Key, Value = item.Value };
                comboItem.Attributes.Add("ownerTableViewId", e.Item.OwnerTableView.ClientID);
                combo.Items.Add(comboItem);
            }
            // The current PageSize must be one of the four values; otherwise FindItemByValue
            // returns null and setting Selected throws.
            combo.FindItemByValue(e.Item.OwnerTableView.PageSize.ToString()).Selected = true;
        }
    }
    private void LoadCompany()
    {
        var oSystemUser = Session["objSystemUser"] as SystemUser;
        ListDAL dal = new ListDAL(null, oSystemUser);
        dal.GetItems_ComboBox("Company", drp_Company, "", true, "");
    }
    private void LoadDepartment()
    {
        var oSystemUser = Session["objSystemUser"] as SystemUser;

        ListDAL dal = new ListDAL(null, oSystemUser);
        dal.GetItems_ComboBox("Department", drp_Department, "", true, "");
    }

    private void LoadLocation()
    {
        var oSystemUser = Session["objSystemUser"] as SystemUser;

        ListDAL dal = new ListDAL(null, oSystemUser);
        dal.GetItems_ComboBox("EmployeeLocation", drp_Location, "", true, "");
    }
    public string GetEmployeeIds()
    {
        // Conditions are chained with a trailing " and ", and the fixed clause appended last
        // closes the chain, so no dangling "and" remains.
        string strCondition = "";

        var oSystemUser = Session["objSystemUser"] as SystemUser;

        EmployeeDAL oEmployeeDAL = new EmployeeDAL(null, oSystemUser);

        string strEmployeeIds = "";
        string strDepartmentIds = "";

        if (txt_EmployeeCode.Text != "")
        {
            // Single quotes are doubled so the typed text stays inside the LIKE string literal.
            strCondition += "EmployeeCode" + " like '%" + txt_EmployeeCode.Text.Replace("'", "''") + "%' and ";
        }

        if (txt_EmployeeName.Text != "")
        {
            strCondition += "EmployeeName" + " like '%" + txt_EmployeeName.Text.Replace("'", "''") + "%' and ";
        }

        // A selected value of "0" means all companies; other ids go through Convert.ToInt32, so
        // non-numeric values throw instead of reaching the query.
        if (drp_Company.SelectedValue != "0")
        {
            strCondition += "CompanyId" + "=" + Convert.ToInt32(drp_Company.SelectedValue).ToString() + " and ";
        }

        if (drp_Department.SelectedValue != "0")
        {
            strCondition += "DepartmentId" + "=" + Convert.ToInt32(drp_Department.SelectedValue).ToString() + " and ";
        }
        if (drp_Location.SelectedValue != "0")
        {
            strCondition += "Location" + "=" + Convert.ToInt32(drp_Location.SelectedValue).ToString() + " and ";
        }

        var oSystemUser1 = Session["objSystemUser"] as SystemUser;

        // Non-admin users are limited to their own company, location and department id lists when
        // those lists are set; admins see every employee.
        if (!Convert.ToBoolean(oSystemUser1.IsAdmin) && !string.IsNullOrWhiteSpace(oSystemUser1.strCompanyIds))
        {
            strCondition += " Employees.CompanyId in (" + oSystemUser1.strCompanyIds + ") and ";
        }
        if (!Convert.ToBoolean(oSystemUser1.IsAdmin) && !string.IsNullOrWhiteSpace(oSystemUser1.LocationIds))
        {
            strCondition += " Employees.Location in (" + oSystemUser1.LocationIds + ") and ";
        }

        if (!Convert.ToBoolean(oSystemUser1.IsAdmin) && !string.IsNullOrWhiteSpace(oSystemUser1.DepartmentIds))
        {
            strCondition += " Employees.DepartmentId in (" + oSystemUser1.DepartmentIds + ") and ";
        }

        // First day of the month with the month padded, e.g. "3" gives "2024-03-01"; only
        // employees whose DOR is on or after it are kept.
        string strDateTime = Convert.ToInt32(this.drp_Year.Text).ToString() + "-" + Convert.ToInt32(this.drp_Month.SelectedValue).ToString("00") + "-01";
        strCondition += "EmployeeId>0 and RecordStatus" + "=1 and DOR>=#" + strDateTime + "#";
        string strLocationCode = "";
        // The DAL fills the ref strings; department ids and location code are not used here.
        oEmployeeDAL.GetEmployeeIdsDepartmentIds(strCondition, ref strEmployeeIds, ref strDepartmentIds, ref strLocationCode, "");

        strEmployeeIds = strEmployeeIds.TrimEnd(new char[] { ',' });
        return strEmployeeIds;
    }

    protected void btn_Go_OnClick(object sender, EventArgs e)
    {
        // Rebind raises NeedDataSource, so the grid reloads with the current filters.
        this.Grid_EmployeeShiftRegister.Rebind();
    }


    protected void RadContextMenu_EmployeeShiftDetails_OnItemClick(object sender, RadMenuEventArgs e)
    {
        string DateTime = this.drp_Year.Text + "-" + this.drp_Month.SelectedValue.ToString() + "-";

        // Uses the first selected cell and its row; with nothing selected SelectedCells[0] throws.
        GridTableCell cell = Grid_EmployeeShiftRegister.SelectedCells[0];
        var gridItem = cell.Item as GridDataItem;

        // The day number is taken from the header text before "-", as written by PopulateDataGrid.
        string Day = cell.Column.HeaderText.Split('-')[0];
        string EmployeeId = gridItem["EmployeeId"].Text;
        string Date = DateTime + Day;

        // The load handler shows the edit dialog once and removes itself, so later client loads
        // don't reopen it.
        string script = "function f(){$find(\"" + EditShifeDetailsDialog.ClientID + "\").show(); Sys.Application.remove_load(f);}Sys.Application.add_load(f);";
        ScriptManager.RegisterStartupScript(this.Page, Page.GetType(), "key", script, true);
    }

    private void LoadShift()
    {
        var oSystemUser = Session["objSystemUser"] as SystemUser;

        ListDAL dal = new ListDAL(null, oSystemUser);
        // Fills drp_Shift, whose selected value btn_Save_OnClick writes as the ShiftId.
        dal.GetItems_ComboBox("ShiftWithWeeklyOff", drp_Shift, "", false, "", true);
    }
    protected void btn_Save_OnClick(object sender, EventArgs e)
    {
        var oSystemUser = Session["objSystemUser"] as SystemUser;

        // Month prefix with padded month, e.g. "2024-03-"; the day from the header is appended
        // unpadded, e.g. "2024-03-5".
        string MonthPrefix = Convert.ToInt32(this.drp_Year.Text).ToString() + "-" + Convert.ToInt32(this.drp_Month.SelectedValue).ToString("00") + "-";
        SystemUser _objSystemUser = this.Session["objSystemUser"] as SystemUser;

        EmployeeShiftDAL _EmployeeShiftDAL = new EmployeeShiftDAL(null, oSystemUser);

        // Each selected cell is saved on its own; a locked date or DAL error stops the loop, and
        // cells saved before it stay saved.
        foreach (GridTableCell cell in Grid_EmployeeShiftRegister.SelectedCells)
        {
            var gridItem = cell.Item as GridDataItem;

            string Day = cell.Column.HeaderText.Split('-')[0];
            string EmployeeId = gridItem["EmployeeId"].Text;
            string Date = MonthPrefix + Day;

            AttMonthDAL _AttMonth1 = new AttMonthDAL(null, oSystemUser);
            // The lock check covers just this one day for this employee.
            bool IsLocked = _AttMonth1.IsAttendanceLockedByEmployeeId(Date, Date, Convert.ToInt32(EmployeeId), "");

            if (IsLocked)
            {
                MessageBox("Attendance has been locked for the given date range", "Failure");
                return;
            }

            EmployeeShift _EmployeeShift = new EmployeeShift();
            ArrayList EmployeeIds = new ArrayList();
            EmployeeIds.Add(EmployeeId);
            _EmployeeShift.EmployeeIds = EmployeeIds;
            // Id 0 with ShiftDate equal to ToDate asks for a new one-day assignment of the chosen
            // shift.
            _EmployeeShift.EmployeeShiftId = 0;
            _EmployeeShift.LastModifiedBy = _objSystemUser.LoginName;
            _EmployeeShift.Shiftdate = Date;
            _EmployeeShift.ToDate = Date;
            _EmployeeShift.ShiftId = Convert.ToInt16(drp_Shift.SelectedValue);
            _EmployeeShift.ShiftType = "Shift";
            _EmployeeShift.LastModifiedDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

            string Result = _EmployeeShiftDAL.AssignEmployeeShift(_EmployeeShift, "");
            // A non-empty result from AssignEmployeeShift is treated as an error message and shown
            // to the user.
            if (!string.IsNullOrWhiteSpace(Result))
            {
                MessageBox(Result, "Failure");
                return;
            }
        }
        MessageBox("Employee Shift Details Updated Successfully.", "Success");
    }
    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        // Any message containing "Success" gets the success icon whatever icon was passed in; the
        // dialog title is fixed.
        if (str.Contains("Success"))
            InformationIcon = "Success";
        if (InformationIcon == "Failure")
        {
            RadWindowManager1.RadAlert(str, 400, 40, "Employee Leave Summary", "");
        }
        else
        {
            RadWindowManager1.RadAlert(str, 400, 40, "Employee Leave Summary", "", "Images//success.png");
        }
    }
}
