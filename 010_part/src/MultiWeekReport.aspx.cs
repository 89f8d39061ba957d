/*
 * Builds a multi-week attendance summary report for a date range of at most about a month. On the
 * first request, Page_Load fills the filter lists and sets default dates. When Generate is
 * clicked, btn_Generate_Click first checks the inputs. It then calls GetEmployeesIdsDepartmentIds
 * to turn the filters into a list of employee ids, optionally recalculates attendance, and loads
 * the attendance logs. GetMulitWeek_DataTableDataTable folds each employee's daily rows into five
 * 7-day blocks of present, absent, leave, holiday and weekly-off totals. SetAllSessionParameter
 * then copies the data sources and header parameters into Session before OpenWindow opens
 * ReportViewer.aspx in a popup.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using Microsoft.Reporting.WebForms;
using eTimeMate_Library.Data_Access_Layler;
using eTimeMate_Library.ClassObj;
using static eTimeMate_Library.Attendance;
using eTimeMate_Library;
using log4net;

public class Reports_MultiWeekReport : System.Web.UI.Page
{
    /// <summary>
    /// Server controls from the page markup; ASP.NET assigns each field by matching its name to a
    /// control ID, so renaming one means renaming the control in the markup too.
    /// </summary>
    protected ScriptManager ScriptManager1;
    protected DropDownList drp_SortBy;
    protected HtmlGenericControl legend_MonthlyDialog;
    protected HiddenField hdn_Companies;
    protected HiddenField hdn_Departments;
    protected HiddenField hdn_Zones;
    protected RadDatePicker dtp_FromDate;
    protected RadDatePicker dtp_ToDate;
    protected CheckBox chk_FilterEmployee;
    protected Label lbl_EmployeeCode;
    protected TextBox txt_EmployeeCode;
    protected CheckBox chk_IsExcat;
    protected Label lbl_EmployeeName;
    protected TextBox txt_EmployeeName;
    protected Label lbl_EmployeeCategory;
    protected DropDownList drp_Category;
    protected Label lbl_EmployeeDesignation;
    protected DropDownList drp_Designation;
    protected Label lbl_EmployeeLocation;
    protected DropDownList drp_Location;
    protected Label lbl_EmploymentType;
    protected RadComboBox drp_EmploymentType;
    protected CheckBox chk_CustomFilter;
    protected Label lbl_company;
    protected RadComboBox lst_company;
    protected Label lbl_Department;
    protected RadComboBox lst_Department;
    protected Label lbl_Zone;
    protected RadComboBox lst_Zone;
    protected CheckBox chk_IsRecalculateAttendance;
    protected Label lbl_Message;
    protected Button btn_Generate;
    protected RadButton btn_Close;
    protected UpdatePanel UpdatePanel1;
    protected RadWindow MonthlyDialog;
    protected RadProgressManager RadProgressManager1;
    protected RadProgressArea RadProgressArea1;
    protected HtmlGenericControl RadProgess;
    protected HtmlForm form1;

    /// <summary>
    /// Captured when the page object is created, so it refers to the progress context of the
    /// current request; btn_Generate_Click writes its status text through this field.
    /// </summary>
    RadProgressContext progress = RadProgressContext.Current;

    /// <summary>
    /// All setup runs only on the first GET; on postbacks the lists, dates and checkbox keep the
    /// values posted back by the browser, which btn_Generate_Click reads.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // The same query-string value titles both the dialog window and its legend; if the
            // value is missing, both are blank.
            MonthlyDialog.Title = Request.QueryString["ReportName"];
            legend_MonthlyDialog.InnerText = Request.QueryString["ReportName"];
            LoadCompany();
            LoadDepartment();
            LoadCategory();
            LoadEmploymentType();
            LoadDesignation();
            LoadEmployeeLocation();
            LoadZones();
            // The "IsKeepCheckRecalculation" master setting decides whether the recalculate box
            // starts checked.
            SettingsDAL objSettingsDAL = new SettingsDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
            bool IsKeepCheckRecalculation = objSettingsDAL.GetSettingsScalerBool("MasterSettings", "IsKeepCheckRecalculation", "");
            chk_IsRecalculateAttendance.Checked = IsKeepCheckRecalculation;

            // Builds a "year-month-01" string from the current clock, so From defaults to the
            // first day of the current month and To defaults to today.
            dtp_FromDate.SelectedDate = Convert.ToDateTime(DateTime.Now.Year.ToString() + "-" + DateTime.Now.Month.ToString() + "-01");
            dtp_ToDate.SelectedDate = DateTime.Now.Date;

            SetLableText();
            // Disables the button in the browser on the first click and then fires the ASP.NET
            // postback explicitly, because a disabled button would not submit the form by itself;
            // this stops a double click from generating the report twice.
            btn_Generate.Attributes.Add("onclick", " this.disabled = true; " + ClientScript.GetPostBackEventReference(btn_Generate, null) + ";");
            SystemUser UserSession = Session["objSystemUser"] as SystemUser;
            // The recalculation option stays visible only for admins or for users whose
            // PermissionIds contains 153; everyone else cannot request a recalculation.
            if (!Convert.ToBoolean(UserSession.IsAdmin) && UserSession.PermissionIds.IndexOf(153) < 0)
            {
                chk_IsRecalculateAttendance.Visible = false;
            }

        }
    }

    /// <summary>
    /// Label captions come from appSettings custom-text keys, so the wording can change per
    /// deployment. The category and designation labels join the employee text and the field text
    /// with one space.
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
    /// Every list loader here gets its rows limited to the signed-in user's strCompanyIds. The
    /// first column of the returned table becomes the item value and the second becomes the visible
    /// text.
    /// </summary>
    public void LoadZones()
    {
        ListDAL objListDAL = new ListDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        DataTable dt = objListDAL.GetItems_ListBox_DataTable("Zone", false, (Session["objSystemUser"] as SystemUser).strCompanyIds,"","");
        lst_Zone.DataSource = dt;
        lst_Zone.DataValueField = dt.Columns[0].ToString();
        lst_Zone.DataTextField = dt.Columns[1].ToString();
        lst_Zone.DataBind();
    }

    /// <summary>
    /// Fills the company checklist that GetEmployeesIdsDepartmentIds reads when the custom filter
    /// is on.
    /// </summary>
    private void LoadCompany()
    {
        ListDAL objListDAL = new ListDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        DataTable dt = objListDAL.GetItems_ListBox_DataTable("Company", false, (Session["objSystemUser"] as SystemUser).strCompanyIds,"","");
        lst_company.DataSource = dt;
        lst_company.DataValueField = dt.Columns[0].ToString();
        lst_company.DataTextField = dt.Columns[1].ToString();
        lst_company.DataBind();
    }
    /// <summary>
    /// Fills the department checklist; checked items become the "Employees.DepartmentId in (...)"
    /// filter.
    /// </summary>
    private void LoadDepartment()
    {
        ListDAL objListDAL = new ListDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        DataTable dt = objListDAL.GetItems_ListBox_DataTable("Department",false, (Session["objSystemUser"] as SystemUser).strCompanyIds,"","");
        lst_Department.DataSource = dt;
        lst_Department.DataValueField = dt.Columns[0].ToString();
        lst_Department.DataTextField = dt.Columns[1].ToString();
        lst_Department.DataBind();
    }      
    /// <summary>
    /// GetItems_ComboBox binds drp_Category directly. GetEmployeesIdsDepartmentIds treats a
    /// selected value of 0 as no category filter.
    /// </summary>
    private void LoadCategory()
    {
        ListDAL objListDAL = new ListDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        objListDAL.GetItems_ComboBox("Category", drp_Category, "", true, (Session["objSystemUser"] as SystemUser).strCompanyIds, false, false);
    }    
    /// <summary>
    /// Fills the employment-type checklist; its checked values become the "EmployementType in
    /// (...)" filter.
    /// </summary>
    private void LoadEmploymentType()
    {
        ListDAL objListDAL = new ListDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        DataTable dt = objListDAL.GetItems_ListBox_DataTable("EmploymentType",false, (Session["objSystemUser"] as SystemUser).strCompanyIds,"","");
        drp_EmploymentType.DataSource = dt;
        drp_EmploymentType.DataValueField = dt.Columns[0].ToString();
        drp_EmploymentType.DataTextField = dt.Columns[1].ToString();
        drp_EmploymentType.DataBind();
    }    
    /// <summary>
    /// Binds the designation list; an item whose text is "All" means no designation filter.
    /// </summary>
    private void LoadDesignation()
    {
        ListDAL objListDAL = new ListDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        objListDAL.GetItems_ComboBox("EmployeeDesignation", drp_Designation, "", true, (Session["objSystemUser"] as SystemUser).strCompanyIds, false, false);
    }
    /// <summary>
    /// Binds the location list; "All" as text means no location filter, and a value of "0" also
    /// turns on the non-admin location scope.
    /// </summary>
    private void LoadEmployeeLocation()
    {
        ListDAL objListDAL = new ListDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        objListDAL.GetItems_ComboBox("EmployeeLocation", drp_Location, "", true, (Session["objSystemUser"] as SystemUser).strCompanyIds, false, false);
    }
    /// <summary>
    /// The checks run in this order, and each failure writes a message to lbl_Message and returns
    /// before any data is read. The date checks come first so that the later uses of
    /// SelectedDate.Value are never reached without a value.
    /// </summary>
    protected void btn_Generate_Click(object sender, EventArgs e)
    {
        SettingsDAL objSettingsDAL = new SettingsDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        DataGridDAL objDataGridDAL = new DataGridDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        WorkDurationDataTable dt_Work_Duration_DataTable = new WorkDurationDataTable();

        if (!dtp_FromDate.SelectedDate.HasValue)
        {
            MessageBox("Please Select FromDate.");
            return;
        }
        if (!dtp_ToDate.SelectedDate.HasValue)
        {
            MessageBox("Please select ToDate.");
            return;
        }
        SystemUser currentUserSession = Session["objSystemUser"] as SystemUser;

        // Index 0 holds the matched employee ids joined by commas, with the trailing comma already
        // trimmed.
        string[] strEmpArr_DepartmentIds = GetEmployeesIdsDepartmentIds();
        string EmployeesIds = strEmpArr_DepartmentIds[0];
        // If no employee matches the filters, the method stops here, before the more expensive log
        // query.
        if (EmployeesIds == "" || EmployeesIds == null)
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
        // Rejects a range whose day difference, as computed by CommonFunction.DateDiff, is over
        // 31.
        if (CommonFunction.DateDiff(DateInterval.Day, dtp_FromDate.SelectedDate.Value, dtp_ToDate.SelectedDate.Value) > 31)
        {
            MessageBox("This report can be generated for maximum 31 days.");
            return;
        }
        // Adds one so that both ends of the range count; for example, a difference of 6 gives 7
        // days.
        double TotalDays = CommonFunction.DateDiff(DateInterval.Day, dtp_FromDate.SelectedDate.Value, dtp_ToDate.SelectedDate.Value) + 1;
        // When attendance locking is not set per company, the whole range is checked once for all
        // employees (0 and ""), and a lock cancels the report. When locking is per company, this
        // range-wide check is skipped.
        if (chk_IsRecalculateAttendance.Checked)
        {
            bool isAttLockByCompanyMasterSettings = objSettingsDAL.IsAttLockByCompanyMasterSettings();
            if (!isAttLockByCompanyMasterSettings)
            {
                AttMonthDAL objAttMonthDAL = new AttMonthDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
                bool IsAttLocked = objAttMonthDAL.IsAttendanceLocked(dtp_FromDate.SelectedDate.Value.Date.ToString("yyyy-MM-dd"), dtp_ToDate.SelectedDate.Value.Date.ToString("yyyy-MM-dd"), 0, "");
                if (IsAttLocked)
                {
                    MessageBox("Recalculation cannot occured. Since,Attendance month is locked for the selected date range");
                    return;
                }
            }
            // Recalculation runs before the logs are read, so the report shows the freshly
            // computed values.
            CalculateEmployeeAttendance(strEmpArr_DepartmentIds);
        }

        // The filter uses "#" around the dates and appends its own "order by", which keeps each
        // employee's rows together and in date order.
        string querystring = "Employees.EmployeeId in(" + EmployeesIds + ") and AttendanceDate between #" + dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + "# and #" + dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + "# order by AttendanceLogs.EmployeeId,AttendanceDate";
        DataTable objAttendanceLogsDataTable = objDataGridDAL.getDataGridRecords("AttendanceLogs", querystring, dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd"), dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd"), "");
        objAttendanceLogsDataTable.Select("", "EmployeeName");

        // An empty result stops the run, so no report opens when the selected employees have no
        // logs in the range.
        if (objAttendanceLogsDataTable.Rows.Count == 0)
        {
            MessageBox("No Attendance logs exists.");
            return;
        }
        // Produces one summary row per employee id, including ids that have no logs.
        MulitWeek_DataTableDataTable dtMulitWeek_DataTableDataTable = GetMulitWeek_DataTableDataTable(TotalDays, EmployeesIds, objAttendanceLogsDataTable);

        // The default sort is by code (StringCode, then NumericCode). Any value other than
        // "Employee Name" keeps that default.
        string SortByString = "StringCode,NumericCode";
        if (drp_SortBy.SelectedValue == "Employee Code")
        {
            SortByString = "StringCode,NumericCode";
        }
        else if (drp_SortBy.SelectedValue == "Employee Name")
        {
            SortByString = "EmployeeName";
        }

        // The sort is applied through the DataView. SetAllSessionParameter later calls ToTable,
        // which copies the rows in this sorted order.
        DataView dv = new DataView(dtMulitWeek_DataTableDataTable, "", SortByString, DataViewRowState.CurrentRows);

        // Marks the progress area as finished before the report data is prepared for the viewer.
        progress.CurrentOperationText = "Generating Report…Please Wait….";
        RadProgressContext.Current.OperationComplete = true;

        string ReportName = "Multi Week Report";
        // The header table has exactly one row, holding the report name, both dates in dd-MMM-yyyy
        // form and the user's login name.
        ReportHeaderFooterDataTable header = new ReportHeaderFooterDataTable();
        ReportHeaderFooterRow row = header.NewReportHeaderFooterRow();
        row.ReportName = ReportName;
        row.ReportFromDate = dtp_FromDate.SelectedDate.Value.ToString("dd-MMM-yyyy");
        row.ReportToDate = dtp_ToDate.SelectedDate.Value.ToString("dd-MMM-yyyy");
        row.LoginName = currentUserSession.LoginName;
        header.AddReportHeaderFooterRow(row);

        GlobalReportViewerClass objGlobalReportViewerClass = new GlobalReportViewerClass();
        objGlobalReportViewerClass.ReportName = ReportName;
        // The strings "MultiWeek_DataTable" and "ReportHeaderFooter" are the names the two data
        // sources are registered under, and they are stored in Session with the data.
        objGlobalReportViewerClass.ReportDataSource1 = new ReportDataSource("MultiWeek_DataTable", dv);
        objGlobalReportViewerClass.ReportDataSource2 = new ReportDataSource("ReportHeaderFooter", header);
        // Each report parameter carries a column heading from an appSettings custom-text key, so
        // the report headings match the captions used on this page.
        ReportParameter RpEmployeeHeaderText = new ReportParameter("RpEmployeeHeaderText", ConfigurationManager.AppSettings["EmployeeCustomText"]);
        objGlobalReportViewerClass.RpEmployeeHeaderText = RpEmployeeHeaderText;
        ReportParameter RpEmpCodeHeaderText = new ReportParameter("RpEmpCodeHeaderText", ConfigurationManager.AppSettings["EmployeeCodeCustomText"]);
        objGlobalReportViewerClass.RpEmpCodeHeaderText = RpEmpCodeHeaderText;
        ReportParameter RpEmpNameHeaderText = new ReportParameter("RpEmpNameHeaderText", ConfigurationManager.AppSettings["EmployeeNameCustomText"]);
        objGlobalReportViewerClass.RpEmpNameHeaderText = RpEmpNameHeaderText;
        ReportParameter RpCompanyHeaderText = new ReportParameter("RpCompanyHeaderText", ConfigurationManager.AppSettings["CompanyCustomText"]);
        objGlobalReportViewerClass.RpCompanyHeaderText = RpCompanyHeaderText;        
        ReportParameter RpDepartmentHeaderText = new ReportParameter("RpDepartmentHeaderText", ConfigurationManager.AppSettings["DepartmentCustomText"]);
        objGlobalReportViewerClass.RpDepartmentHeaderText = RpDepartmentHeaderText;       
        ReportParameter RpCategoryHeaderText = new ReportParameter("RpCategoryHeaderText", ConfigurationManager.AppSettings["CategoryCustomText"]);
        objGlobalReportViewerClass.RpCategoryHeaderText = RpCategoryHeaderText;
        ReportParameter RpGradeHeaderText = new ReportParameter("RpGradeHeaderText", ConfigurationManager.AppSettings["GradeCustomText"]);
        objGlobalReportViewerClass.RpGradeHeaderText = RpGradeHeaderText;
        ReportParameter RpTeamHeaderText = new ReportParameter("RpTeamHeaderText", ConfigurationManager.AppSettings["TeamCustomText"]);
        objGlobalReportViewerClass.RpTeamHeaderText = RpTeamHeaderText;
        ReportParameter RpEmploymentTypeHeaderText = new ReportParameter("RpEmploymentTypeHeaderText", ConfigurationManager.AppSettings["EmploymentTypeCustomText"]);
        objGlobalReportViewerClass.RpEmploymentTypeHeaderText = RpEmploymentTypeHeaderText;
        ReportParameter RpDesignationHeaderText = new ReportParameter("RpDesignationHeaderText", ConfigurationManager.AppSettings["DesignationCustomText"]);
        objGlobalReportViewerClass.RpDesignationHeaderText = RpDesignationHeaderText;

        objGlobalReportViewerClass.objReportParameterList = null;

        string AppName = objSettingsDAL.GetSettingsScalerStr("MasterSettings", "ClientName", "");
        // Everything the popup needs is written to Session here, before the startup script is
        // registered, so it is in place when the browser opens ReportViewer.aspx after this
        // response.
        SetAllSessionParameter(objGlobalReportViewerClass);

        dt_Work_Duration_DataTable.Dispose();
        objAttendanceLogsDataTable.Dispose();
        OpenWindow();
    }

    /// <summary>
    /// Copies the data sources, the report name and each header parameter into fixed Session keys.
    /// A DataView is turned into a separate DataTable, so the stored data does not depend on the
    /// view; any other value is stored as it is.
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
        // The second data source is optional; when it is null, its Session keys keep whatever a
        // previous report stored there.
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
        // Each header parameter is written only when it is set, so a null parameter leaves the
        // earlier value for that key in Session.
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
    /// For each id in EmployeesIds, this takes that employee's log rows and copies the profile
    /// fields from the first row. It then walks every date from From to To and adds each day's
    /// values into one of five blocks chosen by the day's offset from From. TotalDays is passed in
    /// but the block choice comes only from that offset.
    /// </summary>
    private MulitWeek_DataTableDataTable GetMulitWeek_DataTableDataTable(double TotalDays, string EmployeesIds, DataTable objAttendanceLogsDataTable)
    {
        MulitWeek_DataTableDataTable dt = new MulitWeek_DataTableDataTable();
        LeaveTypeDAL objLeaveTypeDAL = new LeaveTypeDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        // The LOP match below wraps a leave type id in commas and looks for it in this string. So
        // id 5 matches ",3,5," but does not match ",15,".
        string LOPLeaveType = objLeaveTypeDAL.GetLOPLeaveTypeDetails("");
        EmploymentTypeDAL objEmploymentTypeDAL = new EmploymentTypeDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        // Loaded once, so the employment-type name lookup inside the loop does not go back to the
        // database for each employee.
        DataTable dtEmploymentType = objEmploymentTypeDAL.GetEmploymentType();

        // Blank entries, such as one left by a trailing comma, are skipped and get no row.
        string[] AssignedEIds = EmployeesIds.Split(',');
        foreach (string id in AssignedEIds)
        {
            if (!string.IsNullOrWhiteSpace(id))
            {
                MulitWeek_DataTableRow objMulitWeek_DataTableRow = dt.NewMulitWeek_DataTableRow();
                // Selects with a numeric comparison on EmployeeId, so the id text must be a plain
                // number.
                DataRow[] results = objAttendanceLogsDataTable.Select("EmployeeId=" + id);
                if (results.Count() > 0)
                {
                    double EmpWorkingDays = 0;
                    // Works on a copy of the rows, so setting IsOnLeave for comp-off days below
                    // changes only this copy, not the shared log table.
                    DataTable objEmployeeDetailsDataTable = results.CopyToDataTable();
                    string EmployeeType = "";
                    // An empty EmployementType gives a null row without any lookup. An id with no
                    // match in the employment-type table also ends as null, and both cases leave
                    // the type name as an empty string.
                    DataRow drEmploymentType = string.IsNullOrEmpty(objEmployeeDetailsDataTable.Rows[0]["EmployementType"].ToString()) ? null : dtEmploymentType.Select("EmploymentTypeId=" + objEmployeeDetailsDataTable.Rows[0]["EmployementType"].ToString()).FirstOrDefault();
                    if(drEmploymentType!=null)
                    {
                        EmployeeType = drEmploymentType["EmploymentTypeName"].ToString();
                    }
                    objMulitWeek_DataTableRow.EmployeeCode = objEmployeeDetailsDataTable.Rows[0]["EmployeeCode"].ToString();
                    objMulitWeek_DataTableRow.EmployeeName = objEmployeeDetailsDataTable.Rows[0]["EmployeeName"].ToString();
                    objMulitWeek_DataTableRow.StringCode = objEmployeeDetailsDataTable.Rows[0]["StringCode"].ToString();
                    objMulitWeek_DataTableRow.NumericCode = objEmployeeDetailsDataTable.Rows[0]["NumericCode"].ToString();
                    objMulitWeek_DataTableRow.CompanySName = objEmployeeDetailsDataTable.Rows[0]["CompanySName"].ToString();
                    objMulitWeek_DataTableRow.EmployementType = EmployeeType;
                    objMulitWeek_DataTableRow.Location = objEmployeeDetailsDataTable.Rows[0]["Location"].ToString();

                    // If DOJ or DOR cannot be converted, for example a DBNull value, the
                    // conversion throws, the empty catch swallows it, and the fixed fallback date
                    // is kept.
                    DateTime dojDateTime = Convert.ToDateTime("1900-01-01");
                    DateTime dorDateTime = Convert.ToDateTime("1900-01-01");
                    try
                    {
                        dojDateTime = Convert.ToDateTime(objEmployeeDetailsDataTable.Rows[0]["DOJ"]);
                    }
                    catch { }
                    try
                    {
                        dorDateTime = Convert.ToDateTime(objEmployeeDetailsDataTable.Rows[0]["DOR"]);
                    }
                    catch { }
                    if (dorDateTime < dtp_ToDate.SelectedDate.Value)
                    {
                        EmpWorkingDays += CommonFunction.DateDiff_int(DateInterval.Day, dorDateTime.ToString("yyyy-MM-dd"), dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd"));
                    }
                    int TotalDaysCount = 0;
                    TotalDaysCount = CommonFunction.DateDiff_int(DateInterval.Day, dojDateTime.ToString("yyyy-MM-dd"), dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd")) + 1;
                    // Both dates are shown as dd-MMM-yyyy, so a missing DOJ or DOR appears in the
                    // report as the fallback date.
                    objMulitWeek_DataTableRow.DOJ = dojDateTime.ToString("dd-MMM-yyyy");
                    objMulitWeek_DataTableRow.DOR = dorDateTime.ToString("dd-MMM-yyyy");
                    // Five sets of counters, one per block of the range: block 1 is offsets 0–6,
                    // block 2 is 7–13, block 3 is 14–20, block 4 is 21–27, and block 5 is 28 and
                    // up.
                    double PresentCount1 = 0;

                    double AbsentCount1 = 0;
                    double LeaveCount1 = 0;
                    double HolidayHOPCount1 = 0;
                    double WeeklyOff_WOP_Count1 = 0;
                    string WODates1 = "";

                    double PresentCount2 = 0;
                    double AbsentCount2 = 0;
                    double LeaveCount2 = 0;
                    double HolidayHOPCount2 = 0;
                    double WeeklyOff_WOP_Count2 = 0;
                    string WODates2 = "";

                    double PresentCount3 = 0;
                    double AbsentCount3 = 0;
                    double LeaveCount3 = 0;
                    double HolidayHOPCount3 = 0;
                    double WeeklyOff_WOP_Count3 = 0;
                    string WODates3 = "";

                    double PresentCount4 = 0;
                    double AbsentCount4 = 0;
                    double LeaveCount4 = 0;
                    double HolidayHOPCount4 = 0;
                    double WeeklyOff_WOP_Count4 = 0;
                    string WODates4 = "";

                    double PresentCount5 = 0;
                    double AbsentCount5 = 0;
                    double LeaveCount5 = 0;
                    double HolidayHOPCount5 = 0;
                    double WeeklyOff_WOP_Count5 = 0;
                    string WODates5 = "";

                    if (objEmployeeDetailsDataTable.Rows.Count > 0)
                    {

                        // DayNumber is the 0-based offset from the From date. It goes up even on
                        // dates with no log row, so blocks always line up with calendar days from
                        // From. For example, the tenth date (offset 9) goes into block 2.
                        int DayNumber = 0;
                        for (DateTime date = dtp_FromDate.SelectedDate.Value.Date; date <= dtp_ToDate.SelectedDate.Value.Date; date = date.AddDays(1))
                        {
                            // Takes the single log row for this date, if there is one. A date with
                            // no row adds nothing to any block.
                            DataRow drAttDate = objEmployeeDetailsDataTable.Select("AttendanceDate='" + date.ToString("yyyy-MM-dd") + "'").FirstOrDefault();
                            if (drAttDate != null)
                            {

                                double _Present = 0;
                                double _Absent = 0;
                                double _Leave = 0;
                                double _HolidayHOP = 0;
                                double _WeeklyOff_WOP = 0;
                                string _WODate = "";
                                // A comp-off day is flagged as leave on the copied row, so the
                                // leave, holiday and weekly-off checks below treat it like leave.
                                if (Convert.ToBoolean(drAttDate["IsOnCompOff"]))
                                {
                                    drAttDate["IsOnLeave"] = 1;
                                }
                                // Present counts only on a day that is not fully on leave
                                // (LeaveStatus not 1), not a weekly off and not a holiday. The
                                // stored value is used as it is, so 0.5 adds 0.5.
                                if (Convert.ToDouble(drAttDate["Present"]) > 0 && Convert.ToDouble(drAttDate["LeaveStatus"]) != 1 && Convert.ToDouble(drAttDate["WeeklyOff"]) != 1 && Convert.ToDouble(drAttDate["Holiday"]) != 1)
                                {
                                    _Present = Convert.ToDouble(drAttDate["Present"]);
                                }
                                // Absent uses the same conditions as Present.
                                if (Convert.ToDouble(drAttDate["Absent"]) > 0 && Convert.ToDouble(drAttDate["LeaveStatus"]) != 1 && Convert.ToDouble(drAttDate["WeeklyOff"]) != 1 && Convert.ToDouble(drAttDate["Holiday"]) != 1)
                                {
                                    _Absent = Convert.ToDouble(drAttDate["Absent"]);
                                }
                                // Leave on a working day is split by leave type. An LOP type
                                // replaces _Absent with LeaveStatus. Any other type adds
                                // LeaveStatus and LeaveStatus2 into _Leave, with DBNull read as 0;
                                // for example, 0.5 and 0.5 give 1.
                                if (Convert.ToBoolean(drAttDate["IsOnLeave"]) && !Convert.ToBoolean(drAttDate["WeeklyOff"]) && !Convert.ToBoolean(drAttDate["Holiday"]))
                                {
                                    string _Key1 = "," + drAttDate["LeaveTypeId"].ToString() + ",";
                                    if (LOPLeaveType.Contains(_Key1))
                                    {
                                        _Absent = Convert.ToDouble(drAttDate["LeaveStatus"]);
                                    }
                                    else
                                    {
                                        double lst1 = drAttDate["LeaveStatus"] == DBNull.Value ? 0 : Convert.ToDouble(drAttDate["LeaveStatus"]);
                                        double lst2 = drAttDate["LeaveStatus2"] == DBNull.Value ? 0 : Convert.ToDouble(drAttDate["LeaveStatus2"]);
                                        _Leave = (lst1 + lst2);
                                    }
                                }
                                // The holiday value counts only when the day is neither on leave
                                // nor a weekly off.
                                if (Convert.ToDouble(drAttDate["Holiday"]) > 0 && !Convert.ToBoolean(drAttDate["IsOnLeave"]) && !Convert.ToBoolean(drAttDate["WeeklyOff"]))
                                {
                                    _HolidayHOP = Convert.ToDouble(drAttDate["Holiday"]);
                                }
                                // A weekly off counts as a whole 1, and its date is recorded as
                                // dd-MM-yyyy, only when the day is neither on leave nor a holiday.
                                if (Convert.ToBoolean(drAttDate["WeeklyOff"]) && !Convert.ToBoolean(drAttDate["IsOnLeave"]) && !Convert.ToBoolean(drAttDate["Holiday"]))
                                {
                                    _WeeklyOff_WOP = 1;
                                    _WODate = (Convert.ToDateTime(drAttDate["AttendanceDate"])).ToString("dd-MM-yyyy");
                                }
                                // The range checks do not overlap, so each date adds to exactly
                                // one block when its offset is 33 or less.
                                if (DayNumber >= 0 && DayNumber <= 6)
                                {
                                    PresentCount1 += _Present;
                                    LeaveCount1 += _Leave;
                                    AbsentCount1 += _Absent;
                                    HolidayHOPCount1 += _HolidayHOP;
                                    WeeklyOff_WOP_Count1 += _WeeklyOff_WOP;

                                    // Weekly-off dates are joined with a comma after each one; two
                                    // weekly offs give "d1,d2,".
                                    if (!string.IsNullOrWhiteSpace(_WODate))
                                        WODates1 += _WODate + ",";
                                }
                                if (DayNumber >= 7 && DayNumber <= 13)
                                {
                                    PresentCount2 += _Present;
                                    AbsentCount2 += _Absent;
                                    LeaveCount2 += _Leave;
                                    HolidayHOPCount2 += _HolidayHOP;
                                    WeeklyOff_WOP_Count2 += _WeeklyOff_WOP;
                                    if (!string.IsNullOrWhiteSpace(_WODate))
                                        WODates2 += _WODate + ",";
                                }
                                if (DayNumber >= 14 && DayNumber <= 20)
                                {
                                    PresentCount3 += _Present;
                                    AbsentCount3 += _Absent;
                                    LeaveCount3 += _Leave;
                                    HolidayHOPCount3 += _HolidayHOP;
                                    WeeklyOff_WOP_Count3 += _WeeklyOff_WOP;
                                    if (!string.IsNullOrWhiteSpace(_WODate))
                                        WODates3 += _WODate + ",";
                                }
                                if (DayNumber >= 21 && DayNumber <= 27)
                                {
                                    PresentCount4 += _Present;
                                    AbsentCount4 += _Absent;
                                    LeaveCount4 += _Leave;
                                    HolidayHOPCount4 += _HolidayHOP;
                                    WeeklyOff_WOP_Count4 += _WeeklyOff_WOP;
                                    if (!string.IsNullOrWhiteSpace(_WODate))
                                        WODates4 += _WODate + ",";
                                }
                                // The fifth block takes offsets 28 and above, which covers the
                                // longest range the 31-day check allows.
                                if (DayNumber >= 28 && DayNumber <= 33)
                                {
                                    PresentCount5 += _Present;
                                    AbsentCount5 += _Absent;
                                    LeaveCount5 += _Leave;
                                    HolidayHOPCount5 += _HolidayHOP;
                                    WeeklyOff_WOP_Count5 += _WeeklyOff_WOP;
                                    if (!string.IsNullOrWhiteSpace(_WODate))
                                        WODates5 += _WODate + ",";
                                }
                            }
                            DayNumber++;
                        }
                    }

                    // The block totals are copied into the typed row only after every date has
                    // been processed.
                    objMulitWeek_DataTableRow.PresentCount1 = PresentCount1;

                    objMulitWeek_DataTableRow.AbsentCount1 = AbsentCount1;
                    objMulitWeek_DataTableRow.LeaveCount1 = LeaveCount1;
                    objMulitWeek_DataTableRow.HolidayHOPCount1 = HolidayHOPCount1;
                    objMulitWeek_DataTableRow.WeeklyOff_WOP_Count1 = WeeklyOff_WOP_Count1;
                    objMulitWeek_DataTableRow.WODates1 = WODates1;

                    objMulitWeek_DataTableRow.PresentCount2 = PresentCount2;
                    objMulitWeek_DataTableRow.AbsentCount2 = AbsentCount2;
                    objMulitWeek_DataTableRow.LeaveCount2 = LeaveCount2;
                    objMulitWeek_DataTableRow.HolidayHOPCount2 = HolidayHOPCount2;
                    objMulitWeek_DataTableRow.WeeklyOff_WOP_Count2 = WeeklyOff_WOP_Count2;
                    objMulitWeek_DataTableRow.WODates2 = WODates2;

                    objMulitWeek_DataTableRow.PresentCount3 = PresentCount3;
                    objMulitWeek_DataTableRow.AbsentCount3 = AbsentCount3;
                    objMulitWeek_DataTableRow.LeaveCount3 = LeaveCount3;
                    objMulitWeek_DataTableRow.WeeklyOff_WOP_Count3 = WeeklyOff_WOP_Count3;
                    objMulitWeek_DataTableRow.HolidayHOPCount3 = HolidayHOPCount3;
                    objMulitWeek_DataTableRow.WODates3 = WODates3;

                    objMulitWeek_DataTableRow.PresentCount4 = PresentCount4;
                    objMulitWeek_DataTableRow.AbsentCount4 = AbsentCount4;
                    objMulitWeek_DataTableRow.LeaveCount4 = LeaveCount4;
                    objMulitWeek_DataTableRow.HolidayHOPCount4 = HolidayHOPCount4;
                    objMulitWeek_DataTableRow.WeeklyOff_WOP_Count4 = WeeklyOff_WOP_Count4;
                    objMulitWeek_DataTableRow.WODates4 = WODates4;

                    objMulitWeek_DataTableRow.PresentCount5 = PresentCount5;
                    objMulitWeek_DataTableRow.AbsentCount5 = AbsentCount5;
                    objMulitWeek_DataTableRow.LeaveCount5 = LeaveCount5;
                    objMulitWeek_DataTableRow.HolidayHOPCount5 = HolidayHOPCount5;
                    objMulitWeek_DataTableRow.WeeklyOff_WOP_Count5 = WeeklyOff_WOP_Count5;
                    objMulitWeek_DataTableRow.WODates5 = WODates5;
                }
                // The row is added for every non-blank id, even when the employee had no logs;
                // such a row has none of the fields set above.
                dt.AddMulitWeek_DataTableRow(objMulitWeek_DataTableRow);
            }
        }
        return dt;
    }    

    /// <summary>
    /// Opens ReportViewer.aspx in a browser window named "popup_window". Because a window name is
    /// reused, another report loads into the same popup. The fixed key "script" means only one such
    /// script is registered per response.
    /// </summary>
    private void OpenWindow()
    {
        string Script = "ReportViewer.aspx";
        string script = "window.open('" + Script + "', 'popup_window');";
        ClientScript.RegisterStartupScript(this.GetType(), "script", script, true);
    }
    /// <summary>
    /// Widens the dates to the whole days, from 00:00 on From to 23:59 on To, and hands over the
    /// full id array. lbl_Message is passed so the calculation can show its messages on this page.
    /// </summary>
    public void CalculateEmployeeAttendance(string[] array_EmployeesIdsDepartmentIds)
    {
        string Fromdate = dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 00:00";
        string ToDate = dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 23:59";

        CalculateEmployeeAttendance objCalculateEmployeeAttendance = new CalculateEmployeeAttendance();
        objCalculateEmployeeAttendance.CalculateAttendance(array_EmployeesIdsDepartmentIds, Fromdate, ToDate, lbl_Message);
    }
    /// <summary>
    /// Recalculates employee by employee with one CalculateAttendance instance. The array gives the
    /// ids (index 0), department ids (index 1) and employee codes (index 2). The secondary progress
    /// bar is updated after each entry.
    /// </summary>
    public void CalculateAttendance(string[] array_EmployeesIdsDepartmentIds)
    {
        SettingsDAL objSettingsDAL = new SettingsDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        bool isAttLockByCompanyMasterSettings = objSettingsDAL.IsAttLockByCompanyMasterSettings();
        string EmployeesIds = array_EmployeesIdsDepartmentIds[0];
        string UserDepartmentIds = array_EmployeesIdsDepartmentIds[1];
        string FromDateString = dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 00:00";
        string ToDateString = dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 23:59";
        CalculateAttendance objCalculateAttendance = new CalculateAttendance(FromDateString, ToDateString, UserDepartmentIds, EmployeesIds, "SmartOfficeWeb", array_EmployeesIdsDepartmentIds[2], "", null, HttpContext.Current.Session["objSystemUser"] as SystemUser);

        RadProgressContext progress = RadProgressContext.Current;
        progress.PrimaryTotal = 1;
        progress.PrimaryValue = 1;
        progress.PrimaryPercent = 100;

        double DayCounter = 0;
        foreach (string id in EmployeesIds.Split(','))
        {
            DateTime StartDate = Convert.ToDateTime(FromDateString);
            DateTime ToDateString1 = Convert.ToDateTime(ToDateString);
            if (id != "")
            {
                // If the browser has disconnected, the response is ended and the loop stops, so no
                // more employees are recalculated.
                if (!Response.IsClientConnected)
                {
                    //client disconnected!
                    Response.End();
                    break;
                }
                // Under per-company locking, an employee locked for the range is skipped with
                // continue, which also skips the progress update for that entry.
                if (isAttLockByCompanyMasterSettings)
                {
                    AttMonthDAL objAttMonthDAL = new AttMonthDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
                    bool IsAttLocked = objAttMonthDAL.IsAttendanceLockedByEmployeeId(dtp_FromDate.SelectedDate.Value.Date.ToString("yyyy-MM-dd"), dtp_ToDate.SelectedDate.Value.Date.ToString("yyyy-MM-dd"), Convert.ToInt32(id), "");
                    if (IsAttLocked)
                    {
                        continue;
                    }
                }
                objCalculateAttendance.CalculateEmployeeAttendance(FromDateString, ToDateString, id, false, "");
            }
            StartDate = StartDate.AddDays(1);
            DayCounter++;

            // The percentage divides the entries done by all split entries, blanks included. For
            // example, 3 of 4 gives 75, and TimeEstimated becomes (100 − 75) × 100 = 2500.
            int percentage = (int)((DayCounter / EmployeesIds.Split(',').Length) * 100);
            progress.SecondaryValue = percentage;
            progress.SecondaryPercent = percentage;
            progress.CurrentOperationText = percentage.ToString() + " %";

            progress.TimeEstimated = (100 - percentage) * 100;
        }
        progress.OperationComplete = true;
    }
    /// <summary>
    /// Shows the text in the page's message label, not in a dialog.
    /// </summary>
    private void MessageBox(string str)
    {
        lbl_Message.Text = str;
    }
    /// <summary>
    /// Doubles each single quote so the text ends up as one quoted literal in the filter string;
    /// null becomes an empty string.
    /// </summary>
    private static string SqlEscape(string value)
    {
        return value == null ? "" : value.Replace("'", "''");
    }
    /// <summary>
    /// Keeps only digits, commas and minus signs; for example, "12, 7;x" becomes "12,7" and null
    /// becomes "".
    /// </summary>
    private static string SanitizeIdList(string ids)
    {
        return ids == null ? "" : new string(ids.Where(c => char.IsDigit(c) || c == ',' || c == '-').ToArray());
    }
    /// <summary>
    /// Builds a filter string and lets EmployeeDAL resolve it into four comma-separated lists: ids,
    /// department ids, codes and names, in that order. There are two modes. If the query string has
    /// EmployeeIds, that list plus the non-admin scopes is used. Otherwise the filter is built from
    /// the form controls.
    /// </summary>
    public string[] GetEmployeesIdsDepartmentIds()
    {
        SystemUser currentUserSession = Session["objSystemUser"] as SystemUser;
        EmployeeDAL objEmployeeDAL = new EmployeeDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        objEmployeeDAL.IsSpecialCharacterExists_Reports(txt_EmployeeCode.Text.Trim(), txt_EmployeeName.Text.Trim(),
            drp_Category.SelectedValue.ToString(), drp_Designation.SelectedValue.ToString(),
            drp_Location.SelectedValue.ToString(), drp_EmploymentType.SelectedValue.ToString());
        string[] array_EmployeesIdsDepartmentIds = new string[4];
        string EmployeeSearchStr = "";
        string EmployeesIds = "", EmployeesName = "", EmployeesCode = "", UserDepartmentIds = "";
        if (Request.QueryString["EmployeeIds"] == null || Request.QueryString["EmployeeIds"] == "")
        {
            if (chk_FilterEmployee.Checked)
            {
                // The employee group opens with "(" and each term ends with " and ". The closing
                // "EmployeeId>0)" gives the last " and " a right-hand side and closes the group.
                EmployeeSearchStr = "(";
                if (txt_EmployeeCode.Text.Trim() != "")
                {
                    if (chk_IsExcat.Checked)
                    {
                        EmployeeSearchStr += " EmployeeCode='" + SqlEscape(txt_EmployeeCode.Text.Trim()) + "' and ";
                    }
                    else
                    {
                        EmployeeSearchStr += " EmployeeCode like '%" + SqlEscape(txt_EmployeeCode.Text.Trim()) + "%' and ";
                    }
                }
                if (txt_EmployeeName.Text.Trim() != "")
                {
                    EmployeeSearchStr += " EmployeeName like '%" + SqlEscape(txt_EmployeeName.Text.Trim()) + "%' and ";
                }
                // Category 0 means all categories; any other value is added as a numeric
                // condition.
                if (Convert.ToInt32(drp_Category.SelectedValue) != 0)
                {
                    EmployeeSearchStr += " CategoryId=" + drp_Category.SelectedValue.ToString() + " and ";
                }
                if (drp_Designation.SelectedItem.Text != "All")
                {
                    EmployeeSearchStr += " Designation='" + SqlEscape(drp_Designation.SelectedValue.ToString()) + "' and ";
                }
                if (drp_Location.SelectedItem.Text != "All")
                {
                    EmployeeSearchStr += " Location='" + SqlEscape(drp_Location.SelectedValue) + "' and ";
                }
                string EmloyeeTypeIds = "";
                // Checked employment types are joined with trailing commas, and "0" closes the
                // list, so checking 2 and 5 gives "in (2,5,0)". The department, zone and company
                // lists below use the same pattern.
                List<int> checkedEmploymentType = drp_EmploymentType.Items.Where(checkedItem => checkedItem.Checked).Select(checkedItem => Convert.ToInt32(checkedItem.Value)).ToList();
                foreach (int empid in checkedEmploymentType)
                {
                    EmloyeeTypeIds += empid.ToString() + ",";
                }
                if (!string.IsNullOrWhiteSpace(EmloyeeTypeIds))
                {
                    EmployeeSearchStr += "EmployementType in (";
                    EmployeeSearchStr += EmloyeeTypeIds;
                    EmployeeSearchStr += "0) and ";
                }
                EmployeeSearchStr += " EmployeeId>0) and ";
            }            
            if (chk_CustomFilter.Checked)
            {
                string DepartmentIds = "";
                List<int> checkedDepartment = lst_Department.Items.Where(checkedItem => checkedItem.Checked).Select(checkedItem => Convert.ToInt32(checkedItem.Value)).ToList();
                foreach (int id in checkedDepartment)
                {
                    DepartmentIds += id.ToString() + ",";
                }
                if (!string.IsNullOrWhiteSpace(DepartmentIds))
                {
                    // Checked departments narrow the list; a non-admin user always stays within
                    // their own department scope below.
                    EmployeeSearchStr += "Employees.DepartmentId in (";
                    EmployeeSearchStr += DepartmentIds;
                    EmployeeSearchStr += "0) and ";
                }
            }
            // The department scope for non-admins is added whether or not the custom filter is on,
            // so it also applies when departments are checked.
            if (!Convert.ToBoolean(currentUserSession.IsAdmin) && !string.IsNullOrWhiteSpace(currentUserSession.DepartmentIds))
            {
                EmployeeSearchStr += " (Employees.DepartmentId in (" + currentUserSession.DepartmentIds + ")) and ";
            }

            if (chk_CustomFilter.Checked)
            {
                string ZoneIds = "";
                List<int> checkedzone = lst_Zone.Items.Where(checkedItem => checkedItem.Checked).Select(checkedItem => Convert.ToInt32(checkedItem.Value)).ToList();
                foreach (int id in checkedzone)
                {
                    ZoneIds += id.ToString() + ",";
                }
                if (!string.IsNullOrWhiteSpace(ZoneIds))
                {
                    // Zones filter by company, through the companies that belong to the checked
                    // zones.
                    EmployeeSearchStr += "Employees.CompanyId in (select CompanyId from Companies where ZoneId in (";
                    EmployeeSearchStr += ZoneIds;
                    EmployeeSearchStr += "0)) and ";
                }
            }

            if (chk_CustomFilter.Checked)
            {
                string CompanyIds = "";
                List<int> checkedCompany = lst_company.Items.Where(checkedItem => checkedItem.Checked).Select(checkedItem => Convert.ToInt32(checkedItem.Value)).ToList();
                foreach (int id in checkedCompany)
                {
                    CompanyIds += id.ToString() + ",";
                }
                if (!string.IsNullOrWhiteSpace(CompanyIds))
                {
                    EmployeeSearchStr += "Employees.CompanyId in (";
                    EmployeeSearchStr += CompanyIds;
                    EmployeeSearchStr += "0) and ";
                }
            }
            // Non-admin users are limited to their own companies.
            if (!Convert.ToBoolean(currentUserSession.IsAdmin) && currentUserSession.strCompanyIds != "")
            {
                EmployeeSearchStr += " (Employees.CompanyId in (" + currentUserSession.strCompanyIds + ")) and ";
            }
            // The location scope for non-admins is added only when no particular location is
            // chosen; a chosen location already adds its own Location= condition.
            if (drp_Location.SelectedValue == "0")
            {
                if (!Convert.ToBoolean(currentUserSession.IsAdmin) && !string.IsNullOrWhiteSpace(currentUserSession.LocationIds))
                {
                    EmployeeSearchStr += " (Employees.Location in (" + currentUserSession.LocationIds + ")) and ";
                }
            }
            // Leaves out employees whose DOR is before the From date.
            EmployeeSearchStr += " DOR>=#" + dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + "# and ";
            if (EmployeeSearchStr != "")
            {
                // Removes the last "and" and everything after it. For example, "... and  DOR>=#…#
                // and " ends at "#" once the trailing "and " is gone.
                if (EmployeeSearchStr.EndsWith("and "))
                {
                    EmployeeSearchStr = EmployeeSearchStr.Remove(EmployeeSearchStr.LastIndexOf("and"));
                }
            }
        }
        else
        {
            // In query-string mode the given ids are reduced to digits, commas and minus signs.
            // Non-admins are still limited to their department, company and location scopes.
            EmployeeSearchStr = "EmployeeId in(" + SanitizeIdList(Request.QueryString["EmployeeIds"].ToString()) + ")";
            if (!Convert.ToBoolean(currentUserSession.IsAdmin))
            {
                if (!string.IsNullOrWhiteSpace(currentUserSession.DepartmentIds))
                {
                    EmployeeSearchStr += " and (Employees.DepartmentId in (" + currentUserSession.DepartmentIds + "))";
                }
                if (!string.IsNullOrWhiteSpace(currentUserSession.strCompanyIds))
                {
                    EmployeeSearchStr += " and (Employees.CompanyId in (" + currentUserSession.strCompanyIds + "))";
                }
                if (!string.IsNullOrWhiteSpace(currentUserSession.LocationIds))
                {
                    EmployeeSearchStr += " and (Employees.Location in (" + currentUserSession.LocationIds + "))";
                }
            }
        }

        EmployeeDAL objEmployeeDAL1 = new EmployeeDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        // The DAL fills the four strings through ref parameters. Each list keeps a trailing comma
        // until the TrimEnd calls that follow.
        objEmployeeDAL1.GetEmployeeIdsDepartmentIds(EmployeeSearchStr, ref EmployeesIds, ref UserDepartmentIds, ref EmployeesCode, ref EmployeesName);
        // btn_Generate_Click uses index 0, and the recalculation methods use indexes 0, 1 and 2.
        array_EmployeesIdsDepartmentIds[0] = EmployeesIds.TrimEnd(',');
        array_EmployeesIdsDepartmentIds[1] = UserDepartmentIds.TrimEnd(',');
        array_EmployeesIdsDepartmentIds[2] = EmployeesCode.TrimEnd(',');
        array_EmployeesIdsDepartmentIds[3] = EmployeesName.TrimEnd(',');
        return array_EmployeesIdsDepartmentIds;
    }

    protected void btn_Close_Click(object sender, EventArgs e)
    {

    }
}
