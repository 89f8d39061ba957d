/*
 * Builds a present/absent count report for multi-shift staff: for each employee it counts how many
 * shift status codes equal "P" in a date range, as a daily, weekly or monthly layout chosen by the
 * ReportType query string. On first load the page fills the filter lists and presets the date
 * range. On Generate it validates the range, may recalculate attendance, and gets the employee id
 * list from GetEmployeesIdsDepartmentIdsforMultishift. It then fills one typed Attendance table
 * with the matching loader. That table, a header/footer table and a group-by parameter go into
 * Session through SetAllSessionParameter, and OpenWindow then opens ReportViewer.aspx in a popup.
 * The ReportType texts are compared as exact strings in several places, including the backslash
 * and the dash.
 */
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web.UI;
using Microsoft.Reporting.WebForms;
using eTimeMate_Library;
using eTimeMate_Library.Data_Access_Layler;

public partial class Reports_MultiShiftPresentAbsentCountReport : System.Web.UI.Page
{
    #region Global Variables

    /// <summary>
    /// Progress context read once when the page object is created. CalculateAttendance and the
    /// weekly and monthly loaders all write their percent and status text to this same context
    /// during one Generate request.
    /// </summary>
    Telerik.Web.UI.RadProgressContext progress = Telerik.Web.UI.RadProgressContext.Current;

    #endregion

    #region Page Events

    /// <summary>
    /// Sets up the dialog only on the first request. Later requests are Generate or Close
    /// postbacks, which keep the user's filter choices and dates.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Skipping this block on postback keeps the user's selections instead of reloading the
        // lists and resetting the dates.
        if (!IsPostBack)
        {
            SetLableText();
            MonthlyDialog.Title = Request.QueryString["ReportName"];
            legend_MonthlyDialog.InnerText = Request.QueryString["ReportName"];
            // Each loader casts Session["objSystemUser"] and reads its strCompanyIds. A missing
            // session user therefore makes the first loader throw.
            LoadCompany();
            LoadDepartment();
            LoadCategory();
            LoadEmploymentType();
            LoadDesignation();
            LoadEmployeeLocation();
            // Replaces the ReportName title set a few lines above, so the ReportType text is what
            // the dialog shows.
            MonthlyDialog.Title = Request.QueryString["ReportType"];
            legend_MonthlyDialog.InnerText = Request.QueryString["ReportType"];
            // ReportType must be in the query string, because calling ToString on a missing value
            // throws NullReferenceException. The Daily type gets no preset dates here, so its
            // pickers start as the markup leaves them.
            string reportname = Request.QueryString["ReportType"].ToString();
            if (reportname== "Present\\Absent Count – Weekly")
            {

                // Weekly preset: ToDate is today and FromDate is six days earlier, which gives
                // seven calendar days. That is a day difference of 6, the most the weekly check in
                // btn_Generate_OnClick accepts.
                dtp_ToDate.SelectedDate = DateTime.Now.Date;
                dtp_FromDate.SelectedDate = dtp_ToDate.SelectedDate.Value.Date.AddDays(-6);

            }
            else if(reportname== "Present\\Absent Count – Monthly")
            {
                // Monthly preset: FromDate is parsed from a "year-month-1" string for the first of
                // the current month, and ToDate is today, so the range is month-to-date.
                dtp_FromDate.SelectedDate = Convert.ToDateTime(DateTime.Now.Year.ToString() + "-" + DateTime.Now.Month.ToString() + "-1");
               dtp_ToDate.SelectedDate = DateTime.Now.Date;
            }
            // The button disables itself on the client to block a double submit. A disabled button
            // is not posted with the form, so the explicit postback reference is what still raises
            // the server click event.
            btn_Generate.Attributes.Add("onclick", " this.disabled = true; " + ClientScript.GetPostBackEventReference(btn_Generate, null) + ";");
        }
    }

    #endregion

    
    
    #region Button Events
    /// <summary>
    /// This event is used to generate the report.
    /// </summary>
    /// <param name="sender">Sender</param>
    /// <param name="e">EventArgs</param>
    protected void btn_Generate_OnClick(object sender, EventArgs e)
    {
        //--------------------------------------------------------
        DataGridDAL DataGridDAL = new DataGridDAL(null, (eTimeMate_Library.ClassObj.SystemUser)Session["objSystemUser"]);
        Attendance.WorkDurationDataTable objWorkDuration = new Attendance.WorkDurationDataTable();
        // The same session user is cast again here. Its LoginName is used later for the report
        // footer.
        eTimeMate_Library.ClassObj.SystemUser objSystemUser = (eTimeMate_Library.ClassObj.SystemUser)Session["objSystemUser"];
        // Element 0 is the comma-separated employee id list for the current filters. The lookup
        // runs before the date checks below, so it hits the database even when validation later
        // fails.
        string empid = GetEmployeesIdsDepartmentIdsforMultishift()[0];
       
       string reportname= Request.QueryString["ReportType"].ToString();

        // Each check only sets the message label and returns, so nothing is generated and no popup
        // opens until every check passes. The checks run in order and only the first failure is
        // shown.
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
        // An empty list means the filters matched no employee. Every loader splits this list, so
        // it must hold at least one id.
        if (empid == ""||empid==null)
        {
            MessageBox("No Employee exists.");
            return;
        }
       
        if (dtp_FromDate.SelectedDate.Value.Date > dtp_ToDate.SelectedDate.Value.Date)
        {
            MessageBox("From Date should not be greater than To Date.");
            return;
        }

        // ToDate may be today but not later.
        if (dtp_ToDate.SelectedDate.Value.Date > DateTime.Now.Date)
        {
            MessageBox("To Date should not be greater than Current Date.");
            return;
        }

        // The limit is on the day difference, not the count of days included. For example, the 1st
        // to the 31st of a month gives a difference of 30, which is accepted.
        if(reportname== "Present\\Absent Count – Daily")
        {
            if (CommonFunction.DateDiff(DateInterval.Day, dtp_FromDate.SelectedDate.Value.Date, dtp_ToDate.SelectedDate.Value.Date) > 31)
            {
                MessageBox("This report can be generated for maximum 31 days.");
                return;
            }
        }

        // The 1st to the 7th gives a difference of 6, which passes. The 1st to the 8th gives 7,
        // which is rejected with the 7-day message.
        if (reportname == "Present\\Absent Count – Weekly")
        {
            if (CommonFunction.DateDiff(DateInterval.Day, dtp_FromDate.SelectedDate.Value.Date, dtp_ToDate.SelectedDate.Value.Date) > 6)
            {
                MessageBox("This report can be generated for maximum 7 days.");
                return;
            }
        }

        if (reportname == "Present\\Absent Count – Monthly")
        {
            if (CommonFunction.DateDiff(DateInterval.Day, dtp_FromDate.SelectedDate.Value.Date, dtp_ToDate.SelectedDate.Value.Date) > 31)
            {
                MessageBox("This report can be generated for maximum 31 days.");
                return;
            }
        }

        // Recalculate Attendance if IsRecalculateAttendance checkbox is checked
        if (chk_IsRecalculateAttendance.Checked)
        {
            // Recalculation runs before any loader so that the loaders read the refreshed logs. It
            // resolves the employee list again from the same filters. If the client disconnects,
            // it ends the response and the rest of this handler does not run.
            CalculateAttendance();

        }

        GlobalReportViewerClass objReportViewerSession = new GlobalReportViewerClass();
        // The shared filter for the weekly and monthly loaders uses # date delimiters. Its order
        // by EmployeeId, AttendanceDate is what lets those loaders pair the i-th day of the range
        // with the i-th row of an employee's logs. The Daily branch does not use it.
        string dynamicfilter = "MultiShiftAttendanceLogs.EmployeeId in(" + empid + ") and AttendanceDate between #" + dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + "# and #" + dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " # order by MultiShiftAttendanceLogs.EmployeeId,AttendanceDate";

        if(reportname== "Present\\Absent Count – Daily")
        {
            objReportViewerSession.ReportName = "Present\\Absent Count – Daily";
            // The daily loader builds its own filter for each employee and date from the picker
            // values, so only the id list is passed in.
            Attendance.MultiShiftDailyAttendance_PresentCountDataTable objMonthlyAtt = LoadMultiShiftDailyAttendance_PresentCount(empid);

            // An empty result stops here with a message, before any session value is written, so
            // the viewer is not opened.
            if (objMonthlyAtt.Rows.Count == 0)
            {
                MessageBox("No Attendance logs exists");
                return;

            }
            // The name given to a ReportDataSource has to match the dataset name used in the
            // report definition. Each branch therefore pairs its table with its own fixed name.
            objReportViewerSession.ReportDataSource1 = new ReportDataSource("MultiShiftDailyAttendance_PresentCount", objMonthlyAtt);
            objMonthlyAtt.Dispose();
        }

        else if(reportname== "Present\\Absent Count – Weekly")
        {
            objReportViewerSession.ReportName = "Present\\Absent Count – Weekly";
            // The weekly loader also takes the id list, because it reads employee details from the
            // Employee table rather than from the log rows.
            Attendance.MultiShiftWeeklyAttendance_PresentCountDataTable objWeeklyAtt = LoadMultiShiftWeeklyAttendance_PresentCount(dynamicfilter, empid);
            if (objWeeklyAtt.Rows.Count == 0)
            {
                MessageBox("No Attendance logs exists");
                return;

            }

            objReportViewerSession.ReportDataSource1 = new ReportDataSource("MultiShiftWeeklyAttendance_PresentCount", objWeeklyAtt);
            objWeeklyAtt.Dispose();


        }

        else if (reportname == "Present\\Absent Count – Monthly")
        {
            objReportViewerSession.ReportName = "Present\\Absent Count – Monthly";
            // The monthly loader gets only the filter. It calls
            // GetEmployeesIdsDepartmentIdsforMultishift again to get its own id list.
            Attendance.MultiShiftMonthlyAttendance_PresentCountDataTable objMonthlyAtt=LoadMultiShiftMonthlyAttendance_PresentCountDataTable(dynamicfilter);
            if (objMonthlyAtt.Rows.Count == 0)
            {
                MessageBox("No Attendance logs exists");
                return;

            }
            // The monthly source name ends in "DataTable", unlike the daily and weekly names, so
            // it must stay exactly as the report definition expects.
            objReportViewerSession.ReportDataSource1 = new ReportDataSource("MultiShiftMonthlyAttendance_PresentCountDataTable", objMonthlyAtt);
            objMonthlyAtt.Dispose();
        }

        
        // Marks the progress display complete before the header and session work, which does not
        // report progress.
        progress.CurrentOperationText = "Generating Report…Please Wait….";
        Telerik.Web.UI.RadProgressContext.Current.OperationComplete = true;

        // The header/footer table holds exactly one row. It carries the title, the date range in
        // dd-MMM-yyyy form and the login name of the session user.
        Attendance.ReportHeaderFooterDataTable objReportHeaderFooterDataTable = new Attendance.ReportHeaderFooterDataTable();
        Attendance.ReportHeaderFooterRow objReportHeaderFooterRow = objReportHeaderFooterDataTable.NewReportHeaderFooterRow();
        if (reportname == "Present\\Absent Count – Daily")
        {
            // The header title is the ReportType text plus " Report". If none of the three types
            // matches, ReportName is left unset.
            objReportHeaderFooterRow.ReportName = "Present\\Absent Count – Daily Report";
        }
        else if(reportname == "Present\\Absent Count – Weekly")
        {
            objReportHeaderFooterRow.ReportName = "Present\\Absent Count – Weekly Report";
        }
        else if (reportname == "Present\\Absent Count – Monthly")
        {
            objReportHeaderFooterRow.ReportName = "Present\\Absent Count – Monthly Report";
        }
        
        objReportHeaderFooterRow.ReportFromDate = dtp_FromDate.SelectedDate.Value.ToString("dd-MMM-yyyy");
        objReportHeaderFooterRow.ReportToDate = dtp_ToDate.SelectedDate.Value.ToString("dd-MMM-yyyy");
        objReportHeaderFooterRow.LoginName = objSystemUser.LoginName;
        objReportHeaderFooterDataTable.AddReportHeaderFooterRow(objReportHeaderFooterRow);
        
        objReportViewerSession.ReportDataSource2 = new ReportDataSource("ReportHeaderFooter", objReportHeaderFooterDataTable);

        // The group-by choice reaches the report as the single parameter RpGroupType. The
        // parameter list is cleared just after, so this is the only parameter set.
        objReportViewerSession.objReportParameter = new ReportParameter("RpGroupType",drp_GroupBy.Text);

        objReportViewerSession.ReportFormat = rbtn_ReportFormat.SelectedValue;

        objReportViewerSession.objReportParameterList = null;

        SettingsDAL objSettingsDAL = new SettingsDAL(null, (eTimeMate_Library.ClassObj.SystemUser)Session["objSystemUser"]);
        string clientName=objSettingsDAL.GetSettingsScalerStr("MasterSettings","ClientName","");

        // The session values must be written before OpenWindow, so they are already in place when
        // the popup page is requested.
        SetAllSessionParameter(objReportViewerSession);
        OpenWindow();
    }

    /// <summary>
    /// Copies the report's data sources and settings into fixed Session keys, where the viewer
    /// window requested next can find them. ReportDataSource1 must be set, because its Name and
    /// Value are read without a null check.
    /// </summary>
    private void SetAllSessionParameter(GlobalReportViewerClass objGlobalReportViewerClass)
    {
        Session["ReportDataSource1Name"] = objGlobalReportViewerClass.ReportDataSource1.Name;
        // A DataView is turned into a new DataTable with ToTable. Any other value, such as the
        // typed tables built here, is stored as it is.
        if (objGlobalReportViewerClass.ReportDataSource1.Value is DataView)
        {
            Session["ReportDataSource1Value"] = ((DataView)objGlobalReportViewerClass.ReportDataSource1.Value).ToTable();
        }
        else
        {
            Session["ReportDataSource1Value"] = objGlobalReportViewerClass.ReportDataSource1.Value;
        }

        // The second source is optional. When it is null, the ReportDataSource2 keys are left as
        // they were, not cleared.
        if (objGlobalReportViewerClass.ReportDataSource2 != null)
        {
            Session["ReportDataSource2Name"] = objGlobalReportViewerClass.ReportDataSource2.Name;
            Session["ReportDataSource2Value"] = objGlobalReportViewerClass.ReportDataSource2.Value;
        }

        // Set All Session for Report Parameter
        Session["ReportName"] = objGlobalReportViewerClass.ReportName;
        // Each optional key is written only when its value is not null. A null property therefore
        // leaves any earlier value under that key in the session. This page sets only the
        // parameter, so the header-text keys keep whatever an earlier report stored.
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
    /// Registers a startup script that opens ReportViewer.aspx when the response loads in the
    /// browser.
    /// </summary>
    private void OpenWindow()
    {
        string page = "ReportViewer.aspx";
        // The fixed window name "popup_window" makes each generated report load into the same
        // popup instead of opening a new window each time.
        string s = "window.open('" + page + "', 'popup_window');";
        ClientScript.RegisterStartupScript(GetType(), "script", s, true);
    }

    #endregion

   
    #region Method

    /// <summary>
    /// Builds one row per employee per date that has a row in the first shift view. TotalCount is
    /// the employee's shift count and PresentCount is the number of shift statuses equal to "P".
    /// Leave and holiday flags are not read here, unlike the weekly and monthly loaders.
    /// </summary>
    public Attendance.MultiShiftDailyAttendance_PresentCountDataTable LoadMultiShiftDailyAttendance_PresentCount(string EmployeesIds)
    {
        Attendance.MultiShiftDailyAttendance_PresentCountDataTable objAtt = new Attendance.MultiShiftDailyAttendance_PresentCountDataTable();
        foreach (string s in EmployeesIds.Split(','))
        {
            // The date loop includes both ends. A 3-day range with 4 employees runs 12 passes, and
            // each pass makes nine view queries and one shift-count query.
            for (DateTime date = dtp_FromDate.SelectedDate.Value.Date; date <= dtp_ToDate.SelectedDate.Value.Date; date = date.AddDays(1))
            {
                DataGridDAL DataGridDAL = new DataGridDAL(null, (eTimeMate_Library.ClassObj.SystemUser)Session["objSystemUser"]);
                // Each pass filters on one employee id and one exact date. The same filter is
                // applied to all nine shift views.
                string filter = "MultiShiftAttendanceLogs.EmployeeId in(" + s + ") and AttendanceDate = #" + date.ToString("yyyy-MM-dd") + "#";
                
                // All nine views are queried on every pass, even when the employee has fewer
                // shifts. Only views up to shiftCount are read below.
                var multiShift1 = DataGridDAL.getDataGridRecords("MultiShiftAttendanceLogs1", filter, "", "", "");
                var multiShift2 = DataGridDAL.getDataGridRecords("MultiShiftAttendanceLogs2", filter, "", "", "");
                var multiShift3 = DataGridDAL.getDataGridRecords("MultiShiftAttendanceLogs3", filter, "", "", "");
                var multiShift4 = DataGridDAL.getDataGridRecords("MultiShiftAttendanceLogs4", filter, "", "", "");
                var multiShift5 = DataGridDAL.getDataGridRecords("MultiShiftAttendanceLogs5", filter, "", "", "");
                var multiShift6 = DataGridDAL.getDataGridRecords("MultiShiftAttendanceLogs6", filter, "", "", "");
                var multiShift7 = DataGridDAL.getDataGridRecords("MultiShiftAttendanceLogs7", filter, "", "", "");
                var multiShift8 = DataGridDAL.getDataGridRecords("MultiShiftAttendanceLogs8", filter, "", "", "");
                var multiShift9 = DataGridDAL.getDataGridRecords("MultiShiftAttendanceLogs9", filter, "", "", "");

                MultiShiftDAL objShift = new MultiShiftDAL(null, (eTimeMate_Library.ClassObj.SystemUser)Session["objSystemUser"]);
                // The shift count is looked up for each employee, so employees can have different
                // totals. Convert.ToInt32 requires each list entry to be numeric.
                int shiftCount = objShift.GetMultiShiftCountByEmployeeId(Convert.ToInt32(s));

                // Rows of the first shift view decide which output rows exist. An employee or date
                // with no row there produces no output row, even if other shift views have rows.
                foreach (DataRow dr in multiShift1.Rows)
                {
                    // The count starts again for each first-view row. Example: shiftCount 3 with
                    // statuses P, A, P gives PresentCount 2 and TotalCount 3.
                    int PresentCount = 0;

                    if (shiftCount >= 1)
                    {
                        if (dr["MultiShift1StatusCode"].ToString() == "P")
                            PresentCount++;
                    }
                    // Higher shifts are matched to the current row by EmployeeId. Every matching
                    // "P" row in that view adds one, so two matching rows in one view would count
                    // twice.
                    if (shiftCount >= 2)
                    {
                        foreach (DataRow dr1 in multiShift2.Rows)
                        {
                            if (dr1["MultiShift2StatusCode"].ToString() == "P" && dr1["EmployeeId"].ToString() == dr["EmployeeId"].ToString())
                                PresentCount++;
                        }
                    }
                    if (shiftCount >= 3)
                    {
                        foreach (DataRow dr2 in multiShift3.Rows)
                        {
                            if (dr2["MultiShift3StatusCode"].ToString() == "P" && dr2["EmployeeId"].ToString() == dr["EmployeeId"].ToString())
                                PresentCount++;
                        }
                    }
                    if (shiftCount >= 4)
                    {
                        foreach (DataRow dr3 in multiShift4.Rows)
                        {
                            if (dr3["MultiShift4StatusCode"].ToString() == "P" && dr3["EmployeeId"].ToString() == dr["EmployeeId"].ToString())
                                PresentCount++;
                        }
                    }
                    if (shiftCount >= 5)
                    {
                        foreach (DataRow dr4 in multiShift5.Rows)
                        {
                            if (dr4["MultiShift5StatusCode"].ToString() == "P" && dr4["EmployeeId"].ToString() == dr["EmployeeId"].ToString())
                                PresentCount++;
                        }
                    }
                    if (shiftCount >= 6)
                    {
                        foreach (DataRow dr5 in multiShift6.Rows)
                        {
                            if (dr5["MultiShift6StatusCode"].ToString() == "P" && dr5["EmployeeId"].ToString() == dr["EmployeeId"].ToString())
                                PresentCount++;
                        }
                    }
                    if (shiftCount >= 7)
                    {
                        foreach (DataRow dr6 in multiShift7.Rows)
                        {
                            if (dr6["MultiShift7StatusCode"].ToString() == "P" && dr6["EmployeeId"].ToString() == dr["EmployeeId"].ToString())
                                PresentCount++;
                        }
                    }
                    if (shiftCount >= 8)
                    {
                        foreach (DataRow dr7 in multiShift8.Rows)
                        {
                            if (dr7["MultiShift8StatusCode"].ToString() == "P" && dr7["EmployeeId"].ToString() == dr["EmployeeId"].ToString())
                                PresentCount++;
                        }
                    }
                    if (shiftCount >= 9)
                    {
                        foreach (DataRow dr8 in multiShift9.Rows)
                        {
                            if (dr8["MultiShift9StatusCode"].ToString() == "P" && dr8["EmployeeId"].ToString() == dr["EmployeeId"].ToString())
                                PresentCount++;
                        }
                    }

                    Attendance.MultiShiftDailyAttendance_PresentCountRow drAtt;
                    drAtt = objAtt.NewMultiShiftDailyAttendance_PresentCountRow();
                    // Dates are stored as text in dd-MMM-yyyy form. CategorySName is always left
                    // empty.
                    drAtt.AttendanceDate = Convert.ToDateTime(dr["AttendanceDate"]).ToString("dd-MMM-yyyy");
                    drAtt.EmployeeCode = dr["EmployeeCode"].ToString();
                    drAtt.EmployeeName = dr["EmployeeName"].ToString();
                    drAtt.Designation = dr["Designation"].ToString();
                    drAtt.EmployementType = dr["EmployementType"].ToString();
                    drAtt.Location = dr["Location"].ToString();
                    drAtt.Grade = dr["Grade"].ToString();
                    drAtt.Team = dr["Team"].ToString();
                    drAtt.CategorySName = "";
                    drAtt.CompanyFName = dr["CompanyFName"].ToString();
                    drAtt.DepartmentSName = dr["DepartmentSName"].ToString();
                    // TotalCount is the employee's configured shift count, not the number of rows
                    // found.
                    drAtt.TotalCount = shiftCount.ToString();
                    drAtt.PresentCount = PresentCount.ToString();
                    objAtt.AddMultiShiftDailyAttendance_PresentCountRow(drAtt);
                }
            }
        }
        return objAtt;

    }

    /// <summary>
    /// Builds one row per employee with per-day columns Day1…DayN, each DayN with DayNPresentCount
    /// and DayNTotalCount, plus week totals. Details come from the Employee table and daily
    /// statuses come from the calculation log view.
    /// </summary>
    public Attendance.MultiShiftWeeklyAttendance_PresentCountDataTable LoadMultiShiftWeeklyAttendance_PresentCount(string MultiShiftAttendancelogs_filterExpression, string EmployeesIds)
    {
        // Method for Weekly Attendance Register Report

        Attendance.MultiShiftWeeklyAttendance_PresentCountDataTable objAtt = new Attendance.MultiShiftWeeklyAttendance_PresentCountDataTable();
        DataGridDAL DataGridDAL = new DataGridDAL(null, (eTimeMate_Library.ClassObj.SystemUser)Session["objSystemUser"]);
        // All log rows for the filtered employees and range are loaded in one query. They are then
        // split per employee in memory with Select.
        DataTable dtEmp = DataGridDAL.getDataGridRecords("MultiShiftAttendanceLogs_AttClaculation", MultiShiftAttendancelogs_filterExpression, "", "", "");
        // Employee details are loaded for the same id list in one query. The 0 is passed through
        // as the max-records argument.
        DataTable dtEmployee = DataGridDAL.getDataGridRecordsWithMaxRecords("Employee", "EmployeeId in (" + EmployeesIds + ")", 0, "", "", "", "");

        MultiShiftDAL obj = new MultiShiftDAL(null, (eTimeMate_Library.ClassObj.SystemUser)Session["objSystemUser"]);
        // Unlike the daily loader, this uses one shift count for all employees, with no employee
        // argument.
        int shiftcount = obj.GetMultiShiftCount();

        double TotRows = 0;
        progress.SecondaryPercent = 0;
        RadProgressArea1.HeaderText = "Collecting.... Report Data";
        // Empty list entries are skipped but still counted for progress. An empty id list
        // therefore gives one empty entry and reaches 100%.
        foreach (string s in EmployeesIds.Split(','))
        {
            if (s != "")
            {
                // Takes the first Employee row with this id, or null when there is none.
                DataRow drEmp = dtEmployee.Select("EmployeeId=" + s).FirstOrDefault();
                Attendance.MultiShiftWeeklyAttendance_PresentCountRow drAtt;
                drAtt = objAtt.NewMultiShiftWeeklyAttendance_PresentCountRow();
                DataRow[] drAtts = dtEmp.Select("EmployeeId=" + s);
                // An employee gets an output row only when both a detail row and at least one log
                // row exist.
                if (drEmp != null && drAtts.Length > 0)
                {
                    drAtt.EmployeeCode = drEmp["EmployeeCode"].ToString();
                    drAtt.EmployeeName = drEmp["EmployeeName"].ToString();
                    drAtt.Designation = drEmp["Designation"].ToString();
                    drAtt.EmployementType = drEmp["EmployementType"].ToString();
                    drAtt.Location = drEmp["Location"].ToString();
                    drAtt.Grade = drEmp["Grade"].ToString();
                    drAtt.Team = drEmp["Team"].ToString();
                    drAtt.CategorySName = "";
                    drAtt.CompanyFName = drEmp["CompanyFName"].ToString();
                    drAtt.DepartmentSName = drEmp["DepartmentSName"].ToString();
                    // The day loop stops at whichever comes first: the day difference plus one, or
                    // the number of log rows. For example, a 7-day range with 5 rows for the
                    // employee fills Day1 to Day5 only.
                    double TotalCount = 0;
                    double PresentCount = 0;
                    
                    // The loop reads drAtts[i] for each day in the range that has a row. It expects
                    // one log row per day, sorted by date by the filter's order by, so that day i
                    // lines up with row i.
                    for (int i = 0, days = Convert.ToInt16(CommonFunction.DateDiff(DateInterval.Day, dtp_FromDate.SelectedDate.Value.Date, dtp_ToDate.SelectedDate.Value.Date)); i <= days && i < drAtts.Length; i++)
                    {
                        double SubPresentCount = 0;
                        double SubTotalCount = 0;
                        bool IsHoliday = false;
                        string LeaveCode = "";
                        string WeekOFF = "";
                        // The column header for the day is the weekday name of that row's own
                        // date. If a day has no log row, later dates move into earlier columns.
                        drAtt["Day" + (i+1).ToString()] =  Convert.ToDateTime(drAtts[i]["AttendanceDate"]).ToString("dddd");

                        // The four flags are checked in a fixed order, and each one that is set
                        // replaces the code. The result is IsOnLeave over Holiday over
                        // IsonSpecialOff over WeeklyOff. A day with both WeeklyOff and Holiday set
                        // shows "HO".
                        if (drAtts[i]["WeeklyOff"].ToString() == "1")
                        {
                            IsHoliday = true;
                            WeekOFF = "WO";
                        }
                        if (drAtts[i]["IsonSpecialOff"].ToString() == "1")
                        {
                            IsHoliday = true;
                            WeekOFF = "OD";
                        }

                        if (drAtts[i]["Holiday"].ToString() == "1")
                        {
                            IsHoliday = true;
                            WeekOFF = "HO";
                        }

                        // On a leave day the cell shows that row's LeaveType text in place of a
                        // fixed code.
                        if (drAtts[i]["IsOnLeave"].ToString() == "1")
                        {
                            IsHoliday = true;
                            LeaveCode = drAtts[i]["LeaveType"].ToString();
                            WeekOFF = LeaveCode;
                        }

                        // Only working days are counted. Each StatusCode column from 1 to
                        // shiftcount that equals "P" adds one, so those columns must exist in the
                        // view.
                        if (!IsHoliday)
                        {
                            for (int j=1;j<=shiftcount;j++)
                            {
                                if (drAtts[i]["MultiShift"+j.ToString()+"StatusCode"].ToString()== "P")
                                {
                                    SubPresentCount++;
                                }

                                // The day total is the shift count. Because it is set inside the
                                // loop, a shift count of 0 leaves it at 0.
                                SubTotalCount = shiftcount;
                            }
                        }

                        if (!IsHoliday)
                        {
                            drAtt["Day" + (i+1).ToString() + "PresentCount"] = SubPresentCount.ToString();
                            drAtt["Day" + (i+1).ToString() + "TotalCount"] = SubTotalCount.ToString();
                        }
                        else
                        {
                            // A day off or leave puts the same code into both count columns. The
                            // day adds 0 to the week totals.
                            drAtt["Day" + (i+1).ToString() + "PresentCount"] = WeekOFF;
                            drAtt["Day" + (i+1).ToString() + "TotalCount"] = WeekOFF;
                        }

                        // The running totals are written back after every day, so the row holds
                        // the final sums once the loop ends. Example: 2 shifts, one "WO" day and
                        // six working days with 2, 2, 2, 2, 2 and 1 "P" give TotalWeekCount 12 and
                        // TotalWeekPresentCount 11.
                        TotalCount += SubTotalCount;
                        PresentCount += SubPresentCount;
                        drAtt.TotalWeekPresentCount = PresentCount.ToString();
                        drAtt.TotalWeekCount = TotalCount.ToString();

                    }
                    objAtt.AddMultiShiftWeeklyAttendance_PresentCountRow(drAtt);
                }

               
            }
              TotRows++;
            // Percent is entries done over all list entries. For example, after 3 of 4 ids it is
            // 75, and TimeEstimated becomes (100 - 75) * 100 = 2500.
            int Percent = (int)((TotRows / EmployeesIds.Split(',').Length) * 100);

            progress.SecondaryPercent = Percent;
            progress.CurrentOperationText = "Collecting Report Data.." + Percent.ToString() + " %";
            progress.TimeEstimated = (100 - Percent) * 100;

        }
        progress.CurrentOperationText = "Generating Report…Please Wait….";
        Telerik.Web.UI.RadProgressContext.Current.OperationComplete = true;
        return objAtt;
    }

    /// <summary>
    /// Monthly version of the weekly layout. Employee details come from the first log row, each day
    /// column holds a dd-MMM date, and count columns are named DayNPresentCount and DayNTotal. The
    /// employee list is resolved again here.
    /// </summary>
    public Attendance.MultiShiftMonthlyAttendance_PresentCountDataTable LoadMultiShiftMonthlyAttendance_PresentCountDataTable(string MultiShiftAttendancelogs_filterExpression)
    {
        //Get All EmployeeId based on Filter
        Attendance.MultiShiftMonthlyAttendance_PresentCountDataTable objAtt = new Attendance.MultiShiftMonthlyAttendance_PresentCountDataTable();
        // Calls the filter lookup a second time, which runs the employee query again with the
        // current control values.
        string EmployeesIds = GetEmployeesIdsDepartmentIdsforMultishift()[0];
        // Get Multishift Attendance data...
        DataGridDAL DataGridDAL = new DataGridDAL(null, (eTimeMate_Library.ClassObj.SystemUser)Session["objSystemUser"]);
        // Uses the MultiShiftAttendanceLogs view, which must carry both the status columns and the
        // employee detail columns read below.
        DataTable dtMultiEmp = DataGridDAL.getDataGridRecords("MultiShiftAttendanceLogs", MultiShiftAttendancelogs_filterExpression, "", "", "");
        MultiShiftDAL obj = new MultiShiftDAL(null, (eTimeMate_Library.ClassObj.SystemUser)Session["objSystemUser"]);
        int shiftcount = obj.GetMultiShiftCount();

        double TotRows = 0;
        progress.SecondaryPercent = 0;
        RadProgressArea1.HeaderText = "Collecting.... Report Data";
        foreach (string s in EmployeesIds.Split(','))
        {
            if (s != "")
            {
                Attendance.MultiShiftMonthlyAttendance_PresentCountRow drAtt;
                drAtt = objAtt.NewMultiShiftMonthlyAttendance_PresentCountRow();
                DataRow[] drMultiEmp = dtMultiEmp.Select("EmployeeId=" + s);
                // There is no separate Employee lookup here. An employee with no log rows in the
                // range gets no output row.
                if (drMultiEmp.Length > 0)
                {
                    drAtt.EmployeeCode = drMultiEmp[0]["EmployeeCode"].ToString();
                    drAtt.EmployeeName = drMultiEmp[0]["EmployeeName"].ToString();
                    drAtt.Designation = drMultiEmp[0]["Designation"].ToString();
                    drAtt.EmployementType = drMultiEmp[0]["EmployementType"].ToString();
                    drAtt.Location = drMultiEmp[0]["Location"].ToString();
                    drAtt.Grade = drMultiEmp[0]["Grade"].ToString();
                    drAtt.Team = drMultiEmp[0]["Team"].ToString();
                    drAtt.CategorySName = "";
                    drAtt.CompanyFName = drMultiEmp[0]["CompanyFName"].ToString();
                    drAtt.DepartmentSName = drMultiEmp[0]["DepartmentSName"].ToString();
                    double TotalMonthCount = 0;
                    double PresentMonthCount = 0;
                    
                    // This loop always runs the day difference plus one times. Days beyond the
                    // employee's row count write nothing new.
                    for (int i = 0, days = Convert.ToInt32(CommonFunction.DateDiff(DateInterval.Day, dtp_FromDate.SelectedDate.Value.Date, dtp_ToDate.SelectedDate.Value.Date)); i <= days; i++)
                    {

                        // The guard keeps drMultiEmp[i] in bounds when the employee has fewer log
                        // rows than days in the range.
                        if (i < drMultiEmp.Length)
                        {
                            double SubDayPresentCount = 0;
                            double SubDayTotalCount = 0;
                            bool IsHoliday = false;
                            string LeaveCode = "";
                            string WeekOFF = "";
                            drAtt["Day" + (i + 1).ToString()] = Convert.ToDateTime(drMultiEmp[i]["AttendanceDate"]).ToString("dd-MMM");

                            if (drMultiEmp[i]["WeeklyOff"].ToString() == "1")
                            {
                                IsHoliday = true;
                                WeekOFF = "WO";
                            }
                            if (drMultiEmp[i]["IsonSpecialOff"].ToString() == "1")
                            {
                                IsHoliday = true;
                                WeekOFF = "OD";
                            }

                            if (drMultiEmp[i]["Holiday"].ToString() == "1")
                            {
                                IsHoliday = true;
                                WeekOFF = "HO";
                            }

                            if (drMultiEmp[i]["IsOnLeave"].ToString() == "1")
                            {
                                IsHoliday = true;
                                LeaveCode = drMultiEmp[i]["LeaveType"].ToString();
                                WeekOFF = LeaveCode;
                            }

                            if (!IsHoliday)
                            {
                                for (int j = 1; j <= shiftcount; j++)
                                {
                                    if (drMultiEmp[i]["MultiShift" + j.ToString() + "StatusCode"].ToString() == "P")
                                    {
                                        SubDayPresentCount++;
                                    }

                                    SubDayTotalCount = shiftcount;
                                }
                            }

                            if (!IsHoliday)
                            {
                                drAtt["Day" + (i + 1).ToString() + "PresentCount"] = SubDayPresentCount.ToString();
                                // The total column here is named "DayNTotal", not "DayNTotalCount"
                                // as in the weekly table.
                                drAtt["Day" + (i + 1).ToString() + "Total"] = SubDayTotalCount.ToString();
                            }
                            else
                            {
                                drAtt["Day" + (i + 1).ToString() + "PresentCount"] = WeekOFF;
                                drAtt["Day" + (i + 1).ToString() + "Total"] = WeekOFF;
                            }

                            TotalMonthCount += SubDayTotalCount;
                            PresentMonthCount += SubDayPresentCount;
                        }
                        // The totals are written on every pass, including passes past the last
                        // row. They end as the sum over all rows read.
                        drAtt.TotalMonthPresentCount = PresentMonthCount.ToString();
                        drAtt.TotalMonthCount = TotalMonthCount.ToString();
                    }
                    objAtt.AddMultiShiftMonthlyAttendance_PresentCountRow(drAtt);
                }
            }

            TotRows++;
            int Percent = (int)((TotRows /EmployeesIds.Split(',').Length) * 100);

            progress.SecondaryPercent = Percent;
            progress.CurrentOperationText = "Collecting Report Data.." + Percent.ToString() + " %";
            progress.TimeEstimated = (100 - Percent) * 100;

        }
        progress.CurrentOperationText = "Generating Report…Please Wait….";
        Telerik.Web.UI.RadProgressContext.Current.OperationComplete = true;
        return objAtt;

    }

    /// <summary>
    /// Turns the page's filter controls into one filter string, and lets EmployeeDAL return the
    /// matching employee ids and department ids. Element 0 holds the ids, element 1 the
    /// departments, and element 2 is never set. Both lists come back with any trailing comma
    /// removed.
    /// </summary>
    public string[] GetEmployeesIdsDepartmentIdsforMultishift()
    {
        string[] EmpDept = new string[3];
        string s_EmployeeFilter = "";
        string empids = "";
        string deptids = "";
        
        // Employee criteria go inside one pair of parentheses, each condition ending in " and ".
        // For example, an exact code X with nothing else chosen gives "( EmployeeCode='X' and
        // EmployeeId>0) and ".
        if (chk_FilterEmployee.Checked)
        {
            s_EmployeeFilter = "(";
            if (txt_EmployeeCode.Text.Trim() != "")
            {
                if (chk_IsExcat.Checked)
                {
                    // The exact checkbox switches between equality and a contains match. Typed
                    // text passes through EscapeFilterValue so a quote in it stays inside the
                    // literal.
                    s_EmployeeFilter += " EmployeeCode='" + EscapeFilterValue(txt_EmployeeCode.Text.Trim()) + "' and ";
                }
                else
                {
                    s_EmployeeFilter += " EmployeeCode like '%" + EscapeFilterValue(txt_EmployeeCode.Text.Trim()) + "%' and ";
                }
            }
            if (txt_EmployeeName.Text.Trim() != "")
            {
                s_EmployeeFilter += " EmployeeName like '%" + EscapeFilterValue(txt_EmployeeName.Text.Trim()) + "%' and ";
            }
            // A category value of 0 means no category filter. The value must parse as an integer
            // or Convert.ToInt32 throws.
            if (Convert.ToInt32(drp_Category.SelectedValue) != 0)
            {
                s_EmployeeFilter += " CategoryId=" + Convert.ToInt32(drp_Category.SelectedValue).ToString() + " and ";
            }
            // The test uses the selected item's text, but the filter uses the control's Text.
            if (drp_Designation.SelectedItem.Text != "All")
            {
                s_EmployeeFilter += " Designation='" + EscapeFilterValue(drp_Designation.Text) + "' and ";
            }
            // A location value of "0" means no location filter.
            if (drp_Location.SelectedValue.ToString() != "0")
            {
                s_EmployeeFilter += " Location='" + EscapeFilterValue(drp_Location.SelectedValue) + "' and ";
            }
            if (drp_EmploymentType.SelectedItem.Text != "All")
            {
                s_EmployeeFilter += " EmployementType='" + EscapeFilterValue(drp_EmploymentType.Text) + "' and ";
            }
            // The closing condition EmployeeId>0 always comes last, so the parentheses close
            // correctly even when no other criteria were chosen.
            s_EmployeeFilter += " EmployeeId>0) and ";
        }
        if (chk_IsFilterDepartment.Checked)
        {
            // The selected ids are reduced to digits and commas and then followed by "0". A value
            // like "3,5," gives "in (3,5,0)", and an empty value gives "in (0)".
            s_EmployeeFilter += "MultiShiftDepartmentShift.DepartmentId in (";
            s_EmployeeFilter += CleanIdList(hdn_Departments.Value);
            s_EmployeeFilter += "0) and ";
        }
        eTimeMate_Library.ClassObj.SystemUser objSystemUser = (eTimeMate_Library.ClassObj.SystemUser)Session["objSystemUser"];
        if (chk_IsFilterCompany.Checked)
        {
            s_EmployeeFilter += "CompanyId in (";
            s_EmployeeFilter += CleanIdList(hdn_Companies.Value);
            s_EmployeeFilter += "0) and ";
        }
        // Users who are not admins are always limited to their own company ids. This applies even
        // with no other filter checked.
        if (!Convert.ToBoolean(objSystemUser.IsAdmin) & objSystemUser.strCompanyIds != "")
        {
            s_EmployeeFilter = s_EmployeeFilter + " (CompanyId in (" + objSystemUser.strCompanyIds + ")) and ";
        }
        if (s_EmployeeFilter != "")
        {
            // Cuts from the last "and" to the end. For example, "...EmployeeId>0) and " becomes
            // "...EmployeeId>0) ". With no filters at all, an empty string is passed on.
            if (s_EmployeeFilter.EndsWith("and "))
            {
                s_EmployeeFilter = s_EmployeeFilter.Remove(s_EmployeeFilter.LastIndexOf("and"));
            }
        }

        EmployeeDAL objEmployeeDAL = new EmployeeDAL(null, objSystemUser);
        // The DAL fills both lists through ref. They may end in a comma, which is removed below.
        objEmployeeDAL.GetEmployeeIdsDepartmentIds_MultiShift(s_EmployeeFilter, ref empids, ref deptids);
        if (deptids != "")
        {
            if (deptids.EndsWith(","))
            {
                // Removes only the final comma. For example, "4,7," becomes "4,7".
                deptids = deptids.Remove(deptids.LastIndexOf(","));
            }
        }
        if (empids != "")
        {
            if (empids.EndsWith(","))
            {
                empids = empids.Remove(empids.LastIndexOf(","));
            }
        }
        EmpDept[0] = empids;
        EmpDept[1] = deptids;
        return EmpDept;
    }

    /// <summary>
    /// Doubles each single quote so that a value inside a quoted filter literal ends where
    /// intended. For example, a'b becomes a''b, and null becomes an empty string.
    /// </summary>
    private static string EscapeFilterValue(string value)
    {
        return value == null ? "" : value.Replace("'", "''");
    }

    /// <summary>
    /// Keeps only the digits and commas. For example, "3, 5;x" becomes "3,5", and null or empty
    /// gives an empty string.
    /// </summary>
    private static string CleanIdList(string ids)
    {
        if (string.IsNullOrEmpty(ids))
            return "";
        return new string(ids.Where(c => (c >= '0' && c <= '9') || c == ',').ToArray());
    }

    /// <summary>
    /// Recalculates multi-shift attendance for each employee that the current filters match, over
    /// the whole selected days. It reports percent done through the shared progress context.
    /// </summary>
    public void CalculateAttendance()
    {
        string[] empDetail = GetEmployeesIdsDepartmentIdsforMultishift();
        string empids = empDetail[0];
        string deptids = empDetail[1];

        // The range covers full days, from 00:00 on FromDate to 23:59 on ToDate, in yyyy-MM-dd
        // HH:mm text.
        string s_FromDate = dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 00:00";
        string s_ToDate = dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 23:59";
        // The calculator gets the department list, the employee list and a new TenantDbContext. It
        // is then called once for each employee.
        CalculateAttendance_MultiShift objCalc = new CalculateAttendance_MultiShift(s_FromDate, s_ToDate, deptids, empids, new eTimeMate_Library.ClassObj.TenantDbContext(), (eTimeMate_Library.ClassObj.SystemUser)Session["objSystemUser"]);

        // There is a single primary step, so the primary bar is set straight to full and the
        // secondary bar shows the progress for each employee.
        progress.PrimaryTotal = 1;
        progress.PrimaryValue = 1;
        progress.PrimaryPercent = 100;

        double TotRows = 0;

         foreach (string s in empids.Split(','))
        {
            if (s != "")
            {
                // A disconnected client stops the work. Response.End ends the request by raising
                // ThreadAbortException, so the loop, the click handler and the report generation
                // all stop there.
                if (!Response.IsClientConnected)
                {
                    Response.End();
                    break;
                }
                else
                {
                    objCalc.CalculateEmployeeAttendance(s_FromDate, s_ToDate, s);
                    
                }

            }
            TotRows++;
            // The percent counts every list entry, including empty ones. For example, after 1 of 4
            // ids it is 25.
            int Percent = (int)((TotRows / empids.Split(',').Length) * 100);

            progress.SecondaryPercent = Percent;
            progress.CurrentOperationText = "Calculating Attendance.." + Percent.ToString() + " %";
            progress.TimeEstimated = (100 - Percent) * 100;

        }
            progress.OperationComplete = true;
    }

    /// <summary>
    /// This and the five loaders below it follow one pattern. Each fills one list box or combo box
    /// through ListDAL, passing the session user's strCompanyIds. The combo boxes also receive the
    /// flags that ListDAL uses.
    /// </summary>
    private void LoadCompany()
    {
        ListDAL dtListDAL = new ListDAL(null, (eTimeMate_Library.ClassObj.SystemUser)Session["objSystemUser"]);
        dtListDAL.GetItems_ListBox("Company", lst_company, false, ((eTimeMate_Library.ClassObj.SystemUser)Session["objSystemUser"]).strCompanyIds);
    }
    private void LoadDepartment()
    {
        ListDAL dtListDAL = new ListDAL(null, (eTimeMate_Library.ClassObj.SystemUser)Session["objSystemUser"]);
        dtListDAL.GetItems_ListBox("Department", lst_Department, false, ((eTimeMate_Library.ClassObj.SystemUser)Session["objSystemUser"]).strCompanyIds);
    }
    private void LoadCategory()
    {
        ListDAL dtListDAL = new ListDAL(null, (eTimeMate_Library.ClassObj.SystemUser)Session["objSystemUser"]);
        dtListDAL.GetItems_ComboBox("Category", drp_Category, "", true, ((eTimeMate_Library.ClassObj.SystemUser)Session["objSystemUser"]).strCompanyIds, false, false);
    }
    private void LoadEmploymentType()
    {
        ListDAL dtListDAL = new ListDAL(null, (eTimeMate_Library.ClassObj.SystemUser)Session["objSystemUser"]);
        dtListDAL.GetItems_ComboBox("EmploymentType", drp_EmploymentType, "", true, ((eTimeMate_Library.ClassObj.SystemUser)Session["objSystemUser"]).strCompanyIds, false, false);
    }
    private void LoadDesignation()
    {
        ListDAL dtListDAL = new ListDAL(null, (eTimeMate_Library.ClassObj.SystemUser)Session["objSystemUser"]);
        dtListDAL.GetItems_ComboBox("Designation", drp_Designation, "", true, ((eTimeMate_Library.ClassObj.SystemUser)Session["objSystemUser"]).strCompanyIds, false, false);
    }
    private void LoadEmployeeLocation()
    {
        ListDAL dtListDAL = new ListDAL(null, (eTimeMate_Library.ClassObj.SystemUser)Session["objSystemUser"]);
        dtListDAL.GetItems_ComboBox("Location", drp_Location, "", true, ((eTimeMate_Library.ClassObj.SystemUser)Session["objSystemUser"]).strCompanyIds, false, false);
    }

    /// <summary>
    /// Only sets the label text and does not stop processing, so every caller returns right after
    /// it.
    /// </summary>
    private void MessageBox(string str)
    {
        lbl_Message.Text = str;
    }

    #endregion

    /// <summary>
    /// Closes the dialog window on the client, after the response has loaded.
    /// </summary>
    protected void btn_Close_OnClick(object sender, EventArgs e)
    {
        // The handler finds the window by its ClientID, closes it, and then removes itself from
        // the load event, so it runs only once. ScriptManager registration also works during
        // partial postbacks.
        string script = "function f(){$find(\"" + MonthlyDialog.ClientID + "\").close(); Sys.Application.remove_load(f);}Sys.Application.add_load(f);";
        ScriptManager.RegisterStartupScript(Page, Page.GetType(), "ShowRadWindow", script, true);
    }

    /// <summary>
    /// Sets the label and checkbox texts from appSettings keys, so the configured wording appears
    /// in place of fixed text.
    /// </summary>
    private void SetLableText()
    {
        lbl_EmployeeCode.Text = ConfigurationManager.AppSettings["EmployeeCodeCustomText"];
        lbl_EmployeeName.Text = ConfigurationManager.AppSettings["EmployeeNameCustomText"];
        // A missing key is null, and string concatenation treats null as empty. A missing key
        // therefore gives a blank or partial label instead of an error.
        lbl_EmployeeCategory.Text = ConfigurationManager.AppSettings["EmployeeCustomText"] + " " + ConfigurationManager.AppSettings["CategoryCustomText"];
        lbl_EmployeeDesignation.Text = ConfigurationManager.AppSettings["EmployeeCustomText"] + " " + ConfigurationManager.AppSettings["DesignationCustomText"];
        lbl_EmploymentType.Text = ConfigurationManager.AppSettings["EmploymentTypeCustomText"];
        chk_IsFilterCompany.Text = "Filter " + ConfigurationManager.AppSettings["CompanyCustomText"];
        chk_IsFilterDepartment.Text = "Filter " + ConfigurationManager.AppSettings["DepartmentCustomText"];
        chk_FilterEmployee.Text = "Filter " + ConfigurationManager.AppSettings["EmployeeCustomText"];
    }
}
