/*
 * Builds monthly attendance reports from a filter dialog. Each generate click checks a date range
 * of at most 31 days, can recalculate attendance, and then writes a CSV export, writes an
 * activation/deactivation CSV, or prepares data for a report viewer. GetEmployeesIdsDepartmentIds
 * runs first on each click and fills the page fields EmployeeIds, EmployeeFilterExpression and
 * IsApplyEmployeefilter, which the later steps read. The report path loads daily attendance rows
 * and reshapes them into either a matrix table or a work-duration table. It then passes them to
 * ReportViewer.aspx through JSON files under TempReports, keyed by a GUID held in
 * Session["ReportKey"]. The CSV paths write a file under FileUpload_PostedFile and pass its path
 * through Session["objExcelExportReportClass"] before opening a popup page.
 */
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using log4net;
using Microsoft.Reporting.WebForms;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Web.UI;

using static eTimeMate_Library.Attendance;
using System.Threading;

public partial class Reports_MonthlyAttendanceReport : System.Web.UI.Page
{
    /// <summary>
    /// Filter text over the Employees table, built by GetEmployeesIdsDepartmentIds from the dialog,
    /// the query string and the user's own restrictions. ExportToExcel and
    /// EmployeeDeactivationReport paste it into their SQL, and the report loader receives it as a
    /// separate argument. ASP.NET creates a new page instance per request, so these fields start at
    /// their initial values on every postback and are valid only after GetEmployeesIdsDepartmentIds
    /// has run in the same request.
    /// </summary>
    string EmployeeFilterExpression = "";
    /// <summary>
    /// Comma-separated employee ids filled by the DAL, with the trailing comma removed. An empty
    /// value makes btn_Generate stop with "No Employee exists.", and ExportToExcel walks its ids in
    /// order to build one CSV row each.
    /// </summary>
    string EmployeeIds = "";
    /// <summary>
    /// DepartmentIds, EmployeeCodeInDevices and CompanyIds are filled by the same DAL call as
    /// EmployeeIds and copied into the array that GetEmployeesIdsDepartmentIds returns.
    /// </summary>
    string DepartmentIds = "";
    string EmployeeCodeInDevices = "";
    string CompanyIds = "";
    /// <summary>
    /// Starts true each request and is set to false only when an admin generates without ticking
    /// either filter box. In that case btn_Generate drops the employee-id clause and filters by
    /// date range alone.
    /// </summary>
    bool IsApplyEmployeefilter = true;
    /// <summary>
    /// log4net logger named SOApplicationLogs, written through writelog with a timestamp and the
    /// login name.
    /// </summary>
    private static readonly ILog log = LogManager.GetLogger("SOApplicationLogs");



    #region "Event's"

    /// <summary>
    /// Setup runs on the first request only. On postbacks the controls keep their state, so the
    /// lists are not rebound and the user's selections survive. The dialog title first comes from
    /// the ReportName query parameter and is replaced when a ReportType parameter is present.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            MonthlyDialog.Title = Request.QueryString["ReportName"];
            legend_MonthlyDialog.InnerText = Request.QueryString["ReportName"];
            // Each loader binds one filter control. GetEmployeesIdsDepartmentIds later reads the
            // checked items or selected values of these controls.
            LoadCompany();
            LoadDepartment();
            LoadCategory();
            LoadEmploymentType();
            LoadDesignation();
            LoadEmployeeLocation();
            LoadGroupBy();
            LoadZones();

            SettingsDAL objSettingsDAL = new SettingsDAL(null, Session["objSystemUser"] as SystemUser);
            // The MasterSettings flag IsKeepCheckRecalculation decides whether the recalculation
            // box starts ticked.
            bool IsKeepCheckRecalculation = objSettingsDAL.GetSettingsScalerBool("MasterSettings", "IsKeepCheckRecalculation", "");
            chk_IsRecalculateAttendance.Checked = IsKeepCheckRecalculation;

            // report name from query string
            string QueryStringReportType,ReportName;
            if (Request.QueryString["ReportType"] != null)
            {
                QueryStringReportType= Request.QueryString["ReportType"].ToString();
                ReportName = Request.QueryString["ReportType"].ToString();
                // ReportType values containing Report1Name to Report5Name are settings keys. The
                // visible name is read from MasterSettings under that key, while the raw key in
                // the query string still selects the custom report file in btn_Generate. Any other
                // ReportType is shown as given.
                if (QueryStringReportType.Contains("Report1Name")  || QueryStringReportType.Contains("Report2Name")|| QueryStringReportType.Contains("Report3Name")
                    || QueryStringReportType.Contains("Report3Name") || QueryStringReportType.Contains("Report4Name")|| QueryStringReportType.Contains("Report5Name"))
                {
                    ReportName = objSettingsDAL.GetSettingsScaler("MasterSettings", QueryStringReportType, "");
                }
                MonthlyDialog.Title = ReportName;
                legend_MonthlyDialog.InnerText = ReportName;
                // btn_Generate compares drp_ReportType.Text against literal names such as "CSV
                // Export" and "Monthly Matrix Report", so the text set here decides which branch
                // runs.
                drp_ReportType.Text = ReportName;
            }


            // From defaults to the first day of the current month and To to today. That range is
            // never in the future and spans fewer than 31 days, so the default passes the checks
            // in btn_Generate.
            dtp_FromDate.SelectedDate = Convert.ToDateTime(DateTime.Now.Year.ToString() + "-" + DateTime.Now.Month.ToString() + "-01");
            dtp_ToDate.SelectedDate = DateTime.Now.Date;

            // Label captions come from configurable texts, so they are set before the first
            // render.
            SetLableText();
            // The button disables itself in the browser and then posts back. A second click
            // therefore cannot start another generation while the first is running.
            // GetPostBackEventReference keeps the server click event firing even though the button
            // is already disabled.
            btn_Generate.Attributes.Add("onclick", " this.disabled = true; "
        + ClientScript.GetPostBackEventReference(btn_Generate, null) +
        ";");

            SystemUser objSystemUser = Session["objSystemUser"] as SystemUser;
            // Non-admin users whose PermissionIds lack 153 do not see the recalculation box.
            if (!Convert.ToBoolean(objSystemUser.IsAdmin) && objSystemUser.PermissionIds.IndexOf(153) < 0)
            {
                chk_IsRecalculateAttendance.Visible = false;
            }


        }
    }

    /// <summary>
    /// Fills captions from appSettings custom-text keys so the page shows site-specific words for
    /// employee, category, designation and employment type. A missing key leaves that part of the
    /// caption empty, and the combined captions then keep only the joining space.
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
    /// Binds the zone list for the user's company ids. Column 0 of the returned table is the item
    /// value and column 1 the display text. Checked zone values later become a CompanyId subquery
    /// in the employee filter.
    /// </summary>
    public void LoadZones()
    {
        ListDAL objListDAL = new ListDAL(null, Session["objSystemUser"] as SystemUser);
      
        DataTable objDataTable = objListDAL.GetItems_ListBox_DataTable("Zone", false, (Session["objSystemUser"] as SystemUser).strCompanyIds, "", "");
        lst_Zone.DataSource = objDataTable;
        lst_Zone.DataValueField = objDataTable.Columns[0].ToString();
        lst_Zone.DataTextField = objDataTable.Columns[1].ToString();
       lst_Zone.DataBind();

    }


    /// <summary>
    /// The item values are fixed English keys, while the texts use custom labels. The selected
    /// value is passed unchanged as the RpGroupType report parameter, so changing a value here
    /// changes what the report receives.
    /// </summary>
    public void LoadGroupBy()
    {
        drp_GroupBy.Items.Clear();
        drp_GroupBy.Items.Add(new System.Web.UI.WebControls.ListItem(ConfigurationManager.AppSettings["EmployeeCustomText"] + " Wise", "Employee Wise"));
        drp_GroupBy.Items.Add(new System.Web.UI.WebControls.ListItem(ConfigurationManager.AppSettings["DepartmentCustomText"] + " Wise", "Department Wise"));
        drp_GroupBy.Items.Add(new System.Web.UI.WebControls.ListItem("Location Wise", "Location Wise"));
        drp_GroupBy.Items.Add(new System.Web.UI.WebControls.ListItem(ConfigurationManager.AppSettings["GradeCustomText"] + " Wise", "Grade Wise"));
        drp_GroupBy.Items.Add(new System.Web.UI.WebControls.ListItem("Designation Wise", "Designation Wise"));
        drp_GroupBy.Items.Add(new System.Web.UI.WebControls.ListItem("Employment Wise", "Employment Wise"));
    }

    /// <summary>
    /// Runs the whole generate flow in a fixed order: resolve employees, validate, optionally
    /// recalculate, branch to the CSV outputs, then load attendance, reshape it and hand it to the
    /// viewer. Each failed check writes lbl_Message and returns. After the checks, both dates are
    /// set, From is not after To, To is not after today and the range is within the 31-day limit.
    /// </summary>
    protected void btn_Generate_OnClick(object sender, EventArgs e)
    {
        SettingsDAL objSettingsDAL = new SettingsDAL(null, Session["objSystemUser"] as SystemUser);
        DataGridDAL dataGridDAL = new DataGridDAL(null, Session["objSystemUser"] as SystemUser);
        Attendance.WorkDurationDataTable objWorkDurationDataTable = new Attendance.WorkDurationDataTable();

        SystemUser objSystemUser = Session["objSystemUser"] as SystemUser;

        //This will return "EmployeeIds", "DepartmentIds"
        string[] arrayEmployeesIdsDepartmentIds = GetEmployeesIdsDepartmentIds();
        // Must run before the checks and the export branches below, because it sets the
        // EmployeeIds, EmployeeFilterExpression and IsApplyEmployeefilter fields that they read.
        EmployeeIds = arrayEmployeesIdsDepartmentIds[0];

        DatabaseSettingsDAL objDatabaseSettingsDAL = new DatabaseSettingsDAL(null, Session["objSystemUser"] as SystemUser);
        var dbType = objDatabaseSettingsDAL.GetDatabaseType();

        bool IsSingleAttTable = objSettingsDAL.GetSettingsScalerBool("MasterSettings", "IsSingleAttTable", "");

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

        // Null or empty means the combined filters matched no employee.
        if (EmployeeIds == "" || EmployeeIds == null)
        {
            MessageBox("No Employee exists.");
            return;
        }
        if (dtp_FromDate.SelectedDate.Value.Date > dtp_ToDate.SelectedDate.Value.Date)
        {
            MessageBox("From Date should not be greater than To Date.");
            return;
        }
        if (dtp_ToDate.SelectedDate.Value.Date > DateTime.Now.Date)
        {
            MessageBox("To Date should not be greater than Current Date.");
            return;
        }
        // A day difference above 31 is refused. TotalDays below adds one to the same difference so
        // that both end dates are counted.
        if (CommonFunction.DateDiff(DateInterval.Day, dtp_FromDate.SelectedDate.Value, dtp_ToDate.SelectedDate.Value) > 31)
        {
            MessageBox("This report can be generated for maximum 31 days.");
            return;
        }
        // The CSV prefix is one pad character for employee codes. Longer text is refused here
        // before ExportToExcel converts it with Convert.ToChar, which accepts only a one-character
        // string.
        if (drp_ReportType.Text == "CSV Export" && txt_Prefix.Text.Trim().Length > 1)
        {
            MessageBox("Prefix text cannot be more than 1 character long.");
            return;
        }


        // Adding one counts both end dates: From equal to To gives a difference of 0 and TotalDays
        // of 1.
        var TotalDays = CommonFunction.DateDiff(DateInterval.Day, dtp_FromDate.SelectedDate.Value, dtp_ToDate.SelectedDate.Value) + 1;

        if (chk_IsRecalculateAttendance.Checked)
        {
            // The month-lock check runs only when IsAttLockByCompanyMasterSettings returns false.
            // If AttMonthDAL reports a lock for the selected range, the whole generation stops,
            // not only the recalculation.
            bool IsAttendanceMonthLockActive = objSettingsDAL.IsAttLockByCompanyMasterSettings();
            if (!IsAttendanceMonthLockActive)
            {
                bool IsAttendanceMonthLocked = new AttMonthDAL(null, Session["objSystemUser"] as SystemUser).IsAttendanceLocked(dtp_FromDate.SelectedDate.Value.Date.ToString("yyyy-MM-dd"), dtp_ToDate.SelectedDate.Value.Date.ToString("yyyy-MM-dd"), 0, "");
                if (IsAttendanceMonthLocked)
                {
                    MessageBox("Recalculation cannot occured. Since,Attendance month is locked for the selected date range");
                    return;
                }
            }


            // Recalculation happens before any attendance is read, so the CSV and report branches
            // below work on the refreshed data.
            CalculateEmployeeAttendance(arrayEmployeesIdsDepartmentIds);

        }


        //If CSV Export, this will work
        if (drp_ReportType.Text.Equals("CSV Export"))
        {
            // The two file outputs return here and skip the where-expression, reshaping and viewer
            // steps below.
            ExportToExcel();
            return;
        }

        //If EmployeeDeactivationReport, this will work
        if (drp_ReportType.Text.Equals("Employee Activation Deactivation Status Report"))
        {
            EmployeeDeactivationReport();
            return;
        }

        #region "Determine Filter"
        string strWhereExpression = "";
        string[] EmployeeIdsArray = EmployeeIds.Split(',');

        // Large selections are split into IN lists of at most 5000 ids joined by " or ". For 12000
        // ids this gives three clauses of 5000, 5000 and 2000 ids. i counts ids in the current
        // chunk, and j counts the position in the whole array so the final partial chunk is
        // flushed when the last entry is reached. Blank entries are skipped and do not count
        // toward a chunk.
        if (EmployeeIdsArray.Length > 5000)
        {
            int i = 0;
            int j = 0;
            string items = "";

            foreach (string item in EmployeeIdsArray)
            {
                j = j + 1;
                if (!string.IsNullOrWhiteSpace(item))
                {
                    items = items + item+",";
                    i=i+1;
                    if (i ==5000||j== EmployeeIdsArray.Length)
                    {
                        // Drops the trailing comma that the loop leaves after each id.
                        items = items.Remove(items.LastIndexOf(","));
                        strWhereExpression = strWhereExpression + " Employees.EmployeeId in(" + items + ") or ";
                        i = 0;
                        items = "";
                    }
                }
            }
            // Cuts the last " or " before the date clause and the ordering are appended.
            strWhereExpression = strWhereExpression.Remove(strWhereExpression.LastIndexOf(" or "));
            strWhereExpression = strWhereExpression + " and " +
                    " AttendanceDate between #" + dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + "# and #" + dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + "# order by AttendanceLogs.EmployeeId,AttendanceDate";

        }
        else
        {
            // For ids 4 and 9 this reads "Employees.EmployeeId in(4,9) and AttendanceDate between
            // #From# and #To# order by AttendanceLogs.EmployeeId,AttendanceDate". Both dates are
            // formatted yyyy-MM-dd, and the ordering travels inside the same text.
            strWhereExpression = "Employees.EmployeeId in(" + EmployeeIds + ") and " +
                    " AttendanceDate between #" + dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") +
                    "# and #" + dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + "# order by AttendanceLogs.EmployeeId,AttendanceDate";
        }
   
        // Without an employee filter, only the date range and the ordering remain.
        if (!IsApplyEmployeefilter)
        {
            strWhereExpression = " AttendanceDate between #" + dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + "# and #" + dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + "# order by AttendanceLogs.EmployeeId,AttendanceDate";
        }
        #endregion

        // Declaration
        Attendance.DailyAttendanceDataTable objDailyAttendanceDataTable = new Attendance.DailyAttendanceDataTable();
        ReportBuilderDAL objReportBuilderDAL = new ReportBuilderDAL(null, Session["objSystemUser"] as SystemUser);
   
        // "Employees." prefixes are stripped from the where text before it is passed, and the
        // employee filter goes as its own argument. The loaded rows are then merged into the local
        // typed table that the rest of the method reads.
        eTimeMate_Library.Attendance.DailyAttendanceDataTable objTempDailyAttendanceDataTable = (eTimeMate_Library.Attendance.DailyAttendanceDataTable)objReportBuilderDAL.LoadDailyAttendanceDatatableDirectlyFromDB_UsingCTC("", strWhereExpression.Replace("Employees.", ""), EmployeeFilterExpression, dtp_FromDate.SelectedDate.Value, dtp_ToDate.SelectedDate.Value, null, "");
        objDailyAttendanceDataTable.Merge(objTempDailyAttendanceDataTable);

        // An empty result means there is nothing to report, so the user gets a message and no
        // viewer opens.
        if (objDailyAttendanceDataTable.Rows.Count == 0)
        {
            MessageBox("No Attendance logs exists.");
            return;
        }

        MonthlySummaryReportDataTable objMonthlySummaryReportDataTable = new MonthlySummaryReportDataTable();


        // The matrix report is built here as label/value rows per employee. Every other type goes
        // to GetWorkDurationDataTableDataTable together with the report type text, and its rows
        // are merged into objWorkDurationDataTable.
        if (drp_ReportType.Text.Trim() == "Monthly Matrix Report")
        {
            objMonthlySummaryReportDataTable = GetMonthlySummaryReportDataTable(TotalDays, EmployeeIds, objDailyAttendanceDataTable);
        }
        else
        {
            eTimeMate_Library.Attendance.WorkDurationDataTable objWorkDurationDataTable1 = objReportBuilderDAL.GetWorkDurationDataTableDataTable(TotalDays, EmployeeIds, objDailyAttendanceDataTable, dtp_FromDate.SelectedDate.Value, dtp_ToDate.SelectedDate.Value, drp_ReportType.Text, null, false, "",CancellationToken.None);
            objWorkDurationDataTable.Merge(objWorkDurationDataTable1);
        }

   

        // "Employee Code" sorts by StringCode and then NumericCode, and "Employee Name" sorts by
        // EmployeeName. Any other value keeps the code order.
        String SortExpression = "StringCode,NumericCode";
        if (drp_SortBy.SelectedValue == "Employee Code")
        {
            SortExpression = "StringCode,NumericCode";
        }
        else if (drp_SortBy.SelectedValue == "Employee Name")
        {
            SortExpression = "EmployeeName";
        }
        // Both views get the same sort. Only one is used below, chosen by the report type, and the
        // other wraps a table that stays empty for this type.
        DataView objWorkDurationDataView = new DataView(objWorkDurationDataTable, "", SortExpression, DataViewRowState.CurrentRows);
        DataView objMonthlySummaryReportDataView = new DataView(objMonthlySummaryReportDataTable, "", SortExpression, DataViewRowState.CurrentRows);

        string strReportFileName = "";
        // Maps the visible report type to the report name written into the header and the viewer
        // metadata. A type that matches none of these leaves the name empty unless the
        // query-string check below sets it.
        if (drp_ReportType.Text.Trim() == "Basic Report")
        {
            strReportFileName = "Monthly Basic Attendance Report";
        }
        else if (drp_ReportType.Text.Trim() == "Detailed Report")
        {
            strReportFileName = "Monthly Detailed Attendance Report";
        }
        else if (drp_ReportType.Text.Trim() == "Summary Report")
        {
            strReportFileName = "Monthly Summary Report";
        }
        else if (drp_ReportType.Text.Trim() == "Monthly Matrix Report")
        {
            strReportFileName = "Monthly Matrix Report";
        }
        else if (drp_ReportType.Text.Trim() == "Work Duration Report")
        {
            strReportFileName = "Monthly WorkDuration Report";
        }
        else if (drp_ReportType.Text.Trim() == "Total Duration Report")
        {
            strReportFileName = "Monthly TotalDuration Report";
        }
        else if (drp_ReportType.Text.Trim() == "Period Wise Report")
        {
            strReportFileName = "Monthly Period Wise Report";
        }
        else if (drp_ReportType.Text.Trim() == "Monthly InOut Report")
        {
            strReportFileName = "Monthly InOut Report";
        }
        else if (drp_ReportType.Text.Trim() == "Period Wise Detailed Report")
        {
            strReportFileName = "Monthly Period Wise Detailed Report";
        }
        else if (drp_ReportType.Text.Trim() == "OT Summary Report")
        {
            strReportFileName = "OT Summary Report";
        }
        else if (drp_ReportType.Text.Trim() == "Monthly Shift Register")
        {
            strReportFileName = "Monthly Shift Register";
        }
        else if (drp_ReportType.Text.Trim() == "OT1 OT2 Summary Report")
        {
            strReportFileName = "OT1 OT2 Summary Report";
        }
        else if (drp_ReportType.Text.Trim() == "Form J Report")
        {
            strReportFileName = "Form J Report";
        }
        else if (drp_ReportType.Text.Trim() == "Muster Roll Report")
        {
            strReportFileName = "Muster Roll Report";
        }
        else if (drp_ReportType.Text.Trim() == "MonthlyCustomizeReport1Name")
        {
            strReportFileName = "MonthlyCustomizeReport1Name";
        }

        // For custom report keys, Page_Load shows the configured display name in drp_ReportType,
        // which may not equal the key. The raw key from the query string is therefore checked
        // here, and it overrides the name chosen above.
        if (Request.QueryString["ReportType"] == "MonthlyCustomizeReport1Name")
        {
            strReportFileName = "MonthlyCustomizeReport1Name";
        }
        else if (Request.QueryString["ReportType"] == "MonthlyCustomizeReport2Name")
        {
            strReportFileName = "MonthlyCustomizeReport2Name";
        }
        else if (Request.QueryString["ReportType"] == "MonthlyCustomizeReport3Name")
        {
            strReportFileName = "MonthlyCustomizeReport3Name";
        }
        else if (Request.QueryString["ReportType"] == "MonthlyCustomizeReport4Name")
        {
            strReportFileName = "MonthlyCustomizeReport4Name";
        }
        else if (Request.QueryString["ReportType"] == "MonthlyCustomizeReport5Name")
        {
            strReportFileName = "MonthlyCustomizeReport5Name";
        }

        // A one-row table carries the report name, the From and To dates as dd-MMM-yyyy and the
        // login name. It becomes the second data source, named ReportHeaderFooter.
        ReportHeaderFooterDataTable objReportHeaderFooterDataTable = new ReportHeaderFooterDataTable();
        ReportHeaderFooterRow objReportHeaderFooterRow = objReportHeaderFooterDataTable.NewReportHeaderFooterRow();
        objReportHeaderFooterRow.ReportName = strReportFileName;
        objReportHeaderFooterRow.ReportFromDate = dtp_FromDate.SelectedDate.Value.ToString("dd-MMM-yyyy");
        objReportHeaderFooterRow.ReportToDate = dtp_ToDate.SelectedDate.Value.ToString("dd-MMM-yyyy");
        objReportHeaderFooterRow.LoginName = objSystemUser.LoginName;

        objReportHeaderFooterDataTable.AddReportHeaderFooterRow(objReportHeaderFooterRow);

        GlobalReportViewerClass objGlobalReportViewerClass = new GlobalReportViewerClass();
        objGlobalReportViewerClass.ReportName = strReportFileName;

        // Here we can pass "MonthlySummaryReport" and "WorkDuration"
        if (drp_ReportType.Text.Trim() == "Monthly Matrix Report")
        {
            // The data source name set here, MonthlySummaryReport or WorkDuration, is written to
            // the metadata file as ReportDataSource1Name, beside the serialized rows.
            objGlobalReportViewerClass.ReportDataSource1 = new ReportDataSource("MonthlySummaryReport", objMonthlySummaryReportDataView);
        }
        else
        {
            objGlobalReportViewerClass.ReportDataSource1 = new ReportDataSource("WorkDuration", objWorkDurationDataView);
        }


        objGlobalReportViewerClass.ReportDataSource2 = new ReportDataSource("ReportHeaderFooter", objReportHeaderFooterDataTable);

        // RpGroupType carries the group-by choice. Each Rp...HeaderText parameter carries an
        // appSettings custom label, so report headings can use the same words as this page.
        var RpGroupType = new ReportParameter("RpGroupType", drp_GroupBy.SelectedValue.ToString());
        objGlobalReportViewerClass.objReportParameter = RpGroupType;
        var RpEmployeeHeaderText = new ReportParameter("RpEmployeeHeaderText", ConfigurationManager.AppSettings["EmployeeCustomText"]);
        objGlobalReportViewerClass.RpEmployeeHeaderText = RpEmployeeHeaderText;
        var RpEmpCodeHeaderText = new ReportParameter("RpEmpCodeHeaderText", ConfigurationManager.AppSettings["EmployeeCodeCustomText"]);
        objGlobalReportViewerClass.RpEmpCodeHeaderText = RpEmpCodeHeaderText;
        var RpEmpNameHeaderText = new ReportParameter("RpEmpNameHeaderText", ConfigurationManager.AppSettings["EmployeeNameCustomText"]);
        objGlobalReportViewerClass.RpEmpNameHeaderText = RpEmpNameHeaderText;
        var RpCompanyHeaderText = new ReportParameter("RpCompanyHeaderText", ConfigurationManager.AppSettings["CompanyCustomText"]);
        objGlobalReportViewerClass.RpCompanyHeaderText = RpCompanyHeaderText;
        var RpDepartmentHeaderText = new ReportParameter("RpDepartmentHeaderText", ConfigurationManager.AppSettings["DepartmentCustomText"]);
        objGlobalReportViewerClass.RpDepartmentHeaderText = RpDepartmentHeaderText;
        var RpCategoryHeaderText = new ReportParameter("RpCategoryHeaderText", ConfigurationManager.AppSettings["CategoryCustomText"]);
        objGlobalReportViewerClass.RpCategoryHeaderText = RpCategoryHeaderText;
        var RpGradeHeaderText = new ReportParameter("RpGradeHeaderText", ConfigurationManager.AppSettings["GradeCustomText"]);
        objGlobalReportViewerClass.RpGradeHeaderText = RpGradeHeaderText;
        var RpTeamHeaderText = new ReportParameter("RpTeamHeaderText", ConfigurationManager.AppSettings["TeamCustomText"]);
        objGlobalReportViewerClass.RpTeamHeaderText = RpTeamHeaderText;
        var RpEmploymentTypeHeaderText = new ReportParameter("RpEmploymentTypeHeaderText", ConfigurationManager.AppSettings["EmploymentTypeCustomText"]);
        objGlobalReportViewerClass.RpEmploymentTypeHeaderText = RpEmploymentTypeHeaderText;
        var RpDesignationHeaderText = new ReportParameter("RpDesignationHeaderText", ConfigurationManager.AppSettings["DesignationCustomText"]);
        objGlobalReportViewerClass.RpDesignationHeaderText = RpDesignationHeaderText;
        objGlobalReportViewerClass.ReportFormat = rbtn_ReportFormat.SelectedValue;
        objGlobalReportViewerClass.objReportParameterList = null;
       


        objWorkDurationDataTable.Dispose();
        objDailyAttendanceDataTable.Dispose();

        string ClientName = objSettingsDAL.GetSettingsScalerStr("MasterSettings", "ClientName", "");


        // The JSON files and the session key are written first, and the script that opens the
        // viewer is registered second. The script only runs in the browser after this response
        // arrives, so the files already exist when the new tab loads.
        SetAllSessionParameterInFile(objGlobalReportViewerClass);
        OpenWindow();

    }
    /// <summary>
    /// Registers a startup script that opens ReportViewer.aspx in a new tab when the postback
    /// response loads. It is called after SetAllSessionParameterInFile has stored
    /// Session["ReportKey"].
    /// </summary>
    private void OpenWindow()
    {
        ScriptManager.RegisterStartupScript(this, GetType(), "OpenReport", "window.open('ReportViewer.aspx', '_blank');", true);
    }
    /// <summary>
    /// Stores the prepared report on disk rather than in session. The first data source is split
    /// into JSON parts of up to 25000 rows named &lt;key&gt;_part0.json, &lt;key&gt;_part1.json and
    /// so on. A &lt;key&gt;_meta.json file holds the data source names, the part count, the
    /// header/footer table and the report parameters. A fresh GUID per call keeps concurrent
    /// reports apart.
    /// </summary>
    private void SetAllSessionParameterInFile(GlobalReportViewerClass objGlobalReportViewerClass)
    {
        // Without a logged-in user, the method redirects to the login page. Response.Redirect ends
        // the response by default, and the return keeps the rest of the method from running.
        if (Session["objSystemUser"] == null)
        {
            Response.Redirect("~/Login.aspx");
            return;
        }

        string reportKey = Guid.NewGuid().ToString();
        // Files go under TempReports in the application base directory, which is created on first
        // use.
        string folderPath = AppDomain.CurrentDomain.BaseDirectory + "TempReports/";
        if (!Directory.Exists(folderPath))
        {
            Directory.CreateDirectory(folderPath);
        }

        // A DataView is copied with ToTable, which keeps the view's sort order, so the rows are
        // serialized in the order chosen in btn_Generate. A plain DataTable is used as it is. If
        // the value is neither, dataTable is null and SplitDataTable returns no parts.
        var dataTable = (objGlobalReportViewerClass.ReportDataSource1.Value as DataView)?.ToTable()
            ?? (objGlobalReportViewerClass.ReportDataSource1.Value as DataTable);

        // For 60000 rows the parts hold 25000, 25000 and 10000 rows and counter ends at 3. An
        // empty table writes no part file and counter stays 0.
        int chunkSize = 25000;
        var splitTables = SplitDataTable(dataTable, chunkSize);

        int counter = 0;
        foreach (var part in splitTables)
        {
            string filePath = Path.Combine(folderPath, reportKey + "_part" + counter + ".json");
            using (StreamWriter sw = new StreamWriter(filePath))
            using (JsonTextWriter writer = new JsonTextWriter(sw))
            {
                JsonSerializer serializer = new JsonSerializer();
                // Json.NET writes each DataTable part as an array of row objects keyed by column
                // name.
                serializer.Serialize(writer, part);
            }
            counter++;
        }

        // Save metadata (ReportName, ReportDataSource2Name, etc.)
        var metaData = new Dictionary<string, object>
            {
                { "ReportDataSource1Name", objGlobalReportViewerClass.ReportDataSource1.Name },
                { "ReportDataSource1Parts", counter }, // Save split count
                { "ReportDataSource2Name", objGlobalReportViewerClass.ReportDataSource2?.Name },
                { "ReportDataSource2Value", objGlobalReportViewerClass.ReportDataSource2?.Value },
                { "ReportName", objGlobalReportViewerClass.ReportName },
                { "objReportParameter", objGlobalReportViewerClass.objReportParameter },
                { "RpEmployeeHeaderText", objGlobalReportViewerClass.RpEmployeeHeaderText },
                { "RpEmpCodeHeaderText", objGlobalReportViewerClass.RpEmpCodeHeaderText },
                { "RpEmpNameHeaderText", objGlobalReportViewerClass.RpEmpNameHeaderText },
                { "RpCompanyHeaderText", objGlobalReportViewerClass.RpCompanyHeaderText },
                { "RpDepartmentHeaderText", objGlobalReportViewerClass.RpDepartmentHeaderText },
                { "RpCategoryHeaderText", objGlobalReportViewerClass.RpCategoryHeaderText },
                { "RpGradeHeaderText", objGlobalReportViewerClass.RpGradeHeaderText },
                { "RpTeamHeaderText", objGlobalReportViewerClass.RpTeamHeaderText },
                { "RpEmploymentTypeHeaderText", objGlobalReportViewerClass.RpEmploymentTypeHeaderText },
                { "RpDesignationHeaderText", objGlobalReportViewerClass.RpDesignationHeaderText }
            };

        // ReportDataSource1Parts tells a reader how many part files to load.
        // ReportDataSource2Value is the header/footer DataTable itself, serialized inline in the
        // meta file.
        string metaPath = Path.Combine(folderPath, reportKey + "_meta.json");
        using (StreamWriter sw = new StreamWriter(metaPath))
        {
            using (JsonTextWriter writer = new JsonTextWriter(sw))
            {
                JsonSerializer serializer = new JsonSerializer();
                serializer.Serialize(writer, metaData);
            }
        }
        // The key is stored only after every file has been written. If writing throws first, the
        // session does not receive this key.
        Session["ReportKey"] = reportKey;
    }

    /// <summary>
    /// Splits a DataTable into a list of smaller DataTables (each with up to chunkSize rows).
    /// </summary>
    private List<DataTable> SplitDataTable(DataTable original, int chunkSize)
    {
        List<DataTable> result = new List<DataTable>();
        if (original == null)
            return result;

        int totalRows = original.Rows.Count;
        // i advances by chunkSize and the inner loop stops at the end of the table. With 7 rows
        // and chunkSize 3, the parts hold rows 0-2, 3-5 and 6.
        for (int i = 0; i < totalRows; i += chunkSize)
        {
            // Clone copies the columns without rows, so each part keeps the original names and
            // types. ImportRow then copies the values into the part.
            DataTable part = original.Clone();
            for (int j = i; j < i + chunkSize && j < totalRows; j++)
            {
                part.ImportRow(original.Rows[j]);
            }
            result.Add(part);
        }
        return result;
    }
    /// <summary>
    /// Reshapes the daily rows into label/value rows for each employee id in EmployeesIds that has
    /// data. The order is: one row per attendance log, with a day label and the status code; one
    /// row per distinct leave type with its summed LeaveStatus; six count rows; and six duration
    /// and total rows. Ids with no attendance rows produce nothing. Every emitted row repeats the
    /// employee's identity columns.
    /// </summary>
    private MonthlySummaryReportDataTable GetMonthlySummaryReportDataTable(double TotalDays, string EmployeesIds, DataTable objAttendanceLogsDataTable)
    {
        // Apply DISTINCT
        DataView dataView = objAttendanceLogsDataTable.DefaultView;
        bool distinct = true;
        // Holds the distinct LeaveType values across all loaded rows. Every employee therefore
        // gets a row for each of these types, with a count of 0 when they took none. Blank types
        // are skipped below.
        DataTable objLeaveTypeDataTable = dataView.ToTable(distinct, "LeaveType");
        MonthlySummaryReportDataTable objMonthlySummaryReportDataTable = new MonthlySummaryReportDataTable();

        foreach (var employee in EmployeesIds.Split(','))
        {
            if (employee != "")
            {
                // Blank entries from a trailing comma are skipped above, so the id inserted into
                // this Select expression is never empty.
                var filteredDataRows = objAttendanceLogsDataTable.Select("EmployeeId=" + employee);
                if (filteredDataRows.Count() > 0)
                {
                    DataTable objEmployeeNameDataTable = filteredDataRows.CopyToDataTable();
                    if (objEmployeeNameDataTable.Rows.Count > 0)
                    {
                        double present = 0, absent = 0, restrictedholidays = 0, leave = 0, lateDays = 0, earlyDays = 0, HolidayCount = 0, HolidayPresent = 0, WeeklyOffCount = 0, WeeklyOffPresent = 0, SpecialOff = 0;
                        // Identity fields are read from the employee's first row and copied onto
                        // every row emitted for that employee.
                        var employeeCode = objEmployeeNameDataTable.Rows[0]["EmployeeCode"].ToString();
                        var stringCode = objEmployeeNameDataTable.Rows[0]["StringCode"].ToString();
                        long numericCode = 0;

                        // A NumericCode that is null or not numeric leaves numericCode at 0
                        // instead of stopping the report.
                        try
                        {
                            numericCode = Convert.ToInt64(objEmployeeNameDataTable.Rows[0]["NumericCode"]);
                        }
                        catch (Exception)
                        {

                        }
                        var employeeName = objEmployeeNameDataTable.Rows[0]["EmployeeName"].ToString();
                        var designation = objEmployeeNameDataTable.Rows[0]["Designation"].ToString();
                        var employementtype = objEmployeeNameDataTable.Rows[0]["EmployementType"].ToString();
                        var location = objEmployeeNameDataTable.Rows[0]["Location"].ToString();
                        var grade = objEmployeeNameDataTable.Rows[0]["Grade"].ToString();
                        var team = objEmployeeNameDataTable.Rows[0]["Team"].ToString();
                        var category = objEmployeeNameDataTable.Rows[0]["CategorySName"].ToString();
                        var companyFName = objEmployeeNameDataTable.Rows[0]["CompanyFName"].ToString();
                        var companySName = objEmployeeNameDataTable.Rows[0]["CompanySName"].ToString();
                        var departmentSName = objEmployeeNameDataTable.Rows[0]["DepartmentSName"].ToString();
                        var VoterIdNo = objEmployeeNameDataTable.Rows[0]["VoterIdNo"] == DBNull.Value ? "" : objEmployeeNameDataTable.Rows[0]["VoterIdNo"].ToString();
                        var PANNo = objEmployeeNameDataTable.Rows[0]["PANNo"] == DBNull.Value ? "" : objEmployeeNameDataTable.Rows[0]["PANNo"].ToString();
                        var UIDNo = objEmployeeNameDataTable.Rows[0]["UIDNo"] == DBNull.Value ? "" : objEmployeeNameDataTable.Rows[0]["UIDNo"].ToString();
                        // A missing DOR or DOJ becomes 1900-01-01 before the service-day
                        // adjustment below.
                        var dOR = objEmployeeNameDataTable.Rows[0]["DOR"] == DBNull.Value ? Convert.ToDateTime("1900-01-01") : Convert.ToDateTime(objEmployeeNameDataTable.Rows[0]["DOR"].ToString());
                        var dOJ = objEmployeeNameDataTable.Rows[0]["DOJ"] == DBNull.Value ? Convert.ToDateTime("1900-01-01") : Convert.ToDateTime(objEmployeeNameDataTable.Rows[0]["DOJ"].ToString());
                        double presentminutes = 0, OTinMinute = 0, earlyin = 0, lateouttime = 0, LateComEarlygoingAdjustment = 0;


                        // Walks every calendar day of the range and matches rows by
                        // AttendanceDateDateTime formatted as yyyy-MMM-dd. A day with no row adds
                        // nothing to the totals and emits no day row.
                        for (var date = dtp_FromDate.SelectedDate.Value.Date; date <= dtp_ToDate.SelectedDate.Value.Date; date = date.AddDays(1))
                        {
                            var dateFilteredDataRows = objEmployeeNameDataTable.Select("AttendanceDateDateTime='" + date.ToString("yyyy-MMM-dd") + "'");
                            foreach (var item in dateFilteredDataRows)
                            {
                                present = present + Convert.ToDouble(item["Present"]);
                                absent = absent + Convert.ToDouble(item["Absent"]);
                                var statusCode = item["StatusCode"].ToString();
                                // Only the first matching branch counts. Status codes HO and WO
                                // count as a holiday or weekly-off day. Otherwise the row is
                                // checked for special off, then presence on a holiday-flagged or
                                // weekly-off-flagged day, then a restricted holiday with
                                // LeaveTypeId 1. Duration, overtime, late and early minutes below
                                // are summed for every row, whichever branch matched.
                                if (statusCode.Equals("HO"))
                                {
                                    HolidayCount++;
                                }
                                else if (statusCode.Equals("WO"))
                                {
                                    WeeklyOffCount++;
                                }

                                else if (Convert.ToBoolean(item["IsonSpecialOff"]))
                                {
                                    SpecialOff++;
                                }
                                else if (Convert.ToBoolean(item["Holiday"]))
                                {
                                    HolidayPresent = HolidayPresent + Convert.ToDouble(item["Present"]);
                                }
                                else if (Convert.ToBoolean(item["WeeklyOff"]))
                                {
                                    WeeklyOffPresent = WeeklyOffPresent + Convert.ToDouble(item["Present"]);
                                }
                                else if (Convert.ToBoolean(item["IsOnRestrictedHoliday"]) && item["LeaveTypeId"].ToString() == "1")
                                {
                                    restrictedholidays = restrictedholidays + Convert.ToDouble(item["LeaveStatus"]);
                                }
                                presentminutes = presentminutes + Convert.ToInt32(item["DurationNumeric"]);
                                OTinMinute = OTinMinute + Convert.ToInt32(item["OverTimeNumeric"]);

                                var latebymin = Convert.ToInt32(item["LateByNumeric"]);
                                var earlybymin = Convert.ToInt32(item["EarlyByNumeric"]);

                                // Leave adds both halves: LeaveStatus 0.5 plus LeaveStatus2 0.5
                                // counts as one day of leave.
                                if (Convert.ToBoolean(item["IsOnLeave"]))
                                {
                                    leave = leave + Convert.ToDouble(item["LeaveStatus"]) + Convert.ToDouble(item["LeaveStatus2"]);
                                }
                                lateouttime = lateouttime + latebymin;
                                earlyin = earlyin + earlybymin;
                                // lateDays and earlyDays count rows with any minutes at all. A row
                                // late by 12 minutes adds 1 to lateDays and 12 to the late-minute
                                // total.
                                if (latebymin > 0)
                                {
                                    lateDays++;
                                }
                                if (earlybymin > 0)
                                {
                                    earlyDays++;
                                }

                                var TotalDurationFormula = item["TotalDurationFormula"].ToString();
                                var TotalDiurationnumeric = (item["TotalDiurationnumeric"] == DBNull.Value ? 0 : Convert.ToInt16(item["TotalDiurationnumeric"]));
                                // The Duration total depends on each row's TotalDurationFormula.
                                // "WorkDuration+OT" adds overtime plus duration, and "OutTime-
                                // InTime" adds TotalDiurationnumeric when OutTime is not 00:00.
                                // Any other formula adds nothing.
                                if (TotalDurationFormula == "WorkDuration+OT")
                                {
                                    LateComEarlygoingAdjustment = LateComEarlygoingAdjustment + Convert.ToInt32(item["OverTimeNumeric"]) + Convert.ToInt32(item["DurationNumeric"]);
                                }
                                else if (TotalDurationFormula == "OutTime- InTime" && item["OutTime"].ToString() != "00:00")
                                {
                                    LateComEarlygoingAdjustment = LateComEarlygoingAdjustment + TotalDiurationnumeric;
                                }


                                // One row per attendance log. TypeName is the day number plus the
                                // first three letters of the weekday, such as 05-Mon, and
                                // TypeCount is that day's status code.
                                MonthlySummaryReportRow objMonthlySummaryReportRow = objMonthlySummaryReportDataTable.NewMonthlySummaryReportRow();
                                objMonthlySummaryReportRow.EmployeeCode = employeeCode;
                                objMonthlySummaryReportRow.StringCode = stringCode;
                                objMonthlySummaryReportRow.Designation = designation;
                                objMonthlySummaryReportRow.EmployementType = employementtype;
                                objMonthlySummaryReportRow.Location = location;
                                objMonthlySummaryReportRow.Grade = grade;
                                objMonthlySummaryReportRow.Team = team;
                                objMonthlySummaryReportRow.CategorySName = category;
                                objMonthlySummaryReportRow.EmployeeName = employeeName;
                                objMonthlySummaryReportRow.CategorySName = category;
                                objMonthlySummaryReportRow.CompanyFName = companyFName;
                                objMonthlySummaryReportRow.CompanySName = companySName;
                                objMonthlySummaryReportRow.DepartmentSName = departmentSName;

                                objMonthlySummaryReportRow.TypeName = date.ToString("dd") + "-" + date.DayOfWeek.ToString().Substring(0, 3);
                                objMonthlySummaryReportRow.TypeCount = item["StatusCode"].ToString();

                                objMonthlySummaryReportDataTable.AddMonthlySummaryReportRow(objMonthlySummaryReportRow);
                            }
                        }

                        // Presence on holidays and weekly offs is taken out of Present. For
                        // example, 22 present days with 1 on a holiday and 1 on a weekly off
                        // report 20.
                        present -= HolidayPresent + WeeklyOffPresent;
                        // Adds up the days outside employment: days from DOR to To when DOR is
                        // before To, plus days from From to DOJ when DOJ is after From. The total
                        // is subtracted from pay days.
                        int totalCountingDaysNotCalculateInMatrix = 0;
                        if (dOR < dtp_ToDate.SelectedDate.Value)
                        {
                            totalCountingDaysNotCalculateInMatrix = totalCountingDaysNotCalculateInMatrix +
                                    CommonFunction.DateDiff_int(DateInterval.Day, dOR.ToString("yyyy-MM-dd"), dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd"));
                        }
                        if (Convert.ToDateTime(dOJ) > dtp_FromDate.SelectedDate.Value)
                        {
                            totalCountingDaysNotCalculateInMatrix = totalCountingDaysNotCalculateInMatrix +
                                    CommonFunction.DateDiff_int(DateInterval.Day, dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd"), dOJ.ToString("yyyy-MM-dd"));
                        }
                        // Pay days are TotalDays minus absent days minus out-of-service days. With
                        // 31 days, 2 absent and DateDiff_int returning 9 for the span before
                        // joining, pay days are 20.
                        var paydays = (TotalDays - absent - totalCountingDaysNotCalculateInMatrix);

                   
                        // Minute totals become HH:MM text; 135 overtime minutes appear as 02:15.
                        var TotalworkingHoursMatrixReport = ConvertMinuteToProperFormat(LateComEarlygoingAdjustment);
                        var OTHoursinminute = ConvertMinuteToProperFormat(OTinMinute);
                        var EarlyConvertedInHour = ConvertMinuteToProperFormat(earlyin);
                        var LateConvertedInHour = ConvertMinuteToProperFormat(lateouttime);


                        foreach (DataRow dr in objLeaveTypeDataTable.Rows)
                        {
                            var leaveType = dr["LeaveType"].ToString();
                            if (!string.IsNullOrWhiteSpace(leaveType))
                            {
                                MonthlySummaryReportRow objMonthlySummaryReportRow = objMonthlySummaryReportDataTable.NewMonthlySummaryReportRow();
                                objMonthlySummaryReportRow.EmployeeCode = employeeCode;
                                objMonthlySummaryReportRow.StringCode = stringCode;
                                objMonthlySummaryReportRow.Designation = designation;
                                objMonthlySummaryReportRow.EmployementType = employementtype;
                                objMonthlySummaryReportRow.Location = location;
                                objMonthlySummaryReportRow.Grade = grade;
                                objMonthlySummaryReportRow.Team = team;
                                objMonthlySummaryReportRow.CategorySName = category;
                                objMonthlySummaryReportRow.EmployeeName = employeeName;
                                objMonthlySummaryReportRow.CategorySName = category;
                                objMonthlySummaryReportRow.CompanyFName = companyFName;
                                objMonthlySummaryReportRow.CompanySName = companySName;
                                objMonthlySummaryReportRow.DepartmentSName = departmentSName;

                                // Comp-off days are flagged by IsOnCompOff rather than IsOnLeave,
                                // so the filter switches for the COFF type.
                                string filterExpression = "IsOnLeave=1";
                                if (leaveType == "COFF")
                                {
                                    filterExpression = "IsOnCompOff=1";
                                }

                                // Sums LeaveStatus for this employee and leave type over all
                                // loaded rows. A type with no matching rows gets a TypeCount of
                                // "0".
                                var dataRows = objAttendanceLogsDataTable.Select("EmployeeId=" + employee + " and LeaveType='" + leaveType + "' and " + filterExpression);
                                double totalLeaveType = 0;
                                foreach (var leavtype in dataRows)
                                {
                                    totalLeaveType = totalLeaveType + Convert.ToDouble(leavtype["LeaveStatus"]);
                                }
                                objMonthlySummaryReportRow.TypeName = leaveType;
                                objMonthlySummaryReportRow.TypeCount = totalLeaveType.ToString();
                                objMonthlySummaryReportDataTable.AddMonthlySummaryReportRow(objMonthlySummaryReportRow);
                            }
                        }

                        // Indexes 4 and 6 reach continue, so six rows follow in this order:
                        // Present, Absent, Holiday, Weekly Off, Travelling (the special-off count)
                        // and RHO.
                        for (int i = 1; i <= 8; i++)
                        {
                            MonthlySummaryReportRow objMonthlySummaryReportRow = objMonthlySummaryReportDataTable.NewMonthlySummaryReportRow();
                            objMonthlySummaryReportRow.EmployeeCode = employeeCode;
                            objMonthlySummaryReportRow.StringCode = stringCode;
                            objMonthlySummaryReportRow.Designation = designation;
                            objMonthlySummaryReportRow.EmployementType = employementtype;
                            objMonthlySummaryReportRow.Location = location;
                            objMonthlySummaryReportRow.Grade = grade;
                            objMonthlySummaryReportRow.Team = team;
                            objMonthlySummaryReportRow.CategorySName = category;
                            objMonthlySummaryReportRow.EmployeeName = employeeName;
                            objMonthlySummaryReportRow.CategorySName = category;
                            objMonthlySummaryReportRow.CompanyFName = companyFName;
                            objMonthlySummaryReportRow.CompanySName = companySName;
                            objMonthlySummaryReportRow.DepartmentSName = departmentSName;
                            if (i == 1)
                            {
                                objMonthlySummaryReportRow.TypeName = "Present";
                                objMonthlySummaryReportRow.TypeCount = Convert.ToString(present);
                            }
                            else if (i == 2)
                            {
                                objMonthlySummaryReportRow.TypeName = "Absent";
                                objMonthlySummaryReportRow.TypeCount = Convert.ToString(absent);
                            }
                            else if (i == 3)
                            {
                                objMonthlySummaryReportRow.TypeName = "Holiday";
                                objMonthlySummaryReportRow.TypeCount = Convert.ToString(HolidayCount);
                            }
                            else if (i == 5)
                            {
                                objMonthlySummaryReportRow.TypeName = "Weekly Off";
                                objMonthlySummaryReportRow.TypeCount = Convert.ToString(WeeklyOffCount);
                            }
                            else if (i == 7)
                            {
                                objMonthlySummaryReportRow.TypeName = "Travelling";
                                objMonthlySummaryReportRow.TypeCount = Convert.ToString(SpecialOff);
                            }
                            else if (i == 8)
                            {
                                objMonthlySummaryReportRow.TypeName = "RHO";
                                objMonthlySummaryReportRow.TypeCount = Convert.ToString(restrictedholidays);
                            }
                            else
                            {
                                continue;
                            }

                            objMonthlySummaryReportDataTable.AddMonthlySummaryReportRow(objMonthlySummaryReportRow);
                        }

                        // Index 6 is skipped, so six rows follow: OT, Duration, EarlyBy, LateBy,
                        // T. Leave and PayDys. The first four are HH:MM text and the last two are
                        // plain numbers.
                        for (int i = 1; i <= 7; i++)
                        {
                            MonthlySummaryReportRow objMonthlySummaryReportRow = objMonthlySummaryReportDataTable.NewMonthlySummaryReportRow();
                            objMonthlySummaryReportRow.EmployeeCode = employeeCode;
                            objMonthlySummaryReportRow.StringCode = stringCode;
                            objMonthlySummaryReportRow.Designation = designation;
                            objMonthlySummaryReportRow.EmployementType = employementtype;
                            objMonthlySummaryReportRow.Location = location;
                            objMonthlySummaryReportRow.Grade = grade;
                            objMonthlySummaryReportRow.Team = team;
                            objMonthlySummaryReportRow.CategorySName = category;
                            objMonthlySummaryReportRow.EmployeeName = employeeName;
                            objMonthlySummaryReportRow.CategorySName = category;
                            objMonthlySummaryReportRow.CompanyFName = companyFName;
                            objMonthlySummaryReportRow.CompanySName = companySName;
                            objMonthlySummaryReportRow.DepartmentSName = departmentSName;
                            if (i == 1)
                            {
                                objMonthlySummaryReportRow.TypeName = "OT";
                                objMonthlySummaryReportRow.TypeCount = OTHoursinminute;
                            }
                            else if (i == 2)
                            {
                                objMonthlySummaryReportRow.TypeName = "Duration";
                                objMonthlySummaryReportRow.TypeCount = TotalworkingHoursMatrixReport;
                            }
                            else if (i == 3)
                            {
                                objMonthlySummaryReportRow.TypeName = "EarlyBy";
                                objMonthlySummaryReportRow.TypeCount = EarlyConvertedInHour;
                            }
                            else if (i == 4)
                            {
                                objMonthlySummaryReportRow.TypeName = "LateBy";
                                objMonthlySummaryReportRow.TypeCount = LateConvertedInHour;
                            }
                            else if (i == 5)
                            {
                                objMonthlySummaryReportRow.TypeName = "T. Leave";
                                objMonthlySummaryReportRow.TypeCount = Convert.ToString(leave);
                            }
                            else if (i == 7)
                            {
                                objMonthlySummaryReportRow.TypeName = "PayDys";
                                objMonthlySummaryReportRow.TypeCount = Convert.ToString(paydays);
                            }
                            else
                            {
                                continue;
                            }
                            objMonthlySummaryReportDataTable.AddMonthlySummaryReportRow(objMonthlySummaryReportRow);
                        } // FOR
                    } // if (objEmployeeNameDataTable.Rows.Count > 0)
                } // if (filteredDataRows.Count() > 0)
            } // if (employee != "")
        } // foreach (var employee in EmployeesIds.Split(','))
        return objMonthlySummaryReportDataTable;
    }
    

    #endregion


    /// <summary>
    /// Server.Transfer passes this request to FilterEmployees.aspx on the server, carrying the
    /// report name and the current ReportType in its query string. The browser address does not
    /// change.
    /// </summary>
    protected void lnk_SelectMultipleEmployee_OnClick(object sender, EventArgs e)
    {
        Server.Transfer("FilterEmployees.aspx?Report=MonthlyAttendanceReport&ReportType=" + Request.QueryString["ReportType"].ToString());
    }
    /// <summary>
    /// Rounds the value to whole minutes with Convert.ToInt64, which rounds ties to even, and then
    /// writes hours and minutes. 135 gives 02:15, 1500 gives 25:00 because hours do not wrap at 24,
    /// 45 gives 00:45 and 7 gives 00:07. Hours are padded to at least two digits.
    /// </summary>
    public string ConvertMinuteToProperFormat(double minuteInDouble)
    {
        string ConvertedMinuteInDouble;
        Int64 minuteInInt = Convert.ToInt64(minuteInDouble);
        if (minuteInInt >= 60)
        {
            var minute = minuteInInt / 60;
            ConvertedMinuteInDouble = minute.ToString().PadLeft(2, '0') + ":" + ((minuteInInt) - ((minuteInInt / 60) * 60)).ToString().PadLeft(2, '0');
        }
        else if (minuteInInt < 10)
        {
            ConvertedMinuteInDouble = "00:0" + minuteInInt.ToString();
        }
        else
        {
            ConvertedMinuteInDouble = "00:" + minuteInInt.ToString();
        }
        return ConvertedMinuteInDouble;
    }

    /// <summary>
    /// Opens ExcelExportReport.aspx in a window named popup_window, so later exports load into that
    /// same named window.
    /// </summary>
    private void OpenNewWindow()
    {
        string url = "ExcelExportReport.aspx";
        string script = "window.open('" + url + "', 'popup_window');";

        ClientScript.RegisterStartupScript(this.GetType(), "script", script, true);
    }
    /// <summary>
    /// Builds a CSV of monthly totals, one row per employee, straight from the attendance logs and
    /// separate from the report pipeline. It checks date order and the 31-day limit again, then
    /// loads logs with a direct CTE query or through getDataGridRecords. For each id in EmployeeIds
    /// it sums presence, leave kinds, holidays, weekly offs, durations and late or early minutes.
    /// Rows follow the order of ids in EmployeeIds, and ids without logs are left out.
    /// </summary>
    public void ExportToExcel()
    {
        SystemUser objSystemUser = Session["objSystemUser"] as SystemUser;

        SettingsDAL objSettingsDAL = new SettingsDAL(null, Session["objSystemUser"] as SystemUser);
        // Tuple of system-defined leave type ids. Below, Item3, Item4 and Item5 feed the CL, PL
        // and SL columns, Item2 feeds comp off and Item1 feeds restricted holidays.
        var LeaveTypeIds = objSettingsDAL.GetAllSystemDefinedLeaveTypeIds();

        bool IsSingleAttTable = objSettingsDAL.GetSettingsScalerBool("mastersettings", "IsSingleAttTable", "");

        DatabaseSettingsDAL objDatabaseSettingsDAL = new DatabaseSettingsDAL(null, Session["objSystemUser"] as SystemUser);
        var dbType = objDatabaseSettingsDAL.GetDatabaseType();

        DataTable objAttendanceDataTable = new System.Data.DataTable();
        DataGridDAL objDataGridDAL = new DataGridDAL(null, Session["objSystemUser"] as SystemUser);
        var objWorkDurationDataTable = new Attendance.WorkDurationDataTable();

        if (dtp_FromDate.SelectedDate.Value > dtp_ToDate.SelectedDate.Value)
        {
            MessageBox("From Date should not be greater than To Date.");
            return;
        }
        if (CommonFunction.DateDiff(DateInterval.Day, dtp_FromDate.SelectedDate.Value, dtp_ToDate.SelectedDate.Value) > 31)
        {
            MessageBox("This report can be generated for maximum 31 days.");
            return;
        }
        var TotalDays = CommonFunction.DateDiff(DateInterval.Day, dtp_FromDate.SelectedDate.Value, dtp_ToDate.SelectedDate.Value) + 1;
        // Filter text for getDataGridRecords, with # around the dates. It is used whenever the
        // direct query below does not apply.
        string items = "AttendanceLogs.EmployeeId in(" + EmployeeIds + ") and AttendanceDate between #"
                       + dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + "# and #"
                       + dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " # order by AttendanceLogs.EmployeeId,AttendanceDate";

        if (dbType == "SQL Server")
        {
            // The direct CTE query runs only for SQL Server when From and To fall in the same
            // month, because it reads one logs table. That table is AttendanceLogs_<M_yyyy> for
            // the month, or AttendanceLogs when IsSingleAttTable is set. Ranges spanning two
            // months go through getDataGridRecords.
            if (dtp_FromDate.SelectedDate.Value.ToString("M_yyyy") == dtp_ToDate.SelectedDate.Value.ToString("M_yyyy"))
            {
                string LogsTable;

                if (!IsSingleAttTable)
                    LogsTable = "AttendanceLogs_" + dtp_FromDate.SelectedDate.Value.ToString("M_yyyy");
                else
                    LogsTable = "AttendanceLogs";
                var syntax2 = "EmployeeId in(" + EmployeeIds + ") and AttendanceDate between '"
                   + dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + "# and #"
                   + dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + "'";

                // Admins with neither filter box ticked drop the employee-id clause and read every
                // employee's logs for the range. CTE2 still applies EmployeeFilterExpression.
                if (!chk_CustomFilter.Checked && !chk_FilterEmployee.Checked && objSystemUser.IsAdmin == 1)
                {
                    syntax2 = " AttendanceDate between '"
                    + dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + "# and #"
                    + dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + "'";
                }

                #region"Declare Query"
                // CTE1 holds the range's logs and CTE2 the active employees (RecordStatus=1) that
                // match EmployeeFilterExpression. The inner joins to categories, companies,
                // departments, both devices, shifts and locations return a log only when every
                // lookup row exists. Zones are joined with a left join.
                string Query = "WITH    CTE1   AS (  select * from " + LogsTable + " where " + syntax2 + "), CTE2 as (Select * from Employees where RecordStatus=1 and " + EmployeeFilterExpression + ")  "
                               + "SELECT AttendanceLogId, AttendanceDate,CTE2.EmployeeId,EmployeeName,CTE2.FatherName,CompanyAddress,BankAccountNumber,ESINo,PFNo,PANNo,CTE2.Email as Email,SalaryStructureId, EmployeeCode,StringCode,ReportTo,NumericCode,Designation,EmployementType,LocationCode as Location,Grade,Team,UIDNo,InTimeDateTime,OutTimeDateTime,PANNo,UANNo,VoterIdNo,CategorySName,CategoryName,TotalDurationFormula,TotalDuration,ActualHourInTime,ActualHourOutTime,ActualHourWorked, InTime, OutTime,CTE1.ShiftDuration,IsPartialDay, Duration, LateBy, EarlyBy, IsOnLeave,IsOnCompOff,IsOnRestrictedHoliday,LeaveTypeId, LeaveType, LeaveDuration, LeaveRemarks,LeaveStatus, IsonSpecialOff,IsOnRestrictedHoliday, SpecialOffType, SpecialOffRemark, WeeklyOff, Holiday,CompOff, PunchRecords,ReportPunchRecords,CompOff, PunchDirections,PunchDevicesName,Present, Absent,DailyLateLOP,DailyEarlyLOP, CTE1.Status as AttStatus, StatusCode,DetailedStatusCode,DetailedStatus, P1Status, P2Status, P3Status, OverTime, OverTimeE, MissedOutPunch, MissedInPunch,LateByAdjustment,LateComEarlygoingAdjustment,OverTime1,LeaveTypeId2,LeaveStatus2,OverTime2,OverTime3,TotalDurationInHHMM,DeductedBreakDuration,LateGoingInHHMM,EarlyComingInHHMM,EarlyByAdjustment, CTE1.Remarks as AttRemarks,SMSFlag, Companies.CompanyId,CompanyFName, CompanySName, CTE2.DepartmentId, DepartmentSName, Categories.CategoryId, Categories.IsShow_WOP_HOPInPayDays, CategorySName,IsDeductBreakHourFromD, Devices.DeviceId as InDeviceId, Devices.DeviceSName as InDeviceName,Devices.DeviceLocation as InDeviceLocation, Devices_1.DeviceId as OutDeviceId, Devices_1.DeviceSName as OutDeviceName,Devices_1.DeviceLocation as OutDeviceLocation, Shifts.ShiftId,ShiftName,FlexiShiftDuration, ShiftCode,Shifts.BeginTime,Shifts.EndTime,PartialDayBeginTime,PartialDayEndTime,Break1,Break2,Break1BeginTime,Break2BeginTime,Break1EndTime,Break2EndTime, Gender, Designation, DOJ, DOR, DOC, EmployeeCodeInDevice, EmployementType, CTE2.Status, DOB, CTE2.RecordStatus, Location, Grade, Team,Break1InTime,Break1OutTime,BreakHourDuration,PermanentAddress,ResidentialAddress,DurationHHMM,OverTimeHHMM,P1InTime,P1OutTime,P1Duration,P2InTime,P2OutTime,P2Duration FROM ((((((((CTE1 INNER JOIN CTE2 ON CTE1.EmployeeId = CTE2.EmployeeId) INNER JOIN Categories ON CTE2.CategoryId = Categories.CategoryId) INNER JOIN Companies ON CTE2.CompanyId = Companies.CompanyId) INNER JOIN Departments ON CTE2.DepartmentId = Departments.DepartmentId) INNER JOIN Devices ON CTE1.InDeviceId = Devices.DeviceId) INNER JOIN Devices Devices_1 ON CTE1.OutDeviceId = Devices_1.DeviceId) INNER JOIN Shifts ON CTE1.ShiftId = Shifts.ShiftId) left JOIN Zones ON Companies.ZoneId = Zones.ZoneId) INNER JOIN Locations ON CTE2.Location = Locations.LocationId  order by CTE1.EmployeeId,AttendanceDate";

                #endregion


                // Boolean literals in the filter text are rewritten as 1 and 0 before the query
                // runs on SQL Server.
                Query = Query.Replace("=true ", "=1 ").Replace("= true ", "= 1 ");
                Query = Query.Replace("=false", "=0 ").Replace("=false", "=0 ");

                var objDataGridDAL1 = new DataGridDAL(null, Session["objSystemUser"] as SystemUser);
                objDataGridDAL1.eTime_FillDataTable(Query, "", objAttendanceDataTable, "");
            }
            else
            {
                objAttendanceDataTable = objDataGridDAL.getDataGridRecords("AttendanceLogs", items, dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd"), dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd"), "");
            }
        }
        else
        {
            objAttendanceDataTable = objDataGridDAL.getDataGridRecords("AttendanceLogs", items, dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd"), dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd"), "");
        }

        StringBuilder sb = new StringBuilder();

        if (objAttendanceDataTable.Rows.Count == 0)
        {
            MessageBox("No Attendance logs exists.");
            return;
        }

        string csvItems = "";

        // The header ends with a comma, as each data row does, so the column counts line up.
        csvItems = "Employee Code,Employee Name,Present Days,Absent Days,PayDays,Normal Working Hours,OT Hours,CL,PL,SL,Other Leave,CompOff,RestrictedHoliday,Total Leave,Late Coming Days,Late Coming Hours,Early Going Days,Early Going Hours,Weekly Off,Weekly Off Present,Holiday,Holiday Present,";

        // Every occurrence of "Employee" in the header is replaced with the configured text; with
        // "Staff", the first columns read "Staff Code" and "Staff Name".
        csvItems = csvItems.Replace("Employee", ConfigurationManager.AppSettings["EmployeeCustomText"]);
        sb.AppendLine(csvItems);
        int count = 1;
        var EmployeeIdArray = EmployeeIds.Split(',');

        foreach (string employeeId in EmployeeIdArray)
        {
            if (employeeId != "")
            {
                count = 1;
                objWorkDurationDataTable.NewWorkDurationRow();
                // Selects this employee's logs; ids with no logs produce no CSV row.
                var Employeerow = objAttendanceDataTable.Select("EmployeeId=" + employeeId);
                if (Employeerow.Length > 0)
                {
                    
                    var presentDay = 0.00;
                    var absentday = 0.00;
                    var paydays = 0.00;
                    var NormalWorkingHours = 0.00;
                    var CL = 0.00;
                    var PL = 0.00;
                    var SL = 0.00;
                    var leave = 0.00;
                    var coompoff = 0.00;
                    var restrictedholidays = 0.00;
                    var weeklyOffCount = 0.00;
                    var weeklyOffPresent = 0.00;
                    var holidayCount = 0.00;
                    var holidayPresent = 0.00;


                    var OTHrs = 0.00;
                    var lateday = 0;
                    var earlyday = 0;
                    var earlymin = 0;
                    var latemin = 0;

                    // A missing DOR becomes 3000-01-01, which is never before To, so the relieving
                    // adjustment below is skipped for employees without a relieving date.
                    var dor = Employeerow[0]["DOR"] == DBNull.Value ? "3000-01-01" : Convert.ToDateTime(Employeerow[0]["DOR"]).ToString("yyyy-MM-dd");
                    var doj = Employeerow[0]["DOJ"] == DBNull.Value ? "3000-01-01" : Convert.ToDateTime(Employeerow[0]["DOJ"]).ToString("yyyy-MM-dd");

                    var EmployeeTotalDays = 0.00;
                    var JoinedEmployees = 0;
                    var daysFromJoining = CommonFunction.DateDiff_int(DateInterval.Day, doj, dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd"));
                    if (daysFromJoining + 1 < TotalDays)
                        EmployeeTotalDays = TotalDays;
                    else
                        EmployeeTotalDays = TotalDays;

                    // JoinedEmployees adds up the days outside employment: days from DOR to To
                    // when relieved before To, plus days from From to DOJ when joined after From.
                    // The total is subtracted from pay days.
                    if (Convert.ToDateTime(dor) < dtp_ToDate.SelectedDate.Value)
                    {
                        JoinedEmployees = JoinedEmployees + CommonFunction.DateDiff_int(DateInterval.Day, dor, dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd"));
                    }

                    if (Convert.ToDateTime(doj) > dtp_FromDate.SelectedDate.Value)
                    {
                        JoinedEmployees = JoinedEmployees + CommonFunction.DateDiff_int(DateInterval.Day, dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd"),
                            doj);
                    }

                    csvItems = "";
                    // When a prefix is given, the code is left-padded with that character to the
                    // width chosen in drp_Prefix. Code 123 with width 6 and prefix 0 becomes
                    // 000123.
                    if (txt_Prefix.Text.Trim().Length > 0)
                    {
                        csvItems = csvItems + Employeerow[0]["EmployeeCode"].ToString().PadLeft(Convert.ToInt32(drp_Prefix.Text), Convert.ToChar(txt_Prefix.Text)) + ",";
                    }
                    else
                    {
                        csvItems = csvItems + Employeerow[0]["EmployeeCode"].ToString() + ",";
                    }
                    // Commas and apostrophes are removed from the name so it stays a single CSV
                    // field.
                    csvItems = csvItems + Employeerow[0]["EmployeeName"].ToString().Replace(",", "").Replace("'", "") + ",";

                    var missedLateComingPaymentAdjDay = 0.00;



                    // Each log row falls into at most one bucket, and the first match wins. The
                    // order is CL, PL and SL by leave type id, then any other leave, then comp
                    // off, restricted holiday, status H or HO, WO, and finally presence on
                    // holiday-flagged or weekly-off-flagged days. Minutes and late or early counts
                    // below are summed for every row.
                    foreach (var item in Employeerow)
                    {
                        var statusCode = item["StatusCode"].ToString();
                        presentDay = presentDay + Convert.ToDouble(item["Present"]);
                        absentday = absentday + Convert.ToDouble(item["Absent"]);
                        if (Convert.ToBoolean(item["IsOnLeave"]) && item["LeaveTypeId"].ToString() == LeaveTypeIds.Item3.ToString())
                        {
                            CL = CL + Convert.ToDouble(item["LeaveStatus"]);
                        }
                        else if (Convert.ToBoolean(item["IsOnLeave"]) && item["LeaveTypeId"].ToString() == LeaveTypeIds.Item4.ToString())
                        {
                            PL = PL + Convert.ToDouble(item["LeaveStatus"]);
                        }
                        else if (Convert.ToBoolean(item["IsOnLeave"]) && item["LeaveTypeId"].ToString() == LeaveTypeIds.Item5.ToString())
                        {
                            SL = SL + Convert.ToDouble(item["LeaveStatus"]);
                        }
                        else if (Convert.ToBoolean(item["IsOnLeave"]))
                        {
                            leave = leave + Convert.ToDouble(item["LeaveStatus"]);
                            var LeaveTypeId = item["LeaveTypeId"].ToString();
                            // Other leave types are looked up row by row through LeaveTypeDAL.
                            // Leave whose type has IsLossOfPay set is also taken off pay days.
                            LeaveTypeDAL objLeaveTypeDAL = new LeaveTypeDAL(null, Session["objSystemUser"] as SystemUser);
                            LeaveType objLeaveType = objLeaveTypeDAL.GetLeaveTypeDetails(Convert.ToInt16(LeaveTypeId), "");
                            if (Convert.ToBoolean(objLeaveType.IsLossOfPay))
                            {
                                missedLateComingPaymentAdjDay = missedLateComingPaymentAdjDay + Convert.ToDouble(item["LeaveStatus"]);
                            }
                        }
                        else if (Convert.ToBoolean(item["IsOnCompOff"]) && item["LeaveTypeId"].ToString() == LeaveTypeIds.Item2.ToString())
                        {
                            coompoff = coompoff + Convert.ToDouble(item["LeaveStatus"]);
                        }
                        else if (Convert.ToBoolean(item["IsOnRestrictedHoliday"]) && item["LeaveTypeId"].ToString() == LeaveTypeIds.Item1.ToString())
                        {
                            restrictedholidays = restrictedholidays + Convert.ToDouble(item["LeaveStatus"]);
                        }
                        else if (statusCode.Equals("H"))
                        {
                            holidayCount = holidayCount + 1;
                        }
                        else if (statusCode.Equals("HO"))
                        {
                            holidayCount = holidayCount + 1;
                        }
                        else if (statusCode.Equals("WO"))
                        {
                            weeklyOffCount = weeklyOffCount + 1;
                        }
                        else if (Convert.ToBoolean(item["Holiday"]))
                        {
                            holidayPresent = holidayPresent + Convert.ToDouble(item["Present"]);
                        }
                        else if (Convert.ToBoolean(item["WeeklyOff"]))
                        {
                            weeklyOffPresent = weeklyOffPresent + Convert.ToDouble(item["Present"]);
                        }
                        // Duration and OverTime are summed as minutes and formatted as HH:MM after
                        // the loop.
                        NormalWorkingHours = NormalWorkingHours + Convert.ToInt32(item["Duration"]);
                        OTHrs = OTHrs + Convert.ToInt32(item["OverTime"]);

                        var latebymin = Convert.ToInt32(item["LateBy"]);
                        var earlybymin = Convert.ToInt32(item["EarlyBy"]);

                        if (latebymin > 0)
                        {
                            lateday++;
                            latemin = latemin + latebymin;
                        }
                        if (earlybymin > 0)
                        {
                            earlyday++;
                            earlymin = earlymin + earlybymin;
                        }
                        count++;
                    }
                    // Presence on holidays and weekly offs is removed from Present Days. These
                    // amounts still appear in their own Weekly Off Present and Holiday Present
                    // columns.
                    presentDay -= holidayPresent + weeklyOffPresent;

                    // With 31 days, 2 absent, 1 loss-of-pay leave day and no out-of-service days,
                    // pay days are 28.
                    paydays = EmployeeTotalDays - absentday - missedLateComingPaymentAdjDay - JoinedEmployees;


                    var OTHours = ConvertMinuteToProperFormat(OTHrs);
                    var NormalworkingHours = ConvertMinuteToProperFormat(NormalWorkingHours);
                    var latehours = ConvertMinuteToProperFormat(latemin);
                    var earlyhours = ConvertMinuteToProperFormat(earlymin);


                    // Total Leave is CL + PL + SL + other leave. Comp off and restricted holidays
                    // are not part of it.
                    var totalLeave = (PL + CL + SL + leave).ToString();
                    csvItems = csvItems + presentDay.ToString() + ",";

                    csvItems = csvItems + absentday.ToString() + ",";
                    csvItems = csvItems + paydays.ToString() + ",";
                    csvItems = csvItems + NormalworkingHours + ",";
                    csvItems = csvItems + OTHours + ",";
                    csvItems = csvItems + CL.ToString() + ",";
                    csvItems = csvItems + PL.ToString() + ",";
                    csvItems = csvItems + SL.ToString() + ",";
                    csvItems = csvItems + leave.ToString() + ",";
                    csvItems = csvItems + coompoff.ToString() + ",";
                    csvItems = csvItems + restrictedholidays.ToString() + ",";
                    csvItems = csvItems + totalLeave + ",";
                    csvItems = csvItems + lateday.ToString() + ",";
                    csvItems = csvItems + latehours + ",";
                    csvItems = csvItems + earlyday.ToString() + ",";

                    csvItems = csvItems + earlyhours + ",";
                    csvItems = csvItems + weeklyOffCount.ToString() + ",";
                    csvItems = csvItems + weeklyOffPresent.ToString() + ",";
                    csvItems = csvItems + holidayCount.ToString() + ",";
                    csvItems = csvItems + holidayPresent.ToString() + ",";


                    // Colons become dots across the whole line, so 02:15 is written as 02.15. The
                    // same applies to any colon in the code or name.
                    sb.AppendLine(csvItems.Replace(":", "."));
                }

            }
        }


        // A GUID-based file name keeps each export's file separate. The download is offered under
        // the fixed name MonthlyAttendance.csv.
        string CsvFilePath = "~/FileUpload_PostedFile/MonthlyAttendance_" + Guid.NewGuid().ToString("N") + ".csv";
        if (File.Exists(Server.MapPath(CsvFilePath)))
        {
            File.Delete(Server.MapPath(CsvFilePath));
        }

        File.WriteAllText(Server.MapPath(CsvFilePath), sb.ToString());

        // The button was disabled in the browser on click. This makes it render enabled in the
        // response.
        btn_Generate.Enabled = true;

        var objExcelExportReportClass = new ExcelExportReportClass();
        objExcelExportReportClass.ExcelFilePath = CsvFilePath;
        objExcelExportReportClass.ExcelFileName = "MonthlyAttendance.csv";
        // The file path and download name are handed over in session before the popup page is
        // opened.
        Session["objExcelExportReportClass"] = objExcelExportReportClass;

        OpenNewWindow();
    }

    /// <summary>
    /// Returns the earliest device log time for a device user id. It first searches the DeviceLogs
    /// table for DOJ's month, then the next month's table, and returns a date in year 1900 when
    /// neither search finds a log.
    /// </summary>
    public DateTime FirstPunchCameForEmployee(string UserId, DateTime DOJ)
    {
        // Apostrophes are doubled so the id can sit inside the quoted SQL literal.
        string SafeUserId = (UserId ?? "").Replace("'", "''");
        string MonthTableName = "DeviceLogs_" + DOJ.ToString("M_yyyy");
        string strSQL = "Select top 1 logdate from " + MonthTableName + " where UserId='" + SafeUserId + "' and DeviceId>5 order by logdate";

        var objSettingsDAL = new SettingsDAL(null, Session["objSystemUser"] as SystemUser);
        DateTime UploadedDate = objSettingsDAL.eTime_ExecuteScalarDateTimeWithTryCatch(strSQL, "");
        // A year of 1900 from eTime_ExecuteScalarDateTimeWithTryCatch is treated as no log, and
        // the search moves to the next month's table. AddMonths rolls a DOJ in month 12 over to
        // DeviceLogs_1 of the following year.
        if (UploadedDate.Year == 1900)
        {
            MonthTableName = "DeviceLogs_" + DOJ.AddMonths(1).ToString("M_yyyy");
            strSQL = "Select top 1 logdate from " + MonthTableName + " where UserId='" + SafeUserId + "'  and DeviceId>5 order by logdate";
            UploadedDate = objSettingsDAL.eTime_ExecuteScalarDateTimeWithTryCatch(strSQL, "");
        }
        return UploadedDate;
    }

    /// <summary>
    /// Writes a CSV of employees who joined or were relieved within the range. Each row shows the
    /// first device punch after joining and the last delete-command time after relieving, each with
    /// its gap in days. The file is handed to the popup page in the same way as ExportToExcel.
    /// </summary>
    public void EmployeeDeactivationReport()
    {
        StringBuilder sb = new StringBuilder();

        DataGridDAL objDataGridDAL = new DataGridDAL(null, Session["objSystemUser"] as SystemUser);
        string strSQL = "Select DeviceId from Devices   where DeviceType='Attendance' and IsNonUsableDevice=0 and IsMEDevice=0";
        DataTable dt = objDataGridDAL.getDataGridRecordsWithSQL(strSQL, "");
        string devices = "";
        foreach (DataRow dr in dt.Rows)
        {
            devices = devices + dr["DeviceId"].ToString() + ",";
        }
        devices = devices.TrimEnd(',');


        string str = "Employee Code,Employee Name,Region,LocationName,DOJ,FingerprintActivated,Fingerprint Activation Days Gap,DOR,FingerprintDeactivated,Fingerprint Deactivation Days Gap";
        sb.AppendLine(str);

        #region "Add a Column of Fingerprint Deactivation Time"

        // Selects active employees who match EmployeeFilterExpression and whose DOR or DOJ falls
        // in the range, taken as full days from 00:00 to 23:59. The newest LastUpdatedOn comes
        // first.
        strSQL = "SELECT        Employees.EmployeeId,Employees.EmployeeCode,Employees.EmployeeCodeInDevice, Employees.EmployeeName, Companies.CompanySName, Employees.DOR,DOJ,LastDeleteCommandTriggerOn, Locations.LocationName,LastUpdatedOn " +
                 "FROM            Employees INNER JOIN " +
                         "Companies ON Employees.CompanyId = Companies.CompanyId INNER JOIN " +
                         "Locations ON Employees.Location = Locations.LocationId where Employees.RecordStatus=1 and " + EmployeeFilterExpression +
                         " and (DOR between #" + dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 00:00# and #" + dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 23:59#" +
                         " or DOJ between #" + dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 00:00# and #" + dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 23:59#) order by LastUpdatedOn desc";

        #endregion

        DataTable dataTable = objDataGridDAL.getDataGridRecordsWithSQL(strSQL, "");
        var objEmployeeDAL = new EmployeeDAL(null, Session["objSystemUser"] as SystemUser);
        var objSettingsDAL = new SettingsDAL(null, Session["objSystemUser"] as SystemUser);
        foreach (DataRow item in dataTable.Rows)
        {
            strSQL = "";
            var empcodeindevice = item["EmployeeCode"].ToString();
            var employeeId = item["EmployeeId"].ToString();

            DateTime DORdatetime;
            string dor;
            // A missing DOR becomes 3000-01-01, so the CSV shows that date in place of a relieving
            // date.
            if (item["DOR"] != DBNull.Value)
            {
                DORdatetime = Convert.ToDateTime(item["DOR"]);
                dor = DORdatetime.ToString("yyyy-MM-dd");
            }
            else
            {
                dor = "3000-01-01";
            }


            DateTime DOJdatetime;
            string doj;
            if (item["DOJ"] != DBNull.Value)
            {
                DOJdatetime = Convert.ToDateTime(item["DOJ"]);
                doj = DOJdatetime.ToString("yyyy-MM-dd");
            }
            else
            {
                doj = "3000-01-01";
            }

            DateTime LastDeleteCommandTriggerOndatetime;

            string LastDeleteCommandTriggerOn;
            if (item["LastDeleteCommandTriggerOn"] != DBNull.Value)
            {
                LastDeleteCommandTriggerOndatetime = Convert.ToDateTime(item["LastDeleteCommandTriggerOn"]);
                LastDeleteCommandTriggerOn = LastDeleteCommandTriggerOndatetime.ToString("yyyy-MM-dd HH:mm:ss");
            }
            else
            {
                // A missing delete-command time becomes the 1900-01-01 marker that the checks
                // below test by year.
                LastDeleteCommandTriggerOn = "1900-01-01";
            }

            // The first punch is searched in the DOJ month and the month after.
            DateTime fp = FirstPunchCameForEmployee(item["EmployeeCodeInDevice"].ToString(), Convert.ToDateTime(doj));

            // Employees with neither a first punch nor a delete command are left out of the CSV.
            if (fp.Year == 1900)
            {
                if (Convert.ToDateTime(LastDeleteCommandTriggerOn).Year == 1900)
                    continue;
            }


            var fpDateString = fp.ToString("dd-MMM-yyyy");

            var fingerprintActivationDayGap = 0;
            var fingerprintDeactivationDayGap = 0;

            // The deactivation gap is the DateDiff_int day count from DOR to the delete command,
            // and the activation gap the count from DOJ to the first punch. Each is computed only
            // when its date is not the 1900 marker. A negative result such as -2 is clipped to 0
            // below.
            if (Convert.ToDateTime(LastDeleteCommandTriggerOn).Year != 1900)
            {
                fingerprintDeactivationDayGap = CommonFunction.DateDiff_int(DateInterval.Day, dor, Convert.ToDateTime(LastDeleteCommandTriggerOn).ToString("yyyy-MM-dd"));
            }
            if (Convert.ToDateTime(fp).Year != 1900)
            {
                fingerprintActivationDayGap = CommonFunction.DateDiff_int(DateInterval.Day, doj, fp.ToString("yyyy-MM-dd"));
            }

            if (fingerprintDeactivationDayGap < 0)
                fingerprintDeactivationDayGap = 0;

            if (fingerprintActivationDayGap < 0)
                fingerprintActivationDayGap = 0;


            str = "";
            // Code, name, region (CompanySName), location, DOJ, first punch, activation gap, DOR,
            // delete date and deactivation gap, in the same order as the header. Missing dates
            // print as the 3000 or 1900 marker dates.
            str = str + empcodeindevice + "," +
                            item["EmployeeName"].ToString().Replace(",", "") + "," +
                            item["CompanySName"].ToString() + "," +//Region
                            item["LocationName"].ToString() + "," +//Loc
                            Convert.ToDateTime(doj).ToString("dd-MMM-yyyy") + "," +//DOJ
                            fpDateString + "," +
                            fingerprintActivationDayGap + "," +
                            Convert.ToDateTime(dor).ToString("dd-MMM-yyyy") + "," +//DOR
                            Convert.ToDateTime(LastDeleteCommandTriggerOn).ToString("dd-MMM-yyyy") + "," +
                            fingerprintDeactivationDayGap;
            sb.AppendLine(str);
        }

        // The timestamp in the name separates exports made in different seconds.
        string FileName = "EmployeeDeactivationReport_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".csv";
        string url = "~/FileUpload_PostedFile/" + FileName;
        // The file is written under FileUpload_PostedFile in the application base directory, the
        // physical folder behind the ~/ url stored in session.
        File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + "FileUpload_PostedFile\\" + FileName, sb.ToString());

        btn_Generate.Enabled = true;

        var objExcelExportReportClass = new ExcelExportReportClass();
        objExcelExportReportClass.ExcelFilePath = url;
        objExcelExportReportClass.ExcelFileName = FileName;
        Session["objExcelExportReportClass"] = objExcelExportReportClass;

        OpenNewWindow();
    }



    #region "Arrange Workduration"
    /// <summary>
    /// Copies one attendance log into the Day&lt;i&gt; columns of a WorkDurationRow, where i is the
    /// text placed in the column names. With i of "5", it fills Day5Status, Day5InTime and the
    /// other Day5 columns. A null log leaves the row unchanged.
    /// </summary>
    public void ArrangeWorkduration(bool IsShowMEStatus, string i, DateTime AttendanceDate, DataRow objAttendanceLogsDataRow, WorkDurationRow objWorkDurationRow)
    {
        if (objAttendanceLogsDataRow == null)
            return;
        // Special-off days get "(OD)" after the status code, for example P(OD).
        string strStatus = Convert.ToBoolean(objAttendanceLogsDataRow["IsonSpecialOff"]) ? objAttendanceLogsDataRow["StatusCode"].ToString() + "(OD)" : objAttendanceLogsDataRow["StatusCode"].ToString();
        if (IsShowMEStatus)
        {
            if (!string.IsNullOrWhiteSpace(objAttendanceLogsDataRow["ReportPunchRecords"].ToString()))
            {
                // With IsShowMEStatus set, a star marks present days whose punch records contain
                // ME or AttRegularize. Rows whose LeaveStatus is 1 get no star.
                if (objAttendanceLogsDataRow["ReportPunchRecords"].ToString().Contains("ME") || objAttendanceLogsDataRow["ReportPunchRecords"].ToString().Contains("AttRegularize"))
                {
                    if (Convert.ToDouble(objAttendanceLogsDataRow["Present"]) > 0 && Convert.ToDouble(objAttendanceLogsDataRow["LeaveStatus"]) != 1)
                        strStatus = strStatus + "*";
                }
            }
        }

        objWorkDurationRow["Day" + i + "Status"] = strStatus;
        objWorkDurationRow["Day" + i + "InTime"] = objAttendanceLogsDataRow["InTime"].ToString();
        objWorkDurationRow["Day" + i + "OutTime"] = objAttendanceLogsDataRow["OutTime"].ToString();
        objWorkDurationRow["Day" + i + "TotalDuration"] = Convert.ToString(objAttendanceLogsDataRow["TotalDurationInHHMM"]);
        objWorkDurationRow["Day" + i + "Duration"] = Convert.ToString(objAttendanceLogsDataRow["DurationHHMM"]);
        objWorkDurationRow["Day" + i + "LateBy"] = Convert.ToString(objAttendanceLogsDataRow["LateGoingInHHMM"]);
        objWorkDurationRow["Day" + i + "EarlyBy"] = Convert.ToString(objAttendanceLogsDataRow["EarlyComingInHHMM"]);
        objWorkDurationRow["Day" + i + "OT"] = Convert.ToString(objAttendanceLogsDataRow["OverTimeHHMM"]);
        // Overtime minutes become decimal hours rounded to two places: 90 gives 1.5 and 100 gives
        // 1.67. A null value gives 0.
        objWorkDurationRow["Day" + i + "OTHrs"] = Math.Round((objAttendanceLogsDataRow["OverTime"] == DBNull.Value ? 0 : Convert.ToInt32(objAttendanceLogsDataRow["OverTime"])) / 60.0, 2).ToString();

        objWorkDurationRow["Day" + i + "Shift"] = objAttendanceLogsDataRow["ShiftCode"].ToString();
        objWorkDurationRow["Day" + i + "P1Status"] = objAttendanceLogsDataRow["P1Status"].ToString();
        objWorkDurationRow["Day" + i + "P2Status"] = objAttendanceLogsDataRow["P2Status"].ToString();
        objWorkDurationRow["Day" + i + "P3Status"] = objAttendanceLogsDataRow["P3Status"].ToString();
        objWorkDurationRow["Day" + i + "P1InTime"] = objAttendanceLogsDataRow["P1InTime"].ToString();
        objWorkDurationRow["Day" + i + "P1OutTime"] = objAttendanceLogsDataRow["P1OutTime"].ToString();
        objWorkDurationRow["Day" + i + "P1Duration"] = ConvertMinuteToProperFormat(objAttendanceLogsDataRow["P1Duration"] == DBNull.Value ? 0 : Convert.ToDouble(objAttendanceLogsDataRow["P1Duration"]));
        objWorkDurationRow["Day" + i + "P2InTime"] = objAttendanceLogsDataRow["P2InTime"].ToString();
        objWorkDurationRow["Day" + i + "P2OutTime"] = objAttendanceLogsDataRow["P2OutTime"].ToString();
        objWorkDurationRow["Day" + i + "P2Duration"] = ConvertMinuteToProperFormat(objAttendanceLogsDataRow["P2Duration"] == DBNull.Value ? 0 : Convert.ToDouble(objAttendanceLogsDataRow["P2Duration"]));
        objWorkDurationRow["Day" + i + "PunchRecords"] = objAttendanceLogsDataRow["ReportPunchRecords"].ToString();


        // Both columns default to 00:00 and are recomputed below only when the day has a positive
        // Duration.
        objWorkDurationRow["Day" + i + "EarlyComingBy"] = "00:00";
        objWorkDurationRow["Day" + i + "LateGoingBy"] = "00:00";
        objWorkDurationRow["Day" + i + "Present"] = Convert.ToDouble(objAttendanceLogsDataRow["Present"]);
        objWorkDurationRow["Day" + i + "Absent"] = Convert.ToDouble(objAttendanceLogsDataRow["Absent"]);
        objWorkDurationRow["Day" + i + "OT1"] = ConvertMinuteToProperFormat(objAttendanceLogsDataRow["OverTime1"] == DBNull.Value ? 0 : Convert.ToInt32(objAttendanceLogsDataRow["OverTime1"]));
        objWorkDurationRow["Day" + i + "OT2"] = ConvertMinuteToProperFormat(objAttendanceLogsDataRow["OverTime2"] == DBNull.Value ? 0 : Convert.ToInt32(objAttendanceLogsDataRow["OverTime2"]));
        objWorkDurationRow["Day" + i + "BreakDuration"] = ConvertMinuteToProperFormat(objAttendanceLogsDataRow["BreakHourDuration"] == DBNull.Value ? 0 : Convert.ToInt32(objAttendanceLogsDataRow["BreakHourDuration"]));

        #region "LowDuration"

        if (Convert.ToInt32(objAttendanceLogsDataRow["Duration"]) > 0)
        {
            int EarlyComingInMinute = 0;
            int LateByInMinute = 0;
            // Minutes from InTime, with any "(SE)" marker removed, to the shift BeginTime, and
            // from the shift EndTime to OutTime. An InTime of 08:45 against a 09:00 start gives
            // 15, shown as 00:15. Negative results are clipped to 0.
            EarlyComingInMinute = CommonFunction.DateDiff_int(DateInterval.Minute, objAttendanceLogsDataRow["InTime"].ToString().Replace("(SE)", ""), objAttendanceLogsDataRow["BeginTime"].ToString());
            LateByInMinute = CommonFunction.DateDiff_int(DateInterval.Minute, objAttendanceLogsDataRow["EndTime"].ToString(), objAttendanceLogsDataRow["OutTime"].ToString().Replace("(SE)", ""));
            if (EarlyComingInMinute < 0)
                EarlyComingInMinute = 0;
            if (LateByInMinute < 0)
                LateByInMinute = 0;

            objWorkDurationRow["Day" + i + "EarlyComingBy"] = ConvertMinuteToProperFormat(EarlyComingInMinute);
            objWorkDurationRow["Day" + i + "LateGoingBy"] = ConvertMinuteToProperFormat(LateByInMinute);
        }

        #endregion
    }
    #endregion

    /// <summary>
    /// Builds EmployeeFilterExpression and has EmployeeDAL fill the id lists from it. Without an
    /// EmployeeIds query parameter, the filter is assembled from the dialog fields, the custom
    /// filters, the user's department, company and location limits, and the date range. Otherwise
    /// it is an id list taken from the query string. A comma in the code box replaces either result
    /// with an exact code list. The method sets the page fields that btn_Generate and the exports
    /// read, and returns them in an array.
    /// </summary>
    public string[] GetEmployeesIdsDepartmentIds()
    {
        bool IsSystemApplyEmployeeFilter = false;
        SystemUser objSystemUser = System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser;

        EmployeeDAL objEmployeeDAL = new EmployeeDAL(null, Session["objSystemUser"] as SystemUser);
        objEmployeeDAL.IsSpecialCharacterExists_Reports(txt_EmployeeCode.Text.Trim(), txt_EmployeeName.Text.Trim(), drp_Category.SelectedValue.ToString(), drp_Designation.SelectedValue.ToString(), drp_Location.SelectedValue.ToString(), drp_EmploymentType.SelectedValue.ToString());

        // Slots: 0 employee ids, 1 department ids, 2 employee codes in devices, 3 company ids.
        string[] EmployeesIdsDepartmentIds = new string[4];
        if (Request.QueryString["EmployeeIds"] == null || Request.QueryString["EmployeeIds"] == "")
        {
            if (chk_FilterEmployee.Checked)
            {
                IsSystemApplyEmployeeFilter = true;
                // With code E1 ticked exact and category 3, the group reads "( EmployeeCode='E1'
                // and  CategoryId=3 and  EmployeeId>0) and ", and the later clauses are appended
                // after it.
                EmployeeFilterExpression = "(";
                if (txt_EmployeeCode.Text.Trim() != "")
                {
                    if (chk_IsExcat.Checked)
                        EmployeeFilterExpression = EmployeeFilterExpression + " EmployeeCode='" + txt_EmployeeCode.Text.Trim().Replace("'", "''") + "' and ";
                    else
                        EmployeeFilterExpression = EmployeeFilterExpression + " EmployeeCode like '%" + txt_EmployeeCode.Text.Trim().Replace("'", "''") + "%' and ";
                }
                if (txt_EmployeeName.Text.Trim() != "")
                {
                    EmployeeFilterExpression = EmployeeFilterExpression + " EmployeeName like '%" + txt_EmployeeName.Text.Trim().Replace("'", "''") + "%' and ";
                }

                if (Convert.ToInt32(drp_Category.SelectedValue) != 0)
                {
                    EmployeeFilterExpression = EmployeeFilterExpression + " CategoryId=" + drp_Category.SelectedValue.ToString() + " and ";
                }
                if (drp_Designation.SelectedItem.Text != "All")
                {
                    EmployeeFilterExpression = EmployeeFilterExpression + " Designation='" + drp_Designation.SelectedValue.ToString().Replace("'", "''") + "' and ";
                }
                if (drp_Location.SelectedItem.Text != "All")
                {
                    EmployeeFilterExpression = EmployeeFilterExpression + " Location='" + drp_Location.SelectedValue.Replace("'", "''") + "' and ";
                }
                string CheckedEmploymentType = "";
                var employementTypeIds = (from Telerik.Web.UI.RadComboBoxItem checkedItem in drp_EmploymentType.Items.ToList()
                                where checkedItem.Checked
                                select Convert.ToInt32(checkedItem.Value)).ToList();
                    foreach (var employementTypeId in employementTypeIds)
                    {
                        CheckedEmploymentType = CheckedEmploymentType + employementTypeId.ToString() + ",";
                    }
                
                if (!string.IsNullOrWhiteSpace(CheckedEmploymentType))
                {
                    EmployeeFilterExpression += "EmployementType in (";
                    EmployeeFilterExpression += CheckedEmploymentType;
                    // The loop leaves a trailing comma, and 0 closes the list after it, so types 2
                    // and 5 give "EmployementType in (2,5,0)".
                    EmployeeFilterExpression += "0) and ";
                }
                // EmployeeId>0 closes the parenthesised group with a real condition after its last
                // "and", even when no field inside it was filled.
                EmployeeFilterExpression = EmployeeFilterExpression + " EmployeeId>0) and ";
            }

            //Set EmployeeFilterExpression as per custom filter
            if (chk_CustomFilter.Checked)
            {
                IsSystemApplyEmployeeFilter = true;
                string CheckedDepartments = "";
                var departmentIds = (from Telerik.Web.UI.RadComboBoxItem checkedItem in lst_Department.Items.ToList()
                                                           where checkedItem.Checked
                                                           select Convert.ToInt32(checkedItem.Value)).ToList();

                foreach (var departmentId in departmentIds)
                {
                    CheckedDepartments = CheckedDepartments + departmentId.ToString() + ",";
                }
                if (!string.IsNullOrWhiteSpace(CheckedDepartments))
                {
                    EmployeeFilterExpression += "Employees.DepartmentId in (";
                    EmployeeFilterExpression += CheckedDepartments;
                    EmployeeFilterExpression += "0) and ";
                }
            }
            // Non-admins with assigned departments are limited to those departments on every run.
            if (!Convert.ToBoolean(objSystemUser.IsAdmin) && !string.IsNullOrWhiteSpace(objSystemUser.DepartmentIds))
            {
                EmployeeFilterExpression = EmployeeFilterExpression + " (Employees.DepartmentId in (" + objSystemUser.DepartmentIds + ")) and ";
            }

            //Set EmployeeFilterExpression as per custom filter zones
            if (chk_CustomFilter.Checked)
            {
                IsSystemApplyEmployeeFilter = true;
                string CheckedZone = "";
                var ZoneIds = (from Telerik.Web.UI.RadComboBoxItem checkedItem in lst_Zone.Items.ToList()
                                                           where checkedItem.Checked
                                                           select Convert.ToInt32(checkedItem.Value)).ToList();

                foreach (var zoneId in ZoneIds)
                {
                    CheckedZone = CheckedZone + zoneId.ToString() + ",";
                }
                if (!string.IsNullOrWhiteSpace(CheckedZone))
                {
                    // Ticked zones limit employees to companies in those zones, using a subquery
                    // on Companies.ZoneId.
                    EmployeeFilterExpression += "Employees.CompanyId in (select CompanyId from Companies where ZoneId in (";
                    EmployeeFilterExpression += CheckedZone;
                    EmployeeFilterExpression += "0)) and ";
                }
            }

            //Set EmployeeFilterExpression as per custom filter company
            if (chk_CustomFilter.Checked)
            {
                IsSystemApplyEmployeeFilter = true;
                string CheckedCompanies = "";
                var companyIds = (from Telerik.Web.UI.RadComboBoxItem checkedItem in lst_company.Items.ToList()

                                                          where checkedItem.Checked
                                                          select Convert.ToInt32(checkedItem.Value)).ToList();

                foreach (var companyId in companyIds)
                {
                    CheckedCompanies = CheckedCompanies + companyId.ToString() + ",";
                }
                if (!string.IsNullOrWhiteSpace(CheckedCompanies))
                {
                    EmployeeFilterExpression += "Employees.CompanyId in (";
                    EmployeeFilterExpression += CheckedCompanies;
                    EmployeeFilterExpression += "0) and ";
                }
            }
            // Non-admins with assigned companies are limited to those companies.
            if (!Convert.ToBoolean(objSystemUser.IsAdmin) && objSystemUser.strCompanyIds != "")
            {
                EmployeeFilterExpression = EmployeeFilterExpression + " (Employees.CompanyId in (" + objSystemUser.strCompanyIds + ")) and ";
            }

            //If location is 0 and user is not admin then use locantionids in where collection
            if (drp_Location.SelectedValue == "0" && !Convert.ToBoolean(objSystemUser.IsAdmin) && !string.IsNullOrWhiteSpace(objSystemUser.LocationIds))
            {
                // Applies the user's location limits only while the location drop-down is left at
                // 0. Choosing a specific location adds its own condition above instead.
                EmployeeFilterExpression = EmployeeFilterExpression + " (Employees.Location in (" + objSystemUser.LocationIds + ")) and ";
            }

            //This will handle the Employee whose date of relieving is less than FromDate and Employee whose date of joining is greater than ToDate
            EmployeeFilterExpression = EmployeeFilterExpression + " DOR>=#" + dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + "# and ";
            EmployeeFilterExpression = EmployeeFilterExpression + " DOJ<=#" + dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + "# and ";


            if (EmployeeFilterExpression != "")
            {
                if (EmployeeFilterExpression.EndsWith("and "))
                {
                    // The expression always ends with the DOJ clause and "and ", so only that last
                    // "and" is cut and a trailing space remains.
                    EmployeeFilterExpression = EmployeeFilterExpression.Remove(EmployeeFilterExpression.LastIndexOf("and"));
                }
            }
        }
        else
        {
            // Only entries whose trimmed text is all digits are kept, and each is kept as written:
            // "12, 15,x,,7" becomes "12, 15,7".
            string QueryStringEmployeeIds = string.Join(",", Request.QueryString["EmployeeIds"].ToString().Split(',').Where(id => id.Trim() != "" && id.Trim().All(char.IsDigit)));
            EmployeeFilterExpression = "EmployeeId in(" + QueryStringEmployeeIds + ")";

        }
        //If Employee(s) Codes are filtered using parameter bind EmployeeFilterExpression
        if (txt_EmployeeCode.Text.Contains(","))
        {
            // A comma in the code box replaces any filter built above with an exact list; "A1,
            // B2," becomes EmployeeCode In ('A1',' B2'), with the codes left untrimmed.
            string strEmployeeCodes = "";
            foreach (string code in txt_EmployeeCode.Text.Split(','))
            {
                if (!string.IsNullOrWhiteSpace(code))
                {
                    strEmployeeCodes = strEmployeeCodes + "'" + code.Replace("'", "''") + "',";
                }
            }
            strEmployeeCodes = strEmployeeCodes.Remove(strEmployeeCodes.LastIndexOf(","));
            EmployeeFilterExpression = "EmployeeCode In (" + strEmployeeCodes + ")";
        }
        if ((txt_EmployeeCode.Text.Contains(",") || !string.IsNullOrEmpty(Request.QueryString["EmployeeIds"])) && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            if (!string.IsNullOrWhiteSpace(objSystemUser.DepartmentIds))
                EmployeeFilterExpression += " and (Employees.DepartmentId in (" + objSystemUser.DepartmentIds + "))";
            if (!string.IsNullOrWhiteSpace(objSystemUser.strCompanyIds))
                EmployeeFilterExpression += " and (Employees.CompanyId in (" + objSystemUser.strCompanyIds + "))";
            if (!string.IsNullOrWhiteSpace(objSystemUser.LocationIds))
                EmployeeFilterExpression += " and (Employees.Location in (" + objSystemUser.LocationIds + "))";
        }

        //Here "EmployeeFilterExpression" will filter the rows from Employee table
        EmployeeDAL objEmployeeDAL1 = new EmployeeDAL(null, Session["objSystemUser"] as SystemUser);
        // Fills EmployeeIds, DepartmentIds, EmployeeCodeInDevices and CompanyIds by reference from
        // the finished filter.
        objEmployeeDAL1.GetEmployeeIdsDepartmentIds(EmployeeFilterExpression, ref EmployeeIds, ref DepartmentIds, ref EmployeeCodeInDevices, ref CompanyIds);
        // Only an admin who ticked neither filter box turns the employee filter off for
        // btn_Generate's where text.
        if (!IsSystemApplyEmployeeFilter && objSystemUser.IsAdmin == 1)
        {
            IsApplyEmployeefilter = false;
        }


        // Trailing commas are removed so the lists can go straight into IN clauses.
        if (DepartmentIds != "" && DepartmentIds.EndsWith(","))
        {
            DepartmentIds = DepartmentIds.Remove(DepartmentIds.LastIndexOf(","));
        }
        if (EmployeeIds != "" && EmployeeIds.EndsWith(","))
        {
            EmployeeIds = EmployeeIds.Remove(EmployeeIds.LastIndexOf(","));
        }

        EmployeesIdsDepartmentIds[0] = EmployeeIds;
        EmployeesIdsDepartmentIds[1] = DepartmentIds;
        EmployeesIdsDepartmentIds[2] = EmployeeCodeInDevices;
        EmployeesIdsDepartmentIds[3] = CompanyIds;

        return EmployeesIdsDepartmentIds;
    }


    /// <summary>
    /// Recalculates the attendance for the selected employees
    /// </summary>
    /// <param name="array_EmployeesIdsDepartmentIds"></param>
    public void CalculateEmployeeAttendance(string[] array_EmployeesIdsDepartmentIds)
    {
        // The range becomes full days, from 00:00 on From to 23:59 on To. Progress or errors from
        // CalculateAttendance can be written to lbl_Message.
        string strFromDate = dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 00:00";
        string strToDate = dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 23:59";
        var objCalculateEmployeeAttendance = new CalculateEmployeeAttendance();
        objCalculateEmployeeAttendance.CalculateAttendance(array_EmployeesIdsDepartmentIds, strFromDate, strToDate, lbl_Message);
    }

    /// <summary>
    /// Logs one line with a timestamp, the page name and the login name. It falls back to a fixed
    /// note when no user is in session.
    /// </summary>
    private void writelog(string strMessage)
    {
        if (Session["objSystemUser"] is SystemUser)
        {
            string LoginName = (Session["objSystemUser"] as SystemUser).LoginName;
            log.Info(DateTime.Now.ToString("dd-MMM-yyyy HH:mm:ss") + "-->MonthlyAttendance.aspx-->" + LoginName + "-->" + strMessage);
        }
        else
        {
            log.Info(DateTime.Now.ToString("dd-MMM-yyyy HH:mm:ss") + "-->MonthlyAttendance.aspx-->objSystemUser is null");
        }
    }


    #region "Methods"
    /// <summary>
    /// Binds companies allowed by the user's company ids, using column 0 as the value and column 1
    /// as the text, as the other list loaders do.
    /// </summary>
    private void LoadCompany()
    {
        ListDAL objListDAL = new ListDAL(null, Session["objSystemUser"] as SystemUser);

        DataTable objDataTable = objListDAL.GetItems_ListBox_DataTable("Company", false, (Session["objSystemUser"] as SystemUser).strCompanyIds, "", "");
        lst_company.DataSource = objDataTable;
        lst_company.DataValueField = objDataTable.Columns[0].ToString();
        lst_company.DataTextField = objDataTable.Columns[1].ToString();
        lst_company.DataBind();

    }
    private void LoadDepartment()
    {
        ListDAL objListDAL = new ListDAL(null, Session["objSystemUser"] as SystemUser);

        DataTable objDataTable = objListDAL.GetItems_ListBox_DataTable("Department",false, (Session["objSystemUser"] as SystemUser).strCompanyIds, "", "");
        lst_Department.DataSource = objDataTable;
        lst_Department.DataValueField = objDataTable.Columns[0].ToString();
        lst_Department.DataTextField = objDataTable.Columns[1].ToString();
        lst_Department.DataBind();

    }
    private void LoadCategory()
    {
        ListDAL objListDAL = new ListDAL(null, Session["objSystemUser"] as SystemUser);
        // Category value 0 is treated as "no category filter" by GetEmployeesIdsDepartmentIds.
        objListDAL.GetItems_ComboBox("Category", drp_Category,"",true, (Session["objSystemUser"] as SystemUser).strCompanyIds,false,false);

    }

    private void LoadEmploymentType()
    {
        ListDAL objListDAL = new ListDAL(null, Session["objSystemUser"] as SystemUser);

        DataTable objDataTable = objListDAL.GetItems_ListBox_DataTable("EmploymentType", false, (Session["objSystemUser"] as SystemUser).strCompanyIds, "", "");
        drp_EmploymentType.DataSource = objDataTable;
        drp_EmploymentType.DataValueField = objDataTable.Columns[0].ToString();
        drp_EmploymentType.DataTextField = objDataTable.Columns[1].ToString();
        drp_EmploymentType.DataBind();

    }
    private void LoadDesignation()
    {
        ListDAL objListDAL = new ListDAL(null, Session["objSystemUser"] as SystemUser);
        // An item with the text "All" means no designation filter in GetEmployeesIdsDepartmentIds.
        objListDAL.GetItems_ComboBox("EmployeeDesignation", drp_Designation,"",true, (Session["objSystemUser"] as SystemUser).strCompanyIds, false, false);

    }
    private void LoadEmployeeLocation()
    {
        ListDAL objListDAL = new ListDAL(null, Session["objSystemUser"] as SystemUser);


        // An item with the text "All" means no location filter. Value 0 also brings in the
        // non-admin location limits.
        objListDAL.GetItems_ComboBox("EmployeeLocation", drp_Location,"",true, (Session["objSystemUser"] as SystemUser).strCompanyIds, false, false);
    }
    /// <summary>
    /// Shows the text in lbl_Message on the postback response; it is not a browser dialog.
    /// </summary>
    private void MessageBox(string str)
    {
        lbl_Message.Text = str;
    }

    /// <summary>
    /// Registers a script that closes the MonthlyDialog window once the client application has
    /// loaded. The handler removes itself so the close runs only once.
    /// </summary>
    protected void btn_Close_OnClick(object sender, EventArgs e)
    {
        string script = "function f(){$find(\"" + MonthlyDialog.ClientID + "\").close(); Sys.Application.remove_load(f);}Sys.Application.add_load(f);";
        ScriptManager.RegisterStartupScript(Page, Page.GetType(), "ShowRadWindow", script, true);
    }
    #endregion

}
