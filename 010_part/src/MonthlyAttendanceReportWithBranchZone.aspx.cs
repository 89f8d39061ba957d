/*
 * Builds a per-employee monthly attendance report for a date range of about one month, with
 * optional filters by company, department, branch, zone and employee fields. On the first load the
 * filter lists and default dates are filled. Clicking Generate validates the dates, resolves the
 * matching employee ids through GetEmployeesIdsDepartmentIds, optionally recalculates attendance
 * and fetches the attendance log rows. GetWorkDurationDataTableDataTable then folds those rows
 * into one WorkDuration row per employee, using ArrangeWorkduration for each day's columns. The
 * sorted rows, a header row and the report parameters are put into session by
 * SetAllSessionParameter before OpenWindow opens ReportViewer.aspx in a popup, and the Telerik
 * progress context in the progress field is updated along the way.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using Microsoft.Reporting.WebForms;
using Telerik.Web.UI;
using EmployeeDAL = eTimeMate_Library.Data_Access_Layler.EmployeeDAL;

public partial class Reports_MonthlyAttendanceReportWithBranchZone : System.Web.UI.Page
{
    #region Protected Members
    /// <summary>
    /// Runs the list loading and default setup only on the first request; on postbacks the controls
    /// keep their posted selections, which the Generate handler reads.
    /// </summary>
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
            LoadGroupBy();
            LoadBranches();
            LoadZones();
            // Defaults the range to the first day of the current month: the string is built as
            // year-month-01, with the month not zero-padded, and parsed back into a DateTime.
            dtp_FromDate.SelectedDate = Convert.ToDateTime(System.DateTime.Now.Year.ToString() + "-" + System.DateTime.Now.Month.ToString() + "-01");
            dtp_ToDate.SelectedDate = System.DateTime.Now.Date;
            SetLableText();
            // Disables the button in the browser on click to stop double submission; because a
            // disabled button no longer submits itself, the postback reference script is appended
            // to raise the server Click event explicitly.
            btn_Generate.Attributes.Add("onclick", " this.disabled = true; " + ClientScript.GetPostBackEventReference(btn_Generate, null) + ";");
        }
    }

    /// <summary>
    /// Replaces label and checkbox captions with configurable terms from appSettings so the page
    /// uses the site's own wording; a missing key yields null, so a checkbox would read just
    /// "Filter ".
    /// </summary>
    private void SetLableText()
    {
        lbl_EmployeeCode.Text = System.Configuration.ConfigurationManager.AppSettings["EmployeeCodeCustomText"];
        lbl_EmployeeName.Text = System.Configuration.ConfigurationManager.AppSettings["EmployeeNameCustomText"];
        lbl_EmployeeCategory.Text = System.Configuration.ConfigurationManager.AppSettings["EmployeeCustomText"] + " " + System.Configuration.ConfigurationManager.AppSettings["CategoryCustomText"];
        lbl_EmployeeDesignation.Text = System.Configuration.ConfigurationManager.AppSettings["EmployeeCustomText"] + " " + System.Configuration.ConfigurationManager.AppSettings["DesignationCustomText"];
        lbl_EmploymentType.Text = System.Configuration.ConfigurationManager.AppSettings["EmploymentTypeCustomText"];
        chk_IsFilterCompany.Text = "Filter " + System.Configuration.ConfigurationManager.AppSettings["CompanyCustomText"];
        chk_IsFilterDepartment.Text = "Filter " + System.Configuration.ConfigurationManager.AppSettings["DepartmentCustomText"];
        chk_FilterEmployee.Text = "Filter " + System.Configuration.ConfigurationManager.AppSettings["EmployeeCustomText"];
    }

    /// <summary>
    /// Each option's display text uses the configured term while its value stays a fixed string
    /// such as "Department Wise"; the value, not the text, is passed to the report as RpGroupType,
    /// so renaming a value changes how the report groups.
    /// </summary>
    public void LoadGroupBy()
    {
        drp_GroupBy.Items.Clear();
        drp_GroupBy.Items.Add(new ListItem(System.Configuration.ConfigurationManager.AppSettings["DepartmentCustomText"] + " Wise", "Department Wise"));
        drp_GroupBy.Items.Add(new ListItem("Location Wise", "Location Wise"));
        drp_GroupBy.Items.Add(new ListItem(System.Configuration.ConfigurationManager.AppSettings["GradeCustomText"] + " Wise", "Grade Wise"));
        drp_GroupBy.Items.Add(new ListItem(System.Configuration.ConfigurationManager.AppSettings["TeamCustomText"] + " Wise", "Team Wise"));
        drp_GroupBy.Items.Add(new ListItem("Branch Wise", "Branch Wise"));
        drp_GroupBy.Items.Add(new ListItem("Zone Wise", "Zone Wise"));
    }

    /// <summary>
    /// Every validation failure writes to lbl_Message and returns before any data work, so the
    /// popup is only opened once a report has been built.
    /// </summary>
    protected void btn_Generate_OnClick(object sender, EventArgs e)
    {
        DataGridDAL objDataGridDAL = new DataGridDAL(null, Session["objSystemUser"] as SystemUser);
        Attendance.WorkDurationDataTable objWorkDurationDataTable = new Attendance.WorkDurationDataTable();
        DataTable objAttendanceLogsDataTable;

        SystemUser objSystemUser = Session["objSystemUser"] as SystemUser;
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
        // Index 0 holds the comma-separated employee ids, index 1 the department ids and index 2 a
        // department caption; only index 0 is checked here, and an empty list stops the report.
        string[] array_EmployeesIdsDepartmentIds = GetEmployeesIdsDepartmentIds();
        string EmployeesIds = array_EmployeesIdsDepartmentIds[0];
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
        // Rejects ranges whose day difference exceeds 31, which also bounds how many Day columns
        // of the WorkDuration row are filled later.
        if (CommonFunction.DateDiff(DateInterval.Day, dtp_FromDate.SelectedDate.Value, dtp_ToDate.SelectedDate.Value) > 31)
        {
            MessageBox("This report can be generated for maximum 31 days.");
            return;
        }

        NullifiedGlobalReportParameters();
        // Adds one so both end dates count: a difference of 30 between first and last day gives 31
        // days. This value later caps each employee's days in service.
        double TotalDays = CommonFunction.DateDiff(DateInterval.Day, dtp_FromDate.SelectedDate.Value, dtp_ToDate.SelectedDate.Value) + 1;
        // Recalculation, when requested, runs before the logs are read so the query below sees the
        // refreshed attendance rows.
        if (chk_IsRecalculateAttendance.Checked)
        {
            CalculateEmployeeAttendance(array_EmployeesIdsDepartmentIds);
        }
        // Builds the row filter for the "AttendanceLogsWithZone" source: the id list goes into an
        // IN clause, both dates are formatted yyyy-MM-dd inside # delimiters, and rows are ordered
        // by employee and then by date.
        string SelectClause = "Employees.EmployeeId in(" + EmployeesIds + ") and AttendanceDate between #" + dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + "# and #" + dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " # order by AttendanceLogs.EmployeeId,AttendanceDate";
        objAttendanceLogsDataTable = objDataGridDAL.getDataGridRecords("AttendanceLogsWithZone", SelectClause, dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd"), dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd"), "");
        objAttendanceLogsDataTable.Select("", "EmployeeName");
        // An empty result stops here, so GetWorkDurationDataTableDataTable is never called without
        // log rows.
        if (objAttendanceLogsDataTable.Rows.Count == 0)
        {
            MessageBox("No Attendance logs exists.");
            return;
        }
        Attendance.MonthlySummaryReportDataTable objMonthlySummaryReportDataTable;
        objMonthlySummaryReportDataTable = new Attendance.MonthlySummaryReportDataTable();
        objWorkDurationDataTable = GetWorkDurationDataTableDataTable(TotalDays, EmployeesIds, objAttendanceLogsDataTable);

        // Code order sorts by the text prefix and then the numeric part, so a code numbered 2
        // comes before one numbered 10; any choice other than the two listed falls back to code
        // order.
        string sortby = "StringCode,NumericCode";
        if (drp_SortBy.SelectedValue == "Employee Code")
        {
            sortby = "StringCode,NumericCode";
        }
        else if (drp_SortBy.SelectedValue == "Employee Name")
        {
            sortby = "EmployeeName";
        }
        // The DataView applies the sort without building a new table; SetAllSessionParameter later
        // turns it into a table so the sorted order is kept.
        DataView dataView = new DataView(objWorkDurationDataTable, "", sortby, DataViewRowState.CurrentRows);
        // Marks the progress area complete once the data is gathered, before the report objects
        // are assembled.
        progress.CurrentOperationText = "Generating Report…Please Wait….";
        progress.OperationComplete = true;

        Attendance.ReportHeaderFooterDataTable objReportHeaderFooterDataTable;
        objReportHeaderFooterDataTable = new Attendance.ReportHeaderFooterDataTable();

        // Exactly one header row is added; the report takes the title, the range in dd-MMM-yyyy
        // form and the session user's login name from it.
        Attendance.ReportHeaderFooterRow objReportHeaderFooterDataRow = objReportHeaderFooterDataTable.NewReportHeaderFooterRow();
        objReportHeaderFooterDataRow.ReportName = "Monthly Attendance Detail Report";
        objReportHeaderFooterDataRow.ReportFromDate = dtp_FromDate.SelectedDate.Value.ToString("dd-MMM-yyyy");
        objReportHeaderFooterDataRow.ReportToDate = dtp_ToDate.SelectedDate.Value.ToString("dd-MMM-yyyy");
        objReportHeaderFooterDataRow.LoginName = objSystemUser.LoginName;
        objReportHeaderFooterDataTable.AddReportHeaderFooterRow(objReportHeaderFooterDataRow);

        // The viewer object bundles the report name, the two named data sources "WorkDuration" and
        // "ReportHeaderFooter" and the parameters; ReportDataSource names have to match the
        // dataset names in the report definition.
        GlobalReportViewerClass objGlobalReportViewerClass = new GlobalReportViewerClass();
        objGlobalReportViewerClass.ReportName = "MonthlyAttendanceReportWithBranchZone";
        objGlobalReportViewerClass.ReportDataSource1 = new ReportDataSource("WorkDuration", dataView);
        objGlobalReportViewerClass.ReportDataSource2 = new ReportDataSource("ReportHeaderFooter", objReportHeaderFooterDataTable);

        // Carries the fixed value of the chosen grouping option, such as "Zone Wise", to the
        // report.
        ReportParameter objReportParameter = new ReportParameter("RpGroupType", drp_GroupBy.SelectedValue.ToString());
        objGlobalReportViewerClass.objReportParameter = objReportParameter;

        #region custom Fields

        // Each header text parameter carries a configured term so the report's column headings
        // follow the same wording as the page labels.
        ReportParameter RpEmployeeHeaderText = new ReportParameter("RpEmployeeHeaderText", System.Configuration.ConfigurationManager.AppSettings["EmployeeCustomText"]);
        objGlobalReportViewerClass.RpEmployeeHeaderText = RpEmployeeHeaderText;

        ReportParameter RpEmpCodeHeaderText = new ReportParameter("RpEmpCodeHeaderText", System.Configuration.ConfigurationManager.AppSettings["EmployeeCodeCustomText"]);
        objGlobalReportViewerClass.RpEmpCodeHeaderText = RpEmpCodeHeaderText;

        ReportParameter RpEmpNameHeaderText = new ReportParameter("RpEmpNameHeaderText", System.Configuration.ConfigurationManager.AppSettings["EmployeeNameCustomText"]);
        objGlobalReportViewerClass.RpEmpNameHeaderText = RpEmpNameHeaderText;

        ReportParameter RpCompanyHeaderText = new ReportParameter("RpCompanyHeaderText",
            System.Configuration.ConfigurationManager.AppSettings["CompanyCustomText"]);
        objGlobalReportViewerClass.RpCompanyHeaderText = RpCompanyHeaderText;

        ReportParameter RpDepartmentHeaderText = new ReportParameter("RpDepartmentHeaderText", System.Configuration.ConfigurationManager.AppSettings["DepartmentCustomText"]);
        objGlobalReportViewerClass.RpDepartmentHeaderText = RpDepartmentHeaderText;

        ReportParameter RpCategoryHeaderText = new ReportParameter("RpCategoryHeaderText", System.Configuration.ConfigurationManager.AppSettings["CategoryCustomText"]);
        objGlobalReportViewerClass.RpCategoryHeaderText = RpCategoryHeaderText;

        ReportParameter RpGradeHeaderText = new ReportParameter("RpGradeHeaderText", System.Configuration.ConfigurationManager.AppSettings["GradeCustomText"]);
        objGlobalReportViewerClass.RpGradeHeaderText = RpGradeHeaderText;

        ReportParameter RpTeamHeaderText = new ReportParameter("RpTeamHeaderText", System.Configuration.ConfigurationManager.AppSettings["TeamCustomText"]);
        objGlobalReportViewerClass.RpTeamHeaderText = RpTeamHeaderText;

        ReportParameter RpEmploymentTypeHeaderText = new ReportParameter("RpEmploymentTypeHeaderText", System.Configuration.ConfigurationManager.AppSettings["EmploymentTypeCustomText"]);
        objGlobalReportViewerClass.RpEmploymentTypeHeaderText = RpEmploymentTypeHeaderText;

        ReportParameter RpDesignationHeaderText = new ReportParameter("RpDesignationHeaderText", System.Configuration.ConfigurationManager.AppSettings["DesignationCustomText"]);
        objGlobalReportViewerClass.RpDesignationHeaderText = RpDesignationHeaderText;
        #endregion
        // The format chosen in the radio list is passed through unchanged.
        objGlobalReportViewerClass.ReportFormat = rbtn_ReportFormat.SelectedValue;
        objGlobalReportViewerClass.objReportParameterList = null;
        objWorkDurationDataTable.Dispose();
        objAttendanceLogsDataTable.Dispose();
        SettingsDAL objSettingsDAL = new SettingsDAL(null, Session["objSystemUser"] as SystemUser);
        string cName = objSettingsDAL.GetSettingsScalerStr("MasterSettings", "ClientName");

        // Session storage has to come before OpenWindow, because the popup page is loaded by a
        // separate browser request after this response.
        SetAllSessionParameter(objGlobalReportViewerClass);
        OpenWindow();
    }

    /// <summary>
    /// Copies the report definition into session under fixed keys. The first source's DataView is
    /// flattened with ToTable, which produces a new table in the view's sorted order; any other
    /// value is stored as is. The second source and each parameter are written only when set, so
    /// when a member is null, a key left by an earlier report in the same session keeps its old
    /// value.
    /// </summary>
    private void SetAllSessionParameter(GlobalReportViewerClass objGlobalReportViewerClass)
    {
        Session["ReportDataSource1Name"] = objGlobalReportViewerClass.ReportDataSource1.Name;
        if (objGlobalReportViewerClass.ReportDataSource1.Value is System.Data.DataView)
        {
            Session["ReportDataSource1Value"] = (objGlobalReportViewerClass.ReportDataSource1.Value as System.Data.DataView).ToTable();
        }
        else
        {
            Session["ReportDataSource1Value"] = objGlobalReportViewerClass.ReportDataSource1.Value;
        }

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
    /// Produces one WorkDuration row for each employee id that has log rows. For each employee it
    /// copies details from the first log row, walks every date in the range to sum presence, leave,
    /// holiday and time values and fill the per-day columns, then writes the totals and a text
    /// summary.
    /// </summary>
    private Attendance.WorkDurationDataTable GetWorkDurationDataTableDataTable(double TotalDays, string EmployeesIds, DataTable objAttendanceLogsDataTable)
    {
        ShiftDAL objShiftDAL = new ShiftDAL(null, Session["objSystemUser"] as SystemUser);
        // Shift 5 supplies the starting shift columns; they are replaced by the shift of each
        // present day in the loop below.
        Shift objShift = objShiftDAL.GetShiftDetails(5);
        SettingsDAL objSettingsDAL = new SettingsDAL(null, Session["objSystemUser"] as SystemUser);
        // The five ids are compared with each row's LeaveTypeId: Item4 counts as PL, Item3 as CL,
        // Item5 as SL, Item2 as comp off and Item1 as restricted holiday.
        Tuple<int, int, int, int, int> tupleResult = objSettingsDAL.GetAllSystemDefinedLeaveTypeIds();

        Attendance.WorkDurationDataTable objWorkDurationDataTable;
        objWorkDurationDataTable = new Attendance.WorkDurationDataTable();

        double Counter = 0;
        progress.SecondaryPercent = 0;
        RadProgressArea1.HeaderText = "Collecting.... Report Data";

        // Split keeps empty entries, so a blank id is skipped below but still counts in the
        // divisor of the progress percentage.
        string[] array_EmployeeIds = EmployeesIds.Split(',');
        foreach (string EmployeeId in array_EmployeeIds)
        {
            if (EmployeeId != "")
            {
                Attendance.WorkDurationRow objWorkDurationRow = objWorkDurationDataTable.NewWorkDurationRow();
                // Filters on numeric equality of EmployeeId; an employee with no log rows in the
                // range gets no report row at all.
                DataRow[] dataRows = objAttendanceLogsDataTable.Select("EmployeeId=" + EmployeeId);
                if (dataRows.Count() > 0)
                {
                    DataTable EmployeeTable = dataRows.CopyToDataTable();
                    if (EmployeeTable.Rows.Count > 0)
                    {
                        double TotalPresent = 0;
                        double TotalDaysInService = 0;
                        double TotalAbsent = 0;
                        double TotalPLLeave = 0;
                        double TotalCompOff = 0;
                        double TotalCLLeave = 0;
                        double TotalSLLeave = 0;
                        double TotalOtherLeave = 0;
                        double TotalRHO = 0;
                        double TotalWeeklyOffPresent = 0;
                        double TotalHolidayPresent = 0;
                        double TotalHolidayCount = 0;
                        double TotalAbsentCount = 0;
                        double TotalWeekLyOffCount = 0;
                        double TotalSpecialDayCount = 0;
                        double TotalEmployeeLateComing = 0;
                        double TotalEmployeeEarlyGoing = 0;

                        // Employee details are taken from this employee's first log row; later
                        // rows are used only for daily values.
                        objWorkDurationRow.EmployeeCode = EmployeeTable.Rows[0]["EmployeeCode"].ToString();
                        objWorkDurationRow.StringCode = EmployeeTable.Rows[0]["StringCode"].ToString();
                        objWorkDurationRow.Gender = EmployeeTable.Rows[0]["Gender"].ToString();
                        objWorkDurationRow.FatherName = EmployeeTable.Rows[0]["FatherName"].ToString();

                        // A value that cannot be converted, DBNull included, throws and leaves the
                        // 1900-01-01 default in place.
                        DateTime dob = Convert.ToDateTime("1900-01-01");
                        try
                        {
                            dob = Convert.ToDateTime(EmployeeTable.Rows[0]["DOB"]);
                        }
                        catch (Exception)
                        {

                        }
                        // With the 1900 default for a missing DOJ, the day count below is far
                        // larger than TotalDays, so the employee counts as in service for the
                        // whole range.
                        DateTime doj = Convert.ToDateTime("1900-01-01");
                        try
                        {
                            doj = Convert.ToDateTime(EmployeeTable.Rows[0]["DOJ"]);
                        }
                        catch (Exception)
                        {

                        }
                        int DaysFrom_DOJ_To_ReportDate = 0;
                        // Days in service run from the joining date to the report end date
                        // inclusive, capped at TotalDays. For a 31-day range with joining on day
                        // 20, the difference 11 plus one gives 12 days; joining before the range
                        // gives TotalDays.
                        DaysFrom_DOJ_To_ReportDate = CommonFunction.DateDiff_int(DateInterval.Day, doj.ToString("yyyy-MM-dd"), dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd")) + 1;
                        if ((DaysFrom_DOJ_To_ReportDate) < TotalDays)
                        {
                            TotalDaysInService = (DaysFrom_DOJ_To_ReportDate);
                        }
                        else
                        {
                            TotalDaysInService = TotalDays;
                        }
                        int Age = CommonFunction.DateDiff_int(DateInterval.Year, EmployeeTable.Rows[0]["DOB"].ToString(), DateTime.Now.ToString("yyyy-MM-dd"));
                        objWorkDurationRow.Age = Age.ToString();
                        EmployeeLeaveEntryDAL objEmployeeLeaveEntryDAL = new EmployeeLeaveEntryDAL(null, Session["objSystemUser"] as SystemUser);

                        // Availed leave and leave encashment are fetched per employee for the same
                        // date range and stored as text.
                        double LeaveTaken = objEmployeeLeaveEntryDAL.GetEmployeeAvailedLeaveCountByDate(EmployeeTable.Rows[0]["EmployeeId"].ToString(), dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd"), dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd"));
                        objWorkDurationRow.LeaveTaken = LeaveTaken.ToString();

                        double LeaveEncashCount = objEmployeeLeaveEntryDAL.GetEmployeeLeaveEncashCountByDate(EmployeeTable.Rows[0]["EmployeeId"].ToString(), dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd"), dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd"));
                        objWorkDurationRow.LeaveEncashCount = LeaveEncashCount.ToString();
                        #region Optional Fields

                        // A missing or non-numeric NumericCode becomes 0, which puts such
                        // employees first among equal StringCode values when sorting by code.
                        try
                        {
                            objWorkDurationRow.NumericCode = Convert.ToInt64(EmployeeTable.Rows[0]["NumericCode"]);
                        }
                        catch (Exception ex)
                        {
                            objWorkDurationRow.NumericCode = 0;
                        }

                        // objShift is not reset for each employee, so once a present day has
                        // loaded another shift, these starting values come from the shift last
                        // loaded for an earlier employee.
                        objWorkDurationRow.ShiftBeginTime = objShift.BeginTime;
                        objWorkDurationRow.ShiftEndTime = objShift.EndTime;
                        objWorkDurationRow.BreakBeginTime = objShift.Break1BeginTime;
                        objWorkDurationRow.BreakEndTime = objShift.Break1EndTime;
                        objWorkDurationRow.EmployeeName = EmployeeTable.Rows[0]["EmployeeName"].ToString();
                        objWorkDurationRow.Designation = EmployeeTable.Rows[0]["Designation"].ToString();
                        objWorkDurationRow.EmployementType = EmployeeTable.Rows[0]["EmployementType"].ToString();
                        objWorkDurationRow.Location = EmployeeTable.Rows[0]["Location"].ToString();
                        objWorkDurationRow.Grade = EmployeeTable.Rows[0]["Grade"].ToString();
                        objWorkDurationRow.Team = EmployeeTable.Rows[0]["Team"].ToString();
                        objWorkDurationRow.CategorySName = EmployeeTable.Rows[0]["CategorySName"].ToString();
                        objWorkDurationRow.CompanyFName = EmployeeTable.Rows[0]["CompanyFName"].ToString();
                        objWorkDurationRow.CompanySName = EmployeeTable.Rows[0]["CompanySName"].ToString();
                        objWorkDurationRow.DepartmentSName = EmployeeTable.Rows[0]["DepartmentSName"].ToString();
                        // These optional identity columns become empty strings when the data holds
                        // DBNull.
                        objWorkDurationRow.VoterIdNo = (EmployeeTable.Rows[0]["VoterIdNo"] == DBNull.Value) ? "" : EmployeeTable.Rows[0]["VoterIdNo"].ToString();
                        objWorkDurationRow.PANNo = (EmployeeTable.Rows[0]["PANNo"] == DBNull.Value) ? "" : EmployeeTable.Rows[0]["PANNo"].ToString();
                        objWorkDurationRow.UIDNo = (EmployeeTable.Rows[0]["UIDNo"] == DBNull.Value) ? "" : EmployeeTable.Rows[0]["UIDNo"].ToString();
                        objWorkDurationRow.ZoneCode = (EmployeeTable.Rows[0]["ZoneCode"] == DBNull.Value) ? "" : EmployeeTable.Rows[0]["ZoneCode"].ToString();
                        // Logo and photo are both given as file paths under the application's base
                        // directory; when no photo named after the employee code exists,
                        // noPhoto.jpg is used.
                        objWorkDurationRow.CompanyLogo = "File:\\\\" + AppDomain.CurrentDomain.BaseDirectory + "Company Logos\\HeadOffice.jpg";
                        if (File.Exists(AppDomain.CurrentDomain.BaseDirectory + "Employee Photos/" + EmployeeTable.Rows[0]["EmployeeCode"].ToString() + ".jpg") == false)
                        {
                            objWorkDurationRow.EmployeePhoto = "file:///" + AppDomain.CurrentDomain.BaseDirectory + "Employee Photos/" + "noPhoto.jpg";
                        }
                        else
                        {
                            objWorkDurationRow.EmployeePhoto = "file:///" + AppDomain.CurrentDomain.BaseDirectory + "Employee Photos/" + EmployeeTable.Rows[0]["EmployeeCode"].ToString() + ".jpg";
                        }

                        #endregion
                        double Duration = 0;
                        double OverTime = 0;
                        double OverTime1 = 0;
                        double OverTime2 = 0;
                        double LateBy = 0;
                        double EarlyBy = 0;

                        double sumTotalWorkDurationOrOutTime = 0;
                        // iDays numbers the dates of the range from 1 and selects the Day{n}
                        // columns of the row; it advances once per calendar date whether or not
                        // the employee has a log row that day.
                        int iDays = 1;
                        for (System.DateTime AttendanceDate = dtp_FromDate.SelectedDate.Value.Date; AttendanceDate <= dtp_ToDate.SelectedDate.Value.Date; AttendanceDate = AttendanceDate.AddDays(1))
                        {
                            // Rows are matched by comparing AttendanceDate with the date as a
                            // yyyy-MM-dd string. If a date has several rows, all of them add to
                            // the totals, while ArrangeWorkduration leaves the last row's values
                            // in that day's columns.
                            foreach (DataRow objAttendanceLogsDataRow in EmployeeTable.Select(" AttendanceDate='" + AttendanceDate.ToString("yyyy-MM-dd") + "'"))
                            {
                                TotalPresent = TotalPresent + Convert.ToDouble(objAttendanceLogsDataRow["Present"]);
                                TotalAbsentCount = TotalAbsentCount + Convert.ToDouble(objAttendanceLogsDataRow["Absent"]);
                                var statuscode = objAttendanceLogsDataRow["StatusCode"].ToString();
                                // Any present day replaces the row's shift times with that day's
                                // shift, so the row ends up showing the shift of the last present
                                // day in the range.
                                if (Convert.ToDouble(objAttendanceLogsDataRow["Present"]) > 0)
                                {
                                    int ShiftId = Convert.ToInt16(objAttendanceLogsDataRow["ShiftId"]);
                                    objShift = objShiftDAL.GetShiftDetails(ShiftId);
                                    objWorkDurationRow.ShiftBeginTime = objShift.BeginTime;
                                    objWorkDurationRow.ShiftEndTime = objShift.EndTime;
                                    objWorkDurationRow.BreakBeginTime = objShift.Break1BeginTime;
                                    objWorkDurationRow.BreakEndTime = objShift.Break1EndTime;
                                }
                                // The chain is else-if, so each log row adds to at most one of the
                                // buckets below and the first matching test wins: a leave row with
                                // the PL id is never also counted as other leave. LeaveStatus is
                                // added rather than 1, so fractional values such as 0.5 sum as
                                // they are.
                                if (Convert.ToBoolean(objAttendanceLogsDataRow["IsOnLeave"]) && objAttendanceLogsDataRow["LeaveTypeId"].ToString() == tupleResult.Item4.ToString())
                                {
                                    TotalPLLeave = TotalPLLeave + Convert.ToDouble(objAttendanceLogsDataRow["LeaveStatus"]);
                                }
                                else if (Convert.ToBoolean(objAttendanceLogsDataRow["IsOnLeave"]) && objAttendanceLogsDataRow["LeaveTypeId"].ToString() == tupleResult.Item3.ToString())
                                {
                                    TotalCLLeave = TotalCLLeave + Convert.ToDouble(objAttendanceLogsDataRow["LeaveStatus"]);
                                }
                                else if (Convert.ToBoolean(objAttendanceLogsDataRow["IsOnLeave"]) && objAttendanceLogsDataRow["LeaveTypeId"].ToString() == tupleResult.Item5.ToString())
                                {
                                    TotalSLLeave = TotalSLLeave + Convert.ToDouble(objAttendanceLogsDataRow["LeaveStatus"]);
                                }
                                else if (Convert.ToBoolean(objAttendanceLogsDataRow["IsOnCompOff"]) && objAttendanceLogsDataRow["LeaveTypeId"].ToString() == tupleResult.Item2.ToString())
                                {
                                    TotalCompOff = TotalCompOff + Convert.ToDouble(objAttendanceLogsDataRow["LeaveStatus"]);
                                }
                                else if (Convert.ToBoolean(objAttendanceLogsDataRow["IsOnRestrictedHoliday"]) && objAttendanceLogsDataRow["LeaveTypeId"].ToString() == tupleResult.Item1.ToString())
                                {
                                    TotalRHO = TotalRHO + Convert.ToDouble(objAttendanceLogsDataRow["LeaveStatus"]);

                                }
                                else if (Convert.ToBoolean(objAttendanceLogsDataRow["IsOnLeave"]))
                                {
                                    TotalOtherLeave = TotalOtherLeave + Convert.ToDouble(objAttendanceLogsDataRow["LeaveStatus"]);
                                    string strLeaveTypeId = objAttendanceLogsDataRow["LeaveTypeId"].ToString();
                                    LeaveTypeDAL objLeaveTypeDAL = new LeaveTypeDAL(null, Session["objSystemUser"] as SystemUser);
                                    LeaveType objLeaveType = objLeaveTypeDAL.GetLeaveTypeDetails(Convert.ToInt16(strLeaveTypeId));
                                    if (Convert.ToBoolean(objLeaveType.IsLossOfPay))
                                    {
                                        TotalAbsent += Convert.ToDouble(objAttendanceLogsDataRow["LeaveStatus"]);
                                    }
                                }
                                else if (Convert.ToBoolean(objAttendanceLogsDataRow["Holiday"]) && Convert.ToDouble(objAttendanceLogsDataRow["Present"]) == 0 && Convert.ToDecimal(objAttendanceLogsDataRow["Absent"]) == 0)
                                {
                                    TotalHolidayCount = TotalHolidayCount + 1;
                                }
                                else if (Convert.ToBoolean(objAttendanceLogsDataRow["WeeklyOff"]) && Convert.ToDouble(objAttendanceLogsDataRow["Present"]) == 0 && Convert.ToDecimal(objAttendanceLogsDataRow["Absent"]) == 0)
                                {
                                    TotalWeekLyOffCount = TotalWeekLyOffCount + 1;
                                }
                                else if (Convert.ToBoolean(objAttendanceLogsDataRow["Holiday"]))
                                {
                                    TotalHolidayPresent = TotalHolidayPresent + Convert.ToDouble(objAttendanceLogsDataRow["Present"]);
                                }
                                else if (Convert.ToBoolean(objAttendanceLogsDataRow["WeeklyOff"]))
                                {
                                    TotalWeeklyOffPresent = TotalWeeklyOffPresent + Convert.ToDouble(objAttendanceLogsDataRow["Present"]);
                                }
                                else if (Convert.ToBoolean(objAttendanceLogsDataRow["IsonSpecialOff"]))
                                {
                                    // Converting the true flag to double adds 1 per special-off
                                    // row.
                                    TotalSpecialDayCount = TotalSpecialDayCount + Convert.ToDouble(objAttendanceLogsDataRow["IsonSpecialOff"]);
                                }

                                // Duration, overtime, late and early values are summed as minutes
                                // for every row, whichever bucket matched above.
                                Duration = Duration + Convert.ToInt32(objAttendanceLogsDataRow["Duration"]);
                                OverTime = OverTime + Convert.ToInt32(objAttendanceLogsDataRow["OverTime"]);
                                OverTime1 = OverTime1 + Convert.ToInt32(objAttendanceLogsDataRow["OverTime1"]);
                                OverTime2 = OverTime2 + Convert.ToInt32(objAttendanceLogsDataRow["OverTime2"]);
                                int dayLateBy = Convert.ToInt32(objAttendanceLogsDataRow["LateBy"]);
                                int dayEarlyBy = Convert.ToInt32(objAttendanceLogsDataRow["EarlyBy"]);

                                LateBy = LateBy + dayLateBy;
                                EarlyBy = EarlyBy + dayEarlyBy;
                                // A day counts as a late coming or early going when its minutes
                                // are above zero, so these counts are days while LateBy and
                                // EarlyBy are minutes.
                                if (dayLateBy > 0)
                                {
                                    TotalEmployeeLateComing++;
                                }
                                if (dayEarlyBy > 0)
                                {
                                    TotalEmployeeEarlyGoing++;
                                }
                                string TotalDurationFormula = objAttendanceLogsDataRow["TotalDurationFormula"].ToString();

                                // TotalDuration is read as a 16-bit value, so a value above 32767
                                // throws OverflowException; DBNull gives 0.
                                long TotalDuration1 = objAttendanceLogsDataRow["TotalDuration"] != DBNull.Value ? Convert.ToInt16(objAttendanceLogsDataRow["TotalDuration"]) : 0;
                                // The total follows the row's formula text: "WorkDuration+OT" adds
                                // overtime to duration, "OutTime- InTime", with that exact
                                // spacing, uses TotalDuration only when the out time is not
                                // "00:00", and any other text adds nothing.
                                if (TotalDurationFormula == "WorkDuration+OT")
                                {
                                    sumTotalWorkDurationOrOutTime = sumTotalWorkDurationOrOutTime + Convert.ToInt32(objAttendanceLogsDataRow["OverTime"]) + Convert.ToInt32(objAttendanceLogsDataRow["Duration"]);
                                }
                                else if (TotalDurationFormula == "OutTime- InTime" && objAttendanceLogsDataRow["OutTime"].ToString() != "00:00")
                                {
                                    sumTotalWorkDurationOrOutTime = sumTotalWorkDurationOrOutTime + TotalDuration1;
                                }

                                ArrangeWorkduration(iDays.ToString(), AttendanceDate.Date, objAttendanceLogsDataRow, objWorkDurationRow);
                            }
                            // Each date's dd-MMM label and short day name are written even on
                            // dates without a log row, so every day of the range appears.
                            objWorkDurationRow["Day" + iDays] = AttendanceDate.ToString("dd-MMM");
                            objWorkDurationRow["Day" + iDays + "Name"] = AttendanceDate.ToString("ddd");
                            iDays = iDays + 1;
                        }

                        
                        // Present days on holidays and weekly offs are reported separately, so
                        // they are taken out of the present total: 22 present with 1 holiday
                        // present and 2 weekly-off present gives 19.
                        TotalPresent = TotalPresent - TotalHolidayPresent - TotalWeeklyOffPresent;

                        objWorkDurationRow.PresentCount = (TotalPresent).ToString();
                        objWorkDurationRow.AbsentCount = (TotalAbsentCount).ToString();
                        objWorkDurationRow.HolidayCount = (TotalHolidayCount).ToString();
                        objWorkDurationRow.HolidayPresentCount = (TotalHolidayPresent).ToString();
                        objWorkDurationRow.WeeklyOffCount = (TotalWeekLyOffCount).ToString();
                        objWorkDurationRow.WeeklyOffPresentCount = (TotalWeeklyOffPresent).ToString();
                        objWorkDurationRow.PLLeaveCount = (TotalPLLeave).ToString();
                        objWorkDurationRow.CLLeaveCount = (TotalCLLeave).ToString();
                        objWorkDurationRow.SLLeaveCount = (TotalSLLeave).ToString();
                        objWorkDurationRow.OtherLeaveCount = (TotalOtherLeave).ToString();
                        objWorkDurationRow.CoffCount = (TotalCompOff).ToString();
                        objWorkDurationRow.RHOCount = (TotalRHO).ToString();

                        objWorkDurationRow.LateComingCount = TotalEmployeeLateComing.ToString();
                        objWorkDurationRow.EarlyGoingCount = TotalEmployeeEarlyGoing.ToString();

                        // Each minute total is written as raw minutes and as an hh:mm string from
                        // ConvertMinuteToProperFormat.
                        objWorkDurationRow.TotalOTHours = ConvertMinuteToProperFormat(OverTime);
                        objWorkDurationRow.TotalOTMins = OverTime.ToString();

                        objWorkDurationRow.TotalLateByMins = LateBy.ToString();
                        objWorkDurationRow.TotalEarlyByMins = EarlyBy.ToString();

                        objWorkDurationRow.DurationInMins = Duration.ToString();
                        objWorkDurationRow.TotalWorkDuration = ConvertMinuteToProperFormat(Duration);

                        objWorkDurationRow.TotalDurationWithOTInMins = sumTotalWorkDurationOrOutTime.ToString();
                        objWorkDurationRow.TotalDurationWithOT = ConvertMinuteToProperFormat(sumTotalWorkDurationOrOutTime);

                        objWorkDurationRow.TotalOT1Hours = ConvertMinuteToProperFormat(OverTime1);
                        objWorkDurationRow.TotalOT2Hours = ConvertMinuteToProperFormat(OverTime2);
                        // Pay days are days in service less absent days and loss-of-pay leave: 12
                        // days in service with 2 absent and 1 loss-of-pay leave gives 9.
                        objWorkDurationRow.PayDays = (TotalDaysInService - TotalAbsentCount - TotalAbsent).ToString();
                        // The leave total adds PL, CL, SL, other leave and comp off, but not
                        // restricted holidays.
                        objWorkDurationRow.TotalLeaveCount = (TotalPLLeave + TotalCLLeave + TotalSLLeave + TotalOtherLeave + TotalCompOff).ToString();
                        // Regular overtime subtracts early-going minutes from overtime; the result
                        // is negative when early going exceeds overtime.
                        double RegularOT = OverTime - EarlyBy;
                        objWorkDurationRow.RegularOT = " Total Regular OT - " + ConvertMinuteToProperFormat(RegularOT) + " (Hrs.)";
                        // The description repeats the main totals in one line of text for display
                        // in the report.
                        objWorkDurationRow.Descriptions = "Total Present - " + TotalPresent.ToString() + " Total Absent - " + TotalAbsentCount.ToString() + " Total Leave Taken - " + objWorkDurationRow.TotalLeaveCount + " Total Weekly Off Present - " + TotalWeeklyOffPresent.ToString() + " Total Duration - " + ConvertMinuteToProperFormat(sumTotalWorkDurationOrOutTime) + " Total Over Time - " + ConvertMinuteToProperFormat(OverTime) + " Total LateBy - " + ConvertMinuteToProperFormat(LateBy) + " (Hrs.) Total EarlyBy - " + ConvertMinuteToProperFormat(EarlyBy) + " (Hrs.)";
                        objWorkDurationRow.TotalODCount = Convert.ToInt32(TotalSpecialDayCount);
                        objWorkDurationDataTable.AddWorkDurationRow(objWorkDurationRow);
                    }
                }
                // Progress is updated once per non-empty id: with 4 of 8 ids processed the
                // percentage is 50 and TimeEstimated is (100 − 50) × 100 = 5000.
                Counter = Counter + 1;
                progress.SecondaryPercent = (int)((Counter / EmployeesIds.Split(',').Length) * 100);
                progress.CurrentOperationText = "Collecting Report Data.." + ((int)((Counter / EmployeesIds.Split(',').Length) * 100)).ToString() + " %";
                progress.TimeEstimated = ((100 - (int)((Counter / EmployeesIds.Split(',').Length) * 100)) * 100);
            }
        }
        return objWorkDurationDataTable;
    }

    private void NullifiedGlobalReportParameters()
    {
    }

    /// <summary>
    /// Moves to the employee selection page on the server, passing this report's name and the
    /// current ReportType; a request without ReportType throws NullReferenceException on ToString.
    /// </summary>
    protected void lnk_SelectMultipleEmployee_OnClick(object sender, EventArgs e)
    {
        Server.Transfer("FilterEmployees.aspx?Report=MonthlyAttendanceReport&ReportType=" + Request.QueryString["ReportType"].ToString());
    }

    /// <summary>
    /// Formats whole minutes as hh:mm after Convert.ToInt64 rounds the double. 125 gives hour 2 and
    /// remainder 5, so "02:05"; 7 gives "00:07"; 45 gives "00:45". Hours are not wrapped, so 1500
    /// gives "25:00", and a negative value takes the under-10 branch, so -5 gives "00:0-5".
    /// </summary>
    public string ConvertMinuteToProperFormat(double minuteInDouble)
    {
        long minute = Convert.ToInt64(minuteInDouble);
        string HourAndMinute = "";
        if (minute >= 60)
        {
            long hour = minute / 60;
            HourAndMinute = hour.ToString().PadLeft(2, '0') + ":" + (minute - (minute / 60) * 60).ToString().PadLeft(2, '0');
        }
        else if (minute < 10)
        {
            HourAndMinute = "00:0" + minute.ToString();
        }
        else
        {
            HourAndMinute = "00:" + minute.ToString();
        }
        return HourAndMinute;
    }

    /// <summary>
    /// Registers a startup script so the browser opens ReportViewer.aspx in a window named
    /// popup_window after this response loads; an open window of that name is reused.
    /// </summary>
    private void OpenWindow()
    {
        string pageUrl = "ReportViewer.aspx";
        string script = "window.open('" + pageUrl + "', 'popup_window');";
        ClientScript.RegisterStartupScript(this.GetType(), "script", script, true);
    }

    private void OpenNewWindow()
    {
        string pageUrl = "ExcelExportReport.aspx";
        string script = "window.open('" + pageUrl + "', 'popup_window');";
        ClientScript.RegisterStartupScript(this.GetType(), "script", script, true);
    }
    #endregion
    #region Public Functions
    /// <summary>
    /// Fills the Day{i} columns of one employee row from one log row: status, times, durations,
    /// overtime, shift and punch statuses. i is the day number as text, so columns are found by
    /// name, such as "Day3InTime" for the third date.
    /// </summary>
    public void ArrangeWorkduration(string i, DateTime AttendanceDate, DataRow objAttendanceLogsDataRow, Attendance.WorkDurationRow objWorkDurationRow)
    {
        if (objAttendanceLogsDataRow != null)
        {
            string StatusCode;
            // Special-off days get "(OD)" appended to the status code, so a status "P" becomes
            // "P(OD)".
            if (Convert.ToBoolean(objAttendanceLogsDataRow["IsonSpecialOff"]))
            {
                StatusCode = objAttendanceLogsDataRow["StatusCode"].ToString() + "(OD)";

            }
            else
            {
                StatusCode = objAttendanceLogsDataRow["StatusCode"].ToString();
            }
            objWorkDurationRow["Day" + i + "Status"] = StatusCode;
            objWorkDurationRow["Day" + i + "InTime"] = objAttendanceLogsDataRow["InTime"].ToString();
            objWorkDurationRow["Day" + i + "OutTime"] = objAttendanceLogsDataRow["OutTime"].ToString();

            // Follows the same formula rule as the totals loop: the day's total is overtime plus
            // duration, or TotalDuration when the formula is "OutTime- InTime" and an out time
            // exists, otherwise 0.
            double totalWorkDurationOrOutTime = 0;
            string TotalDurationFormula = objAttendanceLogsDataRow["TotalDurationFormula"].ToString();
            long TotalDuration = objAttendanceLogsDataRow["TotalDuration"] != DBNull.Value ? Convert.ToInt16(objAttendanceLogsDataRow["TotalDuration"]) : 0;
            if (TotalDurationFormula == "WorkDuration+OT")
            {
                totalWorkDurationOrOutTime = Convert.ToInt32(objAttendanceLogsDataRow["OverTime"]) + Convert.ToInt32(objAttendanceLogsDataRow["Duration"]);
            }
            else if (TotalDurationFormula == "OutTime- InTime" && objAttendanceLogsDataRow["OutTime"].ToString() != "00:00")
            {
                totalWorkDurationOrOutTime = TotalDuration;
            }

            objWorkDurationRow["Day" + i + "TotalDuration"] = ConvertMinuteToProperFormat(totalWorkDurationOrOutTime);
            objWorkDurationRow["Day" + i + "Duration"] = ConvertMinuteToProperFormat(Convert.ToInt32(objAttendanceLogsDataRow["Duration"]));

            objWorkDurationRow["Day" + i + "LateBy"] = ConvertMinuteToProperFormat(Convert.ToInt32(objAttendanceLogsDataRow["LateBy"]));
            objWorkDurationRow["Day" + i + "EarlyBy"] = ConvertMinuteToProperFormat(Convert.ToInt32(objAttendanceLogsDataRow["EarlyBy"]));
            objWorkDurationRow["Day" + i + "OT"] = ConvertMinuteToProperFormat(objAttendanceLogsDataRow["OverTime"] == DBNull.Value ? 0 : Convert.ToInt32(objAttendanceLogsDataRow["OverTime"]));
            // Overtime in hours is rounded to two places: 90 minutes gives 1.5.
            objWorkDurationRow["Day" + i + "OTHrs"] = Math.Round(Convert.ToDouble((objAttendanceLogsDataRow["OverTime"] == DBNull.Value ? 0 : Convert.ToInt32(objAttendanceLogsDataRow["OverTime"])) / 60.0), 2).ToString();
            objWorkDurationRow["Day" + i + "Shift"] = objAttendanceLogsDataRow["ShiftCode"].ToString();
            objWorkDurationRow["Day" + i + "P1Status"] = objAttendanceLogsDataRow["P1Status"].ToString();
            objWorkDurationRow["Day" + i + "P2Status"] = objAttendanceLogsDataRow["P2Status"].ToString();
            objWorkDurationRow["Day" + i + "P3Status"] = objAttendanceLogsDataRow["P3Status"].ToString();
            // The early-coming and late-going columns default to "00:00" and are recomputed only
            // when the day has a worked duration.
            objWorkDurationRow["Day" + i + "EarlyComingBy"] = "00:00";
            objWorkDurationRow["Day" + i + "LateGoingBy"] = "00:00";
            objWorkDurationRow["Day" + i + "Present"] = Convert.ToDouble(objAttendanceLogsDataRow["Present"]);
            objWorkDurationRow["Day" + i + "Absent"] = Convert.ToDouble(objAttendanceLogsDataRow["Absent"]);

            objWorkDurationRow["Day" + i + "OT1"] = ConvertMinuteToProperFormat(objAttendanceLogsDataRow["OverTime1"] == DBNull.Value ? 0 : Convert.ToInt32(objAttendanceLogsDataRow["OverTime1"]));
            objWorkDurationRow["Day" + i + "OT2"] = ConvertMinuteToProperFormat(objAttendanceLogsDataRow["OverTime2"] == DBNull.Value ? 0 : Convert.ToInt32(objAttendanceLogsDataRow["OverTime2"]));
            if (Convert.ToInt32(objAttendanceLogsDataRow["Duration"]) > 0)
            {
                int EarlyComingBy = 0;
                int LateGoingBy = 0;
                // Early coming is the minutes from the in time, with any "(SE)" marker removed, to
                // the shift begin time; late going runs from shift end to out time. An in time of
                // 08:45 against a 09:00 begin gives 15, shown as "00:15"; arriving after the begin
                // time gives a negative value, clamped to 0.
                EarlyComingBy = CommonFunction.DateDiff_int(DateInterval.Minute, objAttendanceLogsDataRow["InTime"].ToString().Replace("(SE)", ""), objAttendanceLogsDataRow["BeginTime"].ToString());
                LateGoingBy = CommonFunction.DateDiff_int(DateInterval.Minute, objAttendanceLogsDataRow["EndTime"].ToString(), objAttendanceLogsDataRow["OutTime"].ToString().Replace("(SE)", ""));
                if (EarlyComingBy < 0)
                {
                    EarlyComingBy = 0;
                }
                if (LateGoingBy < 0)
                {
                    LateGoingBy = 0;
                }
                objWorkDurationRow["Day" + i + "EarlyComingBy"] = ConvertMinuteToProperFormat(EarlyComingBy);
                objWorkDurationRow["Day" + i + "LateGoingBy"] = ConvertMinuteToProperFormat(LateGoingBy);
            }
        }
    }

    #endregion Public Functions

    #region " Private "

    /// <summary>
    /// Doubles single quotes so text can sit inside a quoted filter literal: O'Neil becomes
    /// O''Neil; null becomes an empty string.
    /// </summary>
    private static string EscapeFilterText(string value)
    {
        return value == null ? "" : value.Replace("'", "''");
    }

    /// <summary>
    /// Keeps only digits and commas, so a hidden field value of "12, 15x" becomes "12,15"; null
    /// gives an empty string.
    /// </summary>
    private static string KeepIdListCharacters(string value)
    {
        return value == null ? "" : new string(value.Where(c => char.IsDigit(c) || c == ',').ToArray());
    }

    /// <summary>
    /// Builds a filter expression from the page's filter controls, or from an EmployeeIds query
    /// string value when one is present, and asks EmployeeDAL for the matching employee ids,
    /// department ids and department caption, which come back through ref arguments.
    /// </summary>
    public string[] GetEmployeesIdsDepartmentIds()
    {
        EmployeeDAL objEmployeeDAL = new EmployeeDAL(null, Session["objSystemUser"] as SystemUser);
        objEmployeeDAL.IsSpecialCharacterExists_Reports(txt_EmployeeCode.Text.Trim(),
            txt_EmployeeName.Text.Trim(), drp_Category.SelectedValue.ToString(),
            drp_Designation.SelectedValue.ToString(), drp_Location.SelectedValue.ToString(),
            drp_EmploymentType.SelectedValue.ToString());
        string[] array_Result = new string[3];
        string EmployeesselectClause = "";
        string EmployeeIds = "";
        string DepartmentIds = "";
        string DepartmentCodeCaption = "";
        if (Request.QueryString["EmployeeIds"] == null || Request.QueryString["EmployeeIds"] == "")
        {
            if (chk_FilterEmployee.Checked)
            {
                // The employee-field conditions are grouped in parentheses; each one ends in " and
                // ", and the closing "EmployeeId>0" term gives the group a valid last term even
                // when no field was filled.
                EmployeesselectClause = "(";
                if (txt_EmployeeCode.Text.Trim() != "")
                {
                    if (chk_IsExcat.Checked)
                    {
                        EmployeesselectClause = EmployeesselectClause + " EmployeeCode='" + EscapeFilterText(txt_EmployeeCode.Text.Trim()) + "' and ";
                    }
                    else
                    {
                        EmployeesselectClause = EmployeesselectClause + " EmployeeCode like '%" + EscapeFilterText(txt_EmployeeCode.Text.Trim()) + "%' and ";
                    }
                }
                if (txt_EmployeeName.Text.Trim() != "")
                {
                    EmployeesselectClause = EmployeesselectClause + " EmployeeName like '%" + EscapeFilterText(txt_EmployeeName.Text.Trim()) + "%' and ";
                }
                // Category 0 means no category filter; the selected value is parsed as an integer,
                // so a non-numeric value throws FormatException.
                if (Convert.ToInt32(drp_Category.SelectedValue) != 0)
                {
                    EmployeesselectClause = EmployeesselectClause + " CategoryId=" + drp_Category.SelectedValue.ToString() + " and ";
                }
                // Designation and employment type are skipped when the item text is "All", while
                // location is skipped when its value is "0".
                if (drp_Designation.SelectedItem.Text != "All")
                {
                    EmployeesselectClause = EmployeesselectClause + " Designation='" + EscapeFilterText(drp_Designation.SelectedValue.ToString()) + "' and ";
                }
                if (drp_Location.SelectedValue.ToString() != "0")
                {
                    EmployeesselectClause = EmployeesselectClause + " Location='" + EscapeFilterText(drp_Location.SelectedValue) + "' and ";
                }
                if (drp_EmploymentType.SelectedItem.Text != "All")
                {
                    EmployeesselectClause = EmployeesselectClause + " EmployementType='" + EscapeFilterText(drp_EmploymentType.SelectedValue.ToString()) + "' and ";
                }
                EmployeesselectClause = EmployeesselectClause + " EmployeeId>0) and ";
            }

            if (chk_IsFilterDepartment.Checked)
            {
                // The trailing 0 keeps the IN list valid whether the hidden field is empty or ends
                // in a comma: "3,7," becomes "in (3,7,0)" and "" becomes "in (0)".
                EmployeesselectClause = EmployeesselectClause + "Employees.DepartmentId in (";
                EmployeesselectClause = EmployeesselectClause + KeepIdListCharacters(this.hdn_Departments.Value);
                EmployeesselectClause = EmployeesselectClause + "0) and ";
            }
            SystemUser objSystemUser = Session["objSystemUser"] as SystemUser;
            if (chk_IsFilterCompany.Checked)
            {
                EmployeesselectClause = EmployeesselectClause + "CompanyId in (";
                EmployeesselectClause = EmployeesselectClause + KeepIdListCharacters(hdn_Companies.Value);
                EmployeesselectClause = EmployeesselectClause + "0) and ";
            }

            if (chk_IsFilterBranch.Checked)
            {
                EmployeesselectClause = EmployeesselectClause + "BranchId in (";
                EmployeesselectClause = EmployeesselectClause + KeepIdListCharacters(this.hdn_Branch.Value);
                EmployeesselectClause = EmployeesselectClause + "0) and ";
            }
            if (chk_IsFilterZones.Checked)
            {
                EmployeesselectClause = EmployeesselectClause + "ZoneId in (";
                EmployeesselectClause = EmployeesselectClause + KeepIdListCharacters(this.hdn_Zone.Value);
                EmployeesselectClause = EmployeesselectClause + "0) and ";
            }
            // Users who are not admins are limited to their own company id list whenever that list
            // is not empty.
            if (Convert.ToBoolean(objSystemUser.IsAdmin) == false && objSystemUser.strCompanyIds != "")
            {
                EmployeesselectClause = EmployeesselectClause + " (CompanyId in (" + objSystemUser.strCompanyIds + ")) and ";
            }
            // Every clause ends with the condition that DOR is on or after the start date, so the
            // clause is never empty at this point.
            EmployeesselectClause = EmployeesselectClause + " DOR>=#" + dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + "# and ";

            // Cuts from the last "and" to the end, removing the dangling connector so the clause
            // ends with the DOR condition.
            if (EmployeesselectClause != "" && EmployeesselectClause.EndsWith("and "))
            {
                EmployeesselectClause = EmployeesselectClause.Remove(EmployeesselectClause.LastIndexOf("and"));
            }
        }
        else
        {
            // When ids arrive in the query string, the filter controls are ignored; the ids are
            // reduced to digits and commas, and only the company restriction for non-admins is
            // added.
            EmployeesselectClause = "EmployeeId in(" + KeepIdListCharacters(Request.QueryString["EmployeeIds"].ToString()) + ")";
            SystemUser objSystemUser = Session["objSystemUser"] as SystemUser;
            if (Convert.ToBoolean(objSystemUser.IsAdmin) == false && objSystemUser.strCompanyIds != "")
            {
                EmployeesselectClause = EmployeesselectClause + " and (CompanyId in (" + objSystemUser.strCompanyIds + "))";
            }
        }
        EmployeeDAL objEmployeeDAL1 = new EmployeeDAL(null, Session["objSystemUser"] as SystemUser);
        objEmployeeDAL1.GetEmployeeIdsDepartmentIds(EmployeesselectClause, ref EmployeeIds, ref DepartmentIds, ref DepartmentCodeCaption);
        // Trailing commas are removed from both lists, so "4,9," becomes "4,9".
        if (DepartmentIds != "" && DepartmentIds.EndsWith(","))
        {
            DepartmentIds = DepartmentIds.Remove(DepartmentIds.LastIndexOf(","));
        }
        if (EmployeeIds != "" && EmployeeIds.EndsWith(","))
        {
            EmployeeIds = EmployeeIds.Remove(EmployeeIds.LastIndexOf(","));
        }
        array_Result[0] = EmployeeIds;
        array_Result[1] = DepartmentIds;
        array_Result[2] = DepartmentCodeCaption;
        return array_Result;
    }

    /// <summary>
    /// Recalculates attendance for the selected employees over whole days, from 00:00 on the start
    /// date to 23:59 on the end date, with messages going to lbl_Message.
    /// </summary>
    public void CalculateEmployeeAttendance(string[] array_EmployeesIdsDepartmentIds)
    {
        string FromDate, ToDate;
        FromDate = dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 00:00";
        ToDate = dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 23:59";
        CalculateEmployeeAttendance objCalculateEmployeeAttendance = new CalculateEmployeeAttendance();
        objCalculateEmployeeAttendance.CalculateAttendance(array_EmployeesIdsDepartmentIds, FromDate, ToDate, lbl_Message);
    }

    /// <summary>
    /// Recalculates attendance one employee at a time through the library's CalculateAttendance,
    /// built once for the full range, and reports progress after each employee.
    /// </summary>
    public void CalculateAttendance(string[] array_EmployeesIdsDepartmentIds)
    {
        string EmployeeIds = array_EmployeesIdsDepartmentIds[0];
        string DepartmentIds = array_EmployeesIdsDepartmentIds[1];
        string rptFromDate, rptToDate;
        rptFromDate = dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 00:00";
        rptToDate = dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 23:59";
        eTimeMate_Library.Data_Access_Layler.CalculateAttendance objclsCalculateAttendance = new eTimeMate_Library.Data_Access_Layler.CalculateAttendance(rptFromDate, rptToDate,
            DepartmentIds, EmployeeIds, "SmartOfficeWeb", array_EmployeesIdsDepartmentIds[2], "", null, Session["objSystemUser"] as SystemUser);
        // The primary bar is set to full at once, because progress here is tracked per employee on
        // the secondary bar.
        progress.PrimaryTotal = 1;
        progress.PrimaryValue = 1;
        progress.PrimaryPercent = 100;

        double Counter = 0;
        foreach (string EmployeeId in EmployeeIds.Split(','))
        {
            DateTime currentDate = Convert.ToDateTime(rptFromDate);
            DateTime toDate = Convert.ToDateTime(rptToDate);
            // If the browser has disconnected, the button is re-enabled and Response.End ends the
            // request, so no further employees are processed.
            if (Response.IsClientConnected == false)
            {
                btn_Generate.Enabled = true;
                Response.End();
                break;
            }

            objclsCalculateAttendance.CalculateEmployeeAttendance(rptFromDate, rptToDate, EmployeeId, false, "");
            currentDate = currentDate.AddDays(1);
            Counter = Counter + 1;
            // Uses the same percentage as the report loop: employees done divided by the number of
            // split ids.
            progress.SecondaryPercent = (int)((Counter / EmployeeIds.Split(',').Length) * 100);
            progress.CurrentOperationText = "Calculating Attendance.." + ((int)((Counter / EmployeeIds.Split(',').Length) * 100)).ToString() + " %";
            progress.TimeEstimated = ((100 - (int)((Counter / EmployeeIds.Split(',').Length) * 100)) * 100);
        }
        progress.OperationComplete = true;
    }
    #endregion " Private "

    #region " Drpdown List Filling "

    /// <summary>
    /// Each loader passes a list name, the target control and the session user's company ids to
    /// ListDAL; a missing session user makes the cast yield null and the property access throw
    /// NullReferenceException.
    /// </summary>
    private void LoadCompany()
    {
        ListDAL objListDAL = new ListDAL(null, Session["objSystemUser"] as SystemUser);
        objListDAL.GetItems_ListBox("Company", lst_company, false, (Session["objSystemUser"] as SystemUser).strCompanyIds);
    }

    private void LoadDepartment()
    {
        ListDAL objListDAL = new ListDAL(null, Session["objSystemUser"] as SystemUser);
        objListDAL.GetItems_ListBox("Department", lst_Department, false, (Session["objSystemUser"] as SystemUser).strCompanyIds);
    }

    private void LoadBranches()
    {
        ListDAL objListDAL = new ListDAL(null, Session["objSystemUser"] as SystemUser);
        objListDAL.GetItems_ListBox("Branch", lst_Branch, false, (Session["objSystemUser"] as SystemUser).strCompanyIds);
    }

    private void LoadZones()
    {
        ListDAL objListDAL = new ListDAL(null, Session["objSystemUser"] as SystemUser);
        objListDAL.GetItems_ListBox("Zone", lst_Zones, false, (Session["objSystemUser"] as SystemUser).strCompanyIds);
    }

    /// <summary>
    /// Combo boxes are filled through GetItems_ComboBox; the filter code treats category value 0,
    /// location value "0" and the text "All" as no filter, so those entries have to stay in these
    /// lists.
    /// </summary>
    private void LoadCategory()
    {
        ListDAL objListDAL = new ListDAL(null, Session["objSystemUser"] as SystemUser);
        objListDAL.GetItems_ComboBox("Category", drp_Category, "", true, (Session["objSystemUser"] as SystemUser).strCompanyIds);
    }

    private void LoadEmploymentType()
    {
        ListDAL objListDAL = new ListDAL(null, Session["objSystemUser"] as SystemUser);
        objListDAL.GetItems_ComboBox("EmploymentType", drp_EmploymentType, "", true, (Session["objSystemUser"] as SystemUser).strCompanyIds);
    }

    private void LoadDesignation()
    {
        ListDAL objListDAL = new ListDAL(null, Session["objSystemUser"] as SystemUser);
        objListDAL.GetItems_ComboBox("EmployeeDesignation", drp_Designation, "", true, (Session["objSystemUser"] as SystemUser).strCompanyIds);
    }

    private void LoadEmployeeLocation()
    {
        ListDAL objListDAL = new ListDAL(null, Session["objSystemUser"] as SystemUser);
        objListDAL.GetItems_ComboBox("EmployeeLocation", drp_Location, "", true, (Session["objSystemUser"] as SystemUser).strCompanyIds);
    }

    /// <summary>
    /// Messages only go to lbl_Message; nothing pops up in the browser.
    /// </summary>
    private void MessageBox(string str)
    {
        lbl_Message.Text = str;
    }
    #endregion

    /// <summary>
    /// Captures the Telerik progress context of the current request when the page object is
    /// created; both the report loop and the recalculation loop write to it.
    /// </summary>
    private RadProgressContext progress = RadProgressContext.Current;

    /// <summary>
    /// Closes the MonthlyDialog RadWindow on the client: the function runs once the client
    /// application has loaded, finds the window by its client id, closes it and unregisters itself
    /// so it does not run on later loads.
    /// </summary>
    protected void btn_Close_OnClick(object sender, EventArgs e)
    {
        string script = "function f(){$find(\"" + MonthlyDialog.ClientID + "\").close(); Sys.Application.remove_load(f);}" + "Sys.Application.add_load(f);";
        ScriptManager.RegisterStartupScript(
            this.Page, this.Page.GetType(), "ShowRadWindow", script, true);
        return;

    }
}
