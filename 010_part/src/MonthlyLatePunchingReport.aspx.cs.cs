/*
 * Builds a per-employee summary of late arrivals and early departures over a chosen date range and
 * hands it to a separate report viewer page. On first load the page fills its filter lists and
 * defaults the range to the current month so far. Generate validates the dates and resolves the
 * employee set through GetEmployeesIdsDepartmentIds, which also fills the instance fields and
 * decides IsApplyEmployeefilter. It can then recalculate attendance, and it reads attendance log
 * rows above the time threshold. GetWorkDurationDataTableDataTable totals those rows per employee,
 * and the result and report parameters go into Session before a script opens ReportViewer.aspx.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Configuration;
using System.IO;
using System.Globalization;
using Telerik.Web.UI;
using System.Data.SqlClient;
using Microsoft.Reporting.WebForms;
using eTimeMate_Library;
using eTimeMate_Library.Data_Access_Layler;
using eTimeMate_Library.ClassObj;



public partial class Reports_MonthlyLatePunchingReport : System.Web.UI.Page
{
    /// <summary>
    /// Filter text built by GetEmployeesIdsDepartmentIds and then passed to EmployeeDAL; it holds
    /// "and"-joined clauses for the current request only.
    /// </summary>
    string EmployeeFilterExpression = "";
    /// <summary>
    /// Comma-separated id lists filled by reference from EmployeeDAL.GetEmployeeIdsDepartmentIds;
    /// the trailing commas on the employee and department lists are trimmed afterwards.
    /// </summary>
    string EmployeeIds = "";
    string DepartmentIds = "";
    string EmployeeCodeInDevices = "";
    string CompanyIds = "";

    /// <summary>
    /// Stays true unless GetEmployeesIdsDepartmentIds finds an admin with no checkbox filter, in
    /// which case btn_Generate drops the employee id clause from the log query.
    /// </summary>
    bool IsApplyEmployeefilter = true;

    /// <summary>
    /// Progress context of the request that created the page; the recalculation and aggregation
    /// loops update it.
    /// </summary>
    RadProgressContext progress = RadProgressContext.Current;
    protected void Page_Load(object sender, EventArgs e)
    {
        // Lists and defaults are filled only on the first GET so that postbacks keep the user's
        // selections.
        if (!IsPostBack)
        {
            LoadCompany();
            LoadDepartment();
            LoadEmploymentType();
            LoadDesignation();
            LoadEmployeeLocation();

            // Builds the first day of the current month from a "year-month-01" string, so the
            // default range runs from that day to today.
            dtp_FromDate.SelectedDate = Convert.ToDateTime(DateTime.Now.Year.ToString() + "-" + DateTime.Now.Month.ToString() + "-" + "01");
            dtp_ToDate.SelectedDate = DateTime.Now.Date;

            SetLableText();

            // The button is disabled in the browser to stop double submits, and a disabled button
            // no longer posts itself. The generated __doPostBack call still raises
            // btn_Generate_Click on the server.
            btn_Generate.Attributes.Add("onclick", " this.disabled = true; " + ClientScript.GetPostBackEventReference(btn_Generate, null) + ";");
        }

    }

    #region LoadCombo
    /// <summary>
    /// Binds companies from the ListDAL table using column 0 as the value and column 1 as the text.
    /// The values must be integers, because the checked items are later parsed with
    /// Convert.ToInt32.
    /// </summary>
    private void LoadCompany()
    {
        ListDAL objListDAL = new ListDAL(null, System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser);
        DataTable objDataTable = objListDAL.GetItems_ListBox_DataTable("Company", false, (Session["objSystemUser"] as SystemUser).strCompanyIds, "","");
        lst_company.DataSource = objDataTable;
        lst_company.DataValueField = objDataTable.Columns[0].ToString();
        lst_company.DataTextField = objDataTable.Columns[1].ToString();
        lst_company.DataBind();
    }
    /// <summary>
    /// Same binding as companies; the checked department values are parsed as integers in
    /// GetEmployeesIdsDepartmentIds.
    /// </summary>
    private void LoadDepartment()
    {
        ListDAL objListDAL = new ListDAL(null, System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser);
        DataTable objDataTable = objListDAL.GetItems_ListBox_DataTable("Department", false, (Session["objSystemUser"] as SystemUser).strCompanyIds, "","");
        lst_Department.DataSource = objDataTable;
        lst_Department.DataValueField = objDataTable.Columns[0].ToString();
        lst_Department.DataTextField = objDataTable.Columns[1].ToString();
        lst_Department.DataBind();
    }

    /// <summary>
    /// The dropdown loaders let ListDAL fill the control directly. The filter code treats an item
    /// whose text is "All" as no restriction.
    /// </summary>
    private void LoadEmploymentType()
    {
        ListDAL objListDAL = new ListDAL(null, System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser);
        objListDAL.GetItems_ComboBox("EmploymentType", drp_EmploymentType, "", true, (Session["objSystemUser"] as SystemUser).strCompanyIds);
    }
    private void LoadDesignation()
    {
        ListDAL objListDAL = new ListDAL(null, System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser);
        objListDAL.GetItems_ComboBox("EmployeeDesignation", drp_Designation, "", true, (Session["objSystemUser"] as SystemUser).strCompanyIds);

    }
    private void LoadEmployeeLocation()
    {
        ListDAL objListDAL = new ListDAL(null, System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser);
        objListDAL.GetItems_ComboBox("EmployeeLocation", drp_Location, "", true, (Session["objSystemUser"] as SystemUser).strCompanyIds);
    }
    #endregion

    /// <summary>
    /// Shows validation and status text in the page label instead of a browser dialog.
    /// </summary>
    private void MessageBox(string str)
    {
        lbl_Message.Text = str;
    }
    /// <summary>
    /// Label captions come from AppSettings, so the employee terms shown on screen match the report
    /// headers set in btn_Generate_Click.
    /// </summary>
    private void SetLableText()
    {
        lbl_EmployeeCode.Text = ConfigurationManager.AppSettings["EmployeeCodeCustomText"];
        lbl_EmployeeName.Text = ConfigurationManager.AppSettings["EmployeeNameCustomText"];
        lbl_EmployeeDesignation.Text = ConfigurationManager.AppSettings["EmployeeCustomText"] + " " + ConfigurationManager.AppSettings["DesignationCustomText"];
        lbl_EmploymentType.Text = ConfigurationManager.AppSettings["EmploymentTypeCustomText"];

        chk_FilterEmployee.Text = "Filter" + " " + ConfigurationManager.AppSettings["EmployeeCustomText"];
    }

    #region Generate

    /// <summary>
    /// Runs the whole report: validate, resolve employees, optionally recalculate, query logs,
    /// aggregate, then store and open. Each validation failure writes a message and returns before
    /// any data is read.
    /// </summary>
    protected void btn_Generate_Click(object sender, EventArgs e)
    {
        DataGridDAL objDataGridDAL = new DataGridDAL(null, System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser);
        Attendance.WorkDurationDataTable WorkDurationDataTable = new Attendance.WorkDurationDataTable();
        DataTable dtAttendanceLogs;

        SystemUser ObjSystemUser = Session["objSystemUser"] as SystemUser;

        // Both dates must be present before GetEmployeesIdsDepartmentIds is called, because that
        // method reads SelectedDate.Value for the DOR/DOJ clauses.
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

        // Slot 0 holds the comma-separated employee ids. The call also sets IsApplyEmployeefilter,
        // which the FilterExpression step below depends on, so it must stay ahead of that step.
        string[] EmployeesIdsDepartmentIds = GetEmployeesIdsDepartmentIds();

        string EmployeesIds = EmployeesIdsDepartmentIds[0];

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

        // Rejects ranges whose day difference from CommonFunction.DateDiff exceeds 31.
        if (CommonFunction.DateDiff(DateInterval.Day, dtp_FromDate.SelectedDate.Value, dtp_ToDate.SelectedDate.Value) > 31)
        {
            MessageBox("This report can be generated for maximum 31 days.");
            return;
        }
        // Inclusive day count; for example, a difference of 30 gives 31.
        double TotalDaysToGetReport = CommonFunction.DateDiff(DateInterval.Day, dtp_FromDate.SelectedDate.Value, dtp_ToDate.SelectedDate.Value) + 1;

        // Recalculation happens before the logs are read so the report shows the freshly computed
        // LateBy/EarlyBy values. It is refused when any attendance month in the range is locked.
        if (chk_IsRecalculateAttendance.Checked == true)
        {
            AttMonthDAL objAttMonthDAL = new AttMonthDAL(null, System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser);
            if (objAttMonthDAL.IsAttendanceLocked(dtp_FromDate.SelectedDate.Value.Date.ToString("yyyy-MM-dd"), dtp_ToDate.SelectedDate.Value.Date.ToString("yyyy-MM-dd"), 0, ""))
            {
                MessageBox("Recalculation cannot occured. Since,Attendance month is locked for the selected date range");
                return;
            }
            CalculateEmployeeAttendance(EmployeesIdsDepartmentIds);
        }

        #region FilterExpression

        string LateBy = "";

        // A blank threshold is written back as "0" so that the report parameter built later from
        // the same text box also shows 0.
        if (String.IsNullOrWhiteSpace(txt_TimeDiff.Text))
            txt_TimeDiff.Text = "0";

        decimal TimeDiff;
        // Parses with the invariant culture, so "2.5" becomes 2.5. On a parse failure TryParse
        // leaves TimeDiff at 0, and the query then keeps any row with a positive LateBy or
        // EarlyBy.
        decimal.TryParse(txt_TimeDiff.Text.Trim(), NumberStyles.Number, CultureInfo.InvariantCulture, out TimeDiff);
        string TimeDiffText = TimeDiff.ToString(CultureInfo.InvariantCulture);

        // With a threshold of 5 this gives " and (LateBy>5 or EarlyBy>5) ", so only days that were
        // late or early by more than the threshold reach the aggregation.
        LateBy = " and (LateBy>" + TimeDiffText + " or EarlyBy>" + TimeDiffText + ") ";

        // Restricts the logs to the resolved employees and the date range. The DAL receives the
        // date-delimited range and the ordering by employee and date as part of the same
        // expression string.
        string FilterExpression = "Employees.EmployeeId in(" + EmployeesIds +
            ") and AttendanceDate between #" + dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + "# and #" + dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " # " + LateBy + " order by AttendanceLogs.EmployeeId,AttendanceDate";

        // For an admin with no checkbox filter the id list is dropped, and only the date and
        // threshold conditions remain.
        if (IsApplyEmployeefilter == false)
        {
            FilterExpression = "AttendanceDate between #" + dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + "# and #" +
                                dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " # " + LateBy + " order by AttendanceLogs.EmployeeId,AttendanceDate";

        }

        dtAttendanceLogs = objDataGridDAL.getDataGridRecords("AttendanceLogs", FilterExpression, dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd"), dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd"));
        dtAttendanceLogs.Select("", "EmployeeName");
        #endregion

        // An empty result ends the request with a message, so no Session data is written and no
        // popup opens.
        if (dtAttendanceLogs.Rows.Count == 0)
        {
            MessageBox("No Attendance logs exists.");
            return;
        }

        Attendance.MonthlySummaryReportDataTable MonthlySummaryReportDataTable = new Attendance.MonthlySummaryReportDataTable();

        // Produces one summary row per employee who has matching log rows. The view sorts those
        // rows by StringCode, then NumericCode, for the report.
        WorkDurationDataTable = GetWorkDurationDataTableDataTable(TotalDaysToGetReport, EmployeesIds, dtAttendanceLogs);
        System.Data.DataView dv = new System.Data.DataView(WorkDurationDataTable, "", "StringCode, NumericCode", System.Data.DataViewRowState.CurrentRows);

        //Set up Progessbar
        progress.CurrentOperationText = "Generating Report…Please Wait….";
        RadProgressContext.Current.OperationComplete = true;

        string ReportName = "Monthly Late Punching Report";
        
        Attendance.ReportHeaderFooterDataTable dtReportHeaderFooterDataTable = new Attendance.ReportHeaderFooterDataTable();
        Attendance.ReportHeaderFooterRow objReportHeaderFooterRow = dtReportHeaderFooterDataTable.NewReportHeaderFooterRow();

        objReportHeaderFooterRow.ReportName = ReportName;
        objReportHeaderFooterRow.ReportFromDate = dtp_FromDate.SelectedDate.Value.ToString("dd-MMM-yyyy");
        objReportHeaderFooterRow.ReportToDate = dtp_ToDate.SelectedDate.Value.ToString("dd-MMM-yyyy");
        objReportHeaderFooterRow.LoginName = ObjSystemUser.LoginName;
        dtReportHeaderFooterDataTable.AddReportHeaderFooterRow(objReportHeaderFooterRow);

        GlobalReportViewerClass objGlobalReportViewerClass = new GlobalReportViewerClass();
        objGlobalReportViewerClass.ReportName = ReportName;
        // "WorkDuration" and "ReportHeaderFooter" are the dataset names handed to the report
        // viewer together with the sorted view and the one-row header table.
        objGlobalReportViewerClass.ReportDataSource1 = new ReportDataSource("WorkDuration", dv);
        objGlobalReportViewerClass.ReportDataSource2 = new ReportDataSource("ReportHeaderFooter", dtReportHeaderFooterDataTable);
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
        // Uses the threshold text as typed, or "0" if it was blank, rather than the parsed value.
        ReportParameter RpLatePunchTimeDiffText = new ReportParameter("RpLatePunchTimeDiffText", txt_TimeDiff.Text);
        objGlobalReportViewerClass.RpLatePunchTimeDiffText = RpLatePunchTimeDiffText;
        objGlobalReportViewerClass.ReportFormat = rbtn_ReportFormat.SelectedValue;
        objGlobalReportViewerClass.objReportParameterList = null;

        ((System.Data.DataTable)WorkDurationDataTable).Dispose();
        dtAttendanceLogs.Dispose();

        SettingsDAL objSettingsDAL = new SettingsDAL(null, System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser);

        string ClientName = objSettingsDAL.GetSettingsScalerStr("MasterSettings", "ClientName", "");

        // Session is written before the popup script is registered, so the new window's request
        // comes after the data is stored.
        SetAllSessionParameter(objGlobalReportViewerClass);

        OpenWindow();
    }


    /// <summary>
    /// Copies the report definition into Session under fixed keys. Parameters that are null are
    /// skipped, so any key not written here keeps whatever value the session already held.
    /// </summary>
    private void SetAllSessionParameter(GlobalReportViewerClass objGlobalReportViewerClass)
    {
        Session["ReportDataSource1Name"] = objGlobalReportViewerClass.ReportDataSource1.Name;
        // A DataView is converted with ToTable, which stores a standalone table in the view's sort
        // order rather than the view itself.
        if (objGlobalReportViewerClass.ReportDataSource1.Value is DataView)
            Session["ReportDataSource1Value"] = (objGlobalReportViewerClass.ReportDataSource1.Value as DataView).ToTable();
        else
            Session["ReportDataSource1Value"] = objGlobalReportViewerClass.ReportDataSource1.Value;
        // The second data source is optional; its Session keys are written only when it is set.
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
        if (objGlobalReportViewerClass.RpLatePunchTimeDiffText != null)
        {
            Session["RpLatePunchTimeDiffText"] = objGlobalReportViewerClass.RpLatePunchTimeDiffText;
        }

    }

    /// <summary>
    /// Registers a startup script that runs when the postback response loads in the browser. Using
    /// the window name 'popup_window' makes repeated clicks reuse the same window.
    /// </summary>
    private void OpenWindow()
    {
        string url = "ReportViewer.aspx";
        string s = "window.open('" + url + "', 'popup_window');";
        ClientScript.RegisterStartupScript(this.GetType(), "script", s, true);
    }

    #endregion

    /// <summary>
    /// Delegates recalculation for the resolved employee data to CalculateEmployeeAttendance,
    /// covering whole days from 00:00 on the first date to 23:59 on the last, and passes the
    /// message label along.
    /// </summary>
    public void CalculateEmployeeAttendance(string[] array_EmployeesIdsDepartmentIds)
    {
        #region CalculateAttendance

        string FromDate = dtp_FromDate.SelectedDate.Value.Date.ToString("yyyy-MM-dd") + " 00:00";
        string ToDate = dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 23:59";


        CalculateEmployeeAttendance cea = new CalculateEmployeeAttendance();
        cea.CalculateAttendance(array_EmployeesIdsDepartmentIds, FromDate, ToDate, lbl_Message);

        #endregion
    }

    /// <summary>
    /// Recalculates employee by employee using the id list (slot 0), the department ids (slot 1)
    /// and the device codes (slot 2), and reports progress after each employee.
    /// </summary>
    public void CalculateAttendance(string[] array_EmployeesIdsDepartmentIds)
    {
        string EmployeesIds = array_EmployeesIdsDepartmentIds[0];

        string DepartmentIds = array_EmployeesIdsDepartmentIds[1];

        string FromDate = dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 00:00";
        string ToDate = dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 23:59";


        CalculateAttendance objCalculateAttendance = new CalculateAttendance(FromDate, ToDate, DepartmentIds, EmployeesIds, "SmartOfficeWeb", array_EmployeesIdsDepartmentIds[2], "", null, System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser);

        progress.PrimaryTotal = 1;
        progress.PrimaryValue = 1;
        progress.PrimaryPercent = 100;

        double TotalDaysToLoop = 0;

        // Each id in the comma-separated list is recalculated over the same full range.
        foreach (string EmployeeId in EmployeesIds.Split(','))
        {
            DateTime dtFromDate = Convert.ToDateTime(FromDate);
            DateTime dtToDate = Convert.ToDateTime(ToDate);

            // If the browser has disconnected, the button is re-enabled and the response ends,
            // which stops the remaining employees.
            if (!Response.IsClientConnected)
            {
                btn_Generate.Enabled = true;
                Response.End();
                break;
            }
            objCalculateAttendance.CalculateEmployeeAttendance(FromDate, ToDate, EmployeeId, false);

            dtFromDate = dtFromDate.AddDays(1);
            TotalDaysToLoop = TotalDaysToLoop + 1;
            // Progress is the share of employees done; for example, after 2 of 4 it is 50%, and
            // TimeEstimated becomes (100-50)*100 = 5000.
            int Final_PercentageComplete = (int)((TotalDaysToLoop / EmployeesIds.Split(',').Length) * 100);
            progress.SecondaryPercent = Final_PercentageComplete;
            progress.CurrentOperationText = "Calculating Attendance.." + Final_PercentageComplete.ToString() + " %";
            progress.TimeEstimated = (100 - Final_PercentageComplete) * 100;
        }

        progress.OperationComplete = true;
    }

    /// <summary>
    /// Returns {employee ids, department ids, device codes, company ids} as comma-separated
    /// strings. It builds a filter from the query string or the form, lets EmployeeDAL resolve it,
    /// and fills the instance fields along the way.
    /// </summary>
    public string[] GetEmployeesIdsDepartmentIds()
    {
        SystemUser ObjSystemUser = System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser;

        EmployeeDAL objEmployeeDAL = new EmployeeDAL(null, System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser);
        objEmployeeDAL.IsSpecialCharacterExists_Reports(txt_EmployeeCode.Text.Trim(), txt_EmployeeName.Text.Trim(), "", drp_Designation.SelectedValue.ToString(), drp_Location.SelectedValue.ToString(), drp_EmploymentType.SelectedValue.ToString());

        // Four slots in a fixed order; callers index 0, 1 and 2 by position.
        string[] array_EmployeesIdsDepartmentIds = new string[4];

        // Set when any checkbox-driven filter is used; if it stays false for an admin, the log
        // query skips the id list.
        bool isUseEmployeeFilter = false;


        #region FilterExpression
        // Without an EmployeeIds query value the filter comes from the form controls. Every clause
        // appended here ends in "and " and is trimmed at the end.
        if (Request.QueryString["EmployeeIds"] == null || Request.QueryString["EmployeeIds"] == "")
        {
            // The employee block is wrapped in parentheses and closed with "EmployeeId>0", so it
            // is never empty. With only an exact code "E1" it reads "( EmployeeCode='E1' and
            // EmployeeId>0) and ".
            if (chk_FilterEmployee.Checked == true)
            {
                isUseEmployeeFilter = true;
                EmployeeFilterExpression = "(";
                if (txt_EmployeeCode.Text.Trim() != "")
                {
                    // The exact checkbox switches between equality and a %-wrapped LIKE. Single
                    // quotes are doubled in both forms so the value stays inside its literal.
                    if (chk_IsExcat.Checked == true)
                        EmployeeFilterExpression += " EmployeeCode='" + txt_EmployeeCode.Text.Trim().Replace("'", "''") + "' and ";
                    else
                        EmployeeFilterExpression += " EmployeeCode like '%" + txt_EmployeeCode.Text.Trim().Replace("'", "''") + "%' and ";
                }
                if (txt_EmployeeName.Text.Trim() != "")
                {
                    EmployeeFilterExpression += " EmployeeName like '%" + txt_EmployeeName.Text.Trim().Replace("'", "''") + "%' and ";
                }
                if (drp_Designation.SelectedItem.Text != "All")
                {
                    EmployeeFilterExpression += " Designation='" + drp_Designation.SelectedValue.ToString().Replace("'", "''") + "' and ";
                }
                if (drp_Location.SelectedItem.Text != "All")
                {
                    EmployeeFilterExpression += " Location='" + drp_Location.SelectedValue.Replace("'", "''") + "' and ";
                }
                if (drp_EmploymentType.SelectedItem.Text != "All")
                {
                    EmployeeFilterExpression += " EmployementType='" + drp_EmploymentType.SelectedValue.ToString().Replace("'", "''") + "' and ";
                }

                EmployeeFilterExpression += " EmployeeId>0) and ";
            }

            // Checked departments narrow the list; a non-admin always stays within their own
            // department scope.
            if (chk_IsCustomFilter.Checked == true)
            {
                isUseEmployeeFilter = true;
                string Department_Value = "";

                // Collects the checked department items as integers. With items 3 and 7 checked,
                // the clause becomes "Employees.DepartmentId in (3,7,0) and ", where the trailing
                // 0 completes the comma list.
                List<RadComboBoxItem> checkedDepartmentItem = lst_Department.Items.ToList().Where(checkedItem => checkedItem.Checked).ToList();
                List<int> DepartmentIdList = checkedDepartmentItem.Select(checkedItem => (Convert.ToInt32(checkedItem.Value))).ToList<int>();


                foreach (int DepartmentId in DepartmentIdList)
                {
                    Department_Value += DepartmentId.ToString() + ",";
                }

                // If nothing is checked no department clause is added, so the custom filter alone
                // does not narrow by department.
                if (!String.IsNullOrWhiteSpace(Department_Value))
                {
                    EmployeeFilterExpression += "Employees.DepartmentId in (";
                    EmployeeFilterExpression += Department_Value;
                    EmployeeFilterExpression += "0) and ";
                }
            }
            // Non-admin users are always limited to their own department ids, whether or not the
            // custom filter is used.
            if (!Convert.ToBoolean(ObjSystemUser.IsAdmin) && !String.IsNullOrWhiteSpace(ObjSystemUser.DepartmentIds))
            {
                EmployeeFilterExpression = EmployeeFilterExpression + " (Employees.DepartmentId in (" + ObjSystemUser.DepartmentIds + ")) and ";
            }

            // Companies follow the same rule as departments: checked items narrow the list, and a
            // non-admin always stays within their company scope.
            if (chk_IsCustomFilter.Checked == true)
            {
                isUseEmployeeFilter = true;
                string Company_Value = "";

                // Same pattern as departments: with companies 2 and 4 checked the clause becomes
                // "Employees.CompanyId in (2,4,0) and ".
                List<RadComboBoxItem> checkedCompanyItem = lst_company.Items.ToList().Where(checkedItem => checkedItem.Checked).ToList();
                List<int> CompanyIdList = checkedCompanyItem.Select(checkedItem => (Convert.ToInt32(checkedItem.Value))).ToList<int>();

                foreach (int CompanyId in CompanyIdList)
                {
                    Company_Value += CompanyId.ToString() + ",";
                }

                if (!String.IsNullOrWhiteSpace(Company_Value))
                {
                    EmployeeFilterExpression += "Employees.CompanyId in (";
                    EmployeeFilterExpression += Company_Value;
                    EmployeeFilterExpression += "0) and ";
                }
            }

            if (!Convert.ToBoolean(ObjSystemUser.IsAdmin) && ObjSystemUser.strCompanyIds != "")
            {
                EmployeeFilterExpression = EmployeeFilterExpression + " (Employees.CompanyId in (" + ObjSystemUser.strCompanyIds + ")) and ";
            }

            // The user's location scope is added only when the location dropdown's value is "0"; a
            // specific location chosen on the form is filtered in the employee block instead.
            if (drp_Location.SelectedValue == "0" && !Convert.ToBoolean(ObjSystemUser.IsAdmin) && !String.IsNullOrWhiteSpace(ObjSystemUser.LocationIds))
                EmployeeFilterExpression = EmployeeFilterExpression + " (Employees.Location in (" + ObjSystemUser.LocationIds + ")) and ";

            // Keeps employees whose DOR falls on or after the start and whose DOJ falls on or
            // before the end, so the employee's service period overlaps the report range.
            EmployeeFilterExpression = EmployeeFilterExpression + " DOR>=#" + dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + "# and ";
            EmployeeFilterExpression = EmployeeFilterExpression + " DOJ<=#" + dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + "# and ";

            // The DOJ clause always ends in "and ", so in this branch the last "and" is always cut
            // off, leaving only trailing spaces.
            if (EmployeeFilterExpression != "" && EmployeeFilterExpression.EndsWith("and "))
            {
                EmployeeFilterExpression = EmployeeFilterExpression.Remove(EmployeeFilterExpression.LastIndexOf("and"));
            }
        }
        else
        {
            int ParsedEmployeeId;
            // Keeps only entries that parse as integers; for example, "5, x,9" becomes "5,9". If
            // none remain, the list falls back to "0" so the "in(...)" clause stays well formed.
            string QueryEmployeeIds = string.Join(",", Request.QueryString["EmployeeIds"].ToString().Split(',')
                .Select(Id => Id.Trim())
                .Where(Id => int.TryParse(Id, out ParsedEmployeeId)));
            if (QueryEmployeeIds == "")
                QueryEmployeeIds = "0";
            // Query-string ids still get the user's department, company and location scope
            // appended.
            EmployeeFilterExpression = "EmployeeId in(" + QueryEmployeeIds + ")" + GetUserScopeFilterExpression(ObjSystemUser);
        }

        // A comma in the code box replaces whatever filter was built above, including the date and
        // checkbox clauses, with an exact match on the listed codes plus the user scope. For
        // example, "A1,,B2" gives "EmployeeCode In ('A1','B2')".
        if (txt_EmployeeCode.Text.Contains(","))
        {
            string str_EmployeeCode = string.Empty;
            foreach (string Code in txt_EmployeeCode.Text.Split(','))
            {
                if (!string.IsNullOrWhiteSpace(Code))
                {
                    str_EmployeeCode += "'" + Code.Replace("'", "''") + "',";
                }
            }
            str_EmployeeCode = str_EmployeeCode.Remove(str_EmployeeCode.LastIndexOf(","));
            EmployeeFilterExpression = "EmployeeCode In (" + str_EmployeeCode + ")" + GetUserScopeFilterExpression(ObjSystemUser);
        }

        objEmployeeDAL = new EmployeeDAL(null, System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser);

        // The DAL writes its results into the instance fields by reference; the trimming and array
        // packing below read those fields.
        objEmployeeDAL.GetEmployeeIdsDepartmentIds(EmployeeFilterExpression, ref EmployeeIds, ref DepartmentIds, ref EmployeeCodeInDevices, ref CompanyIds);

        // Only an admin with no checkbox filter clears IsApplyEmployeefilter; any other user keeps
        // the id list in the log query.
        if (isUseEmployeeFilter == false)
        {
            if (ObjSystemUser.IsAdmin == 1)
                IsApplyEmployeefilter = false;
        }

        // Strips one trailing comma, so "4,9," becomes "4,9" before it is placed into "in(...)"
        // clauses.
        if (DepartmentIds != "" && DepartmentIds.EndsWith(","))
        {
            DepartmentIds = DepartmentIds.Remove(DepartmentIds.LastIndexOf(","));
        }
        if (EmployeeIds != "" && EmployeeIds.EndsWith(","))
        {
            EmployeeIds = EmployeeIds.Remove(EmployeeIds.LastIndexOf(","));
        }

        #endregion
        array_EmployeesIdsDepartmentIds[0] = EmployeeIds;
        array_EmployeesIdsDepartmentIds[1] = DepartmentIds;
        array_EmployeesIdsDepartmentIds[2] = EmployeeCodeInDevices;
        array_EmployeesIdsDepartmentIds[3] = CompanyIds;
        return array_EmployeesIdsDepartmentIds;

    }

    /// <summary>
    /// Returns extra " and (...)" clauses for non-admin users: department, company and location
    /// scope, each only when the user has ids for it. Admins get an empty string. The leading "
    /// and" lets it follow a complete clause directly.
    /// </summary>
    private string GetUserScopeFilterExpression(SystemUser ObjSystemUser)
    {
        string ScopeFilterExpression = "";
        if (!Convert.ToBoolean(ObjSystemUser.IsAdmin))
        {
            if (!String.IsNullOrWhiteSpace(ObjSystemUser.DepartmentIds))
                ScopeFilterExpression += " and (Employees.DepartmentId in (" + ObjSystemUser.DepartmentIds + "))";
            if (!String.IsNullOrWhiteSpace(ObjSystemUser.strCompanyIds))
                ScopeFilterExpression += " and (Employees.CompanyId in (" + ObjSystemUser.strCompanyIds + "))";
            if (!String.IsNullOrWhiteSpace(ObjSystemUser.LocationIds))
                ScopeFilterExpression += " and (Employees.Location in (" + ObjSystemUser.LocationIds + "))";
        }
        return ScopeFilterExpression;
    }

    /// <summary>
    /// Builds one WorkDurationRow per employee found in the log table. It copies employee details
    /// from that employee's first log row, attaches the shift times, and totals late and early
    /// minutes and days across the range.
    /// </summary>
    private Attendance.WorkDurationDataTable GetWorkDurationDataTableDataTable(double TotalDays, string EmployeesIds, DataTable objAttendanceLogsDataTable)
    {
        ShiftDAL objShiftDAL = new ShiftDAL(null, System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser);

        // A single shift's times are fetched once and copied into every row, not looked up per
        // employee.
        Shift ObjShift = objShiftDAL.GetShiftDetails(5, "");
        Attendance.WorkDurationDataTable WorkDurationDataTable = new Attendance.WorkDurationDataTable();


        double i = 0;
        progress.SecondaryPercent = 0;

        RadProgressArea1.HeaderText = "Collecting.... Report Data";

        // Employees with no matching log rows get no row in the result; the row created for them
        // is never added.
        foreach (string EmployeeId in EmployeesIds.Split(','))
        {
            if (EmployeeId != "")
            {

                Attendance.WorkDurationRow WorkDurationRow = WorkDurationDataTable.NewWorkDurationRow();

                // Employee ids are integers from the DAL, so they are placed unquoted into the row
                // filter.
                DataRow[] drEmployee = objAttendanceLogsDataTable.Select("EmployeeId=" + EmployeeId);

                if (drEmployee.Count() > 0)
                {
                    DataTable View = drEmployee.CopyToDataTable();

                    if (View.Rows.Count > 0)
                    {
                        double LateComingCount = 0;
                        double EarlyGoingCount = 0;

                        WorkDurationRow.EmployeeCode = View.Rows[0]["EmployeeCode"].ToString();
                        WorkDurationRow.StringCode = View.Rows[0]["StringCode"].ToString();
                        WorkDurationRow.Gender = View.Rows[0]["Gender"].ToString();
                        WorkDurationRow.FatherName = View.Rows[0]["FatherName"].ToString();
                        DateTime dtDOB;
                        DateTime dtDOJ;
                        // DOB and DOJ default to 1900-01-01 when the column value cannot be
                        // converted. Neither value is copied into the row.
                        dtDOB = Convert.ToDateTime("1900-01-01");
                        dtDOJ = Convert.ToDateTime("1900-01-01");
                        try
                        {
                            dtDOB = Convert.ToDateTime(View.Rows[0]["DOB"]);
                        }
                        catch (Exception)
                        {
                        }

                        try
                        {
                            dtDOJ = Convert.ToDateTime(View.Rows[0]["DOJ"]);
                        }
                        catch (Exception)
                        {
                        }

                        // A non-numeric or null NumericCode becomes 0, so such employees sort
                        // first within their StringCode in the DataView.
                        try
                        {
                            WorkDurationRow.NumericCode = Convert.ToInt64(View.Rows[0]["NumericCode"]);
                        }
                        catch (Exception)
                        {
                            WorkDurationRow.NumericCode = 0;
                        }

                        WorkDurationRow.ShiftBeginTime = ObjShift.BeginTime;
                        WorkDurationRow.ShiftEndTime = ObjShift.EndTime;
                        WorkDurationRow.BreakBeginTime = ObjShift.Break1BeginTime;
                        WorkDurationRow.BreakEndTime = ObjShift.Break1EndTime;
                        WorkDurationRow.EmployeeName = View.Rows[0]["EmployeeName"].ToString();
                        WorkDurationRow.Designation = View.Rows[0]["Designation"].ToString();
                        WorkDurationRow.EmployementType = View.Rows[0]["EmployementType"].ToString();
                        WorkDurationRow.Location = View.Rows[0]["Location"].ToString();
                        WorkDurationRow.Grade = View.Rows[0]["Grade"].ToString();
                        WorkDurationRow.Team = View.Rows[0]["Team"].ToString();
                        WorkDurationRow.CategorySName = View.Rows[0]["CategorySName"].ToString();
                        WorkDurationRow.CompanyFName = View.Rows[0]["CompanyFName"].ToString();
                        WorkDurationRow.CompanySName = View.Rows[0]["CompanySName"].ToString();
                        WorkDurationRow.DepartmentSName = View.Rows[0]["DepartmentSName"].ToString();

                        // Nullable identity numbers are stored as empty strings instead of DBNull.
                        WorkDurationRow.VoterIdNo = View.Rows[0]["VoterIdNo"] == System.DBNull.Value ? "" : View.Rows[0]["VoterIdNo"].ToString();
                        WorkDurationRow.PANNo = View.Rows[0]["PANNo"] == System.DBNull.Value ? "" : View.Rows[0]["PANNo"].ToString();
                        WorkDurationRow.UIDNo = View.Rows[0]["UIDNo"] == System.DBNull.Value ? "" : View.Rows[0]["UIDNo"].ToString();


                        // Every row points at the same logo file under the application's base
                        // directory.
                        WorkDurationRow.CompanyLogo = "File:\\\\" + AppDomain.CurrentDomain.BaseDirectory + "Company Logos\\HeadOffice.jpg";

                        double TotalLateByCount = 0;
                        double TotalEarlyByCount = 0;

                        // Walks each calendar day of the range and matches log rows by the
                        // AttendanceDate text in yyyy-MM-dd form, so the column's text must use
                        // that format to match.
                        for (DateTime dtFromDate = dtp_FromDate.SelectedDate.Value.Date; dtFromDate <= dtp_ToDate.SelectedDate.Value.Date; dtFromDate = dtFromDate.AddDays(1))
                        {

                            foreach (DataRow drDay in View.Select(" AttendanceDate='" + dtFromDate.ToString("yyyy-MM-dd") + "'"))
                            {


                                // LateBy and EarlyBy must be convertible to int, or the conversion
                                // throws and the request fails.
                                int LateBy = Convert.ToInt32(drDay["LateBy"]);
                                int EarlyBy = Convert.ToInt32(drDay["EarlyBy"]);

                                TotalLateByCount = TotalLateByCount + LateBy;
                                TotalEarlyByCount = TotalEarlyByCount + EarlyBy;

                                // Counts days rather than minutes; for example, rows with LateBy
                                // 10, 0 and 25 give LateComingCount 2 and TotalLateByMins 35. Only
                                // rows above the threshold from btn_Generate_Click are present.
                                if (LateBy > 0)
                                {
                                    LateComingCount = LateComingCount + 1;
                                }
                                if (EarlyBy > 0)
                                {
                                    EarlyGoingCount = EarlyGoingCount + 1;
                                }
                            }
                        }
                        // Counts and minute totals are stored as strings in the typed row.
                        WorkDurationRow.LateComingCount = LateComingCount.ToString();
                        WorkDurationRow.EarlyGoingCount = EarlyGoingCount.ToString();
                        WorkDurationRow.TotalLateByMins = TotalLateByCount.ToString();
                        WorkDurationRow.TotalEarlyByMins = TotalEarlyByCount.ToString();

                        WorkDurationDataTable.AddWorkDurationRow(WorkDurationRow);
                    }
                }
                i = i + 1;
                // The progress share divides by the total number of list entries; for example, the
                // 3rd of 6 employees shows 50%.
                int Final_PercentageComplete = (int)((i / (EmployeesIds.Split(',').Length)) * 100);
                progress.SecondaryPercent = Final_PercentageComplete;
                progress.CurrentOperationText = "Collecting Report Data.." + Final_PercentageComplete.ToString() + " %";
                progress.TimeEstimated = (100 - Final_PercentageComplete) * 100;
            }
        }
        return WorkDurationDataTable;
    }

}
