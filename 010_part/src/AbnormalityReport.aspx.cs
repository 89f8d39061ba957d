/*
 * Builds a report of employees whose attendance shows runs of consecutive absent, late or early
 * days of a chosen length. On first load the page fills its filter lists and sets both dates to
 * today. On Generate it validates the date range and builds an employee filter. EmployeeDAL turns
 * that filter into comma-separated ID lists, and attendance can optionally be recalculated. Each
 * employee's attendance logs are then scanned for complete runs. The result table, a one-row
 * header table and header-text parameters from app settings go into session, and a popup to
 * ReportViewer.aspx is opened, while the shared RadProgressContext field reports progress to the
 * page's progress area.
 */
using eTimeMate_Library;
using eTimeMate_Library.Data_Access_Layler;
using eTimeMate_Library.ClassObj;
using Microsoft.Reporting.WebForms;
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Configuration;
using Telerik.Web.UI;
using System.Web;
using System.Linq;
using System.Collections.Generic;
using Telerik.Web.UI.Upload;

public partial class Reports_AbnormalityReport : System.Web.UI.Page
{

    /// <summary>
    /// Taken from the current request when the page instance is created. Both the report-data loop
    /// and CalculateAttendance update its percent, text and estimate.
    /// </summary>
    private RadProgressContext progress = RadProgressContext.Current;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Filter lists and default dates are set only on the first GET, so selections the user
        // changes survive postbacks.
        if (!IsPostBack)
        {
            SetLableText();
            LoadCompany();
            LoadDepartment();
            LoadCategory();
            LoadEmploymentType();
            LoadDesignation();
            LoadEmployeeLocation();
            dtp_FromDate.SelectedDate = System.DateTime.Now.Date;
            dtp_ToDate.SelectedDate = System.DateTime.Now.Date;

            // A disabled button does not submit itself, so the script disables it against double
            // clicks and then fires the postback explicitly with the reference ASP.NET generates
            // for this button.
            btn_Generate.Attributes.Add("onclick", " this.disabled = true; " +
                ClientScript.GetPostBackEventReference(btn_Generate, null) + ";");
        }
    }

    /// <summary>
    /// Captions come from app settings so deployments can rename fields such as the employee code.
    /// Category and designation captions are the employee text, a space, then the field text.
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
    /// Widens the picked dates to whole-day bounds, from 00:00 on the first day to 23:59 on the
    /// last, and hands the ID array to CalculateEmployeeAttendance. That class gets lbl_Message so
    /// it can report to the user.
    /// </summary>
    public void CalculateEmployeeAttendance(string[] array_EmployeesIdsDepartmentIds)
    {
        string FromDate, ToDate;
        FromDate = dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 00:00";
        ToDate = dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 23:59";
        CalculateEmployeeAttendance objCalculateEmployeeAttendance = new CalculateEmployeeAttendance();
        
        objCalculateEmployeeAttendance.CalculateAttendance(array_EmployeesIdsDepartmentIds, FromDate, ToDate, lbl_Message);
        
    }

    #region AbnormalityReport

    /// <summary>
    /// Each check writes its message to lbl_Message and returns before any data is read. The
    /// session user is read without a null check, so a missing session user fails later at
    /// LoginName.
    /// </summary>
    protected void btn_Generate_OnClick(object sender, EventArgs e)
    {
        SystemUser objSystemUser = Session["objSystemUser"] as SystemUser;
        
        if (dtp_FromDate.SelectedDate == null)
        {
            this.MessageBox("Please Select FromDate.");
            return;
        }
        if (dtp_ToDate.SelectedDate == null)
        {
            this.MessageBox("Please select ToDate.");
            return;
        }
        if (dtp_FromDate.SelectedDate.Value.Date > dtp_ToDate.SelectedDate.Value.Date)
        {
            this.MessageBox("From Date should not be greater than To Date.");
            return;
        }

        // A To date later than today is rejected, and so is a From date after the To date.
        if ((dtp_ToDate.SelectedDate.Value.Date > System.DateTime.Now.Date))
        {
            this.MessageBox("To Date should not be greater than Current Date.");
            return;
        }
        // Only a difference above 31 is rejected, so a difference of exactly 31 still passes.
        double NoofDays = CommonFunction.DateDiff(DateInterval.Day, dtp_FromDate.SelectedDate.Value, dtp_ToDate.SelectedDate.Value);
        if (NoofDays > 31)
        {
            this.MessageBox("This report can be generated for maximum 31 days.");
            return;
        }

        // Slot 0 of the returned array is what EmployeeDAL writes into its first ref parameter.
        // This handler uses it as the comma list of employee IDs.
        string[] array_EmployeesIdsDepartmentIds = this.GetEmployeesIdsDepartmentIds();
        string EmployeesIds = array_EmployeesIdsDepartmentIds[0];

        DateTime FromDate = Convert.ToDateTime(dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd"));
        DateTime ToDate = Convert.ToDateTime(dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd"));

        // Recalculation runs before the logs are read, so the report reflects the recalculated
        // values.
        if (chk_IsRecalculateAttendance.Checked == true)
        {
            this.CalculateEmployeeAttendance(array_EmployeesIdsDepartmentIds);                           
        }

        // The header/footer table always holds exactly one row: report title, both dates as
        // dd-MMM-yyyy and the login name.
        Attendance.ReportHeaderFooterDataTable objReportHeaderFooterDataTable;
        Attendance.ReportHeaderFooterRow objReportHeaderFooterRow;
        objReportHeaderFooterDataTable = new Attendance.ReportHeaderFooterDataTable();
        objReportHeaderFooterRow = objReportHeaderFooterDataTable.NewReportHeaderFooterRow();

        objReportHeaderFooterRow.ReportName = "Continuous Abnormality Report";
        objReportHeaderFooterRow.ReportFromDate = dtp_FromDate.SelectedDate.Value.ToString("dd-MMM-yyyy");
        objReportHeaderFooterRow.ReportToDate = dtp_ToDate.SelectedDate.Value.ToString("dd-MMM-yyyy");
        objReportHeaderFooterRow.LoginName = objSystemUser.LoginName;

        objReportHeaderFooterDataTable.AddReportHeaderFooterRow(objReportHeaderFooterRow);
       

        GlobalReportViewerClass objGlobalReportViewerClass = new GlobalReportViewerClass();
        objGlobalReportViewerClass.ReportName = "Continuous Abnormality Report";
        // The view sorts result rows by StringCode, then NumericCode, with no row filter.
        DataView dv = new DataView(getContinuousAbnormalityDatatable(EmployeesIds), "", "StringCode,NumericCode", DataViewRowState.CurrentRows);


        objGlobalReportViewerClass.ReportDataSource1 = new ReportDataSource("ContinuousAbnormality", dv);
        objGlobalReportViewerClass.ReportDataSource2 = new ReportDataSource("ReportHeaderFooter", objReportHeaderFooterDataTable);
        objGlobalReportViewerClass.ReportFormat = rbtn_ReportFormat.SelectedValue;

        objGlobalReportViewerClass.objReportParameter = null;
        objGlobalReportViewerClass.objReportParameterList = null;
        // Each header-text parameter takes its value straight from an app setting. A missing key
        // gives a parameter with a null value, not a null parameter, so SetAllSessionParameter
        // still stores it.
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
        string ClientName = objSettingsDAL.GetSettingsScalerStr("MasterSettings", "ClientName", "");

       
        // Session must be filled before the popup script is registered, because the popup only
        // opens once this response reaches the browser.
        SetAllSessionParameter(objGlobalReportViewerClass);
        OpenWindow();
    }

    /// <summary>
    /// Copies the report definition into session under fixed key names. Source 2, the single
    /// parameter and each header parameter are written only when not null, so a key left from an
    /// earlier report keeps its old value.
    /// </summary>
    private void SetAllSessionParameter(GlobalReportViewerClass objGlobalReportViewerClass)
    {
        Session["ReportDataSource1Name"] = objGlobalReportViewerClass.ReportDataSource1.Name;
        // A DataView is materialised with ToTable, so session holds a plain table in the view's
        // sort order instead of a view over the original table.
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

    private void OpenWindow()
    {
        // Opens the viewer in a window named popup_window. Reusing the name reloads an already
        // open popup instead of opening a new one.
        string scriptText = "ReportViewer.aspx";
        string strWindow = "window.open('" + scriptText +
            "', 'popup_window');";

        // The fixed key "script" allows one such registration per page type per response.
        ClientScript.RegisterStartupScript(this.GetType(), "script", strWindow, true);

    }
    #endregion

    #region Abnormality Report Datatable Part

    /// <summary>
    /// Expects the To date already validated and EmployeesIds as a comma list. The filter uses
    /// #yyyy-MM-dd# date literals and asks for rows ordered by AttendanceDate, which the run
    /// counting depends on.
    /// </summary>
    public Attendance.ContinuousAbnormalityDataTable getContinuousAbnormalityDatatable(string EmployeesIds)
    {
        string Filter = "AttendanceLogs.EmployeeId in(" + EmployeesIds + ") and AttendanceDate between #" + dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + "# and #" + dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + "# order by AttendanceDate";

        DataGridDAL objDataGridDAL = new DataGridDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        Attendance.ContinuousAbnormalityDataTable objContinuousAbnormalityDataTable = new Attendance.ContinuousAbnormalityDataTable();
        DataTable dt = objDataGridDAL.getDataGridRecords("AttendanceLogs", Filter, dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd"), dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd"), "");
        double Progress = 0;
        progress.SecondaryPercent = 0;
        RadProgressArea1.HeaderText = "Collecting.... Report Data";

        // A trailing comma yields an empty last element. It is skipped for counting but still
        // counts toward progress, so "5,7," reaches 66% after the two real IDs and 100% on the
        // empty one.
        foreach (string EmployeeId in EmployeesIds.Split(','))
        {
            if (EmployeeId != "")
            {
                // This selects the rows from the already fetched table, with no new database call
                // for each employee.
                DataRow[] dr = dt.Select("EmployeeId=" + EmployeeId);
                int noOfTimes = 0;
                int count = 0;
                int totalLateBy = 0;
                int totalEarlyBy = 0;
                string AttendanceDateEmployeeWise = "";
                string AttendanceDate = "";
                // A single result row per employee is created up front but added only if at least
                // one complete run was found.
                Attendance.ContinuousAbnormalityRow objContinuousAbnormalityRow = objContinuousAbnormalityDataTable.NewContinuousAbnormalityRow();

                foreach (DataRow dr_Item in dr)
                {
                    // These fields are overwritten on every log row, so the last row's values
                    // stay.
                    objContinuousAbnormalityRow.EmployeeCode = dr_Item["EmployeeCode"].ToString();
                    objContinuousAbnormalityRow.EmployeeName = dr_Item["EmployeeName"].ToString();
                    // Builds a file path under the app's base directory: the "Company Logos"
                    // folder, then the company short name, then .jpg.
                    objContinuousAbnormalityRow.CompanyLogo = @"File:\\" + AppDomain.CurrentDomain.BaseDirectory + "Company Logos" + "\\" + dr_Item["CompanySName"].ToString() + ".jpg";
                    objContinuousAbnormalityRow.DepartmentSName = dr_Item["DepartmentSName"].ToString();
                    objContinuousAbnormalityRow.CompanyFName = dr_Item["CompanyFName"].ToString();

                    string StatusCode = dr_Item["StatusCode"].ToString();
                    int LateBy = Convert.ToInt32(dr_Item["LateBy"]);
                    int EarlyBy = Convert.ToInt32(dr_Item["EarlyBy"]);
                    string ADate = Convert.ToDateTime(dr_Item["AttendanceDate"]).ToString("yyyy-MM-dd");


                    // All three branches follow the same rule. A matching day adds 1 to count and
                    // appends its date, and a non-matching day resets both. When count reaches the
                    // Days value, one occurrence is recorded, its dates are moved to
                    // AttendanceDate and count starts again. With Days = 3, six absences in a row
                    // give NoOfTimes 2. Five in a row give 1, and the last two are dropped.
                    if (drp_AbnormalityStatus.Text.Equals("Absent"))
                    {
                        if (StatusCode.Equals("A"))
                        {
                            count = count + 1;
                            AttendanceDateEmployeeWise = AttendanceDateEmployeeWise + ADate + ",";
                        }
                        else
                        {
                            count = 0;
                            AttendanceDateEmployeeWise = "";
                        }
                        if (count.Equals(Convert.ToInt32(drp_Days.Value)))
                        {
                            noOfTimes = noOfTimes + 1;
                            count = 0;
                            AttendanceDate += AttendanceDateEmployeeWise;
                            AttendanceDateEmployeeWise = "";
                        }
                    }
                    else
                        if (drp_AbnormalityStatus.Text.Equals("Late Coming"))
                        {
                            // Here the dropdown's Text, as a number, is the minimum LateBy for a
                            // matching day, while the run length is checked against its Value. A
                            // non-numeric Text throws.
                            if (LateBy >= Convert.ToInt32(drp_Days.Text))
                            {
                                totalLateBy = totalLateBy + LateBy;
                                totalEarlyBy = totalEarlyBy + EarlyBy;
                                count = count + 1;
                                AttendanceDateEmployeeWise = AttendanceDateEmployeeWise + ADate + ",";
                            }
                            else
                            {
                                count = 0;
                                AttendanceDateEmployeeWise = "";
                            }
                            if (count.Equals(Convert.ToInt32(drp_Days.Value)))
                            {
                                noOfTimes = noOfTimes + 1;
                                count = 0;
                                AttendanceDate += AttendanceDateEmployeeWise;
                                AttendanceDateEmployeeWise = "";
                            }
                        }
                        else
                            if (drp_AbnormalityStatus.Text.Equals("Early Going"))
                            {
                                // Uses the same rule as late coming, applied to EarlyBy.
                                if (EarlyBy >= Convert.ToInt32(drp_Days.Text))
                                {
                                    count = count + 1;
                                    AttendanceDateEmployeeWise = AttendanceDateEmployeeWise + ADate + ",";
                                }
                                else
                                {
                                    count = 0;
                                    AttendanceDateEmployeeWise = "";
                                }
                                if (count.Equals(Convert.ToInt32(drp_Days.Value)))
                                {
                                    noOfTimes = noOfTimes + 1;
                                    count = 0;
                                    AttendanceDate += AttendanceDateEmployeeWise;
                                    AttendanceDateEmployeeWise = "";
                                }
                            }
                }
                // AttendanceDate holds every date of every complete run, each followed by a comma.
                // If the status is none of the three texts, noOfTimes stays 0 and no row is added.
                objContinuousAbnormalityRow.AttendanceDate = AttendanceDate;
                objContinuousAbnormalityRow.NoOfTimes = noOfTimes.ToString();
                if (noOfTimes > 0)
                {
                    objContinuousAbnormalityDataTable.AddContinuousAbnormalityRow(objContinuousAbnormalityRow);
                }
            }
            Progress = Progress + 1;
            // Percent is truncated to int. With 3 elements the steps are 33, 66 and 100.
            // TimeEstimated is 100 per remaining percent.
            int SecondValue = (int)(Progress / EmployeesIds.Split(',').Length * 100);
            progress.SecondaryPercent = SecondValue;
            progress.CurrentOperationText = "Collecting Report Data.." + SecondValue.ToString() + " %";
            progress.TimeEstimated = (100 - SecondValue) * 100;
        }
        progress.CurrentOperationText = "Generating Report…Please Wait….";
        // Marks the progress operation finished, which is set after the employee loop ends.
        RadProgressContext.Current.OperationComplete = true;
        return objContinuousAbnormalityDataTable;
    }

    #endregion
    #region Common functions

    /// <summary>
    /// Reads slot 1 of the array as type/category IDs, slot 0 as employee IDs and slot 2 as company
    /// IDs. These are the same slots GetEmployeesIdsDepartmentIds fills.
    /// </summary>
    public string CalculateAttendance(string[] array_EmployeesIdsDepartmentIds)
    {
        string EmployeeTypeCategoryIds = array_EmployeesIdsDepartmentIds[1];
        string FromDate, ToDate;

        FromDate = dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 00:00";
        ToDate = dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 23:59";
        string EmployeeIds, DepartmentIds, strCompanyIds;
        EmployeeIds = array_EmployeesIdsDepartmentIds[0];

        SettingsDAL objSettingsDAL = new SettingsDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);

        bool IsAttLockByCompany = objSettingsDAL.GetSettingsScalerBool("MasterSettings", "IsAttLockByCompany", "");
        // When the lock is not per company, a single check over the whole date range decides. A
        // locked month stops everything with a message and an empty return.
        if (IsAttLockByCompany == false)
        {
            AttMonthDAL objAttMonthDAL = new AttMonthDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
            bool IsAttendanceLock = objAttMonthDAL.IsAttendanceLocked(dtp_FromDate.SelectedDate.Value.Date.ToString("yyyy-MM-dd"), dtp_ToDate.SelectedDate.Value.Date.ToString("yyyy-MM-dd"), 0, "");
            if (IsAttendanceLock == true)
            {
                MessageBox("Recalculation cannot occured. Since,Attendance month is locked for the selected date range");
                return "";
            }
        }
        // The "SmartOfficeWeb" string and the company list in slot 2 are passed through to
        // CalculateAttendance as they are.
        CalculateAttendance objClassCalculateAttendance = new CalculateAttendance(FromDate, ToDate, EmployeeTypeCategoryIds, EmployeeIds, "SmartOfficeWeb", array_EmployeesIdsDepartmentIds[2], "", null, HttpContext.Current.Session["objSystemUser"] as SystemUser);

        // The primary bar is set full at once, and only the secondary bar tracks the loop over
        // employees.
        progress.PrimaryTotal = 1;
        progress.PrimaryValue = 1;
        progress.PrimaryPercent = 100;

        double Progress = 0;

        foreach (string emp in EmployeeIds.Split(','))
        {
            DateTime SDT = Convert.ToDateTime(FromDate);
            DateTime EDT = Convert.ToDateTime(ToDate);

            // With per-company locking, the lock is checked again on each pass with the same range
            // and arguments. A locked result skips the employee and also skips the progress update
            // below.
            if (IsAttLockByCompany == true)
            {
                AttMonthDAL objAttMonthDAL = new AttMonthDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
                bool IsAttendanceLock = objAttMonthDAL.IsAttendanceLocked(dtp_FromDate.SelectedDate.Value.Date.ToString("yyyy-MM-dd"), dtp_ToDate.SelectedDate.Value.Date.ToString("yyyy-MM-dd"), 0, "");
                if (IsAttendanceLock == true)
                {
                        continue;
                }
            }
            // If the browser has gone, the response is ended instead of recalculating for a client
            // that no longer waits.
            if (!Response.IsClientConnected)
            {
                Response.End();
                break;
            }
            else
            {
                objClassCalculateAttendance.CalculateEmployeeAttendance(FromDate, ToDate, emp, false, "");
                SDT = SDT.AddDays(1);
            }
            Progress = Progress + 1;
            // Uses the same percent formula as the report loop, so an empty trailing element also
            // counts toward the total.
            int SecondValue = (int)(Progress / EmployeeIds.Split(',').Length * 100);
            progress.SecondaryPercent = SecondValue;
            progress.CurrentOperationText = "Calculating Attendance.." + SecondValue.ToString() + " %";
            progress.TimeEstimated = (100 - SecondValue) * 100;
        }
        progress.OperationComplete = true;
        return "";
    }

    /// <summary>
    /// Builds a filter string and has EmployeeDAL resolve it into comma lists. Slot 3 is always
    /// "False", because the special-character check throws rather than returning.
    /// </summary>
    public string[] GetEmployeesIdsDepartmentIds()
    {
        SystemUser objSystemUser = System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser;

        EmployeeDAL objEMpDAL = new EmployeeDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        // The check throws on a special character; past it there is none.
        bool IsSpecialCharacters = false;
        objEMpDAL.IsSpecialCharacterExists_Reports(txt_EmployeeCode.Text.Trim(), txt_EmployeeName.Text.Trim(), drp_Category.SelectedValue.ToString(), drp_Designation.SelectedValue.ToString(), drp_Location.SelectedValue.ToString(), drp_EmploymentType.SelectedValue.ToString());

        string[] array_EmployeesIdsDepartmentIds = new string[4];
        string Filter = "";
        string DepartmentIds = "";
        string EmployeeTypeCategoryIds = "";
        string strCompanyIds = "";
        // The optional employee criteria sit inside one parenthesised group. Each one ends in "
        // and ", and the group is closed by " EmployeeId>0)", which is always true. Quotes in
        // typed text are doubled, so "AB'1" with exact match becomes " EmployeeCode='AB''1' and ".
        if (chk_FilterEmployee.Checked)
        {
            Filter = "(";

            if (txt_EmployeeCode.Text.Trim() != "")
            {
                if (chk_IsExcat.Checked)
                {
                    Filter += " EmployeeCode='" + txt_EmployeeCode.Text.Trim().Replace("'", "''") + "' and ";
                }
                else
                {
                    Filter += " EmployeeCode like '%" + txt_EmployeeCode.Text.Trim().Replace("'", "''") + "%' and ";
                }
            }
            if (txt_EmployeeName.Text.Trim() != "")
            {
                Filter += " EmployeeName like '%" + txt_EmployeeName.Text.Trim().Replace("'", "''") + "%' and ";
            }
            // Here and in the checks below, a selected value of 0 means no selection, and that
            // criterion is left out. Category is parsed as an int, so a non-numeric value throws.
            if (Convert.ToInt32(drp_Category.SelectedValue) != 0)
            {
                Filter = Filter + " CategoryId=" + drp_Category.SelectedValue.ToString() + " and ";
            }

            if (drp_Designation.SelectedValue != "0")
            {
                Filter += " Designation='" + drp_Designation.SelectedValue.ToString().Replace("'", "''") + "' and ";
            }
            if (drp_Location.SelectedValue.ToString() != "0")
            {
                Filter += " Location='" + drp_Location.SelectedValue.ToString().Replace("'", "''") + "' and ";
            }
            if (drp_EmploymentType.SelectedValue != "0")
            {
                Filter += " EmployementType='" + drp_EmploymentType.SelectedValue.ToString().Replace("'", "''") + "' and ";
            }
            Filter += " EmployeeId>0) and ";
        }
        // The DOR condition is always added, so only employees with DOR on or after the To date
        // are kept.
        Filter = Filter + " DOR>=#" + dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + "# and ";

        if (chk_IsCustomFilter.Checked)
        {
            string selectedDepartments = "";
            // The checked IDs are written with a trailing comma and closed with 0, so "3,5,"
            // becomes "in (3,5,0)". With nothing checked, the clause is left out.
            List<int> checkedDepartment = lst_Department.Items.Where(checkedItem => checkedItem.Checked).Select(checkedItem => Convert.ToInt32(checkedItem.Value)).ToList();
            foreach (int item in checkedDepartment)
            {
                selectedDepartments = selectedDepartments + item.ToString() + ",";
            }
            if (!string.IsNullOrWhiteSpace(selectedDepartments))
            {
                Filter = Filter + "Employees.DepartmentId in (";
                Filter += selectedDepartments;
                Filter += "0) and ";
            }
        }
        // Users who are not admins are also limited to their own departments, companies and, when
        // no location is picked, their locations, in addition to any custom selection.
        if (!Convert.ToBoolean(objSystemUser.IsAdmin) && !string.IsNullOrWhiteSpace(objSystemUser.DepartmentIds))
        {
            Filter = Filter + " (Employees.DepartmentId in (" + objSystemUser.DepartmentIds + ")) and ";
        }

        if (chk_IsCustomFilter.Checked)
        {
            string selectedCompanies = "";
            List<int> checkedCompany = lst_company.Items.Where(checkedItem => checkedItem.Checked).Select(checkedItem => Convert.ToInt32(checkedItem.Value)).ToList();
            foreach (int item in checkedCompany)
            {
                selectedCompanies = selectedCompanies + item.ToString() + ",";
            }
            if (!string.IsNullOrWhiteSpace(selectedCompanies))
            {
                Filter = Filter + "Employees.CompanyId in (";
                Filter += selectedCompanies;
                Filter += "0) and ";
            }
        }
        if (!Convert.ToBoolean(objSystemUser.IsAdmin) && objSystemUser.strCompanyIds != "")
        {
            Filter = Filter + " (CompanyId in (" + objSystemUser.strCompanyIds + ")) and ";
        }
        if (drp_Location.SelectedValue == "0" && !Convert.ToBoolean(objSystemUser.IsAdmin) && !string.IsNullOrWhiteSpace(objSystemUser.LocationIds))
        {
            Filter = Filter + " (Employees.Location in (" + objSystemUser.LocationIds + ")) and ";
        }

        // Closes the chain of " and " terminators with a condition that is always true.
        Filter += "EmployeeId>0 ";
        EmployeeDAL objEmployeeDAL = new EmployeeDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        objEmployeeDAL.GetEmployeeIdsDepartmentIds(Filter, ref EmployeeTypeCategoryIds, ref DepartmentIds, ref strCompanyIds);

        // Each list loses only its final comma. Remove from LastIndexOf cuts from that comma to
        // the end, so "3,5," becomes "3,5".
        if (DepartmentIds != "" && DepartmentIds.EndsWith(","))
        {
            DepartmentIds = DepartmentIds.Remove(DepartmentIds.LastIndexOf(","));
        }
        if (EmployeeTypeCategoryIds != "" && EmployeeTypeCategoryIds.EndsWith(","))
        {
            EmployeeTypeCategoryIds = EmployeeTypeCategoryIds.Remove(EmployeeTypeCategoryIds.LastIndexOf(","));
        }
        if (strCompanyIds != "" && strCompanyIds.EndsWith(","))
        {
            strCompanyIds = strCompanyIds.Remove(strCompanyIds.LastIndexOf(","));
        }

        array_EmployeesIdsDepartmentIds[0] = EmployeeTypeCategoryIds;
        array_EmployeesIdsDepartmentIds[1] = DepartmentIds;
        array_EmployeesIdsDepartmentIds[2] = strCompanyIds;
        array_EmployeesIdsDepartmentIds[3] = IsSpecialCharacters.ToString();
        return array_EmployeesIdsDepartmentIds;
    }

    /// <summary>
    /// Binds the company list box from the first column as value and the second as text. Only
    /// companies in the session user's company list are requested.
    /// </summary>
    private void LoadCompany()
    {
        ListDAL objListDAL = new ListDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        DataTable dt = objListDAL.GetItems_ListBox_DataTable("Company", false, (Session["objSystemUser"] as SystemUser).strCompanyIds, "", "");
        lst_company.DataSource = dt;
        lst_company.DataValueField = dt.Columns[0].ToString();
        lst_company.DataTextField = dt.Columns[1].ToString();
        lst_company.DataBind();
    }
    /// <summary>
    /// Binds departments the same way as companies, also limited to the session user's company
    /// list.
    /// </summary>
    private void LoadDepartment()
    {
        ListDAL objListDAL = new ListDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        DataTable dt = objListDAL.GetItems_ListBox_DataTable("Department", false, (Session["objSystemUser"] as SystemUser).strCompanyIds, "", "");
        lst_Department.DataSource = dt;
        lst_Department.DataValueField = dt.Columns[0].ToString();
        lst_Department.DataTextField = dt.Columns[1].ToString();
        lst_Department.DataBind();
    }

    /// <summary>
    /// Fills the combo through ListDAL. The filter code treats a value of 0 in these combos as
    /// "all".
    /// </summary>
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
        objListDAL.GetItems_ComboBox("Designation", drp_Designation, "", true, (Session["objSystemUser"] as SystemUser).strCompanyIds, false, false);
    }

    private void LoadEmployeeLocation()
    {
        ListDAL objListDAL = new ListDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        objListDAL.GetItems_ComboBox("Location", drp_Location, "", true, (Session["objSystemUser"] as SystemUser).strCompanyIds, false, false);
    }

    /// <summary>
    /// Messages are shown inline in lbl_Message, not as a dialog.
    /// </summary>
    private void MessageBox(string str)
    {
        lbl_Message.Text = str;
    }
    
    /// <summary>
    /// Closes the RadWindow once after the client application loads. The handler removes itself so
    /// later partial loads do not run it again.
    /// </summary>
    protected void btn_Close_OnClick(object sender, EventArgs e)
    {
        // Uses the control's ClientID so $find finds the rendered window whatever naming container
        // it is in.
        string script = "function f(){$find(\"" + AbnormalitdDialog.ClientID + "\").close(); Sys.Application.remove_load(f);}Sys.Application.add_load(f);";
        ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "ShowRadWindow", script, true);

    }

    #endregion
}
