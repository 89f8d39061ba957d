/*
 * Drives a web page that builds daily attendance reports. On first load it fills the filter
 * controls and sets both dates to today. On Generate it checks the dates, resolves the selected
 * employees into an ID list, can recalculate attendance, and builds a query condition from shifts,
 * statuses, employee IDs and the date range. The chosen report type picks one of three loaders or
 * a CSV export; loaded rows are sorted through a DataView, paired with a header/footer table and
 * report parameters, written as JSON files under a GUID kept in session, and a new window opens
 * the viewer. GetEmployeesIdsDepartmentIds must run before the condition is built, because it sets
 * FilterExpression, IsApplyEmployeefilter and the four ID fields that later steps read.
 */
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.IO;
using System.Text.RegularExpressions;
using System.Web;
using System.Collections.Generic;
using System.Web.Profile;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using System.Web.Services;
using Microsoft.Reporting.WebForms;
using Telerik.Web.UI;
using System.Data.SqlClient;
using System.Security.Principal;
using System.Web.Script.Serialization;
using Newtonsoft.Json;
using log4net;


public partial class Reports_DailyAttendanceReport : System.Web.UI.Page
{
    /// <summary>
    /// Cleared only when an admin ends up with an empty employee filter. Generate then leaves the
    /// employee ID list out of its condition and filters by date and custom clauses alone. Page
    /// fields are rebuilt on each request, so this is true again on every postback.
    /// </summary>
    bool IsApplyEmployeefilter = true;
    /// <summary>
    /// Employee filter built by GetEmployeesIdsDepartmentIds. It is later passed to the daily
    /// attendance loader as its own argument, and stays empty until that method runs.
    /// </summary>
    string FilterExpression = "";
    protected void Page_Load(object sender, EventArgs e)
    {
        // Controls are filled and set to defaults only on the first request. On postbacks their
        // state comes back from view state, so binding again here would wipe the items the user
        // had checked.
        if (!IsPostBack)
        {
            // The ReportType query value serves as the dialog title and legend text, and Generate
            // also uses it later to select the customised reports.
            DailyDialog.Title = Request.QueryString["ReportType"];
            legend_DailyDialog.InnerText = Request.QueryString["ReportType"];
            LoadReportType();
            LoadStatus();
            LoadCompany();
            LoadDepartment();
            LoadCategory();
            LoadShift();
            LoadEmploymentType();
            LoadDesignation();
            LoadEmployeeLocation();
            LoadGroupBy();
            LoadZones();

            // The recalculation checkbox starts checked or unchecked according to the master
            // setting IsKeepCheckRecalculation. The permission check at the end of this block may
            // still hide it.
            SettingsDAL objSettingsDAL = new SettingsDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
            bool IsKeepCheckRecalculation = objSettingsDAL.GetSettingsScalerBool("MasterSettings", "IsKeepCheckRecalculation", "");
            chk_IsRecalculateAttendance.Checked = IsKeepCheckRecalculation;


            if (Request.QueryString["ReportType"] != "")
            {
                drp_ReportType.Text = Request.QueryString["ReportType"];
            }
   
            // A Status value in the URL turns on the custom filter and pre-selects that status, so
            // a link can open the page already narrowed; for example ?Status=Absent checks the
            // Absent entry.
            if (Request.QueryString["Status"] != null)
            {
                chk_CustomFilter.Checked = true;
                lst_Status.Enabled = true;
                lst_company.Enabled = true;
                lst_Department.Enabled = true;
                lst_Shift.Enabled = true;
                lst_Zone.Enabled = true;

                lst_Status.SelectedValue = Request.QueryString["Status"];
                // SelectedValue only selects the item, but Generate collects statuses by their
                // Checked flag, so the selected item is also marked checked here.
                foreach (RadComboBoxItem item in lst_Status.Items)
                {
                    if (item.Selected)
                    {
                        item.Checked = true;
                    }
                }
            }

           
            // Both pickers default to today, a one-day range that passes every date check in
            // Generate.
            dtp_FromDate.SelectedDate = DateTime.Now.Date;
            dtp_ToDate.SelectedDate = DateTime.Now.Date;
            SetLableText();
            // The button disables itself in the browser and then posts back through an explicit
            // postback reference, because a disabled button would not submit by itself; this
            // blocks double clicks. ExportToExcel turns the button back on server-side.
            btn_Generate.Attributes.Add("onclick", " this.disabled = true; " + ClientScript.GetPostBackEventReference(btn_Generate, null) + ";");

            SystemUser objSystemUser = Session["objSystemUser"] as SystemUser;
            // Users who are neither admin nor hold that permission don't see the recalculation
            // checkbox.
            if (Convert.ToBoolean(objSystemUser.IsAdmin) == false && objSystemUser.PermissionIds.IndexOf(153) < 0) //153 - Recalculate
            {
                chk_IsRecalculateAttendance.Visible = false;
            }
        }
    }

    /// <summary>
    /// Label texts come from appSettings, so each deployment can rename terms such as employee,
    /// category and designation. A missing key gives empty text, or only the joining space for the
    /// two combined labels.
    /// </summary>
    private void SetLableText()
    {
        lbl_EmployeeCode.Text = System.Configuration.ConfigurationManager.AppSettings["EmployeeCodeCustomText"];
        lbl_EmployeeName.Text = System.Configuration.ConfigurationManager.AppSettings["EmployeeNameCustomText"];
        lbl_EmployeeCategory.Text = System.Configuration.ConfigurationManager.AppSettings["EmployeeCustomText"] + " " + System.Configuration.ConfigurationManager.AppSettings["CategoryCustomText"];
        lbl_EmployeeDesignation.Text = System.Configuration.ConfigurationManager.AppSettings["EmployeeCustomText"] + " " + System.Configuration.ConfigurationManager.AppSettings["DesignationCustomText"];
        lbl_EmploymentType.Text = System.Configuration.ConfigurationManager.AppSettings["EmploymentTypeCustomText"];
        chk_FilterEmployee.Text = "Filter " + System.Configuration.ConfigurationManager.AppSettings["EmployeeCustomText"];
    }
    /// <summary>
    /// Writes one info line to the static log as timestamp--&gt;page name--&gt;login
    /// name--&gt;message. A fixed marker takes the place of the login name when the session holds
    /// no SystemUser.
    /// </summary>
    private void writelog(String strMessage)
    {
        if (Session["objSystemUser"] is SystemUser)
        {
            string username = ((SystemUser)Session["objSystemUser"]).LoginName;
            log.Info(DateTime.Now.ToString("dd-MMM-yyyy HH:mm:ss") + "-->" + "DailyAttendance.aspx" + "-->" + username + "-->" + strMessage);
        }
        else
            log.Info(DateTime.Now.ToString("dd-MMM-yyyy HH:mm:ss") + "-->" + "DailyAttendance.aspx" + "-->" + "objSystemUser is null");

    }
    /// <summary>
    /// Zone, company, department and shift lists all bind the same way: the data layer returns a
    /// table whose first column is the ID and whose second is the display text, limited to the
    /// session user's company IDs.
    /// </summary>
    public void LoadZones()
    {
        ListDAL objListDAL = new ListDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        DataTable dt_Zone = objListDAL.GetItems_ListBox_DataTable("Zone", false, (Session["objSystemUser"] as SystemUser).strCompanyIds, "", "");

        lst_Zone.DataSource = dt_Zone;
        lst_Zone.DataValueField = dt_Zone.Columns[0].ToString();
        lst_Zone.DataTextField = dt_Zone.Columns[1].ToString();
        lst_Zone.DataBind();

    }
    /// <summary>
    /// Display text uses the configured custom label, but each value stays fixed, because Generate
    /// passes the value as RpGroupType. For example, a custom department label "Division" shows
    /// "Division Wise" but still sends "Department Wise".
    /// </summary>
    public void LoadGroupBy()
    {
        drp_GroupBy.Items.Clear();
        drp_GroupBy.Items.Add(new ListItem(System.Configuration.ConfigurationManager.AppSettings["DepartmentCustomText"] + " Wise", "Department Wise"));
        drp_GroupBy.Items.Add(new ListItem("Location Wise", "Location Wise"));
        drp_GroupBy.Items.Add(new ListItem(System.Configuration.ConfigurationManager.AppSettings["CategoryCustomText"] + " Wise", "Category Wise"));
    }
    /// <summary>
    /// Runs in this order: check dates, resolve employees, optionally recalculate, build the
    /// condition, map the report type to a report name, load rows, then save everything for the
    /// viewer and open it. Any failed check or empty result writes lbl_Message and returns before
    /// anything is saved.
    /// </summary>
    protected void btn_Generate_OnClick(object sender, EventArgs e)
    {
        
        
        SettingsDAL objSettingsDAL = new SettingsDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        lbl_Message.Text = "";
        DataTable dtTIme = new DataTable();
        Attendance.DailyAttendanceDataTable dt_DailyAttendanceReport = new Attendance.DailyAttendanceDataTable();
        eTimeMate_Library.Attendance.DailyInOutPunchReportDataTable dt_InOutPunch = new Attendance.DailyInOutPunchReportDataTable();
        eTimeMate_Library.Attendance.EmployeeInOutDurationDataTable dt_InOutDuraiton = new Attendance.EmployeeInOutDurationDataTable();
        SystemUser objSystemUser = Session["objSystemUser"] as SystemUser;
        DatabaseSettingsDAL objDatabaseSettingsDAL = new DatabaseSettingsDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        objDatabaseSettingsDAL.GetDatabaseType();
        string Query = "";
        // Checks run in this order, so a missing From date is reported before a missing To date,
        // and an inverted range before a future To date. Only the date parts are compared, so any
        // time on the pickers is ignored.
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

        // Caps the range with the library's DateDiff in days; a result above 31 is refused.
        if (CommonFunction.DateDiff(eTimeMate_Library.DateInterval.Day, dtp_FromDate.SelectedDate.Value, dtp_ToDate.SelectedDate.Value) > 31)
        {
          
            MessageBox("This report can be generated for maximum 31 days.");
            return;
        }

        // Must come before the condition is built. Besides returning the ID lists, it fills
        // FilterExpression and may clear IsApplyEmployeefilter, and both are read further down.
        // Slot 0 holds the comma-joined employee IDs with the trailing comma trimmed.
        string[] array_EmployeesIdsDepartmentIds = GetEmployeesIdsDepartmentIds();
        string EmployeesIds = array_EmployeesIdsDepartmentIds[0];
        // When no employee matches the filters, the request stops here, before any recalculation
        // or loading.
        if (EmployeesIds == "")
        {
            MessageBox("No Employee exists.");
            return;
        }

        // When the company-level lock setting is off, the month lock is checked over the whole
        // range first. A locked month stops the whole report, not only the recalculation.
        if (chk_IsRecalculateAttendance.Checked)
        {
            bool IsAttLockByCompanyMasterSettings = objSettingsDAL.IsAttLockByCompanyMasterSettings();
            if (IsAttLockByCompanyMasterSettings == false)
            {
                AttMonthDAL objAttMonthDAL = new AttMonthDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
                bool IsAttndLocked;
                IsAttndLocked = objAttMonthDAL.IsAttendanceLocked(dtp_FromDate.SelectedDate.Value.Date.ToString("yyyy-MM-dd"), dtp_ToDate.SelectedDate.Value.Date.ToString("yyyy-MM-dd"), 0,"");
                if (IsAttndLocked)
                {
                    MessageBox("Recalculation cannot occured. Since,Attendance month is locked for the selected date range");
                    return;
                }
            }
            // Recalculation runs before any rows are loaded, so the report reads the freshly
            // calculated attendance.
            CalculateEmployeeAttendance(array_EmployeesIdsDepartmentIds);
        }


        string CustomWhereClause = "";

      
        if (chk_CustomFilter.Checked)
        {
            string ShiftIds = "";
            // Only checked shift items count, and each value must parse as an integer or
            // Convert.ToInt32 throws.
            List<int> ShiftIdsList = lst_Shift.Items.ToList().Where(checkedItem => checkedItem.Checked).Select(checkedItem => Convert.ToInt32(checkedItem.Value)).ToList();
            foreach (int ShiftId in ShiftIdsList)
            {
                ShiftIds = ShiftIds + ShiftId.ToString() + ",";
            }
            if (!string.IsNullOrWhiteSpace(ShiftIds))
            {
                // A literal 0 closes the list and absorbs the trailing comma; for example, shifts
                // 3 and 7 give "Shifts.ShiftId in (3,7,0) and ".
                CustomWhereClause += " Shifts.ShiftId in (";
                CustomWhereClause += ShiftIds;
                CustomWhereClause += "0) and ";
            }

        }

        // Strips the trailing "and " so the clause can be combined below. With no shifts checked,
        // the clause stays empty.
        if (!string.IsNullOrWhiteSpace(CustomWhereClause) && CustomWhereClause.EndsWith("and "))
        {
            CustomWhereClause = CustomWhereClause.Remove(CustomWhereClause.LastIndexOf("and "));
        }


        /******************************Status Filter***********************************/
        string StatusCondition = "";
        // Comma-joined status names kept for the report title; for example, Present and Absent
        // give "Present,Absent".
        string Status = "";
        if (chk_CustomFilter.Checked)
        {
            List<string> StatusList = lst_Status.Items.ToList().Where(checkedItem => checkedItem.Checked).Select(checkedItem => Convert.ToString(checkedItem.Value)).ToList();
            foreach (string StatusItem in StatusList)
            {
                Status = Status + StatusItem.ToString() + ",";
            }
            if (Status.EndsWith(","))
            {
                Status = Status.Remove(Status.LastIndexOf(','));
            }
            // Each checked status adds one OR alternative. Names must match the strings in
            // LoadStatus exactly, and a name with no matching case adds nothing.
            foreach (string status in StatusList)
            {
                if (!string.IsNullOrWhiteSpace(status))
                {
                    switch (status)
                    {
                        case "Present":
                            StatusCondition += " StatusCode in ('P','½P','HP','WOP') or ";
                            break;
                        case "Absent":
                            StatusCondition += " StatusCode in ('A','½A','WOA','HA') or ";
                            break;
                        case "Late Coming":
                            StatusCondition += "  LateBy>0 or ";
                            break;
                        case "Early Going":
                            StatusCondition += "  EarlyBy>0 or ";
                            break;
                        case "On Leave":
                            StatusCondition += "  IsOnLeave=true or ";
                            break;
                        case "On Comp Off":
                            StatusCondition += "  IsOnCompOff=true or ";
                            break;
                        case "On Restricted Holiday":
                            StatusCondition += "  IsOnRestrictedHoliday=true or ";
                            break;
                        case "On Out Door Duty":
                            StatusCondition += "  IsonSpecialOff=true or ";
                            break;
                        case "On Weekly Off":
                            StatusCondition += "  StatusCode like '%WO%' or ";
                            break;
                        case "Short Worked":
                            StatusCondition += " StatusCode in ('½P') or ";
                            break;
                        case "Over Time":
                            StatusCondition += " OverTime>0 or ";
                            break;
                        case "Missed Outpunch":
                            StatusCondition += "  MissedOutPunch=true or ";
                            break;
                        case "Missed Inpunch":
                            StatusCondition += "  MissedInPunch=true or ";
                            break;
                        case "NoPunch":
                            // NoPunch means empty punch text on a day that is not a weekly off,
                            // holiday, leave, comp off or restricted holiday. The cast lets the
                            // punch text column be compared with an empty string.
                            StatusCondition += "  (cast(ReportPunchRecords as varchar(3800))=''  and WeeklyOff=0 and Holiday=0 and IsOnLeave=false and IsOnCompOff=false and IsOnRestrictedHoliday=false) or ";
                            break;
                        case "Attendance Regularize" :
                            // Regularised days are found by markers inside the punch text, not by
                            // a flag column.
                            StatusCondition += "  ReportPunchRecords like '%ME%' or ReportPunchRecords like '%AttRegularize%' or ";
                            break;
                    }
                }
            }

        }
        // Removes the last "or " and wraps the alternatives in parentheses so they stay together
        // next to the AND clauses. For example, Present plus Late Coming becomes "( StatusCode in
        // ('P',...) or   LateBy>0 )".
        if (!string.IsNullOrWhiteSpace(StatusCondition) && StatusCondition.EndsWith("or "))
        {
            StatusCondition = "(" + StatusCondition.Remove(StatusCondition.LastIndexOf("or ")) + ")";
        }
        // Status alternatives are ANDed with the shift clause, so a row must match at least one
        // checked status and one checked shift.
        if (!string.IsNullOrWhiteSpace(StatusCondition) && !string.IsNullOrWhiteSpace(CustomWhereClause))
        {
            CustomWhereClause = StatusCondition + " and " + CustomWhereClause;
        }
        else if (!string.IsNullOrWhiteSpace(StatusCondition))
        {
            CustomWhereClause = StatusCondition;
        }

        string Condition = "";
        string TempEmployeeId = EmployeesIds;

        // Counts every comma-separated token. Above 5000 tokens the IDs are split into several IN
        // lists; otherwise a single IN list is used.
        string[] TempsIds = TempEmployeeId.Split(',');

        List<string> EmployeeIdsList = new List<string>();
        if (TempsIds.Length > 5000)
        {
            int ConditionCOunt = 0;
            int i = 0;
            string NewCondition = "";

            // Tokens are gathered into chunks of 5000, and a chunk is flushed when it is full or
            // when the loop reaches the last token. For example, 12000 IDs give chunks of 5000,
            // 5000 and 2000, which become three IN lists ORed inside one pair of parentheses.
            foreach (string TempId in TempsIds)
            {
                i++;
                if (!string.IsNullOrWhiteSpace(TempId))
                {

                    NewCondition = NewCondition + TempId + ",";
                    ConditionCOunt = ConditionCOunt + 1;
                    if (ConditionCOunt == 5000 || i == TempsIds.Length)
                    {
                        NewCondition = NewCondition.Remove(NewCondition.LastIndexOf(","));
                        EmployeeIdsList.Add(NewCondition);
                        ConditionCOunt = 0;
                        NewCondition = "";
                    }
                }

            }
            Condition += "(";
            foreach (string templ in EmployeeIdsList)
            {
                Condition += " Employees.EmployeeId in(" + templ.TrimEnd(',') + ") or ";
            }
            // Removes the final " or " and closes the group opened above.
            Condition = Condition.Remove(Condition.LastIndexOf(" or ")) + ") ";

            if (!string.IsNullOrWhiteSpace(CustomWhereClause))
            {
                // The date range is written as #yyyy-MM-dd# literals and rows are ordered by
                // employee, then date. The custom clause is added only when it is not empty.
                Condition = Condition + " and  AttendanceDate between #" + dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + "# and #" + dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + "# and " + CustomWhereClause + " order by AttendanceLogs.EmployeeId,AttendanceDate";
            }
            else
            {
                Condition = Condition + " and  AttendanceDate between #" + dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + "# and #" + dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + "#  order by AttendanceLogs.EmployeeId,AttendanceDate";
            }
            
        }
        else
        {
            if (!string.IsNullOrWhiteSpace(CustomWhereClause))
            {
                Condition = "Employees.EmployeeId in(" + EmployeesIds + ") and  AttendanceDate between #" + dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + "# and #" + dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + "# and " + CustomWhereClause + " order by AttendanceLogs.EmployeeId,AttendanceDate";
            }
            else
            {
                Condition = "Employees.EmployeeId in(" + EmployeesIds + ") and  AttendanceDate between #" + dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + "# and #" + dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + "#  order by AttendanceLogs.EmployeeId,AttendanceDate";
            }
        }

        // Replaces the whole condition with only the date and custom clauses, dropping the
        // employee list. This happens only for an admin whose employee filter came back empty.
        if (!IsApplyEmployeefilter)
        {
            Condition = " AttendanceDate between #" + dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + "# and #" + dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + "# and " + CustomWhereClause + " order by AttendanceLogs.EmployeeId,AttendanceDate";
        }
        // Maps the report type text and the second group-by choice to the internal report name;
        // "Employee Wise" picks the per-employee variant. If nothing matches, Query stays empty
        // and the daily attendance loader below is used.
        if (drp_ReportType.Text.Trim() == "Basic Report" && drp_GroupBy2.SelectedItem.Text == "Employee Wise")
        {
            Query = "Daily Basic Attendance Report Employee Wise";
        }
        else if (drp_ReportType.Text.Trim() == "Basic Report")
        {
            Query = "Daily Basic Attendance Report";
        }
        else if (drp_ReportType.Text.Trim() == "Detailed Report" && drp_GroupBy2.SelectedItem.Text == "Employee Wise")
        {
            Query = "Daily Detailed Attendance Report Employee Wise";
        }
        else if (drp_ReportType.Text.Trim() == "Detailed Report")
        {
            Query = "Daily Detailed Attendance Report";
        }
        else if (drp_ReportType.Text.Trim() == "Summary Report" && drp_GroupBy2.SelectedItem.Text == "Employee Wise")
        {
            Query = "Daily Summary Report Employee Wise";
        }
        else if (drp_ReportType.Text.Trim() == "Summary Report")
        {
            Query = "Daily Summary Report";
        }
        else if (drp_ReportType.Text.Trim() == "Detailed Summary Report" && drp_GroupBy2.SelectedItem.Text == "Employee Wise")
        {
            Query = "Daily Detailed Summary Report Employee Wise";
        }
        else if (drp_ReportType.Text.Trim() == "Detailed Summary Report")
        {
            Query = "Daily Detailed Summary Report";
        }

        else if (drp_ReportType.Text.Trim() == "In out Report" && drp_GroupBy2.SelectedItem.Text == "Employee Wise")
        {
            Query = "In Out Punch Report Employee Wise";
        }
        else if (drp_ReportType.Text.Trim() == "In out Report")
        {
            Query = "In Out Punch Report";
        }

        else if (drp_ReportType.Text.Trim()=="In Out Duration Report" && drp_GroupBy2.SelectedItem.Text == "Employee Wise")
        {
            Query="In Out Duration Report Employee Wise";
        }
        else if (drp_ReportType.Text.Trim()=="In Out Duration Report")
        {
            Query="In Out Duration Report";
        }
        else if (drp_ReportType.Text.Trim()=="CSV Export" )
        {
            Query="CSV Export";
        }
        else if (drp_ReportType.Text.Trim() == "Daily Attendance With Break")
        {
            Query = "Daily Attendance With Break";
        }
        else if (drp_ReportType.Text.Trim() == "Labour Report")
        {
            Query = "Labour Report";
        }


        // A customised report named in the URL overrides whatever the dropdown mapping chose.
        if (Request.QueryString["ReportType"]!=null)
        {
            if (Request.QueryString["ReportType"]=="DailyCustomizeReport1Name")
            {
                Query="DailyCustomizeReport1Name";
            }
            else if (Request.QueryString["ReportType"]=="DailyCustomizeReport2Name")
            {
                Query="DailyCustomizeReport2Name";
            }
            else if (Request.QueryString["ReportType"]=="DailyCustomizeReport3Name")
            {
                Query="DailyCustomizeReport3Name";
            }
        }

        // Sort string for the DataView: StringCode then NumericCode by default, and "Employee
        // Name" switches to EmployeeName.
        string SortBy = "StringCode,NumericCode";
        if(drp_SortBy.SelectedValue=="Employee Code")
        {
            SortBy="StringCode,NumericCode";
        }
        else if (drp_SortBy.SelectedValue=="Employee Name")
        {
            SortBy="EmployeeName";
        }
        // Collects the report name, data sources and parameters that are later written to disk for
        // the viewer.
        GlobalReportViewerClass objGlobalReportViewerClass = new GlobalReportViewerClass
        {
            ReportName = Query
        };
        // Three loader paths, each filling its own typed table under the data source name it
        // registers: in/out punch (also used for Labour Report), in/out duration, and daily
        // attendance for everything else.
        if (Query.Equals("In Out Punch Report") || Query.Equals("In Out Punch Report Employee Wise") || Query.Equals("Labour Report"))
        {
            ReportBuilderDAL objReportBuilderDAL = new ReportBuilderDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
            eTimeMate_Library.Attendance.DailyInOutPunchReportDataTable dt_LoadedInOutPunch = objReportBuilderDAL.LoadDailyInOutPunchDatatable(Condition, dtp_FromDate.SelectedDate.Value.Date, dtp_ToDate.SelectedDate.Value.Date);
            dt_InOutPunch.Merge(dt_LoadedInOutPunch);

            DataView dv = new DataView(dt_InOutPunch, "", SortBy, DataViewRowState.CurrentRows);
            objGlobalReportViewerClass.ReportDataSource1 = new ReportDataSource("DailyInOutPunchReport", dv);

            // An empty result stops here with a message, so no files are written and no window
            // opens.
            if (dt_InOutPunch.Rows.Count == 0)
            {
                MessageBox("No Attendance Logs exists.");
                return;
            }
        }
        else if (Query.Equals("In Out Duration Report") || Query.Equals("In Out Duration Report Employee Wise"))
        {

            ReportBuilderDAL objReportBuilderDAL = new ReportBuilderDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
            eTimeMate_Library.Attendance.EmployeeInOutDurationDataTable dt_LoadedInOutDuration = objReportBuilderDAL.getEmployeeInOutDurationDatatable(Condition, dtp_FromDate.SelectedDate.Value.Date, dtp_ToDate.SelectedDate.Value.Date);
            dt_InOutDuraiton.Merge(dt_LoadedInOutDuration);

            DataView dv = new DataView(dt_InOutDuraiton, "", SortBy, DataViewRowState.CurrentRows);
            objGlobalReportViewerClass.ReportDataSource1 = new ReportDataSource("EmployeeInOutDuration", dv);

            if (dt_InOutDuraiton.Rows.Count == 0)
            {
                MessageBox("No Attendance Logs exists.");
                return;
            }
        }
        else
        {

            //-----------temp change
            if(Query.Equals("Daily Attendance With Break"))
            {
                // This report type leaves the viewer flow and produces a CSV download instead.
                ExportToExcel();
                return;
            }

            ReportBuilderDAL objReportBuilderDAL = new ReportBuilderDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
            // The "Employees." prefix is stripped from the condition for this loader, while
            // FilterExpression goes in as its own argument; for example, "Employees.EmployeeId
            // in(5,9)" becomes "EmployeeId in(5,9)".
            eTimeMate_Library.Attendance.DailyAttendanceDataTable dt_LoadedDailyAttendance = (eTimeMate_Library.Attendance.DailyAttendanceDataTable)objReportBuilderDAL.LoadDailyAttendanceDatatableDirectlyFromDB_UsingCTC("", Condition.Replace("Employees.", ""), FilterExpression, dtp_FromDate.SelectedDate.Value, dtp_ToDate.SelectedDate.Value, null, "");
            dt_DailyAttendanceReport.Merge(dt_LoadedDailyAttendance);

            DataView dv = new DataView(dt_DailyAttendanceReport, "", SortBy, DataViewRowState.CurrentRows);
            objGlobalReportViewerClass.ReportDataSource1 = new ReportDataSource("DailyAttendance", dv);

            if (dt_DailyAttendanceReport.Rows.Count == 0)
            {
                MessageBox("No Attendance Logs exists.");
                return;
            }
        }
        
        Attendance.ReportHeaderFooterDataTable objreportHeaderFooterDataTable = new Attendance.ReportHeaderFooterDataTable();
        Attendance.ReportHeaderFooterRow objReportHeaderFooterRow = objreportHeaderFooterDataTable.NewReportHeaderFooterRow();
        // The title gets the chosen statuses added, for example "Daily Summary Report
        // (Present,Absent)". Dates print as dd-MMM-yyyy.
        objReportHeaderFooterRow.ReportName = Query + (Status.Trim() != "" ? " (" + Status + ")" : "");
        objReportHeaderFooterRow.ReportFromDate = dtp_FromDate.SelectedDate.Value.ToString("dd-MMM-yyyy");
        objReportHeaderFooterRow.ReportToDate = dtp_ToDate.SelectedDate.Value.ToString("dd-MMM-yyyy");
        objReportHeaderFooterRow.LoginName = objSystemUser.LoginName;
        objreportHeaderFooterDataTable.AddReportHeaderFooterRow(objReportHeaderFooterRow);
        objGlobalReportViewerClass.ReportDataSource2 = new ReportDataSource("ReportHeaderFooter", objreportHeaderFooterDataTable);

        if (Query != null)
        {
            // The second customised report takes three time thresholds. Each is passed both as
            // minutes converted from the typed text and as the raw text.
            if (Query.Contains("DailyCustomizeReport2Name"))
            {
                ReportParameter ReportParameter1 = new ReportParameter("ReportParameter1", CommonFunction.ConvertDecimalToMinutes(mtxt_Time1.Text).ToString());
                objGlobalReportViewerClass.ReportParameter1 = ReportParameter1;
                ReportParameter ReportParameter2 = new ReportParameter("ReportParameter2", CommonFunction.ConvertDecimalToMinutes(mtxt_Time2.Text).ToString());
                objGlobalReportViewerClass.ReportParameter2 = ReportParameter2;
                ReportParameter ReportParameter3 = new ReportParameter("ReportParameter3", CommonFunction.ConvertDecimalToMinutes(mtxt_Time3.Text).ToString());
                objGlobalReportViewerClass.ReportParameter3 = ReportParameter3;

                ReportParameter ReportParameter4 = new ReportParameter("ReportParameter4", mtxt_Time1.Text);
                objGlobalReportViewerClass.ReportParameter4 = ReportParameter4;
                ReportParameter ReportParameter5 = new ReportParameter("ReportParameter5", mtxt_Time2.Text);
                objGlobalReportViewerClass.ReportParameter5 = ReportParameter5;
                ReportParameter ReportParameter6 = new ReportParameter("ReportParameter6", mtxt_Time3.Text);
                objGlobalReportViewerClass.ReportParameter6 = ReportParameter6;
            }
            // RpGroupType carries the fixed value from LoadGroupBy. The other parameters give the
            // report the configured custom names for its column headers.
            ReportParameter RpGroupType = new ReportParameter("RpGroupType", drp_GroupBy.SelectedValue.ToString());
            objGlobalReportViewerClass.objReportParameter = RpGroupType;

            ReportParameter RpEmployeeHeaderText = new ReportParameter("RpEmployeeHeaderText", System.Configuration.ConfigurationManager.AppSettings["EmployeeCustomText"]);
            objGlobalReportViewerClass.RpEmployeeHeaderText = RpEmployeeHeaderText;
            ReportParameter RpEmpCodeHeaderText = new ReportParameter("RpEmpCodeHeaderText", System.Configuration.ConfigurationManager.AppSettings["EmployeeCodeCustomText"]);
            objGlobalReportViewerClass.RpEmpCodeHeaderText = RpEmpCodeHeaderText;
            ReportParameter RpEmpNameHeaderText = new ReportParameter("RpEmpNameHeaderText", System.Configuration.ConfigurationManager.AppSettings["EmployeeNameCustomText"]);
            objGlobalReportViewerClass.RpEmpNameHeaderText = RpEmpNameHeaderText;
        
            ReportParameter RpCompanyHeaderText = new ReportParameter("RpCompanyHeaderText", System.Configuration.ConfigurationManager.AppSettings["CompanyCustomText"]);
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
        }


        // Passes on the format chosen in the radio list, and clears objReportParameterList so it
        // carries no list.
        objGlobalReportViewerClass.ReportFormat = rbtn_ReportFormat.SelectedValue;

        objGlobalReportViewerClass.objReportParameterList = null;

          
        // DataTable.Dispose does not clear rows, so the DataView held in ReportDataSource1 can
        // still read them when the next call turns it into a table.
        dt_DailyAttendanceReport.Dispose();
        dt_InOutPunch.Dispose();
        dt_InOutDuraiton.Dispose();
        string ClientName = objSettingsDAL.GetSettingsScalerStr("MasterSettings", "ClientName", "");
        // Report data and parameters are saved before the window opens, because the window loads
        // as a separate request after this response.
        SetAllSessionParameterInFile(objGlobalReportViewerClass);
        OpenWindow();


        return;
    }

    /// <summary>
    /// Session-based way to hand over the report: stores the data source names, a DataTable copy of
    /// any DataView, the report name and each non-null parameter under fixed session keys.
    /// Redirects to login when the session user is missing.
    /// </summary>
    private void SetAllSessionParameter(GlobalReportViewerClass objGlobalReportViewerClass)
    {
        if (Session["objSystemUser"] == null)
        {
            Response.Redirect("~/Login.aspx");
            return;
        }


        Session["ReportDataSource1Name"] = objGlobalReportViewerClass.ReportDataSource1.Name;

        // A DataView depends on its underlying table, so ToTable copies the sorted rows into a
        // separate table before it goes into session.
        if (objGlobalReportViewerClass.ReportDataSource1.Value is DataView)
        {
            // Convert the DataView to a DataTable before storing it in the session
            Session["ReportDataSource1Value"] = ((DataView)objGlobalReportViewerClass.ReportDataSource1.Value).ToTable();
        }
        else
        {
            Session["ReportDataSource1Value"] = objGlobalReportViewerClass.ReportDataSource1.Value;
        }
        // The second data source is optional; when it is null, its session keys are left as they
        // were.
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
    /// Writes the report to disk instead of session. Rows go into one or more JSON part files and
    /// everything else into a meta file, all named with a new GUID that is stored in
    /// Session["ReportKey"].
    /// </summary>
    private void SetAllSessionParameterInFile(GlobalReportViewerClass objGlobalReportViewerClass)
    {

        if (Session["objSystemUser"] == null)
        {
            // Redirect ends the response, so with no session user nothing is written.
            Response.Redirect("~/Login.aspx");
            return;
        }

        string fileKey = Guid.NewGuid().ToString();

        // The folder sits under the application base directory and is created the first time it is
        // needed.
        string folderPath = AppDomain.CurrentDomain.BaseDirectory + "TempReports/";

        if (!Directory.Exists(folderPath))
        {
            Directory.CreateDirectory(folderPath);
        }

        DataView dvValue = objGlobalReportViewerClass.ReportDataSource1.Value as DataView;

        // Accepts either a DataView, copied in its sorted order into a table, or a DataTable.
        // Anything else becomes null and gives zero parts.
        DataTable dt = dvValue != null
            ? dvValue.ToTable()
            : objGlobalReportViewerClass.ReportDataSource1.Value as DataTable;
 
        // Each part holds up to 100000 rows; for example, 250000 rows give _part0, _part1 and
        // _part2 files with 100000, 100000 and 50000 rows, and ReportDataSource1Parts records 3.
        var partitions = SplitDataTable(dt, 100000);

        int partCount = 0;
        foreach (var part in partitions)
        {
            string partFilePath = Path.Combine(folderPath, fileKey + "_part" + partCount + ".json");
            // Json.NET writes a DataTable as an array of row objects, and each file is closed
            // before the next is opened.
            using (StreamWriter sw = new StreamWriter(partFilePath))
            using (JsonTextWriter writer = new JsonTextWriter(sw))
            {
               
                JsonSerializer serializer = new JsonSerializer();
                serializer.Serialize(writer, part);
            }

            partCount++;
        }

        // The meta file holds the names, the part count and every parameter. Entries may be null,
        // for example when there is no second data source.
        var otherParams = new Dictionary<string, object>
    {
        { "ReportDataSource1Name", objGlobalReportViewerClass.ReportDataSource1.Name },
        { "ReportDataSource1Parts", partCount },
        { "ReportDataSource2Name", objGlobalReportViewerClass.ReportDataSource2?.Name },
        { "ReportDataSource2Value", objGlobalReportViewerClass.ReportDataSource2 != null ? (object)objGlobalReportViewerClass.ReportDataSource2.Value : null },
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

        string otherParamsFilePath = Path.Combine(folderPath, fileKey + "_meta.json");
        using (StreamWriter sw = new StreamWriter(otherParamsFilePath))
        using (JsonTextWriter writer = new JsonTextWriter(sw))
        {
            JsonSerializer serializer = new JsonSerializer();
            serializer.Serialize(writer, otherParams);
        }

        // Set last, so the key refers to a complete set of files.
        Session["ReportKey"] = fileKey;
    }

    /// <summary>
    /// Splits into tables of at most chunkSize rows that keep the original column schema. A null or
    /// empty table returns an empty list. chunkSize must be positive, or the outer loop never moves
    /// forward.
    /// </summary>
    private List<DataTable> SplitDataTable(DataTable original, int chunkSize)
    {
        List<DataTable> partitions = new List<DataTable>();
        if (original == null)
        {
            return partitions;
        }

        int rows = original.Rows.Count;
        // Iterate over the rows in chunks
        for (int i = 0; i < rows; i += chunkSize)
        {
            // Clone the structure of the original DataTable
            DataTable chunk = original.Clone();
            // Import rows into the new chunk until chunk size is reached
            for (int j = i; j < i + chunkSize && j < rows; j++)
            {
                // ImportRow copies the values and row state into the clone and leaves the source
                // table as it was.
                chunk.ImportRow(original.Rows[j]);
            }
            partitions.Add(chunk);
        }
        return partitions;
    }

    /// <summary>
    /// Registered through ScriptManager so the script also runs after a partial postback. It opens
    /// ReportViewer.aspx in a new tab or window.
    /// </summary>
    private void OpenWindow()
    {
        ScriptManager.RegisterStartupScript(
            this,
            this.GetType(),
            "OpenReport",
            "window.open('ReportViewer.aspx', '_blank');",
            true
        );
    }


    /// <summary>
    /// Passes the request to the employee picker with Server.Transfer, forwarding the first query
    /// string value as ReportType whatever its key. With no query string at all, the [0] index
    /// throws.
    /// </summary>
    protected void lnk_SelectMultipleEmployee_OnClick(object sender, EventArgs e)
    {
        Server.Transfer("FilterEmployees.aspx?Report=DailyAttendanceReport&ReportType=" + Request.QueryString[0].ToString());
    }

    /// <summary>
    /// Works out which employees the report covers and returns four slots: employee IDs, department
    /// IDs, device employee codes and company IDs, each comma-joined. It also sets
    /// FilterExpression, may clear IsApplyEmployeefilter and fills the page's ID fields. The path
    /// taken depends on whether EmployeeIds came in the query string.
    /// </summary>
    public string[] GetEmployeesIdsDepartmentIds()
    {
        SystemUser objSystemUser = System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser;
        EmployeeDAL objEmployeeDAL = new EmployeeDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        // The check throws on a special character; past it there is none.
        Boolean TypeInSpInPage = false;
        objEmployeeDAL.IsSpecialCharacterExists_Reports(txt_EmployeeCode.Text.Trim(), txt_EmployeeName.Text.Trim(), drp_Category.SelectedValue.ToString(), drp_Designation.SelectedValue.ToString(), drp_Location.SelectedValue.ToString(), drp_EmploymentType.SelectedValue.ToString());
        string[] array_EmployeesIdsDepartmentIds = new string[4];

        FilterExpression = "";
        // With no explicit list, the filter is built from the page controls; otherwise the list
        // from the URL is used.
        if (Request.QueryString["EmployeeIds"] == null || Request.QueryString["EmployeeIds"] == "")
        {
            if (chk_FilterEmployee.Checked)
            {
                // Employee controls form one parenthesised group, closed by "EmployeeId>0)", which
                // also absorbs the last "and ". Quotes in typed text are doubled; for example,
                // code O'Neil becomes 'O''Neil'.
                FilterExpression = "(";
                if (txt_EmployeeCode.Text.Trim() != "")
                {
                    // An exact match when the checkbox is set; otherwise a substring match with %
                    // on both sides.
                    if (chk_IsExcat.Checked)
                        FilterExpression = FilterExpression + " EmployeeCode='" + txt_EmployeeCode.Text.Trim().Replace("'", "''") + "' and ";
                    else
                        FilterExpression = FilterExpression + " EmployeeCode like '%" + txt_EmployeeCode.Text.Trim().Replace("'", "''") + "%' and ";

                }
                if (txt_EmployeeName.Text.Trim() != "")
                {
                    FilterExpression = FilterExpression + " EmployeeName like '%" + txt_EmployeeName.Text.Trim().Replace("'", "''") + "%' and ";

                }

                // A value of 0 in any dropdown means no choice and adds nothing. Category and
                // location are parsed as integers, so a non-numeric value throws.
                if (Convert.ToInt32(drp_Category.SelectedValue) != 0)
                {
                    FilterExpression = FilterExpression + " CategoryId=" + drp_Category.SelectedValue.ToString() + " and ";

                }
                if (drp_Designation.SelectedValue != "0")
                {
                    FilterExpression = FilterExpression + " Designation='" + drp_Designation.SelectedValue.ToString().Replace("'", "''") + "' and ";

                }

                if (drp_Location.SelectedValue.ToString() != "0")
                {
                    FilterExpression = FilterExpression + " Location=" + Convert.ToInt32(drp_Location.SelectedValue).ToString() + " and ";

                }
                if (drp_EmploymentType.SelectedValue != "0")
                {
                    FilterExpression = FilterExpression + " EmployementType='" + drp_EmploymentType.SelectedValue.ToString().Replace("'", "''") + "' and ";

                }

                FilterExpression = FilterExpression + " EmployeeId>0) and ";//Enclosed in parenthesis for system user filter conditions
            }
            // Always added: keeps employees whose DOR is on or after the From date and whose DOJ
            // is on or before the To date.
            FilterExpression = FilterExpression + " DOR>=#" + dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + "# and ";
            FilterExpression = FilterExpression + " DOJ<=#" + dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + "# and ";
            //Add Department filter
            if (chk_CustomFilter.Checked)
            {
                string DepartmentIds = "";
                List<int> DepartmentIdsList = lst_Department.Items.ToList().Where(checkedItem => checkedItem.Checked).Select(checkedItem => Convert.ToInt32(checkedItem.Value)).ToList();

                foreach (int DepartmentId in DepartmentIdsList)
                {
                    DepartmentIds = DepartmentIds + DepartmentId.ToString() + ",";
                }
                if (!string.IsNullOrWhiteSpace(DepartmentIds))
                {
                    // Closed with a trailing 0 like the shift list; for example, departments 2 and
                    // 4 give "Employees.DepartmentId in (2,4,0) and ".
                    FilterExpression += "Employees.DepartmentId in (";
                    FilterExpression += DepartmentIds;
                    FilterExpression += "0) and ";
                }

            }


            if (chk_CustomFilter.Checked)
            {
                string CompanyIds = "";
                List<int> CompanyIdsList = lst_company.Items.ToList().Where(checkedItem => checkedItem.Checked).Select(checkedItem => Convert.ToInt32(checkedItem.Value)).ToList();

                foreach (int CompanyId in CompanyIdsList)
                {
                    CompanyIds = CompanyIds + CompanyId.ToString() + ",";
                }
                if (!string.IsNullOrWhiteSpace(CompanyIds))
                {
                    FilterExpression += "Employees.CompanyId in (";
                    FilterExpression += CompanyIds;
                    FilterExpression += "0) and ";
                }
            }

            if (chk_CustomFilter.Checked)
            {
                string ZoneIds = "";
                List<int> ZoneIdsList = lst_Zone.Items.ToList().Where(checkedItem => checkedItem.Checked).Select(checkedItem => Convert.ToInt32(checkedItem.Value)).ToList();

                foreach (int ZoneId in ZoneIdsList)
                {
                    ZoneIds = ZoneIds + ZoneId.ToString() + ",";
                }
                if (!string.IsNullOrWhiteSpace(ZoneIds))
                {
                    // Zones filter through companies: an employee qualifies when their company
                    // belongs to a checked zone.
                    FilterExpression += "Employees.CompanyId in (select CompanyId from Companies where ZoneId in (";
                    FilterExpression += ZoneIds;
                    FilterExpression += "0)) and ";
                }
            }

            // Cuts from the last "and" onward, which leaves a trailing space but no dangling
            // operator.
            if (FilterExpression != "" && FilterExpression.EndsWith("and "))
                FilterExpression = FilterExpression.Remove(FilterExpression.LastIndexOf("and"));

            SettingsDAL objSettingsDAL = new SettingsDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
            EmployeeDAL objEmployeeDAL1 = new EmployeeDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
            bool IsCheckManagerLogin = objSettingsDAL.GetSettingsScalerBool("MasterSettings", "IsCheckManagerLogin", "");
            // With manager login checking on, the filter is limited further to employees linked to
            // the current user in EmployeeReportingManagers. If none are linked, no limit is
            // added.
            if (IsCheckManagerLogin)
            {
                string strSQL = "select EmployeeId from EmployeeReportingManagers  where userid=" + objSystemUser.UserId;
                DataTable dt_EmpId = new DataTable();
                DataGridDAL DataGridDAL = new DataGridDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
                dt_EmpId = DataGridDAL.getDataGridRecordsWithSQL(strSQL, "");
                string str_EmpIds = "";
                foreach (DataRow dr in dt_EmpId.Rows)
                {
                    str_EmpIds = str_EmpIds + dr["EmployeeId"].ToString() + ",";
                }
                if (!string.IsNullOrWhiteSpace(str_EmpIds))
                {
                    str_EmpIds = str_EmpIds.TrimEnd(',');
                    if (!string.IsNullOrWhiteSpace(FilterExpression))
                    {
                        FilterExpression += " and Employees.EmployeeId in (" + str_EmpIds + ")";
                    }
                    else
                    {
                        FilterExpression = "Employees.EmployeeId in (" + str_EmpIds + ")";
                    }
                }
            }

            // The system user's own restrictions are merged into the expression, which then drives
            // the lookup that fills the four ref fields.
            FilterExpression = objEmployeeDAL1.GetSystemUserfilterExpression(FilterExpression, false);
            objEmployeeDAL1.GetEmployeeIdsDepartmentIds(FilterExpression, ref EmployeeIds, ref DepartmentIds, ref EmployeeCodeInDevices, ref CompanyIds);
            // Only for admins whose expression is empty; Generate then leaves the employee list
            // out of its condition.
            if (string.IsNullOrWhiteSpace(FilterExpression) && objSystemUser.IsAdmin == 1)
            {
                IsApplyEmployeefilter = false;
            }
            // Each slot has its trailing comma trimmed, so Generate can split and embed the IDs
            // directly.
            array_EmployeesIdsDepartmentIds[0] = EmployeeIds.TrimEnd(',');
            array_EmployeesIdsDepartmentIds[1] = DepartmentIds.TrimEnd(',');
            array_EmployeesIdsDepartmentIds[2] = EmployeeCodeInDevices.TrimEnd(',');
            array_EmployeesIdsDepartmentIds[3] = CompanyIds.TrimEnd(',');
        }
        else
        {

            // Keeps only digits and commas from the URL list and trims commas at both ends; for
            // example, "12, 15;x," becomes "12,15".
            FilterExpression = "Employees.EmployeeId in (" + new string(Request.QueryString["EmployeeIds"].ToString().Where(ch => char.IsDigit(ch) || ch == ',').ToArray()).Trim(',') + ")";
            SettingsDAL objSettingsDAL = new SettingsDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
            if (objSettingsDAL.GetSettingsScalerBool("MasterSettings", "IsCheckManagerLogin", ""))
            {
                DataGridDAL DataGridDAL = new DataGridDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
                DataTable dt_EmpId = DataGridDAL.getDataGridRecordsWithSQL("select EmployeeId from EmployeeReportingManagers  where userid=" + objSystemUser.UserId, "");
                string str_EmpIds = string.Join(",", dt_EmpId.Rows.Cast<DataRow>().Select(dr => dr["EmployeeId"].ToString()));
                if (!string.IsNullOrWhiteSpace(str_EmpIds))
                {
                    // Added with "and" without a check, since the expression already holds the URL
                    // list on this path.
                    FilterExpression += " and Employees.EmployeeId in (" + str_EmpIds + ")";
                }
            }
            FilterExpression = objEmployeeDAL.GetSystemUserfilterExpression(FilterExpression, false);
            objEmployeeDAL.GetEmployeeIdsDepartmentIds(FilterExpression, ref EmployeeIds, ref DepartmentIds, ref EmployeeCodeInDevices, ref CompanyIds);
            array_EmployeesIdsDepartmentIds[0] = EmployeeIds.TrimEnd(',');
            // On this path slot 1 holds a fixed list and slots 2 and 3 stay null; only slot 0
            // comes from the lookup.
            array_EmployeesIdsDepartmentIds[1] = "1,2,3,4,5,6,7,8,9,10,11,12,13,14,15,16,17,18,19,20,21,22,23,24,25,26,27,28,29,30";
        }
        return array_EmployeesIdsDepartmentIds;
    }

    /// <summary>
    /// Widens the chosen dates to whole days, From at 00:00 and To at 23:59, as yyyy-MM-dd HH:mm
    /// strings. The message label is passed so the calculation can report into it.
    /// </summary>
    public void CalculateEmployeeAttendance(string[] array_EmployeesIdsDepartmentIds)
    {
        string FromDate;
        string ToDate;

        FromDate = dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 00:00";
        ToDate = dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 23:59";
        CalculateEmployeeAttendance obj = new CalculateEmployeeAttendance();
        obj.CalculateAttendance(array_EmployeesIdsDepartmentIds, FromDate, ToDate, lbl_Message);
    }

    private void LoadCompany()
    {
        ListDAL objListDAL = new ListDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        DataTable dt_Company = objListDAL.GetItems_ListBox_DataTable("Company", false, (Session["objSystemUser"] as SystemUser).strCompanyIds, "", "");

        lst_company.DataSource = dt_Company;
        lst_company.DataValueField = dt_Company.Columns[0].ToString();
        lst_company.DataTextField = dt_Company.Columns[1].ToString();
        lst_company.DataBind();

    }
    private void LoadDepartment()
    {
        ListDAL objListDAL = new ListDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        DataTable dt_Department = objListDAL.GetItems_ListBox_DataTable("Department", false, (Session["objSystemUser"] as SystemUser).strCompanyIds,"","");

        lst_Department.DataSource = dt_Department;
        lst_Department.DataValueField = dt_Department.Columns[0].ToString();
        lst_Department.DataTextField = dt_Department.Columns[1].ToString();
        lst_Department.DataBind();

    }

    private void LoadCategory()
    {
        ListDAL objListDAL = new ListDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        objListDAL.GetItems_ComboBox("Category", drp_Category, "", true, (Session["objSystemUser"] as SystemUser).strCompanyIds, false, false);
    }
    private void LoadShift()
    {
        ListDAL objListDAL = new ListDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        DataTable dt_Shift = objListDAL.GetItems_ListBox_DataTable("Shift", false, (Session["objSystemUser"] as SystemUser).strCompanyIds,"","");
        lst_Shift.DataSource = dt_Shift;
        lst_Shift.DataValueField = dt_Shift.Columns[0].ToString();
        lst_Shift.DataTextField = dt_Shift.Columns[1].ToString();
        lst_Shift.DataBind();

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
    /// <summary>
    /// The report types offered depend on the ClientName setting: one specific value limits the
    /// list to Basic, Detailed and Summary. These texts must match the comparisons in Generate.
    /// </summary>
    public void LoadReportType()
    {
        string[] ReportTypes = {"Basic Report",
"Detailed Report",
"Summary Report",
"In out Report",
"In Out Duration Report",
"Daily Attendance With Break",
"Labour Report"};
        string[] ReportTypes1 = {"Basic Report",
"Detailed Report",
"Summary Report"};
        SettingsDAL objSettingsDAL = new SettingsDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        string ClientName = objSettingsDAL.GetSettingsScalerStr("mastersettings", "clientName", "");
        if (ClientName=="garvenix")
        {
            drp_ReportType.DataSource = ReportTypes1;
        }
        else
        {
            drp_ReportType.DataSource = ReportTypes;
        }
        drp_ReportType.DataBind();
    }
    /// <summary>
    /// Shared by all page instances; writelog writes to it.
    /// </summary>
    static readonly log4net.ILog log = log4net.LogManager.GetLogger("SOApplicationLogs");
    /// <summary>
    /// Status names here must equal the case labels in Generate's switch, or choosing them adds no
    /// condition.
    /// </summary>
    public void LoadStatus()
    {
        string[] array = { "Present", "Absent", "Late Coming", "Early Going", "On Leave", "On Comp Off", "On Weekly Off", "On Restricted Holiday", "On Out Door Duty", "Short Worked", "Over Time", "Missed Outpunch", "Missed Inpunch", "NoPunch", "Attendance Regularize" };
        lst_Status.DataSource = array;
        lst_Status.DataSource = array;
        lst_Status.DataBind();


    }

    private void ConvertReportAndDownload()
    {
    }

    /// <summary>
    /// Not a dialog: the text goes into lbl_Message on the page returned by this postback.
    /// </summary>
    private void MessageBox(string str)
    {
        lbl_Message.Text = str;
    }

    /// <summary>
    /// Quotes a CSV field only when it contains a comma, double quote, CR or LF, and doubles any
    /// quotes inside; for example, Smith, "Jo" becomes "Smith, ""Jo""". Plain values pass through
    /// as they are.
    /// </summary>
    private static string CsvField(string value)
    {
        if (value.IndexOfAny(new[] { ',', '"', '\r', '\n' }) < 0)
            return value;
        return "\"" + value.Replace("\"", "\"\"") + "\"";
    }

    /// <summary>
    /// CSV path for the break report. It resolves employees and checks dates again, loads
    /// attendance logs for the range, writes one line per employee per day into a file tied to the
    /// session, and opens the download page.
    /// </summary>
    public void ExportToExcel()
    {
        DataGridDAL DataGridDAL = new DataGridDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        DataTable dtLogs;
        // Calls GetEmployeesIdsDepartmentIds again, which rebuilds FilterExpression the same way
        // Generate did.
        string EmployeesIds = GetEmployeesIdsDepartmentIds()[0];
        if (EmployeesIds == "" || EmployeesIds == null)
        {
            MessageBox("No Employee exists.");
            return;
        }

        if (dtp_FromDate.SelectedDate > dtp_ToDate.SelectedDate)
        {
            MessageBox("From Date should not be greater than To Date.");
            return;
        }

        if (CommonFunction.DateDiff(eTimeMate_Library.DateInterval.Day, dtp_FromDate.SelectedDate.Value, dtp_ToDate.SelectedDate.Value) > 31)
        {

            MessageBox("This report can be generated for maximum 31 days.");
            return;
        }
        // Uses the AttendanceLogs prefix and the same #-delimited range; the shift and status
        // filters don't apply here.
        string Condition = "AttendanceLogs.EmployeeId in(" + EmployeesIds + ") and AttendanceDate between #" + dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + "# and #" + dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " # order by AttendanceLogs.EmployeeId,AttendanceDate";
        dtLogs = DataGridDAL.getDataGridRecords("AttendanceLogs", Condition, dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd"), dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd"), "");

        List<string> lines = new List<string>();
        if (dtLogs.Rows.Count == 0)
        {
            MessageBox("No Attendance logs exists.");
            return;
        }

        else
        {
            string columns = "";

            // The header has 13 columns, and each line below writes 13 fields in this order.
            columns = "badgeno,badgename,empno,dept,date,weekday,daytype,in,break,resume,out,leavetype,remarks";
            lines.Add(columns);

            double i = 0;
            string[] TempEmployeesIds = EmployeesIds.Split(',');


            // Lines are grouped by employee in the order of the ID list, and each employee's rows
            // come in the order Select returns them.
            foreach (string strEmpId in TempEmployeesIds)
            {
                if (strEmpId != "")
                {
                    DataRow[] drTemp = dtLogs.Select("EmployeeId=" + strEmpId);
                    foreach (DataRow dr in drTemp)
                    {
                        string newLine = "";

                        string EmpId = "";
                        string EmpName = "";
                        string EmpNum = "";
                        string DeptName = "";
                        DateTime AttendanceDate;
                        string Intime = "";
                        string OutTime = "";
                        string InPunch = "";
                        string OutPunch = "";
                        string WeeklyOff = "";
                        string LeaveType = "";
                        string DayType;

                        EmpNum = dr["EmployeeCode"].ToString();
                        EmpId = dr["EmployeeCodeInDevice"].ToString();
                        EmpName = dr["EmployeeName"].ToString();
                        DeptName = dr["DepartmentSName"].ToString();
                        AttendanceDate = Convert.ToDateTime(dr["AttendanceDate"]);
                        Intime = dr["InTime"].ToString();
                        OutTime = dr["OutTime"].ToString();
                        WeeklyOff = dr["WeeklyOff"].ToString();
                        string ReportPunchRecords = dr["ReportPunchRecords"].ToString();
                        LeaveType = dr["LeaveType"].ToString();
                        DayType = "WORKDAY";

                        // WeeklyOff "1" marks a RESTDAY; every other row is written as WORKDAY.
                        if (WeeklyOff == "1")
                            DayType = "RESTDAY";

                        string breakbegin = dr["Break1BeginTime"].ToString();
                        string breakend = dr["Break1EndTime"].ToString();
                        bool Break1 = Convert.ToBoolean(dr["Break1"]);
                        List<DateTime> dt_Punchrecords = new List<DateTime>();
                        List<DateTime> dt_BreakPunchrecords = new List<DateTime>();
                        // Punch text is comma-separated. The markers "(in)", "(out)", "()", "ME"
                        // and any other note in parentheses are stripped before parsing, and
                        // tokens that still fail to parse are dropped.
                        foreach (string item in ReportPunchRecords.Split(','))
                        {
                            if (item != null && !string.IsNullOrWhiteSpace(item))
                            {
                                DateTime PunchTime;
                                if (DateTime.TryParse(Regex.Replace(item.Replace("(in)", "").Replace("(out)", "").Replace("()", "").Replace("ME", ""), @"\([^)]*\)", ""), out PunchTime))
                                {
                                    dt_Punchrecords.Add(PunchTime);
                                }
                            }
                        }
                        if (Break1 && !string.IsNullOrWhiteSpace(breakbegin) && !string.IsNullOrWhiteSpace(breakend))
                        {
                            // With Break1 on and both limits present, punches inside the break
                            // window, limits included, count as break punches. For example,
                            // punches 09:02, 13:05, 13:40 and 18:00 with a 13:00–14:00 window give
                            // 13:05 and 13:40, as long as both sides parse to the same day.
                            dt_BreakPunchrecords = dt_Punchrecords.FindAll(obj => obj >= Convert.ToDateTime(breakbegin) && obj <= Convert.ToDateTime(breakend));

                        }
                        string Resume = "";
                        string Break = "";
                        string Break2 = "";

                        // The first break punch fills the break column and the second the resume
                        // column; any further ones are ignored.
                        if (dt_BreakPunchrecords.Count > 0)
                        {
                            Break = dt_BreakPunchrecords[0].ToString("HH:mm");
                            if (dt_BreakPunchrecords.Count > 1)
                            {
                                Break2 = dt_BreakPunchrecords[1].ToString("HH:mm");
                            }

                        }

                        // Names, codes, department and leave type are quoted where needed. The
                        // date is dd-MM-yy and the weekday name follows the server culture. In and
                        // out times are written as stored, and the last (remarks) column is always
                        // empty.
                        newLine = CsvField(EmpId) + "," + CsvField(EmpName) + "," + CsvField(EmpNum) + "," + CsvField(DeptName) + "," + Convert.ToDateTime(AttendanceDate).ToString("dd-MM-yy") + "," + AttendanceDate.ToString("dddd") + "," + DayType + "," + Intime + "," + Break + "," + Break2 + "," + OutTime + "," + CsvField(LeaveType) + "," + Resume;
                        lines.Add(newLine);
                    }
                    i++;
                    double per = i / TempEmployeesIds.Length;
                }
            }

        }




        // One file per session, so a new export replaces that session's previous file.
        string CsvPath = "~/FileUpload_PostedFile/DailyAttendanceReport_" + Session.SessionID + ".csv";
        if (System.IO.File.Exists(Server.MapPath(CsvPath)))
        {
            System.IO.File.Delete(Server.MapPath(CsvPath));
        }

        System.IO.File.WriteAllLines(Server.MapPath(CsvPath), lines);
        // Turns the button back on after the browser disabled it on click.
        btn_Generate.Enabled = true;
        ExcelExportReportClass objExcelExportReportClass = new ExcelExportReportClass();
        objExcelExportReportClass.ExcelFilePath = CsvPath;
        objExcelExportReportClass.ExcelFileName = "DailyAttendanceReport.csv";
        // The download page gets the virtual path and the file name to offer through this session
        // object.
        Session["objExcelExportReportClass"] = objExcelExportReportClass;
        OpenNewWindow();

    }


    /// <summary>
    /// Uses ClientScript with the fixed window name popup_window, so repeated exports reuse the
    /// same browser window.
    /// </summary>
    private void OpenNewWindow()
    {
        string something = "ExcelExportReport.aspx";
        string Open = "window.open('" + something + "', 'popup_window');";
        ClientScript.RegisterStartupScript(this.GetType(), "script", Open, true);
    }

    protected void btn_Close_OnClick(object sender, EventArgs e)
    {
        // Hides the dialog on the server; the code in this class never makes it visible again.
        DailyDialog.Visible = false;
    }


    /// <summary>
    /// Ref targets filled by GetEmployeeIdsDepartmentIds. As page fields they start empty on every
    /// request.
    /// </summary>
    string EmployeeIds = "";
    string DepartmentIds = "";
    string CompanyIds = "";
    string EmployeeCodeInDevices = "";
}
