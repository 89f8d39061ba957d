/*
 * Builds a daily attendance report for the employees chosen through the page's filters, over a
 * date range of at most 31 days. On Generate, the handler first validates the dates. It then
 * resolves employee, department and company IDs through GetEmployeesIdsDepartmentIds, can
 * recalculate attendance, and loads attendance logs into a typed DailyAttendance table. It copies
 * the data sources into Session and opens ReportViewer.aspx in a popup, which reads those Session
 * keys on its own request. Other builders turn the same logs into in/out punch pairs, in/out
 * durations, or a CSV export that ExcelExportReport.aspx picks up through Session. Every method
 * reads the "objSystemUser" Session value and the two date pickers, and each loader reports
 * progress through the shared RadProgressContext.
 */
using Microsoft.Reporting.WebForms;
using System;
using System.Configuration;
using System.Data;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using eTimeMate_Library.Data_Access_Layler;
using eTimeMate_Library;
using static eTimeMate_Library.Attendance;
using Telerik.Web.UI;
using eTimeMate_Library.ClassObj;
using System.Xml.Linq;

public partial class Reports_ClientCustomiseDailyAttendanceReport : System.Web.UI.Page
{
    /// <summary>
    /// Progress context taken once per page instance; the loaders write SecondaryPercent,
    /// CurrentOperationText and TimeEstimated to it so the RadProgressArea shows progress while the
    /// postback runs.
    /// </summary>
    RadProgressContext progress = RadProgressContext.Current;
    /// <summary>
    /// Setup runs only on the first request; on postbacks the lists, dates and labels keep the
    /// values restored from view state, so the filters the user chose survive a Generate click.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // The ReportType query value serves as the dialog title, the legend and the
            // preselected report type; drp_ReportType.Text later becomes the report name passed to
            // the viewer.
            DailyDialog.Title = Request.QueryString["ReportType"];
            legend_DailyDialog.InnerText = Request.QueryString["ReportType"];
            LoadCompany();
            LoadDepartment();
            LoadCategory();
            LoadEmploymentType();
            LoadDesignation();
            LoadEmployeeLocation();
            // Only an empty string is skipped here; a missing ReportType key gives null, which is
            // not equal to "" and is still assigned.
            if (Request.QueryString["ReportType"] != "")
            {
                drp_ReportType.Text = Request.QueryString["ReportType"];
            }
            // Both dates default to today, so a first Generate covers a single day and passes
            // every range check.
            dtp_FromDate.SelectedDate = DateTime.Now.Date;
            dtp_ToDate.SelectedDate = DateTime.Now.Date;
            SetLableText();
            // The client script disables the button and then fires the postback itself through
            // GetPostBackEventReference, so the request still goes out and a second click cannot
            // start another run while this one is working.
            this.btn_Generate.Attributes.Add("onclick", " this.disabled = true; " + ClientScript.GetPostBackEventReference(this.btn_Generate, null) + ";");
        }
    }
    /// <summary>
    /// Label captions come from appSettings keys. Combined captions join two keys with a space, so
    /// EmployeeCustomText "Staff" and CategoryCustomText "Group" give "Staff Group". A missing key
    /// concatenates as an empty string.
    /// </summary>
    private void SetLableText()
    {
        lbl_EmployeeCode.Text = ConfigurationManager.AppSettings["EmployeeCodeCustomText"];
        lbl_EmployeeName.Text = ConfigurationManager.AppSettings["EmployeeNameCustomText"];
        lbl_EmployeeCategory.Text = ConfigurationManager.AppSettings["EmployeeCustomText"] + " " + ConfigurationManager.AppSettings["CategoryCustomText"];
        lbl_EmployeeDesignation.Text = ConfigurationManager.AppSettings["EmployeeCustomText"] + " " + ConfigurationManager.AppSettings["DesignationCustomText"];
        lbl_EmploymentType.Text = ConfigurationManager.AppSettings["EmploymentTypeCustomText"];
        chk_FilterEmployee.Text = "Filter " + ConfigurationManager.AppSettings["EmployeeCustomText"];
        chk_IsFilterCompany.Text = "Filter " + ConfigurationManager.AppSettings["CompanyCustomText"];
        chk_IsFilterDepartment.Text = "Filter " + ConfigurationManager.AppSettings["DepartmentCustomText"];

    }
    /// <summary>
    /// Checks run in a fixed order. The null checks on the dates come first because every later
    /// check reads SelectedDate.Value. Each failure writes one message and returns before any query
    /// runs, so only the first problem found is shown.
    /// </summary>
    protected void btn_Generate_OnClick(object sender, EventArgs e)
    {
        lbl_Message.Text = "";
        DataTable Attendancelogs_datatable = new DataTable();
        DailyAttendanceDataTable objDailyAttendanceDataTable = new DailyAttendanceDataTable();
        SystemUser LoggedSysUser = Session["objSystemUser"] as SystemUser;
        string reportName = "";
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
        // Only the date parts are compared, so the time of day on either picker plays no part.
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
        // Rejects the request when the day difference that CommonFunction.DateDiff returns for the
        // two dates is above 31.
        if (CommonFunction.DateDiff(DateInterval.Day, dtp_FromDate.SelectedDate.Value, dtp_ToDate.SelectedDate.Value) > 31)
        {
            MessageBox("This report can be generated for maximum 31 days.");
            return;
        }
        // The array holds comma-separated employee IDs in [0], department IDs in [1] and company
        // IDs in [2]. An empty [0] means no employee matched the filters, so the method stops
        // before recalculation or the log query.
        string[] ids = GetEmployeesIdsDepartmentIds();
        var EmployeesIdsDepartmentIds = ids[0];
        if (EmployeesIdsDepartmentIds == "")
        {
            MessageBox("No Employee exists.");
            return;
        }
        // Recalculation runs before the logs are loaded, so the report reads the rows this step
        // has just rewritten.
        if (chk_IsRecalculateAttendance.Checked)
            CalculateEmployeeAttendance(ids);



        // The filter is plain text handed to getDataGridRecords: the ID list goes inside in(...),
        // both dates are written as #yyyy-MM-dd#, and the ordering clause is appended at the end.
        // For IDs "5,9" the text starts "Employees.EmployeeId in(5,9) and AttendanceDate between
        // #".
        var expression = "Employees.EmployeeId in(" + EmployeesIdsDepartmentIds + ") and AttendanceDate between #" + dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd")
                                   + "# and #" + dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + "#   order by AttendanceLogs.EmployeeId,AttendanceDate";

        //collects DataSource for Report 

        reportName = drp_ReportType.Text;
        // This object collects everything the viewer needs, but it is not stored itself;
        // SetAllSessionParameter copies its fields into separate Session keys.
        GlobalReportViewerClass objGlobalReportViewerClass = new GlobalReportViewerClass();
        objGlobalReportViewerClass.ReportName = reportName;

        objDailyAttendanceDataTable = LoadDailyAttendanceDatatable(expression);
        // Rows are sorted by StringCode and then NumericCode. Rows whose NumericCode could not be
        // converted carry 0 and therefore sort at 0 within their StringCode.
        DataView objDataView = new DataView(objDailyAttendanceDataTable, "", "StringCode,NumericCode", DataViewRowState.CurrentRows);
        // The name "DailyAttendance" is the data source name the report definition binds to;
        // ReportDataSource matches data sets by this name.
        objGlobalReportViewerClass.ReportDataSource1 = new ReportDataSource("DailyAttendance", objDataView);
        // This return comes before SetAllSessionParameter, so when no rows are found the Session
        // keys keep whatever an earlier run stored and no viewer window opens.
        if (objDailyAttendanceDataTable.Rows.Count == 0)
        {
            MessageBox("No Attendance Logs exists.");
            return;
        }
        progress.OperationComplete = true;




        // The header/footer table holds exactly one row: the report name, both dates in
        // dd-MMM-yyyy format, and the login name of the Session user.
        ReportHeaderFooterDataTable objReportHeaderFooterDataTable = new ReportHeaderFooterDataTable();
        ReportHeaderFooterRow objReportHeaderFooterRow = objReportHeaderFooterDataTable.NewReportHeaderFooterRow();
        objReportHeaderFooterRow.ReportName = reportName;
        objReportHeaderFooterRow.ReportFromDate = dtp_FromDate.SelectedDate.Value.ToString("dd-MMM-yyyy");
        objReportHeaderFooterRow.ReportToDate = dtp_ToDate.SelectedDate.Value.ToString("dd-MMM-yyyy");
        // LoggedSysUser comes from an as-cast of the Session value; if the Session no longer holds
        // a SystemUser, the cast yields null and this line throws.
        objReportHeaderFooterRow.LoginName = LoggedSysUser.LoginName;
        objReportHeaderFooterDataTable.AddReportHeaderFooterRow(objReportHeaderFooterRow);
        objGlobalReportViewerClass.ReportDataSource2 = new ReportDataSource("ReportHeaderFooter", objReportHeaderFooterDataTable);



        objGlobalReportViewerClass.ReportFormat = rbtn_ReportFormat.SelectedValue;
        objGlobalReportViewerClass.objReportParameterList = null;

        RadProgressContext.Current.OperationComplete = true;
        objDailyAttendanceDataTable.Dispose();
        SettingsDAL objSettings = new SettingsDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        objSettings.GetSettingsScalerStr("MasterSettings", "ClientName", "");
        // Session must be filled before OpenWindow registers its script, because the popup page
        // runs as a separate request and finds its data only through these keys.
        SetAllSessionParameter(objGlobalReportViewerClass);
        OpenWindow();

    }
    /// <summary>
    /// Copies the viewer inputs into fixed Session keys. A DataView is turned into a DataTable with
    /// ToTable, so Session holds a table with its rows already in the view's sort order; the second
    /// source is stored as it is. Each optional value is written only when it is non-null, so a
    /// null leaves any earlier value under that key in place.
    /// </summary>
    void SetAllSessionParameter(GlobalReportViewerClass objGlobalReportViewerClass)
    {
        Session["ReportDataSource1Name"] = objGlobalReportViewerClass.ReportDataSource1.Name;
        if (objGlobalReportViewerClass.ReportDataSource1.Value is DataView)
            Session["ReportDataSource1Value"] = (objGlobalReportViewerClass.ReportDataSource1.Value as DataView).ToTable();
        else
            Session["ReportDataSource1Value"] = objGlobalReportViewerClass.ReportDataSource1.Value;

        // ReportDataSource2 is optional; when it is absent, both of its keys keep earlier values.
        if (objGlobalReportViewerClass.ReportDataSource2 != null)
        {
            Session["ReportDataSource2Name"] = objGlobalReportViewerClass.ReportDataSource2.Name;
            Session["ReportDataSource2Value"] = objGlobalReportViewerClass.ReportDataSource2.Value;
        }
        Session["ReportName"] = objGlobalReportViewerClass.ReportName;
        if (objGlobalReportViewerClass.objReportParameter != null)
            Session["objReportParameter"] = objGlobalReportViewerClass.objReportParameter;

        // Header-text overrides are copied one by one and only when set; Generate never sets them,
        // so after Generate these keys hold whatever was stored before.
        if (objGlobalReportViewerClass.RpEmployeeHeaderText != null)
            Session["RpEmployeeHeaderText"] = objGlobalReportViewerClass.RpEmployeeHeaderText;
        if (objGlobalReportViewerClass.RpEmpCodeHeaderText != null)
            Session["RpEmpCodeHeaderText"] = objGlobalReportViewerClass.RpEmpCodeHeaderText;
        if (objGlobalReportViewerClass.RpEmpNameHeaderText != null)
            Session["RpEmpNameHeaderText"] = objGlobalReportViewerClass.RpEmpNameHeaderText;
        if (objGlobalReportViewerClass.RpCompanyHeaderText != null)
            Session["RpCompanyHeaderText"] = objGlobalReportViewerClass.RpCompanyHeaderText;
        if (objGlobalReportViewerClass.RpDepartmentHeaderText != null)
            Session["RpDepartmentHeaderText"] = objGlobalReportViewerClass.RpDepartmentHeaderText;
        if (objGlobalReportViewerClass.RpCategoryHeaderText != null)
            Session["RpCategoryHeaderText"] = objGlobalReportViewerClass.RpCategoryHeaderText;
        if (objGlobalReportViewerClass.RpGradeHeaderText != null)
            Session["RpGradeHeaderText"] = objGlobalReportViewerClass.RpGradeHeaderText;
        if (objGlobalReportViewerClass.RpTeamHeaderText != null)
            Session["RpTeamHeaderText"] = objGlobalReportViewerClass.RpTeamHeaderText;
        if (objGlobalReportViewerClass.RpEmploymentTypeHeaderText != null)
            Session["RpEmploymentTypeHeaderText"] = objGlobalReportViewerClass.RpEmploymentTypeHeaderText;
        if (objGlobalReportViewerClass.RpDesignationHeaderText != null)
            Session["RpDesignationHeaderText"] = objGlobalReportViewerClass.RpDesignationHeaderText;

    }
    /// <summary>
    /// Transfers to the employee picker and passes the first query-string value as ReportType. This
    /// relies on ReportType being the first parameter, and indexing [0] needs at least one
    /// parameter to be present.
    /// </summary>
    protected void lnk_SelectMultipleEmployee_OnClick(object sender, EventArgs e)
    {
        Server.Transfer("FilterEmployees.aspx?Report=DailyAttendanceReport&ReportType=" + Request.QueryString[0].ToString());
    }
    /// <summary>
    /// Registers a startup script that opens ReportViewer.aspx in the window named popup_window.
    /// Later runs reuse that named window instead of opening new ones.
    /// </summary>
    private void OpenWindow()
    {
        String Url = "ReportViewer.aspx";
        // JavaScript text
        String text = "window.open('" + Url + "', 'popup_window');";

        // OpenNewWindow uses the same type and key "script"; within one response only the first
        // script registered under a key is emitted.
        ClientScript.RegisterStartupScript(this.GetType(), "script", text, true);
    }
    /// <summary>
    /// Queries the attendance logs for the filter and maps each row into a DailyAttendanceRow.
    /// Minute counts become HH:mm text, and the method also derives total duration, deducted
    /// breaks, early arrival, late departure and shift length. Progress is updated after each row.
    /// </summary>
    public DailyAttendanceDataTable LoadDailyAttendanceDatatable(string Attendancelogs_filterExpression)
    {

        DailyAttendanceDataTable objDailyAttendanceDataTable = new DailyAttendanceDataTable();
        DataGridDAL objDataGridDAL = new DataGridDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        // The dates are passed both inside the filter text and as separate arguments to
        // getDataGridRecords.
        DataTable Attendancelogs_datatable = objDataGridDAL.getDataGridRecords("AttendanceLogs", Attendancelogs_filterExpression, dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd"), dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd"), "");
        double count = 0;
        progress.SecondaryPercent = 0;
        RadProgressArea1.HeaderText = "Collecting.... Report Data";
        foreach (DataRow dr in Attendancelogs_datatable.Rows)
        {
            DailyAttendanceRow drow = objDailyAttendanceDataTable.NewDailyAttendanceRow();

            drow.AttendanceDate = Convert.ToDateTime(dr["AttendanceDate"]).ToString("dd-MMM-yyyy");
            drow.EmployeeCode = dr["EmployeeCode"].ToString();
            drow.StringCode = dr["StringCode"].ToString();
            // Any NumericCode that cannot be converted, for example "A12" or DBNull, becomes 0
            // instead of stopping the load.
            try
            {
                drow.NumericCode = Convert.ToInt64(dr["NumericCode"]);
            }
            catch (Exception)
            {
                drow.NumericCode = 0;
            }
            drow.EmployeeName = dr["EmployeeName"].ToString();
            drow.Designation = dr["Designation"].ToString();
            drow.EmployementType = dr["EmployementType"].ToString();
            drow.Location = dr["Location"].ToString();
            drow.Grade = dr["Grade"].ToString();
            drow.Team = dr["Team"].ToString();
            drow.CategorySName = dr["CategorySName"].ToString();
            drow.CompanyFName = dr["CompanyFName"].ToString();
            drow.DepartmentSName = dr["DepartmentSName"].ToString();
            drow.InTime = dr["InTime"].ToString();
            drow.InDevice = dr["InDeviceName"].ToString();
            drow.OutTime = dr["OutTime"].ToString();
            drow.OutDevice = dr["OutDeviceName"].ToString();
            // Duration, LateBy and EarlyBy are stored as minutes and turned into text by
            // ConvertMinuteToProperFormat; for example, 135 becomes "02:15".
            drow.Duration = ConvertMinuteToProperFormat(Convert.ToDouble(dr["Duration"]));
            drow.LateBy = ConvertMinuteToProperFormat(Convert.ToDouble(dr["LateBy"]));
            drow.EarlyBy = ConvertMinuteToProperFormat(Convert.ToDouble(dr["EarlyBy"]));
            drow.PunchRecords = dr["PunchRecords"].ToString();
            drow.ReportPunchRecords = dr["ReportPunchRecords"].ToString();
            drow.ShiftCode = dr["ShiftCode"].ToString();

            // These five columns may hold DBNull and are mapped to "" explicitly; the other text
            // columns use ToString, which gives "" for DBNull as well.
            drow.VoterIdNo = dr["VoterIdNo"] == DBNull.Value ? "" : dr["VoterIdNo"].ToString();
            drow.PANNo = dr["PANNo"] == DBNull.Value ? "" : dr["PANNo"].ToString();
            drow.UIDNo = dr["UIDNo"] == DBNull.Value ? "" : dr["UIDNo"].ToString();
            drow.InDeviceLocation = dr["InDeviceLocation"] == DBNull.Value ? "" : dr["InDeviceLocation"].ToString();
            drow.OutDeviceLocation = dr["OutDeviceLocation"] == DBNull.Value ? "" : dr["OutDeviceLocation"].ToString();
            // A DBNull IsPartialDay counts as a full day. Partial days take their begin and end
            // times from the PartialDay columns instead of the shift columns.
            bool IsPartialDay = dr["IsPartialDay"] != DBNull.Value && Convert.ToBoolean(dr["IsPartialDay"]);
            if (!IsPartialDay)
            {
                drow.BeginTime = dr["BeginTime"].ToString();
                drow.EndTime = dr["EndTime"].ToString();
            }
            else
            {
                drow.BeginTime = dr["PartialDayBeginTime"].ToString();
                drow.EndTime = dr["PartialDayEndTime"].ToString();
            }
            // When IsonSpecialOff is true, "(OD)" is appended to both Status and StatusCode, so
            // "P" becomes "P(OD)".
            drow.Status = Convert.ToBoolean(dr["IsonSpecialOff"]) ? dr["Status"].ToString() + "(OD)" : dr["Status"].ToString();
            string StatusCode = Convert.ToBoolean(dr["IsonSpecialOff"]) ? dr["StatusCode"].ToString() + "(OD)" : dr["StatusCode"].ToString();
            drow.StatusCode = StatusCode;
            drow.P1Status = dr["P1Status"].ToString();
            drow.P2Status = dr["P2Status"].ToString();
            drow.P3Status = dr["P3Status"].ToString();
            drow.OverTime = ConvertMinuteToProperFormat(Convert.ToInt32(dr["OverTime"]));
            drow.OverTimeE = ConvertMinuteToProperFormat(Convert.ToInt32(dr["OverTimeE"]));

            // TotalDuration goes through Convert.ToInt16, so a stored value above 32767 throws an
            // OverflowException; a DBNull value counts as 0.
            int TotalDuration = dr["TotalDuration"] != DBNull.Value ? Convert.ToInt16(dr["TotalDuration"]) : 0;
            string TotalDurationFormula = dr["TotalDurationFormula"].ToString();

            int _TotalDurationNumeric = 0;
            // The formula text picks the total. "WorkDuration+OT" adds OverTime to Duration, so
            // 480 plus 45 gives 525, shown as "08:45". "OutTime- InTime" (matched exactly,
            // including the space) uses the stored TotalDuration only when OutTime is not "00:00".
            // Any other formula leaves the total at 0.
            if (TotalDurationFormula == "WorkDuration+OT")
            {
                _TotalDurationNumeric = Convert.ToInt32(dr["OverTime"]) + Convert.ToInt32(dr["Duration"]);

            }
            else if (TotalDurationFormula == "OutTime- InTime")
            {
                if (drow.OutTime != "00:00")
                {
                    _TotalDurationNumeric = TotalDuration;
                }
            }
            drow.TotalDuration = ConvertMinuteToProperFormat(_TotalDurationNumeric);
            drow.Remarks = dr["AttRemarks"].ToString();
            // Breaks are deducted only when IsDeductBreakHourFromD is set, and each enabled break
            // adds its begin-to-end minutes. For example, 13:00–13:30 plus 16:00–16:15 gives 45,
            // stored as "00:45" and as the number 45.
            int DeductedBreakDuration = 0;
            double Break1 = 0;
            double Break2 = 0;
            if (Convert.ToBoolean(dr["IsDeductBreakHourFromD"]))
            {
                if (Convert.ToBoolean(dr["Break1"]))
                {
                    Break1 = CommonFunction.DateDiff(DateInterval.Minute, dr["Break1BeginTime"].ToString(), dr["Break1EndTime"].ToString());
                }

                if (Convert.ToBoolean(dr["Break2"]))
                {
                    Break2 = CommonFunction.DateDiff(DateInterval.Minute, dr["Break2BeginTime"].ToString(), dr["Break2EndTime"].ToString());
                }
                DeductedBreakDuration = Convert.ToInt32(Break1 + Break2);
            }
            drow.DeductedBreakDuration = ConvertMinuteToProperFormat(DeductedBreakDuration);
            // The numeric copies here and below go through Convert.ToInt16, so values above 32767
            // throw an OverflowException.
            drow.DeductedBreakDurationNumeric = Convert.ToInt16(DeductedBreakDuration);

            drow.Present = Convert.ToDouble(dr["Present"]);
            drow.Absent = Convert.ToDouble(dr["Absent"]);
            drow.WeeklyOff = Convert.ToInt16(dr["WeeklyOff"]);
            drow.Holiday = Convert.ToInt16(dr["Holiday"]);
            drow.LateByNumeric = (int)Convert.ToInt16(dr["LateBy"]);
            drow.EarlyByNumeric = (int)Convert.ToInt16(dr["EarlyBy"]);



            // The "(SE)" marker is removed before the times are parsed. EarlyComing is the
            // difference from the in-time to the shift begin and is skipped when the in-time is
            // "00:00". LateComing is the difference from the shift end to the out-time. With an
            // in-time of 08:40 and a begin of 09:00, the 20 minutes show as "00:20"; zero or
            // negative values show as "00:00".
            double EarlyComing = drow.InTime.Replace("(SE)", "") != "00:00" ? CommonFunction.DateDiff(DateInterval.Minute, drow.InTime.Replace("(SE)", ""), drow.BeginTime) : 0;
            double LateComing = CommonFunction.DateDiff(DateInterval.Minute, drow.EndTime, drow.OutTime.Replace("(SE)", ""));
            if (EarlyComing > 0)
                drow.EarlyComing = ConvertMinuteToProperFormat(EarlyComing);
            else
                drow.EarlyComing = "00:00";
            if (LateComing > 0)
                drow.LateGoing = ConvertMinuteToProperFormat(LateComing);
            else
                drow.LateGoing = "00:00";

            drow.TotalDiurationnumeric = Convert.ToInt16(_TotalDurationNumeric);
            drow.DurationNumeric = Convert.ToInt16(dr["Duration"]);
            drow.OverTimeNumeric = Convert.ToInt16(dr["OverTime"]);
            drow.BeginTime = IsPartialDay ? dr["PartialDayBeginTime"].ToString() : dr["BeginTime"].ToString();
            drow.EndTime = IsPartialDay ? dr["PartialDayEndTime"].ToString() : dr["EndTime"].ToString();
            // Shift length is computed only for rows with Present above 0. When the begin time is
            // later than the end time, the shift crosses midnight and a day is added to the end,
            // so 22:00–06:00 gives 480 minutes. Rows with no presence leave ShiftDuration
            // unassigned.
            if (drow.Present > 0)
            {
                double ShiftDuration = 0;
                if (Convert.ToDateTime(drow.BeginTime) > Convert.ToDateTime(drow.EndTime))
                    ShiftDuration = CommonFunction.DateDiff(DateInterval.Minute, Convert.ToDateTime(drow.BeginTime), Convert.ToDateTime(drow.EndTime).AddDays(1));
                else
                    ShiftDuration = CommonFunction.DateDiff(DateInterval.Minute, Convert.ToDateTime(drow.BeginTime), Convert.ToDateTime(drow.EndTime));
                drow.ShiftDuration = Convert.ToInt16(ShiftDuration);
            }
            objDailyAttendanceDataTable.AddDailyAttendanceRow(drow);
            count++;
            // count is a double, so the division is not integer division: 3 rows out of 8 give 37
            // percent and a TimeEstimated of (100 - 37) * 100 = 6300. The loop body runs only when
            // there are rows, so the divisor is never zero here.
            int Percent = (int)((count / Attendancelogs_datatable.Rows.Count) * 100);
            progress.SecondaryPercent = Percent;
            progress.CurrentOperationText = "Collecting Report Data.." + Percent.ToString() + " %";
            progress.TimeEstimated = (100 - Percent) * 100;
        }
        progress.CurrentOperationText = "Generating Report…Please Wait….";
        RadProgressContext.Current.OperationComplete = true;
        return objDailyAttendanceDataTable;
    }
    /// <summary>
    /// Rounds the input to whole minutes with Convert.ToInt64, which rounds halves to even, so 2.5
    /// becomes 2. From 60 upward the hours are padded to at least two digits: 125 gives "02:05",
    /// 1500 gives "25:00", and hours above 99 show three digits. Below 10 the result is "00:0n", so
    /// 7 gives "00:07"; values from 10 to 59 give "00:nn".
    /// </summary>
    public string ConvertMinuteToProperFormat(double minuteInDouble)
    {
        string result;
        Int64 MinuteInInt64 = Convert.ToInt64(minuteInDouble);
        if (MinuteInInt64 >= 60)
        {
            Int64 Hour = MinuteInInt64 / 60;
            result = Hour.ToString().PadLeft(2, '0') + ":" + ((MinuteInInt64 - (MinuteInInt64 / 60) * 60).ToString().PadLeft(2, '0'));

        }
        else if (MinuteInInt64 < 10)
        {
            result = "00:0" + MinuteInInt64.ToString();
        }
        else
        {
            result = "00:" + MinuteInInt64.ToString();
        }
        return result;
    }
    /// <summary>
    /// Loads the same logs but spreads each day's punches into numbered Log and Device columns as
    /// in/out pairs, so a report can show them side by side. Progress is updated the same way as in
    /// LoadDailyAttendanceDatatable.
    /// </summary>
    public DailyInOutPunchReportDataTable LoadDailyInOutPunchDatatable(string Attendancelogs_filterExpression)
    {
        DataGridDAL objDataGridDAL = new DataGridDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        DailyInOutPunchReportDataTable objDailyInOutPunchReportDataTable = new DailyInOutPunchReportDataTable();
        DataTable Attendancelogs_datatable = objDataGridDAL.getDataGridRecords("AttendanceLogs", Attendancelogs_filterExpression, dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd"), dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd"), "");
        double count = 0;
        progress.SecondaryPercent = 0;
        RadProgressArea1.HeaderText = "Collecting.... Report Data";
        foreach (DataRow dr in Attendancelogs_datatable.Rows)
        {
            //Create a new DailyInOutPunchReportRow
            DailyInOutPunchReportRow drow = objDailyInOutPunchReportDataTable.NewDailyInOutPunchReportRow();
            //Assign records to the row
            drow.AttendanceDate = Convert.ToDateTime(dr["AttendanceDate"]).ToString("dd-MMM-yyyy");
            drow.EmployeeCode = dr["EmployeeCode"].ToString();
            drow.StringCode = dr["StringCode"].ToString();
            try
            {
                drow.NumericCode = Convert.ToInt64(dr["NumericCode"]);
            }
            catch (Exception)
            {
                drow.NumericCode = 0;
            }
            drow.EmployeeName = dr["EmployeeName"].ToString();
            drow.Designation = dr["Designation"].ToString();
            drow.EmployementType = dr["EmployementType"].ToString();
            drow.Location = dr["Location"].ToString();
            drow.Grade = dr["Grade"].ToString();
            drow.Team = dr["Team"].ToString();
            drow.CategorySName = dr["CategorySName"].ToString();
            drow.CompanyFName = dr["CompanyFName"].ToString();
            // The logo path is a file URI built from the application base directory, the "Company
            // Logos" folder and the company short name, so short name "X" points to "Company
            // Logos\X.jpg" under the base directory.
            drow.CompanyLogo = "File:\\\\" + AppDomain.CurrentDomain.BaseDirectory + "Company Logos\\" + dr["CompanySName"].ToString() + ".jpg";
            drow.DepartmentSName = dr["DepartmentSName"].ToString();
            string punchRecords = dr["PunchRecords"].ToString();
            string punchdirctions = dr["PunchDirections"].ToString();
            string punchdevicesname = dr["PunchDevicesName"].ToString();
            // The three lists are parallel: index i of each list describes the same punch, namely
            // its time, its direction and its device.
            string[] punchRecords_Array = punchRecords.Split(',');
            string[] punchdirctions_Array = punchdirctions.Split(',');
            string[] punchdevicesname_Array = punchdevicesname.Split(',');
            // An empty PunchRecords value leaves every Log and Device column of the row
            // unassigned.
            if (punchRecords != "")
            {
                int LogCount = 0;
                for (int i = 0; i <= punchRecords_Array.Length - 1; i++)
                {
                    // Only the first 29 punches (indices 0 to 28) are placed. The LogCount < 31
                    // check runs before the second increment, so the out slot of a pair can reach
                    // index 31.
                    if (i <= 28)
                    {
                        if (punchdirctions_Array.Length > i)
                        {
                            //first log is IN then show all InOut
                            if (punchdirctions_Array[i].Equals("in"))
                            {

                                // An "in" fills the next odd slot. The slot after it gets the
                                // following punch when that punch is "out", and stays blank
                                // otherwise. An "out" that follows an "in" is consumed here and is
                                // skipped when the loop reaches it.
                                LogCount++;
                                if (LogCount < 31)
                                {
                                    drow["Log" + LogCount.ToString()] = punchRecords_Array[i].ToString();
                                    drow["Device" + LogCount.ToString()] = punchdevicesname_Array[i].ToString();

                                    LogCount++;
                                    if (punchdirctions_Array.Length > i + 1 && punchRecords_Array.Length > i + 1 && punchdevicesname_Array.Length > i + 1 && punchdirctions_Array[i + 1].Equals("out"))
                                    {
                                        drow["Log" + LogCount.ToString()] = punchRecords_Array[i + 1].ToString();
                                        drow["Device" + LogCount.ToString()] = punchdevicesname_Array[i + 1].ToString();
                                    }
                                    else
                                    {
                                        drow["Log" + LogCount.ToString()] = "";
                                        drow["Device" + LogCount.ToString()] = "";
                                    }
                                }

                            }
                            //first log is OUT then show all OutOut
                            else if (i > 0 && punchdirctions_Array[i].Equals("out") && punchdirctions_Array[i - 1].Equals("out"))
                            {
                                LogCount++;
                                if (LogCount < 31)
                                {
                                    drow["Log" + LogCount.ToString()] = "";
                                    drow["Device" + LogCount.ToString()] = "";
                                    LogCount++;
                                    drow["Log" + LogCount.ToString()] = punchRecords_Array[i].ToString();
                                    drow["Device" + LogCount.ToString()] = punchdevicesname_Array[i].ToString();
                                }
                            }
                        }

                    }
                }
            }
            objDailyInOutPunchReportDataTable.AddDailyInOutPunchReportRow(drow);
            count++;
            int Percent = (int)((count / Attendancelogs_datatable.Rows.Count) * 100);
            progress.SecondaryPercent = Percent;
            progress.CurrentOperationText = "Collecting Report Data.." + Percent.ToString() + " %";
            progress.TimeEstimated = (100 - Percent) * 100;
        }
        progress.CurrentOperationText = "Generating Report…Please Wait….";
        RadProgressContext.Current.OperationComplete = true;
        return objDailyInOutPunchReportDataTable;
    }
    /// <summary>
    /// For rows whose StatusCode contains P, pairs the in and out punches taken from the
    /// PunchRecords text. It sums the minutes inside each pair as InDuration and the gaps between
    /// consecutive pairs as OutDuration. Other rows get "00:00" for both.
    /// </summary>
    public EmployeeInOutDurationDataTable getEmployeeInOutDurationDatatable(string Attendancelogs_filterExpression)
    {
        var EmployeesIdsDepartmentIds = GetEmployeesIdsDepartmentIds()[0];
        DataGridDAL objDataGridDAL = new DataGridDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        EmployeeInOutDurationDataTable objEmployeeInOutDurationDataTable = new EmployeeInOutDurationDataTable();
        DataTable Attendancelogs_datatable = objDataGridDAL.getDataGridRecords("AttendanceLogs", Attendancelogs_filterExpression, dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd"), dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd"), "");
        double count = 0;
        progress.SecondaryPercent = 0;
        RadProgressArea1.HeaderText = "Collecting.... Report Data";
        foreach (DataRow dr in Attendancelogs_datatable.Rows)
        {
            EmployeeInOutDurationRow drow = objEmployeeInOutDurationDataTable.NewEmployeeInOutDurationRow();
            drow.AttendanceDate = Convert.ToDateTime(dr["AttendanceDate"]).ToString("dd-MMM-yyyy");
            drow.EmployeeCode = dr["EmployeeCode"].ToString();
            drow.StringCode = dr["StringCode"].ToString();
            try
            {
                drow.NumericCode = Convert.ToInt64(dr["NumericCode"]);
            }
            catch (Exception)
            {
                drow.NumericCode = 0;
            }
            drow.EmployeeName = dr["EmployeeName"].ToString();
            drow.CategorySName = dr["CategorySName"].ToString();
            drow.DepartmentSName = dr["DepartmentSName"].ToString();
            drow.CompanyFName = dr["CompanyFName"].ToString();
            drow.CompanyLogo = "File:\\\\" + AppDomain.CurrentDomain.BaseDirectory + "Company Logos\\" + dr["CompanySName"].ToString() + ".jpg";

            string punchRecords = drow.PunchRecords = dr["PunchRecords"].ToString();
            string punchdirctions = dr["PunchDirections"].ToString();
            double inDuration = 0;
            double outDuration = 0;
            /*below code block is added because attendance is not marked 
             * properly although swipe in and out are available multiple times.*/
            string statusCode = dr["StatusCode"].ToString();

            if (statusCode.Contains("p") || statusCode.Contains("P"))
            {
                List<DateTime> punchTime = new List<DateTime>();
                int i = 0;
                // Scans for an entry containing "out", then searches backwards for the nearest
                // entry containing "in". The string is cut through that in entry and then through
                // the out entry, both times are added on the attendance date, and the scan
                // restarts. For "09:00(in),12:00(out),13:00(in),18:00(out)", the first pass
                // records 09:00 and 12:00 and leaves ",13:00(in),18:00(out)".
                while (i < punchRecords.Split(',').Length)
                {
                    if (punchRecords.Split(',')[i].ToString().Contains("out"))
                    {
                        for (int j = i; j >= 0; j--)
                        {
                            if (punchRecords.Split(',')[j].ToString().Contains("in"))
                            {
                                string valueIn = punchRecords.Split(',')[j].ToString().Replace("(in)", "").Replace("(out)", "");
                                string valueout = punchRecords.Split(',')[i].ToString().Replace("(in)", "").Replace("(out)", "");
                                punchRecords = punchRecords.Remove(0, punchRecords.IndexOf(valueIn + "(in)") + (valueIn + "(in)").Length);
                                punchRecords = punchRecords.Remove(0, punchRecords.IndexOf(valueout + "(out)") + (valueout + "(out)").Length);
                                punchTime.Add(Convert.ToDateTime(Convert.ToDateTime(drow.AttendanceDate).ToString("yyyy-MM-dd") + " " + valueIn));
                                punchTime.Add(Convert.ToDateTime(Convert.ToDateTime(drow.AttendanceDate).ToString("yyyy-MM-dd") + " " + valueout));
                                // Setting i to 0 and then incrementing restarts the scan at index
                                // 1; index 0 of the shortened string is the empty piece left
                                // before its leading comma. An out with no earlier in is passed
                                // over, and an in with no later out is never recorded.
                                i = 0;
                                break;
                            }
                        }
                    }
                    i++;
                }
                // punchTime holds in, out, in, out and so on, so odd indexes close pairs. In the
                // example, 09:00–12:00 and 13:00–18:00 give 180 plus 300 minutes, shown as
                // "08:00". A pair whose out is earlier than its in is treated as crossing
                // midnight.
                for (int k = 1; k < punchTime.Count; k = k + 2)
                {
                    if (punchTime[k - 1] > punchTime[k])
                    {
                        inDuration = inDuration + CommonFunction.DateDiff(DateInterval.Minute, punchTime[k - 1], punchTime[k].AddDays(1));
                    }
                    else
                    {
                        inDuration = inDuration + CommonFunction.DateDiff(DateInterval.Minute, punchTime[k - 1], punchTime[k]);
                    }
                }
                // The gaps run from each out to the next in, so 12:00 to 13:00 in the example
                // gives 60 minutes, shown as "01:00". With fewer than two pairs the loop does not
                // run.
                for (int m = 1; m < punchTime.Count - 1; m = m + 2)
                {
                    if (punchTime[m] > punchTime[m + 1])
                    {
                        outDuration = outDuration + CommonFunction.DateDiff(DateInterval.Minute, punchTime[m], punchTime[m + 1].AddDays(1));
                    }
                    else
                    {
                        outDuration = outDuration + CommonFunction.DateDiff(DateInterval.Minute, punchTime[m], punchTime[m + 1]);
                    }
                }
            }
            // Negative totals are clamped to 0 so the formatter only receives values of zero or
            // more.
            if (inDuration < 0)
            {
                inDuration = 0;
            }
            if (outDuration < 0)
            {
                outDuration = 0;
            }

            drow.InDuration = ConvertMinuteToProperFormat(inDuration);
            drow.OutDuration = ConvertMinuteToProperFormat(outDuration);
            /**Ends here***********************/

            count++;
            int Percent = (int)((count / Attendancelogs_datatable.Rows.Count) * 100);
            progress.SecondaryPercent = Percent;
            progress.CurrentOperationText = "Collecting Report Data.." + Percent.ToString() + " %";
            progress.TimeEstimated = (100 - Percent) * 100;
            objEmployeeInOutDurationDataTable.AddEmployeeInOutDurationRow(drow);
        }
        progress.CurrentOperationText = "Generating Report…Please Wait….";
        RadProgressContext.Current.OperationComplete = true;
        return objEmployeeInOutDurationDataTable;

    }
    /// <summary>
    /// Returns the employee, department and company ID lists. When EmployeeIds arrives in the query
    /// string, those IDs are used after cleaning and, for a restricted user, narrowed to the user's
    /// companies. Otherwise a filter expression is built from the form controls and EmployeeDAL
    /// resolves the three lists.
    /// </summary>
    public string[] GetEmployeesIdsDepartmentIds()
    {

        EmployeeDAL objEmployee = new EmployeeDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        objEmployee.IsSpecialCharacterExists_Reports(txt_EmployeeCode.Text.Trim(), txt_EmployeeName.Text.Trim(),
                                                            drp_Category.SelectedValue.ToString(), drp_Designation.SelectedValue.ToString(), drp_Location.SelectedValue.ToString(),
                                                            drp_EmploymentType.SelectedValue.ToString());

        // The slots are [0] employees, [1] departments and [2] companies. On the query-string
        // path, slot [2] stays null.
        string[] array_EmployeesIdsDepartmentIds = new string[3];

        string expression = "";
        string EmployeeIds = "";
        string DepartmentIds = "";
        string CompanyIds = "";
        if (Request.QueryString["EmployeeIds"] == null || Request.QueryString["EmployeeIds"] == "")
        {

            /******Filter For Employee Select/Deselect***************/
            if (chk_FilterEmployee.Checked)
            {
                // The employee group opens with "(" and every clause ends with " and ". It is
                // closed by "EmployeeId>0)", so it stays valid when no field is filled: "(
                // EmployeeId>0) and ". Single quotes in typed text are doubled.
                expression = "(";
                if (txt_EmployeeCode.Text.Trim() != "")
                {
                    // chk_IsExcat switches the employee code between an exact match and a contains
                    // match.
                    if (chk_IsExcat.Checked)
                    {
                        expression = expression + " EmployeeCode='" + txt_EmployeeCode.Text.Trim().Replace("'", "''") + "' and ";
                    }
                    else
                    {
                        expression = expression + " EmployeeCode like '%" + txt_EmployeeCode.Text.Trim().Replace("'", "''") + "%' and ";
                    }
                }
                if (txt_EmployeeName.Text.Trim() != "")
                {
                    expression = expression + " EmployeeName like '%" + txt_EmployeeName.Text.Trim().Replace("'", "''") + "%' and ";
                }
                // A category value of "0" means no selection; a non-numeric selected value would
                // make Convert.ToInt32 throw.
                if (Convert.ToInt32(drp_Category.SelectedValue) != 0)
                {
                    expression = expression + " CategoryId=" + drp_Category.SelectedValue.ToString() + " and ";
                }
                if (drp_Designation.SelectedValue != "0")
                {
                    expression = expression + " Designation='" + drp_Designation.SelectedValue.ToString().Replace("'", "''") + "' and ";
                }
                if (drp_Location.SelectedValue.ToString() != "0")
                {
                    expression = expression + " Location='" + drp_Location.SelectedValue.Replace("'", "''") + "' and ";
                }
                if (drp_EmploymentType.SelectedValue != "0")
                {
                    expression = expression + " EmployementType='" + drp_EmploymentType.SelectedValue.ToString().Replace("'", "''") + "' and ";
                }
                expression += " EmployeeId>0) and ";
            }
            //filter with date of resign

            expression = expression + " DOR>=#" + dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + "# and ";
            // The hidden-field list is reduced to digits and commas, and a closing "0)" is added,
            // so "3,7," gives "in (3,7,0)" and an empty value gives "in (0)".
            if (chk_IsFilterDepartment.Checked)
            {
                expression += "Employees.DepartmentId in (";
                expression += KeepIdListCharacters(hdn_Departments.Value);
                expression += "0) and ";
            }
            SystemUser LoggedSysUser = HttpContext.Current.Session["objSystemUser"] as SystemUser;
            if (chk_IsFilterCompany.Checked)
            {
                expression += "CompanyId in (";
                expression += KeepIdListCharacters(hdn_Companies.Value);
                expression += "0) and ";
            }
            // A non-admin user with a company list is always restricted to those companies,
            // whether or not the company filter box is checked.
            if (!Convert.ToBoolean(LoggedSysUser.IsAdmin) && LoggedSysUser.strCompanyIds != "")
                expression += " (CompanyId in (" + LoggedSysUser.strCompanyIds + ")) and ";
            // Remove at the last "and" drops the final connector and leaves one trailing space.
            if (expression != "" && expression.EndsWith("and "))
            {
                expression = expression.Remove(expression.LastIndexOf("and"));
            }
            EmployeeDAL objEmployee1 = new EmployeeDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
            // The DAL fills the three lists by ref, and each list is stripped of one trailing
            // comma, so "4,8," becomes "4,8".
            objEmployee1.GetEmployeeIdsDepartmentIds(expression, ref EmployeeIds, ref DepartmentIds, ref CompanyIds, "");
            if (DepartmentIds != "" && DepartmentIds.EndsWith(","))
            {
                DepartmentIds = DepartmentIds.Remove(DepartmentIds.LastIndexOf(","));
            }
            if (EmployeeIds != "" && EmployeeIds.EndsWith(","))
            {
                EmployeeIds = EmployeeIds.Remove(EmployeeIds.LastIndexOf(","));
            }
            if (CompanyIds != "" && CompanyIds.EndsWith(","))
            {
                CompanyIds = CompanyIds.Remove(CompanyIds.LastIndexOf(","));
            }
            array_EmployeesIdsDepartmentIds[0] = EmployeeIds;
            array_EmployeesIdsDepartmentIds[1] = DepartmentIds;
            array_EmployeesIdsDepartmentIds[2] = CompanyIds;
        }
        else
        {
            // IDs from the query string are reduced to digits and commas before they reach any
            // query text.
            array_EmployeesIdsDepartmentIds[0] = KeepIdListCharacters(Request.QueryString["EmployeeIds"].ToString());
            SystemUser LoggedSysUser = HttpContext.Current.Session["objSystemUser"] as SystemUser;
            if (!Convert.ToBoolean(LoggedSysUser.IsAdmin) && LoggedSysUser.strCompanyIds != "")
            {
                // The "0," prefix keeps the in-list valid and TrimEnd drops a trailing comma:
                // "5,9," becomes "0,5,9", and an empty list becomes "0". The DAL result replaces
                // slot [0].
                objEmployee.GetEmployeeIdsDepartmentIds("EmployeeId in (" + ("0," + array_EmployeesIdsDepartmentIds[0]).TrimEnd(',') + ") and (CompanyId in (" + LoggedSysUser.strCompanyIds + "))", ref EmployeeIds, ref DepartmentIds, ref CompanyIds, "");
                array_EmployeesIdsDepartmentIds[0] = EmployeeIds;
            }
            // On this path the department slot always holds the fixed list 1 to 30.
            array_EmployeesIdsDepartmentIds[1] = "1,2,3,4,5,6,7,8,9,10,11,12,13,14,15,16,17,18,19,20,21,22,23,24,25,26,27,28,29,30";

        }
        return array_EmployeesIdsDepartmentIds;

    }
    /// <summary>
    /// Returns null unchanged; otherwise keeps only digits and commas, so "12, 15;x" becomes
    /// "12,15". char.IsDigit also accepts Unicode decimal digits outside ASCII.
    /// </summary>
    private string KeepIdListCharacters(string value)
    {
        if (value == null)
            return value;
        return new string(value.Where(c => char.IsDigit(c) || c == ',').ToArray());
    }
    /// <summary>
    /// Passes the whole ID array to CalculateEmployeeAttendance.CalculateAttendance with full-day
    /// bounds, 00:00 on the first day to 23:59 on the last. Messages it produces go to lbl_Message.
    /// </summary>
    public void CalculateEmployeeAttendance(string[] array_EmployeesIdsDepartmentIds)
    {
        string FromDate = dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 00:00";
        string ToDate = dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 23:59";
        CalculateEmployeeAttendance objCalculateEmployeeAttendance = new CalculateEmployeeAttendance();
        objCalculateEmployeeAttendance.CalculateAttendance(array_EmployeesIdsDepartmentIds, FromDate, ToDate, lbl_Message);
    }
    /// <summary>
    /// Recalculates one employee at a time through a single CalculateAttendance instance built for
    /// the whole range and ID lists, with progress after each employee.
    /// </summary>
    public void CalculateAttendance(string[] array_EmployeesIdsDepartmentIds)
    {
        string EmployeeIds = array_EmployeesIdsDepartmentIds[0];
        string DepartmentIds = array_EmployeesIdsDepartmentIds[1];
        string FromDate = dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 00:00";
        string ToDate = dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 23:59";

        CalculateAttendance objCalculateAttendance = new CalculateAttendance(FromDate, ToDate, DepartmentIds, EmployeeIds, "SmartOfficeWeb", array_EmployeesIdsDepartmentIds[2], "", null, HttpContext.Current.Session["objSystemUser"] as SystemUser);

        progress.PrimaryTotal = 1;
        progress.PrimaryValue = 1;
        progress.PrimaryPercent = 100;
        double count = 0;
        RadProgressArea1.HeaderText = "Calculating.... Attendance";
        foreach (string id in EmployeeIds.Split(','))
        {
            DateTime dt = Convert.ToDateTime(FromDate);
            DateTime endDate = Convert.ToDateTime(ToDate);
            // When the browser has gone away, the button is re-enabled and the response is ended
            // instead of continuing the calculation.
            if (!Response.IsClientConnected)
            {
                btn_Generate.Enabled = true;
                Response.End();
                break;
            }
            objCalculateAttendance.CalculateEmployeeAttendance(FromDate, ToDate, id, false, "");
            dt = dt.AddDays(1);
            count++;
            // The percentage divides by the number of split entries, so an empty entry from a
            // trailing comma also counts toward the total.
            int Percent = (int)((count / EmployeeIds.Split(',').Length) * 100);
            progress.SecondaryPercent = Percent;
            progress.CurrentOperationText = "Calculating Attendance.." + Percent.ToString() + " %";
            progress.TimeEstimated = (100 - Percent) * 100;
        }
        progress.OperationComplete = true;
    }
    /// <summary>
    /// Each Load method fills one control from ListDAL by list name, limited to the Session user's
    /// strCompanyIds, so a SystemUser must be in Session before Page_Load runs.
    /// </summary>
    private void LoadCompany()
    {
        ListDAL objListDAL = new ListDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        objListDAL.GetItems_ListBox("Company", lst_company, false, (Session["objSystemUser"] as SystemUser).strCompanyIds);
    }
    private void LoadDepartment()
    {
        ListDAL objListDAL = new ListDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        objListDAL.GetItems_ListBox("Department", lst_Department, false, (Session["objSystemUser"] as SystemUser).strCompanyIds);
    }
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
        objListDAL.GetItems_ComboBox("EmployeeDesignation", drp_Designation, "", true, (Session["objSystemUser"] as SystemUser).strCompanyIds, false, false);
    }
    private void LoadEmployeeLocation()
    {
        ListDAL objListDAL = new ListDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        objListDAL.GetItems_ComboBox("EmployeeLocation", drp_Location, "", true, (Session["objSystemUser"] as SystemUser).strCompanyIds, false, false);
    }
    private void ConvertReportAndDownload()
    {

    }
    /// <summary>
    /// Messages appear only in lbl_Message. Each caller returns right after calling this, so the
    /// label shows a single message.
    /// </summary>
    private void MessageBox(string str)
    {
        lbl_Message.Text = str;
    }
    /// <summary>
    /// Writes a CSV with a header and one line per attendance row, grouped by employee in the order
    /// of the ID list. The file goes to a per-session path, which is stored in Session for
    /// ExcelExportReport.aspx, and a popup then opens that page.
    /// </summary>
    public void ExportToExcel()
    {
        DataGridDAL objDataGridDAL = new DataGridDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);

        DataTable Attendancelogs_datatable;
        var EmployeesIdsDepartmentIds = GetEmployeesIdsDepartmentIds()[0];
        if (EmployeesIdsDepartmentIds == "" || EmployeesIdsDepartmentIds == null)
        {
            MessageBox("No Employee exists.");
            return;
        }
        // Unlike Generate, this compares full DateTime values and reads .Value without null
        // checks, so both dates must already be selected.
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
        var diff = CommonFunction.DateDiff(DateInterval.Day, dtp_FromDate.SelectedDate.Value, dtp_ToDate.SelectedDate.Value);
        var expression = "AttendanceLogs.EmployeeId in(" + EmployeesIdsDepartmentIds + ") and AttendanceDate between #" + dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd")
                                     + "# and #" + dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " # order by AttendanceLogs.EmployeeId,AttendanceDate";


        Attendancelogs_datatable = objDataGridDAL.getDataGridRecords("AttendanceLogs", expression, dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd"), dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd"), "");
        var allLines = new List<string>();

        if (Attendancelogs_datatable.Rows.Count == 0)
        {
            MessageBox("No Attendance logs exists.");
            return;
        }
        var line = "";
        // Each line carries 13 fields in header order. badgeno takes EmployeeCodeInDevice, empno
        // takes EmployeeCode, break and resume take the first two punches inside the break window,
        // and the last field carries breakout, which stays empty.
        line = "badgeno,badgename,empno,dept,date,weekday,daytype,in,break,resume,out,leavetype,remarks";
        allLines.Add(line);
        double count = 0;
        progress.SecondaryPercent = 0;
        RadProgressArea1.HeaderText = "Collecting.... Report Data";
        string[] EmployeeIds = EmployeesIdsDepartmentIds.Split(',');
        foreach (var eId in EmployeeIds)
        {
            // Empty IDs from a trailing comma are skipped. Rows are selected per employee, so the
            // output follows the order of the ID list rather than the order the query returned.
            if (eId != "")
            {
                var attViews = Attendancelogs_datatable.Select("EmployeeId=" + eId);
                foreach (DataRow row in attViews)
                {
                    line = "";
                    var empno = row["EmployeeCode"].ToString();
                    var actEmpno = row["EmployeeCodeInDevice"].ToString();
                    var badgename = row["EmployeeName"].ToString();
                    var dept = row["DepartmentSName"].ToString();
                    var date = Convert.ToDateTime(row["AttendanceDate"]);
                    var intime = row["InTime"].ToString();
                    var outTime = row["OutTime"].ToString();
                    var punchRecords = row["PunchRecords"].ToString();
                    var leaveType = row["LeaveType"].ToString();
                    var wkDay = "WORKDAY";
                    // Friday is marked RESTDAY and every other day WORKDAY. ToString("dddd") uses
                    // the current culture, so the match on "Friday" depends on English day names.
                    if (date.ToString("dddd").Equals("Friday"))
                    {
                        wkDay = "RESTDAY";
                    }
                    var breakbegin = row["Break1BeginTime"].ToString();
                    var breakend = row["Break1EndTime"].ToString();
                    var breakflag = Convert.ToBoolean(row["Break1"]);
                    List<DateTime> times = new List<DateTime>();
                    List<DateTime> breaks = new List<DateTime>();

                    // Direction suffixes are removed before parsing. Time-only strings parse onto
                    // the same current date as the break bounds below, so the comparisons line up.
                    foreach (string timestr in punchRecords.Split(','))
                    {
                        if (!string.IsNullOrWhiteSpace(timestr))
                        {
                            times.Add(Convert.ToDateTime(timestr.Replace("(in)", "").Replace("(out)", "")));
                        }

                    }
                    // The break window is used only when the Break1 flag is set and both bounds
                    // are present; punches on either bound count as inside it.
                    if (breakflag && !string.IsNullOrWhiteSpace(breakbegin) && !string.IsNullOrWhiteSpace(breakend))
                    {
                        breaks = times.FindAll(obj => obj >= Convert.ToDateTime(breakbegin) && obj <= Convert.ToDateTime(breakend));
                    }

                    var breakin = "";
                    var breakout = "";
                    var resumein = "";

                    if (breaks.Count > 0)
                    {
                        breakin = breaks[0].ToString("HH:mm");
                        if (breaks.Count > 1)
                        {
                            resumein = breaks[1].ToString("HH:mm");
                        }
                    }

                    // The date is written as dd-MM-yy, and fields are joined by plain commas with
                    // no quoting.
                    line = actEmpno + "," + badgename + "," + empno + "," + dept + "," + Convert.ToDateTime(date).ToString("dd-MM-yy") + "," + date.ToString("dddd") + "," + wkDay + "," + intime + "," + breakin + "," + resumein + "," + outTime + "," + leaveType + "," + breakout;
                    allLines.Add(line);
                }
                count++;
                // Progress here counts employees, not rows, divided by the number of split IDs.
                int Percent = (int)((count / EmployeeIds.Length) * 100);
                progress.SecondaryPercent = Percent;
                progress.CurrentOperationText = "Collecting Report Data.." + Percent.ToString() + " %";
                progress.TimeEstimated = (100 - Percent) * 100;
            }
        }


        // The file path is fixed per session. Any existing file is deleted and then rewritten, and
        // ExcelExportReport.aspx is pointed at that path through Session.
        string csvPath = "~/FileUpload_PostedFile/DailyAttendanceReport_" + Session.SessionID + ".csv";
        if (System.IO.File.Exists(Server.MapPath(csvPath)))
        {
            System.IO.File.Delete(Server.MapPath(csvPath));

        }
        System.IO.File.WriteAllLines(Server.MapPath(csvPath), allLines);

        // The button is re-enabled on the server because the client script disabled it when it was
        // clicked.
        btn_Generate.Enabled = true;
        ExcelExportReportClass objExcelExportReportClass = new ExcelExportReportClass();
        objExcelExportReportClass.ExcelFilePath = csvPath;
        objExcelExportReportClass.ExcelFileName = "DailyAttendanceReport.csv";
        // The export page receives only the server path and the download name through this Session
        // object.
        Session["objExcelExportReportClass"] = objExcelExportReportClass;


        OpenNewWindow();
    }
    /// <summary>
    /// Uses the same window name and the same script key as OpenWindow, so the export replaces the
    /// report viewer in the same popup window.
    /// </summary>
    private void OpenNewWindow()
    {
        String Url = "ExcelExportReport.aspx";
        // JavaScript text
        String text = "window.open('" + Url + "', 'popup_window');";
        ClientScript.RegisterStartupScript(this.GetType(), "script", text, true);
    }
    /// <summary>
    /// Hiding the dialog on the server removes it from the page output on this and later postbacks
    /// until something sets Visible again.
    /// </summary>
    protected void btn_Close_OnClick(object sender, EventArgs e)
    {
        DailyDialog.Visible = false;
    }
}
