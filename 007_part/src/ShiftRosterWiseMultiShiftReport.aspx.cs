/*
 * Builds a per-employee multi-shift attendance summary for a date range of up to 31 days and
 * passes it to a separate viewer page. Page_Load fills the filter controls. The Generate click
 * then turns those filters into an employee id list through
 * GetEmployeesIdsDepartmentIdsforMultishift, checks the inputs and can recalculate attendance
 * first. It then builds report rows in LoadShiftRosterWiseDailyAttendanceDatatable, copies the
 * data and parameters into Session and opens ReportViewer.aspx in a popup. While building rows it
 * also keeps, in ViewState, the employees under a percentage threshold; the Send click texts those
 * employees through a templated HTTP URL and logs each result.
 */
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using Telerik.Web.UI;
using Telerik.Web.UI.Upload;
using eTimeMate_Library;
using eTimeMate_Library.Data_Access_Layler;
using eTimeMate_Library.ClassObj;
using static eTimeMate_Library.Attendance;
using System.Net;

public partial class Reports_ShiftRosterWiseMultiShiftReport : System.Web.UI.Page
{
    /// <summary>
    /// Progress context for the current request. The row builder and the attendance recalculation
    /// write the secondary percent, operation text and time estimate to it, and RadProgressArea1
    /// shows them while the postback runs.
    /// </summary>
    RadProgressContext progress = RadProgressContext.Current;

    /// <summary>
    /// Fills the filters and defaults only on the first request; on postbacks the controls keep the
    /// user's choices through view state.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            SetLableText();

            LoadCompany();
            LoadDepartment();
            LoadCategory();
            LoadEmploymentType();
            LoadDesignation();
            LoadEmployeeLocation();
            // Both dates default to today, which passes every date check in the Generate handler
            // (From <= To <= today).
            dtp_FromDate.SelectedDate = DateTime.Now.Date;
            dtp_ToDate.SelectedDate = DateTime.Now.Date;
            // The client script disables the button and then posts back explicitly through the
            // button's postback reference, so repeat clicks are blocked while the server click
            // event still fires.
            btn_Generate.Attributes.Add("onclick", " this.disabled = true; " +  ClientScript.GetPostBackEventReference(btn_Generate, null) + ";");
        }
    }

    /// <summary>
    /// Label captions come from appSettings so the page uses the deployment's own terms; a missing
    /// key reads as null and leaves only the other text, e.g. "Filter " alone.
    /// </summary>
    private void SetLableText()
    {
        lbl_EmployeeCode.Text = ConfigurationManager.AppSettings["EmployeeCodeCustomText"];
        lbl_EmployeeName.Text = ConfigurationManager.AppSettings["EmployeeNameCustomText"];
        lbl_EmployeeCategory.Text = ConfigurationManager.AppSettings["EmployeeCustomText"] + " " + ConfigurationManager.AppSettings["CategoryCustomText"];
        lbl_EmployeeDesignation.Text = ConfigurationManager.AppSettings["EmployeeCustomText"] + " " + ConfigurationManager.AppSettings["DesignationCustomText"];
        lbl_EmploymentType.Text = ConfigurationManager.AppSettings["EmploymentTypeCustomText"];
        chk_IsFilterCompany.Text = "Filter " + ConfigurationManager.AppSettings["CompanyCustomText"];
        chk_IsFilterDepartment.Text = "Filter " + ConfigurationManager.AppSettings["DepartmentCustomText"];
    }

    /// <summary>
    /// Validates the filters and dates, optionally recalculates, builds the rows and hands
    /// everything to the viewer popup. Each failed check writes a message to lbl_Message and
    /// returns before any report work starts.
    /// </summary>
    protected void btn_Generate_OnClick(object sender, EventArgs e)
    {
        DataGridDAL objDAL = new DataGridDAL((TenantDbContext)null, HttpContext.Current.Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);
        WorkDurationDataTable objworkdurtable = new WorkDurationDataTable();
        eTimeMate_Library.ClassObj.SystemUser objLogin = Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser;
        // Element 0 is the comma-separated employee id list and element 1 the department id list,
        // both already stripped of a trailing comma.
        string[] strEmp = GetEmployeesIdsDepartmentIdsforMultishift();

        string strEmpId = strEmp[0];
        if (strEmpId.EndsWith(","))
        {
            strEmpId = strEmpId.Remove(strEmpId.LastIndexOf(','));
        }

        // An empty id list would produce "in()" in the filters below, so the handler stops here.
        if (strEmpId == "" || strEmpId == null)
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
        if (strEmpId == "" || strEmpId == null)
        {
            MessageBox("No Employee exists.");
            return;
        }
        // Only the date parts are compared, so times on the pickers do not matter.
        if (dtp_FromDate.SelectedDate.Value.Date > dtp_ToDate.SelectedDate.Value.Date)
        {
            MessageBox("From Date should not be greater than To Date.");
            return;
        }
        // The range may end today at the latest.
        if (dtp_ToDate.SelectedDate.Value.Date > DateTime.Now.Date)
        {
            MessageBox("To Date should not be greater than Current Date.");
            return;
        }

        // Caps the range at a day difference of 31 from the library's DateDiff.
        if (eTimeMate_Library.CommonFunction.DateDiff(eTimeMate_Library.DateInterval.Day, dtp_FromDate.SelectedDate.Value, dtp_ToDate.SelectedDate.Value) > 31)
        {
            MessageBox("This report can be generated for maximum 31 days.");
            return;
        }

        // Recalculation runs before the logs are read, so the report reflects the fresh values;
        // CalculateAttendance clears this checkbox afterwards.
        if (chk_IsRecalculateAttendance.Checked)
        {
            CalculateAttendance();
        }

        // Both dates are formatted yyyy-MM-dd inside # delimiters, and the between covers both end
        // dates. The expression carries its own order by clause, so rows come back grouped by
        // employee and then by date.
        string MultiShiftAttendanceLogs_AttClaculationFilterExpression = "MultiShiftAttendanceLogs.EmployeeId in(" + strEmpId + ") and AttendanceDate between #" + dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + "# and #" + dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " #" + " order by MultiShiftAttendanceLogs.EmployeeId,AttendanceDate";
        string Employee_filterExpression = "EmployeeId in(" + strEmpId + ")";

        // No rows means none of the selected employees sit in a multi-shift group whose shift id
        // list is set.
        ShiftGroupWise_DailyAttendanceReportDataTable newds = LoadShiftRosterWiseDailyAttendanceDatatable(MultiShiftAttendanceLogs_AttClaculationFilterExpression,Employee_filterExpression);
        if (newds.Rows.Count == 0)
        {
            MessageBox("This Report is only for the Employees whose MultiShift Group is assigned.");
            return;
        }
        // The data source names are the dataset names the report binds: the attendance rows and a
        // single header/footer row.
        GlobalReportViewerClass objGlobalReport = new GlobalReportViewerClass();
        objGlobalReport.ReportDataSource1 = new Microsoft.Reporting.WebForms.ReportDataSource("ShiftGroupWise_DailyAttendanceReport", newds);

        string ReportName = "";
        ReportName = "Shift Group Wise Report";

        // One header/footer row carries the report name, both dates as dd-MMM-yyyy and the login
        // name of the session user.
        ReportHeaderFooterDataTable objReportHeaderFooter = new ReportHeaderFooterDataTable();
        ReportHeaderFooterRow objReportHeaderFooterRow = objReportHeaderFooter.NewReportHeaderFooterRow();
        objReportHeaderFooterRow.ReportName = ReportName;
        objReportHeaderFooterRow.ReportFromDate = dtp_FromDate.SelectedDate.Value.ToString("dd-MMM-yyyy"); 
        objReportHeaderFooterRow.ReportToDate = dtp_ToDate.SelectedDate.Value.ToString("dd-MMM-yyyy");
        objReportHeaderFooterRow.LoginName = objLogin.LoginName;
        objReportHeaderFooter.AddReportHeaderFooterRow(objReportHeaderFooterRow);
        objGlobalReport.ReportDataSource2 = new Microsoft.Reporting.WebForms.ReportDataSource("ReportHeaderFooter", objReportHeaderFooter);

        objGlobalReport.ReportName = ReportName;

        // Each column caption is passed as a report parameter taken from the same appSettings keys
        // as the page labels, so the report and the page use matching terms.
        Microsoft.Reporting.WebForms.ReportParameter RpEmployeeHeaderText = new Microsoft.Reporting.WebForms.ReportParameter("RpEmployeeHeaderText", ConfigurationManager.AppSettings["EmployeeCustomText"]);
        objGlobalReport.RpEmployeeHeaderText = RpEmployeeHeaderText;
        Microsoft.Reporting.WebForms.ReportParameter RpEmpCodeHeaderText = new Microsoft.Reporting.WebForms.ReportParameter("RpEmpCodeHeaderText", ConfigurationManager.AppSettings["EmployeeCodeCustomText"]);
        objGlobalReport.RpEmpCodeHeaderText = RpEmpCodeHeaderText;
        Microsoft.Reporting.WebForms.ReportParameter RpEmpNameHeaderText = new Microsoft.Reporting.WebForms.ReportParameter("RpEmpNameHeaderText", ConfigurationManager.AppSettings["EmployeeNameCustomText"]);
        objGlobalReport.RpEmpNameHeaderText = RpEmpNameHeaderText;
        Microsoft.Reporting.WebForms.ReportParameter RpCompanyHeaderText = new Microsoft.Reporting.WebForms.ReportParameter("RpCompanyHeaderText", ConfigurationManager.AppSettings["CompanyCustomText"]);
        objGlobalReport.RpCompanyHeaderText = RpCompanyHeaderText;
        Microsoft.Reporting.WebForms.ReportParameter RpDepartmentHeaderText = new Microsoft.Reporting.WebForms.ReportParameter("RpDepartmentHeaderText", ConfigurationManager.AppSettings["DepartmentCustomText"]);
        objGlobalReport.RpDepartmentHeaderText = RpDepartmentHeaderText;
        Microsoft.Reporting.WebForms.ReportParameter RpCategoryHeaderText = new Microsoft.Reporting.WebForms.ReportParameter("RpCategoryHeaderText", ConfigurationManager.AppSettings["CategoryCustomText"]);
        objGlobalReport.RpCategoryHeaderText = RpCategoryHeaderText;
        Microsoft.Reporting.WebForms.ReportParameter RpGradeHeaderText = new Microsoft.Reporting.WebForms.ReportParameter("RpGradeHeaderText", ConfigurationManager.AppSettings["GradeCustomText"]);
        objGlobalReport.RpGradeHeaderText = RpGradeHeaderText;
        Microsoft.Reporting.WebForms.ReportParameter RpTeamHeaderText = new Microsoft.Reporting.WebForms.ReportParameter("RpTeamHeaderText", ConfigurationManager.AppSettings["TeamCustomText"]);
        objGlobalReport.RpTeamHeaderText = RpTeamHeaderText;
        Microsoft.Reporting.WebForms.ReportParameter RpEmploymentTypeHeaderText = new Microsoft.Reporting.WebForms.ReportParameter("RpEmploymentTypeHeaderText", ConfigurationManager.AppSettings["EmploymentTypeCustomText"]);
        objGlobalReport.RpEmploymentTypeHeaderText = RpEmploymentTypeHeaderText;
        Microsoft.Reporting.WebForms.ReportParameter RpDesignationHeaderText = new Microsoft.Reporting.WebForms.ReportParameter("RpDesignationHeaderText", ConfigurationManager.AppSettings["DesignationCustomText"]);
        objGlobalReport.RpDesignationHeaderText = RpDesignationHeaderText;

        // The threshold is 0 unless the box is ticked and the text is non-empty; text that is not
        // an integer makes Convert.ToInt32 throw a FormatException.
        int Percentage = 0;
        if (chk_PresentPercetage.Checked && txt_PresentPercent.Text != "")
            Percentage = Convert.ToInt32(txt_PresentPercent.Text);

        Microsoft.Reporting.WebForms.ReportParameter RpPercentageText = new Microsoft.Reporting.WebForms.ReportParameter("RpPercentageText", Percentage.ToString());
        objGlobalReport.RpPercentageText = RpPercentageText;

        objGlobalReport.ReportFormat = rbtn_ReportFormat.SelectedValue;
        objGlobalReport.objReportParameterList = null;

        // Marks the progress operation finished so the progress area stops showing the collection
        // step.
        progress.OperationComplete = true;
        SettingsDAL objsettingDAL = new SettingsDAL((TenantDbContext)null, HttpContext.Current.Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);
        string ClientName = objsettingDAL.GetSettingsScalerStr("MasterSettings", "ClientName", string.Empty);
        // The Session must be filled before the popup is opened, because OpenWindow only gives the
        // URL and all report content travels through these Session keys.
        SetAllSessionParameter(objGlobalReport);
        OpenWindow();
    }

    /// <summary>
    /// Copies the report pieces into fixed Session keys. A DataView is turned into a DataTable with
    /// ToTable, so a plain table is stored. The second source and each parameter are written only
    /// when not null, so a null entry leaves whatever an earlier report stored under that key.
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
    /// Reads the filtered attendance logs and employees, plus all groups and all shifts. It then
    /// builds one row per employee of each group and, for each shift in the group's list, counts
    /// the days attended and the attendance percentage. As a side effect it stores, in ViewState,
    /// the employees whose percentage for any shift is at or below the threshold, for later SMS.
    /// </summary>
    public ShiftGroupWise_DailyAttendanceReportDataTable LoadShiftRosterWiseDailyAttendanceDatatable(string MultiShiftAttendanceLogs_AttClaculationFilterExpression,string Employee_filterExpression)
    {
        ShiftGroupWise_DailyAttendanceReportDataTable newds = new ShiftGroupWise_DailyAttendanceReportDataTable();
        DataGridDAL objDAL = new DataGridDAL((TenantDbContext)null, HttpContext.Current.Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);
        DataTable dt = objDAL.getDataGridRecords("MultiShiftAttendanceLogs_AttClaculation", MultiShiftAttendanceLogs_AttClaculationFilterExpression, "", "", "");
        DataTable dt1 = objDAL.getDataGridRecords("MultiShiftEmployees", Employee_filterExpression, "", "", "");
        DataTable dt2 = objDAL.getDataGridRecords("MultiShiftGroup", "", "", "", "");
        DataTable dt3 = objDAL.getDataGridRecords("MultiShift", "", "", "", "");

        // Holds the employees to text, with their contact number and the comma-separated codes of
        // the shifts where they fell at or below the threshold.
        DataTable ObjSendSMSdatatable = new DataTable();
        ObjSendSMSdatatable.Columns.Add("EmployeeCode");
        ObjSendSMSdatatable.Columns.Add("EmployeeName");
        ObjSendSMSdatatable.Columns.Add("ContactNo");
        ObjSendSMSdatatable.Columns.Add("LessPercentageSubjects");

        // k counts the groups processed so far and drives the secondary percent.
        double k = 0;
        ((ProgressData)this.progress).SecondaryPercent = 0;
        this.RadProgressArea1.HeaderText = "Collecting.... Report Data";

        foreach (DataRow dr2 in dt2.Rows)
        {

            // Groups with an empty shift id list are skipped, but they still advance the progress
            // count below.
            string strShiftId = dr2["ShiftIds"].ToString();
            if (strShiftId != "")
            {
                // The stored list has a leading character and a trailing comma, which are removed:
                // ",3,7," becomes "3,7," and then "3,7".
                strShiftId = strShiftId.Remove(0, 1);
                strShiftId = strShiftId.Remove(strShiftId.LastIndexOf(','));
                string[] strsplitShiftId = strShiftId.Split(',');

                string strSubjectsToSend = "";
                // Only employees returned by the employee filter and assigned to this group get a
                // row.
                DataRow[] drEmpRow = dt1.Select("MultiShiftGroupId=" + dr2["MultiShiftGroupId"].ToString());
                foreach (DataRow dr1 in drEmpRow)
                {
                    strSubjectsToSend = "";
                    // All attendance log rows of this employee in the date range.
                    DataRow[] drRow = dt.Select("EmployeeId=" + dr1["EmployeeId"].ToString());
                    ShiftGroupWise_DailyAttendanceReportRow NewRow = newds.NewShiftGroupWise_DailyAttendanceReportRow();
                    NewRow.EmployeeCode = dr1["EmployeeCode"].ToString();
                    NewRow.EmployeeName = dr1["EmployeeName"].ToString();
                    NewRow.Designation = dr1["Designation"].ToString();
                    NewRow.EmployementType = dr1["EmployementType"].ToString();
                    NewRow.Location = dr1["Location"].ToString();
                    NewRow.Grade = dr1["Grade"].ToString();
                    NewRow.Team = dr1["Team"].ToString();
                    NewRow.CompanyFName = dr1["CompanyFName"].ToString();
                    NewRow.DepartmentSName = dr1["DepartmentSName"].ToString();
                    // The nine shift code columns start empty, so slots beyond the group's shift
                    // count show blank in the report.
                    NewRow.MultiShift1 = "";
                    NewRow.MultiShift2 = "";
                    NewRow.MultiShift3 = "";
                    NewRow.MultiShift4 = "";
                    NewRow.MultiShift5 = "";
                    NewRow.MultiShift6 = "";
                    NewRow.MultiShift7 = "";
                    NewRow.MultiShift8 = "";
                    NewRow.MultiShift9 = "";
                    // The denominator for the percentages: this employee's log days that are
                    // neither weekly off nor holiday.
                    int EmpTotal = dt.Select("EmployeeId=" + dr1["EmployeeId"].ToString() + " and WeeklyOff=0 and Holiday=0").Count();
                    // Position i in the group's list decides which numbered column (i + 1)
                    // receives the shift's figures.
                    for (int i = 0; i <= strsplitShiftId.Length - 1; i++)
                    {
                        int AttendCount = 0;
                        foreach (DataRow dr in drRow)
                        {
                            // A day counts once if any of its nine shift slots holds this shift id
                            // with status code "P".
                            if ((
                                 (dr["MultiShiftId1"].ToString() == strsplitShiftId[i].ToString() && dr["MultiShift1StatusCode"].ToString() == "P") ||
                                 (dr["MultiShiftId2"].ToString() == strsplitShiftId[i].ToString() && dr["MultiShift2StatusCode"].ToString() == "P") ||
                                (dr["MultiShiftId3"].ToString() == strsplitShiftId[i].ToString() && dr["MultiShift3StatusCode"].ToString() == "P") ||
                                (dr["MultiShiftId4"].ToString() == strsplitShiftId[i].ToString() && dr["MultiShift4StatusCode"].ToString() == "P") ||
                                (dr["MultiShiftId5"].ToString() == strsplitShiftId[i].ToString() && dr["MultiShift5StatusCode"].ToString() == "P") ||
                                (dr["MultiShiftId6"].ToString() == strsplitShiftId[i].ToString() && dr["MultiShift6StatusCode"].ToString() == "P") ||
                                (dr["MultiShiftId7"].ToString() == strsplitShiftId[i].ToString() && dr["MultiShift7StatusCode"].ToString() == "P") ||
                                (dr["MultiShiftId8"].ToString() == strsplitShiftId[i].ToString() && dr["MultiShift8StatusCode"].ToString() == "P") ||
                                (dr["MultiShiftId9"].ToString() == strsplitShiftId[i].ToString() && dr["MultiShift9StatusCode"].ToString() == "P")))
                            {
                                AttendCount++;
                            }                            
                        }
                        // The column names are built from the position: for i = 0 they are
                        // "Multishift1Attended" and "MultiShift1".
                        NewRow["Multishift" + (i + 1) + "Attended"] = AttendCount.ToString();
                        // The shift code shown is taken from the first MultiShift row with this
                        // id.
                        NewRow["MultiShift" + (i + 1)] = dt3.Select("MultiShiftId=" + strsplitShiftId[i].ToString())[0]["MultiShiftCode"].ToString();
                        // With no working days there is no percentage and no SMS entry for this
                        // employee.
                        if (EmpTotal > 0)
                        {
                            // For example, 18 attended of 24 working days gives 75.0, shown as
                            // "75%". The comparison below uses the unrounded value and is
                            // inclusive, so a threshold of 75 includes this employee.
                            double PresentPercentage = (double)AttendCount / (double)EmpTotal * 100;
                            NewRow["MultiShiftPresentPercent" + (i + 1)] = Convert.ToInt32(PresentPercentage) + "%";
                            if (chk_PresentPercetage.Checked && txt_PresentPercent.Text != "" && PresentPercentage <= Convert.ToInt32(txt_PresentPercent.Text))
                            {
                                strSubjectsToSend = strSubjectsToSend + NewRow["MultiShift" + (i + 1)].ToString() + ",";
                            }
                        }
                    }

                    // The trailing comma is dropped, so "S1,S3," becomes "S1,S3" before the
                    // employee is queued for SMS.
                    if (strSubjectsToSend != "")
                    {
                        strSubjectsToSend = strSubjectsToSend.Remove(strSubjectsToSend.LastIndexOf(","));
                        ObjSendSMSdatatable.Rows.Add(dr1["EmployeeCode"].ToString(), dr1["EmployeeName"].ToString(), dr1["ContactNo"].ToString(), strSubjectsToSend);
                    }
                    // The working-day total is written only to the first slot's total column.
                    NewRow["Multishift1Total"] = EmpTotal.ToString();
                    NewRow.ShiftGroupName = dr2["MultiShiftGroupSName"].ToString();
                    newds.AddShiftGroupWise_DailyAttendanceReportRow(NewRow);

                }
            }
            // Stored in ViewState so a later Send postback can read the list without rebuilding
            // it. Writing it after each group leaves the complete table there at the end.
            this.ViewState["objSendSMSDatatable"] = ObjSendSMSdatatable;
            k = k + 1;
            // The percent is groups done over all groups: 2 of 5 gives 40, and the time estimate
            // is (100 - 40) * 100 = 6000.
            int SpercentCompleted = (int)((k / dt2.Rows.Count) * 100);
            ((ProgressData)this.progress).SecondaryPercent = SpercentCompleted;
            ((ProgressData)this.progress).CurrentOperationText = "Collecting Report Data.." + SpercentCompleted.ToString() + " %";
            ((ProgressData)this.progress).TimeEstimated = (100 - SpercentCompleted) * 100;
        }
        ((ProgressData)this.progress).CurrentOperationText = "Generating Report…Please Wait….";
        this.progress.OperationComplete = true;
        return newds;
    }

    /// <summary>
    /// Registers a script that runs when the postback response loads and opens ReportViewer.aspx in
    /// the window named popup_window, so repeat reports reuse that window.
    /// </summary>
    void OpenWindow()
    {
        string url = "ReportViewer.aspx";
        string strScript = "window.open('" + url + "', 'popup_window');";

        ClientScript.RegisterStartupScript(this.GetType(), "script", strScript, true);
    }

    /// <summary>
    /// Builds a filter expression from the page controls and the user's access limits, and asks
    /// EmployeeDAL for the matching employee and department ids. Every clause ends with " and " and
    /// the last one is cut off before the call. The third array element is left null.
    /// </summary>
    public string[] GetEmployeesIdsDepartmentIdsforMultishift()
    {
        SystemUser objLogin = System.Web.HttpContext.Current.Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser;
        string[] objdatastr = new string[3];
        string filterExpression = "";
        string strEmpIds = "";
        string strDepIds = "";
        if (chk_FilterEmployee.Checked)
        {
            // The employee clauses are wrapped in parentheses and closed with "EmployeeId>0", so
            // the group is never empty even when no text or list filter is set.
            filterExpression = "(";
            if (txt_EmployeeCode.Text.Trim() != "")
            {
                // The code matches exactly when the exact box is ticked; otherwise it matches as a
                // substring through like.
                if (chk_IsExcat.Checked)
                {
                    filterExpression = filterExpression + " EmployeeCode='" + SqlText(txt_EmployeeCode.Text.Trim()) + "' and ";
                }
                else
                {
                    filterExpression = filterExpression + " EmployeeCode like '%" + SqlText(txt_EmployeeCode.Text.Trim()) + "%' and ";
                }
            }
            if (txt_EmployeeName.Text.Trim() != "")
            {
                filterExpression = filterExpression + " EmployeeName like '%" + SqlText(txt_EmployeeName.Text.Trim()) + "%' and ";
            }
            // Category value 0 means no category filter; list filters use the item text "All" for
            // the same purpose.
            if (Convert.ToInt32(drp_Category.SelectedValue) != 0)
            {
                filterExpression = filterExpression + " CategoryId=" + drp_Category.SelectedValue.ToString() + " and ";
            }
            if (drp_Designation.SelectedItem.Text != "All")
            {
                filterExpression = filterExpression + " Designation='" + SqlText(drp_Designation.Text) + "' and ";
            }
            if (drp_Location.SelectedItem.Text != "All")
            {
                filterExpression = filterExpression + " Location='" + SqlText(drp_Location.SelectedValue) + "' and ";
            }
            if (drp_EmploymentType.SelectedItem.Text != "All")
            {
                filterExpression = filterExpression + " EmployementType='" + SqlText(drp_EmploymentType.Text) + "' and ";
            }
            filterExpression += " EmployeeId>0) and ";
        }
        if (chk_IsFilterDepartment.Checked)
        {
            // The selected ids are reduced to digits and commas and followed by "0", so "4,9,"
            // becomes "in (4,9,0)" and an empty selection becomes "in (0)".
            filterExpression += "Employees.DepartmentId in (";
            filterExpression += SqlIdList(hdn_Departments.Value);
            filterExpression += "0) and ";
        }
        else if (!Convert.ToBoolean(objLogin.IsAdmin) && !string.IsNullOrWhiteSpace(objLogin.DepartmentIds))
        {
            filterExpression = filterExpression + " (Employees.DepartmentId in (" + objLogin.DepartmentIds + ")) and ";
        }
        if (chk_IsFilterCompany.Checked)
        {
            filterExpression += "CompanyId in (";
            filterExpression += SqlIdList(hdn_Companies.Value);
            filterExpression += "0) and ";
        }
        else if (!Convert.ToBoolean(objLogin.IsAdmin) && objLogin.strCompanyIds != "")
        {
            filterExpression = filterExpression + " (CompanyId in (" + objLogin.strCompanyIds + ")) and ";
        }
        // The location limit applies only when the location list is on value "0".
        if (drp_Location.SelectedValue == "0" && !Convert.ToBoolean(objLogin.IsAdmin) && !string.IsNullOrWhiteSpace(objLogin.LocationIds))
        {
            filterExpression = filterExpression + " (Employees.Location in (" + objLogin.LocationIds + ")) and ";
        }
        // Removes everything from the last "and" onward, which is the dangling connector left by
        // the last clause.
        if (filterExpression != "" && filterExpression.LastIndexOf("and") > 0)
        {
            filterExpression = filterExpression.Remove(filterExpression.LastIndexOf("and"));
        }

        EmployeeDAL objemployeeDAL = new EmployeeDAL((TenantDbContext)null, HttpContext.Current.Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);
        // The DAL fills both id strings through ref; any trailing comma is trimmed just below.
        objemployeeDAL.GetEmployeeIdsDepartmentIds_MultiShift(filterExpression, ref strEmpIds, ref strDepIds);
        if (strDepIds != "" && strDepIds.EndsWith(","))
        {
            strDepIds = strDepIds.Remove(strDepIds.LastIndexOf(","));
        }

        if (strEmpIds != "" && strEmpIds.EndsWith(","))
        {
            strEmpIds = strEmpIds.Remove(strEmpIds.LastIndexOf(","));
        }
        objdatastr[0] = strEmpIds;
        objdatastr[1] = strDepIds;

        return objdatastr;
    }

    /// <summary>
    /// Doubles single quotes so the value can sit inside a quoted filter literal: O'Neil becomes
    /// O''Neil. Null becomes an empty string.
    /// </summary>
    private static string SqlText(string value)
    {
        if (value == null)
            return "";
        return value.Replace("'", "''");
    }

    /// <summary>
    /// Keeps only digits and commas, so "12, 5;x" becomes "12,5"; null or empty gives an empty
    /// string.
    /// </summary>
    private static string SqlIdList(string value)
    {
        if (string.IsNullOrEmpty(value))
            return "";
        return new string(value.Where(c => (c >= '0' && c <= '9') || c == ',').ToArray());
    }

    /// <summary>
    /// Recalculates multi-shift attendance for each selected employee over the chosen dates, one
    /// employee at a time, and reports progress per employee.
    /// </summary>
    public void CalculateAttendance()
    {
        string[] strEmp = GetEmployeesIdsDepartmentIdsforMultishift();

        string strEmpId = strEmp[0];
        string strDepId = strEmp[1];

        string fromdate;
        string todate;
        CalculateAttendance_MultiShift objCalculateAttendance;

        // The range is stretched to whole days, from 00:00 on the first date to 23:59 on the last.
        fromdate = this.dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 00:00";
        todate = this.dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 23:59";

        objCalculateAttendance = new CalculateAttendance_MultiShift(fromdate, todate, strDepId, strEmpId, new TenantDbContext(), HttpContext.Current.Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);

        ((ProgressData)this.progress).PrimaryTotal = 1;
        ((ProgressData)this.progress).PrimaryValue = 1;
        ((ProgressData)this.progress).PrimaryPercent = 100;

        double k = 0;
        // Empty segments are skipped, but they still count toward the progress total.
        foreach (string s in strEmpId.Split(','))
        {
            System.DateTime fromdt = Convert.ToDateTime(fromdate);
            Convert.ToDateTime(todate);
            if (s != "")
            {
                // If the browser has gone away, the response is ended instead of calculating the
                // remaining employees.
                if (!Response.IsClientConnected)
                {
                    Response.End();
                    break;
                }

                // Each call covers the whole date range for one employee id.
                objCalculateAttendance.CalculateEmployeeAttendance(fromdate, todate, s);
            }

            fromdt = fromdt.AddDays(1);
            k = k + 1;
            // The percent is items done over all split items: 3 of 4 gives 75.
            int SpercentCompleted = (int)((k / ((strEmpId.Split(',')).Length)) * 100);
            ((ProgressData)this.progress).SecondaryPercent = SpercentCompleted;
            ((ProgressData)this.progress).CurrentOperationText = "Calculating Attendance.." + SpercentCompleted.ToString() + " %";
            ((ProgressData)this.progress).TimeEstimated = (100 - SpercentCompleted) * 100;
        }
        ((ProgressData)this.progress).OperationComplete = true;
        // Clearing the box means the next Generate skips recalculation unless the user ticks it
        // again.
        chk_IsRecalculateAttendance.Checked = false;
    }

    #region Load Filter DDLs

    /// <summary>
    /// Each loader fills one filter control through ListDAL, passing the session user's company
    /// ids.
    /// </summary>
    void LoadCompany()
    {
        ListDAL objnewListDAL = new ListDAL((TenantDbContext)null, HttpContext.Current.Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);
        objnewListDAL.GetItems_ListBox("Company", lst_company, false, (Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser).strCompanyIds);
    }

    void LoadDepartment()
    {
        ListDAL objnewListDAL = new ListDAL((TenantDbContext)null, HttpContext.Current.Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);
        objnewListDAL.GetItems_ListBox("Department", lst_Department, false, (Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser).strCompanyIds);
    }

    void LoadCategory()
    {
        ListDAL objnewListDAL = new ListDAL((TenantDbContext)null, HttpContext.Current.Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);
        objnewListDAL.GetItems_ComboBox("Category", drp_Category, "", true, (Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser).strCompanyIds, false, false);
    }
    void LoadEmploymentType()
    {
        ListDAL objnewListDAL = new ListDAL((TenantDbContext)null, HttpContext.Current.Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);
        objnewListDAL.GetItems_ComboBox("EmploymentType", drp_EmploymentType, "", true, (Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser).strCompanyIds, false, false);
    }
    void LoadDesignation()
    {
        ListDAL objnewListDAL = new ListDAL((TenantDbContext)null, HttpContext.Current.Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);
        objnewListDAL.GetItems_ComboBox("Designation", drp_Designation, "", true, (Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser).strCompanyIds, false, false);
    }
    void LoadEmployeeLocation()
    {
        ListDAL objnewListDAL = new ListDAL((TenantDbContext)null, HttpContext.Current.Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);
        objnewListDAL.GetItems_ComboBox("Location", drp_Location, "", true, (Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser).strCompanyIds, false, false);
    }

    #endregion


    #region SMS
    /// <summary>
    /// Sends the SMS list built by the last Generate. If that list has rows, the rows are rebuilt
    /// from the current filters, which refreshes the ViewState table; the table is read again
    /// before sending, so the refreshed list is the one used. The rebuilt report rows are not used
    /// here.
    /// </summary>
    protected void btn_Send_OnClick(object sender, EventArgs e)
    {
        DataTable ObjSendSMSdatatable = new DataTable();

        if (this.ViewState["objSendSMSDatatable"] != null)
        {
            ObjSendSMSdatatable = this.ViewState["objSendSMSDatatable"] as DataTable;
        }
        if (ObjSendSMSdatatable.Rows.Count > 0)
        {
            string[] strEmp = GetEmployeesIdsDepartmentIdsforMultishift();

            string strEmpId = strEmp[0];
            string MultiShiftAttendanceLogs_AttClaculationFilterExpression = "MultiShiftAttendanceLogs.EmployeeId in(" + strEmpId + ") and AttendanceDate between #" + dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + "# and #" + dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " #" + " order by MultiShiftAttendanceLogs.EmployeeId,AttendanceDate";
            string Employee_filterExpression = "EmployeeId in(" + strEmpId + ")";

            ShiftGroupWise_DailyAttendanceReportDataTable newds = LoadShiftRosterWiseDailyAttendanceDatatable(MultiShiftAttendanceLogs_AttClaculationFilterExpression, Employee_filterExpression);
        }

        // This check looks at the table read before the rebuild.
        if (ObjSendSMSdatatable.Rows.Count == 0)
        {
            MessageBox("No Record Found.");
            return;
        }

        ObjSendSMSdatatable = this.ViewState["objSendSMSDatatable"] as DataTable;
        SettingsDAL SettingDal = new SettingsDAL((TenantDbContext)null, HttpContext.Current.Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);
        SMSSettings objGetSMServices = SettingDal.GetSMSSettingsDetails("");

        foreach (DataRow dr in ObjSendSMSdatatable.Rows)
        {
            SendSMS(objGetSMServices, dr["ContactNo"].ToString(), dr["EmployeeCode"].ToString(), dr["EmployeeName"].ToString(), dr["LessPercentageSubjects"].ToString());
        }
    }

    /// <summary>
    /// Texts one employee. The message template's $$EmployeeCode$$, $$EmployeeName$$ and
    /// $$Subjects$$ are replaced, and nothing is sent when there is no number or the template is
    /// blank. A comma-separated number field produces one request and one log row per number.
    /// </summary>
    public void SendSMS(SMSSettings objSMSSettings, string MobileNumber, string EmployeeCode, string EmployeeName, string Subjects)
    {
        MessageLogDAL objMessageLogDAL = new MessageLogDAL((TenantDbContext)null, HttpContext.Current.Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);
        string res = "";
        if (MobileNumber != "" && txt_SMSText.Text.Trim() != "")
        {
            string Message = txt_SMSText.Text.Trim().Replace("$$EmployeeCode$$", EmployeeCode).Replace("$$EmployeeName$$", EmployeeName).Replace("$$Subjects$$", Subjects);
            string Password = eTimeMate_Library.CommonFunction.Decrypt(objSMSSettings.SMSPassword);

            string[] MobNoArray = MobileNumber.Split(',');

            foreach (string MobNo in MobNoArray)
            {
                // The URL template's placeholders are replaced with the account values, the number
                // and the message, and "##" becomes "&" so the stored template can hold query
                // separators.
                string url = objSMSSettings.SMSURL.Replace("$$UserName$$", objSMSSettings.UserName).Replace("$$Password$$", Password).Replace("$$SenderId$$", objSMSSettings.SenderId).Replace("$$MobileNumber$$", MobNo).Replace("$$MessageText$$", Message).Replace("##", "&");
                using (WebClient client = new WebClient())
                {
                    // A failing request throws out of DownloadString, so the remaining numbers are
                    // not sent and no log row is written for that number.
                    res = client.DownloadString(url);
                    int IsSentstatus = 1;
                    // The status is 0 only when the response contains "invalid" (any case); every
                    // other branch, and the default, log it as 1.
                    if (res.ToLower().Contains("invalid"))
                    {
                        IsSentstatus = 0;
                    }
                    else if (res.Contains(objSMSSettings.SuccessStatusValue))
                    {
                        IsSentstatus = 1;
                    }
                    else if (res.Contains("Status=0,"))
                    {
                        IsSentstatus = 1;
                    }
                    else if (res.ToLower().Contains("success"))
                    {
                        IsSentstatus = 1;
                    }

                    objMessageLogDAL.AddMessageLog(EmployeeCode, "", Message, res, IsSentstatus, MobNo);
                }
            }
        }
    }
    #endregion

    /// <summary>
    /// Shows the text in a label on the page rather than in a dialog.
    /// </summary>
    private void MessageBox(string str)
    {
        this.lbl_Message.Text = str;
    }

    protected void btn_Close_OnClick(object sender, EventArgs e)
    {
        // The script runs once on the next client load: it finds the RadWindow by its ClientID,
        // closes it and removes its own load handler.
        string script = "function f(){$find(\"" + MonthlyDialog.ClientID + "\").close(); Sys.Application.remove_load(f);}Sys.Application.add_load(f);";
        System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, Page.GetType(), "ShowRadWindow", script, true);
    }
}
