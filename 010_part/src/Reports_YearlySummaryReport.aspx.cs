/*
 * Builds a yearly attendance summary report: Generate resolves the employees matching the on-page
 * filters and the user's access limits, loads their attendance logs for the chosen month range,
 * and tallies one summary row per employee per month. GetEmployeesIdsDepartmentIds turns the
 * filter controls into a filter string and gets back comma-separated employee ids. The click
 * handler uses those ids to query attendance and count present, absent, holiday, weekly-off and
 * leave days. It then stores the summary and a one-row header table in session before OpenWindow
 * pops up ReportViewer.aspx. Page_Load fills every filter list only on the first request, so
 * postbacks keep the user's selections.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using Microsoft.Reporting.WebForms;
using Telerik.Web.UI;
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using Telerik.Web.UI.Upload;

/// <summary>
/// PURPOSE                                           :This page generate the yearly attendance summary report
/// </summary>
public partial class Reports_YearlySummaryReport : System.Web.UI.Page
{
    /// <summary>
    /// Server control fields that ASP.NET binds to the page markup by matching control ID.
    /// </summary>
    protected System.Web.UI.HtmlControls.HtmlHead Head1;
    protected System.Web.UI.ScriptManager ScriptManager1;
    protected Telerik.Web.UI.RadFormDecorator FormDecorator1;
    protected System.Web.UI.WebControls.HiddenField hdn_Companies;
    protected System.Web.UI.WebControls.HiddenField hdn_Departments;
    protected System.Web.UI.WebControls.DropDownList drp_FromMonth;
    protected System.Web.UI.WebControls.DropDownList drp_FromYear;
    protected System.Web.UI.WebControls.DropDownList drp_Month;
    protected System.Web.UI.WebControls.DropDownList drp_Year;
    protected System.Web.UI.WebControls.DropDownList drp_GroupBy;
    protected System.Web.UI.WebControls.CheckBox chk_FilterEmployee;
    protected System.Web.UI.WebControls.Label lbl_EmployeeCode;
    protected System.Web.UI.WebControls.TextBox txt_EmployeeCode;
    protected System.Web.UI.WebControls.CheckBox chk_IsExcat;
    protected System.Web.UI.WebControls.Label lbl_EmployeeName;
    protected System.Web.UI.WebControls.TextBox txt_EmployeeName;
    protected System.Web.UI.WebControls.Label lbl_EmployeeCategory;
    protected System.Web.UI.WebControls.DropDownList drp_Category;
    protected System.Web.UI.WebControls.Label lbl_EmployeeDesignation;
    protected System.Web.UI.WebControls.DropDownList drp_Designation;
    protected System.Web.UI.WebControls.Label lbl_EmployeeLocation;
    protected System.Web.UI.WebControls.DropDownList drp_Location;
    protected System.Web.UI.WebControls.Label lbl_EmploymentType;
    protected System.Web.UI.WebControls.DropDownList drp_EmploymentType;
    protected System.Web.UI.WebControls.CheckBox chk_IsCustomFilter;
    protected System.Web.UI.WebControls.Label lbl_company;
    protected Telerik.Web.UI.RadComboBox lst_company;
    protected System.Web.UI.WebControls.Label lbl_Department;
    protected Telerik.Web.UI.RadComboBox lst_Department;
    protected System.Web.UI.WebControls.Label lbl_Message;
    protected System.Web.UI.WebControls.Button btn_Generate;
    protected Telerik.Web.UI.RadButton btn_Close;
    protected System.Web.UI.UpdatePanel UpdatePanel1;
    protected Telerik.Web.UI.RadWindow LeaveOutDoorDialog;
    protected Telerik.Web.UI.RadProgressManager RadProgressManager1;
    protected Telerik.Web.UI.RadProgressArea RadProgressArea1;
    protected System.Web.UI.HtmlControls.HtmlGenericControl RadProgess;
    protected Telerik.Web.UI.RadScriptBlock RadScriptBlock1;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    /// <summary>
    /// Captured when the page object is constructed; the Generate handler writes progress figures
    /// to it while it builds the report.
    /// </summary>
    RadProgressContext progress = RadProgressContext.Current;

    #region ========= PAGE LOAD =========
    protected void Page_Load(object sender, EventArgs e)
    {
        // List loading and default selections run only on the first GET, because a postback
        // rebinding them would discard what the user picked.
        if (IsPostBack == false)
        {
            SetLableText();
            LoadCompany();
            LoadDepartment();
            LoadCategory();
            LoadEmploymentType();
            LoadDesignation();
            LoadEmployeeLocation();
            CommonFunction.LoadMonth(ref drp_Month);
            CommonFunction.LoadYear(ref drp_Year);

            CommonFunction.LoadMonth(ref drp_FromMonth);
            CommonFunction.LoadYear(ref drp_FromYear);
            // The chained assignment selects the current year in both the From and To year lists,
            // so by default the range covers a single month.
            drp_Year.SelectedValue = drp_FromYear.SelectedValue = DateTime.Now.Year.ToString();
            // The month number is padded to two digits before it is selected, so March is selected
            // as "03".
            drp_Month.SelectedValue = drp_FromMonth.SelectedValue = DateTime.Now.Month.ToString().PadLeft(2, '0');
            // A button disabled in its own onclick is no longer submitted by the browser, so the
            // script calls the postback reference explicitly to make sure btn_Generate_OnClick
            // still runs on the server.
            btn_Generate.Attributes.Add("onclick", " this.disabled = true; " + ClientScript.GetPostBackEventReference(btn_Generate, null) + ";");
        }
    }
    /// <summary>
    /// Takes the label captions from appSettings keys. A missing key leaves the caption empty, or
    /// in the two combined labels just the separating space.
    /// </summary>
    private void SetLableText()
    {
        lbl_EmployeeCode.Text = ConfigurationManager.AppSettings["EmployeeCodeCustomText"];
        lbl_EmployeeName.Text = ConfigurationManager.AppSettings["EmployeeNameCustomText"];
        lbl_EmployeeCategory.Text = ConfigurationManager.AppSettings["EmployeeCustomText"] + ' ' + ConfigurationManager.AppSettings["CategoryCustomText"];
        lbl_EmployeeDesignation.Text = ConfigurationManager.AppSettings["EmployeeCustomText"] + ' ' + ConfigurationManager.AppSettings["DesignationCustomText"];
        lbl_EmploymentType.Text = ConfigurationManager.AppSettings["EmploymentTypeCustomText"];
        chk_FilterEmployee.Text = "Filter " + ConfigurationManager.AppSettings["EmployeeCustomText"];

    }
    /// <summary>
    ///  Load Drop Down company
    /// </summary>
    private void LoadCompany()
    {
        // Every loader needs objSystemUser in session; without it, reading strCompanyIds throws.
        ListDAL objListDAL = new ListDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        // The list is limited to the user's company ids. The first two result columns are used as
        // value and text, so the query must return the id first and the display name second.
        DataTable dt = objListDAL.GetItems_ListBox_DataTable("Company", false, (Session["objSystemUser"] as SystemUser).strCompanyIds, "", "");
        lst_company.DataSource = dt;
        lst_company.DataValueField = dt.Columns[0].ToString();
        lst_company.DataTextField = dt.Columns[1].ToString();
        lst_company.DataBind();
    }
    /// <summary>
    ///  Load  Drop Down Department 
    /// </summary>
    private void LoadDepartment()
    {
        // Loads the department list the same way as LoadCompany, limited to the user's company
        // ids, with column 0 as the value and column 1 as the text.
        ListDAL objListDAL = new ListDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        DataTable dt = objListDAL.GetItems_ListBox_DataTable("Department", false, (Session["objSystemUser"] as SystemUser).strCompanyIds, "", "");
        lst_Department.DataSource = dt;
        lst_Department.DataValueField = dt.Columns[0].ToString();
        lst_Department.DataTextField = dt.Columns[1].ToString();
        lst_Department.DataBind();
    }
    /// <summary>
    /// Load Category
    /// </summary>
    private void LoadCategory()
    {       
        // GetItems_ComboBox fills drp_Category directly. The same call pattern is used for
        // employment type, designation and location below, each limited to the user's company ids.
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
    #endregion   end  - PAGE LOAD 
    #region ========= Buttons =========
    /// <summary>
    /// Generates the report from the current filter and month-range selections, then leaves the
    /// rendering to the report viewer popup.
    /// </summary>
    protected void btn_Generate_OnClick(object sender, EventArgs e)
    {
        SystemUser objSystemUser = Session["objSystemUser"] as SystemUser;
        // Only element 0, the employee id list, is used here; the department ids and employee
        // numbers in the array are ignored.
        string[] str = GetEmployeesIdsDepartmentIds();
        string EmpIds = str[0].ToString();
        // Strips a trailing comma, so a list such as "4,9," becomes "4,9" before it goes into the
        // SQL IN clause.
        if (EmpIds.EndsWith(","))
        {
            EmpIds = EmpIds.Remove(EmpIds.LastIndexOf(','));
        }
        // An empty id list means no employee matched the filters; the message is shown on the page
        // label and nothing is queried.
        if (EmpIds == "")
        {
            MessageBox("No employee exists.");
            return;
        }
        DataGridDAL objDataGridDAL = new DataGridDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        Attendance.EmployeeYearlySummaryDataTable EmployeeYearlySummary = new Attendance.EmployeeYearlySummaryDataTable();
       

        // The range starts at midnight on day 01 of the From month and ends on the last day of the
        // To month. DaysInMonth handles February and leap years, so month 02 of a leap year ends
        // on day 29.
        string FromDate = drp_FromYear.SelectedValue + "-" + drp_FromMonth.SelectedValue + "-" + "01" + " " + "00:00";
        string ToDate = drp_Year.SelectedValue + "-" + drp_Month.SelectedValue + "-" + DateTime.DaysInMonth(Convert.ToInt16(drp_Year.SelectedValue), Convert.ToInt16(drp_Month.SelectedValue));
        // The # delimiters mark date literals in the filter text handed to getDataGridRecords. The
        // ordering by employee and date keeps each employee's logs together.
        string commandText = "Employees.EmployeeId in(" + EmpIds + ") and AttendanceDate between #" + FromDate + "# and #" + ToDate + " # order by AttendanceLogs.EmployeeId,AttendanceDate";
        DataTable dtAttendance = objDataGridDAL.getDataGridRecords("AttendanceLogs", commandText, FromDate, ToDate, "");
        // If the range has no logs for any of the selected employees, the report is skipped and a
        // message is shown.
        if (dtAttendance.Rows.Count == 0)
        {
            MessageBox("No Attendance logs exists");

            return;
        }

        double TotalRows = 0;
        progress.SecondaryPercent = 0;
        RadProgressArea1.HeaderText = "Collecting.... Report Data"; 


        //======= Object Intialisation ========
        SettingsDAL objSettingsDAL = new SettingsDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        GradeDAL objGradeDAL = new GradeDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        TeamDAL objTeamDAL = new TeamDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        Tuple<int, int, int, int, int> allSystemDefinedLeaveTypeIds = objSettingsDAL.GetAllSystemDefinedLeaveTypeIds();
        var IncludeWOAInAbsent = objSettingsDAL.IsIncludeWOAInAbsent("");
        LeaveTypeDAL ObjLeaveTypeDAL = new LeaveTypeDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        var lossOfPayLeaveType = ObjLeaveTypeDAL.GetLOPLeaveTypeDetails("");
        //=====================================
        // LOOPING EMPLOYEE//
        int TotalCount = 1;
        // The outer loop runs over employees and the inner loop over months, so the summary table
        // holds one row per employee per month in the range. Empty entries produced by Split are
        // skipped.
        foreach (string EmpID in EmpIds.Split(','))
        {
            if (EmpID != "")
            {
                //SUMMARY  FOR LOOP
                string str2, str3;
                // Both range ends are built as day 01 of their months, so the month loop below
                // compares first-of-month dates. If the From month is after the To month, the loop
                // produces no rows for that employee.
                str2 = drp_FromYear.Text + "-" + drp_FromMonth.SelectedValue + "-01";
                str3 = drp_Year.Text + "-" + drp_Month.SelectedValue + "-01";
                DateTime FromPeriodDate = Convert.ToDateTime(str2).Date;
                DateTime ToPeriodDate = Convert.ToDateTime(str3).Date;
                for (DateTime _currentDate = FromPeriodDate; _currentDate <= ToPeriodDate; _currentDate = _currentDate.AddMonths(1))
                {
                    // For a 30-day month, MonthStartDay is day 01 and MonthEndDay is day 30 of
                    // that month. They bound the DataTable.Select below, which uses the same #
                    // date-literal syntax.
                    var MonthStartDay = _currentDate.ToString("yyyy-MM-dd");
                    var monthDays = DateTime.DaysInMonth(_currentDate.Year, _currentDate.Month);
                    var MonthEndDay = _currentDate.ToString("yyyy-MM") + "-" + monthDays;
                    TotalCount = 1;

                    Attendance.EmployeeYearlySummaryRow dr = EmployeeYearlySummary.NewEmployeeYearlySummaryRow();
                    // Filters the already-loaded attendance table in memory, so there is no
                    // further database call per month for logs.
                    DataRow[] empWiseDr = dtAttendance.Select("AttendanceDate >= #" + MonthStartDay + "# and AttendanceDate <=#" + MonthEndDay + "# and EmployeeId=" + EmpID);
                    // Counters start at zero for every employee-month and are written into the row
                    // once all of that month's logs are tallied.
                    double presentDayCount = 0;
                    double absentDayCount = 0,
                    lopLeaveDayCount = 0, holidayworkcdays = 0,
                    holidaycount = 0, weeklyoffworkdays = 0, weeklyoffworkeddays = 0, plLeaveCount = 0, clLeaveCount = 0, slLeaveCount = 0, rhoCount=0, cOFFCount=0, otherLeaveCount=0;
                  
                    dr.MonthName = _currentDate.ToString("MMM-yyyy");
                    // Employee details are fetched again for every month of the range. Team and
                    // grade are then replaced with the values returned by GetTeamByName and
                    // GetGradeCodeById.
                    EmployeeDAL objEmployeeDAL = new EmployeeDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
                    EmployeeAllDetails empdetails = objEmployeeDAL.GetEmployeeInnerJoinDetailsByEmployeeId(Convert.ToInt32(EmpID));
                    dr.EmployeeCode = empdetails.EmployeeCode;
                    dr.EmployeeName = empdetails.EmployeeName;
                    dr.Designation = empdetails.Designation;
                    dr.EmployementType = empdetails.EmployementType;
                    dr.Location = empdetails.Location;
                    dr.Grade = empdetails.Grade;
                    dr.Team = empdetails.Team;
                    dr.CategorySName = empdetails.CategorySName;
                    dr.CompanyFName = empdetails.CompanyFName;
                    dr.CompanySName = empdetails.CompanySName;
                    dr.DepartmentSName = empdetails.DepartmentSName;
                    dr.Team = objTeamDAL.GetTeamByName(dr.Team);
                    dr.Grade = objGradeDAL.GetGradeCodeById(dr.Grade);
                    // Image paths are built under the application base directory from the company
                    // short name and the employee code, each with a .jpg extension.
                    dr.CompanyLogo = "File:\\\\" + System.AppDomain.CurrentDomain.BaseDirectory + "Company Logos\\" + empdetails.CompanySName + ".jpg";
                    dr.EmployeePhoto = "File:\\\\" + System.AppDomain.CurrentDomain.BaseDirectory + "Employee Photos\\" + empdetails.EmployeeCode + ".jpg";

                    /*days of the month before joining or after exit are not paid*/
                    int biometricSkipped = 0;
                    // Adds the DateDiff_int day count from the relieving date (DOR) to the month's
                    // last day when the employee left before the month ended.
                    if (Convert.ToDateTime(empdetails.DOR) < Convert.ToDateTime(MonthEndDay))
                    {
                        biometricSkipped += CommonFunction.DateDiff_int(DateInterval.Day, empdetails.DOR, MonthEndDay);
                    }
                    // Adds the DateDiff_int day count from the first of the month to the joining
                    // date (DOJ) when the employee joined after the month started. Both counts
                    // reduce pay days below.
                    if (Convert.ToDateTime(empdetails.DOJ) > Convert.ToDateTime(MonthStartDay))
                    {
                        biometricSkipped += CommonFunction.DateDiff_int(DateInterval.Day, MonthStartDay, empdetails.DOJ);
                    }

                    foreach (DataRow dr2 in empWiseDr)
                    {

                        // If the browser has disconnected, Response.End stops the request, so the
                        // remaining rows are not processed.
                        if (!Response.IsClientConnected)
                        {
                            //Cancel button clicked
                            Response.End();
                            break;
                        }
                        // Present is counted only on ordinary working days. Presence on a holiday
                        // or weekly off is tallied separately below as worked holiday or worked
                        // weekly-off days.
                        if (Convert.ToInt16(dr2["Holiday"]) == 0 && Convert.ToInt16(dr2["WeeklyOff"]) == 0)
                        {
                            presentDayCount += Convert.ToDouble(dr2["Present"]);
                        }
                        // Absent is added for every row before any leave classification, so a row
                        // that also carries leave still contributes its absent value.
                        absentDayCount += Convert.ToDouble(dr2["Absent"]);
                        dr2["StatusCode"].ToString();

                        // The leave checks run in a fixed order: PL, CL, SL, comp-off, restricted
                        // holiday, then any other leave. Each match adds the row's LeaveStatus and
                        // uses continue, so a row lands in at most one leave bucket and skips the
                        // holiday and weekly-off checks.
                        if (Convert.ToBoolean(dr2["IsOnLeave"]))
                        {
                            if (dr2["LeaveTypeId"].ToString() == allSystemDefinedLeaveTypeIds.Item4.ToString())
                            {
                                plLeaveCount += Convert.ToDouble(dr2["LeaveStatus"]);
                                continue;
                            }
                        }
                        if (Convert.ToBoolean(dr2["IsOnLeave"]))
                        {
                            if (dr2["LeaveTypeId"].ToString() == allSystemDefinedLeaveTypeIds.Item3.ToString())
                            {
                                clLeaveCount += Convert.ToDouble(dr2["LeaveStatus"]);
                                continue;
                            }
                        }
                        if (Convert.ToBoolean(dr2["IsOnLeave"]))
                        {
                            if (dr2["LeaveTypeId"].ToString() == allSystemDefinedLeaveTypeIds.Item5.ToString())
                            {
                                slLeaveCount += Convert.ToDouble(dr2["LeaveStatus"]);
                                continue;
                            }
                        }                        
                        // The comp-off and restricted-holiday buckets also require their own row
                        // flags, not just IsOnLeave, in addition to a matching leave type id.
                        if (Convert.ToBoolean(dr2["IsOnCompOff"]))
                        {
                            if (dr2["LeaveTypeId"].ToString() == allSystemDefinedLeaveTypeIds.Item2.ToString())
                            {
                                cOFFCount += Convert.ToDouble(dr2["LeaveStatus"]);
                                continue;
                            }
                        }
                        if (Convert.ToBoolean(dr2["IsOnRestrictedHoliday"]))
                        {
                            if (dr2["LeaveTypeId"].ToString() == allSystemDefinedLeaveTypeIds.Item1.ToString())
                            {
                                rhoCount += Convert.ToDouble(dr2["LeaveStatus"]);
                                continue;
                            }
                        }
                        // Any remaining leave counts as other leave. Its leave type is looked up
                        // in the database for each such row, and when that type is loss-of-pay the
                        // same amount is also added to lopLeaveDayCount, which reduces pay days.
                        if (Convert.ToBoolean(dr2["IsOnLeave"]))
                        {
                            otherLeaveCount += Convert.ToDouble(dr2["LeaveStatus"]);
                            var leaveTypeId = dr2["LeaveTypeId"].ToString();
                            var leaveType = ObjLeaveTypeDAL.GetLeaveTypeDetails(Convert.ToInt16(leaveTypeId), "");
                            if (Convert.ToBoolean(leaveType.IsLossOfPay))
                            {
                                lopLeaveDayCount += Convert.ToDouble(dr2["LeaveStatus"]);
                            }
                        }
                        else if (Convert.ToBoolean(dr2["Holiday"]) && Convert.ToDouble(dr2["Present"]) == 0 && Convert.ToDecimal(dr2["Absent"]) == 0)
                        {
                            holidaycount++;
                        }
                        else if (Convert.ToBoolean(dr2["WeeklyOff"]) && Convert.ToDouble(dr2["Present"]) == 0 && Convert.ToDecimal(dr2["Absent"]) == 0)
                        {
                            weeklyoffworkdays++;
                        }
                        else if (Convert.ToBoolean(dr2["Holiday"]))
                        {
                            holidayworkcdays += Convert.ToDouble(dr2["Present"]);
                        }
                        else if (Convert.ToBoolean(dr2["WeeklyOff"]))
                        {
                            weeklyoffworkeddays += Convert.ToDouble(dr2["Present"]);
                        }
                    }
                    // Pay days are calendar days minus absences, loss-of-pay leave and days
                    // outside employment. For example, 30 − 2 − 1 − 5 gives 22; a negative result
                    // is raised to 0.
                    double paydays = monthDays - absentDayCount - lopLeaveDayCount - biometricSkipped;
                    if (paydays < 0) 
                    {
                        paydays = 0;
                    }
                    dr.PayDays = paydays.ToString();
                    dr.PresentCount = presentDayCount.ToString();
                    dr.AbsentCount = absentDayCount.ToString();
                    dr.HolidayCount = holidaycount.ToString();
                    dr.HolidayPresentCount = holidayworkcdays.ToString();
                    dr.WeeklyOffCount = weeklyoffworkdays.ToString();
                    dr.WeeklyOffPresentCount = weeklyoffworkeddays.ToString();
                    dr.PLLeaveCount = plLeaveCount.ToString();
                    dr.CLLeaveCount = clLeaveCount.ToString();
                    dr.SLLeaveCount = slLeaveCount.ToString();
                    dr.RHOCount = rhoCount.ToString();
                    dr.COFFCount = cOFFCount.ToString();
                    dr.OtherLeaveCount = otherLeaveCount.ToString();
                    // The total is the sum of the six leave buckets. Loss-of-pay leave is not
                    // added again because it is already part of the other-leave count.
                    dr.TotalLeaveCount = (plLeaveCount+clLeaveCount+slLeaveCount+rhoCount+cOFFCount+otherLeaveCount).ToString();

                    EmployeeYearlySummary.AddEmployeeYearlySummaryRow(dr);
                    //summary Eof loop
                }
               
                // Progress advances once per employee and is divided by the number of attendance
                // rows. For example, 3 employees against 300 rows gives (int)(3/300·100) = 1, and
                // the estimate is (100−1)·100 = 9900.
                TotalRows += 1;
                int percent = (int)(TotalRows / (double)dtAttendance.Rows.Count * 100.0);
                progress.SecondaryPercent = percent;
                progress.CurrentOperationText = "Collecting Report Data.." + percent.ToString() + " %";
                progress.TimeEstimated = (100 - percent) * 100;

            }

            // These lines sit inside the employee loop but outside the id check, so they run on
            // every pass, not only after the last employee.
            progress.CurrentOperationText = "Generating Report…Please Wait….";
            RadProgressContext.Current.OperationComplete = true;
        }
        //Master Report
        {
            
            // Builds the one-row header table that goes into the report with the summary data.
            string _reportName = "Yearly Summary Report";

            //Get Report Header Footer
            Attendance.ReportHeaderFooterDataTable ReportHeaderFooter = new Attendance.ReportHeaderFooterDataTable();
            Attendance.ReportHeaderFooterRow dr = ReportHeaderFooter.NewReportHeaderFooterRow();

            dr.ReportName = _reportName;
            // The period labels are written in month-year order. DropDownList.Text returns the
            // selected value, so the year lists give their selected values here.
            dr.ReportFromDate = drp_FromMonth.SelectedValue + "-" + drp_FromYear.Text;
            dr.ReportToDate = drp_Month.SelectedValue + "-" + drp_Year.Text;
            dr.LoginName = objSystemUser.LoginName;

            ReportHeaderFooter.AddReportHeaderFooterRow(dr);
            {
                GlobalReportViewerClass objGlobalReportViewerClass = new GlobalReportViewerClass();
                objGlobalReportViewerClass.ReportName = _reportName;
                // The data source names must match the dataset names the report definition
                // expects, because the viewer binds data by name.
                objGlobalReportViewerClass.ReportDataSource1 = new ReportDataSource("EmployeeYearlySummary", EmployeeYearlySummary);
                objGlobalReportViewerClass.ReportDataSource2 = new ReportDataSource("ReportHeaderFooter", ReportHeaderFooter);

                // The selected grouping is passed to the report as the RpGroupType parameter.
                ReportParameter objReportParameter = new ReportParameter("RpGroupType", drp_GroupBy.Text);
                objGlobalReportViewerClass.objReportParameter = objReportParameter;

                // The attendance logs are no longer needed once their counts have been copied into
                // the summary rows.
                dtAttendance.Dispose();
                var ClientName = objSettingsDAL.GetSettingsScalerStr("MasterSettings", "ClientName", "");
                // The session values must be set before OpenWindow, because the popup is opened as
                // a separate request for ReportViewer.aspx.
                SetAllSessionParameter(objGlobalReportViewerClass);
                OpenWindow();
            }

        }
    }
    /// <summary>
    /// Copies the report name, data sources, parameter and optional header texts into fixed session
    /// keys. Null optional values are skipped, so a key left from an earlier report keeps its old
    /// value.
    /// </summary>
    private void SetAllSessionParameter(GlobalReportViewerClass objGlobalReportViewerClass)
    {
        Session["ReportDataSource1Name"] = objGlobalReportViewerClass.ReportDataSource1.Name; //TO UNIQUELY IDENTIFY DATASET //
        // A DataView is turned into a DataTable with ToTable before it is stored; any other value
        // is stored as it is.
        if (objGlobalReportViewerClass.ReportDataSource1.Value is DataView)
        {
            Session["ReportDataSource1Value"] = (objGlobalReportViewerClass.ReportDataSource1.Value as DataView).ToTable();
        }
        else
        {
            Session["ReportDataSource1Value"] = objGlobalReportViewerClass.ReportDataSource1.Value;
        }
        if (objGlobalReportViewerClass.ReportDataSource2 != null)
        {
            Session["ReportDataSource2Name"] = objGlobalReportViewerClass.ReportDataSource2.Name; //TO UNIQUELY IDENTIFY DATASET //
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
    /// Registers a startup script that opens ReportViewer.aspx in a window named popup_window, so
    /// repeated runs reuse the same popup. The script runs when the postback response loads.
    /// </summary>
    private void OpenWindow()
    {
        var path = "ReportViewer.aspx";

        string script = "window.open('" + path + "', 'popup_window');";
        ClientScript.RegisterStartupScript(this.GetType(), "script", script, true);
    }

    /// <summary>
    /// Returns selected employees Id Array
    /// </summary>
    public string[] GetEmployeesIdsDepartmentIds()
    {
        EmployeeDAL objEmployeeDAL = new EmployeeDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        objEmployeeDAL.IsSpecialCharacterExists_Reports(txt_EmployeeCode.Text.Trim(), txt_EmployeeName.Text.Trim(),
            drp_Category.SelectedValue.ToString(),
            drp_Designation.SelectedValue.ToString(), drp_Location.SelectedValue.ToString(), drp_EmploymentType.SelectedValue.ToString());

        string[] empData = new string[3];
        string filters = "";
        string Ids = "";
        string SelectedDeptIds = "";
        // The employee filter is wrapped in parentheses and ends with EmployeeId>0, so every
        // earlier "and" has a right-hand term. For an exact code A1 the result is "(
        // EmployeeCode='A1' and  EmployeeId>0) and ".
        if (chk_FilterEmployee.Checked)
        {
            filters = "(";
            if (txt_EmployeeCode.Text.Trim() != "")
            {
                if (chk_IsExcat.Checked)
                    filters += " EmployeeCode='" + txt_EmployeeCode.Text.Trim().Replace("'", "''") + "' and ";
                else
                    filters += " EmployeeCode like '%" + txt_EmployeeCode.Text.Trim().Replace("'", "''") + "%' and ";
            }
            if (txt_EmployeeName.Text.Trim() != "") filters += " EmployeeName like '%" + txt_EmployeeName.Text.Trim().Replace("'", "''") + "%' and ";

            // A value of 0 in each list means no selection. Designation and employment type are
            // matched by their selected text, while location is matched by its value.
            if (Convert.ToInt32(drp_Category.SelectedValue) != 0)
            {
                filters += " CategoryId=" + drp_Category.SelectedValue.ToString() + " and ";
            }

            if (drp_Designation.SelectedValue != "0")
            {
                filters += " Designation='" + drp_Designation.Text.Replace("'", "''") + "' and ";
            }

            if (drp_Location.SelectedValue.ToString() != "0")
            {
                filters += " Location='" + drp_Location.SelectedValue.Replace("'", "''") + "' and ";
            }

            if (drp_EmploymentType.SelectedValue != "0")
            {
                filters += " EmployementType='" + drp_EmploymentType.Text.Replace("'", "''") + "' and ";
            }

            filters += " EmployeeId>0) and ";
        }
        //Filter Login Privileges Base//
        SystemUser objSystemUser = HttpContext.Current.Session["objSystemUser"] as SystemUser;
        //custom filter dialog
        if (chk_IsCustomFilter.Checked)
        {
            string selectedDepts = "";
            // Checked department ids are joined with trailing commas, and a closing 0 finishes the
            // list. For example, 3 and 7 become "Employees.DepartmentId in (3,7,0) and ".
            var selectedDeptIds = lst_Department.Items.Where(checkedItem => checkedItem.Checked).ToList().Select(checkedItem => Convert.ToInt32(checkedItem.Value)).ToList();
            foreach (var dept in selectedDeptIds)
            {
                selectedDepts += dept + ",";
            }
            if (!string.IsNullOrWhiteSpace(selectedDepts))
            {
                filters += "Employees.DepartmentId in (";
                filters += selectedDepts;
                filters += "0) and ";
            }
        }
        // Non-admin users are limited to their own department ids. This is added on top of any
        // custom department selection.
        if (!Convert.ToBoolean(objSystemUser.IsAdmin) && objSystemUser.DepartmentIds != "")
        {
            filters += " (DepartmentId in (" + objSystemUser.DepartmentIds + ")) and ";
        }
        //custom filter dialog
        if (chk_IsCustomFilter.Checked)
        {
            string selectedCompany = "";
            var selectedCompanyIds = lst_company.Items.Where(checkedItem => checkedItem.Checked).ToList().Select(checkedItem => Convert.ToInt32(checkedItem.Value)).ToList();
            foreach (var Company in selectedCompanyIds)
            {
                selectedCompany += Company + ",";
            }
            if (!string.IsNullOrWhiteSpace(selectedCompany))
            {
                filters += "CompanyId in (";
                filters += selectedCompany;
                filters += "0) and ";
            }
        }
        // Non-admin users are limited to their own company ids, in addition to any companies
        // checked in the custom filter.
        if (!Convert.ToBoolean(objSystemUser.IsAdmin) && objSystemUser.strCompanyIds != "")
        {
            filters += " (CompanyId in (" + objSystemUser.strCompanyIds + ")) and ";
        }
        // A selected location applies whether or not the employee filter is checked. Otherwise, a
        // non-admin user is limited to their LocationIds.
        if (drp_Location.SelectedValue != "0")
        {
            filters += " (Location in ('" + drp_Location.SelectedValue.Replace("'", "''") + "')) and ";
        }
        else if (!Convert.ToBoolean(objSystemUser.IsAdmin) && !string.IsNullOrWhiteSpace(objSystemUser.LocationIds))
        {
            filters += " (Location in (" + objSystemUser.LocationIds + ")) and ";
        }
        // Removes the last "and". For example, "( X and  EmployeeId>0) and " becomes "( X and
        // EmployeeId>0) " with a trailing space left.
        if (filters != "" && filters.EndsWith("and "))
        {
            filters = filters.Remove(filters.LastIndexOf("and"));
        }

        EmployeeDAL objEmpDAL = new EmployeeDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        var EmployeeNo = "";
        // The three lists come back through ref parameters.
        objEmpDAL.GetEmployeeIdsDepartmentIds(filters, ref Ids, ref SelectedDeptIds, ref EmployeeNo, "");

        if (SelectedDeptIds != "" && SelectedDeptIds.EndsWith(","))
            SelectedDeptIds = SelectedDeptIds.Remove(SelectedDeptIds.LastIndexOf(","));

        if (Ids != "" && Ids.EndsWith(","))
            Ids = Ids.Remove(Ids.LastIndexOf(","));

        if (EmployeeNo != "" && EmployeeNo.EndsWith(","))
            EmployeeNo = EmployeeNo.Remove(EmployeeNo.LastIndexOf(","));

        empData[0] = Ids;
        empData[1] = SelectedDeptIds;
        empData[2] = EmployeeNo;

        return empData;

    }
    /// <summary>
    /// MessageBox
    /// </summary>
    /// <param name="str"></param>
    private void MessageBox(string str)
    {
        lbl_Message.Text = str;
    }
    #region ========= Button Close_OnClick =========
    protected void btn_Close_OnClick(object sender, EventArgs e)
    {
        // The script closes the RadWindow by its client id once the client application loads, then
        // unregisters itself so it runs only once.
        string script = "function f(){$find(\"" + LeaveOutDoorDialog.ClientID + "\").close(); Sys.Application.remove_load(f);}Sys.Application.add_load(f);";
        ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "ShowRadWindow", script, true);
    }
    #endregion   end   - Button Close_OnClick
    #endregion   end  - Buttons
}
