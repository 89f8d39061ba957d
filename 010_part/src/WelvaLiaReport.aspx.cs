/*
 * Builds two downloadable CSV reports for a date range and a filtered set of employees. On the
 * first request it fills the filter controls from lists scoped to the session user's company ids.
 * Both generate handlers follow the same steps: validate the dates, optionally recalculate
 * attendance, resolve the employees through GetEmployeesIdsDepartmentIds, and write a timestamped
 * file under FileUpload_PostedFile. They then store an ExcelExportReportClass in session and open
 * ExcelExportReport.aspx in a popup. GetEmployeesIdsDepartmentIds also leaves its filter text in
 * the FilterExpression field, which the max punch handler reads afterwards, so it must be called
 * first.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using log4net;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using eTimeMate_Library;
using Telerik.Web.UI;

public partial class Reports_WelvaLiaReport : System.Web.UI.Page
{
    /// <summary>
    /// Logger shared by every instance of this page; WriteLogFile writes through it.
    /// </summary>
    private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

    /// <summary>
    /// Captured when the page instance is created. CalculateAttendance writes its primary and
    /// secondary values so a progress area can show recalculation status.
    /// </summary>
    RadProgressContext progress = RadProgressContext.Current;
    /// <summary>
    /// Filter text set by GetEmployeesIdsDepartmentIds and read by the max punch handler after that
    /// call. It starts empty on each request because a new page instance is built per request.
    /// WelvaLiaReport declares a local with the same name, so it never reads or writes this field.
    /// </summary>
    string FilterExpression = "";

    protected void Page_Load(object sender, EventArgs e)
    {
        // Controls are bound only on the first request. On postbacks view state keeps the user's
        // selections, and rebinding here would reset them before the click handlers read them.
        if (!IsPostBack)
        {
            SetLableText();
            LoadCompany();
            LoadDepartment();
            LoadCategory();
            LoadEmploymentType();
            LoadDesignation();
            LoadEmployeeLocation();
            // Both dates default to today, a range that passes every date check in the generate
            // handlers.
            dtp_FromDate.SelectedDate = DateTime.Now.Date;
            dtp_ToDate.SelectedDate = DateTime.Now.Date;
            // The script disables the button in the browser as soon as it is clicked, then posts
            // back explicitly because a disabled button does not submit itself. This stops a
            // second click while a report is running.
            btn_Generate.Attributes.Add("onclick", " this.disabled = true; " + ClientScript.GetPostBackEventReference(btn_Generate, null) + ";");
            btn_GenerateMaxPunch.Attributes.Add("onclick", " this.disabled = true; " + ClientScript.GetPostBackEventReference(btn_GenerateMaxPunch, null) + ";");

            // The recalculation checkbox stays visible only for admins or users whose
            // PermissionIds contain 153. A hidden checkbox cannot be checked, so recalculation is
            // skipped for everyone else.
            SystemUser objSystemUser = Session["objSystemUser"] as SystemUser;
            if (!Convert.ToBoolean(objSystemUser.IsAdmin) && objSystemUser.PermissionIds.IndexOf(153) < 0)
            {
                chk_IsRecalculateAttendance.Visible = false;
            }
        }
    }

    /// <summary>
    /// Captions come from appSettings so the employee wording can differ per installation; both
    /// label and checkbox texts are built from the same keys.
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
    /// Max punch report: validate dates, optionally recalculate, resolve employees, then pass the
    /// resulting FilterExpression through GetSystemUserfilterExpression to
    /// DeviceDAL.getMaxPunchRecordReport. The returned table is written to CSV and handed to the
    /// export popup.
    /// </summary>
    protected void btn_GenerateMaxPunch_OnClick(Object sender, EventArgs e)
    {
        SystemUser objSystemUser = Session["objSystemUser"] as SystemUser;

        // Each check shows its text in lbl_Message and returns, so only the first failing rule is
        // reported. For example, From on the 10th and To on the 5th stops at the "greater than
        // ToDate" message.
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
        if (dtp_FromDate.SelectedDate > dtp_ToDate.SelectedDate)
        {
            MessageBox("FromDate should not be greater than ToDate.");
            return;
        }
        if (dtp_ToDate.SelectedDate > System.DateTime.Now.Date)
        {
            MessageBox("ToDate should not be greater than Current Date.");
            return;
        }

        // The lock check covers the whole selected range. A locked range stops the entire request,
        // not just the recalculation, so no report is produced.
        if (chk_IsRecalculateAttendance.Checked)
        {
            AttMonthDAL objAttMonthDAL = new AttMonthDAL(null, System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser);
            bool IsAttendanceLocked = objAttMonthDAL.IsAttendanceLocked(dtp_FromDate.SelectedDate.Value.Date.ToString("yyyy-MM-dd"), dtp_ToDate.SelectedDate.Value.Date.ToString("yyyy-MM-dd"), 0, "");
            if (IsAttendanceLocked)
            {
                MessageBox("Recalculation cannot occured. Since,Attendance month is locked for the selected date range");
                return;
            }
            // CalculateAttendance returns an empty string on success and a message only when no
            // employee matched the filters, which is what the text shown here reports.
            string msg = CalculateAttendance();
            if (msg != "")
            {
                MessageBox("No Employee Exists.");
                return;
            }
        }

        // Besides returning the ids, this call rebuilds the FilterExpression field used below.
        // Element 2 holds the company ids.
        string[] strEmployee = GetEmployeesIdsDepartmentIds();
        string strEmployeeIds = strEmployee[0];
        string strCompanyIds = strEmployee[2];
        // Trims one trailing comma and then quotes each id, for example "3,5," becomes "3,5" and
        // then "'3','5'".
        if (strCompanyIds != "" && strCompanyIds.EndsWith(","))
        {
            strCompanyIds = strCompanyIds.Remove(strCompanyIds.LastIndexOf(","));
        }
        if (!string.IsNullOrWhiteSpace(strCompanyIds))
        {
            strCompanyIds = "'" + strCompanyIds.Replace(",", "','") + "'";
        }

        // Get data
        DeviceDAL objDeviceDAL = new DeviceDAL(null, System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser);
        EmployeeDAL objEmployeeDAL = new EmployeeDAL(null, System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser);
        // The DAL receives the same employee selection that produced the id list, passed through
        // GetSystemUserfilterExpression first.
        FilterExpression = objEmployeeDAL.GetSystemUserfilterExpression(FilterExpression, false);
        DataTable dt = objDeviceDAL.getMaxPunchRecordReport(FilterExpression, dtp_FromDate.SelectedDate.Value.Date.ToString("yyyy-MM-dd"), dtp_ToDate.SelectedDate.Value.Date.ToString("yyyy-MM-dd"));

        // The file name carries a timestamp to the second, so runs in different seconds get
        // separate files.
        string FileName = "MaxPunchReport_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".csv";
        string ExternalPath = "~/FileUpload_PostedFile/" + FileName;
        // InternalPath is the disk location under the application base directory; ExternalPath is
        // the app-relative virtual path the export page uses.
        string InternalPath = AppDomain.CurrentDomain.BaseDirectory + "FileUpload_PostedFile/" + FileName;
        CommonFunction.ConvertDataTableToCSV(dt, InternalPath, true);

        // Re-enabled on the server so the button is usable again after the response, since client
        // script disabled it on click.
        btn_GenerateMaxPunch.Enabled = true;

        ExcelExportReportClass objExcelExportReportClass = new ExcelExportReportClass();
        objExcelExportReportClass.ExcelFilePath = ExternalPath;
        objExcelExportReportClass.ExcelFileName = FileName;
        // ExcelExportReport.aspx is opened without a query string and finds the file through this
        // session entry, so the entry must be stored before OpenNewWindow registers the popup.
        Session["objExcelExportReportClass"] = objExcelExportReportClass;
        OpenNewWindow();
    }

    /// <summary>
    /// Attendance report: the same validation and recalculation steps as the max punch handler, but
    /// the CSV text is built in memory by WelvaLiaReport and written directly.
    /// </summary>
    protected void btn_Generate_OnClick(Object sender, EventArgs e)
    {
        SystemUser objSystemUser = Session["objSystemUser"] as SystemUser;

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
        if (dtp_FromDate.SelectedDate > dtp_ToDate.SelectedDate)
        {
            MessageBox("FromDate should not be greater than ToDate.");
            return;
        }
        if (dtp_ToDate.SelectedDate > System.DateTime.Now.Date)
        {
            MessageBox("ToDate should not be greater than Current Date.");
            return;
        }

        if (chk_IsRecalculateAttendance.Checked)
        {
            AttMonthDAL objAttMonthDAL = new AttMonthDAL(null, System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser);
            bool IsAttendanceLocked = objAttMonthDAL.IsAttendanceLocked(dtp_FromDate.SelectedDate.Value.Date.ToString("yyyy-MM-dd"), dtp_ToDate.SelectedDate.Value.Date.ToString("yyyy-MM-dd"), 0, "");
            if (IsAttendanceLocked)
            {
                MessageBox("Recalculation cannot occured. Since,Attendance month is locked for the selected date range");
                return;
            }
            string msg = CalculateAttendance();
            if (msg != "")
            {
                MessageBox("No Employee Exists.");
                return;
            }
        }
        StringBuilder strBuilder = WelvaLiaReport();
        string FileName = "AttendanceReport_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".csv";
        string ExternalPath = "~/FileUpload_PostedFile/" + FileName;
        // File.WriteAllText replaces any existing file with this name, and the
        // FileUpload_PostedFile folder must already exist.
        File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + "FileUpload_PostedFile\\" + FileName, strBuilder.ToString());
        btn_Generate.Enabled = true;

        ExcelExportReportClass objExcelExportReportClass = new ExcelExportReportClass();
        objExcelExportReportClass.ExcelFilePath = ExternalPath;
        objExcelExportReportClass.ExcelFileName = FileName;
        Session["objExcelExportReportClass"] = objExcelExportReportClass;
        OpenNewWindow();
    }

    #region Function
    private void WriteLogFile(String strmsg)
    {
        // Prefixes the message with "SFTP" and the current time in braces, then logs it at info
        // level.
        log.Info("SFTP{" + DateTime.Now + "}" + strmsg);
    }
    /// <summary>
    /// Builds the attendance CSV in two passes. The first pass reads AttendanceLogs rows for the
    /// selected employees and dates; the second reads EmployeeLOPReversal rows for the pay month.
    /// Every line has pay month, employee code, DOJ, DOL, date, units and remark, matching the
    /// header.
    /// </summary>
    public StringBuilder WelvaLiaReport()
    {
        string[] strEmployee = GetEmployeesIdsDepartmentIds();
        // If no employee matched, "0" is used so the in(...) clauses below stay well-formed.
        string strEmployeeIds = strEmployee[0] != "" ? strEmployee[0] : "0";

        DataGridDAL objDs = new DataGridDAL(null, System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser);


        // Dates are wrapped in # marks. Ordering by employee and then date keeps each employee's
        // days together in the output.
        string FilterExpression = "AttendanceLogs.EmployeeId in(" + strEmployeeIds + ") and AttendanceDate between #" + dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + "# and #" + dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " # order by AttendanceLogs.EmployeeId,AttendanceDate";
        DataTable objDataTable = objDs.getDataGridRecords("AttendanceLogs", FilterExpression, dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd"), dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd"),"");
        // Compared with each row's LeaveTypeId to pick the rows whose leave counts as LOP.
        int LeaveTypeId_LOP = 6;

        StringBuilder strBuilder = new StringBuilder();
        string strHeader = "Pay Month,Employee Code,DOJ,DOL,LOP Date,Unit Days,Remarks";
        strBuilder.AppendLine(strHeader);
        // The pay month comes from FromDate only. A range from the 25th of one month to the 5th of
        // the next labels every row with the first month.
        string PayMonth = dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM");

        int i;
        for (i = 0; i < objDataTable.Rows.Count; i++)
        {
            string AttendanceDate = Convert.ToDateTime(objDataTable.Rows[i]["AttendanceDate"]).ToString("dd-MM-yyyy");
            double Absent = Convert.ToDouble(objDataTable.Rows[i]["Absent"]);
            double Present = Convert.ToDouble(objDataTable.Rows[i]["Present"]);
            string EmployeeCode = Convert.ToString(objDataTable.Rows[i]["EmployeeCode"]);
            string EmployeeStatus = Convert.ToString(objDataTable.Rows[i]["Status"]);
            string DOJ = Convert.ToDateTime(objDataTable.Rows[i]["DOJ"]).ToString("dd-MM-yyyy");
            string DOL = Convert.ToDateTime(objDataTable.Rows[i]["DOR"]).ToString("dd-MM-yyyy");
            // An employee with status Working gets a blank DOL column; any other status shows the
            // DOR value.
            if (EmployeeStatus == "Working")
            {
                DOL = "";
            }
            int LeaveTypeId = Convert.ToInt16(objDataTable.Rows[i]["LeaveTypeId"]);
            double LeaveStatus = Convert.ToDouble(objDataTable.Rows[i]["LeaveStatus"]);

            string row;
            row = "";
            // If the day is absent and LeaveStatus is not 1, an LOP row is written with the Absent
            // units. When the leave type is also the LOP type, a second row with the LeaveStatus
            // units is added. Example: Absent 0.5, LeaveStatus 0.5 and type 6 gives two rows of
            // 0.5. Any other row of the LOP type gives one row with LeaveStatus units, for example
            // Absent 1 and LeaveStatus 1. Other rows are omitted.
            if (Absent > 0 && LeaveStatus != 1)
            {
                row = PayMonth + "," + EmployeeCode + "," + DOJ + "," + DOL + "," + AttendanceDate + "," + Absent + "," +"LOP";

                if (!string.IsNullOrWhiteSpace(row))
                {
                  
                strBuilder.AppendLine(row);
                }
               

                if (LeaveTypeId == LeaveTypeId_LOP)
                {
                    row = PayMonth + "," + EmployeeCode + "," + DOJ + "," + DOL + "," + AttendanceDate + "," + LeaveStatus + "," +"LOP";
                    if (!string.IsNullOrWhiteSpace(row))
                    {
                        strBuilder.AppendLine(row);
                      
                    }
                }
            }
            else if (LeaveTypeId == LeaveTypeId_LOP)
            {
                row = PayMonth + "," + EmployeeCode + "," + DOJ + "," + DOL + "," + AttendanceDate + "," + LeaveStatus + "," +"LOP";
                if (!string.IsNullOrWhiteSpace(row))
                {
                    strBuilder.AppendLine(row);
                }
            }
        }

        string sFilterExpression;
        // Reversals are matched on PayrollMonth as the first day of FromDate's month, in the form
        // yyyy-MM-01.
        sFilterExpression = "Employees.EmployeeId in (" + strEmployeeIds + ") and PayrollMonth='" + dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM") + "-01'";

        DataTable dtLOPReversal = objDs.getDataGridRecordsWithMaxRecords("EmployeeLOPReversal", sFilterExpression, 0, "", "", "", "");
        // Reversal rows are appended after all attendance rows. Their Status becomes the remark,
        // and rows with UnitValue zero or below are left out because strRow stays empty.
        foreach (DataRow row in dtLOPReversal.Rows)
        {
            string AttendanceDate = Convert.ToDateTime(row["AttendanceDate"]).ToString("dd-MM-yyyy");
            decimal decUnitValue = Convert.ToDecimal(row["UnitValue"]);
            string Status = Convert.ToString(row["Status"]);
            string EmployeeStatus = Convert.ToString(row["EmpStatus"]);
            string EmployeeCode = Convert.ToString(row["EmployeeCode"]);
            string DOJ = Convert.ToDateTime(row["DOJ"]).ToString("dd-MM-yyyy");
            string DOL = Convert.ToDateTime(row["DOR"]).ToString("dd-MM-yyyy");
            if (EmployeeStatus == "Working")
            {
                DOL = "";
            }
            string strRow;
            strRow = "";
            if (decUnitValue > 0)
            {
                strRow =  PayMonth + "," + EmployeeCode + "," + DOJ + "," + DOL + "," + AttendanceDate + "," + decUnitValue + "," + Status;
            }
            if (!string.IsNullOrWhiteSpace(strRow))
            {
                strBuilder.AppendLine(strRow);
            }
        }

        return strBuilder;
    }
    #endregion

    #region Open New Window

    /// <summary>
    /// Registers a startup script that opens the export page in a window named popup_window, so
    /// later reports load into that same named window.
    /// </summary>
    private void OpenNewWindow()
    {
        string sURL;
        sURL = "ExcelExportReport.aspx";

        string sScript;
        sScript = "window.open('" + sURL + "', 'popup_window');";
        ClientScript.RegisterStartupScript(GetType(), "script", sScript, true);
    }

    #endregion

    #region Calculate Attendance
    /// <summary>
    /// Resolves the employees, or returns a message when none match. It then recalculates each
    /// employee over a full-day span from 00:00 on FromDate to 23:59 on ToDate, reusing one
    /// CalculateAttendance object. It returns an empty string once the loop ends.
    /// </summary>
    public string CalculateAttendance()
    {
        string[] strEmployee = GetEmployeesIdsDepartmentIds();
        string strEmployeeIds = strEmployee[0];
        if (strEmployeeIds == "")
        {
            return "No Employee exists.";
        }
        string strCategoryIds = strEmployee[1];

        string sFromDateTime = dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " " + "00:00";
        string sToDateTime = dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " " + "23:59";

        CalculateAttendance objCalculateAttendance = new CalculateAttendance(sFromDateTime, sToDateTime, strCategoryIds, strEmployeeIds, "SmartOfficeWeb", strEmployee[2], "", null, System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser);

        // The primary bar is set to complete at once; per-employee progress goes into the
        // secondary values.
        progress.PrimaryTotal = 1;
        progress.PrimaryValue = 1;
        progress.PrimaryPercent = 100;
        double count = 0;

        foreach (string EmployeeId in strEmployeeIds.Split(','))
        {
            DateTime FromDate = Convert.ToDateTime(sFromDateTime);
            DateTime ToDate = Convert.ToDateTime(sToDateTime);

            // Stops work when the browser has disconnected, so a closed page does not keep
            // recalculating.
            if (!Response.IsClientConnected)
            {
                Response.End();
                btn_Generate.Enabled = true;
                btn_GenerateMaxPunch.Enabled = true;
                break;
            }
            objCalculateAttendance.CalculateEmployeeAttendance(sFromDateTime, sToDateTime, EmployeeId, false, "");
            FromDate = FromDate.AddDays(1);
            count = count + 1;
            // Percent done is count divided by the number of ids, times 100, truncated to int.
            // With 3 ids it reads 33, 66 and then 100, and TimeEstimated after the first employee
            // is (100-33)*100 = 6700.
            int percentage = (int)(count / (strEmployeeIds.Split(',')).Length * 100);

            progress.SecondaryPercent = percentage;
            progress.CurrentOperationText = "Calculating Attendance.." + percentage.ToString() + " %";
            progress.TimeEstimated = (100 - percentage) * 100;

        }
        progress.OperationComplete = true;
        return "";
    }
    #endregion

    #region GetEmployees
    /// <summary>
    /// Returns four strings filled by EmployeeDAL.GetEmployeeIdsDepartmentIds: employee ids,
    /// category ids, company ids and department ids, in that order. The filter is built from the
    /// page controls, or from an EmployeeIds query string when one is given. Non-admin users are
    /// restricted to their department, company and location ids in both modes.
    /// </summary>
    public string[] GetEmployeesIdsDepartmentIds()
    {
        SystemUser objSystemUser = System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser;
        EmployeeDAL objEmployeeDAL = new EmployeeDAL(null, System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser);
        objEmployeeDAL.IsSpecialCharacterExists_Reports(txt_EmployeeCode.Text.Trim(), txt_EmployeeName.Text.Trim(), drp_Category.SelectedValue.ToString(), drp_Designation.SelectedValue.ToString(), drp_Location.SelectedValue.ToString(), drp_EmploymentType.SelectedValue.ToString());

        string[] sEmployeeIds = new string[4];
        string strEmployeeIds = "", strCategoryids = "", strCompanyIds = "", strDepartmentids = "";
        // A missing or empty EmployeeIds query string selects the mode that builds the filter from
        // the page controls.
        if (Request.QueryString["EmployeeIds"] == null || Request.QueryString["EmployeeIds"] == "")
        {
            FilterExpression = "";
            if (chk_FilterEmployee.Checked)
            {
                // The employee block is wrapped in parentheses, and every clause ends in " and ".
                // The closing "EmployeeId>0)" ends the group, so exact code A1 with category 4
                // gives "( EmployeeCode='A1' and  CategoryId=4 and  EmployeeId>0) and ".
                FilterExpression = "(";

                if (txt_EmployeeCode.Text.Trim() != "")
                {
                    if (chk_IsExcat.Checked)
                    {
                        // The exact checkbox chooses between an equality and a like '%...%' match.
                        // Single quotes are doubled to stay inside the SQL literal.
                        FilterExpression += " EmployeeCode='" + txt_EmployeeCode.Text.Trim().Replace("'", "''") + "' and ";
                    }
                    else
                    {
                        FilterExpression += " EmployeeCode like '%" + txt_EmployeeCode.Text.Trim().Replace("'", "''") + "%' and ";
                    }
                }
                if (txt_EmployeeName.Text.Trim() != "")
                {
                    FilterExpression += " EmployeeName like '%" + txt_EmployeeName.Text.Trim().Replace("'", "''") + "%' and ";
                }
                if (Convert.ToInt32(drp_Category.SelectedValue) != 0)
                {
                    FilterExpression += " CategoryId=" + drp_Category.SelectedValue.ToString() + " and ";
                }
                // Designation and location are skipped when the selected item's text is "All".
                if (drp_Designation.SelectedItem.Text != "All")
                {
                    FilterExpression += " Designation='" + drp_Designation.SelectedValue.ToString().Replace("'", "''") + "' and ";
                }
                if (drp_Location.SelectedItem.Text != "All")
                {
                    FilterExpression += " Location='" + drp_Location.SelectedValue.Replace("'", "''") + "' and ";
                }

                String strKeys = "";
                List<int> EmpLocIds = (from checkedItem in drp_EmploymentType.Items.ToList() where checkedItem.Checked == true select Convert.ToInt32(checkedItem.Value)).ToList();
                foreach (int i in EmpLocIds)
                {
                    strKeys = strKeys + i.ToString() + ",";
                }

                // The id list ends in a comma, and the appended "0)" closes it, so checked types 2
                // and 5 give "EmployementType in (2,5,0)". The department and company blocks use
                // the same pattern.
                if (!string.IsNullOrWhiteSpace(strKeys))
                {
                    FilterExpression += "EmployementType in (";
                    FilterExpression += strKeys;
                    FilterExpression += "0) and ";
                }

                FilterExpression += " EmployeeId>0) and ";
            }

            if (chk_IsCustomFilter.Checked)
            {
                String strKeys = "";
                List<int> Departments = (from checkedItem in lst_Department.Items.ToList() where checkedItem.Checked == true select Convert.ToInt32(checkedItem.Value)).ToList();
                foreach (int i in Departments)
                {
                    strKeys = strKeys + i.ToString() + ",";
                }

                if (!string.IsNullOrWhiteSpace(strKeys))
                {
                    FilterExpression += "Employees.DepartmentId in (";
                    FilterExpression += strKeys;
                    FilterExpression += "0) and ";
                }

            }
            if (!Convert.ToBoolean(objSystemUser.IsAdmin) && !string.IsNullOrWhiteSpace(objSystemUser.DepartmentIds))
            {
                FilterExpression += " (Employees.DepartmentId in (" + objSystemUser.DepartmentIds + ")) and ";
            }

            if (chk_IsCustomFilter.Checked)
            {
                String strKeys = "";
                List<int> CompanyIds = (from checkedItem in lst_company.Items.ToList() where checkedItem.Checked == true select Convert.ToInt32(checkedItem.Value)).ToList();
                foreach (int i in CompanyIds)
                {
                    strKeys = strKeys + i.ToString() + ",";
                }

                if (!string.IsNullOrWhiteSpace(strKeys))
                {
                    FilterExpression += "Employees.CompanyId in (";
                    FilterExpression += strKeys;
                    FilterExpression += "0) and ";
                }

            }
            if (!Convert.ToBoolean(objSystemUser.IsAdmin) && objSystemUser.strCompanyIds != "")
            {
                FilterExpression += " (Employees.CompanyId in (" + objSystemUser.strCompanyIds + ")) and ";
            }

            // The user's location restriction is added only when no specific location is selected
            // (value "0") and the user is not an admin.
            if (drp_Location.SelectedValue == "0" && !Convert.ToBoolean(objSystemUser.IsAdmin) && !string.IsNullOrWhiteSpace(objSystemUser.LocationIds))
            {
                FilterExpression = FilterExpression + " (Employees.Location in (" + objSystemUser.LocationIds + ")) and ";
            }

            // Keeps employees whose DOR is on or after FromDate. Because this clause is always
            // appended, the filter always ends in "and " at this point.
            FilterExpression = FilterExpression + " DOR>=#" + dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + "# and ";

            if (FilterExpression != "")
            {
                if (FilterExpression.EndsWith("and "))
                {
                    // Cuts from the last "and" to the end, leaving a trailing space.
                    FilterExpression = FilterExpression.Remove(FilterExpression.LastIndexOf("and"));
                }
            }
        }
        else
        {
            // Ids that do not parse as integers are skipped. "12, x,7" gives "EmployeeId
            // in(12,7)", and no valid id gives "EmployeeId in(0)".
            List<int> QueryEmployeeIds = new List<int>();
            foreach (string sEmployeeId in Request.QueryString["EmployeeIds"].ToString().Split(','))
            {
                int iEmployeeId;
                if (int.TryParse(sEmployeeId.Trim(), out iEmployeeId))
                {
                    QueryEmployeeIds.Add(iEmployeeId);
                }
            }
            FilterExpression = "EmployeeId in(" + (QueryEmployeeIds.Count > 0 ? string.Join(",", QueryEmployeeIds) : "0") + ")";
            if (!Convert.ToBoolean(objSystemUser.IsAdmin))
            {
                if (!string.IsNullOrWhiteSpace(objSystemUser.DepartmentIds))
                    FilterExpression += " and (Employees.DepartmentId in (" + objSystemUser.DepartmentIds + "))";
                if (!string.IsNullOrWhiteSpace(objSystemUser.strCompanyIds))
                    FilterExpression += " and (Employees.CompanyId in (" + objSystemUser.strCompanyIds + "))";
                if (!string.IsNullOrWhiteSpace(objSystemUser.LocationIds))
                    FilterExpression += " and (Employees.Location in (" + objSystemUser.LocationIds + "))";
            }
        }
        EmployeeDAL objEmployee = new EmployeeDAL(null, System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser);
        // The DAL fills the four strings by ref. Employee and category ids then lose one trailing
        // comma; company and department ids are returned as filled, and the max punch handler
        // trims its company ids itself.
        objEmployee.GetEmployeeIdsDepartmentIds(FilterExpression, ref strEmployeeIds, ref strCategoryids, ref strCompanyIds, ref strDepartmentids);
        if (strCategoryids != "" && strCategoryids.EndsWith(","))
        {
            strCategoryids = strCategoryids.Remove(strCategoryids.LastIndexOf(","));
        }
        if (strEmployeeIds != "" && strEmployeeIds.EndsWith(","))
        {
            strEmployeeIds = strEmployeeIds.Remove(strEmployeeIds.LastIndexOf(","));
        }
        sEmployeeIds[0] = strEmployeeIds;
        sEmployeeIds[1] = strCategoryids;
        sEmployeeIds[2] = strCompanyIds;
        sEmployeeIds[3] = strDepartmentids;
        return sEmployeeIds;
    }
    #endregion

    #region Load Combo

    /// <summary>
    /// Each list is limited to the session user's company ids. The first column of the table binds
    /// as the value and the second as the text.
    /// </summary>
    private void LoadCompany()
    {
        ListDAL listDAL = new ListDAL(null, System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser);
        DataTable dt = listDAL.GetItems_ListBox_DataTable("Company", false, (Session["objSystemUser"] as SystemUser).strCompanyIds, "", "");

        lst_company.DataSource = dt;
        lst_company.DataValueField = dt.Columns[0].ToString();
        lst_company.DataTextField = dt.Columns[1].ToString();
        lst_company.DataBind();

    }
    private void LoadDepartment()
    {
        ListDAL listDAL = new ListDAL(null, System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser);
        DataTable dt = listDAL.GetItems_ListBox_DataTable("Department", false, (Session["objSystemUser"] as SystemUser).strCompanyIds, "", "");

        lst_Department.DataSource = dt;
        lst_Department.DataValueField = dt.Columns[0].ToString();
        lst_Department.DataTextField = dt.Columns[1].ToString();
        lst_Department.DataBind();

    }

    /// <summary>
    /// Combo boxes are filled by ListDAL.GetItems_ComboBox directly, scoped by the same company
    /// ids.
    /// </summary>
    private void LoadCategory()
    {
        ListDAL listDAL = new ListDAL(null, System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser);
        listDAL.GetItems_ComboBox("Category", drp_Category, "", true, (Session["objSystemUser"] as SystemUser).strCompanyIds, false, false);

    }

    private void LoadEmploymentType()
    {
        ListDAL listDAL = new ListDAL(null, System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser);
        DataTable dt = listDAL.GetItems_ListBox_DataTable("EmploymentType", false, (Session["objSystemUser"] as SystemUser).strCompanyIds, "", "");
        drp_EmploymentType.DataSource = dt;
        drp_EmploymentType.DataValueField = dt.Columns[0].ToString();
        drp_EmploymentType.DataTextField = dt.Columns[1].ToString();
        drp_EmploymentType.DataBind();
    }

    private void LoadDesignation()
    {
        ListDAL listDAL = new ListDAL(null, System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser);
        listDAL.GetItems_ComboBox("EmployeeDesignation", drp_Designation, "", true, (Session["objSystemUser"] as SystemUser).strCompanyIds, false, false);

    }

    private void LoadEmployeeLocation()
    {
        ListDAL listDAL = new ListDAL(null, System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser);
        listDAL.GetItems_ComboBox("EmployeeLocation", drp_Location, "", true, (Session["objSystemUser"] as SystemUser).strCompanyIds, false, false);

    }
    #endregion

    /// <summary>
    /// Shows the text in the page label rather than in a client-side dialog.
    /// </summary>
    private void MessageBox(string str)
    {
        lbl_Message.Text = str;
    }

    /// <summary>
    /// The script runs on the next client load. It closes RandomCheckDialog through its ClientID
    /// and then removes its own load handler, so it runs only once.
    /// </summary>
    protected void btn_Close_OnClick(Object sender, EventArgs e)
    {
        String script = "function f(){$find(\"" + RandomCheckDialog.ClientID + "\").close(); Sys.Application.remove_load(f);}Sys.Application.add_load(f);";
        ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "ShowRadWindow", script, true);
    }

}
