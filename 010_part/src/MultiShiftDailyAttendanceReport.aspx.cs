/*
 * Provides a Web Forms page for multi-shift daily attendance reports. The user picks employee
 * filters and a date range, can recalculate attendance first, and gets one of three report tables
 * handed to a separate viewer page. The first request fills the filter lists through ListDAL and
 * sets both dates to today. On Generate, GetEmployeesIdsDepartmentIdsforMultishift turns the
 * filters into a comma list of employee ids, the inputs are checked, and one of three loaders
 * reads nine per-shift result sets through DataGridDAL into a typed table. That table, a
 * header/footer row and report parameters are gathered in a GlobalReportViewerClass, copied into
 * Session, and a startup script opens ReportViewer.aspx to read them back. Almost every step reads
 * the SystemUser stored in Session["objSystemUser"].
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using eTimeMate_Library;
using eTimeMate_Library.Data_Access_Layler;
using eTimeMate_Library.ClassObj;
using Microsoft.Reporting.WebForms;
using Telerik.Web.UI;

public partial class Reports_MultiShiftDailyAttendanceReport : System.Web.UI.Page
{
    /// <summary>
    /// Captured when the page object is constructed. CalculateAttendance writes its percentages and
    /// status text here so a Telerik progress display can follow the recalculation during the same
    /// postback. The page itself never reads the values back.
    /// </summary>
    private RadProgressContext progress = RadProgressContext.Current;

    /// <summary>
    /// Does its setup only on the first request. On postbacks the filter controls keep the user's
    /// choices through view state, and reloading the lists here would reset those selections before
    /// the click handler reads them.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // Applies the configurable entity names before the lists are filled. The same
            // appSettings keys later supply the report header parameters, so the form labels and
            // report headings use the same wording.
            SetLableText();
            // Each Load method asks ListDAL for one list, scoped by the current user's
            // strCompanyIds. The list values become the filter inputs read in
            // GetEmployeesIdsDepartmentIdsforMultishift.
            LoadCompany();
            LoadDepartment();
            LoadCategory();
            LoadEmploymentType();
            LoadDesignation();
            LoadEmployeeLocation();
            // Both dates default to today. That pair passes every date check in
            // btn_Generate_OnClick: from is not after to, to is not in the future, and the span is
            // zero days.
            dtp_FromDate.SelectedDate = DateTime.Now.Date;
            dtp_ToDate.SelectedDate = DateTime.Now.Date;
            // The client handler disables the button and then posts back explicitly through
            // GetPostBackEventReference. Browsers do not submit a disabled button, so without the
            // explicit postback call the server would never raise btn_Generate_OnClick. The
            // disable stops repeat clicks while a long recalculation is running. It is wired only
            // on the first request, and the attribute is not set again on later requests.
            btn_Generate.Attributes.Add("onclick", " this.disabled = true; " + ClientScript.GetPostBackEventReference(btn_Generate, null) + ";");
        }

    }

    /// <summary>
    /// Reads each label from an appSettings key. A missing single key leaves that label with null
    /// text. Composite labels such as category and designation still join with a space, so two
    /// missing keys produce a single space. The "Filter " prefix on the two checkboxes stays in
    /// place whatever the key returns.
    /// </summary>
    private void SetLableText()
    {
        // These keys use the same names as the ReportParameter values built in
        // btn_Generate_OnClick, so one configuration change renames both the form and the report
        // headings.
        lbl_EmployeeCode.Text = ConfigurationManager.AppSettings["EmployeeCodeCustomText"];
        lbl_EmployeeName.Text = ConfigurationManager.AppSettings["EmployeeNameCustomText"];
        lbl_EmployeeCategory.Text = ConfigurationManager.AppSettings["EmployeeCustomText"] + " " + ConfigurationManager.AppSettings["CategoryCustomText"];
        lbl_EmployeeDesignation.Text = ConfigurationManager.AppSettings["EmployeeCustomText"] + " " + ConfigurationManager.AppSettings["DesignationCustomText"];
        lbl_EmploymentType.Text = ConfigurationManager.AppSettings["EmploymentTypeCustomText"];
        chk_IsFilterCompany.Text = "Filter " + ConfigurationManager.AppSettings["CompanyCustomText"];
        chk_IsFilterDepartment.Text = "Filter " + ConfigurationManager.AppSettings["DepartmentCustomText"];
    }

    /// <summary>
    /// Runs the whole report request in a fixed order. It resolves employee ids, validates dates,
    /// optionally recalculates attendance, loads the chosen report table, builds the header row and
    /// parameters, stores everything in Session and opens the viewer window. Any validation failure
    /// writes a message to lbl_Message and returns before Session is touched, so the viewer is not
    /// opened and the previous report's Session values remain.
    /// </summary>
    protected void btn_Generate_OnClick(object sender, EventArgs e)
    {
        DataGridDAL objDataGridDAL = new DataGridDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        Attendance.WorkDurationDataTable objWorkDurationDataTable = new Attendance.WorkDurationDataTable();
        // Its LoginName is written into the header/footer row further down, so the session user
        // must be present by then.
        SystemUser objSystemUser = Session["objSystemUser"] as SystemUser;
        // Only index 0, the employee id list, is used here. The department list at index 1 is used
        // by CalculateAttendance, which calls the same method again.
        string strEmployeeIds = GetEmployeesIdsDepartmentIdsforMultishift()[0];
        // Drops a trailing comma so the list can go straight inside the in(...) clause of the
        // filter expression. For example, "5,9," becomes "5,9".
        if (strEmployeeIds.EndsWith(","))
        {
            strEmployeeIds = strEmployeeIds.Remove(strEmployeeIds.LastIndexOf(","));
        }
        // An empty list means no employee matched the filters. The method stops here so it never
        // builds an empty in() clause.
        if (strEmployeeIds == "" || strEmployeeIds == null)
        {
            MessageBox("No Employee exists");
            return;
        }
        // The date pickers expose nullable SelectedDate values. Both are checked before any .Value
        // access below, because reading Value on an empty selection would throw.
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
        if (strEmployeeIds == "" || strEmployeeIds == null)
        {
            MessageBox("No Employee exists.");
            return;
        }
        // Compares only the Date parts, so times on the picked values cannot make equal days look
        // out of order.
        if (dtp_FromDate.SelectedDate.Value.Date > dtp_ToDate.SelectedDate.Value.Date)
        {
            MessageBox("From Date should not be greater than To Date.");
            return;
        }
        // The upper bound is today's date on the web server's clock.
        if (dtp_ToDate.SelectedDate.Value.Date > DateTime.Now.Date)
        {
            MessageBox("To Date should not be greater than Current Date.");
            return;
        }
        // Caps the range using the day difference returned by CommonFunction.DateDiff. Anything
        // above 31 is rejected before any recalculation or data loading starts, which bounds the
        // work done per request.
        if (CommonFunction.DateDiff(DateInterval.Day, dtp_FromDate.SelectedDate.Value, dtp_ToDate.SelectedDate.Value) > 31)
        {
            MessageBox("This report can be generated for maximum 31 days.");
            return;
        }
        // Recalculation runs before any report data is read, so the report reflects freshly
        // computed rows. CalculateAttendance resolves the employee filter again itself and
        // unchecks this box when it finishes.
        if (chk_IsRecalculateAttendance.Checked == true)
        {
            CalculateAttendance();
        }

        GlobalReportViewerClass objGlobalReportViewerClass = new GlobalReportViewerClass();
        // Builds one filter shared by all nine per-shift sources. It restricts to the chosen
        // employee ids and the inclusive date range, with dates written as #yyyy-MM-dd#, and
        // appends an order by on employee id then date. With ids "5,9" the start reads
        // "MultiShiftAttendanceLogs.EmployeeId in(5,9) and AttendanceDate between #…". The
        // detailed and basic loaders pair rows from the nine sources by position, so they depend
        // on this shared ordering.
        string strrptDailyAttendanceMultiShift_filterExpression = "MultiShiftAttendanceLogs.EmployeeId in(" + strEmployeeIds + ") and AttendanceDate between #" + dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + "# and #" + dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " # order by MultiShiftAttendanceLogs.EmployeeId,AttendanceDate";
        // The report type is chosen by exact dropdown text. These three strings must match the
        // dropdown items character for character; the name lookup further down compares trimmed
        // text instead.
        if (drp_ReportType.Text == "Daily Attendance Detailed Report")
        {
            // Detailed report: one row per employee-day, with all nine shift slots spread across
            // columns.
            Attendance.DailyAttendanceMultiShiftDataTable dtrptDailyAttendanceDataTable = LoadDailyAttendanceDatatable(strrptDailyAttendanceMultiShift_filterExpression);
            // Stops with a message when the filter matches no attendance rows, so no viewer window
            // opens for an empty report.
            if (dtrptDailyAttendanceDataTable.Rows.Count == 0)
            {
                MessageBox("No Attendance logs exists");
                return;
            }
            // A ReportDataSource name has to match a dataset name in the report definition. Each
            // report type therefore pairs its table with its own dataset name.
            objGlobalReportViewerClass.ReportDataSource1 = new ReportDataSource("DailyAttendanceMultiShift", dtrptDailyAttendanceDataTable);
            dtrptDailyAttendanceDataTable.Dispose();
        }
        else if (drp_ReportType.Text == "Daily Attendance Basic Report")
        {
            // Basic report: one row per employee-day, with each shift condensed into a single
            // multi-line text cell.
            Attendance.DailyAttendanceMultiShiftBasicDataTable dtrptDailyAttendanceBasicDatatable = LoadDailyAttendanceMultiShiftBasicDataTable(strrptDailyAttendanceMultiShift_filterExpression);
            if (dtrptDailyAttendanceBasicDatatable.Rows.Count == 0)
            {
                MessageBox("No Attendance logs exists");
                return;
            }
            objGlobalReportViewerClass.ReportDataSource1 = new ReportDataSource("DailyAttendanceMultiShiftBasic", dtrptDailyAttendanceBasicDatatable);
            dtrptDailyAttendanceBasicDatatable.Dispose();
        }
        else if (drp_ReportType.Text == "Daily Attendance Report")
        {
            // Main report: one row per shift slot per employee-day, stacked vertically instead of
            // spread across columns.
            Attendance.DailyAttendanceMultiShift_MainDataTable dtrptDailyAttendanceMainDatatable = LoadDailyAttendanceMultiShift_MainDatatable(strrptDailyAttendanceMultiShift_filterExpression);
            if (dtrptDailyAttendanceMainDatatable.Rows.Count == 0)
            {
                MessageBox("No Attendance logs exists");
                return;
            }
            objGlobalReportViewerClass.ReportDataSource1 = new ReportDataSource("DailyAttendanceMultiShift_Main", dtrptDailyAttendanceMainDatatable);
            dtrptDailyAttendanceMainDatatable.Dispose();
        }

        // The report title is derived from the trimmed dropdown text. The same string goes into
        // the header/footer row and into ReportName on the viewer object.
        string strReportName = "";
        if (drp_ReportType.Text.Trim() == "Daily Attendance Detailed Report")
        {
            strReportName = "Daily Attendance Multi Shift Detailed Report";
        }
        else if (drp_ReportType.Text.Trim() == "Daily Attendance Basic Report")
        {
            strReportName = "Daily Attendance Multi Shift Basic Report";
        }
        else if (drp_ReportType.Text.Trim() == "Daily Attendance Report")
        {
            strReportName = "Daily Attendance Multi Shift Report";
        }

        // Builds a one-row table for page headers and footers. It holds the report title, both
        // dates formatted dd-MMM-yyyy and the login name of the session user. It is bound as the
        // second data source under the dataset name "ReportHeaderFooter".
        Attendance.ReportHeaderFooterDataTable dtReportHeaderFooter = new Attendance.ReportHeaderFooterDataTable();
        Attendance.ReportHeaderFooterRow drHeaderFooter = dtReportHeaderFooter.NewReportHeaderFooterRow();
        drHeaderFooter.ReportName = strReportName;
        drHeaderFooter.ReportFromDate = dtp_FromDate.SelectedDate.Value.ToString("dd-MMM-yyyy");
        drHeaderFooter.ReportToDate = dtp_ToDate.SelectedDate.Value.ToString("dd-MMM-yyyy");
        drHeaderFooter.LoginName = objSystemUser.LoginName;
        dtReportHeaderFooter.AddReportHeaderFooterRow(drHeaderFooter);
        objGlobalReportViewerClass.ReportDataSource2 = new ReportDataSource("ReportHeaderFooter", dtReportHeaderFooter);

        objGlobalReportViewerClass.ReportName = strReportName;

        // Passes the group-by dropdown's text to the report as RpGroupType. The value is the
        // visible text, not a separate item value.
        ReportParameter objRptParameter0 = new ReportParameter("RpGroupType", drp_GroupBy.Text);
        objGlobalReportViewerClass.objReportParameter = objRptParameter0;
        // The output format comes from the selected value of the format radio list and is carried
        // on the viewer object.
        objGlobalReportViewerClass.ReportFormat = rbtn_ReportFormat.SelectedValue;

        // Only the individual parameter properties are used on this page. The list form is left
        // null.
        objGlobalReportViewerClass.objReportParameterList = null;

        // Ten header-text parameters follow, each filled from an appSettings key that matches the
        // form labels. A ReportParameter object is created even when the key is missing, so every
        // one of these properties is non-null when SetAllSessionParameter checks them.
        ReportParameter objRptParameter1 = new ReportParameter("RpEmployeeHeaderText", ConfigurationManager.AppSettings["EmployeeCustomText"]);
        objGlobalReportViewerClass.RpEmployeeHeaderText = objRptParameter1;

        ReportParameter objRptParameter2 = new ReportParameter("RpEmpCodeHeaderText", ConfigurationManager.AppSettings["EmployeeCodeCustomText"]);
        objGlobalReportViewerClass.RpEmpCodeHeaderText = objRptParameter2;

        ReportParameter objRptParameter3 = new ReportParameter("RpEmpNameHeaderText", ConfigurationManager.AppSettings["EmployeeNameCustomText"]);
        objGlobalReportViewerClass.RpEmpNameHeaderText = objRptParameter3;


        ReportParameter objRptParameter5 = new ReportParameter("RpCompanyHeaderText", ConfigurationManager.AppSettings["CompanyCustomText"]);
        objGlobalReportViewerClass.RpCompanyHeaderText = objRptParameter5;

        ReportParameter objRptParameter6 = new ReportParameter("RpDepartmentHeaderText", ConfigurationManager.AppSettings["DepartmentCustomText"]);
        objGlobalReportViewerClass.RpDepartmentHeaderText = objRptParameter6;

        ReportParameter objRptParameter7 = new ReportParameter("RpCategoryHeaderText", ConfigurationManager.AppSettings["CategoryCustomText"]);
        objGlobalReportViewerClass.RpCategoryHeaderText = objRptParameter7;

        ReportParameter objRptParameter8 = new ReportParameter("RpGradeHeaderText", ConfigurationManager.AppSettings["GradeCustomText"]);
        objGlobalReportViewerClass.RpGradeHeaderText = objRptParameter8;

        ReportParameter objRptParameter9 = new ReportParameter("RpTeamHeaderText", ConfigurationManager.AppSettings["TeamCustomText"]);
        objGlobalReportViewerClass.RpTeamHeaderText = objRptParameter9;

        ReportParameter objRptParameter10 = new ReportParameter("RpEmploymentTypeHeaderText", ConfigurationManager.AppSettings["EmploymentTypeCustomText"]);
        objGlobalReportViewerClass.RpEmploymentTypeHeaderText = objRptParameter10;

        ReportParameter objRptParameter11 = new ReportParameter("RpDesignationHeaderText", ConfigurationManager.AppSettings["DesignationCustomText"]);
        objGlobalReportViewerClass.RpDesignationHeaderText = objRptParameter11;

        SettingsDAL objSettingsDAL = new SettingsDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        objSettingsDAL.GetSettingsScalerStr("MasterSettings", "ClientName", "");

        // Session must be filled before the popup script runs in the browser, because the viewer
        // page reads these values on its own request.
        SetAllSessionParameter(objGlobalReportViewerClass);
        OpenWindow();
    }

    /// <summary>
    /// Copies the viewer settings into fixed Session keys that the viewer page reads. Data source 1
    /// and the report name are written unconditionally. Data source 2 and each parameter are
    /// written only when non-null, so a key skipped here keeps whatever an earlier report in the
    /// same session stored under it.
    /// </summary>
    private void SetAllSessionParameter(GlobalReportViewerClass objGlobalReportViewerClass)
    {
        // ReportDataSource1 is dereferenced without a check, so one of the three report branches
        // must have set it before this call.
        Session["ReportDataSource1Name"] = objGlobalReportViewerClass.ReportDataSource1.Name;
        // A DataView is flattened with ToTable so Session holds a standalone table. The three
        // loaders on this page return typed DataTables, which take the else branch and are stored
        // as they are.
        if (objGlobalReportViewerClass.ReportDataSource1.Value is DataView)
        {
            Session["ReportDataSource1Value"] = ((System.Data.DataView)(objGlobalReportViewerClass.ReportDataSource1.Value)).ToTable();
        }
        else
        {
            Session["ReportDataSource1Value"] = objGlobalReportViewerClass.ReportDataSource1.Value;
        }
        // The header/footer source is optional in general. This page sets it for every report.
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
    /// Opens the viewer in a window named popup_window. Browsers reuse a window with the same name,
    /// so repeated reports load into the same popup instead of opening new ones.
    /// </summary>
    private void OpenWindow()
    {
        string url = "ReportViewer.aspx";
        string s = "window.open('" + url + "', 'popup_window');";
        // The fixed key "script" means only the first registration with this type and key in a
        // request is emitted.
        ClientScript.RegisterStartupScript(GetType(), "script", s, true);
    }
    //Detailed Report
    public Attendance.DailyAttendanceMultiShiftDataTable LoadDailyAttendanceDatatable(string MultiShiftAttendancelogs_filterExpression)
    {
        // Runs the same filter against nine sources, MultiShiftAttendanceLogs1 to 9, one per shift
        // slot. It walks source 1 and, for its row i, reads row i of every other source. The
        // sources must return the same number of rows in the same employee/date order; a shorter
        // source makes Rows[itmpCnt] throw, and nothing checks that paired rows describe the same
        // employee and day.
        Attendance.DailyAttendanceMultiShiftDataTable dtReport = new Attendance.DailyAttendanceMultiShiftDataTable();
        DataGridDAL objDataGridDAL = new DataGridDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        //Attendancelogs1
        DataTable dtAttendancelogs1 = objDataGridDAL.getDataGridRecords("MultiShiftAttendanceLogs1", MultiShiftAttendancelogs_filterExpression, "", "", "");
        //Attendancelogs2
        DataTable dtAttendancelogs2 = objDataGridDAL.getDataGridRecords("MultiShiftAttendanceLogs2", MultiShiftAttendancelogs_filterExpression, "", "", "");
        //Attendancelogs3
        DataTable dtAttendancelogs3 = objDataGridDAL.getDataGridRecords("MultiShiftAttendanceLogs3", MultiShiftAttendancelogs_filterExpression, "", "", "");
        //Attendancelogs4
        DataTable dtAttendancelogs4 = objDataGridDAL.getDataGridRecords("MultiShiftAttendanceLogs4", MultiShiftAttendancelogs_filterExpression, "", "", "");
        //Attendancelogs5
        DataTable dtAttendancelogs5 = objDataGridDAL.getDataGridRecords("MultiShiftAttendanceLogs5", MultiShiftAttendancelogs_filterExpression, "", "", "");
        //Attendancelogs6
        DataTable dtAttendancelogs6 = objDataGridDAL.getDataGridRecords("MultiShiftAttendanceLogs6", MultiShiftAttendancelogs_filterExpression, "", "", "");
        //Attendancelogs7
        DataTable dtAttendancelogs7 = objDataGridDAL.getDataGridRecords("MultiShiftAttendanceLogs7", MultiShiftAttendancelogs_filterExpression, "", "", "");
        //Attendancelogs8
        DataTable dtAttendancelogs8 = objDataGridDAL.getDataGridRecords("MultiShiftAttendanceLogs8", MultiShiftAttendancelogs_filterExpression, "", "", "");
        //Attendancelogs9
        DataTable dtAttendancelogs9 = objDataGridDAL.getDataGridRecords("MultiShiftAttendanceLogs9", MultiShiftAttendancelogs_filterExpression, "", "", "");
        // The position counter into sources 2 to 9. It moves in step with the foreach over source
        // 1 and is incremented after the row is added.
        int itmpCnt = 0;
        foreach (DataRow dr1 in dtAttendancelogs1.Rows)
        {
            Attendance.DailyAttendanceMultiShiftRow dr = dtReport.NewDailyAttendanceMultiShiftRow();
            // The date column must hold a value Convert.ToDateTime accepts. It is stored as text
            // in dd-MMM-yyyy form, so the report table does not sort it as a date.
            dr.AttendanceDate = Convert.ToDateTime(dr1["AttendanceDate"]).ToString("dd-MMM-yyyy");
            // ToString on a DBNull column gives an empty string, so missing values appear blank
            // rather than failing.
            dr.EmployeeCode = dr1["EmployeeCode"].ToString();
            dr.EmployeeName = dr1["EmployeeName"].ToString();
            dr.Designation = dr1["Designation"].ToString();
            dr.EmployementType = dr1["EmployementType"].ToString();
            dr.Location = dr1["Location"].ToString();
            dr.Grade = dr1["Grade"].ToString();
            dr.Team = dr1["Team"].ToString();
            dr.CompanyFName = dr1["CompanyFName"].ToString();
            dr.DepartmentSName = dr1["DepartmentSName"].ToString();
            //MultiShift1
            dr.MultiShiftId1 = dr1["MultiShiftId1"].ToString();
            dr.MultiShiftName1 = dr1["MultiShiftName1"].ToString();
            dr.MultiShiftCode1 = dr1["MultiShiftCode1"].ToString();
            dr.MultiShift1BeginTime = dr1["MultiShift1BeginTime"].ToString();
            dr.MultiShift1EndTime = dr1["MultiShift1EndTime"].ToString();
            // The punch records field is carried through as its string form. This page does no
            // parsing of individual punches.
            dr.MultiShift1PunchRecords = dr1["MultiShift1PunchRecords"].ToString();
            //MultiShift1 From MultiShiftAttendanceLogs
            dr.MultiShiftId1InTime = dr1["MultiShiftId1InTime"].ToString();
            dr.MultiShiftId1InDeviceId = dr1["MultiShiftId1InDeviceId"].ToString();
            dr.MultiShiftId1InDeviceName = dr1["MultiShiftId1InDeviceName"].ToString();
            dr.MultiShiftId1OutTime = dr1["MultiShiftId1OutTime"].ToString();
            dr.MultiShiftId1OutDeviceId = dr1["MultiShiftId1OutDeviceId"].ToString();
            dr.MultiShiftId1OutDeviceName = dr1["MultiShiftId1OutDeviceName"].ToString();
            // Duration, late-by and early-by are copied as strings, whatever format the source
            // uses. No arithmetic is done on them here.
            dr.MultiShiftId1Duration = dr1["MultiShiftId1Duration"].ToString();
            dr.MultiShiftId1LateBy = dr1["MultiShiftId1LateBy"].ToString();
            dr.MultiShiftId1EarlyBy = dr1["MultiShiftId1EarlyBy"].ToString();
            dr.MultiShift1Remarks = dr1["MultiShift1Remarks"].ToString();
            dr.MultiShift1StatusCode = dr1["MultiShift1StatusCode"].ToString();
            dr.MultiShift1DetailedStatusCode = dr1["MultiShift1DetailedStatusCode"].ToString();
            dr.MultiShift1Status = dr1["MultiShift1Status"].ToString();
            dr.MultiShift1DetailedStatus = dr1["MultiShift1DetailedStatus"].ToString();

            //MultiShift2
            dr.MultiShiftId2 = dtAttendancelogs2.Rows[itmpCnt]["MultiShiftId2"].ToString();
            dr.MultiShiftName2 = dtAttendancelogs2.Rows[itmpCnt]["MultiShiftName2"].ToString();
            dr.MultiShiftCode2 = dtAttendancelogs2.Rows[itmpCnt]["MultiShiftCode2"].ToString();
            dr.MultiShift2BeginTime = dtAttendancelogs2.Rows[itmpCnt]["MultiShift2BeginTime"].ToString();
            dr.MultiShift2EndTime = dtAttendancelogs2.Rows[itmpCnt]["MultiShift2EndTime"].ToString();
            dr.MultiShift2PunchRecords = dtAttendancelogs2.Rows[itmpCnt]["MultiShift2PunchRecords"].ToString();
            //MultiShift2 From MultiShiftAttendanceLogs
            dr.MultiShiftId2InTime = dtAttendancelogs2.Rows[itmpCnt]["MultiShiftId2InTime"].ToString();
            dr.MultiShiftId2InDeviceId = dtAttendancelogs2.Rows[itmpCnt]["MultiShiftId2InDeviceId"].ToString();
            dr.MultiShiftId2InDeviceName = dtAttendancelogs2.Rows[itmpCnt]["MultiShiftId2InDeviceName"].ToString();
            dr.MultiShiftId2OutTime = dtAttendancelogs2.Rows[itmpCnt]["MultiShiftId2OutTime"].ToString();
            dr.MultiShiftId2OutDeviceId = dtAttendancelogs2.Rows[itmpCnt]["MultiShiftId2OutDeviceId"].ToString();
            dr.MultiShiftId2OutDeviceName = dtAttendancelogs2.Rows[itmpCnt]["MultiShiftId2OutDeviceName"].ToString();
            dr.MultiShiftId2Duration = dtAttendancelogs2.Rows[itmpCnt]["MultiShiftId2Duration"].ToString();
            dr.MultiShiftId2LateBy = dtAttendancelogs2.Rows[itmpCnt]["MultiShiftId2LateBy"].ToString();
            dr.MultiShiftId2EarlyBy = dtAttendancelogs2.Rows[itmpCnt]["MultiShiftId2EarlyBy"].ToString();
            dr.MultiShift2Remarks = dtAttendancelogs2.Rows[itmpCnt]["MultiShift2Remarks"].ToString();
            dr.MultiShift2StatusCode = dtAttendancelogs2.Rows[itmpCnt]["MultiShift2StatusCode"].ToString();
            dr.MultiShift2DetailedStatusCode = dtAttendancelogs2.Rows[itmpCnt]["MultiShift2DetailedStatusCode"].ToString();
            dr.MultiShift2Status = dtAttendancelogs2.Rows[itmpCnt]["MultiShift2Status"].ToString();
            dr.MultiShift2DetailedStatus = dtAttendancelogs2.Rows[itmpCnt]["MultiShift2DetailedStatus"].ToString();
            //MultiShift3
            dr.MultiShiftId3 = dtAttendancelogs3.Rows[itmpCnt]["MultiShiftId3"].ToString();
            dr.MultiShiftName3 = dtAttendancelogs3.Rows[itmpCnt]["MultiShiftName3"].ToString();
            dr.MultiShiftCode3 = dtAttendancelogs3.Rows[itmpCnt]["MultiShiftCode3"].ToString();
            dr.MultiShift3BeginTime = dtAttendancelogs3.Rows[itmpCnt]["MultiShift3BeginTime"].ToString();
            dr.MultiShift3EndTime = dtAttendancelogs3.Rows[itmpCnt]["MultiShift3EndTime"].ToString();
            dr.MultiShift3PunchRecords = dtAttendancelogs3.Rows[itmpCnt]["MultiShift3PunchRecords"].ToString();
            //MultiShift3 From MultiShiftAttendanceLogs
            dr.MultiShiftId3InTime = dtAttendancelogs3.Rows[itmpCnt]["MultiShiftId3InTime"].ToString();
            dr.MultiShiftId3InDeviceId = dtAttendancelogs3.Rows[itmpCnt]["MultiShiftId3InDeviceId"].ToString();
            dr.MultiShiftId3InDeviceName = dtAttendancelogs3.Rows[itmpCnt]["MultiShiftId3InDeviceName"].ToString();
            dr.MultiShiftId3OutTime = dtAttendancelogs3.Rows[itmpCnt]["MultiShiftId3OutTime"].ToString();
            dr.MultiShiftId3OutDeviceId = dtAttendancelogs3.Rows[itmpCnt]["MultiShiftId3OutDeviceId"].ToString();
            dr.MultiShiftId3OutDeviceName = dtAttendancelogs3.Rows[itmpCnt]["MultiShiftId3OutDeviceName"].ToString();
            dr.MultiShiftId3Duration = dtAttendancelogs3.Rows[itmpCnt]["MultiShiftId3Duration"].ToString();
            dr.MultiShiftId3LateBy = dtAttendancelogs3.Rows[itmpCnt]["MultiShiftId3LateBy"].ToString();
            dr.MultiShiftId3EarlyBy = dtAttendancelogs3.Rows[itmpCnt]["MultiShiftId3EarlyBy"].ToString();
            dr.MultiShift3Remarks = dtAttendancelogs3.Rows[itmpCnt]["MultiShift3Remarks"].ToString();
            dr.MultiShift3StatusCode = dtAttendancelogs3.Rows[itmpCnt]["MultiShift3StatusCode"].ToString();
            dr.MultiShift3DetailedStatusCode = dtAttendancelogs3.Rows[itmpCnt]["MultiShift3DetailedStatusCode"].ToString();
            dr.MultiShift3Status = dtAttendancelogs3.Rows[itmpCnt]["MultiShift3Status"].ToString();
            dr.MultiShift3DetailedStatus = dtAttendancelogs3.Rows[itmpCnt]["MultiShift3DetailedStatus"].ToString();
            //MultiShift4
            dr.MultiShiftId4 = dtAttendancelogs4.Rows[itmpCnt]["MultiShiftId4"].ToString();
            dr.MultiShiftName4 = dtAttendancelogs4.Rows[itmpCnt]["MultiShiftName4"].ToString();
            dr.MultiShiftCode4 = dtAttendancelogs4.Rows[itmpCnt]["MultiShiftCode4"].ToString();
            dr.MultiShift4BeginTime = dtAttendancelogs4.Rows[itmpCnt]["MultiShift4BeginTime"].ToString();
            dr.MultiShift4EndTime = dtAttendancelogs4.Rows[itmpCnt]["MultiShift4EndTime"].ToString();
            dr.MultiShift4PunchRecords = dtAttendancelogs4.Rows[itmpCnt]["MultiShift4PunchRecords"].ToString();
            //MultiShift4 From MultiShiftAttendanceLogs
            dr.MultiShiftId4InTime = dtAttendancelogs4.Rows[itmpCnt]["MultiShiftId4InTime"].ToString();
            dr.MultiShiftId4InDeviceId = dtAttendancelogs4.Rows[itmpCnt]["MultiShiftId4InDeviceId"].ToString();
            dr.MultiShiftId4InDeviceName = dtAttendancelogs4.Rows[itmpCnt]["MultiShiftId4InDeviceName"].ToString();
            dr.MultiShiftId4OutTime = dtAttendancelogs4.Rows[itmpCnt]["MultiShiftId4OutTime"].ToString();
            dr.MultiShiftId4OutDeviceId = dtAttendancelogs4.Rows[itmpCnt]["MultiShiftId4OutDeviceId"].ToString();
            dr.MultiShiftId4OutDeviceName = dtAttendancelogs4.Rows[itmpCnt]["MultiShiftId4OutDeviceName"].ToString();
            dr.MultiShiftId4Duration = dtAttendancelogs4.Rows[itmpCnt]["MultiShiftId4Duration"].ToString();
            dr.MultiShiftId4LateBy = dtAttendancelogs4.Rows[itmpCnt]["MultiShiftId4LateBy"].ToString();
            dr.MultiShiftId4EarlyBy = dtAttendancelogs4.Rows[itmpCnt]["MultiShiftId4EarlyBy"].ToString();
            dr.MultiShift4Remarks = dtAttendancelogs4.Rows[itmpCnt]["MultiShift4Remarks"].ToString();
            dr.MultiShift4StatusCode = dtAttendancelogs4.Rows[itmpCnt]["MultiShift4StatusCode"].ToString();
            dr.MultiShift4DetailedStatusCode = dtAttendancelogs4.Rows[itmpCnt]["MultiShift4DetailedStatusCode"].ToString();
            dr.MultiShift4Status = dtAttendancelogs4.Rows[itmpCnt]["MultiShift4Status"].ToString();
            dr.MultiShift4DetailedStatus = dtAttendancelogs4.Rows[itmpCnt]["MultiShift4DetailedStatus"].ToString();
            //MultiShift5
            dr.MultiShiftId5 = dtAttendancelogs5.Rows[itmpCnt]["MultiShiftId5"].ToString();
            dr.MultiShiftName5 = dtAttendancelogs5.Rows[itmpCnt]["MultiShiftName5"].ToString();
            dr.MultiShiftCode5 = dtAttendancelogs5.Rows[itmpCnt]["MultiShiftCode5"].ToString();
            dr.MultiShift5BeginTime = dtAttendancelogs5.Rows[itmpCnt]["MultiShift5BeginTime"].ToString();
            dr.MultiShift5EndTime = dtAttendancelogs5.Rows[itmpCnt]["MultiShift5EndTime"].ToString();
            dr.MultiShift5PunchRecords = dtAttendancelogs5.Rows[itmpCnt]["MultiShift5PunchRecords"].ToString();
            //MultiShift5 From MultiShiftAttendanceLogs
            dr.MultiShiftId5InTime = dtAttendancelogs5.Rows[itmpCnt]["MultiShiftId5InTime"].ToString();
            dr.MultiShiftId5InDeviceId = dtAttendancelogs5.Rows[itmpCnt]["MultiShiftId5InDeviceId"].ToString();
            dr.MultiShiftId5InDeviceName = dtAttendancelogs5.Rows[itmpCnt]["MultiShiftId5InDeviceName"].ToString();
            dr.MultiShiftId5OutTime = dtAttendancelogs5.Rows[itmpCnt]["MultiShiftId5OutTime"].ToString();
            dr.MultiShiftId5OutDeviceId = dtAttendancelogs5.Rows[itmpCnt]["MultiShiftId5OutDeviceId"].ToString();
            dr.MultiShiftId5OutDeviceName = dtAttendancelogs5.Rows[itmpCnt]["MultiShiftId5OutDeviceName"].ToString();
            dr.MultiShiftId5Duration = dtAttendancelogs5.Rows[itmpCnt]["MultiShiftId5Duration"].ToString();
            dr.MultiShiftId5LateBy = dtAttendancelogs5.Rows[itmpCnt]["MultiShiftId5LateBy"].ToString();
            dr.MultiShiftId5EarlyBy = dtAttendancelogs5.Rows[itmpCnt]["MultiShiftId5EarlyBy"].ToString();
            dr.MultiShift5Remarks = dtAttendancelogs5.Rows[itmpCnt]["MultiShift5Remarks"].ToString();
            dr.MultiShift5StatusCode = dtAttendancelogs5.Rows[itmpCnt]["MultiShift5StatusCode"].ToString();
            dr.MultiShift5DetailedStatusCode = dtAttendancelogs5.Rows[itmpCnt]["MultiShift5DetailedStatusCode"].ToString();
            dr.MultiShift5Status = dtAttendancelogs5.Rows[itmpCnt]["MultiShift5Status"].ToString();
            dr.MultiShift5DetailedStatus = dtAttendancelogs5.Rows[itmpCnt]["MultiShift5DetailedStatus"].ToString();
            //MultiShift6
            dr.MultiShiftId6 = dtAttendancelogs6.Rows[itmpCnt]["MultiShiftId6"].ToString();
            dr.MultiShiftName6 = dtAttendancelogs6.Rows[itmpCnt]["MultiShiftName6"].ToString();
            dr.MultiShiftCode6 = dtAttendancelogs6.Rows[itmpCnt]["MultiShiftCode6"].ToString();
            dr.MultiShift6BeginTime = dtAttendancelogs6.Rows[itmpCnt]["MultiShift6BeginTime"].ToString();
            dr.MultiShift6EndTime = dtAttendancelogs6.Rows[itmpCnt]["MultiShift6EndTime"].ToString();
            dr.MultiShift6PunchRecords = dtAttendancelogs6.Rows[itmpCnt]["MultiShift6PunchRecords"].ToString();
            //MultiShift6 From MultiShiftAttendanceLogs
            dr.MultiShiftId6InTime = dtAttendancelogs6.Rows[itmpCnt]["MultiShiftId6InTime"].ToString();
            dr.MultiShiftId6InDeviceId = dtAttendancelogs6.Rows[itmpCnt]["MultiShiftId6InDeviceId"].ToString();
            dr.MultiShiftId6InDeviceName = dtAttendancelogs6.Rows[itmpCnt]["MultiShiftId6InDeviceName"].ToString();
            dr.MultiShiftId6OutTime = dtAttendancelogs6.Rows[itmpCnt]["MultiShiftId6OutTime"].ToString();
            dr.MultiShiftId6OutDeviceId = dtAttendancelogs6.Rows[itmpCnt]["MultiShiftId6OutDeviceId"].ToString();
            dr.MultiShiftId6OutDeviceName = dtAttendancelogs6.Rows[itmpCnt]["MultiShiftId6OutDeviceName"].ToString();
            dr.MultiShiftId6Duration = dtAttendancelogs6.Rows[itmpCnt]["MultiShiftId6Duration"].ToString();
            dr.MultiShiftId6LateBy = dtAttendancelogs6.Rows[itmpCnt]["MultiShiftId6LateBy"].ToString();
            dr.MultiShiftId6EarlyBy = dtAttendancelogs6.Rows[itmpCnt]["MultiShiftId6EarlyBy"].ToString();
            dr.MultiShift6Remarks = dtAttendancelogs6.Rows[itmpCnt]["MultiShift6Remarks"].ToString();
            dr.MultiShift6StatusCode = dtAttendancelogs6.Rows[itmpCnt]["MultiShift6StatusCode"].ToString();
            dr.MultiShift6DetailedStatusCode = dtAttendancelogs6.Rows[itmpCnt]["MultiShift6DetailedStatusCode"].ToString();
            dr.MultiShift6Status = dtAttendancelogs6.Rows[itmpCnt]["MultiShift6Status"].ToString();
            dr.MultiShift6DetailedStatus = dtAttendancelogs6.Rows[itmpCnt]["MultiShift6DetailedStatus"].ToString();
            //MultiShift7
            dr.MultiShiftId7 = dtAttendancelogs7.Rows[itmpCnt]["MultiShiftId7"].ToString();
            dr.MultiShiftName7 = dtAttendancelogs7.Rows[itmpCnt]["MultiShiftName7"].ToString();
            dr.MultiShiftCode7 = dtAttendancelogs7.Rows[itmpCnt]["MultiShiftCode7"].ToString();
            dr.MultiShift7BeginTime = dtAttendancelogs7.Rows[itmpCnt]["MultiShift7BeginTime"].ToString();
            dr.MultiShift7EndTime = dtAttendancelogs7.Rows[itmpCnt]["MultiShift7EndTime"].ToString();
            dr.MultiShift7PunchRecords = dtAttendancelogs7.Rows[itmpCnt]["MultiShift7PunchRecords"].ToString();
            //MultiShift7 From MultiShiftAttendanceLogs
            dr.MultiShiftId7InTime = dtAttendancelogs7.Rows[itmpCnt]["MultiShiftId7InTime"].ToString();
            dr.MultiShiftId7InDeviceId = dtAttendancelogs7.Rows[itmpCnt]["MultiShiftId7InDeviceId"].ToString();
            dr.MultiShiftId7InDeviceName = dtAttendancelogs7.Rows[itmpCnt]["MultiShiftId7InDeviceName"].ToString();
            dr.MultiShiftId7OutTime = dtAttendancelogs7.Rows[itmpCnt]["MultiShiftId7OutTime"].ToString();
            dr.MultiShiftId7OutDeviceId = dtAttendancelogs7.Rows[itmpCnt]["MultiShiftId7OutDeviceId"].ToString();
            dr.MultiShiftId7OutDeviceName = dtAttendancelogs7.Rows[itmpCnt]["MultiShiftId7OutDeviceName"].ToString();
            dr.MultiShiftId7Duration = dtAttendancelogs7.Rows[itmpCnt]["MultiShiftId7Duration"].ToString();
            dr.MultiShiftId7LateBy = dtAttendancelogs7.Rows[itmpCnt]["MultiShiftId7LateBy"].ToString();
            dr.MultiShiftId7EarlyBy = dtAttendancelogs7.Rows[itmpCnt]["MultiShiftId7EarlyBy"].ToString();
            dr.MultiShift7Remarks = dtAttendancelogs7.Rows[itmpCnt]["MultiShift7Remarks"].ToString();
            dr.MultiShift7StatusCode = dtAttendancelogs7.Rows[itmpCnt]["MultiShift7StatusCode"].ToString();
            dr.MultiShift7DetailedStatusCode = dtAttendancelogs7.Rows[itmpCnt]["MultiShift7DetailedStatusCode"].ToString();
            dr.MultiShift7Status = dtAttendancelogs7.Rows[itmpCnt]["MultiShift7Status"].ToString();
            dr.MultiShift7DetailedStatus = dtAttendancelogs7.Rows[itmpCnt]["MultiShift7DetailedStatus"].ToString();
            //MultiShift8
            dr.MultiShiftId8 = dtAttendancelogs8.Rows[itmpCnt]["MultiShiftId8"].ToString();
            dr.MultiShiftName8 = dtAttendancelogs8.Rows[itmpCnt]["MultiShiftName8"].ToString();
            dr.MultiShiftCode8 = dtAttendancelogs8.Rows[itmpCnt]["MultiShiftCode8"].ToString();
            dr.MultiShift8BeginTime = dtAttendancelogs8.Rows[itmpCnt]["MultiShift8BeginTime"].ToString();
            dr.MultiShift8EndTime = dtAttendancelogs8.Rows[itmpCnt]["MultiShift8EndTime"].ToString();
            dr.MultiShift8PunchRecords = dtAttendancelogs8.Rows[itmpCnt]["MultiShift8PunchRecords"].ToString();
            //MultiShift8 From MultiShiftAttendanceLogs
            dr.MultiShiftId8InTime = dtAttendancelogs8.Rows[itmpCnt]["MultiShiftId8InTime"].ToString();
            dr.MultiShiftId8InDeviceId = dtAttendancelogs8.Rows[itmpCnt]["MultiShiftId8InDeviceId"].ToString();
            dr.MultiShiftId8InDeviceName = dtAttendancelogs8.Rows[itmpCnt]["MultiShiftId8InDeviceName"].ToString();
            dr.MultiShiftId8OutTime = dtAttendancelogs8.Rows[itmpCnt]["MultiShiftId8OutTime"].ToString();
            dr.MultiShiftId8OutDeviceId = dtAttendancelogs8.Rows[itmpCnt]["MultiShiftId8OutDeviceId"].ToString();
            dr.MultiShiftId8OutDeviceName = dtAttendancelogs8.Rows[itmpCnt]["MultiShiftId8OutDeviceName"].ToString();
            dr.MultiShiftId8Duration = dtAttendancelogs8.Rows[itmpCnt]["MultiShiftId8Duration"].ToString();
            dr.MultiShiftId8LateBy = dtAttendancelogs8.Rows[itmpCnt]["MultiShiftId8LateBy"].ToString();
            dr.MultiShiftId8EarlyBy = dtAttendancelogs8.Rows[itmpCnt]["MultiShiftId8EarlyBy"].ToString();
            dr.MultiShift8Remarks = dtAttendancelogs8.Rows[itmpCnt]["MultiShift8Remarks"].ToString();
            dr.MultiShift8StatusCode = dtAttendancelogs8.Rows[itmpCnt]["MultiShift8StatusCode"].ToString();
            dr.MultiShift8DetailedStatusCode = dtAttendancelogs8.Rows[itmpCnt]["MultiShift8DetailedStatusCode"].ToString();
            dr.MultiShift8Status = dtAttendancelogs8.Rows[itmpCnt]["MultiShift8Status"].ToString();
            dr.MultiShift8DetailedStatus = dtAttendancelogs8.Rows[itmpCnt]["MultiShift8DetailedStatus"].ToString();
            //MultiShift9
            dr.MultiShiftId9 = dtAttendancelogs9.Rows[itmpCnt]["MultiShiftId9"].ToString();
            dr.MultiShiftName9 = dtAttendancelogs9.Rows[itmpCnt]["MultiShiftName9"].ToString();
            dr.MultiShiftCode9 = dtAttendancelogs9.Rows[itmpCnt]["MultiShiftCode9"].ToString();
            dr.MultiShift9BeginTime = dtAttendancelogs9.Rows[itmpCnt]["MultiShift9BeginTime"].ToString();
            dr.MultiShift9EndTime = dtAttendancelogs9.Rows[itmpCnt]["MultiShift9EndTime"].ToString();
            dr.MultiShift9PunchRecords = dtAttendancelogs9.Rows[itmpCnt]["MultiShift9PunchRecords"].ToString();
            //MultiShift9 From MultiShiftAttendanceLogs
            dr.MultiShiftId9InTime = dtAttendancelogs9.Rows[itmpCnt]["MultiShiftId9InTime"].ToString();
            dr.MultiShiftId9InDeviceId = dtAttendancelogs9.Rows[itmpCnt]["MultiShiftId9InDeviceId"].ToString();
            dr.MultiShiftId9InDeviceName = dtAttendancelogs9.Rows[itmpCnt]["MultiShiftId9InDeviceName"].ToString();
            dr.MultiShiftId9OutTime = dtAttendancelogs9.Rows[itmpCnt]["MultiShiftId9OutTime"].ToString();
            dr.MultiShiftId9OutDeviceId = dtAttendancelogs9.Rows[itmpCnt]["MultiShiftId9OutDeviceId"].ToString();
            dr.MultiShiftId9OutDeviceName = dtAttendancelogs9.Rows[itmpCnt]["MultiShiftId9OutDeviceName"].ToString();
            dr.MultiShiftId9Duration = dtAttendancelogs9.Rows[itmpCnt]["MultiShiftId9Duration"].ToString();
            dr.MultiShiftId9LateBy = dtAttendancelogs9.Rows[itmpCnt]["MultiShiftId9LateBy"].ToString();
            dr.MultiShiftId9EarlyBy = dtAttendancelogs9.Rows[itmpCnt]["MultiShiftId9EarlyBy"].ToString();
            dr.MultiShift9Remarks = dtAttendancelogs9.Rows[itmpCnt]["MultiShift9Remarks"].ToString();
            dr.MultiShift9StatusCode = dtAttendancelogs9.Rows[itmpCnt]["MultiShift9StatusCode"].ToString();
            dr.MultiShift9DetailedStatusCode = dtAttendancelogs9.Rows[itmpCnt]["MultiShift9DetailedStatusCode"].ToString();
            dr.MultiShift9Status = dtAttendancelogs9.Rows[itmpCnt]["MultiShift9Status"].ToString();
            dr.MultiShift9DetailedStatus = dtAttendancelogs9.Rows[itmpCnt]["MultiShift9DetailedStatus"].ToString();

            // The row is added before the counter advances, so row k of the report corresponds to
            // row k of each source.
            dtReport.AddDailyAttendanceMultiShiftRow(dr);
            itmpCnt++;
        }
        return dtReport;
    }
    //Basic Report
    public Attendance.DailyAttendanceMultiShiftBasicDataTable LoadDailyAttendanceMultiShiftBasicDataTable(string MultiShiftAttendancelogs_filterExpression)
    {
        // Uses the same nine queries and positional pairing as the detailed loader, but emits
        // fewer fields. Each shift is rendered as one text block, and the category and company
        // columns are left blank.
        Attendance.DailyAttendanceMultiShiftBasicDataTable dtReport = new Attendance.DailyAttendanceMultiShiftBasicDataTable();
        DataGridDAL objDataGridDAL = new DataGridDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        //Attendancelogs1
        DataTable dtAttendancelogs1 = objDataGridDAL.getDataGridRecords("MultiShiftAttendanceLogs1", MultiShiftAttendancelogs_filterExpression, "", "", "");
        //Attendancelogs2
        DataTable dtAttendancelogs2 = objDataGridDAL.getDataGridRecords("MultiShiftAttendanceLogs2", MultiShiftAttendancelogs_filterExpression, "", "", "");
        //Attendancelogs3
        DataTable dtAttendancelogs3 = objDataGridDAL.getDataGridRecords("MultiShiftAttendanceLogs3", MultiShiftAttendancelogs_filterExpression, "", "", "");
        //Attendancelogs4
        DataTable dtAttendancelogs4 = objDataGridDAL.getDataGridRecords("MultiShiftAttendanceLogs4", MultiShiftAttendancelogs_filterExpression, "", "", "");
        //Attendancelogs5
        DataTable dtAttendancelogs5 = objDataGridDAL.getDataGridRecords("MultiShiftAttendanceLogs5", MultiShiftAttendancelogs_filterExpression, "", "", "");
        //Attendancelogs6
        DataTable dtAttendancelogs6 = objDataGridDAL.getDataGridRecords("MultiShiftAttendanceLogs6", MultiShiftAttendancelogs_filterExpression, "", "", "");
        //Attendancelogs7
        DataTable dtAttendancelogs7 = objDataGridDAL.getDataGridRecords("MultiShiftAttendanceLogs7", MultiShiftAttendancelogs_filterExpression, "", "", "");
        //Attendancelogs8
        DataTable dtAttendancelogs8 = objDataGridDAL.getDataGridRecords("MultiShiftAttendanceLogs8", MultiShiftAttendancelogs_filterExpression, "", "", "");
        //Attendancelogs9
        DataTable dtAttendancelogs9 = objDataGridDAL.getDataGridRecords("MultiShiftAttendanceLogs9", MultiShiftAttendancelogs_filterExpression, "", "", "");
        int itmpCnt = 0;
        foreach (DataRow dr1 in dtAttendancelogs1.Rows)
        {
            // Identity fields come from source 1. All nine slot descriptions are then built from
            // the matching position in each source.
            Attendance.DailyAttendanceMultiShiftBasicRow dr = dtReport.NewDailyAttendanceMultiShiftBasicRow();
            dr.AttendanceDate = Convert.ToDateTime(dr1["AttendanceDate"]).ToString("dd-MMM-yyyy");
            dr.EmployeeCode = dr1["EmployeeCode"].ToString();
            dr.EmployeeName = dr1["EmployeeName"].ToString();
            dr.Designation = dr1["Designation"].ToString();
            dr.EmployementType = dr1["EmployementType"].ToString();
            dr.Location = dr1["Location"].ToString();
            dr.Grade = dr1["Grade"].ToString();
            dr.Team = dr1["Team"].ToString();
            // Category and company are set to empty strings instead of being left unset, so the
            // report receives empty text in those columns.
            dr.CategorySName = "";
            dr.CompanyFName = "";
            dr.DepartmentSName = dr1["DepartmentSName"].ToString();

            // Stacks seven labelled values with Environment.NewLine, separated by dashed rules;
            // the rule after LateBy is shorter than the others. An in-time of 09:00 produces the
            // first line "(InTime)09:00". A DBNull value leaves just the label, such as
            // "(OutTime)". Slot 1 reads source 1 at itmpCnt, which is the same row as dr1.
            dr.MultiShiftId1Description = "(InTime)" + dtAttendancelogs1.Rows[itmpCnt]["MultiShiftId1InTime"].ToString() + Environment.NewLine +
                "--------------------" + Environment.NewLine +
                "(OutTime)" + dtAttendancelogs1.Rows[itmpCnt]["MultiShiftId1OutTime"].ToString() + Environment.NewLine +
                "--------------------" + Environment.NewLine +
                "(Duration)" + dtAttendancelogs1.Rows[itmpCnt]["MultiShiftId1Duration"].ToString() + Environment.NewLine +
                "--------------------" + Environment.NewLine +
                "(LateBy)" + dtAttendancelogs1.Rows[itmpCnt]["MultiShiftId1LateBy"].ToString() + Environment.NewLine +
                "-------------" + Environment.NewLine +
                "(EarlyBy)" + dtAttendancelogs1.Rows[itmpCnt]["MultiShiftId1EarlyBy"].ToString() + Environment.NewLine +
                "--------------------" + Environment.NewLine +
                "(Status)" + dtAttendancelogs1.Rows[itmpCnt]["MultiShift1Status"].ToString();
            // Slot 2's block is built the same way from source 2 at the current position.
            dr.MultiShiftId2Description = "(InTime)" + dtAttendancelogs2.Rows[itmpCnt]["MultiShiftId2InTime"].ToString() + Environment.NewLine +
                "--------------------" + Environment.NewLine +
                "(OutTime)" + dtAttendancelogs2.Rows[itmpCnt]["MultiShiftId2OutTime"].ToString() + Environment.NewLine +
                "--------------------" + Environment.NewLine +
                "(Duration)" + dtAttendancelogs2.Rows[itmpCnt]["MultiShiftId2Duration"].ToString() + Environment.NewLine +
                "--------------------" + Environment.NewLine +
                "(LateBy)" + dtAttendancelogs2.Rows[itmpCnt]["MultiShiftId2LateBy"].ToString() + Environment.NewLine +
                "-------------" + Environment.NewLine +
                "(EarlyBy)" + dtAttendancelogs2.Rows[itmpCnt]["MultiShiftId2EarlyBy"].ToString() + Environment.NewLine +
                "--------------------" + Environment.NewLine +
                "(Status)" + dtAttendancelogs2.Rows[itmpCnt]["MultiShift2Status"].ToString();
            // Slot 3's block is built the same way from source 3.
            dr.MultiShiftId3Description = "(InTime)" + dtAttendancelogs3.Rows[itmpCnt]["MultiShiftId3InTime"].ToString() + Environment.NewLine +
                "--------------------" + Environment.NewLine +
                "(OutTime)" + dtAttendancelogs3.Rows[itmpCnt]["MultiShiftId3OutTime"].ToString() + Environment.NewLine +
                "--------------------" + Environment.NewLine +
                "(Duration)" + dtAttendancelogs3.Rows[itmpCnt]["MultiShiftId3Duration"].ToString() + Environment.NewLine +
                "--------------------" + Environment.NewLine +
                "(LateBy)" + dtAttendancelogs3.Rows[itmpCnt]["MultiShiftId3LateBy"].ToString() + Environment.NewLine +
                "-------------" + Environment.NewLine +
                "(EarlyBy)" + dtAttendancelogs3.Rows[itmpCnt]["MultiShiftId3EarlyBy"].ToString() + Environment.NewLine +
                "--------------------" + Environment.NewLine +
                "(Status)" + dtAttendancelogs3.Rows[itmpCnt]["MultiShift3Status"].ToString();
            // Slot 4's block is built the same way from source 4.
            dr.MultiShiftId4Description = "(InTime)" + dtAttendancelogs4.Rows[itmpCnt]["MultiShiftId4InTime"].ToString() + Environment.NewLine +
                "--------------------" + Environment.NewLine +
                "(OutTime)" + dtAttendancelogs4.Rows[itmpCnt]["MultiShiftId4OutTime"].ToString() + Environment.NewLine +
                "--------------------" + Environment.NewLine +
                "(Duration)" + dtAttendancelogs4.Rows[itmpCnt]["MultiShiftId4Duration"].ToString() + Environment.NewLine +
                "--------------------" + Environment.NewLine +
                "(LateBy)" + dtAttendancelogs4.Rows[itmpCnt]["MultiShiftId4LateBy"].ToString() + Environment.NewLine +
                "-------------" + Environment.NewLine +
                "(EarlyBy)" + dtAttendancelogs4.Rows[itmpCnt]["MultiShiftId4EarlyBy"].ToString() + Environment.NewLine +
                "--------------------" + Environment.NewLine +
                "(Status)" + dtAttendancelogs4.Rows[itmpCnt]["MultiShift4Status"].ToString();
            // Slot 5's block is built the same way from source 5.
            dr.MultiShiftId5Description = "(InTime)" + dtAttendancelogs5.Rows[itmpCnt]["MultiShiftId5InTime"].ToString() + Environment.NewLine +
                "--------------------" + Environment.NewLine +
                "(OutTime)" + dtAttendancelogs5.Rows[itmpCnt]["MultiShiftId5OutTime"].ToString() + Environment.NewLine +
                "--------------------" + Environment.NewLine +
                "(Duration)" + dtAttendancelogs5.Rows[itmpCnt]["MultiShiftId5Duration"].ToString() + Environment.NewLine +
                "--------------------" + Environment.NewLine +
                "(LateBy)" + dtAttendancelogs5.Rows[itmpCnt]["MultiShiftId5LateBy"].ToString() + Environment.NewLine +
                "-------------" + Environment.NewLine +
                "(EarlyBy)" + dtAttendancelogs5.Rows[itmpCnt]["MultiShiftId5EarlyBy"].ToString() + Environment.NewLine +
                "--------------------" + Environment.NewLine +
                "(Status)" + dtAttendancelogs5.Rows[itmpCnt]["MultiShift5Status"].ToString();
            // Slot 6's block is built the same way from source 6.
            dr.MultiShiftId6Description = "(InTime)" + dtAttendancelogs6.Rows[itmpCnt]["MultiShiftId6InTime"].ToString() + Environment.NewLine +
                "--------------------" + Environment.NewLine +
                "(OutTime)" + dtAttendancelogs6.Rows[itmpCnt]["MultiShiftId6OutTime"].ToString() + Environment.NewLine +
                "--------------------" + Environment.NewLine +
                "(Duration)" + dtAttendancelogs6.Rows[itmpCnt]["MultiShiftId6Duration"].ToString() + Environment.NewLine +
                "--------------------" + Environment.NewLine +
                "(LateBy)" + dtAttendancelogs6.Rows[itmpCnt]["MultiShiftId6LateBy"].ToString() + Environment.NewLine +
                "-------------" + Environment.NewLine +
                "(EarlyBy)" + dtAttendancelogs6.Rows[itmpCnt]["MultiShiftId6EarlyBy"].ToString() + Environment.NewLine +
                "--------------------" + Environment.NewLine +
                "(Status)" + dtAttendancelogs6.Rows[itmpCnt]["MultiShift6Status"].ToString();
            // Slot 7's block is built the same way from source 7.
            dr.MultiShiftId7Description = "(InTime)" + dtAttendancelogs7.Rows[itmpCnt]["MultiShiftId7InTime"].ToString() + Environment.NewLine +
                "--------------------" + Environment.NewLine +
                "(OutTime)" + dtAttendancelogs7.Rows[itmpCnt]["MultiShiftId7OutTime"].ToString() + Environment.NewLine +
                "--------------------" + Environment.NewLine +
                "(Duration)" + dtAttendancelogs7.Rows[itmpCnt]["MultiShiftId7Duration"].ToString() + Environment.NewLine +
                "--------------------" + Environment.NewLine +
                "(LateBy)" + dtAttendancelogs7.Rows[itmpCnt]["MultiShiftId7LateBy"].ToString() + Environment.NewLine +
                "-------------" + Environment.NewLine +
                "(EarlyBy)" + dtAttendancelogs7.Rows[itmpCnt]["MultiShiftId7EarlyBy"].ToString() + Environment.NewLine +
                "--------------------" + Environment.NewLine +
                "(Status)" + dtAttendancelogs7.Rows[itmpCnt]["MultiShift7Status"].ToString();
            // Slot 8's block is built the same way from source 8.
            dr.MultiShiftId8Description = "(InTime)" + dtAttendancelogs8.Rows[itmpCnt]["MultiShiftId8InTime"].ToString() + Environment.NewLine +
                "--------------------" + Environment.NewLine +
                "(OutTime)" + dtAttendancelogs8.Rows[itmpCnt]["MultiShiftId8OutTime"].ToString() + Environment.NewLine +
                "--------------------" + Environment.NewLine +
                "(Duration)" + dtAttendancelogs8.Rows[itmpCnt]["MultiShiftId8Duration"].ToString() + Environment.NewLine +
                "--------------------" + Environment.NewLine +
                "(LateBy)" + dtAttendancelogs8.Rows[itmpCnt]["MultiShiftId8LateBy"].ToString() + Environment.NewLine +
                "-------------" + Environment.NewLine +
                "(EarlyBy)" + dtAttendancelogs8.Rows[itmpCnt]["MultiShiftId8EarlyBy"].ToString() + Environment.NewLine +
                "--------------------" + Environment.NewLine +
                "(Status)" + dtAttendancelogs8.Rows[itmpCnt]["MultiShift8Status"].ToString();
            // Slot 9's block ends the row, matching the nine description columns of the basic
            // table.
            dr.MultiShiftId9Description = "(InTime)" + dtAttendancelogs9.Rows[itmpCnt]["MultiShiftId9InTime"].ToString() + Environment.NewLine +
                "--------------------" + Environment.NewLine +
                "(OutTime)" + dtAttendancelogs9.Rows[itmpCnt]["MultiShiftId9OutTime"].ToString() + Environment.NewLine +
                "--------------------" + Environment.NewLine +
                "(Duration)" + dtAttendancelogs9.Rows[itmpCnt]["MultiShiftId9Duration"].ToString() + Environment.NewLine +
                "--------------------" + Environment.NewLine +
                "(LateBy)" + dtAttendancelogs9.Rows[itmpCnt]["MultiShiftId9LateBy"].ToString() + Environment.NewLine +
                "-------------" + Environment.NewLine +
                "(EarlyBy)" + dtAttendancelogs9.Rows[itmpCnt]["MultiShiftId9EarlyBy"].ToString() + Environment.NewLine +
                "--------------------" + Environment.NewLine +
                "(Status)" + dtAttendancelogs9.Rows[itmpCnt]["MultiShift9Status"].ToString();

            // The counter advances after each row so the next source 1 row pairs with the next row
            // of every other source.
            dtReport.AddDailyAttendanceMultiShiftBasicRow(dr);
            itmpCnt++;
        }
        return dtReport;
    }
    //Main Report
    public Attendance.DailyAttendanceMultiShift_MainDataTable LoadDailyAttendanceMultiShift_MainDatatable(string MultiShiftAttendancelogs_filterExpression)
    {
        // Runs the same nine queries but never pairs rows across sources. Each source is walked in
        // its own loop, and every source row becomes one output row. The sources may therefore
        // return different row counts. The result holds all slot 1 rows, then all slot 2 rows, and
        // so on, each block in its source's order.
        Attendance.DailyAttendanceMultiShift_MainDataTable dtReport = new Attendance.DailyAttendanceMultiShift_MainDataTable();
        DataGridDAL objDataGridDAL = new DataGridDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        //Attendancelogs1
        DataTable dtAttendancelogs1 = objDataGridDAL.getDataGridRecords("MultiShiftAttendanceLogs1", MultiShiftAttendancelogs_filterExpression, "", "", "");
        //Attendancelogs2
        DataTable dtAttendancelogs2 = objDataGridDAL.getDataGridRecords("MultiShiftAttendanceLogs2", MultiShiftAttendancelogs_filterExpression, "", "", "");
        //Attendancelogs3
        DataTable dtAttendancelogs3 = objDataGridDAL.getDataGridRecords("MultiShiftAttendanceLogs3", MultiShiftAttendancelogs_filterExpression, "", "", "");
        //Attendancelogs4
        DataTable dtAttendancelogs4 = objDataGridDAL.getDataGridRecords("MultiShiftAttendanceLogs4", MultiShiftAttendancelogs_filterExpression, "", "", "");
        //Attendancelogs5
        DataTable dtAttendancelogs5 = objDataGridDAL.getDataGridRecords("MultiShiftAttendanceLogs5", MultiShiftAttendancelogs_filterExpression, "", "", "");
        //Attendancelogs6
        DataTable dtAttendancelogs6 = objDataGridDAL.getDataGridRecords("MultiShiftAttendanceLogs6", MultiShiftAttendancelogs_filterExpression, "", "", "");
        //Attendancelogs7
        DataTable dtAttendancelogs7 = objDataGridDAL.getDataGridRecords("MultiShiftAttendanceLogs7", MultiShiftAttendancelogs_filterExpression, "", "", "");
        //Attendancelogs8
        DataTable dtAttendancelogs8 = objDataGridDAL.getDataGridRecords("MultiShiftAttendanceLogs8", MultiShiftAttendancelogs_filterExpression, "", "", "");
        //Attendancelogs9
        DataTable dtAttendancelogs9 = objDataGridDAL.getDataGridRecords("MultiShiftAttendanceLogs9", MultiShiftAttendancelogs_filterExpression, "", "", "");
        //MultiShift1
        int itmpCnt = 1;
        // In this method itmpCnt is the shift slot number, not a row position. It is set before
        // each loop and used to build column names.
        foreach (DataRow dr1 in dtAttendancelogs1.Rows)
        {
            Attendance.DailyAttendanceMultiShift_MainRow dr = dtReport.NewDailyAttendanceMultiShift_MainRow();
            dr.AttendanceDate = Convert.ToDateTime(dr1["AttendanceDate"]).ToString("dd-MMM-yyyy");
            dr.EmployeeCode = dr1["EmployeeCode"].ToString();
            dr.EmployeeName = dr1["EmployeeName"].ToString();
            dr.Designation = dr1["Designation"].ToString();
            dr.EmployementType = dr1["EmployementType"].ToString();
            dr.Location = dr1["Location"].ToString();
            dr.Grade = dr1["Grade"].ToString();
            dr.Team = dr1["Team"].ToString();
            dr.CategorySName = "";
            dr.CompanyFName = "";
            dr.DepartmentSName = dr1["DepartmentSName"].ToString();

            // Column names are built from the slot number. With itmpCnt 3 this reads
            // "MultiShiftId3", "MultiShiftName3", "MultiShift3BeginTime" and
            // "MultiShiftId3InTime". Each source k must therefore expose columns named with its
            // own digit k.
            dr.MultiShiftId = dr1["MultiShiftId" + itmpCnt.ToString()].ToString();
            dr.MultiShiftName = dr1["MultiShiftName" + itmpCnt.ToString()].ToString();
            dr.MultiShiftCode = dr1["MultiShiftCode" + itmpCnt.ToString()].ToString();
            dr.MultiShiftBeginTime = dr1["MultiShift" + itmpCnt.ToString() + "BeginTime"].ToString();
            dr.MultiShiftEndTime = dr1["MultiShift" + itmpCnt.ToString() + "EndTime"].ToString();
            dr.MultiShiftPunchRecords = dr1["MultiShift" + itmpCnt.ToString() + "PunchRecords"].ToString();
            //MultiShift1 From MultiShiftAttendanceLogs
            dr.MultiShiftIdInTime = dr1["MultiShiftId" + itmpCnt.ToString() + "InTime"].ToString();
            dr.MultiShiftIdInDeviceId = dr1["MultiShiftId" + itmpCnt.ToString() + "InDeviceId"].ToString();
            dr.MultiShiftIdInDeviceName = dr1["MultiShiftId" + itmpCnt.ToString() + "InDeviceName"].ToString();
            dr.MultiShiftIdOutTime = dr1["MultiShiftId" + itmpCnt.ToString() + "OutTime"].ToString();
            dr.MultiShiftIdOutDeviceId = dr1["MultiShiftId" + itmpCnt.ToString() + "OutDeviceId"].ToString();
            dr.MultiShiftIdOutDeviceName = dr1["MultiShiftId" + itmpCnt.ToString() + "OutDeviceName"].ToString();
            dr.MultiShiftIdDuration = dr1["MultiShiftId" + itmpCnt.ToString() + "Duration"].ToString();
            dr.MultiShiftIdLateBy = dr1["MultiShiftId" + itmpCnt.ToString() + "LateBy"].ToString();
            dr.MultiShiftIdEarlyBy = dr1["MultiShiftId" + itmpCnt.ToString() + "EarlyBy"].ToString();
            dr.MultiShiftRemarks = dr1["MultiShift" + itmpCnt.ToString() + "Remarks"].ToString();
            dr.MultiShiftStatusCode = dr1["MultiShift" + itmpCnt.ToString() + "StatusCode"].ToString();
            dr.MultiShiftDetailedStatusCode = dr1["MultiShift" + itmpCnt.ToString() + "DetailedStatusCode"].ToString();
            dr.MultiShiftStatus = dr1["MultiShift" + itmpCnt.ToString() + "Status"].ToString();
            dr.MultiShiftDetailedStatus = dr1["MultiShift" + itmpCnt.ToString() + "DetailedStatus"].ToString();

            // All slots write to the same unnumbered columns, such as MultiShiftId and
            // MultiShiftStatus. A row's slot is visible only through the values copied from the
            // source.
            dtReport.AddDailyAttendanceMultiShift_MainRow(dr);
        }
        //MultiShift2
        itmpCnt = 2;
        // Slot 2 loop: reads source 2 with the slot number 2 in every column name.
        foreach(DataRow dr1 in dtAttendancelogs2.Rows)
        {
            Attendance.DailyAttendanceMultiShift_MainRow dr = dtReport.NewDailyAttendanceMultiShift_MainRow();
            dr.AttendanceDate = Convert.ToDateTime(dr1["AttendanceDate"]).ToString("dd-MMM-yyyy");
            dr.EmployeeCode = dr1["EmployeeCode"].ToString();
            dr.EmployeeName = dr1["EmployeeName"].ToString();
            dr.Designation = dr1["Designation"].ToString();
            dr.EmployementType = dr1["EmployementType"].ToString();
            dr.Location = dr1["Location"].ToString();
            dr.Grade = dr1["Grade"].ToString();
            dr.Team = dr1["Team"].ToString();
            dr.CategorySName = "";
            dr.CompanyFName = "";
            dr.DepartmentSName = dr1["DepartmentSName"].ToString();

            dr.MultiShiftId = dr1["MultiShiftId" + itmpCnt.ToString()].ToString();
            dr.MultiShiftName = dr1["MultiShiftName" + itmpCnt.ToString()].ToString();
            dr.MultiShiftCode = dr1["MultiShiftCode" + itmpCnt.ToString()].ToString();
            dr.MultiShiftBeginTime = dr1["MultiShift" + itmpCnt.ToString() + "BeginTime"].ToString();
            dr.MultiShiftEndTime = dr1["MultiShift" + itmpCnt.ToString() + "EndTime"].ToString();
            dr.MultiShiftPunchRecords = dr1["MultiShift" + itmpCnt.ToString() + "PunchRecords"].ToString();
            //MultiShift2 From MultiShiftAttendanceLogs
            dr.MultiShiftIdInTime = dr1["MultiShiftId" + itmpCnt.ToString() + "InTime"].ToString();
            dr.MultiShiftIdInDeviceId = dr1["MultiShiftId" + itmpCnt.ToString() + "InDeviceId"].ToString();
            dr.MultiShiftIdInDeviceName = dr1["MultiShiftId" + itmpCnt.ToString() + "InDeviceName"].ToString();
            dr.MultiShiftIdOutTime = dr1["MultiShiftId" + itmpCnt.ToString() + "OutTime"].ToString();
            dr.MultiShiftIdOutDeviceId = dr1["MultiShiftId" + itmpCnt.ToString() + "OutDeviceId"].ToString();
            dr.MultiShiftIdOutDeviceName = dr1["MultiShiftId" + itmpCnt.ToString() + "OutDeviceName"].ToString();
            dr.MultiShiftIdDuration = dr1["MultiShiftId" + itmpCnt.ToString() + "Duration"].ToString();
            dr.MultiShiftIdLateBy = dr1["MultiShiftId" + itmpCnt.ToString() + "LateBy"].ToString();
            dr.MultiShiftIdEarlyBy = dr1["MultiShiftId" + itmpCnt.ToString() + "EarlyBy"].ToString();
            dr.MultiShiftRemarks = dr1["MultiShift" + itmpCnt.ToString() + "Remarks"].ToString();
            dr.MultiShiftStatusCode = dr1["MultiShift" + itmpCnt.ToString() + "StatusCode"].ToString();
            dr.MultiShiftDetailedStatusCode = dr1["MultiShift" + itmpCnt.ToString() + "DetailedStatusCode"].ToString();
            dr.MultiShiftStatus = dr1["MultiShift" + itmpCnt.ToString() + "Status"].ToString();
            dr.MultiShiftDetailedStatus = dr1["MultiShift" + itmpCnt.ToString() + "DetailedStatus"].ToString();

            dtReport.AddDailyAttendanceMultiShift_MainRow(dr);
        }
        //MultiShift3
        itmpCnt = 3;
        // Slot 3 loop: reads source 3 with the slot number 3 in every column name.
        foreach (DataRow dr1 in dtAttendancelogs3.Rows)
        {
            Attendance.DailyAttendanceMultiShift_MainRow dr = dtReport.NewDailyAttendanceMultiShift_MainRow();
            dr.AttendanceDate = Convert.ToDateTime(dr1["AttendanceDate"]).ToString("dd-MMM-yyyy");
            dr.EmployeeCode = dr1["EmployeeCode"].ToString();
            dr.EmployeeName = dr1["EmployeeName"].ToString();
            dr.Designation = dr1["Designation"].ToString();
            dr.EmployementType = dr1["EmployementType"].ToString();
            dr.Location = dr1["Location"].ToString();
            dr.Grade = dr1["Grade"].ToString();
            dr.Team = dr1["Team"].ToString();
            dr.CategorySName = "";
            dr.CompanyFName = "";
            dr.DepartmentSName = dr1["DepartmentSName"].ToString();

            dr.MultiShiftId = dr1["MultiShiftId" + itmpCnt.ToString()].ToString();
            dr.MultiShiftName = dr1["MultiShiftName" + itmpCnt.ToString()].ToString();
            dr.MultiShiftCode = dr1["MultiShiftCode" + itmpCnt.ToString()].ToString();
            dr.MultiShiftBeginTime = dr1["MultiShift" + itmpCnt.ToString() + "BeginTime"].ToString();
            dr.MultiShiftEndTime = dr1["MultiShift" + itmpCnt.ToString() + "EndTime"].ToString();
            dr.MultiShiftPunchRecords = dr1["MultiShift" + itmpCnt.ToString() + "PunchRecords"].ToString();
            //MultiShift3 From MultiShiftAttendanceLogs
            dr.MultiShiftIdInTime = dr1["MultiShiftId" + itmpCnt.ToString() + "InTime"].ToString();
            dr.MultiShiftIdInDeviceId = dr1["MultiShiftId" + itmpCnt.ToString() + "InDeviceId"].ToString();
            dr.MultiShiftIdInDeviceName = dr1["MultiShiftId" + itmpCnt.ToString() + "InDeviceName"].ToString();
            dr.MultiShiftIdOutTime = dr1["MultiShiftId" + itmpCnt.ToString() + "OutTime"].ToString();
            dr.MultiShiftIdOutDeviceId = dr1["MultiShiftId" + itmpCnt.ToString() + "OutDeviceId"].ToString();
            dr.MultiShiftIdOutDeviceName = dr1["MultiShiftId" + itmpCnt.ToString() + "OutDeviceName"].ToString();
            dr.MultiShiftIdDuration = dr1["MultiShiftId" + itmpCnt.ToString() + "Duration"].ToString();
            dr.MultiShiftIdLateBy = dr1["MultiShiftId" + itmpCnt.ToString() + "LateBy"].ToString();
            dr.MultiShiftIdEarlyBy = dr1["MultiShiftId" + itmpCnt.ToString() + "EarlyBy"].ToString();
            dr.MultiShiftRemarks = dr1["MultiShift" + itmpCnt.ToString() + "Remarks"].ToString();
            dr.MultiShiftStatusCode = dr1["MultiShift" + itmpCnt.ToString() + "StatusCode"].ToString();
            dr.MultiShiftDetailedStatusCode = dr1["MultiShift" + itmpCnt.ToString() + "DetailedStatusCode"].ToString();
            dr.MultiShiftStatus = dr1["MultiShift" + itmpCnt.ToString() + "Status"].ToString();
            dr.MultiShiftDetailedStatus = dr1["MultiShift" + itmpCnt.ToString() + "DetailedStatus"].ToString();

            dtReport.AddDailyAttendanceMultiShift_MainRow(dr);
        }
        //MultiShift4
        itmpCnt = 4;
        // Slot 4 loop: reads source 4 with the slot number 4 in every column name.
        foreach (DataRow dr1 in dtAttendancelogs4.Rows)
        {
            Attendance.DailyAttendanceMultiShift_MainRow dr = dtReport.NewDailyAttendanceMultiShift_MainRow();
            dr.AttendanceDate = Convert.ToDateTime(dr1["AttendanceDate"]).ToString("dd-MMM-yyyy");
            dr.EmployeeCode = dr1["EmployeeCode"].ToString();
            dr.EmployeeName = dr1["EmployeeName"].ToString();
            dr.Designation = dr1["Designation"].ToString();
            dr.EmployementType = dr1["EmployementType"].ToString();
            dr.Location = dr1["Location"].ToString();
            dr.Grade = dr1["Grade"].ToString();
            dr.Team = dr1["Team"].ToString();
            dr.CategorySName = "";
            dr.CompanyFName = "";
            dr.DepartmentSName = dr1["DepartmentSName"].ToString();

            dr.MultiShiftId = dr1["MultiShiftId" + itmpCnt.ToString()].ToString();
            dr.MultiShiftName = dr1["MultiShiftName" + itmpCnt.ToString()].ToString();
            dr.MultiShiftCode = dr1["MultiShiftCode" + itmpCnt.ToString()].ToString();
            dr.MultiShiftBeginTime = dr1["MultiShift" + itmpCnt.ToString() + "BeginTime"].ToString();
            dr.MultiShiftEndTime = dr1["MultiShift" + itmpCnt.ToString() + "EndTime"].ToString();
            dr.MultiShiftPunchRecords = dr1["MultiShift" + itmpCnt.ToString() + "PunchRecords"].ToString();
            //MultiShift4 From MultiShiftAttendanceLogs
            dr.MultiShiftIdInTime = dr1["MultiShiftId" + itmpCnt.ToString() + "InTime"].ToString();
            dr.MultiShiftIdInDeviceId = dr1["MultiShiftId" + itmpCnt.ToString() + "InDeviceId"].ToString();
            dr.MultiShiftIdInDeviceName = dr1["MultiShiftId" + itmpCnt.ToString() + "InDeviceName"].ToString();
            dr.MultiShiftIdOutTime = dr1["MultiShiftId" + itmpCnt.ToString() + "OutTime"].ToString();
            dr.MultiShiftIdOutDeviceId = dr1["MultiShiftId" + itmpCnt.ToString() + "OutDeviceId"].ToString();
            dr.MultiShiftIdOutDeviceName = dr1["MultiShiftId" + itmpCnt.ToString() + "OutDeviceName"].ToString();
            dr.MultiShiftIdDuration = dr1["MultiShiftId" + itmpCnt.ToString() + "Duration"].ToString();
            dr.MultiShiftIdLateBy = dr1["MultiShiftId" + itmpCnt.ToString() + "LateBy"].ToString();
            dr.MultiShiftIdEarlyBy = dr1["MultiShiftId" + itmpCnt.ToString() + "EarlyBy"].ToString();
            dr.MultiShiftRemarks = dr1["MultiShift" + itmpCnt.ToString() + "Remarks"].ToString();
            dr.MultiShiftStatusCode = dr1["MultiShift" + itmpCnt.ToString() + "StatusCode"].ToString();
            dr.MultiShiftDetailedStatusCode = dr1["MultiShift" + itmpCnt.ToString() + "DetailedStatusCode"].ToString();
            dr.MultiShiftStatus = dr1["MultiShift" + itmpCnt.ToString() + "Status"].ToString();
            dr.MultiShiftDetailedStatus = dr1["MultiShift" + itmpCnt.ToString() + "DetailedStatus"].ToString();

            dtReport.AddDailyAttendanceMultiShift_MainRow(dr);
        }
        //MultiShift5
        itmpCnt = 5;
        // Slot 5 loop: reads source 5 with the slot number 5 in every column name.
        foreach (DataRow dr1 in dtAttendancelogs5.Rows)
        {
            Attendance.DailyAttendanceMultiShift_MainRow dr = dtReport.NewDailyAttendanceMultiShift_MainRow();
            dr.AttendanceDate = Convert.ToDateTime(dr1["AttendanceDate"]).ToString("dd-MMM-yyyy");
            dr.EmployeeCode = dr1["EmployeeCode"].ToString();
            dr.EmployeeName = dr1["EmployeeName"].ToString();
            dr.Designation = dr1["Designation"].ToString();
            dr.EmployementType = dr1["EmployementType"].ToString();
            dr.Location = dr1["Location"].ToString();
            dr.Grade = dr1["Grade"].ToString();
            dr.Team = dr1["Team"].ToString();
            dr.CategorySName = "";
            dr.CompanyFName = "";
            dr.DepartmentSName = dr1["DepartmentSName"].ToString();

            dr.MultiShiftId = dr1["MultiShiftId" + itmpCnt.ToString()].ToString();
            dr.MultiShiftName = dr1["MultiShiftName" + itmpCnt.ToString()].ToString();
            dr.MultiShiftCode = dr1["MultiShiftCode" + itmpCnt.ToString()].ToString();
            dr.MultiShiftBeginTime = dr1["MultiShift" + itmpCnt.ToString() + "BeginTime"].ToString();
            dr.MultiShiftEndTime = dr1["MultiShift" + itmpCnt.ToString() + "EndTime"].ToString();
            dr.MultiShiftPunchRecords = dr1["MultiShift" + itmpCnt.ToString() + "PunchRecords"].ToString();
            //MultiShift5 From MultiShiftAttendanceLogs
            dr.MultiShiftIdInTime = dr1["MultiShiftId" + itmpCnt.ToString() + "InTime"].ToString();
            dr.MultiShiftIdInDeviceId = dr1["MultiShiftId" + itmpCnt.ToString() + "InDeviceId"].ToString();
            dr.MultiShiftIdInDeviceName = dr1["MultiShiftId" + itmpCnt.ToString() + "InDeviceName"].ToString();
            dr.MultiShiftIdOutTime = dr1["MultiShiftId" + itmpCnt.ToString() + "OutTime"].ToString();
            dr.MultiShiftIdOutDeviceId = dr1["MultiShiftId" + itmpCnt.ToString() + "OutDeviceId"].ToString();
            dr.MultiShiftIdOutDeviceName = dr1["MultiShiftId" + itmpCnt.ToString() + "OutDeviceName"].ToString();
            dr.MultiShiftIdDuration = dr1["MultiShiftId" + itmpCnt.ToString() + "Duration"].ToString();
            dr.MultiShiftIdLateBy = dr1["MultiShiftId" + itmpCnt.ToString() + "LateBy"].ToString();
            dr.MultiShiftIdEarlyBy = dr1["MultiShiftId" + itmpCnt.ToString() + "EarlyBy"].ToString();
            dr.MultiShiftRemarks = dr1["MultiShift" + itmpCnt.ToString() + "Remarks"].ToString();
            dr.MultiShiftStatusCode = dr1["MultiShift" + itmpCnt.ToString() + "StatusCode"].ToString();
            dr.MultiShiftDetailedStatusCode = dr1["MultiShift" + itmpCnt.ToString() + "DetailedStatusCode"].ToString();
            dr.MultiShiftStatus = dr1["MultiShift" + itmpCnt.ToString() + "Status"].ToString();
            dr.MultiShiftDetailedStatus = dr1["MultiShift" + itmpCnt.ToString() + "DetailedStatus"].ToString();

            dtReport.AddDailyAttendanceMultiShift_MainRow(dr);
        }
        //MultiShift6
        itmpCnt = 6;
        // Slot 6 loop: reads source 6 with the slot number 6 in every column name.
        foreach (DataRow dr1 in dtAttendancelogs6.Rows)
        {
            Attendance.DailyAttendanceMultiShift_MainRow dr = dtReport.NewDailyAttendanceMultiShift_MainRow();
            dr.AttendanceDate = Convert.ToDateTime(dr1["AttendanceDate"]).ToString("dd-MMM-yyyy");
            dr.EmployeeCode = dr1["EmployeeCode"].ToString();
            dr.EmployeeName = dr1["EmployeeName"].ToString();
            dr.Designation = dr1["Designation"].ToString();
            dr.EmployementType = dr1["EmployementType"].ToString();
            dr.Location = dr1["Location"].ToString();
            dr.Grade = dr1["Grade"].ToString();
            dr.Team = dr1["Team"].ToString();
            dr.CategorySName = "";
            dr.CompanyFName = "";
            dr.DepartmentSName = dr1["DepartmentSName"].ToString();

            dr.MultiShiftId = dr1["MultiShiftId" + itmpCnt.ToString()].ToString();
            dr.MultiShiftName = dr1["MultiShiftName" + itmpCnt.ToString()].ToString();
            dr.MultiShiftCode = dr1["MultiShiftCode" + itmpCnt.ToString()].ToString();
            dr.MultiShiftBeginTime = dr1["MultiShift" + itmpCnt.ToString() + "BeginTime"].ToString();
            dr.MultiShiftEndTime = dr1["MultiShift" + itmpCnt.ToString() + "EndTime"].ToString();
            dr.MultiShiftPunchRecords = dr1["MultiShift" + itmpCnt.ToString() + "PunchRecords"].ToString();
            //MultiShift6 From MultiShiftAttendanceLogs
            dr.MultiShiftIdInTime = dr1["MultiShiftId" + itmpCnt.ToString() + "InTime"].ToString();
            dr.MultiShiftIdInDeviceId = dr1["MultiShiftId" + itmpCnt.ToString() + "InDeviceId"].ToString();
            dr.MultiShiftIdInDeviceName = dr1["MultiShiftId" + itmpCnt.ToString() + "InDeviceName"].ToString();
            dr.MultiShiftIdOutTime = dr1["MultiShiftId" + itmpCnt.ToString() + "OutTime"].ToString();
            dr.MultiShiftIdOutDeviceId = dr1["MultiShiftId" + itmpCnt.ToString() + "OutDeviceId"].ToString();
            dr.MultiShiftIdOutDeviceName = dr1["MultiShiftId" + itmpCnt.ToString() + "OutDeviceName"].ToString();
            dr.MultiShiftIdDuration = dr1["MultiShiftId" + itmpCnt.ToString() + "Duration"].ToString();
            dr.MultiShiftIdLateBy = dr1["MultiShiftId" + itmpCnt.ToString() + "LateBy"].ToString();
            dr.MultiShiftIdEarlyBy = dr1["MultiShiftId" + itmpCnt.ToString() + "EarlyBy"].ToString();
            dr.MultiShiftRemarks = dr1["MultiShift" + itmpCnt.ToString() + "Remarks"].ToString();
            dr.MultiShiftStatusCode = dr1["MultiShift" + itmpCnt.ToString() + "StatusCode"].ToString();
            dr.MultiShiftDetailedStatusCode = dr1["MultiShift" + itmpCnt.ToString() + "DetailedStatusCode"].ToString();
            dr.MultiShiftStatus = dr1["MultiShift" + itmpCnt.ToString() + "Status"].ToString();
            dr.MultiShiftDetailedStatus = dr1["MultiShift" + itmpCnt.ToString() + "DetailedStatus"].ToString();

            dtReport.AddDailyAttendanceMultiShift_MainRow(dr);
        }
        //MultiShift7
        itmpCnt = 7;
        // Slot 7 loop: reads source 7 with the slot number 7 in every column name.
        foreach (DataRow dr1 in dtAttendancelogs7.Rows)
        {
            Attendance.DailyAttendanceMultiShift_MainRow dr = dtReport.NewDailyAttendanceMultiShift_MainRow();
            dr.AttendanceDate = Convert.ToDateTime(dr1["AttendanceDate"]).ToString("dd-MMM-yyyy");
            dr.EmployeeCode = dr1["EmployeeCode"].ToString();
            dr.EmployeeName = dr1["EmployeeName"].ToString();
            dr.Designation = dr1["Designation"].ToString();
            dr.EmployementType = dr1["EmployementType"].ToString();
            dr.Location = dr1["Location"].ToString();
            dr.Grade = dr1["Grade"].ToString();
            dr.Team = dr1["Team"].ToString();
            dr.CategorySName = "";
            dr.CompanyFName = "";
            dr.DepartmentSName = dr1["DepartmentSName"].ToString();

            dr.MultiShiftId = dr1["MultiShiftId" + itmpCnt.ToString()].ToString();
            dr.MultiShiftName = dr1["MultiShiftName" + itmpCnt.ToString()].ToString();
            dr.MultiShiftCode = dr1["MultiShiftCode" + itmpCnt.ToString()].ToString();
            dr.MultiShiftBeginTime = dr1["MultiShift" + itmpCnt.ToString() + "BeginTime"].ToString();
            dr.MultiShiftEndTime = dr1["MultiShift" + itmpCnt.ToString() + "EndTime"].ToString();
            dr.MultiShiftPunchRecords = dr1["MultiShift" + itmpCnt.ToString() + "PunchRecords"].ToString();
            //MultiShift7 From MultiShiftAttendanceLogs
            dr.MultiShiftIdInTime = dr1["MultiShiftId" + itmpCnt.ToString() + "InTime"].ToString();
            dr.MultiShiftIdInDeviceId = dr1["MultiShiftId" + itmpCnt.ToString() + "InDeviceId"].ToString();
            dr.MultiShiftIdInDeviceName = dr1["MultiShiftId" + itmpCnt.ToString() + "InDeviceName"].ToString();
            dr.MultiShiftIdOutTime = dr1["MultiShiftId" + itmpCnt.ToString() + "OutTime"].ToString();
            dr.MultiShiftIdOutDeviceId = dr1["MultiShiftId" + itmpCnt.ToString() + "OutDeviceId"].ToString();
            dr.MultiShiftIdOutDeviceName = dr1["MultiShiftId" + itmpCnt.ToString() + "OutDeviceName"].ToString();
            dr.MultiShiftIdDuration = dr1["MultiShiftId" + itmpCnt.ToString() + "Duration"].ToString();
            dr.MultiShiftIdLateBy = dr1["MultiShiftId" + itmpCnt.ToString() + "LateBy"].ToString();
            dr.MultiShiftIdEarlyBy = dr1["MultiShiftId" + itmpCnt.ToString() + "EarlyBy"].ToString();
            dr.MultiShiftRemarks = dr1["MultiShift" + itmpCnt.ToString() + "Remarks"].ToString();
            dr.MultiShiftStatusCode = dr1["MultiShift" + itmpCnt.ToString() + "StatusCode"].ToString();
            dr.MultiShiftDetailedStatusCode = dr1["MultiShift" + itmpCnt.ToString() + "DetailedStatusCode"].ToString();
            dr.MultiShiftStatus = dr1["MultiShift" + itmpCnt.ToString() + "Status"].ToString();
            dr.MultiShiftDetailedStatus = dr1["MultiShift" + itmpCnt.ToString() + "DetailedStatus"].ToString();

            dtReport.AddDailyAttendanceMultiShift_MainRow(dr);
        }
        //MultiShift8
        itmpCnt = 8;
        // Slot 8 loop: reads source 8 with the slot number 8 in every column name.
        foreach (DataRow dr1 in dtAttendancelogs8.Rows)
        {
            Attendance.DailyAttendanceMultiShift_MainRow dr = dtReport.NewDailyAttendanceMultiShift_MainRow();
            dr.AttendanceDate = Convert.ToDateTime(dr1["AttendanceDate"]).ToString("dd-MMM-yyyy");
            dr.EmployeeCode = dr1["EmployeeCode"].ToString();
            dr.EmployeeName = dr1["EmployeeName"].ToString();
            dr.Designation = dr1["Designation"].ToString();
            dr.EmployementType = dr1["EmployementType"].ToString();
            dr.Location = dr1["Location"].ToString();
            dr.Grade = dr1["Grade"].ToString();
            dr.Team = dr1["Team"].ToString();
            dr.CategorySName = "";
            dr.CompanyFName = "";
            dr.DepartmentSName = dr1["DepartmentSName"].ToString();

            dr.MultiShiftId = dr1["MultiShiftId" + itmpCnt.ToString()].ToString();
            dr.MultiShiftName = dr1["MultiShiftName" + itmpCnt.ToString()].ToString();
            dr.MultiShiftCode = dr1["MultiShiftCode" + itmpCnt.ToString()].ToString();
            dr.MultiShiftBeginTime = dr1["MultiShift" + itmpCnt.ToString() + "BeginTime"].ToString();
            dr.MultiShiftEndTime = dr1["MultiShift" + itmpCnt.ToString() + "EndTime"].ToString();
            dr.MultiShiftPunchRecords = dr1["MultiShift" + itmpCnt.ToString() + "PunchRecords"].ToString();
            //MultiShift8 From MultiShiftAttendanceLogs
            dr.MultiShiftIdInTime = dr1["MultiShiftId" + itmpCnt.ToString() + "InTime"].ToString();
            dr.MultiShiftIdInDeviceId = dr1["MultiShiftId" + itmpCnt.ToString() + "InDeviceId"].ToString();
            dr.MultiShiftIdInDeviceName = dr1["MultiShiftId" + itmpCnt.ToString() + "InDeviceName"].ToString();
            dr.MultiShiftIdOutTime = dr1["MultiShiftId" + itmpCnt.ToString() + "OutTime"].ToString();
            dr.MultiShiftIdOutDeviceId = dr1["MultiShiftId" + itmpCnt.ToString() + "OutDeviceId"].ToString();
            dr.MultiShiftIdOutDeviceName = dr1["MultiShiftId" + itmpCnt.ToString() + "OutDeviceName"].ToString();
            dr.MultiShiftIdDuration = dr1["MultiShiftId" + itmpCnt.ToString() + "Duration"].ToString();
            dr.MultiShiftIdLateBy = dr1["MultiShiftId" + itmpCnt.ToString() + "LateBy"].ToString();
            dr.MultiShiftIdEarlyBy = dr1["MultiShiftId" + itmpCnt.ToString() + "EarlyBy"].ToString();
            dr.MultiShiftRemarks = dr1["MultiShift" + itmpCnt.ToString() + "Remarks"].ToString();
            dr.MultiShiftStatusCode = dr1["MultiShift" + itmpCnt.ToString() + "StatusCode"].ToString();
            dr.MultiShiftDetailedStatusCode = dr1["MultiShift" + itmpCnt.ToString() + "DetailedStatusCode"].ToString();
            dr.MultiShiftStatus = dr1["MultiShift" + itmpCnt.ToString() + "Status"].ToString();
            dr.MultiShiftDetailedStatus = dr1["MultiShift" + itmpCnt.ToString() + "DetailedStatus"].ToString();

            dtReport.AddDailyAttendanceMultiShift_MainRow(dr);
        }
        //MultiShift9
        itmpCnt = 9;
        // Slot 9 loop: the last block. After it the table holds the combined row count of all nine
        // sources.
        foreach (DataRow dr1 in dtAttendancelogs9.Rows)
        {
            Attendance.DailyAttendanceMultiShift_MainRow dr = dtReport.NewDailyAttendanceMultiShift_MainRow();
            dr.AttendanceDate = Convert.ToDateTime(dr1["AttendanceDate"]).ToString("dd-MMM-yyyy");
            dr.EmployeeCode = dr1["EmployeeCode"].ToString();
            dr.EmployeeName = dr1["EmployeeName"].ToString();
            dr.Designation = dr1["Designation"].ToString();
            dr.EmployementType = dr1["EmployementType"].ToString();
            dr.Location = dr1["Location"].ToString();
            dr.Grade = dr1["Grade"].ToString();
            dr.Team = dr1["Team"].ToString();
            dr.CategorySName = "";
            dr.CompanyFName = "";
            dr.DepartmentSName = dr1["DepartmentSName"].ToString();

            dr.MultiShiftId = dr1["MultiShiftId" + itmpCnt.ToString()].ToString();
            dr.MultiShiftName = dr1["MultiShiftName" + itmpCnt.ToString()].ToString();
            dr.MultiShiftCode = dr1["MultiShiftCode" + itmpCnt.ToString()].ToString();
            dr.MultiShiftBeginTime = dr1["MultiShift" + itmpCnt.ToString() + "BeginTime"].ToString();
            dr.MultiShiftEndTime = dr1["MultiShift" + itmpCnt.ToString() + "EndTime"].ToString();
            dr.MultiShiftPunchRecords = dr1["MultiShift" + itmpCnt.ToString() + "PunchRecords"].ToString();
            //MultiShift9 From MultiShiftAttendanceLogs
            dr.MultiShiftIdInTime = dr1["MultiShiftId" + itmpCnt.ToString() + "InTime"].ToString();
            dr.MultiShiftIdInDeviceId = dr1["MultiShiftId" + itmpCnt.ToString() + "InDeviceId"].ToString();
            dr.MultiShiftIdInDeviceName = dr1["MultiShiftId" + itmpCnt.ToString() + "InDeviceName"].ToString();
            dr.MultiShiftIdOutTime = dr1["MultiShiftId" + itmpCnt.ToString() + "OutTime"].ToString();
            dr.MultiShiftIdOutDeviceId = dr1["MultiShiftId" + itmpCnt.ToString() + "OutDeviceId"].ToString();
            dr.MultiShiftIdOutDeviceName = dr1["MultiShiftId" + itmpCnt.ToString() + "OutDeviceName"].ToString();
            dr.MultiShiftIdDuration = dr1["MultiShiftId" + itmpCnt.ToString() + "Duration"].ToString();
            dr.MultiShiftIdLateBy = dr1["MultiShiftId" + itmpCnt.ToString() + "LateBy"].ToString();
            dr.MultiShiftIdEarlyBy = dr1["MultiShiftId" + itmpCnt.ToString() + "EarlyBy"].ToString();
            dr.MultiShiftRemarks = dr1["MultiShift" + itmpCnt.ToString() + "Remarks"].ToString();
            dr.MultiShiftStatusCode = dr1["MultiShift" + itmpCnt.ToString() + "StatusCode"].ToString();
            dr.MultiShiftDetailedStatusCode = dr1["MultiShift" + itmpCnt.ToString() + "DetailedStatusCode"].ToString();
            dr.MultiShiftStatus = dr1["MultiShift" + itmpCnt.ToString() + "Status"].ToString();
            dr.MultiShiftDetailedStatus = dr1["MultiShift" + itmpCnt.ToString() + "DetailedStatus"].ToString();

            dtReport.AddDailyAttendanceMultiShift_MainRow(dr);
        }
        return dtReport;
    }
    /// <summary>
    /// Turns the form filters into one condition string, passes it to EmployeeDAL, and returns the
    /// matching employee ids at index 0 and department ids at index 1, each trimmed of one trailing
    /// comma. The third array slot is never assigned and stays null. With no filters active, the
    /// condition passed to the DAL is empty.
    /// </summary>
    public string[] GetEmployeesIdsDepartmentIdsforMultishift()
    {
        string[] collectionId = new string[3];
        string strEmployeeDetailCondition = "";
        string strEmployeeIds = "";
        string strDepartmentIds = "";
        if (chk_FilterEmployee.Checked == true)
        {
            // Opens an employee-detail group. Each optional clause appends its test followed by "
            // and ", and the closing " EmployeeId>0)" ends the group. For example, an exact code
            // ab with no other filters gives "( EmployeeCode='ab' and  EmployeeId>0) and ".
            strEmployeeDetailCondition = "(";
            if (txt_EmployeeCode.Text.Trim() != "")
            {
                // The exact option switches between equality and a substring match on the employee
                // code.
                if (chk_IsExcat.Checked == true)
                {
                    // Doubling single quotes keeps the typed text inside one quoted literal. For
                    // example, a'b becomes 'a''b'.
                    strEmployeeDetailCondition = strEmployeeDetailCondition + " EmployeeCode='" + txt_EmployeeCode.Text.Trim().Replace("'", "''") + "' and ";
                }
                else
                {
                    // Wrapping the code in % on both sides matches any code that contains the
                    // typed text.
                    strEmployeeDetailCondition = strEmployeeDetailCondition + " EmployeeCode like '%" + txt_EmployeeCode.Text.Trim().Replace("'", "''") + "%' and ";
                }


            }
            if (txt_EmployeeName.Text.Trim() != "")
            {
                // Names are always matched as substrings. The exact checkbox affects only the
                // code.
                strEmployeeDetailCondition = strEmployeeDetailCondition + " EmployeeName like '%" + txt_EmployeeName.Text.Trim().Replace("'", "''") + "%' and ";
            }

            // A category value of 0 means no category filter. SelectedValue must be numeric, or
            // Convert.ToInt32 throws.
            if (Convert.ToInt32(drp_Category.SelectedValue) != 0)
            {
                strEmployeeDetailCondition = strEmployeeDetailCondition + " CategoryId=" + drp_Category.SelectedValue.ToString() + " and ";
            }
            // The designation is skipped when the selected item's text is "All". Otherwise the
            // control's Text is compared as a quoted literal.
            if (drp_Designation.SelectedItem.Text != "All")
            {
                strEmployeeDetailCondition = strEmployeeDetailCondition + " Designation='" + drp_Designation.Text.Replace("'", "''") + "' and ";
            }
            // A location value of "0" means no location filter. Any other value is matched as
            // quoted text.
            if (drp_Location.SelectedValue.ToString() != "0")
            {
                strEmployeeDetailCondition = strEmployeeDetailCondition + " Location='" + drp_Location.SelectedValue.Replace("'", "''") + "' and ";
            }
            // The employment type follows the same "All" rule as designation.
            if (drp_EmploymentType.SelectedItem.Text != "All")
            {
                strEmployeeDetailCondition = strEmployeeDetailCondition + " EmployementType='" + drp_EmploymentType.Text.Replace("'", "''") + "' and ";
            }
            strEmployeeDetailCondition = strEmployeeDetailCondition + " EmployeeId>0) and ";
        }

        if (chk_IsFilterDepartment.Checked == true)
        {
            // Department ids come from a hidden field, reduced to digits and commas by GetIdList,
            // and the list is closed with "0)". The hidden value is expected to end with a comma.
            // For example, "3,7," gives "Employees.DepartmentId in (3,7,0)", and an empty value
            // gives "in (0)".
            strEmployeeDetailCondition = strEmployeeDetailCondition + "Employees.DepartmentId in (";
            strEmployeeDetailCondition = strEmployeeDetailCondition + GetIdList(hdn_Departments.Value);
            strEmployeeDetailCondition = strEmployeeDetailCondition + "0) and ";
        }

        SystemUser objSystemUser = Session["objSystemUser"] as SystemUser;
        if (chk_IsFilterCompany.Checked == true)
        {
            // The company filter uses the same hidden-field pattern as departments, giving
            // "CompanyId in (…,0)".
            strEmployeeDetailCondition = strEmployeeDetailCondition + "CompanyId in (";
            strEmployeeDetailCondition = strEmployeeDetailCondition + GetIdList(hdn_Companies.Value);
            strEmployeeDetailCondition = strEmployeeDetailCondition + "0) and ";
        }
        // A non-admin user whose strCompanyIds is not empty is also limited to those companies,
        // whatever the company checkbox says. IsAdmin goes through Convert.ToBoolean, so its
        // stored value must be convertible.
        if (Convert.ToBoolean(objSystemUser.IsAdmin) == false && objSystemUser.strCompanyIds != "")
        {
            strEmployeeDetailCondition = strEmployeeDetailCondition + " (CompanyId in (" + objSystemUser.strCompanyIds + ")) and ";
        }

        // Cuts everything from the last "and" onward. Every clause path above ends with "and ", so
        // this removes exactly the final connector. For example, "( EmployeeId>0) and " becomes "(
        // EmployeeId>0) ".
        if (strEmployeeDetailCondition != "" && strEmployeeDetailCondition.LastIndexOf("and") > 0)
        {
            strEmployeeDetailCondition = strEmployeeDetailCondition.Remove(strEmployeeDetailCondition.LastIndexOf("and")); ;
        }

        EmployeeDAL objEmpDAL = new EmployeeDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        // The DAL fills both comma lists through the ref parameters. The condition string is its
        // only filter input.
        objEmpDAL.GetEmployeeIdsDepartmentIds_MultiShift(strEmployeeDetailCondition, ref strEmployeeIds, ref strDepartmentIds);
        // Trims one trailing comma from each list so callers can embed them directly.
        if (strDepartmentIds != "" && strDepartmentIds.EndsWith(","))
        {
            strDepartmentIds = strDepartmentIds.Remove(strDepartmentIds.LastIndexOf(","));
        }
        if (strEmployeeIds != "" && strEmployeeIds.EndsWith(","))
        {
            strEmployeeIds = strEmployeeIds.Remove(strEmployeeIds.LastIndexOf(","));
        }
        collectionId[0] = strEmployeeIds;
        collectionId[1] = strDepartmentIds;
        return collectionId;
    }

    /// <summary>
    /// Keeps only digits and commas and treats null as empty. For example, "12, 5;x," becomes
    /// "12,5,". This lets the hidden-field values be placed directly inside an in (...) list.
    /// </summary>
    private static string GetIdList(string strIds)
    {
        return new string((strIds ?? "").Where(c => (c >= '0' && c <= '9') || c == ',').ToArray());
    }

    /// <summary>
    /// Recalculates attendance for each matched employee over the selected range and reports
    /// progress as it goes. It uses CalculateAttendance_MultiShift with a new TenantDbContext, and
    /// its bounds run from the start date at 00:00 to the end date at 23:59, as text. The date
    /// pickers must already be validated, because .Value is read without a check.
    /// </summary>
    public void CalculateAttendance()
    {
        string[] strEmployeeIdsDepartmentIds = GetEmployeesIdsDepartmentIdsforMultishift();
        string strEmployeeIds = strEmployeeIdsDepartmentIds[0];
        string strDepartmentIds = strEmployeeIdsDepartmentIds[1];
        string strMinDate = dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 00:00";
        string strMaxDate = dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 23:59";
        CalculateAttendance_MultiShift objCa = new CalculateAttendance_MultiShift(strMinDate, strMaxDate, strDepartmentIds, strEmployeeIds, new TenantDbContext(), HttpContext.Current.Session["objSystemUser"] as SystemUser);
        // The primary bar is set to complete straight away. Real progress is shown only through
        // the secondary percentage below.
        progress.PrimaryTotal = 1;
        progress.PrimaryValue = 1;
        progress.PrimaryPercent = 100;
        int intPercentCompleted = 0;
        // Each employee is calculated over the whole date range in one call. Progress counts every
        // split entry, including any empty ones.
        foreach (string strEmployeeId in strEmployeeIds.Split(','))
        {
            DateTime dtStartdate = Convert.ToDateTime(strMinDate);
            DateTime dtEndDate = Convert.ToDateTime(strMaxDate);
            // Empty entries, such as one produced by an empty id list, are skipped without a
            // calculation but still advance the progress counter.
            if (strEmployeeId != "")
            {
                // When the browser has gone away, Response.End stops the request, so the remaining
                // employees are not recalculated.
                if (!Response.IsClientConnected)
                {
                    Response.End();
                    break;
                }
                objCa.CalculateEmployeeAttendance(strMinDate, strMaxDate, strEmployeeId);
            }
            dtStartdate = dtStartdate.AddDays(1);
            intPercentCompleted += 1;
            // Percent done is employees processed over the total number of entries. With four ids
            // this gives 25, 50, 75 and 100. TimeEstimated is then (100 − percent) × 100, which
            // gives 7500, 5000, 2500 and 0.
            int intOverallPercentage = (int)((Convert.ToDouble(intPercentCompleted) / Convert.ToDouble(strEmployeeIds.Split(',').Length)) * 100);
            progress.SecondaryPercent = intOverallPercentage;
            progress.CurrentOperationText = "Calculating Attendance.." + intOverallPercentage + " %";
            progress.TimeEstimated = (100 - intOverallPercentage) * 100;

        }
        // Marks the progress operation finished. The checkbox is then cleared, so a later Generate
        // does not recalculate unless the user ticks it again.
        progress.OperationComplete = true;
        chk_IsRecalculateAttendance.Checked = false;
    }

    /// <summary>
    /// Fills the company list box through ListDAL, limited to the session user's strCompanyIds.
    /// </summary>
    private void LoadCompany()
    {
        ListDAL objListDAL = new ListDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        objListDAL.GetItems_ListBox("Company", lst_company, false, (Session["objSystemUser"] as SystemUser).strCompanyIds);
    }

    /// <summary>
    /// Fills the department list box the same way, limited to the user's companies.
    /// </summary>
    private void LoadDepartment()
    {
        ListDAL objListDAL = new ListDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        objListDAL.GetItems_ListBox("Department", lst_Department, false, (Session["objSystemUser"] as SystemUser).strCompanyIds);
    }

    /// <summary>
    /// Fills the category combo. The filter builder treats a selected value of 0 as "all
    /// categories".
    /// </summary>
    private void LoadCategory()
    {
        ListDAL objListDAL = new ListDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        objListDAL.GetItems_ComboBox("Category", drp_Category, "", true, (Session["objSystemUser"] as SystemUser).strCompanyIds, false, false);
    }

    /// <summary>
    /// Fills the employment type combo. The filter builder skips the filter when the selected text
    /// is "All".
    /// </summary>
    private void LoadEmploymentType()
    {
        ListDAL objListDAL = new ListDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        objListDAL.GetItems_ComboBox("EmploymentType", drp_EmploymentType, "", true, (Session["objSystemUser"] as SystemUser).strCompanyIds, false, false);
    }

    /// <summary>
    /// Fills the designation combo. It uses the same "All" text rule as employment type.
    /// </summary>
    private void LoadDesignation()
    {
        ListDAL objListDAL = new ListDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        objListDAL.GetItems_ComboBox("Designation", drp_Designation, "", true, (Session["objSystemUser"] as SystemUser).strCompanyIds, false, false);
    }

    /// <summary>
    /// Fills the location combo. The filter builder treats a selected value of "0" as all
    /// locations.
    /// </summary>
    private void LoadEmployeeLocation()
    {
        ListDAL objListDAL = new ListDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        objListDAL.GetItems_ComboBox("Location", drp_Location, "", true, (Session["objSystemUser"] as SystemUser).strCompanyIds, false, false);
    }
    /// <summary>
    /// Writes the message to an on-page label, not a dialog. Label text is kept in view state, so
    /// it stays visible on later postbacks until another message replaces it.
    /// </summary>
    private void MessageBox(string str)
    {
        lbl_Message.Text = str;
    }

    /// <summary>
    /// Emits a client script that closes the MonthlyDialog window once the page's client side has
    /// loaded. The handler removes itself after the first run, so later partial loads do not close
    /// the window again. ScriptManager registration is used because it also runs after partial
    /// postbacks.
    /// </summary>
    protected void btn_Close_OnClick(object sender, EventArgs e)
    {
        string script = "function f()" + "{$find(\"" + MonthlyDialog.ClientID + "\").close(); " + "Sys.Application.remove_load(f);" + "}" + "Sys.Application.add_load(f);";
        ScriptManager.RegisterStartupScript(Page, Page.GetType(), "ShowRadWindow", script, true);
    }
}
