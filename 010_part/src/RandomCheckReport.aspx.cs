/*
 * Builds a "Random Check" attendance report, which for each employee-day in a date range works out
 * from that day's punch pairs whether the employee was in or out at a chosen time of day. It keeps
 * only the rows whose computed direction matches the selected direction. On the first request
 * Page_Load fills the filter lists. The Generate click validates the inputs and, if asked,
 * recalculates attendance for each employee when the month is not locked. It then builds the
 * report table, stores the data sources and header texts in Session, and registers a script that
 * opens ReportViewer.aspx in a popup. GetEmployeesIdsDepartmentIds turns the filter controls and
 * the user's own restrictions into one filter string, and both the recalculation and the report
 * data call it. The progress field is shared by both long loops so that a RadProgressArea can show
 * how far the postback has got.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using Microsoft.Reporting.WebForms;
using Telerik.Web.UI;
using Attendance = eTimeMate_Library.Attendance;

public partial class Reports_RandomCheckReport : System.Web.UI.Page
{
    /// <summary>
    /// Progress context of the current request. CalculateAttendance and
    /// getEmployeeRandomCheckDatatable both write percent, text and estimated time into it while
    /// they run.
    /// </summary>
    private RadProgressContext progress = RadProgressContext.Current;
    #region Framework Events
    protected void Page_Load(object sender, EventArgs e)
    {
        // Lists and defaults are loaded only on the first request; on postbacks the controls keep
        // their state, and reloading here would reset what the user selected.
        if (!IsPostBack)
        {
            SetLableText();
            LoadCompany();
            LoadDepartment();
            LoadCategory();
            LoadEmploymentType();
            LoadDesignation();
            LoadEmployeeLocation();

            // Both dates default to today, which already passes the Generate checks that FromDate
            // is not after ToDate and ToDate is not after today.
            dtp_FromDate.SelectedDate = DateTime.Now.Date;
            dtp_ToDate.SelectedDate = DateTime.Now.Date;
            // Disables the button in the browser and then posts back explicitly through the
            // postback reference, so the click still submits while a second click during
            // generation is blocked.
            btn_Generate.Attributes.Add("onclick", " this.disabled = true; " + ClientScript.GetPostBackEventReference(btn_Generate, null) + ";");

            // Expects Session to hold a SystemUser under "objSystemUser"; Generate and every Load
            // method read it the same way.
            SystemUser objSystemUser = Session["objSystemUser"] as SystemUser;
            //Based on the permission, Recalculation Checkbox will show or hide
            if (!Convert.ToBoolean(objSystemUser.IsAdmin) && objSystemUser.PermissionIds.IndexOf(153) < 0 /*IPT0016:Recalculation of Attendance */)
            {
                // A control with Visible false is not rendered, so these users have no
                // recalculation checkbox to tick.
                chk_IsRecalculateAttendance.Visible = false;
            }
        }
    }
    #endregion

    #region User-Defined Functions
    /// <summary>
    /// Set Text For the Labels
    /// </summary>
    private void SetLableText()
    {
        // Label captions come from the same appSettings keys that btn_Generate_OnClick passes as
        // report header parameters, so the page and the report use the same terms.
        lbl_EmployeeCode.Text = ConfigurationManager.AppSettings["EmployeeCodeCustomText"];
        lbl_EmployeeName.Text = ConfigurationManager.AppSettings["EmployeeNameCustomText"];
        // Two keys joined by a space; with EmployeeCustomText "Staff" and CategoryCustomText
        // "Category" the label reads "Staff Category".
        lbl_EmployeeCategory.Text = ConfigurationManager.AppSettings["EmployeeCustomText"] + " " + ConfigurationManager.AppSettings["CategoryCustomText"];
        lbl_EmployeeDesignation.Text = ConfigurationManager.AppSettings["EmployeeCustomText"] + " " + ConfigurationManager.AppSettings["DesignationCustomText"];
        lbl_EmploymentType.Text = ConfigurationManager.AppSettings["EmploymentTypeCustomText"];
        chk_FilterEmployee.Text = "Filter " + ConfigurationManager.AppSettings["EmployeeCustomText"];
    }

    /// <summary>
    /// Validates the inputs, optionally recalculates attendance, then builds the report data,
    /// stores it in Session and opens the viewer window.
    /// </summary>
    protected void btn_Generate_OnClick(object sender, EventArgs e)
    {
        SystemUser objSystemUser = Session["objSystemUser"] as SystemUser;
        // Checks run in order and the first failure returns with its text in lbl_Message, so
        // nothing is calculated or stored until every check passes.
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
        // The time is required because getEmployeeRandomCheckDatatable joins it to each attendance
        // date to get the instant that is tested against the punch pairs.
        if (dtp_Time.SelectedTime == null)
        {
            MessageBox("Please select the Time.");
            return;
        }
        if (dtp_FromDate.SelectedDate > dtp_ToDate.SelectedDate)
        {
            MessageBox("FromDate should not be greater than ToDate.");
            return;
        }
        // Compared at date level, so a ToDate of today passes and any later day is refused.
        if (dtp_ToDate.SelectedDate > DateTime.Now.Date)
        {
            MessageBox("ToDate should not be greater than Current Date.");
            return;
        }

        // Recalculation runs before the report data is read, so the report reflects the freshly
        // computed attendance.
        if (chk_IsRecalculateAttendance.Checked == true)
        {
            AttMonthDAL objAttMonthDAL = new AttMonthDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
            // The lock check covers the whole selected range, with both ends passed as yyyy-MM-dd
            // strings.
            bool blnIsLocked = objAttMonthDAL.IsAttendanceLocked(dtp_FromDate.SelectedDate.Value.Date.ToString("yyyy-MM-dd"), dtp_ToDate.SelectedDate.Value.Date.ToString("yyyy-MM-dd"));
            if (blnIsLocked == true)
            {
                MessageBox("Recalculation cannot occured. Since,Attendance month is locked for the selected date range");
                return;
            }
            // CalculateAttendance returns an empty string on success and a non-empty text only
            // when the filter matched no employee, which is the case this message reports.
            string status = CalculateAttendance();
            if (status != "")
            {
                MessageBox("No Employee Exists.");
                return;
            }
        }
        // A one-row header/footer table holding the report name, both range ends in dd-MMM-yyyy
        // form and the login name of the current user.
        Attendance.ReportHeaderFooterDataTable objReportHeaderFooterDataTable = new Attendance.ReportHeaderFooterDataTable();
        Attendance.ReportHeaderFooterRow objReportHeaderFooterRow = objReportHeaderFooterDataTable.NewReportHeaderFooterRow();
        objReportHeaderFooterRow.ReportName = "Random Check Report";
        objReportHeaderFooterRow.ReportFromDate = dtp_FromDate.SelectedDate.Value.ToString("dd-MMM-yyyy");
        objReportHeaderFooterRow.ReportToDate = dtp_ToDate.SelectedDate.Value.ToString("dd-MMM-yyyy");
        objReportHeaderFooterRow.LoginName = objSystemUser.LoginName;
        objReportHeaderFooterDataTable.AddReportHeaderFooterRow(objReportHeaderFooterRow);

        GlobalReportViewerClass objGlobalReportViewerClass = new GlobalReportViewerClass();
        objGlobalReportViewerClass.ReportName = "Random Check Report";
        // The report table is built here, which runs the second progress loop; the source names
        // are the dataset names the report definition is bound to.
        objGlobalReportViewerClass.ReportDataSource1 = new ReportDataSource("EmployeeInOutDuration", getEmployeeRandomCheckDatatable());
        objGlobalReportViewerClass.ReportDataSource2 = new ReportDataSource("ReportHeaderFooter", objReportHeaderFooterDataTable);
        // The selected value of rbtn_ReportFormat is passed on as the output format for the
        // viewer.
        objGlobalReportViewerClass.ReportFormat = rbtn_ReportFormat.SelectedValue;
        // Left null, so SetAllSessionParameter does not write the "objReportParameter" key.
        objGlobalReportViewerClass.objReportParameter = null;
        // Each header-text parameter carries the same appSettings term used for the page labels,
        // so the report column headers match the filter captions.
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

        SettingsDAL objSettingsDAL = new SettingsDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        string orgName = objSettingsDAL.GetSettingsScalerStr("MasterSettings", "ClientName", "");

        // Data travels through Session because the viewer is a separate page; the popup only loads
        // after this response reaches the browser, and by then Session already holds everything it
        // needs.
        SetAllSessionParameter(objGlobalReportViewerClass);
        OpenWindow();
    }
    /// <summary>
    /// Save Session's on GlobalReportViewer Class
    /// </summary>
    /// <param name="objGlobalReportViewerClass"></param>
    private void SetAllSessionParameter(GlobalReportViewerClass objGlobalReportViewerClass)
    {
        // A DataView is copied into a DataTable through ToTable before it is stored; any other
        // value is stored as it is, which is the case for the typed table built here.
        Session["ReportDataSource1Name"] = objGlobalReportViewerClass.ReportDataSource1.Name;
        if (objGlobalReportViewerClass.ReportDataSource1.Value is DataView)
        {
            Session["ReportDataSource1Value"] = (objGlobalReportViewerClass.ReportDataSource1.Value as DataView).ToTable();
        }
        else
        {
            Session["ReportDataSource1Value"] = objGlobalReportViewerClass.ReportDataSource1.Value;
        }
        // The second source and each parameter are written only when set, so a key skipped here
        // keeps whatever value the session already held.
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
    /// Open New Window
    /// </summary>
    private void OpenWindow()
    {
        // Opens the relative URL ReportViewer.aspx in a window named popup_window; reusing the
        // name makes repeated generates load into the same window. The script key "script" lets it
        // register once per page type.
        string page = "ReportViewer.aspx";
        string s = "window.open('" + page + "', 'popup_window');";
        ClientScript.RegisterStartupScript(GetType(), "script", s, true);
    }

    /// <summary>
    /// Calculate Attendance
    /// </summary>
    /// <returns></returns>
    public string CalculateAttendance()
    {
        // Entry 0 is the CSV of employee ids, entry 1 the CSV of department ids and entry 2 the
        // regShiftIds value, which is passed straight to the CalculateAttendance constructor.
        string[] arrEmployeeIdsDepartmentIds = GetEmployeesIdsDepartmentIds();
        string csvEmployeeIds = arrEmployeeIdsDepartmentIds[0];
        // With no matching employee it returns early, before any progress value is touched.
        if (csvEmployeeIds == "")
        {
            return "No Employee exists.";
        }
        string csvDepartmentIds = arrEmployeeIdsDepartmentIds[1];

        // The range is widened to whole days, from 00:00 on FromDate to 23:59 on ToDate.
        string strFromDate = dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 00:00";
        string strToDate = dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 23:59";
        CalculateAttendance objCalculatesAttendance = new CalculateAttendance(strFromDate, strToDate, csvDepartmentIds, csvEmployeeIds, "SmartOfficeWeb", arrEmployeeIdsDepartmentIds[2], "", null, HttpContext.Current.Session["objSystemUser"] as SystemUser);

        // There is a single primary operation, so the primary bar is fixed at 100% and the
        // secondary bar tracks employees.
        progress.PrimaryTotal = 1; // Primary Operations Count = 1
        progress.PrimaryValue = 1; // Current Primary Operation = 1
        progress.PrimaryPercent = 100; // Current Primary Percent = 100%

        double intCounter = 0;
        // Each employee is recalculated over the whole range in one call, so progress advances
        // once per employee.
        foreach (string empId in csvEmployeeIds.Split(','))
        {
            DateTime dtt = Convert.ToDateTime(strFromDate);
            // Stops the per-employee work when the browser is no longer connected.
            if (!Response.IsClientConnected)
            {
                Response.End();
                btn_Generate.Enabled = true;
                break;
            }

            // Every employee gets the same widened from/to strings, with the last argument false.
            objCalculatesAttendance.CalculateEmployeeAttendance(strFromDate, strToDate, empId, false);

            dtt = dtt.AddDays(1);
            intCounter++; // Secondary Operations increased
            // Find percent completion of Secondary Operations
            int percent = (int)(intCounter / csvEmployeeIds.Split(',').Length * 100);
            // Set Secondary Operations Percentage
            progress.SecondaryPercent = percent;
            // Set SecondaryText
            progress.CurrentOperationText = "Calculating Attendance.." + percent.ToString() + " %";
            // Set Estimated Time remaining
            progress.TimeEstimated = (100 - percent) * 100;
        }
        // Done,set OperationComplete
        progress.OperationComplete = true;
        // The empty string tells btn_Generate_OnClick that recalculation succeeded.
        return "";
    }
    /// <summary>
    /// Get EmployeeInOutDuration
    /// </summary>
    /// <returns></returns>
    public Attendance.EmployeeInOutDurationDataTable getEmployeeRandomCheckDatatable()
    {
        // Runs the employee filter again, independently of recalculation. With no match, "0" keeps
        // the IN list valid, so it matches only an EmployeeId of 0.
        string empIds = GetEmployeesIdsDepartmentIds()[0];
        if (empIds == "")
        {
            empIds = "0";
        }
        // The condition text carries #-delimited dates and its own order by. Rows come sorted by
        // employee and then date, so the report lists each employee's days together.
        string filterCriteria = "AttendanceLogs.EmployeeId in(" + empIds + ")";

        filterCriteria += " and AttendanceDate" + " between #" + dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + "# and #" + dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + "# order by AttendanceLogs.EmployeeId,AttendanceDate";

        DataGridDAL objDataGridDAL = new DataGridDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);

        Attendance.EmployeeInOutDurationDataTable objAttendanceDataTable = new Attendance.EmployeeInOutDurationDataTable();
        // Each returned row is read below for AttendanceDate, the employee, category, company and
        // department names, StatusCode and ReportPunchRecords.
        System.Data.DataTable fillDataTable = objDataGridDAL.getDataGridRecords("AttendanceLogs", filterCriteria, dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd"), dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd"));
        double intCounter = 0;
        // Resets the secondary bar left at 100% by the recalculation loop before this second pass
        // starts.
        progress.SecondaryPercent = 0;
        RadProgressArea1.HeaderText = "Collecting.... Report Data";
        foreach (System.Data.DataRow drRow in fillDataTable.Rows)
        {
            Attendance.EmployeeInOutDurationRow objAttendanceRow = objAttendanceDataTable.NewEmployeeInOutDurationRow();
            // The instant to test is the row's date with the selected time; a time of 09:30 gives
            // 09:30 on that attendance day.
            DateTime fromTime = Convert.ToDateTime(Convert.ToDateTime(drRow["AttendanceDate"]).ToString("yyyy-MM-dd") + " " + dtp_Time.SelectedTime);
            // The selected direction is compared with the computed "in" or "out" using Equals, so
            // a row is kept only on an exact, case-sensitive match.
            string PunchDirection = drp_PunchDirection.Text;
            objAttendanceRow.AttendanceDate = Convert.ToDateTime(drRow["AttendanceDate"]).ToString("dd-MMM-yyyy");
            objAttendanceRow.EmployeeCode = drRow["EmployeeCode"].ToString();
            objAttendanceRow.EmployeeName = drRow["EmployeeName"].ToString();
            objAttendanceRow.CategorySName = drRow["CategorySName"].ToString();
            // The logo path is built from the application base directory, the "Company Logos"
            // folder and the company short name plus ".jpg", prefixed with "File:" so the report
            // can load it as an external image.
            objAttendanceRow.CompanyLogo = "File:\\\\" + AppDomain.CurrentDomain.BaseDirectory + "Company Logos\\" + drRow["CompanySName"].ToString() + ".jpg";
            objAttendanceRow.DepartmentSName = drRow["DepartmentSName"].ToString();
            objAttendanceRow.CompanyFName = drRow["CompanyFName"].ToString();
            objAttendanceRow.PunchRecords = drRow["ReportPunchRecords"].ToString();
            string Punchdirections = drRow["PunchDirections"].ToString();
            string statuscode = drRow["StatusCode"].ToString();
            // Only rows whose status code contains a P in either case are tested; the others are
            // never added to the table but still count towards progress.
            if (statuscode.Contains("p") || statuscode.Contains("P"))
            {
                List<DateTime> lstInOutDate = new List<DateTime>();
                // Punch records are comma-separated times marked "(in)" or "(out)". For each out
                // entry the loop scans back from it to the nearest in entry and adds both as a
                // pair. "08:00(in),12:00(out),13:00(in),17:00(out)" gives (08:00,12:00) and
                // (13:00,17:00). An out with no earlier in adds nothing, and two outs after one in
                // both pair with that same in.
                if (objAttendanceRow.PunchRecords != "")
                {
                    for (int i = 0; i < objAttendanceRow.PunchRecords.Split(',').Length; i++)
                    {
                        if (objAttendanceRow.PunchRecords.Split(',')[i].ToString().Contains("out"))
                        {
                            for (int j = i; j >= 0; j--)
                            {
                                if (objAttendanceRow.PunchRecords.Split(',')[j].ToString().Contains("in"))
                                {
                                    string InTime = objAttendanceRow.PunchRecords.Split(',')[j].ToString().Replace("(in)", "").Replace("(out)", "");
                                    string OutTime = objAttendanceRow.PunchRecords.Split(',')[i].ToString().Replace("(in)", "").Replace("(out)", "");
                                    // Both times are placed on the row's date, with AttendanceDate
                                    // turned back from dd-MMM-yyyy into yyyy-MM-dd, so each pair
                                    // sits at an even index followed by an odd one.
                                    lstInOutDate.Add(Convert.ToDateTime(Convert.ToDateTime(objAttendanceRow.AttendanceDate).ToString("yyyy-MM-dd") + " " + InTime));
                                    lstInOutDate.Add(Convert.ToDateTime(Convert.ToDateTime(objAttendanceRow.AttendanceDate).ToString("yyyy-MM-dd") + " " + OutTime));
                                    break;
                                }
                            }
                        }
                    }
                }
                // Defaults to out and becomes in when the test instant falls inside any pair, ends
                // included. With the pairs above, 10:00 gives in and 12:30 gives out, and a P day
                // with no punch records gives out.
                string punchDir = "out";
                for (int k = 1; k < lstInOutDate.Count; k += 2)
                {
                    if (fromTime >= lstInOutDate[k - 1] && fromTime <= lstInOutDate[k])
                    {
                        punchDir = "in";
                    }
                }
                // The row joins the report only when the computed direction equals the selected
                // one.
                if (punchDir.Equals(PunchDirection))
                {
                    objAttendanceDataTable.AddEmployeeInOutDurationRow(objAttendanceRow);
                }
            }
            // Progress counts every fetched row, skipped ones included, so the bar reaches 100% at
            // the last row.
            intCounter++; // Secondary Operations increased
            // Find percent completion of Secondary Operations
            int percent = (int)(intCounter / fillDataTable.Rows.Count * 100);
            // Set Secondary Operations Percentage
            progress.SecondaryPercent = percent;
            // Set SecondaryText
            progress.CurrentOperationText = "Collecting Report Data.." + percent.ToString() + " %";
            // Set Estimated Time remaining
            progress.TimeEstimated = (100 - percent) * 100;
        }
        progress.CurrentOperationText = "Generating Report…Please Wait….";
        RadProgressContext.Current.OperationComplete = true;
        return objAttendanceDataTable;
    }
    /// <summary>
    /// Get Employee Ids from the filter
    /// </summary>
    /// <returns></returns>
    public string[] GetEmployeesIdsDepartmentIds()
    {
        EmployeeDAL employeeDAL = new EmployeeDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);

        employeeDAL.IsSpecialCharacterExists_Reports(txt_EmployeeCode.Text.Trim(), txt_EmployeeName.Text.Trim(), drp_Category.SelectedValue.ToString(), drp_Designation.SelectedValue.ToString(), drp_Location.SelectedValue.ToString(), drp_EmploymentType.SelectedValue.ToString());

        // Three entries: employee ids, department ids and regShiftIds, in the order that both
        // callers index them.
        string[] returnString = new string[3];
        string Filter = "";
        string EmpIds = "", DeptIds = "", EmpShiftRegShift = "";
        // Employee conditions are added only when chk_FilterEmployee is checked. They are grouped
        // in parentheses closed by EmployeeId>0, so with nothing entered the group is just "(
        // EmployeeId>0) and ".
        if (chk_FilterEmployee.Checked)
        {
            Filter = "(";
            if (txt_EmployeeCode.Text.Trim() != "")
            {
                // chk_IsExcat switches between an exact code match and a substring match built
                // with like and %.
                if (chk_IsExcat.Checked)
                {
                    // Single quotes in the typed value are doubled so they stay inside the quoted
                    // literal.
                    Filter = Filter + " EmployeeCode='" + txt_EmployeeCode.Text.Trim().Replace("'", "''") + "' and ";
                }
                else
                {
                    Filter = Filter + " EmployeeCode like '%" + txt_EmployeeCode.Text.Trim().Replace("'", "''") + "%' and ";
                }
            }
            if (txt_EmployeeName.Text.Trim() != "")
            {
                Filter = Filter + " EmployeeName like '%" + txt_EmployeeName.Text.Trim().Replace("'", "''") + "%' and ";
            }
            // Category is compared as an integer and the other dropdowns as strings; in all of
            // them "0" means no selection.
            if (Convert.ToInt32(drp_Category.SelectedValue) != 0)
            {
                Filter = Filter + " CategoryId=" + drp_Category.SelectedValue + " and ";
            }
            if (drp_Designation.SelectedValue != "0")
            {
                Filter = Filter + " Designation='" + drp_Designation.SelectedValue.Replace("'", "''") + "' and ";
            }
            if (drp_Location.SelectedValue != "0")
            {
                Filter = Filter + " Location='" + drp_Location.SelectedValue.Replace("'", "''") + "' and ";
            }
            if (drp_EmploymentType.SelectedValue != "0")
            {
                Filter = Filter + " EmployementType='" + drp_EmploymentType.SelectedValue.Replace("'", "''") + "' and ";
            }

            Filter += " EmployeeId>0) and ";//calculate only for the valid employees
        }
        // Always added, even without employee filtering: it keeps only employees whose DOR is on
        // or after ToDate.
        Filter = Filter + " DOR>=#" + dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + "# and ";
        SystemUser objSystemUser = HttpContext.Current.Session["objSystemUser"] as SystemUser;

        // Checked departments are built as "3,7," and closed with "0)", giving "in (3,7,0)", so
        // the trailing comma needs no trimming; the condition is added only when at least one item
        // is checked.
        if (chk_IsCustomFilter.Checked)
        {
            string departmentIds = "";
            List<Int32> checkedIds = lst_Department.Items.Where(checkedItem => checkedItem.Checked).Select(checkedItem => Convert.ToInt32(checkedItem.Value)).ToList();
            foreach (Int32 id in checkedIds)
            {
                departmentIds = departmentIds + id + ",";
            }
            if (!string.IsNullOrWhiteSpace(departmentIds))
            {
                Filter += "Employees.DepartmentId in (";
                Filter += departmentIds;
                Filter += "0) and ";
            }
        }
        // Non-admins are also limited to their own department ids, then their company ids, then
        // their location ids; admins skip all three restrictions.
        if (!Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            if (!string.IsNullOrWhiteSpace(objSystemUser.DepartmentIds))
                Filter = Filter + " (Employees.DepartmentId in (" + objSystemUser.DepartmentIds + ")) and ";
        }

        if (chk_IsCustomFilter.Checked)
        {
            string companyIds = "";
            List<Int32> checkedIds = lst_company.Items.Where(checkedItem => checkedItem.Checked).Select(checkedItem => Convert.ToInt32(checkedItem.Value)).ToList();
            foreach (Int32 id in checkedIds)
            {
                companyIds = companyIds + id + ",";
            }
            if (!string.IsNullOrWhiteSpace(companyIds))
            {
                Filter += "CompanyId in (";
                Filter += companyIds;
                Filter += "0) and ";
            }
        }
        if (!Convert.ToBoolean(objSystemUser.IsAdmin) && objSystemUser.strCompanyIds != "")
        {
            Filter += " (CompanyId in (" + objSystemUser.strCompanyIds + ")) and ";
        }
        // The user's location limit applies only while the location dropdown is left at "0".
        if (drp_Location.SelectedValue == "0" && !Convert.ToBoolean(objSystemUser.IsAdmin) && !string.IsNullOrWhiteSpace(objSystemUser.LocationIds))
        {
            Filter = Filter + " (Employees.Location in (" + objSystemUser.LocationIds + ")) and ";
        }
        // Every condition ends in "and ", so the text is cut at its last "and", leaving only a
        // trailing space; the DOR condition means the filter is never empty here.
        if (Filter != "" && Filter.EndsWith("and "))
        {
            Filter = Filter.Remove(Filter.LastIndexOf("and"));
        }

        EmployeeDAL objEmployeeDAL = new EmployeeDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        string regShiftIds = "";
        // The DAL fills all three values through ref. Id lists may end in a comma, which is
        // trimmed below, so "12,15," becomes "12,15".
        objEmployeeDAL.GetEmployeeIdsDepartmentIds(Filter, ref EmpIds, ref DeptIds, ref regShiftIds);
        if (DeptIds != "" && DeptIds.EndsWith(","))
        {
            DeptIds = DeptIds.Remove(DeptIds.LastIndexOf(","));
        }
        if (EmpIds != "" && EmpIds.EndsWith(","))
        {
            EmpIds = EmpIds.Remove(EmpIds.LastIndexOf(","));
        }
        returnString[0] = EmpIds;
        returnString[1] = DeptIds;
        returnString[2] = regShiftIds;
        return returnString;
    }

    /// <summary>
    /// Load Company
    /// </summary>
    private void LoadCompany()
    {
        // The company list is limited to the user's company ids, with the first column as value
        // and the second as text; LoadDepartment follows the same pattern.
        ListDAL objListDAL = new ListDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        System.Data.DataTable dtList = objListDAL.GetItems_ListBox_DataTable("Company", false, (Session["objSystemUser"] as SystemUser).strCompanyIds);
        lst_company.DataSource = dtList;
        lst_company.DataValueField = dtList.Columns[0].ToString();
        lst_company.DataTextField = dtList.Columns[1].ToString();
        lst_company.DataBind();
    }
    /// <summary>
    /// Load Department
    /// </summary>
    private void LoadDepartment()
    {
        ListDAL objListDAL = new ListDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        System.Data.DataTable dtList = objListDAL.GetItems_ListBox_DataTable("Department", false, (Session["objSystemUser"] as SystemUser).strCompanyIds);
        lst_Department.DataSource = dtList;
        lst_Department.DataValueField = dtList.Columns[0].ToString();
        lst_Department.DataTextField = dtList.Columns[1].ToString();
        lst_Department.DataBind();
    }
    /// <summary>
    /// Load Category
    /// </summary>
    private void LoadCategory()
    {
        ListDAL objListDAL = new ListDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        // ListDAL fills the combo box directly; GetEmployeesIdsDepartmentIds later reads its
        // SelectedValue, where "0" means no category filter.
        objListDAL.GetItems_ComboBox("Category", drp_Category, "", true, (Session["objSystemUser"] as SystemUser).strCompanyIds , false , false);
    }
    /// <summary>
    /// Load EmploymentType
    /// </summary>
    private void LoadEmploymentType()
    {
        ListDAL objListDAL = new ListDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        objListDAL.GetItems_ComboBox("EmploymentType", drp_EmploymentType, "", true, (Session["objSystemUser"] as SystemUser).strCompanyIds , false , false);
    }
    /// <summary>
    /// Load Designation
    /// </summary>
    private void LoadDesignation()
    {
        ListDAL objListDAL = new ListDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        objListDAL.GetItems_ComboBox("EmployeeDesignation", drp_Designation, "", true, (Session["objSystemUser"] as SystemUser).strCompanyIds , false , false);
    }
    /// <summary>
    /// Load EmployeeLocation
    /// </summary>
    private void LoadEmployeeLocation()
    {
        ListDAL objListDAL = new ListDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        objListDAL.GetItems_ComboBox("EmployeeLocation", drp_Location, "", true, (Session["objSystemUser"] as SystemUser).strCompanyIds, false , false); 
    }

    /// <summary>
    /// Message Box 
    /// </summary>
    /// <param name="str"></param>
    private void MessageBox(string str)
    {
        // Shows validation text inline in lbl_Message on the page rather than in a browser dialog.
        lbl_Message.Text = str;
    }

    #endregion
    protected void btn_Close_OnClick(object sender, EventArgs e)
    {
        // Registers a function on Sys.Application load that finds RandomCheckDialog by its
        // ClientID, closes it and then unregisters itself, so the close runs once; ScriptManager
        // registration lets this also run after a partial postback.
        string strCloseRadWindow = "function f(){$find(\"" + RandomCheckDialog.ClientID + "\").close(); Sys.Application.remove_load(f);}Sys.Application.add_load(f);";
        ScriptManager.RegisterStartupScript(Page, Page.GetType(), "ShowRadWindow", strCloseRadWindow, true);
    }
} // End Class
