/*
 * Lets a signed-in manager export a daily detail attendance report as a CSV file covering at most
 * 31 days. On first load both dates default to today, labels come from appSettings, and a missing
 * session user is sent to Default.aspx. On Generate, the dates are checked first.
 * GetEmployeesIdsDepartmentIds then resolves the employee ids, limited to employees linked to the
 * session user in EmployeeReportingManagers. Attendance can optionally be recalculated, after
 * which the AttendanceLogs rows are turned into CSV lines and written under
 * ~/FileUpload_PostedFile. The file is handed to ExcelExportReport.aspx through a session object
 * and a popup window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using eTimeMate_Library;
using eTimeMate_Library.Data_Access_Layler;
using eTimeMate_Library.ClassObj;
using Telerik.Web.UI;
using System.Data.SqlClient;
using System.Data;
using System.Configuration;
using System.IO;
using System.Text;

public class DailyDetailReportforManager : System.Web.UI.Page
{
    protected Telerik.Web.UI.RadScriptManager RadScriptManager1;
    protected Telerik.Web.UI.RadWindowManager RadWindowManager1;
    protected Telerik.Web.UI.RadAjaxLoadingPanel RadAjaxLoadingPanel1;
    protected Telerik.Web.UI.RadAjaxManager RadAjaxManager1;
    protected System.Web.UI.HtmlControls.HtmlGenericControl legend_DailyDialog;
    protected Telerik.Web.UI.RadDatePicker dtp_FromDate;
    protected Telerik.Web.UI.RadDatePicker dtp_ToDate;
    protected System.Web.UI.WebControls.CheckBox chk_FilterEmployee;
    protected System.Web.UI.WebControls.Label lbl_EmployeeCode;
    protected System.Web.UI.WebControls.TextBox txt_EmployeeCode;
    protected System.Web.UI.WebControls.CheckBox chk_IsExcat;
    protected System.Web.UI.WebControls.Label lbl_EmployeeName;
    protected System.Web.UI.WebControls.TextBox txt_EmployeeName;
    protected System.Web.UI.WebControls.CheckBox chk_IsRecalculateAttendance;
    protected System.Web.UI.WebControls.Label lbl_Message;
    protected System.Web.UI.WebControls.Button btn_Generate;
    protected Telerik.Web.UI.RadButton btn_Close;
    protected System.Web.UI.WebControls.Panel RadAjaxPanel1;
    protected Telerik.Web.UI.RadWindow DailyDialog;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    /// <summary>
    /// Dates, labels and the session check run only on the first GET, so a postback keeps the
    /// user's chosen dates.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            dtp_FromDate.SelectedDate = DateTime.Now;
            dtp_ToDate.SelectedDate = DateTime.Now;
            SetLableText();

            SystemUser objSystemUser = Session["objSystemUser"] as SystemUser;
            if (objSystemUser == null)
            {
                Response.Redirect("Default.aspx");
                return;
            }
        }
    }

    /// <summary>
    /// A missing appSettings key leaves the label text null and makes the checkbox read just
    /// "Filter ".
    /// </summary>
    private void SetLableText()
    {
        lbl_EmployeeCode.Text = ConfigurationManager.AppSettings["EmployeeCodeCustomText"];
        lbl_EmployeeName.Text = ConfigurationManager.AppSettings["EmployeeNameCustomText"];
        chk_FilterEmployee.Text = "Filter " + ConfigurationManager.AppSettings["EmployeeCustomText"];
    }

    /// <summary>
    /// Checks run in a fixed order, and the first failure writes its text to lbl_Message and stops.
    /// Later steps rely on both dates being non-null, because they read SelectedDate.Value
    /// directly.
    /// </summary>
    protected void btn_Generate_Click(object sender, EventArgs e)
    {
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
        // The span is measured by CommonFunction.DateDiff in days, and any result above 31 is
        // rejected before any data access.
        if (CommonFunction.DateDiff(DateInterval.Day, dtp_FromDate.SelectedDate.Value, dtp_ToDate.SelectedDate.Value) > 31)
        {
            MessageBox("This report can be generated for maximum 31 days.");
            return;
        }
        // Slot 0 holds comma-joined employee ids. It is empty when the manager has no reporting
        // employees or when the filter matches nobody.
        string[] array_EmployeesIdsDepartmentIds = GetEmployeesIdsDepartmentIds();
        string EmployeeIds = array_EmployeesIdsDepartmentIds[0];

        if (string.IsNullOrWhiteSpace(EmployeeIds))
        {
            MessageBox("No Employee exists.");
            return;
        }
        // Recalculation runs before the logs are read, so the CSV reflects the recalculated rows.
        // The whole id array is passed, including the department and company slots.
        if (chk_IsRecalculateAttendance.Checked == true)
        {
            CalculateEmployeeAttendance(array_EmployeesIdsDepartmentIds);
        }

        DataGridDAL objDataGridDAL = new DataGridDAL(null, System.Web.HttpContext.Current.Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);
        // The filter combines an IN list of ids with '#'-delimited yyyy-MM-dd dates and carries
        // its own ORDER BY. Rows therefore arrive grouped by employee and then by date.
        string FilterExpression = "Employees.EmployeeId in(" + EmployeeIds + ")" +
                                " and AttendanceDate between #" + dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + "#"
                                + " and #" + dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + "#  order by AttendanceLogs.EmployeeId,AttendanceDate";

        DataTable dt_AttendanceLogs = objDataGridDAL.getDataGridRecords("AttendanceLogs", FilterExpression, dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd"), dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd"), "");

        StringBuilder sb = new StringBuilder();

        // The header has 14 columns, and their order must match the concatenation in the loop
        // below.
        sb.AppendLine("AttendanceDate,EmployeeCode,EmployeeName,ShiftCode,S. InTime,S. OutTime,A. InTime,A.OutTime,T Duration,LateBy,EarlyGoing By,OverTime,Status,Punch Records");
        // The header is already in the builder, but nothing is written when no rows come back.
        if (dt_AttendanceLogs.Rows.Count == 0)
        {
            MessageBox("No Attendance Log exists.");
            return;
        }
        foreach (DataRow row in dt_AttendanceLogs.Rows)
        {
            string AttendanceDate = row["AttendanceDate"].ToString();
            string EmployeeCode = row["EmployeeCode"].ToString();
            string EmployeeName = row["EmployeeName"].ToString();
            string ShiftCode = row["ShiftCode"].ToString();

            string BeginTime = row["BeginTime"].ToString();
            string EndTime = row["EndTime"].ToString();
            string InTime = row["InTime"].ToString();
            string OutTime = row["OutTime"].ToString();

            string ReportPunchRecords = row["ReportPunchRecords"].ToString();

            string TotalDurationInHHMM = row["TotalDurationInHHMM"].ToString();
            string OverTimeHHMM = row["OverTimeHHMM"].ToString();

            string LateGoingInHHMM = row["LateGoingInHHMM"].ToString();
            string EarlyComingInHHMM = row["EarlyComingInHHMM"].ToString();

            // When IsonSpecialOff is true, "(OD)" is appended to the status, so "P" becomes
            // "P(OD)". A DBNull in that column makes Convert.ToBoolean throw.
            string StatusCode = Convert.ToBoolean(row["IsonSpecialOff"]) == true ? row["StatusCode"].ToString() + "(OD)" : row["StatusCode"].ToString();

            // Only EmployeeName gets CSV quoting, and only when it contains a comma. Inner quotes
            // are doubled, so Smith, "Jr" becomes "Smith, ""Jr""". Every other field is written as
            // it comes.
            sb.AppendLine(AttendanceDate + "," + EmployeeCode + "," + (EmployeeName.Contains(",") ? "\"" + EmployeeName.Replace("\"", "\"\"") + "\"" : EmployeeName) + ","
                + ShiftCode + "," + BeginTime + "," + EndTime + ","
                + InTime + "," + OutTime + "," + TotalDurationInHHMM + ","
                + LateGoingInHHMM + "," + EarlyComingInHHMM + "," + OverTimeHHMM + ","
                + StatusCode + "," + ReportPunchRecords);


        }
        // The name is unique only to the second. A second report generated in the same second
        // reuses the name, and the delete-then-write replaces the earlier file.
        string FileName_ReportExcelFilePath = "DailyDetailAttendanceReportForManager_" + System.DateTime.Now.ToString("yyyyMMddHHmmss") + ".csv";
        if (File.Exists(Server.MapPath("~/FileUpload_PostedFile//") + FileName_ReportExcelFilePath))
        {
            File.Delete(Server.MapPath("~/FileUpload_PostedFile//") + FileName_ReportExcelFilePath);
        }
        File.WriteAllText(Server.MapPath("~/FileUpload_PostedFile//") + FileName_ReportExcelFilePath, sb.ToString());

        // The export page finds the file only through the session key "objExcelExportReportClass",
        // so that key and the app-relative path must stay in step with ExcelExportReport.aspx.
        ExcelExportReportClass objExcelExportReportClass = new ExcelExportReportClass();
        objExcelExportReportClass.ExcelFilePath = "~/FileUpload_PostedFile/" + FileName_ReportExcelFilePath;
        objExcelExportReportClass.ExcelFileName = FileName_ReportExcelFilePath;
        Session["objExcelExportReportClass"] = objExcelExportReportClass;
        string PageName = "ExcelExportReport.aspx";
        string popupScript = "window.open('" + PageName + "', 'popup_window');";
        // The startup script runs in the browser after this postback renders and opens the export
        // page in a window named popup_window.
        ScriptManager.RegisterStartupScript(this, this.GetType(), "script", popupScript, true);
    }

    /// <summary>
    /// Formats a minute count as HH:MM with hours unwrapped. Convert.ToInt64 rounds to nearest,
    /// with halves going to even. Traces: 125 gives "02:05", 7 gives "00:07", 45 gives "00:45", and
    /// 1500 gives "25:00".
    /// </summary>
    public string ConvertMinuteToProperFormat(double minuteInDouble)
    {
        String TimeInHoursMinute = "";

        long minuteInLong = Convert.ToInt64(minuteInDouble);

        if (minuteInLong >= 60)
        {
            long hour = minuteInLong / 60;
            TimeInHoursMinute = hour.ToString().PadLeft(2, '0') + ":" + (minuteInLong - (minuteInLong / 60 * 60)).ToString().PadLeft(2, '0');
        }
        else
        {
            if (minuteInLong < 10)
                TimeInHoursMinute = "00:0" + minuteInLong.ToString();
            else
                TimeInHoursMinute = "00:" + minuteInLong.ToString();
        }
        return TimeInHoursMinute;
    }

    /// <summary>
    /// Recalculation covers whole days, from 00:00 of the From date through 23:59 of the To date,
    /// for every id in the array.
    /// </summary>
    public void CalculateEmployeeAttendance(string[] array_EmployeesIdsDepartmentIds)
    {
        string FromDate = dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 00:00";
        string ToDate = dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 23:59";
        CalculateEmployeeAttendance objCalculateEmployeeAttendance = new CalculateEmployeeAttendance();
        objCalculateEmployeeAttendance.CalculateAttendance(array_EmployeesIdsDepartmentIds, FromDate, ToDate, null);
    }

    /// <summary>
    /// Recalculates one employee at a time. Slot 2 of the array, the company ids, goes to the DAL
    /// constructor.
    /// </summary>
    public void CalculateAttendance(string[] array_EmployeesIdsDepartmentIds)
    {
        string EmployeeIds = array_EmployeesIdsDepartmentIds[0];
        string DepartmentIds = array_EmployeesIdsDepartmentIds[1];

        string FromDate = dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 00:00";
        string ToDate = dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 23:59";
        eTimeMate_Library.Data_Access_Layler.CalculateAttendance objCalculateAttendanceDAL = new eTimeMate_Library.Data_Access_Layler.CalculateAttendance(FromDate, ToDate, DepartmentIds, EmployeeIds, "SmartOfficeWeb", array_EmployeesIdsDepartmentIds[2], "", null, System.Web.HttpContext.Current.Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);

        // The ids are processed in list order, and a repeated id is processed again.
        var distinctIds = EmployeeIds.Split(',');

        foreach (var x in distinctIds)
        {
            // If the browser has disconnected, the loop stops before the next employee, and
            // Response.End ends the request.
            if (!Response.IsClientConnected)
            {
                btn_Generate.Enabled = true;
                Response.End();
                return;
            }
            objCalculateAttendanceDAL.CalculateEmployeeAttendance(FromDate, ToDate, x, true, "");
        }
    }

    /// <summary>
    /// Fills a four-slot array: employee ids, department ids, company ids and employee codes. With
    /// no EmployeeIds query string, it filters the manager's employees using the form fields.
    /// Otherwise it intersects the query-string ids with the manager's employees.
    /// </summary>
    public string[] GetEmployeesIdsDepartmentIds()
    {
        eTimeMate_Library.Data_Access_Layler.EmployeeDAL objEmployeeDAL = new EmployeeDAL(null, System.Web.HttpContext.Current.Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);
        objEmployeeDAL.IsSpecialCharacterExists_Reports(txt_EmployeeCode.Text.Trim(), txt_EmployeeName.Text.Trim(), "", "", "", "");

        // All slots start empty, so every early return yields an empty slot 0, which the caller
        // reports as "No Employee exists.".
        string[] array_EmployeesIdsDepartmentIds = { "", "", "", "" };

        string FilterExpression = "";
        string EmployeeIds = "";
        string DepartmentIds = "";
        string CompanyIds = "";
        string EmployeeCodes = "";

        if (Request.QueryString["EmployeeIds"] == null || Request.QueryString["EmployeeIds"] == "")
        {
            if (chk_FilterEmployee.Checked == true)
            {
                // The group is built as "( EmployeeCode='X' and  EmployeeName like '%Y%' and
                // EmployeeId>0) and ". The closing "EmployeeId>0" gives every inner "and" a right
                // operand. Single quotes in the input are doubled.
                FilterExpression = "(";
                if (txt_EmployeeCode.Text.Trim() != "")
                {
                    if (chk_IsExcat.Checked == true)
                        FilterExpression = FilterExpression + " EmployeeCode='" + txt_EmployeeCode.Text.Trim().Replace("'", "''") + "' and ";
                    else
                        FilterExpression = FilterExpression + " EmployeeCode like '%" + txt_EmployeeCode.Text.Trim().Replace("'", "''") + "%' and ";
                }
                if (txt_EmployeeName.Text.Trim() != "")
                {
                    FilterExpression = FilterExpression + " EmployeeName like '%" + txt_EmployeeName.Text.Trim().Replace("'", "''") + "%' and ";
                }
                FilterExpression = FilterExpression + " EmployeeId>0) and ";
            }

            /* Get the employees of the manager */
            FilterExpression = FilterExpression + " DOR>='" + dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + "' and ";

            EmployeeDAL objEmployeeDAL1 = new EmployeeDAL(null, System.Web.HttpContext.Current.Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);
           

            SystemUser objSystemUser = Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser;
            if (objSystemUser == null)
            {
                Response.Redirect("~/Default.aspx");
                return array_EmployeesIdsDepartmentIds;
            }
            // Lists every employee that reports to the session user, using the numeric UserId.
            string strcomselect3 = "select EmployeeId from EmployeeReportingManagers " + 
              " where userid="+objSystemUser.UserId;
            DataTable dt1 = new DataTable();
              DataGridDAL objDataGridDAL1 = new DataGridDAL(null, System.Web.HttpContext.Current.Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);
              dt1 = objDataGridDAL1.getDataGridRecordsWithSQL(strcomselect3, "");

              string lstemployeeid = "";
              foreach (DataRow dr in dt1.Rows)
              {

                  lstemployeeid += dr["EmployeeId"].ToString() + ",";

              }
              // With no reporting employees, the method returns the empty array and no filter is
              // run.
              if (!string.IsNullOrWhiteSpace(lstemployeeid))
              {
                  lstemployeeid = lstemployeeid.TrimEnd(',');
                  if (!string.IsNullOrWhiteSpace(FilterExpression))
                      FilterExpression = FilterExpression + " Employees.EmployeeId in (" + lstemployeeid + ")";
                  else
                      FilterExpression = FilterExpression + "Employees.EmployeeId in (" + lstemployeeid + ")";
              }
              else
              {
                  return array_EmployeesIdsDepartmentIds;
              }
			  
            if (FilterExpression != "" && FilterExpression.EndsWith("and "))
                FilterExpression = FilterExpression.Remove(FilterExpression.LastIndexOf("and"));


            // The DAL fills the four lists through ref parameters, and each one has its trailing
            // comma trimmed before being stored.
            objEmployeeDAL1.GetEmployeeIdsDepartmentIds(FilterExpression, ref EmployeeIds, ref DepartmentIds, ref EmployeeCodes, ref CompanyIds);
            array_EmployeesIdsDepartmentIds[0] = EmployeeIds.TrimEnd(',');
            array_EmployeesIdsDepartmentIds[1] = DepartmentIds.TrimEnd(',');
            array_EmployeesIdsDepartmentIds[2] = CompanyIds.TrimEnd(',');
            array_EmployeesIdsDepartmentIds[3] = EmployeeCodes.TrimEnd(',');
        }
        else
        {
            // This path serves ids passed in by FilterEmployees. Only ids that are numeric and
            // also in the manager's reporting list survive, in query-string order. For example,
            // "5, 7,abc,9" with managed {5,9} gives "5,9".
            SystemUser objManagerUser = Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser;
            if (objManagerUser == null)
            {
                Response.Redirect("~/Default.aspx");
                return array_EmployeesIdsDepartmentIds;
            }
            DataGridDAL objManagerDataGridDAL = new DataGridDAL(null, objManagerUser);
            DataTable dt_ManagedEmployees = objManagerDataGridDAL.getDataGridRecordsWithSQL("select EmployeeId from EmployeeReportingManagers where userid=" + objManagerUser.UserId, "");
            HashSet<string> managedEmployeeIds = new HashSet<string>(dt_ManagedEmployees.Rows.Cast<DataRow>().Select(r => r["EmployeeId"].ToString().Trim()));
            array_EmployeesIdsDepartmentIds[0] = string.Join(",", GetNumericIds(Request.QueryString["EmployeeIds"].ToString()).Split(',').Where(id => managedEmployeeIds.Contains(id)));
            // Slot 1 is a fixed list, and slots 2 and 3 stay empty on this path.
            array_EmployeesIdsDepartmentIds[1] = "1,2,3,4,5,6,7,8,9,10,11,12,13,14,15,16,17,18,19,20,21,22,23,24,25,26,27,28,29,30";
        }
        return array_EmployeesIdsDepartmentIds;
    }

    /// <summary>
    /// Parses each piece as a long and re-emits it in canonical form, so " 007" becomes "7" and can
    /// match the database's EmployeeId text. Non-numeric pieces are dropped, and an input with none
    /// gives "".
    /// </summary>
    private static string GetNumericIds(string ids)
    {
        List<string> numericIds = new List<string>();
        foreach (string id in ids.Split(','))
        {
            long parsedId;
            if (long.TryParse(id.Trim(), out parsedId))
                numericIds.Add(parsedId.ToString());
        }
        return string.Join(",", numericIds);
    }

    /// <summary>
    /// Messages go only to the inline label, with no popup.
    /// </summary>
    private void MessageBox(string str)
    {
        lbl_Message.Text = str;
    }
}
