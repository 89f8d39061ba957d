/*
 * Builds an attendance report for a chosen date range and a filtered set of employees, then opens
 * it as a downloadable Excel file. On first load the page fills its filter lists and defaults the
 * range to the current month so far. On Generate, GetEmployeesIdsDepartmentIds turns the filters
 * and the user's own department, company and location limits into a filter expression and resolves
 * it to comma-separated employee, department and zone ids. The dates and ids are then checked,
 * attendance is optionally recalculated per employee, and a row filter is handed to the report
 * data layer. The file name is stored in Session for ExcelExportReport.aspx to read.
 */
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using Telerik.Web.UI;

/// <summary>
/// Monthly Count Report of All Employees
/// </summary>
public partial class Reports_MonthlyReportBuilder : System.Web.UI.Page
{
    /// <summary>
    /// Progress context for the current request, taken when the page instance is created; both the
    /// recalculation loop and the report step write to it.
    /// </summary>
    RadProgressContext progress = Telerik.Web.UI.RadProgressContext.Current;
    /// <summary>
    /// Set by GetEmployeesIdsDepartmentIds to the employee filter it built, then passed on
    /// unchanged to GenerateReportBuilder.
    /// </summary>
    string EmployeeFilterExpression = "";
    string EmployeeIds = "";
    /// <summary>
    /// Starts true on every request because a new page instance is created per request; only
    /// GetEmployeesIdsDepartmentIds clears it, so it must run before p_Filter is built.
    /// </summary>
    bool IsAnyEmployeeFilterChecked = true;
    #region Global declaration

    #region Properties

    #endregion
    #endregion

    #region Page Events
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            LoadCompany();
            LoadDepartment();
            LoadCategory();
            LoadEmploymentType();
            LoadDesignation();
            LoadEmployeeLocation();
            LoadCustomizeAttendanceReportName();
            // Builds a "year-month-01" string and parses it, giving the first day of the current
            // month as the default start date.
            dtp_FromDate.SelectedDate = Convert.ToDateTime(DateTime.Now.Year.ToString() + "-" + DateTime.Now.Month.ToString() + "-01");
            dtp_ToDate.SelectedDate = DateTime.Now.Date;
            // Disables the button in the browser and then posts back explicitly through the
            // postback reference, because a disabled button no longer submits the form by itself.
            btn_Generate.Attributes.Add("onclick", " this.disabled = true; " + ClientScript.GetPostBackEventReference(btn_Generate, null) + ";");

            SystemUser objSystemUser = Session["objSystemUser"] as SystemUser;
            // Non-admin users who do not hold permission id 153 in PermissionIds cannot see the
            // recalculate option, so its Checked value stays false for them on Generate.
            if ((!Convert.ToBoolean(objSystemUser.IsAdmin)) && objSystemUser.PermissionIds.IndexOf(153) < 0)
            {
                chk_IsRecalculateAttendance.Visible = false;
            }
        }
    }

    protected void btn_Generate_OnClick(object sender, EventArgs e)
    {
        DataGridDAL ObjDataGridDAL = new DataGridDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        SystemUser ObjSystemUser = Session["objSystemUser"] as SystemUser;
        // Resolved before the date checks so that an empty result can be reported as "No Employee
        // exists."; when the special-character check fails, the array entries are still null and
        // the null test below catches that.
        string[] array_EmployeesIdsDepartmentIds = GetEmployeesIdsDepartmentIds();
        EmployeeIds = array_EmployeesIdsDepartmentIds[(int)EmployeeIdsDepartmentIds.EmployeeIds];


        if (dtp_FromDate.SelectedDate == null)
        {
            MessageBox("Please Select FromDate.");
            return;
        }
        else if (dtp_ToDate.SelectedDate == null)
        {
            MessageBox("Please select ToDate.");
            return;
        }
        else if ((EmployeeIds == "" || EmployeeIds == null))
        {
            MessageBox("No Employee exists.");
            return;
        }
        else if ((dtp_FromDate.SelectedDate.Value.Date > dtp_ToDate.SelectedDate.Value.Date))
        {
            MessageBox("From Date should not be greater than To Date.");
            return;
        }
        else if ((dtp_ToDate.SelectedDate.Value.Date > DateTime.Now.Date))
        {
            MessageBox("To Date should not be greater than Current Date.");
            return;
        }
        else if ((CommonFunction.DateDiff(DateInterval.Day, (dtp_FromDate.SelectedDate.Value), (dtp_ToDate.SelectedDate.Value)) > 31))
        {
            MessageBox("This report can be generated for maximum 31 days.");
            return;
        }

        double NoOfDates = CommonFunction.DateDiff(DateInterval.Day, (dtp_FromDate.SelectedDate.Value), (dtp_ToDate.SelectedDate.Value));

        #region Recalculate Start
        if (chk_IsRecalculateAttendance.Checked)
        {
            AttMonthDAL objAttMonthDAL = new AttMonthDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
            // Recalculation is refused when the attendance month is locked for any part of the
            // range, so no per-employee calculation runs in that case.
            bool isAttendanceLocked = objAttMonthDAL.IsAttendanceLocked((dtp_FromDate.SelectedDate.Value.Date).ToString("yyyy-MM-dd"), (dtp_ToDate.SelectedDate.Value.Date).ToString("yyyy-MM-dd"));
            if (isAttendanceLocked == true)
            {
                MessageBox("Recalculation cannot occured. Since,Attendance month is locked for the selected date range");
                return;
            }

            CalculateAttendance(array_EmployeesIdsDepartmentIds);
        }
        #endregion Recalculate End

        string p_Filter = "";

        // With more than 5000 ids the employee condition is split into several IN lists joined by
        // " or ", 5000 ids per list.
        string[] EmployeeIdsArray = EmployeeIds.Split(',');
        if (EmployeeIdsArray.Length > 5000)
        {
            int count = 0;
            int count2 = 0;
            string str = "";
            foreach (string s in EmployeeIdsArray)
            {
                count2 = count2 + 1;
                if (!string.IsNullOrWhiteSpace(s))
                {
                    str = str + s + ",";
                    count = count + 1;
                    // A list is closed after 5000 ids or at the last array element; for example
                    // 12000 ids give three lists of 5000, 5000 and 2000.
                    if (count == 5000 || count2 == EmployeeIdsArray.Length)
                    {
                        // Drops the trailing comma added after the last id of the chunk.
                        str = str.Remove(str.LastIndexOf(","));
                        p_Filter = p_Filter + " Employees.EmployeeId in(" + str + ") or ";
                        count = 0;
                        str = "";
                    }
                }
            }
            // Strips the final " or " left after the last chunk before the date range and ordering
            // are appended.
            p_Filter = p_Filter.Remove(p_Filter.LastIndexOf(" or "));
            // Dates are written as yyyy-MM-dd between # delimiters, and rows are ordered by
            // employee and then date.
            p_Filter = p_Filter + " and  AttendanceDate between #" + (dtp_FromDate.SelectedDate.Value).ToString("yyyy-MM-dd") + "# and #" + (dtp_ToDate.SelectedDate.Value).ToString("yyyy-MM-dd") + "# order by AttendanceLogs.EmployeeId,AttendanceDate";
        }
        else
        {
            p_Filter = "Employees.EmployeeId in(" + EmployeeIds + ") and  AttendanceDate between #" + (dtp_FromDate.SelectedDate.Value).ToString("yyyy-MM-dd") + "# and #" + (dtp_ToDate.SelectedDate.Value).ToString("yyyy-MM-dd") + "# order by AttendanceLogs.EmployeeId,AttendanceDate";
        }

        // When the only employee condition is the placeholder clause, the id list is dropped and
        // only the date range filters the rows.
        if (IsAnyEmployeeFilterChecked == false)
        {
            p_Filter = " AttendanceDate between #" + (dtp_FromDate.SelectedDate.Value).ToString("yyyy-MM-dd") + "# and #" + (dtp_ToDate.SelectedDate.Value).ToString("yyyy-MM-dd") + "# order by AttendanceLogs.EmployeeId,AttendanceDate";
        }
        ReportBuilderDAL objReportBuilderDAL = new ReportBuilderDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        // The selected report layout id is converted to Int16; the call returns the name of the
        // generated file, which is expected under FileUpload_PostedFile.
        string GeneratedExceltFile = objReportBuilderDAL.GenerateReportBuilder(Convert.ToInt16(drp_CustomizeAttendanceReportName.SelectedValue), p_Filter, EmployeeFilterExpression, dtp_FromDate.SelectedDate.Value, dtp_ToDate.SelectedDate.Value, EmployeeIds, false, "", System.Threading.CancellationToken.None);

        progress.CurrentOperationText = "Generating Report…Please Wait….";
        // Marks the progress operation finished so the progress display can close.
        RadProgressContext.Current.OperationComplete = true;

        btn_Generate.Enabled = true;

        ExcelExportReportClass objExcelExportReportClass = new ExcelExportReportClass();
        objExcelExportReportClass.ExcelFilePath = "~/FileUpload_PostedFile/" + GeneratedExceltFile;
        objExcelExportReportClass.ExcelFileName = GeneratedExceltFile;
        // ExcelExportReport.aspx is opened separately and reads the file path and name from this
        // Session entry, so it must be stored before the window opens.
        Session["objExcelExportReportClass"] = objExcelExportReportClass;

        OpenNewWindow();
    }

    /// <summary>
    /// Registers a startup script that opens ExcelExportReport.aspx in the window named
    /// popup_window, so repeated reports reuse that window.
    /// </summary>
    private void OpenNewWindow()
    {
        string url = "ExcelExportReport.aspx";
        string script = "window.open('" + url + "', 'popup_window');";
        ClientScript.RegisterStartupScript(this.GetType(), "script", script, true);
    }

    /// <summary>
    /// Builds a filter expression from the page controls, or from the EmployeeIds query string, and
    /// asks EmployeeDAL for the matching employee, department and zone ids. The returned array is
    /// indexed by the EmployeeIdsDepartmentIds enum. As a side effect it sets
    /// EmployeeFilterExpression and may clear IsAnyEmployeeFilterChecked.
    /// </summary>
    public string[] GetEmployeesIdsDepartmentIds()
    {
        SystemUser objSystemUser = Session["objSystemUser"] as SystemUser;
        // The array length is one less than the numeric value of the Count enum member.
        string[] Array_EmployeeIdsDepartmentIds = new string[(int)EmployeeIdsDepartmentIds.Count - 1];
        string FilterExp = "";
        // This local shadows the EmployeeIds field; the field is assigned only by
        // btn_Generate_OnClick from the returned array.
        string EmployeeIds = "";
        string DepartmentIds = "";
        string ZoneIds = "";
        string strCompanyIds = "";

        try
        {
            // If any text or list value fails the special-character check, the array is returned
            // with all entries still null.
            if (CommonFunction.IsContainsSpecialCharacter_SQLInjection(new string[] { txt_EmployeeCode.Text.Trim(), txt_EmployeeName.Text.Trim(),
                drp_Category.SelectedValue.ToString(), drp_Designation.SelectedValue.ToString(), drp_Location.SelectedValue.ToString(), drp_EmploymentType.SelectedValue.ToString()}))
            {
                return Array_EmployeeIdsDepartmentIds;
            }
            #region Emp filters
            // A non-empty EmployeeIds query string replaces every control-based filter with an
            // explicit id list.
            if (Request.QueryString["EmployeeIds"] == null || Request.QueryString["EmployeeIds"] == "")
            {
                if (chk_FilterEmployee.Checked == true)
                {
                    // The employee group opens with "(" and always closes with the placeholder
                    // clause " EmployeeId>0)", so each optional condition can end with " and ".
                    FilterExp = "(";
                    if (txt_EmployeeCode.Text.Trim() != "")
                    {

                        if (chk_IsExcat.Checked)
                        {
                            FilterExp += " EmployeeCode='" + EscapeFilterLiteral(txt_EmployeeCode.Text.Trim()) + "' and ";
                        }
                        else
                        {
                            FilterExp += " EmployeeCode like '%" + EscapeFilterLiteral(txt_EmployeeCode.Text.Trim()) + "%' and ";
                        }
                    }
                    if (txt_EmployeeName.Text.Trim() != "")
                    {
                        FilterExp += " EmployeeName like '%" + EscapeFilterLiteral(txt_EmployeeName.Text.Trim()) + "%' and ";
                    }
                    // Each list value of 0 means no selection, so that condition is left out; a
                    // non-numeric value would make Convert.ToInt32 throw.
                    if (Convert.ToInt32(drp_Category.SelectedValue) != 0)
                    {
                        FilterExp += " CategoryId=" + drp_Category.SelectedValue.ToString() + " and ";
                    }
                    if (Convert.ToInt32(drp_Designation.SelectedValue) != 0)
                    {
                        FilterExp += " Designation='" + EscapeFilterLiteral(drp_Designation.SelectedValue) + "' and ";
                    }
                    if (Convert.ToInt32(drp_Location.SelectedValue) != 0)
                    {
                        FilterExp += " Location='" + EscapeFilterLiteral(drp_Location.SelectedValue) + "' and ";
                    }
                    if (Convert.ToInt32(drp_EmploymentType.SelectedValue) != 0)
                    {
                        FilterExp += " EmployementType='" + EscapeFilterLiteral(drp_EmploymentType.SelectedValue) + "' and ";
                    }
                    FilterExp += " EmployeeId>0) and ";
                }
                //...Department filters
                if (chk_CustomFilter.Checked == true)
                {
                    string strDepartmentId = "";
                    List<int> CheckedDepartmentIdsList = lst_Department.Items.ToList().
                        Where(checkedItem => checkedItem.Checked).
                        Select(checkedItem => Convert.ToInt32(checkedItem.Value)).ToList();

                    foreach (int id in CheckedDepartmentIdsList)
                    {
                        strDepartmentId += id.ToString() + ",";
                    }
                    if (!String.IsNullOrWhiteSpace(strDepartmentId))
                    {
                        // The list is closed with "0)" to consume the trailing comma; for example,
                        // checked departments 3 and 7 give "Employees.DepartmentId in (3,7,0)".
                        FilterExp += "Employees.DepartmentId in (";
                        FilterExp += strDepartmentId;
                        FilterExp += "0) and ";
                    }
                    else if (Convert.ToBoolean(objSystemUser.IsAdmin) == false && objSystemUser.DepartmentIds != "")
                    {
                        FilterExp += " (Employees.DepartmentId in (" + objSystemUser.DepartmentIds + ")) and ";
                    }
                }
                else
                {
                    // Without the custom filter, non-admins are always limited to their own
                    // departments when they have any.
                    if (Convert.ToBoolean(objSystemUser.IsAdmin) == false)
                    {
                        if (objSystemUser.DepartmentIds != "")
                        {
                            FilterExp += " (Employees.DepartmentId in (" + objSystemUser.DepartmentIds + ")) and ";
                        }
                    }
                }
                //...Zone filters
                if (chk_CustomFilter.Checked == true)
                {
                    string strZoneId = "";
                    List<int> CheckedZoneIdsList = lst_Zone.Items.ToList().
                        Where(checkedItem => checkedItem.Checked).
                        Select(checkedItem => Convert.ToInt32(checkedItem.Value)).ToList();

                    foreach (int id in CheckedZoneIdsList)
                    {
                        strZoneId += id.ToString() + ",";
                    }
                    if (!String.IsNullOrWhiteSpace(strZoneId))
                    {
                        // Zones apply indirectly: an employee matches when their company belongs
                        // to one of the checked zones.
                        FilterExp += "Employees.CompanyId in (select CompanyId from Companies where ZoneId in (";
                        FilterExp += strZoneId;
                        FilterExp += "0)) and ";
                    }
                }
                //...Company filters
                if (chk_CustomFilter.Checked == true)
                {
                    string strCompanyId = "";
                    List<int> CheckedCompanyIdsList = lst_company.Items.ToList().
                        Where(checkedItem => checkedItem.Checked).
                        Select(checkedItem => Convert.ToInt32(checkedItem.Value)).ToList();

                    foreach (int id in CheckedCompanyIdsList)
                    {
                        strCompanyId += id.ToString() + ",";
                    }
                    if (!String.IsNullOrWhiteSpace(strCompanyId))
                    {
                        FilterExp += "Employees.CompanyId in (";
                        FilterExp += strCompanyId;
                        FilterExp += "0) and ";
                    }
                    else if (!Convert.ToBoolean(objSystemUser.IsAdmin) && objSystemUser.strCompanyIds != "")
                    {
                        FilterExp += " (Employees.CompanyId in (" + objSystemUser.strCompanyIds + ")) and ";
                    }
                }
                else
                {
                    if (!Convert.ToBoolean(objSystemUser.IsAdmin) && objSystemUser.strCompanyIds != "")
                    {
                        FilterExp += " (Employees.CompanyId in (" + objSystemUser.strCompanyIds + ")) and ";
                    }
                }
                //... End -company filters

                //...Location....
                if (drp_Location.SelectedValue == "0")
                {
                    if (!Convert.ToBoolean(objSystemUser.IsAdmin) && !string.IsNullOrWhiteSpace(objSystemUser.LocationIds))
                    {
                        FilterExp += " (Employees.Location in (" + objSystemUser.LocationIds + ")) and ";
                    }
                }
                //..End -Location....
                //Include the employees who resigned after or on from-date
                if (dtp_FromDate.SelectedDate != null)
                {
                    FilterExp += " DOR>=#" + (dtp_FromDate.SelectedDate.Value).ToString("yyyy-MM-dd") + "# and ";
                }

                if (FilterExp != "")
                {
                    // Cuts from the last "and" to the end, removing the trailing " and " left by
                    // the last condition.
                    if (FilterExp.EndsWith("and ") == true)
                    {
                        FilterExp = FilterExp.Remove(FilterExp.LastIndexOf("and"));
                    }
                    // Detects that the employee group was only the placeholder and that no
                    // department, company or location limit was added; the report step then
                    // filters by date alone.
                    if (FilterExp.Contains("( EmployeeId>0) and") == true && FilterExp.Contains("Employees.DepartmentId in") == false
                        && FilterExp.Contains("Employees.CompanyId in") == false
                        && FilterExp.Contains("Employees.Location in") == false)
                    {
                        IsAnyEmployeeFilterChecked = false;
                    }
                }
            }
            else
            {
                string QueryEmployeeIds = "";
                // Only entries that parse as integers are kept, so an id list with no valid
                // numbers becomes "EmployeeId in()".
                foreach (string queryEmployeeId in Request.QueryString["EmployeeIds"].ToString().Split(','))
                {
                    int parsedEmployeeId;
                    if (int.TryParse(queryEmployeeId.Trim(), out parsedEmployeeId))
                    {
                        QueryEmployeeIds += parsedEmployeeId.ToString() + ",";
                    }
                }
                FilterExp = "EmployeeId in(" + QueryEmployeeIds.TrimEnd(',') + ")";
                // Non-admins still get their own department, company and location limits added to
                // the query-string id list.
                if (!Convert.ToBoolean(objSystemUser.IsAdmin))
                {
                    if (objSystemUser.DepartmentIds != "")
                    {
                        FilterExp += " and (Employees.DepartmentId in (" + objSystemUser.DepartmentIds + "))";
                    }
                    if (objSystemUser.strCompanyIds != "")
                    {
                        FilterExp += " and (Employees.CompanyId in (" + objSystemUser.strCompanyIds + "))";
                    }
                    if (!string.IsNullOrWhiteSpace(objSystemUser.LocationIds))
                    {
                        FilterExp += " and (Employees.Location in (" + objSystemUser.LocationIds + "))";
                    }
                }

            }
            #endregion

            EmployeeFilterExpression = FilterExp;
            EmployeeDAL objEmployeeDAL = new EmployeeDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);

            // EmployeeDAL fills the three id strings through the ref parameters.
            objEmployeeDAL.GetEmployeeIdsDepartmentIds(FilterExp, ref EmployeeIds, ref DepartmentIds, ref ZoneIds);

            // Trailing commas are removed so the id strings can be placed directly inside IN
            // lists.
            if (DepartmentIds != "" && DepartmentIds.EndsWith(",") == true)
            {
                DepartmentIds = DepartmentIds.Remove(DepartmentIds.LastIndexOf(","));
            }

            if (EmployeeIds != "" && EmployeeIds.EndsWith(",") == true)
            {
                EmployeeIds = EmployeeIds.Remove(EmployeeIds.LastIndexOf(","));
            }
            Array_EmployeeIdsDepartmentIds[(int)EmployeeIdsDepartmentIds.EmployeeIds] = EmployeeIds;
            Array_EmployeeIdsDepartmentIds[(int)EmployeeIdsDepartmentIds.DepartmentIds] = DepartmentIds;
            Array_EmployeeIdsDepartmentIds[(int)EmployeeIdsDepartmentIds.ZoneIds] = ZoneIds;
            return Array_EmployeeIdsDepartmentIds;
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// Recalculates attendance one employee at a time over the whole selected range, updating the
    /// progress display after each employee. It reads the dates from the date pickers, so
    /// btn_Generate_OnClick must have validated them first.
    /// </summary>
    public void CalculateAttendance(string[] array_EmployeesIdsDepartmentIds)
    {
        string EmployeeIds = array_EmployeesIdsDepartmentIds[(int)EmployeeIdsDepartmentIds.EmployeeIds];
        string DepartmentIds = array_EmployeesIdsDepartmentIds[(int)EmployeeIdsDepartmentIds.DepartmentIds];
        // The range is widened from 00:00 on the first day to 23:59 on the last so that every
        // selected day is fully covered.
        string fromDate = dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 00:00";
        string toDate = dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 23:59";
        CalculateAttendance objCalculateAttendance = new CalculateAttendance(fromDate, toDate, DepartmentIds, EmployeeIds, "SmartOfficePayrollWeb", array_EmployeesIdsDepartmentIds[(int)EmployeeIdsDepartmentIds.ZoneIds], "", null, HttpContext.Current.Session["objSystemUser"] as SystemUser);

        // The primary bar is set to complete at once; only the secondary bar tracks progress
        // through the employees.
        progress.PrimaryTotal = 1;
        progress.PrimaryValue = 1;
        progress.PrimaryPercent = 100;

        double noofEmployees = 0;


        foreach (string SingleEmployeeId in EmployeeIds.Split(','))
        {
            DateTime CurrentDate = Convert.ToDateTime(fromDate);
            DateTime EndDate = Convert.ToDateTime(toDate);

            // When the browser has disconnected, Response.End stops the request, so the remaining
            // employees are not calculated.
            if (Response.IsClientConnected == false)
            {
                btn_Generate.Enabled = true;
                Response.End();
                break;
            }

            objCalculateAttendance.CalculateEmployeeAttendance(fromDate, toDate, SingleEmployeeId);

            CurrentDate = CurrentDate.AddDays(1);
            noofEmployees += 1;

            // noofEmployees is a double, so the division is not truncated; with 4 employees, after
            // the second one the result is 2/4*100 = 50, and TimeEstimated becomes (100-50)*100 =
            // 5000.
            int percentage = (int)((noofEmployees / EmployeeIds.Split(',').Length) * 100);
            progress.SecondaryPercent = percentage;
            progress.CurrentOperationText = "Calculating Attendance.." + percentage + " %";
            progress.TimeEstimated = ((100 - percentage) * 100);
        }//End Foreach
        progress.OperationComplete = true;
    }

    #region Methods
    private void LoadCustomizeAttendanceReportName()
    {
        ListDAL objListDAL = new ListDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        objListDAL.GetItems_ComboBox("CustomizeAttendanceReportName", drp_CustomizeAttendanceReportName, "", false);
    }
    private void LoadCompany()
    {
        ListDAL ObjGenericFn = new ListDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        // List boxes take their value from the first column and their text from the second, so the
        // DAL's column order must match this.
        DataTable Dt_Records = ObjGenericFn.GetItems_ListBox_DataTable("Company", false, (Session["objSystemUser"] as SystemUser).strCompanyIds);
        lst_company.DataSource = Dt_Records;
        lst_company.DataValueField = Dt_Records.Columns[0].ToString();
        lst_company.DataTextField = Dt_Records.Columns[1].ToString();
        lst_company.DataBind();
    }

    private void LoadDepartment()
    {
        ListDAL ObjGenericFn = new ListDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        DataTable dt_Records = ObjGenericFn.GetItems_ListBox_DataTable("Department", false, (Session["objSystemUser"] as SystemUser).strCompanyIds);
        lst_Department.DataSource = dt_Records;
        lst_Department.DataValueField = dt_Records.Columns[0].ToString();
        lst_Department.DataTextField = dt_Records.Columns[1].ToString();
        lst_Department.DataBind();
    }

    private void LoadCategory()
    {
        ListDAL ObjGenericFn = new ListDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        ObjGenericFn.GetItems_ComboBox("Category", drp_Category, "", true, (Session["objSystemUser"] as SystemUser).strCompanyIds);
    }

    private void LoadEmploymentType()
    {
        ListDAL ObjGenericFn = new ListDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        ObjGenericFn.GetItems_ComboBox("EmploymentType", drp_EmploymentType, "", true, (Session["objSystemUser"] as SystemUser).strCompanyIds);
    }
    private void LoadDesignation()
    {
        ListDAL ObjGenericFn = new ListDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        ObjGenericFn.GetItems_ComboBox("EmployeeDesignation", drp_Designation, "", true, (Session["objSystemUser"] as SystemUser).strCompanyIds);
    }

    private void LoadEmployeeLocation()
    {
        ListDAL ObjGenericFn = new ListDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        ObjGenericFn.GetItems_ComboBox("EmployeeLocation", drp_Location, "", true, (Session["objSystemUser"] as SystemUser).strCompanyIds);
    }
    /// <summary>
    /// Only sets the label text; callers must return themselves to stop further processing.
    /// </summary>
    private void MessageBox(string str)
    {
        lbl_Message.Text = str;
    }

    /// <summary>
    /// Doubles single quotes so a value can sit inside a quoted string literal in the filter; null
    /// becomes an empty string.
    /// </summary>
    private static string EscapeFilterLiteral(string value)
    {
        return (value ?? "").Replace("'", "''");
    }

    #endregion
    #endregion

    #region dynamic generation

    protected void btn_Close_OnClick(object sender, EventArgs e)
    {
        // The load handler removes itself after closing MonthlyDialog, so it runs once on the next
        // client load, including after a partial postback, which is why ScriptManager registers
        // it.
        string script = "function f(){$find(\"" + MonthlyDialog.ClientID + "\").close(); Sys.Application.remove_load(f);}Sys.Application.add_load(f);";
        ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "ShowRadWindow", script, true);
    }

    #endregion
    #region Events
    #endregion
}
