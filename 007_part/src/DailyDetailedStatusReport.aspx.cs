/*
 * Builds a daily detailed attendance status report for a filtered set of employees over a date
 * range of at most 31 days, then passes it to a separate viewer page. On first load the page fills
 * its company, department, category, employment type, designation and location pickers and sets
 * the range to run from the first of the current month through today. On Generate,
 * GetEmployeesIdsDepartmentIds turns either the on-page filters or an EmployeeIds query string
 * into a filter expression and resolves it to comma-separated id lists. Those ids drive an
 * optional attendance recalculation and then the attendance query. The rows and a header/footer
 * row are stored in Session under fixed keys before ReportViewer.aspx is opened in a popup.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using eTimeMate_Library;
using static eTimeMate_Library.Attendance;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using Microsoft.Reporting.WebForms;
using System.Data;
using System.Configuration;

public partial class Reports_DailyDetailedStatusReport : System.Web.UI.Page
{

    /// <summary>
    /// Progress context for the Telerik progress area, taken from the current request when the page
    /// is created. Both btn_Generate_OnClick and CalculateAttendance write to it during the same
    /// request: the recalculation sets its percentages and text, and the generate handler then
    /// resets them and marks the operation complete.
    /// </summary>
    Telerik.Web.UI.RadProgressContext progress = Telerik.Web.UI.RadProgressContext.Current;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Pickers and default dates are set only on the first request, so a postback keeps the
        // user's selections and checked list items.
        if (!IsPostBack)
        {
            LoadCompany();
            LoadDepartment();
            LoadCategory();
            LoadEmploymentType();
            LoadDesignation();
            LoadEmployeeLocation();
            // The month has no zero padding here, so for month 3 the text is the year, then
            // "-3-01". Convert.ToDateTime still reads this as the first day of that month.
            dtp_FromDate.SelectedDate = Convert.ToDateTime(DateTime.Now.Year + "-" + DateTime.Now.Month + "-01");
            dtp_ToDate.SelectedDate = DateTime.Now.Date;
            SetLableText();
            // Disables the button in the browser and then posts back explicitly, because a
            // disabled button would not submit the form itself. This blocks a second click while
            // the report is being built.
            btn_Generate.Attributes.Add("onclick", " this.disabled = true; " + ClientScript.GetPostBackEventReference(btn_Generate, null) + ";");

            // The page relies on a SystemUser already being stored in Session under
            // "objSystemUser". It is dereferenced directly on the next line.
            SystemUser objSystemUser = Session["objSystemUser"] as SystemUser;

            // The recalculate option stays visible only for admins or for users whose
            // PermissionIds contain 153.
            if (!Convert.ToBoolean(objSystemUser.IsAdmin) && objSystemUser.PermissionIds.IndexOf(153) < 0)
            {
                chk_IsRecalculateAttendance.Visible = false;
            }
            
        }
    }

    /// <summary>
    /// Field captions come from appSettings, so their wording is set in configuration. For example,
    /// EmployeeCustomText "Staff" and CategoryCustomText "Category" give the label "Staff
    /// Category".
    /// </summary>
    private void SetLableText()
    {
        lbl_EmployeeCode.Text = ConfigurationManager.AppSettings["EmployeeCodeCustomText"];
        lbl_EmployeeName.Text = ConfigurationManager.AppSettings["EmployeeNameCustomText"];
        lbl_EmployeeCategory.Text = ConfigurationManager.AppSettings["EmployeeCustomText"] + " " + ConfigurationManager.AppSettings["CategoryCustomText"];
        lbl_EmployeeDesignation.Text = ConfigurationManager.AppSettings["EmployeeCustomText"] + " " + ConfigurationManager.AppSettings["DesignationCustomText"];
        lbl_EmploymentType.Text = ConfigurationManager.AppSettings["EmploymentTypeCustomText"];
        chk_FilterEmployee.Text = "Filter " + ConfigurationManager.AppSettings["EmployeeCustomText"];
    }

    /// <summary>
    /// The checks run in order, and each failure writes to lbl_Message and returns without opening
    /// the viewer. After the checks come the optional recalculation, the attendance query and the
    /// Session hand-off.
    /// </summary>
    protected void btn_Generate_OnClick(object sender, EventArgs e)
    {
        TenantDbContext dbContext = null;
        DataGridDAL objDataGridDAL = new DataGridDAL(dbContext, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        WorkDurationDataTable objWorkDurationDataTable = new WorkDurationDataTable();
        SystemUser objSystemUser = Session["objSystemUser"] as SystemUser;

        // Employee ids are resolved before the date checks. Index 0 holds the employee ids as a
        // comma-separated list with its trailing comma already removed.
        string strEmployeeIds = GetEmployeesIdsDepartmentIds()[0];

        if (dtp_FromDate.SelectedDate == null)
        {
            MessageBox("Please Select FromDate.");
            return;
        }
        if (dtp_ToDate.SelectedDate == null)
        {
            MessageBox("Please select ToDate.");
            return;
        }
        // An empty list means that no employee matched the filters and access restrictions.
        if (strEmployeeIds == "" || strEmployeeIds == null)
        {
            MessageBox("No Employee exists.");
            return;
        }
        if (dtp_FromDate.SelectedDate.Value.Date > dtp_ToDate.SelectedDate.Value.Date)
        {
            MessageBox("From Date should not be greater than To Date.");
            return;
        }

        // A To Date after today is rejected.
        if (dtp_ToDate.SelectedDate.Value.Date > DateTime.Now.Date)
        {
            MessageBox("To Date should not be greater than Current Date.");
            return;
        }

        // The range is rejected when the day difference reported by CommonFunction.DateDiff is
        // more than 31.
        if (CommonFunction.DateDiff(DateInterval.Day, dtp_FromDate.SelectedDate.Value, dtp_ToDate.SelectedDate.Value) > 31)
        {
            MessageBox("This report can be generated for maximum 31 days.");
            return;
        }


        // Recalculation runs before the query, so the report reads the freshly recalculated rows.
        // CalculateAttendance resolves the employee ids again from the same filters.
        if (chk_IsRecalculateAttendance.Checked)
        {
            CalculateAttendance();
        }
        // Dates go inside # delimiters in yyyy-MM-dd form, and the ORDER BY travels inside the
        // same string. For ids "12,15" this gives "AttendanceLogs.EmployeeId in(12,15) and
        // AttendanceDate between #from# and #to#  order by
        // AttendanceLogs.EmployeeId,AttendanceDate". The order groups rows by employee and then by
        // date.
        string DailyAttendance_filterExpression = "AttendanceLogs.EmployeeId in(" + strEmployeeIds + ") " +
        "and AttendanceDate between #" + dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + "# and #" + dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + "# " +
        " order by AttendanceLogs.EmployeeId,AttendanceDate";

        string ReportName = "Daily Detailed Status Report";

        DailyAttendanceDataTable dtb_DailyAttendance = LoadDailyAttendanceDatatable(DailyAttendance_filterExpression);

        // With no rows, no report data is stored and the viewer is not opened.
        if (dtb_DailyAttendance.Rows.Count == 0)
        {
            MessageBox("No Attendance Logs exists.");
            return;
        }

        // Data collection is finished at this point, so the secondary bar is reset and the
        // progress operation is marked complete.
        progress.SecondaryPercent = 0;
        RadProgressArea1.HeaderText = "Collecting.... Report Data";
        progress.CurrentOperationText = "Generating Report…Please Wait….";
        Telerik.Web.UI.RadProgressContext.Current.OperationComplete = true;

        // This is used for all Reports
        ReportHeaderFooterDataTable dtb_ReportHeaderFooter = new ReportHeaderFooterDataTable();
        // A single header/footer row carries the report name, the range in dd-MMM-yyyy form and
        // the login name of the current user.
        ReportHeaderFooterRow row_ReportHeaderFooter = dtb_ReportHeaderFooter.NewReportHeaderFooterRow();
        row_ReportHeaderFooter.ReportName = ReportName;
        row_ReportHeaderFooter.ReportFromDate = dtp_FromDate.SelectedDate.Value.ToString("dd-MMM-yyyy");
        row_ReportHeaderFooter.ReportToDate = dtp_ToDate.SelectedDate.Value.ToString("dd-MMM-yyyy");
        row_ReportHeaderFooter.LoginName = objSystemUser.LoginName;
        dtb_ReportHeaderFooter.AddReportHeaderFooterRow(row_ReportHeaderFooter);

        GlobalReportViewerClass objGlobalReportViewerClass = new GlobalReportViewerClass();
        objGlobalReportViewerClass.ReportName = ReportName;
        // The names "DailyAttendance" and "ReportHeaderFooter" are the dataset names that
        // ReportViewer binds these tables to, so they must match the dataset names in the report
        // definition.
        objGlobalReportViewerClass.ReportDataSource1 = new ReportDataSource("DailyAttendance", dtb_DailyAttendance);
        objGlobalReportViewerClass.ReportDataSource2 = new ReportDataSource("ReportHeaderFooter", dtb_ReportHeaderFooter);
        // Header texts are left null, and SetAllSessionParameter writes no Session entry for a
        // null value.
        objGlobalReportViewerClass.objReportParameter = null;
        objGlobalReportViewerClass.RpEmployeeHeaderText = null;
        objGlobalReportViewerClass.RpEmpCodeHeaderText = null;
        objGlobalReportViewerClass.RpEmpNameHeaderText = null;
        objGlobalReportViewerClass.RpCompanyHeaderText = null;
        objGlobalReportViewerClass.RpDepartmentHeaderText = null;
        objGlobalReportViewerClass.RpCategoryHeaderText = null;
        objGlobalReportViewerClass.RpGradeHeaderText = null;
        objGlobalReportViewerClass.RpTeamHeaderText = null;
        objGlobalReportViewerClass.RpEmploymentTypeHeaderText = null;
        objGlobalReportViewerClass.RpDesignationHeaderText = null;
        // The output format is passed on exactly as the selected value of the radio list.
        objGlobalReportViewerClass.ReportFormat = rbtn_ReportFormat.SelectedValue;
        objGlobalReportViewerClass.objReportParameterList = null;

        // A single RpGroupType parameter, fixed to "Department Wise", replaces the null parameter
        // set above.
        ReportParameter objReportParameterGroupName = new ReportParameter("RpGroupType", "Department Wise");

        objGlobalReportViewerClass.objReportParameter = objReportParameterGroupName;

        objDataGridDAL = null;
        objWorkDurationDataTable.Dispose();

        SettingsDAL objSettingsDAL = new SettingsDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        string strClientName = objSettingsDAL.GetSettingsScalerStr("MasterSettings", "ClientName", "");      
 
        // Session is filled before the popup script is registered. The popup loads as a separate
        // request after this response reaches the browser.
        SetAllSessionParameter(objGlobalReportViewerClass);
        OpenWindow();
    }

    /// <summary>
    /// Copies the report settings into Session. A DataView source is flattened with ToTable, while
    /// any other value, such as the typed table used here, is stored as it is. A null optional
    /// value is skipped, so any Session entry already under that key is left unchanged.
    /// </summary>
    private void SetAllSessionParameter(GlobalReportViewerClass objGlobalReportViewerClass)
    {


        Session["ReportDataSource1Name"] = objGlobalReportViewerClass.ReportDataSource1.Name;
        if (objGlobalReportViewerClass.ReportDataSource1.Value is DataView)
        {
            Session["ReportDataSource1Value"] = (objGlobalReportViewerClass.ReportDataSource1.Value as DataView).ToTable();
        }
        else
        {
            Session["ReportDataSource1Value"] = objGlobalReportViewerClass.ReportDataSource1.Value;
        }
        // The second data source is optional, and its value is stored without conversion.
        if (objGlobalReportViewerClass.ReportDataSource2 != null)
        {
            Session["ReportDataSource2Name"] = objGlobalReportViewerClass.ReportDataSource2.Name;
            Session["ReportDataSource2Value"] = objGlobalReportViewerClass.ReportDataSource2.Value;
        }
        Session["ReportName"] = objGlobalReportViewerClass.ReportName;
        if (objGlobalReportViewerClass.objReportParameter != null)
        {
            Session["objReportParameter"] = objGlobalReportViewerClass.objReportParameter;
        }

        if (objGlobalReportViewerClass.RpEmployeeHeaderText != null)
        {
            Session["RpEmployeeHeaderText"] = objGlobalReportViewerClass.RpEmployeeHeaderText;
        }
        if (objGlobalReportViewerClass.RpEmpCodeHeaderText != null)
        {
            Session["RpEmpCodeHeaderText"] = objGlobalReportViewerClass.RpEmpCodeHeaderText;
        }
        if (objGlobalReportViewerClass.RpEmpNameHeaderText != null)
        {
            Session["RpEmpNameHeaderText"] = objGlobalReportViewerClass.RpEmpNameHeaderText;
        }
        if (objGlobalReportViewerClass.RpCompanyHeaderText != null)
        {
            Session["RpCompanyHeaderText"] = objGlobalReportViewerClass.RpCompanyHeaderText;
        }
        if (objGlobalReportViewerClass.RpDepartmentHeaderText != null)
        {
            Session["RpDepartmentHeaderText"] = objGlobalReportViewerClass.RpDepartmentHeaderText;
        }
        if (objGlobalReportViewerClass.RpCategoryHeaderText != null)
        {
            Session["RpCategoryHeaderText"] = objGlobalReportViewerClass.RpCategoryHeaderText;
        }
        if (objGlobalReportViewerClass.RpGradeHeaderText != null)
        {
            Session["RpGradeHeaderText"] = objGlobalReportViewerClass.RpGradeHeaderText;
        }
        if (objGlobalReportViewerClass.RpTeamHeaderText != null)
        {
            Session["RpTeamHeaderText"] = objGlobalReportViewerClass.RpTeamHeaderText;
        }
        if (objGlobalReportViewerClass.RpEmploymentTypeHeaderText != null)
        {
            Session["RpEmploymentTypeHeaderText"] = objGlobalReportViewerClass.RpEmploymentTypeHeaderText;
        }
        if (objGlobalReportViewerClass.RpDesignationHeaderText != null)
        {
            Session["RpDesignationHeaderText"] = objGlobalReportViewerClass.RpDesignationHeaderText;
        }
    }

    /// <summary>
    /// Queries AttendanceLogs through DataGridDAL using the given filter and the picker dates, then
    /// copies each row into the typed DailyAttendance table. Both date pickers must have a value.
    /// Every column named below must be present in the result, or the DataRow indexer throws.
    /// </summary>
    public DailyAttendanceDataTable LoadDailyAttendanceDatatable(string Attendancelogs_filterExpression)
    {
        DailyAttendanceDataTable dtb_DailyAttendance = new DailyAttendanceDataTable();        
        DataTable dtb = new DataTable();
        DataGridDAL objDataGridDAL = new DataGridDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);

        dtb = objDataGridDAL.getDataGridRecords("AttendanceLogs", Attendancelogs_filterExpression, dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd"), dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd"), "");


        foreach (DataRow dr in dtb.Rows)
        {
            DailyAttendanceRow row_DailyAttendance = dtb_DailyAttendance.NewDailyAttendanceRow();

            // AttendanceDate must be a valid date, because Convert.ToDateTime throws on DBNull.
            // Every other column goes through ToString, which turns DBNull into an empty string.
            row_DailyAttendance.AttendanceDate = Convert.ToDateTime(dr["AttendanceDate"]).ToString("dd-MMM-yyyy");
            row_DailyAttendance.EmployeeCode = dr["EmployeeCode"].ToString();
            row_DailyAttendance.EmployeeName = dr["EmployeeName"].ToString();
            row_DailyAttendance.Designation = dr["Designation"].ToString();
            row_DailyAttendance.EmployementType = dr["EmployementType"].ToString();
            row_DailyAttendance.Location = dr["Location"].ToString();
            row_DailyAttendance.Grade = dr["Grade"].ToString();
            row_DailyAttendance.Team = dr["Team"].ToString();
            row_DailyAttendance.CategorySName = dr["CategorySName"].ToString();

            // The logo file is looked up under "Company Logos" in the application base directory,
            // named by the company short name plus ".jpg". When the file is missing, CompanyLogo
            // stays unset. The file is read once for each row, so an employee with 31 days causes
            // 31 reads.
            if (File.Exists(AppDomain.CurrentDomain.BaseDirectory + @"Company Logos\" + dr["CompanySName"].ToString() + ".jpg"))
            {


                row_DailyAttendance.CompanyLogo = File.ReadAllBytes(AppDomain.CurrentDomain.BaseDirectory + @"Company Logos\" + dr["CompanySName"].ToString() + ".jpg");
            }
            row_DailyAttendance.CompanyFName = dr["CompanyFName"].ToString();
            row_DailyAttendance.DepartmentSName = dr["DepartmentSName"].ToString();
            row_DailyAttendance.InTime = dr["InTime"].ToString();
            row_DailyAttendance.InDevice = dr["InDeviceName"].ToString();
            row_DailyAttendance.OutTime = dr["OutTime"].ToString();
            row_DailyAttendance.OutDevice = dr["OutDeviceName"].ToString();
            row_DailyAttendance.Duration = dr["Duration"].ToString();
            row_DailyAttendance.LateBy = dr["LateBy"].ToString();
            row_DailyAttendance.EarlyBy = dr["EarlyBy"].ToString();
            row_DailyAttendance.PunchRecords = dr["PunchRecords"].ToString();
            row_DailyAttendance.ShiftCode = dr["ShiftCode"].ToString();
            row_DailyAttendance.BeginTime = dr["BeginTime"].ToString();
            row_DailyAttendance.EndTime = dr["EndTime"].ToString();
            row_DailyAttendance.Status = dr["Status"].ToString();
            row_DailyAttendance.StatusCode = dr["StatusCode"].ToString();
            row_DailyAttendance.DetailedStatus = dr["DetailedStatus"].ToString();
            row_DailyAttendance.DetailedStatusCode = dr["DetailedStatusCode"].ToString();
            row_DailyAttendance.P1Status = dr["P1Status"].ToString();
            row_DailyAttendance.P2Status = dr["P2Status"].ToString();
            row_DailyAttendance.P3Status = dr["P3Status"].ToString();
            row_DailyAttendance.OverTime = dr["OverTime"].ToString();
            row_DailyAttendance.OverTimeE = dr["OverTimeE"].ToString();
            dtb_DailyAttendance.AddDailyAttendanceRow(row_DailyAttendance);
        }
        return dtb_DailyAttendance;
    }

    /// <summary>
    /// Transfers to the employee filter page, passing Report=MonthlyAttendanceReport and this
    /// request's ReportType. ToString throws when ReportType is not in the query string.
    /// </summary>
    protected void lnk_SelectMultipleEmployee_OnClick(object sender, EventArgs e)
    {
        Server.Transfer("FilterEmployees.aspx?Report=MonthlyAttendanceReport&ReportType=" + Request.QueryString["ReportType"].ToString());
    }

    /// <summary>
    /// Formats minutes as hours:minutes. Convert.ToInt32 rounds first, using banker's rounding for
    /// .5. Examples: 125 gives "2:05", 60 gives "1:00", 605 gives "10:05", 45 gives "00:45" and 7
    /// gives "00:07". Hours are not padded. Negative values take the below-10 branch.
    /// </summary>
    public string ConvertMinuteToProperFormat(double minuteInDouble)
    {
        string strWorkDuration;
        int workDuration = Convert.ToInt32(minuteInDouble);

        if (workDuration >= 60)
        {
            int hours = workDuration / 60;
            // The subtraction is the remainder after whole hours: for 125, 125 - 2*60 = 5, which
            // is padded to "05".
            strWorkDuration = hours + ":" + (workDuration - (workDuration / 60) * 60).ToString("00");
        }
        else
        {
            if (workDuration < 10)
            {
                strWorkDuration = "00:0" + workDuration;
            }
            else
            {
                strWorkDuration = "00:" + workDuration;
            }
        }
        return strWorkDuration;
    }

    /// <summary>
    /// Opens ReportViewer.aspx in a window named popup_window. Because window.open reuses a window
    /// of the same name, a later report loads into the same popup.
    /// </summary>
    private void OpenWindow()
    {
        string url = "ReportViewer.aspx";
        string s = "window.open('" + url + "', 'popup_window');";
        ClientScript.RegisterStartupScript(this.GetType(), "script", s, true);
    }

    /// <summary>
    /// Doubles single quotes so the value stays inside a quoted literal: it's becomes it''s. A null
    /// value is returned unchanged.
    /// </summary>
    private static string EscapeSqlValue(string value)
    {
        return value == null ? value : value.Replace("'", "''");
    }

    /// <summary>
    /// Keeps only digits and commas: "12, 15;x" becomes "12,15". A null value is returned
    /// unchanged.
    /// </summary>
    private static string SanitizeIdList(string value)
    {
        return value == null ? value : new string(value.Where(c => char.IsDigit(c) || c == ',').ToArray());
    }

    /// <summary>
    /// Returns four comma-separated lists: employee, department, grade and team ids, in that order.
    /// The filter comes from a non-empty EmployeeIds query string when there is one, and from the
    /// on-page controls otherwise. Both paths add the non-admin restrictions, and EmployeeDAL then
    /// resolves the filter into the four lists.
    /// </summary>
    public string[] GetEmployeesIdsDepartmentIds()
    {
        SystemUser objSystemUser = System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser;
        EmployeeDAL objEmployeeDAL = new EmployeeDAL(null, System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser);
        objEmployeeDAL.IsSpecialCharacterExists_Reports(txt_EmployeeCode.Text.Trim(), txt_EmployeeName.Text.Trim(), drp_Category.SelectedValue.ToString(),
            drp_Designation.SelectedValue.ToString(), drp_Location.SelectedValue.ToString(), drp_EmploymentType.SelectedValue.ToString());

        string[] selectedEmployeeIdsDepartmentIds = new string[4];

        string filterExpression = "";

        string strEmployeeIds = "";
        string strDepartmentIds = "";
        string strGradeIds = "";
        string strTeamIds = "";

        // A non-empty EmployeeIds query string takes precedence over every on-page filter control.
        if (Request.QueryString["EmployeeIds"] == null || Request.QueryString["EmployeeIds"] == "")
        {
            if (chk_FilterEmployee.Checked)
            {
                // Each condition ends with "and ", and the closing " EmployeeId>0)" gives the last
                // one a right-hand side. For example, exact code A1 with category 4 yields "(
                // EmployeeCode='A1' and  CategoryId=4 and  EmployeeId>0) and ".
                filterExpression = @"(";

                if (txt_EmployeeCode.Text.Trim() != "")
                {
                    // An exact match compares with =. Otherwise the code is matched as a substring
                    // with like '%...%'.
                    if (chk_IsExcat.Checked)
                    {
                        filterExpression += @" EmployeeCode='" + EscapeSqlValue(txt_EmployeeCode.Text.Trim()) + "' and ";
                    }
                    else
                    {
                        filterExpression += @" EmployeeCode like '%" + EscapeSqlValue(txt_EmployeeCode.Text.Trim()) + "%' and ";
                    }
                }

                if (txt_EmployeeName.Text.Trim() != "")
                {
                    filterExpression += @" EmployeeName like '%" + EscapeSqlValue(txt_EmployeeName.Text.Trim()) + "%' and ";
                }
                // Category 0 means no category filter. A non-numeric value would make
                // Convert.ToInt32 throw.
                if (Convert.ToInt32(drp_Category.SelectedValue) != 0)
                {
                    filterExpression += @" CategoryId=" + drp_Category.SelectedValue.ToString() + " and ";
                }
                // Item text "All" marks no selection. Designation and employment type use the
                // control's Text, while location uses its SelectedValue.
                if (drp_Designation.SelectedItem.Text != "All")
                {
                    filterExpression += @" Designation='" + EscapeSqlValue(drp_Designation.Text) + "' and ";
                }
                if (drp_Location.SelectedItem.Text != "All")
                {
                    filterExpression += @" Location='" + EscapeSqlValue(drp_Location.SelectedValue) + "' and ";
                }
                if (drp_EmploymentType.SelectedItem.Text != "All")
                {
                    filterExpression += @" EmployementType='" + EscapeSqlValue(drp_EmploymentType.Text) + "' and ";
                }
                filterExpression += " EmployeeId>0) and ";
            }

            if (chk_IsCustomFilter.Checked)
            {
                string strDepartmentId = "";

                // Values of the checked department items, parsed as integers.
                List<int> DepartmentIds = lst_Department.Items.ToList()
                    .Where(checkedItem => checkedItem.Checked)
                    .Select(checkedItem => (Convert.ToInt32(checkedItem.Value)))
                    .ToList();


                foreach (var item in DepartmentIds)
                {
                    strDepartmentId = strDepartmentId + item.ToString() + ",";
                }

                // A trailing 0 closes the list, so "3,7," becomes "in (3,7,0)". When nothing is
                // checked, no clause for checked departments is added.
                if (!String.IsNullOrWhiteSpace(strDepartmentId))
                {
                    filterExpression += "Employees.DepartmentId in (";
                    filterExpression += strDepartmentId;
                    filterExpression += "0) and ";
                }
            }

            // Non-admins are limited to the department ids stored on their user, inserted exactly
            // as stored.
            if (!Convert.ToBoolean(objSystemUser.IsAdmin) && !String.IsNullOrWhiteSpace(objSystemUser.DepartmentIds))
            {
                filterExpression += @" (Employees.DepartmentId in (" + objSystemUser.DepartmentIds + ")) and ";
            }
            {
                // The company filter follows the same pattern as departments: checked companies
                // when the custom filter is on, and the user's own companies for non-admins.
                if (chk_IsCustomFilter.Checked)
                {
                    string strCompanyIds = "";

                    List<int> CompanyIds = lst_company.Items.ToList()
                        .Where(checkedItem => checkedItem.Checked)
                        .Select(checkedItem => (Convert.ToInt32(checkedItem.Value)))
                        .ToList();


                    foreach (var item in CompanyIds)
                    {
                        strCompanyIds = strCompanyIds + item.ToString() + ",";
                    }

                    if (!String.IsNullOrWhiteSpace(strCompanyIds))
                    {
                        filterExpression += "Employees.CompanyId in (";
                        filterExpression += strCompanyIds;
                        filterExpression += "0) and ";
                    }
                }
                // The company limit for non-admins is applied only when strCompanyIds is not the
                // empty string.
                if (!Convert.ToBoolean(objSystemUser.IsAdmin) && objSystemUser.strCompanyIds != "")
                {
                    filterExpression += @" (CompanyId in (" + objSystemUser.strCompanyIds + ")) and ";
                }

                // The location limit for non-admins applies only when the location drop-down value
                // is "0", meaning no specific location was chosen.
                if (drp_Location.SelectedValue == "0" && !Convert.ToBoolean(objSystemUser.IsAdmin) && !String.IsNullOrWhiteSpace(objSystemUser.LocationIds))
                {
                    filterExpression += @" (Employees.Location in (" + objSystemUser.LocationIds + ")) and ";

                }

                // Remove from the last "and" cuts off the final connector and leaves a trailing
                // space, so "(... EmployeeId>0) and " becomes "(... EmployeeId>0) ". When no
                // condition was added, the expression stays empty.
                if (filterExpression != "" && filterExpression.EndsWith("and "))
                {
                    filterExpression = filterExpression.Remove(filterExpression.LastIndexOf("and"));
                }
            }
        }
        else
        {
            // Ids from the query string are reduced to digits and commas. Each restriction below
            // starts with " and ", so nothing needs trimming afterwards. On this path the location
            // limit applies whatever the drop-down shows.
            filterExpression = "EmployeeId in(" + SanitizeIdList(Request.QueryString["EmployeeIds"].ToString()) + ")";

            if (!Convert.ToBoolean(objSystemUser.IsAdmin))
            {
                if (!String.IsNullOrWhiteSpace(objSystemUser.DepartmentIds))
                {
                    filterExpression += @" and (Employees.DepartmentId in (" + objSystemUser.DepartmentIds + "))";
                }
                if (!String.IsNullOrWhiteSpace(objSystemUser.strCompanyIds))
                {
                    filterExpression += @" and (CompanyId in (" + objSystemUser.strCompanyIds + "))";
                }
                if (!String.IsNullOrWhiteSpace(objSystemUser.LocationIds))
                {
                    filterExpression += @" and (Employees.Location in (" + objSystemUser.LocationIds + "))";
                }
            }
        }
        {
            EmployeeDAL objEmployeeDAL1 = new EmployeeDAL(null, System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser);
            // The DAL fills the four lists through ref parameters. Each list may end with a comma,
            // which is removed below, so "12,15," becomes "12,15".
            objEmployeeDAL1.GetEmployeeIdsDepartmentIds(filterExpression, ref strEmployeeIds, ref strDepartmentIds, ref strGradeIds, ref strTeamIds);

            // LastIndexOf combined with Remove drops only the final comma. Any commas inside the
            // list stay.
            if (strDepartmentIds != "" && strDepartmentIds.EndsWith(","))
            {
                strDepartmentIds = strDepartmentIds.Remove(strDepartmentIds.LastIndexOf(","));
            }

            if (strEmployeeIds != "" && strEmployeeIds.EndsWith(","))
            {
                strEmployeeIds = strEmployeeIds.Remove(strEmployeeIds.LastIndexOf(","));
            }
            if (strGradeIds != "" && strGradeIds.EndsWith(","))
            {
                strGradeIds = strGradeIds.Remove(strGradeIds.LastIndexOf(","));
            }
            if (strTeamIds != "" && strTeamIds.EndsWith(","))
            {
                strTeamIds = strTeamIds.Remove(strTeamIds.LastIndexOf(","));
            }
            selectedEmployeeIdsDepartmentIds[0] = strEmployeeIds;
            selectedEmployeeIdsDepartmentIds[1] = strDepartmentIds;
            selectedEmployeeIdsDepartmentIds[2] = strGradeIds;
            selectedEmployeeIdsDepartmentIds[3] = strTeamIds;
            return selectedEmployeeIdsDepartmentIds;
        }
    }

    /// <summary>
    /// Recalculates attendance for each resolved employee over the full picked days, from 00:00 on
    /// the From Date to 23:59 on the To Date, after checking attendance-month locks. Department,
    /// employee and grade ids go to the CalculateAttendance constructor, and each employee is then
    /// recalculated in turn.
    /// </summary>
    public void CalculateAttendance()
    {
        string[] selectedEmployeeIdsDepartmentIds = GetEmployeesIdsDepartmentIds();
        string strEmployeeIds = selectedEmployeeIdsDepartmentIds[0];
        string strDepartmentIds = selectedEmployeeIdsDepartmentIds[1];

        string strFromDt = dtp_FromDate.SelectedDate.Value.Date.ToString("yyyy-MM-dd") + " 00:00";
        string strToDt = dtp_ToDate.SelectedDate.Value.Date.ToString("yyyy-MM-dd") + " 23:59";

        CalculateAttendance objCalculateAttendance = new CalculateAttendance(strFromDt, strToDt, strDepartmentIds, strEmployeeIds, "SmartOfficeWeb", selectedEmployeeIdsDepartmentIds[2], "", null, HttpContext.Current.Session["objSystemUser"] as SystemUser);

        // The primary bar is set to one finished step, and the secondary bar tracks progress
        // through the employees.
        progress.PrimaryTotal = 1;
        progress.PrimaryValue = 1;
        progress.PrimaryPercent = 100;

        double i = 0;
        SettingsDAL objSettingsDAL = new SettingsDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        // IsAttLockByCompany chooses between one lock check for the whole range, made before the
        // loop, and a separate lock check for each employee inside the loop.
        bool IsAttLockByCompany = objSettingsDAL.GetSettingsScalerBool("MasterSettings", "IsAttLockByCompany", "");

        // Under the whole-range check, a lock aborts recalculation before any employee is
        // processed. The caller still goes on to build the report from the stored data.
        if (!IsAttLockByCompany)
        {
            AttMonthDAL objAttMonthDAL = new AttMonthDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
            bool IsAttendanceLocked = objAttMonthDAL.IsAttendanceLocked(dtp_FromDate.SelectedDate.Value.Date.ToString("yyyy-MM-dd"), dtp_ToDate.SelectedDate.Value.Date.ToString("yyyy-MM-dd"), 0, "");
            if (IsAttendanceLocked)
            {
                this.MessageBox("Recalculation cannot occured. Since,Attendance month is locked for the selected date range");
                return;
            }
        }

        foreach (string str in strEmployeeIds.Split(','))
        {
            DateTime strdate = Convert.ToDateTime(strFromDt);
            DateTime todate = Convert.ToDateTime(strToDt);
            {
                // When the browser has disconnected, Response.End stops processing of the request.
                if (!Response.IsClientConnected)
                {
                    //Cancel the Attendance Calculation if Client is disconnected
                    Response.End();
                    break;
                }
                if (IsAttLockByCompany)
                {
                    AttMonthDAL objAttMonthDAL = new AttMonthDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
                    // A locked employee is skipped and that employee's progress count is not
                    // advanced. lbl_Message keeps only the latest message.
                    bool IsAttendanceLocked = objAttMonthDAL.IsAttendanceLockedByEmployeeId(dtp_FromDate.SelectedDate.Value.Date.ToString("yyyy-MM-dd"), dtp_ToDate.SelectedDate.Value.Date.ToString("yyyy-MM-dd"), Convert.ToInt32(str), "");
                    if (IsAttendanceLocked)
                    {
                        this.MessageBox("Recalculation cannot occured. Since,Attendance month is locked for the selected date range");
                        continue;
                    }
                }

                // Each call covers the full range strings for one employee id taken from the split
                // list.
                objCalculateAttendance.CalculateEmployeeAttendance(strFromDt, strToDt, str, false, "");

                strdate = strdate.AddDays(1);

                // i counts the employees processed. With 4 ids, after the second one the percent
                // is 2/4*100 = 50 and TimeEstimated is (100-50)*100 = 5000.
                i++;
                int percent = (int)((i / strEmployeeIds.Split(',').Length) * 100);

                progress.SecondaryPercent = percent;
                progress.CurrentOperationText = "Calculating Attendance.." + percent.ToString() + " %";
                progress.TimeEstimated = (100 - percent) * 100;
            }
        }
        // Marks the progress operation complete once the loop ends.
        progress.OperationComplete = true;
    }

    /// <summary>
    /// Binds the company list box from ListDAL, limited to the user's company ids. The first column
    /// of the result is used as the value and the second as the text.
    /// </summary>
    private void LoadCompany()
    {
        ListDAL objListDAL = new ListDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        DataTable dtb = new DataTable();
        dtb = objListDAL.GetItems_ListBox_DataTable("Company", false, (Session["objSystemUser"] as SystemUser).strCompanyIds, "", "");
        lst_company.DataSource = dtb;
        lst_company.DataValueField = dtb.Columns[0].ToString();
        lst_company.DataTextField = dtb.Columns[1].ToString();
        lst_company.DataBind();
    }

    /// <summary>
    /// Binds departments in the same way as companies. The custom filter later reads the checked
    /// items of this list.
    /// </summary>
    private void LoadDepartment()
    {
        ListDAL objListDAL = new ListDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        DataTable dtb = new DataTable();
        dtb = objListDAL.GetItems_ListBox_DataTable("Department", false, (Session["objSystemUser"] as SystemUser).strCompanyIds, "", "");
        lst_Department.DataSource = dtb;
        lst_Department.DataValueField = dtb.Columns[0].ToString();
        lst_Department.DataTextField = dtb.Columns[1].ToString();
        lst_Department.DataBind();
    }

    /// <summary>
    /// ListDAL fills the drop-down directly. The filter code treats the text "All", or the value 0
    /// for category and "0" for location, as no selection.
    /// </summary>
    private void LoadCategory()
    {
        ListDAL objListDAL = new ListDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        objListDAL.GetItems_ComboBox("Category", drp_Category, "", true, (Session["objSystemUser"] as SystemUser).strCompanyIds, false, false);
    }
    private void LoadEmploymentType()
    {
        ListDAL objListDAL = new ListDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        objListDAL.GetItems_ComboBox("EmploymentType", drp_EmploymentType, "", true, (Session["objSystemUser"] as SystemUser).strCompanyIds, false, false);
    }
    private void LoadDesignation()
    {
        ListDAL objListDAL = new ListDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        objListDAL.GetItems_ComboBox("Designation", drp_Designation, "", true, (Session["objSystemUser"] as SystemUser).strCompanyIds, false, false);
    }
    private void LoadEmployeeLocation()
    {
        ListDAL objListDAL = new ListDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        objListDAL.GetItems_ComboBox("Location", drp_Location, "", true, (Session["objSystemUser"] as SystemUser).strCompanyIds, false, false);
    }

    /// <summary>
    /// Shows the text in lbl_Message without opening a dialog, so each call replaces the previous
    /// message.
    /// </summary>
    private void MessageBox(String str)
    {
        lbl_Message.Text = str;
    }
    /// <summary>
    /// Registers a script that closes the dialog window by its client id after the client
    /// application loads. The handler then removes itself so it runs only once.
    /// </summary>
    protected void btn_Close_OnClick(object sender, EventArgs e)
    {
        string script = "function f(){$find(\"" + DailyDetailedStatusDialog.ClientID + "\").close(); Sys.Application.remove_load(f);}Sys.Application.add_load(f);";
        ScriptManager.RegisterStartupScript(this.Page, Page.GetType(), "ShowRadWindow", script, true);
    }
}
