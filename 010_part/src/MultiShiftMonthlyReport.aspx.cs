/*
 * Backs a web page that builds a multi-shift attendance report for a date range and opens it in a
 * separate viewer window. On the first request it fills the filter lists and sets both date
 * pickers to today. When Generate is clicked, the page turns the filter controls into an
 * employee-id list and checks the dates. It can optionally recalculate attendance, then reads up
 * to nine per-shift log tables and lays each employee's days out as DayN columns, one report row
 * per shift. The resulting tables and parameters are put in session keys, and a startup script
 * opens ReportViewer.aspx to render them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using Microsoft.Reporting.WebForms;
using System.Configuration;
using Telerik.Web.UI;
public partial class Reports_MultiShiftMonthlyReport : System.Web.UI.Page
{
    /// <summary>
    /// Progress context that CalculateAttendance writes to while it recalculates, so a progress
    /// display on the page can show the per-employee percentage.
    /// </summary>
    private RadProgressContext progress = RadProgressContext.Current;
    protected void Page_Load(object sender, EventArgs e)
    {
        // The lists and date defaults are loaded only on the first request; on postbacks the
        // controls keep the user's choices through view state, and reloading them would reset
        // those choices.
        if (!IsPostBack)
        {
            
            SetLableText();
            LoadCompany();
            LoadDepartment();
            LoadCategory();
            LoadEmploymentType();
            LoadDesignation();
            LoadEmployeeLocation();
            dtp_FromDate.SelectedDate = DateTime.Now.Date;
            dtp_ToDate.SelectedDate = DateTime.Now.Date;
            // A disabled button is not submitted with the form, so the click handler disables it
            // against double clicks and then fires the postback itself through the generated
            // postback reference.
            btn_Generate.Attributes.Add("onclick", " this.disabled = true; " + ClientScript.GetPostBackEventReference(btn_Generate, null) + ";");

        }
    }
    /// <summary>
    /// Captions come from appSettings so the labels match the terms configured for each deployment;
    /// a missing key makes that part of the caption empty.
    /// </summary>
    void SetLableText()
    {
        lbl_EmployeeCode.Text = ConfigurationManager.AppSettings["EmployeeCodeCustomText"];
        lbl_EmployeeName.Text = ConfigurationManager.AppSettings["EmployeeNameCustomText"];
        // The char ' ' concatenates as a string, so the caption reads as the two configured words
        // with a space between them.
        lbl_EmployeeCategory.Text = ConfigurationManager.AppSettings["EmployeeCustomText"] + ' ' + ConfigurationManager.AppSettings["CategoryCustomText"];
        lbl_EmployeeDesignation.Text = ConfigurationManager.AppSettings["EmployeeCustomText"] + ' ' + ConfigurationManager.AppSettings["DesignationCustomText"];
        lbl_EmploymentType.Text = ConfigurationManager.AppSettings["EmploymentTypeCustomText"];
        chk_IsFilterCompany.Text = "Filter " + ConfigurationManager.AppSettings["CompanyCustomText"];
        chk_IsFilterDepartment.Text = "Filter " + ConfigurationManager.AppSettings["DepartmentCustomText"];
    }
    /// <summary>
    /// Each Load method builds a ListDAL for the session user and fills one control, limited to
    /// that user's strCompanyIds; a missing SystemUser in session makes the strCompanyIds access
    /// throw NullReferenceException.
    /// </summary>
    void LoadCompany()
    {
        eTimeMate_Library.Data_Access_Layler.ListDAL objotListDAL = new eTimeMate_Library.Data_Access_Layler.ListDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        objotListDAL.GetItems_ListBox("Company", lst_company, false, (Session["objSystemUser"] as SystemUser).strCompanyIds);

    }
    void LoadDepartment()
    {
        eTimeMate_Library.Data_Access_Layler.ListDAL objotListDAL = new eTimeMate_Library.Data_Access_Layler.ListDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        objotListDAL.GetItems_ListBox("Department", lst_Department, false, (Session["objSystemUser"] as SystemUser).strCompanyIds);
    }    
    void LoadCategory()
    {
        eTimeMate_Library.Data_Access_Layler.ListDAL objotListDAL = new eTimeMate_Library.Data_Access_Layler.ListDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        // Unlike the list boxes above, the combo boxes pass extra flags to GetItems_ComboBox; the
        // filter code later reads value 0, or the text "All", as "no filter".
        objotListDAL.GetItems_ComboBox("Category", drp_Category, "", true, (Session["objSystemUser"] as SystemUser).strCompanyIds, false, false);
    }
    void LoadEmploymentType()
    {
        eTimeMate_Library.Data_Access_Layler.ListDAL objotListDAL = new eTimeMate_Library.Data_Access_Layler.ListDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        objotListDAL.GetItems_ComboBox("EmploymentType", drp_EmploymentType, "", true, (Session["objSystemUser"] as SystemUser).strCompanyIds, false, false);
    }
    void LoadDesignation() 
    {
        eTimeMate_Library.Data_Access_Layler.ListDAL objotListDAL = new eTimeMate_Library.Data_Access_Layler.ListDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        objotListDAL.GetItems_ComboBox("Designation", drp_Designation, "", true, (Session["objSystemUser"] as SystemUser).strCompanyIds, false, false);

    }
    void LoadEmployeeLocation()
    {
        eTimeMate_Library.Data_Access_Layler.ListDAL objotListDAL = new eTimeMate_Library.Data_Access_Layler.ListDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        objotListDAL.GetItems_ComboBox("Location", drp_Location, "", true, (Session["objSystemUser"] as SystemUser).strCompanyIds, false, false);
    }
    /// <summary>
    /// Validation and result messages are shown in lbl_Message instead of a client-side alert.
    /// </summary>
    void MessageBox(string str)
    {
        lbl_Message.Text = str;
    }
    /// <summary>
    /// Runs the whole report flow: resolve employees, validate dates, optionally recalculate, build
    /// the shift rows, fill the header table and parameters, put them in session, then open the
    /// viewer. Each failed check writes a message and returns before any data is read.
    /// </summary>
    protected void btn_Generate_Click(object sender, EventArgs e)
    {
        eTimeMate_Library.Data_Access_Layler.DataGridDAL objDataGridDAL = new eTimeMate_Library.Data_Access_Layler.DataGridDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        Attendance.MonthlyMultiShiftBasicReportDataTable MonthlyMultiShiftBasicReportDataTableObj = new Attendance.MonthlyMultiShiftBasicReportDataTable();
        SystemUser objSu = Session["objSystemUser"] as SystemUser;
        // Element 0 of the returned array holds the comma-separated employee ids that match the
        // filter panel.
        string EmployeeIds = GetEmployeesIdsDepartmentIdsforMultishift()[0];
        if (EmployeeIds.EndsWith(","))
        {
            EmployeeIds = EmployeeIds.Remove(EmployeeIds.LastIndexOf(","));
        }

        // The check runs before the date checks, so an empty employee selection is reported first
        // even when the dates are also unset.
        if (EmployeeIds == "" || EmployeeIds == null)
        {
            MessageBox("No Employee exists");
            return;
        }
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
        if (EmployeeIds == "" || EmployeeIds == null)
        {
            MessageBox("No Employee exists.");
            return;
        }
        // Dates are compared without their time part, so the same day in both pickers is a valid
        // one-day range.
        if (dtp_FromDate.SelectedDate.Value.Date > dtp_ToDate.SelectedDate.Value.Date)
        {
            MessageBox("From Date should not be greater than To Date.");
            return;
        }
        // Only the To date is checked against today; a From date up to it is accepted.
        if (dtp_ToDate.SelectedDate.Value.Date > DateTime.Now.Date)
        {
            MessageBox("To Date should not be greater than Current Date.");
            return;
        }        
        // The range limit is enforced on the day difference returned by CommonFunction.DateDiff;
        // anything over 31 is refused.
        if (eTimeMate_Library.CommonFunction.DateDiff(eTimeMate_Library.DateInterval.Day, dtp_FromDate.SelectedDate.Value, dtp_ToDate.SelectedDate.Value) > (31))
        {
            MessageBox("This report can be generated for maximum 31 days.");
            return;
        }
        string MultiShiftAttendancelogs_filterexpression;
        // Recalculation runs before the logs are read, so the report reflects the freshly
        // calculated attendance.
        if (chk_IsRecalculateAttendance.Checked)
        {
            CalculateAttendance();
        }
        // The filter restricts logs to the chosen employees and to the whole date span, with dates
        // written as yyyy-MM-dd between # marks, and orders them by employee and then by date.
        MultiShiftAttendancelogs_filterexpression = "MultiShiftAttendanceLogs.EmployeeId in(" + EmployeeIds + ")" + " and AttendanceDate between #" + dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + "" + "# and #" + dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " # order by MultiShiftAttendanceLogs.EmployeeId,AttendanceDate";
        // The ids are passed again because the builder loops over them to make one row per
        // employee per shift; the dates it lays out come from the pickers, not from the filter
        // string.
        MonthlyMultiShiftBasicReportDataTableObj = LoadMonthlyMultiShiftBasicReportDataTable(MultiShiftAttendancelogs_filterexpression, EmployeeIds);
        // An empty table means no selected employee has a log row in the first shift table for the
        // range.
        if (MonthlyMultiShiftBasicReportDataTableObj.Rows.Count == 0)
        {
            MessageBox("No Attendance logs exists");
            return;
        }
        string ReportName = "Multi Shift Monthly Basic Report";
        GlobalReportViewerClass objGlobalReportViewerClass = new GlobalReportViewerClass();
        // The data source names must equal the dataset names in the report definition, or the
        // viewer will not bind the tables.
        objGlobalReportViewerClass.ReportDataSource1 = new ReportDataSource("MonthlyMultiShiftBasicReport", MonthlyMultiShiftBasicReportDataTableObj);
        MonthlyMultiShiftBasicReportDataTableObj.Dispose();
        // The header/footer table holds exactly one row with the report title, formatted date
        // range and the login name of the user who ran it.
        Attendance.ReportHeaderFooterDataTable ReportHeaderFooterDataTableObj = new Attendance.ReportHeaderFooterDataTable();
        Attendance.ReportHeaderFooterRow ReportHeaderFooterRowObj = ReportHeaderFooterDataTableObj.NewReportHeaderFooterRow();
        ReportHeaderFooterRowObj.ReportName = ReportName;
        ReportHeaderFooterRowObj.ReportFromDate = dtp_FromDate.SelectedDate.Value.ToString("dd-MMM-yyyy");
        ReportHeaderFooterRowObj.ReportToDate = dtp_ToDate.SelectedDate.Value.ToString("dd-MMM-yyyy");
        ReportHeaderFooterRowObj.LoginName = objSu.LoginName;
        ReportHeaderFooterDataTableObj.AddReportHeaderFooterRow(ReportHeaderFooterRowObj);
        objGlobalReportViewerClass.ReportDataSource2 = new ReportDataSource("ReportHeaderFooter", ReportHeaderFooterDataTableObj);
        objGlobalReportViewerClass.ReportName = ReportName;
        // RpGroupType passes the group-by choice as its display text, so the report must compare
        // against that text.
        ReportParameter reportParameterObj = new ReportParameter("RpGroupType", drp_GroupBy.Text);
        objGlobalReportViewerClass.objReportParameter = reportParameterObj;
        objGlobalReportViewerClass.ReportFormat = rbtn_ReportFormat.SelectedValue;
        objGlobalReportViewerClass.objReportParameterList = null;
        // Each header-text parameter carries a configured caption from appSettings, so the report
        // column titles match the labels on this page.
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
        objGlobalReportViewerClass.RpTeamHeaderText = RpTeamHeaderText; ReportParameter RpEmploymentTypeHeaderText = new ReportParameter("RpEmploymentTypeHeaderText", ConfigurationManager.AppSettings["EmploymentTypeCustomText"]);
        objGlobalReportViewerClass.RpEmploymentTypeHeaderText = RpEmploymentTypeHeaderText;
        ReportParameter RpDesignationHeaderText = new ReportParameter("RpDesignationHeaderText", ConfigurationManager.AppSettings["DesignationCustomText"]);
        objGlobalReportViewerClass.RpDesignationHeaderText = RpDesignationHeaderText;
        // The viewer reads the report from the session, as the other report pages store it.
        Session["ReportDataSource1Name"] = objGlobalReportViewerClass.ReportDataSource1.Name;
        Session["ReportDataSource1Value"] = objGlobalReportViewerClass.ReportDataSource1.Value;
        Session["ReportDataSource2Name"] = objGlobalReportViewerClass.ReportDataSource2.Name;
        Session["ReportDataSource2Value"] = objGlobalReportViewerClass.ReportDataSource2.Value;
        // The group-by parameter is the only report parameter written to the session in this
        // method.
        Session["ReportName"] = ReportName;
        Session["objReportParameter"] = reportParameterObj;
        // The window opens only after every session value is set, because the viewer page reads
        // them when it loads.
        OpenWindow();
    }
    /// <summary>
    /// Registers a startup script that runs when the response reaches the browser; the fixed window
    /// name makes repeated runs reuse the same popup window.
    /// </summary>
    void OpenWindow()
    {
        string url = "ReportViewer.aspx";
        string s = "window.open('" + url + "', 'popup_window');";

        ClientScript.RegisterStartupScript(this.GetType(),
       "script", s, true);
    }
    /// <summary>
    /// Fetches the nine per-shift log tables with the same filter, then for each employee builds
    /// one row per shift whose DayN columns follow the picker range. Shifts 1 and 2 are always
    /// attempted; shift n from 3 to 9 is added only when the selected shift count is above n-1.
    /// </summary>
    public Attendance.MonthlyMultiShiftBasicReportDataTable LoadMonthlyMultiShiftBasicReportDataTable(string MultiShiftAttendancelogs_filterExpression, string EmployeeIds)
    {
        // The selected shift count sets how many shift rows each employee gets; a value of 4, for
        // example, yields rows for shifts 1 to 4.
        int SelectedShiftLength = System.Convert.ToInt16(drp_ShowNoShifts.SelectedValue);
        Attendance.MonthlyMultiShiftBasicReportDataTable MonthlyReportMultiShiftbasicDataTableObj = new Attendance.MonthlyMultiShiftBasicReportDataTable();
        eTimeMate_Library.Data_Access_Layler.DataGridDAL objDataGridDAL = new eTimeMate_Library.Data_Access_Layler.DataGridDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        // All nine tables are queried whatever shift count is selected; only the gated blocks
        // below decide which of them are used.
        System.Data.DataTable AttendancelogsDT = objDataGridDAL.getDataGridRecords("MultiShiftAttendanceLogs1", MultiShiftAttendancelogs_filterExpression, "", "", "");
        System.Data.DataTable AttendancelogsDT1 = objDataGridDAL.getDataGridRecords("MultiShiftAttendanceLogs2", MultiShiftAttendancelogs_filterExpression, "", "", "");
        System.Data.DataTable AttendancelogsDT2 = objDataGridDAL.getDataGridRecords("MultiShiftAttendanceLogs3", MultiShiftAttendancelogs_filterExpression, "", "", "");
        System.Data.DataTable AttendancelogsDT3 = objDataGridDAL.getDataGridRecords("MultiShiftAttendanceLogs4", MultiShiftAttendancelogs_filterExpression, "", "", "");
        System.Data.DataTable AttendancelogsDT4 = objDataGridDAL.getDataGridRecords("MultiShiftAttendanceLogs5", MultiShiftAttendancelogs_filterExpression, "", "", "");
        System.Data.DataTable AttendancelogsDT5 = objDataGridDAL.getDataGridRecords("MultiShiftAttendanceLogs6", MultiShiftAttendancelogs_filterExpression, "", "", "");
        System.Data.DataTable AttendancelogsDT6 = objDataGridDAL.getDataGridRecords("MultiShiftAttendanceLogs7", MultiShiftAttendancelogs_filterExpression, "", "", "");
        System.Data.DataTable AttendancelogsDT7 = objDataGridDAL.getDataGridRecords("MultiShiftAttendanceLogs8", MultiShiftAttendancelogs_filterExpression, "", "", "");
        System.Data.DataTable AttendancelogsDT8 = objDataGridDAL.getDataGridRecords("MultiShiftAttendanceLogs9", MultiShiftAttendancelogs_filterExpression, "", "", "");
        // Blank entries, such as one left by a trailing comma, are skipped by the whitespace check
        // below.
        string[] EmpIds = EmployeeIds.Split(',');
        foreach (string EmpId in EmpIds)
        {
            if (!String.IsNullOrWhiteSpace(EmpId))
            {
                // DayCounter maps each calendar day to a column: for a range of 5 Mar to 7 Mar, 5
                // Mar fills Day1, 6 Mar Day2 and 7 Mar Day3.
                int DayCounter = 1;
                DateTime FromDateDateTime = dtp_FromDate.SelectedDate.Value.Date;
                DateTime ToDateDateTime = dtp_ToDate.SelectedDate.Value.Date;
                Attendance.MonthlyMultiShiftBasicReportRow dr = MonthlyReportMultiShiftbasicDataTableObj.NewMonthlyMultiShiftBasicReportRow();
                System.Data.DataRow[] EmployeeRow = AttendancelogsDT.Select("EmployeeId=" + EmpId);
                // CopyToDataTable throws InvalidOperationException when the array is empty, so an
                // employee with no log row in this shift table for the range is skipped.
                if (EmployeeRow.Length == 0)
                {
                    continue;
                }
                // Code and name come from the employee's first log row in this shift table.
                System.Data.DataTable EmployeeDateTable = EmployeeRow.CopyToDataTable();
                dr.EmployeeCode = EmployeeDateTable.Rows[0]["EmployeeCode"].ToString();
                dr.EmployeeName = EmployeeDateTable.Rows[0]["EmployeeName"].ToString();
                while (FromDateDateTime <= ToDateDateTime)
                {
                    // Rows are matched by comparing AttendanceDate with the day rendered through
                    // the default DateTime string form. If several rows match one day, each one
                    // overwrites the same DayN columns, so the last row wins; days with no row
                    // leave their columns unset.
                    foreach (System.Data.DataRow logrow in EmployeeDateTable.Select("AttendanceDate='" + FromDateDateTime + "'"))
                    {
                        FillMonthlyMultiShiftBasicReportRow(DayCounter, 1, FromDateDateTime, dr, logrow);
                    }
                    FromDateDateTime = FromDateDateTime.AddDays(1);
                    DayCounter = DayCounter + 1;
                }
                // The row is added even when no day matched, so the employee still shows with code
                // and name.
                MonthlyReportMultiShiftbasicDataTableObj.AddMonthlyMultiShiftBasicReportRow(dr);
                // The dates and counter are reset because the loop above left FromDateDateTime one
                // day past the To date.
                FromDateDateTime = dtp_FromDate.SelectedDate.Value.Date;
                ToDateDateTime = dtp_ToDate.SelectedDate.Value.Date;
                DayCounter = 1;
                Attendance.MonthlyMultiShiftBasicReportRow dr1 = MonthlyReportMultiShiftbasicDataTableObj.NewMonthlyMultiShiftBasicReportRow();
                System.Data.DataRow[] EmployeeRow1 = AttendancelogsDT1.Select("EmployeeId=" + EmpId);
                // continue moves on to the next employee, so a missing shift 2 entry also skips
                // shifts 3 to 9 for this employee, though the shift 1 row is already added.
                if (EmployeeRow1.Length == 0)
                {
                    continue;
                }
                System.Data.DataTable EmployeeDateTable1 = EmployeeRow1.CopyToDataTable();
                dr1.EmployeeCode = EmployeeDateTable1.Rows[0]["EmployeeCode"].ToString();
                dr1.EmployeeName = EmployeeDateTable1.Rows[0]["EmployeeName"].ToString();
                while (FromDateDateTime <= ToDateDateTime)
                {
                    foreach (System.Data.DataRow logrow in EmployeeDateTable1.Select("AttendanceDate='" + FromDateDateTime + "'"))
                    {
                        FillMonthlyMultiShiftBasicReportRow(DayCounter, 2, FromDateDateTime, dr1, logrow);
                    }
                    FromDateDateTime = FromDateDateTime.AddDays(1);
                    DayCounter = DayCounter + 1;
                }
                MonthlyReportMultiShiftbasicDataTableObj.AddMonthlyMultiShiftBasicReportRow(dr1);
                /* for 3rd Shift */
                if (SelectedShiftLength > 2)
                {
                    // Shift 3 repeats the shift 2 steps with the third table and source shift
                    // number 3; the blocks for shifts 4 to 9 follow the same pattern with their
                    // own table and number.
                    FromDateDateTime = dtp_FromDate.SelectedDate.Value.Date;
                    ToDateDateTime = dtp_ToDate.SelectedDate.Value.Date;
                    DayCounter = 1;
                    Attendance.MonthlyMultiShiftBasicReportRow dr2 = MonthlyReportMultiShiftbasicDataTableObj.NewMonthlyMultiShiftBasicReportRow();
                    System.Data.DataRow[] EmployeeRow2 = AttendancelogsDT2.Select("EmployeeId=" + EmpId);
                    if (EmployeeRow2.Length == 0)
                    {
                        // From here on, a missing entry in any higher shift table also ends
                        // processing of the current employee, leaving the rows already added in
                        // place.
                        continue;
                    }
                    System.Data.DataTable EmployeeDateTable2 = EmployeeRow2.CopyToDataTable();
                    dr2.EmployeeCode = EmployeeDateTable2.Rows[0]["EmployeeCode"].ToString();
                    dr2.EmployeeName = EmployeeDateTable2.Rows[0]["EmployeeName"].ToString();
                    while (FromDateDateTime <= ToDateDateTime)
                    {

                        foreach (System.Data.DataRow logrow in EmployeeDateTable2.Select("AttendanceDate='" + FromDateDateTime + "'"))
                        {
                            FillMonthlyMultiShiftBasicReportRow(DayCounter, 3, FromDateDateTime, dr2, logrow);
                        }
                        FromDateDateTime = FromDateDateTime.AddDays(1);
                        DayCounter = DayCounter + 1;
                    }
                    MonthlyReportMultiShiftbasicDataTableObj.AddMonthlyMultiShiftBasicReportRow(dr2);
                }
                /* for 4th shift */
                if (SelectedShiftLength > 3)
                {
                    FromDateDateTime = dtp_FromDate.SelectedDate.Value.Date;
                    ToDateDateTime = dtp_ToDate.SelectedDate.Value.Date;
                    DayCounter = 1;
                    Attendance.MonthlyMultiShiftBasicReportRow dr3 = MonthlyReportMultiShiftbasicDataTableObj.NewMonthlyMultiShiftBasicReportRow();
                    System.Data.DataRow[] EmployeeRow3 = AttendancelogsDT3.Select("EmployeeId=" + EmpId);
                    if (EmployeeRow3.Length == 0)
                    {
                        continue;
                    }
                    System.Data.DataTable EmployeeDateTable3 = EmployeeRow3.CopyToDataTable();
                    dr3.EmployeeCode = EmployeeDateTable3.Rows[0]["EmployeeCode"].ToString();
                    dr3.EmployeeName = EmployeeDateTable3.Rows[0]["EmployeeName"].ToString();
                    while (FromDateDateTime <= ToDateDateTime)
                    {

                        foreach (System.Data.DataRow logrow in EmployeeDateTable3.Select("AttendanceDate='" + FromDateDateTime + "'"))
                        {
                            FillMonthlyMultiShiftBasicReportRow(DayCounter, 4, FromDateDateTime, dr3, logrow);
                        }
                        FromDateDateTime = FromDateDateTime.AddDays(1);
                        DayCounter = DayCounter + 1;
                    }
                    MonthlyReportMultiShiftbasicDataTableObj.AddMonthlyMultiShiftBasicReportRow(dr3);
                }
                /* for 5th shift */
                if (SelectedShiftLength > 4)
                {
                    FromDateDateTime = dtp_FromDate.SelectedDate.Value.Date;
                    ToDateDateTime = dtp_ToDate.SelectedDate.Value.Date;
                    DayCounter = 1;
                    Attendance.MonthlyMultiShiftBasicReportRow dr4 = MonthlyReportMultiShiftbasicDataTableObj.NewMonthlyMultiShiftBasicReportRow();
                    System.Data.DataRow[] EmployeeRow4 = AttendancelogsDT4.Select("EmployeeId=" + EmpId);
                    if (EmployeeRow4.Length == 0)
                    {
                        continue;
                    }
                    System.Data.DataTable EmployeeDateTable4 = EmployeeRow4.CopyToDataTable();
                    dr4.EmployeeCode = EmployeeDateTable4.Rows[0]["EmployeeCode"].ToString();
                    dr4.EmployeeName = EmployeeDateTable4.Rows[0]["EmployeeName"].ToString();
                    while (FromDateDateTime <= ToDateDateTime)
                    {

                        foreach (System.Data.DataRow logrow in EmployeeDateTable4.Select("AttendanceDate='" + FromDateDateTime + "'"))
                        {
                            FillMonthlyMultiShiftBasicReportRow(DayCounter, 5, FromDateDateTime, dr4, logrow);
                        }
                        FromDateDateTime = FromDateDateTime.AddDays(1);
                        DayCounter = DayCounter + 1;
                    }
                    MonthlyReportMultiShiftbasicDataTableObj.AddMonthlyMultiShiftBasicReportRow(dr4);
                }
                /* for 6th shift */
                if (SelectedShiftLength > 5)
                {
                    FromDateDateTime = dtp_FromDate.SelectedDate.Value.Date;
                    ToDateDateTime = dtp_ToDate.SelectedDate.Value.Date;
                    DayCounter = 1;
                    Attendance.MonthlyMultiShiftBasicReportRow dr5 = MonthlyReportMultiShiftbasicDataTableObj.NewMonthlyMultiShiftBasicReportRow();
                    System.Data.DataRow[] EmployeeRow5 = AttendancelogsDT5.Select("EmployeeId=" + EmpId);
                    if (EmployeeRow5.Length == 0)
                    {
                        continue;
                    }
                    System.Data.DataTable EmployeeDateTable5 = EmployeeRow5.CopyToDataTable();
                    dr5.EmployeeCode = EmployeeDateTable5.Rows[0]["EmployeeCode"].ToString();
                    dr5.EmployeeName = EmployeeDateTable5.Rows[0]["EmployeeName"].ToString();
                    while (FromDateDateTime <= ToDateDateTime)
                    {

                        foreach (System.Data.DataRow logrow in EmployeeDateTable5.Select("AttendanceDate='" + FromDateDateTime + "'"))
                        {
                            FillMonthlyMultiShiftBasicReportRow(DayCounter, 6, FromDateDateTime, dr5, logrow);
                        }
                        FromDateDateTime = FromDateDateTime.AddDays(1);
                        DayCounter = DayCounter + 1;
                    }
                    MonthlyReportMultiShiftbasicDataTableObj.AddMonthlyMultiShiftBasicReportRow(dr5);
                }
                /* for 7th shift */
                if (SelectedShiftLength > 6)
                {
                    FromDateDateTime = dtp_FromDate.SelectedDate.Value.Date;
                    ToDateDateTime = dtp_ToDate.SelectedDate.Value.Date;
                    DayCounter = 1;
                    Attendance.MonthlyMultiShiftBasicReportRow dr6 = MonthlyReportMultiShiftbasicDataTableObj.NewMonthlyMultiShiftBasicReportRow();
                    System.Data.DataRow[] EmployeeRow6 = AttendancelogsDT6.Select("EmployeeId=" + EmpId);
                    if (EmployeeRow6.Length == 0)
                    {
                        continue;
                    }
                    System.Data.DataTable EmployeeDateTable6 = EmployeeRow6.CopyToDataTable();
                    dr6.EmployeeCode = EmployeeDateTable6.Rows[0]["EmployeeCode"].ToString();
                    dr6.EmployeeName = EmployeeDateTable6.Rows[0]["EmployeeName"].ToString();
                    while (FromDateDateTime <= ToDateDateTime)
                    {

                        foreach (System.Data.DataRow logrow in EmployeeDateTable6.Select("AttendanceDate='" + FromDateDateTime + "'"))
                        {
                            FillMonthlyMultiShiftBasicReportRow(DayCounter, 7, FromDateDateTime, dr6, logrow);
                        }
                        FromDateDateTime = FromDateDateTime.AddDays(1);
                        DayCounter = DayCounter + 1;
                    }
                    MonthlyReportMultiShiftbasicDataTableObj.AddMonthlyMultiShiftBasicReportRow(dr6);
                }
                /* for 8th shift */
                if (SelectedShiftLength > 7)
                {
                    FromDateDateTime = dtp_FromDate.SelectedDate.Value.Date;
                    ToDateDateTime = dtp_ToDate.SelectedDate.Value.Date;
                    DayCounter = 1;
                    Attendance.MonthlyMultiShiftBasicReportRow dr7 = MonthlyReportMultiShiftbasicDataTableObj.NewMonthlyMultiShiftBasicReportRow();
                    System.Data.DataRow[] EmployeeRow7 = AttendancelogsDT7.Select("EmployeeId=" + EmpId);
                    if (EmployeeRow7.Length == 0)
                    {
                        continue;
                    }
                    System.Data.DataTable EmployeeDateTable7 = EmployeeRow7.CopyToDataTable();
                    dr7.EmployeeCode = EmployeeDateTable7.Rows[0]["EmployeeCode"].ToString();
                    dr7.EmployeeName = EmployeeDateTable7.Rows[0]["EmployeeName"].ToString();
                    while (FromDateDateTime <= ToDateDateTime)
                    {

                        foreach (System.Data.DataRow logrow in EmployeeDateTable7.Select("AttendanceDate='" + FromDateDateTime + "'"))
                        {
                            FillMonthlyMultiShiftBasicReportRow(DayCounter, 8, FromDateDateTime, dr7, logrow);
                        }
                        FromDateDateTime = FromDateDateTime.AddDays(1);
                        DayCounter = DayCounter + 1;
                    }
                    MonthlyReportMultiShiftbasicDataTableObj.AddMonthlyMultiShiftBasicReportRow(dr7);
                }
                /* for 9th shift */
                if (SelectedShiftLength > 8)
                {
                    FromDateDateTime = dtp_FromDate.SelectedDate.Value.Date;
                    ToDateDateTime = dtp_ToDate.SelectedDate.Value.Date;
                    DayCounter = 1;
                    Attendance.MonthlyMultiShiftBasicReportRow dr8 = MonthlyReportMultiShiftbasicDataTableObj.NewMonthlyMultiShiftBasicReportRow();
                    System.Data.DataRow[] EmployeeRow8 = AttendancelogsDT8.Select("EmployeeId=" + EmpId);
                    if (EmployeeRow8.Length == 0)
                    {
                        continue;
                    }
                    System.Data.DataTable EmployeeDateTable8 = EmployeeRow8.CopyToDataTable();
                    dr8.EmployeeCode = EmployeeDateTable8.Rows[0]["EmployeeCode"].ToString();
                    dr8.EmployeeName = EmployeeDateTable8.Rows[0]["EmployeeName"].ToString();
                    while (FromDateDateTime <= ToDateDateTime)
                    {

                        foreach (System.Data.DataRow logrow in EmployeeDateTable8.Select("AttendanceDate='" + FromDateDateTime + "'"))
                        {
                            // The shift number passed here selects which set of source columns
                            // FillMonthlyMultiShiftBasicReportRow reads.
                            FillMonthlyMultiShiftBasicReportRow(DayCounter, 9, FromDateDateTime, dr8, logrow);
                        }
                        FromDateDateTime = FromDateDateTime.AddDays(1);
                        DayCounter = DayCounter + 1;
                    }
                    MonthlyReportMultiShiftbasicDataTableObj.AddMonthlyMultiShiftBasicReportRow(dr8);
                }
            }
        }
        // Rows appear grouped by employee and in ascending shift order within each employee,
        // following the loop order.
        return MonthlyReportMultiShiftbasicDataTableObj;
    }

    /// <summary>
    /// Copies one log row into the report row: i picks the DayN target columns and j picks the
    /// shift-specific source columns. For i = 3 and j = 2, Day3ShiftCode gets MultiShiftCode2,
    /// Day3Status gets MultiShift2StatusCode, and Day3InTime and Day3OutTime get
    /// MultiShiftId2InTime and MultiShiftId2OutTime.
    /// </summary>
    private void FillMonthlyMultiShiftBasicReportRow(int i, int j, DateTime FromDateDateTime, Attendance.MonthlyMultiShiftBasicReportRow objMonthlyMultiShiftBasicReportRow, System.Data.DataRow objMultiShiftAttendanceLogsDataRow)
    {
        // The day caption is written from the loop date, not from the log row, so it always
        // matches the column position.
        objMonthlyMultiShiftBasicReportRow["Day" + i] = FromDateDateTime.ToString("dd-MMM");
        objMonthlyMultiShiftBasicReportRow["Day" + i + "ShiftCode"] = objMultiShiftAttendanceLogsDataRow["MultiShiftCode" + j];
        objMonthlyMultiShiftBasicReportRow["Day" + i + "Status"] = objMultiShiftAttendanceLogsDataRow["MultiShift" + j + "StatusCode"];
        objMonthlyMultiShiftBasicReportRow["Day" + i + "InTime"] = objMultiShiftAttendanceLogsDataRow["MultiShiftId" + j + "InTime"];
        objMonthlyMultiShiftBasicReportRow["Day" + i + "OutTime"] = objMultiShiftAttendanceLogsDataRow["MultiShiftId" + j + "OutTime"];
    }
    /// <summary>
    /// Turns the filter panel into one filter expression and asks EmployeeDAL for the matching
    /// employee and department ids. Every clause is added with a trailing " and ", and the last
    /// "and" is cut off at the end. Index 0 holds the employee ids, index 1 the department ids, and
    /// index 2 is left unset.
    /// </summary>
    public string[] GetEmployeesIdsDepartmentIdsforMultishift()
    {
        string[] Ids = new string[3];
        string filterexpression = "";
        string EmployeeIds = "";
        string DepartmentIds = "";

        // Employee criteria are grouped in one parenthesised clause that always ends with
        // "EmployeeId>0", so the group never ends in a dangling "and".
        if (chk_FilterEmployee.Checked)
        {
            filterexpression = "(";
            if (txt_EmployeeCode.Text.Trim() != "")
            {
                // The exact-match option uses equality on the code; otherwise the code matches
                // anywhere as a substring. Quotes are doubled so the text stays inside the string
                // literal.
                if (chk_IsExcat.Checked)
                {
                    filterexpression = filterexpression + " EmployeeCode='" + txt_EmployeeCode.Text.Trim().Replace("'", "''") + "' and ";
                }
                else
                {
                    filterexpression = filterexpression + " EmployeeCode like '%" + txt_EmployeeCode.Text.Trim().Replace("'", "''") + "%' and ";
                }
            }
            if (txt_EmployeeName.Text.Trim() != "")
            {
                filterexpression = filterexpression + " EmployeeName like '%" + txt_EmployeeName.Text.Trim().Replace("'", "''") + "%' and ";
            }
            // Category value 0 means no category filter; a non-numeric selected value makes
            // Convert.ToInt32 throw.
            if (Convert.ToInt32(drp_Category.SelectedValue) != 0)
            {
                filterexpression = filterexpression + " CategoryId=" + drp_Category.SelectedValue.ToString() + " and ";
            }
            // Designation and employment type are filtered by the shown text and skipped when the
            // text is "All", while location is filtered by its value and skipped when that is "0".
            if (drp_Designation.SelectedItem.Text != "All")
            {
                filterexpression = filterexpression + " Designation='" + drp_Designation.Text.Replace("'", "''") + "' and ";
            }
            if (drp_Location.SelectedValue.ToString() != "0")
            {
                filterexpression = filterexpression + " Location='" + drp_Location.SelectedValue.Replace("'", "''") + "' and ";
            }
            if (drp_EmploymentType.SelectedItem.Text != "All")
            {
                filterexpression = filterexpression + " EmployementType='" + drp_EmploymentType.Text.Replace("'", "''") + "' and ";
            }


            // For example, a code of "A1" with exact match and no other criteria gives "(
            // EmployeeCode='A1' and  EmployeeId>0) and ".
            filterexpression = filterexpression + " EmployeeId>0" + ") and ";
        }
        if (chk_IsFilterDepartment.Checked)
        {
            // The regex keeps only digits and commas, and "0)" closes the list, so a hidden value
            // of "3,5," becomes "in (3,5,0)" and an empty one becomes "in (0)", which stays valid
            // syntax.
            filterexpression = filterexpression + "Employees.DepartmentId in (" + System.Text.RegularExpressions.Regex.Replace(hdn_Departments.Value ?? "", "[^0-9,]", "");
            filterexpression = filterexpression + "0) and ";
        }
        SystemUser objSu = HttpContext.Current.Session["objSystemUser"] as SystemUser;
        if (chk_IsFilterCompany.Checked)
        {
            filterexpression = filterexpression + "CompanyId in (" + System.Text.RegularExpressions.Regex.Replace(hdn_Companies.Value ?? "", "[^0-9,]", "");
            filterexpression = filterexpression + "0) and ";

        }
        else if (!Convert.ToBoolean(objSu.IsAdmin) && objSu.strCompanyIds != "")
        {
            // Without an explicit company filter, a non-admin user is still limited to their own
            // companies; an admin, or a user with no company ids, gets no company clause.
            filterexpression = filterexpression + " (CompanyId in (" + objSu.strCompanyIds + ")) and ";
        }
        // Cutting from the last "and" removes the trailing connector, since every branch ends with
        // "and ". If no filter is set, the expression stays empty and is passed as is.
        if (filterexpression != "")
        {
            if (filterexpression.LastIndexOf("and") > 0)
            {
                filterexpression = filterexpression.Remove(filterexpression.LastIndexOf("and"));
            }
        }
        eTimeMate_Library.Data_Access_Layler.EmployeeDAL objEmployeesDAL = new eTimeMate_Library.Data_Access_Layler.EmployeeDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        // The DAL returns both id lists through the ref arguments as comma-separated strings.
        objEmployeesDAL.GetEmployeeIdsDepartmentIds_MultiShift(filterexpression, ref EmployeeIds, ref DepartmentIds);
        // A trailing comma is removed so the lists can be placed directly inside "in (...)"
        // clauses.
        if (DepartmentIds != "" && DepartmentIds.EndsWith(","))
        {
            DepartmentIds = DepartmentIds.Remove(DepartmentIds.LastIndexOf(","));
        }
        if (EmployeeIds != "" && EmployeeIds.EndsWith(","))
        {
            EmployeeIds = EmployeeIds.Remove(EmployeeIds.LastIndexOf(","));
        }
        Ids[0] = EmployeeIds;
        Ids[1] = DepartmentIds;
        return Ids;
    }
    /// <summary>
    /// Recalculates multi-shift attendance employee by employee for the picker range and reports
    /// progress as it goes. It resolves the ids again through
    /// GetEmployeesIdsDepartmentIdsforMultishift, so it covers the same employees the report reads.
    /// It needs both dates to be set, which btn_Generate_Click checks before calling it.
    /// </summary>
    public void CalculateAttendance()
    {
        string[] Ids = GetEmployeesIdsDepartmentIdsforMultishift();
        string EmployeeIds = Ids[0];
        string DepartmentIds = Ids[1];
        {
            string FromDateString;
            string ToDateString;
            // The times 00:00 and 23:59 make the range cover the whole of both the first and the
            // last day.
            FromDateString = dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 00:00";
            ToDateString = dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 23:59";
            eTimeMate_Library.Data_Access_Layler.CalculateAttendance_MultiShift objCalculateAttendance = new eTimeMate_Library.Data_Access_Layler.CalculateAttendance_MultiShift(FromDateString, ToDateString, DepartmentIds, EmployeeIds, new TenantDbContext(), HttpContext.Current.Session["objSystemUser"] as SystemUser);

            // The primary bar is set to complete at once; the per-employee progress is shown
            // through the secondary percentage.
            progress.PrimaryTotal = 1;
            progress.PrimaryValue = 1;
            progress.PrimaryPercent = 100;
            double RowsCounter = 0;
            foreach (string EmpId in EmployeeIds.Split(new char[] { ',' }))
            {
                DateTime FromDateDateTime = Convert.ToDateTime(FromDateString);
                DateTime ToDateDateTime = Convert.ToDateTime(ToDateString);

                if (EmpId != "")
                {
                    // When the browser has disconnected, the response is ended and the loop is
                    // left, so no further employees are recalculated.
                    if (!Response.IsClientConnected)
                    {
                        Response.End();
                        break;
                    }

                    // The same calculator instance is reused for every employee, and each call
                    // passes the full date range.
                    objCalculateAttendance.CalculateEmployeeAttendance(FromDateString, ToDateString, EmpId);
                }

                FromDateDateTime = FromDateDateTime.AddDays(1);

                RowsCounter = RowsCounter + 1;

                // RowsCounter is a double, so the division is not truncated: with 4 ids, the
                // second one gives 2 / 4 * 100 = 50. Blank entries are counted too, so the total
                // includes them.
                int percentage = (int)(RowsCounter / EmployeeIds.Split(',').Length * 100);
                progress.SecondaryPercent = percentage;
                progress.CurrentOperationText = "Calculating Attendance.." + percentage + " %";
                // The estimate falls in steps of 100 per percent left, for example 5000 at 50
                // percent.
                progress.TimeEstimated = (100 - percentage) * 100;
            }
            // OperationComplete tells the progress display that the work has finished.
            progress.OperationComplete = true;
            // Clearing the box means the next Generate click skips recalculation unless the user
            // checks it again.
            chk_IsRecalculateAttendance.Checked = false;
        }
    }

    protected void btn_Close_Click(object sender, EventArgs e)
    {
        // The script finds the MonthlyDialog client object and closes it after the client
        // application loads, then removes its own load handler so the close runs only once.
        var script = "function f(){$find(\"" + MonthlyDialog.ClientID + "\").close(); Sys.Application.remove_load(f);}Sys.Application.add_load(f);";
        ScriptManager.RegisterStartupScript(Page, Page.GetType(), "ShowRadWindow", script, true);

    }
}
