/*
 * Lets a user pick employees in a grid, a date range and one or more message kinds, then sends SMS
 * through an HTTP gateway whose URL, credentials and templates come from stored SMS settings. The
 * send button checks the input, turns the grid selection into an "EmployeeId in(...)" filter kept
 * in EmployeeIds, and calls SendSMS(), which runs each checked kind for every day in the range.
 * The per-day methods load device logs or attendance logs plus the selected employees, pick rows
 * whose SMSFlag is not set, and pass them to the SendSMS overload or to SendSMSAttendanceLog.
 * Those two fill the template, call the gateway once per number, write a message log and set the
 * flag so later runs skip the row. Every failure is appended to objErrorStringBuilder, which
 * SendSMS() creates, so EmployeeIds and the builder must both be set before any per-day method
 * runs.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using System.Data;
using eTimeMate_Library.ClassObj;
using System.Configuration;
using System.Net;
using eTimeMate_Library.Data_Access_Layler;
using eTimeMate_Library;
using System.Text;
using System.Reflection;
public class TriggerEmployeeManualSMS : System.Web.UI.Page
{
    /// <summary>
    /// Filter text rebuilt on each click, e.g. selected ids 5 and 12 give "EmployeeId in(5,12)";
    /// the per-day methods use it to load employees. It holds a value only for the postback that
    /// set it.
    /// </summary>
    string EmployeeIds = "";
    /// <summary>
    /// Logger named after the declaring type; the per-day and send methods write their filters, row
    /// counts, message text and URLs to it.
    /// </summary>
    private static readonly log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    /// <summary>
    /// Reassigned by each call to the SendSMS overload and to SendSMSAttendanceLog; their catch
    /// blocks use the instance created in the same call.
    /// </summary>
    MessageLogDAL objMessageLogManagement;
    /// <summary>
    /// Collects one line per problem during a send. It is null until SendSMS() creates it, and
    /// empty after the run means no problem was recorded.
    /// </summary>
    private StringBuilder objErrorStringBuilder;
    /// <summary>
    /// Fields for the controls declared in the page markup, which ASP.NET fills in before the
    /// handlers run.
    /// </summary>
    protected RadScriptManager RadScriptManager1;
    protected RadWindowManager RadWindowManager1;
    protected RadAjaxManager RadAjaxManager1;
    protected RadAjaxLoadingPanel RadAjaxLoadingPanel1;
    protected RadDatePicker dtp_FromDate;
    protected RadDatePicker dtp_ToDate;
    protected CheckBox chk_FirstIn;
    protected CheckBox chk_LastOut;
    protected CheckBox chk_NoPunch;
    protected CheckBox chk_AllInOut;
    protected CheckBox chk_Present;
    protected CheckBox chk_Absent;
    protected CheckBox chk_Manual;
    protected TextBox txt_ManualSMS;
    protected TextBox Tex_Note;
    protected Button btn_SendSMS;
    protected RadGrid Grid_Employee;
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    protected void Page_Load(object sender, EventArgs e)
    {
        // Defaults both pickers to today only on the first load, so a postback keeps the range the
        // user chose.
        if (!IsPostBack)
        {
            dtp_FromDate.SelectedDate = DateTime.Now.Date;
            dtp_ToDate.SelectedDate = DateTime.Now.Date;
        }
    }
    /// <summary>
    /// Telerik raises this whenever the grid needs rows (first bind, paging, sorting, rebind), so
    /// the grid is always reloaded from the data layer and never from view state.
    /// </summary>
    protected void Grid_Employee_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        PopulateDataGrid();

    }
    public void PopulateDataGrid()
    {
        // The data layer is given the user stored in Session; the "as" cast yields null if the
        // entry is missing or of another type.
        DataGridDAL objDataGridDAL = new DataGridDAL(null, Session["objSystemUser"] as SystemUser);
        string ModeText = "0";
        // Loads the "Employee" grid records with mode 0 ("0" converted to int) and empty filter
        // arguments.
        DataTable ObjEmployeeDataTable = objDataGridDAL.getDataGridRecordsWithMaxRecords("Employee", "", Convert.ToInt32(ModeText), "", "", "", "");
        Grid_Employee.DataSource = ObjEmployeeDataTable;

        // Headers are relabelled after every data source assignment, because the grid can be
        // rebound on any postback.
        SetCustomText();
    }
    /// <summary>
    /// Swaps built-in header words for labels from appSettings. String.Replace matches substrings,
    /// so a header such as "Employee Code" is replaced even inside longer text. When newValue is
    /// null, Replace removes the matched text instead.
    /// </summary>
    private void SetCustomText()
    {
        string CustomText = ConfigurationManager.AppSettings["EmployeeCustomText"];
        foreach (GridColumn column in Grid_Employee.Columns)
        {
            // Runs before the "Employee Name" line, and each later Replace works on the text the
            // earlier ones produced.
            column.HeaderText = column.HeaderText.Replace("Employee Code", ConfigurationManager.AppSettings["EmployeeCodeCustomText"]);
            column.HeaderText = column.HeaderText.Replace("Employee Name", ConfigurationManager.AppSettings["EmployeeNameCustomText"]);
            column.HeaderText = column.HeaderText.Replace("Company", ConfigurationManager.AppSettings["CompanyCustomText"]);
            column.HeaderText = column.HeaderText.Replace("Department", ConfigurationManager.AppSettings["DepartmentCustomText"]);
            column.HeaderText = column.HeaderText.Replace("Category", ConfigurationManager.AppSettings["CategoryCustomText"]);
            column.HeaderText = column.HeaderText.Replace("Designation", ConfigurationManager.AppSettings["DesignationCustomText"]);
            column.HeaderText = column.HeaderText.Replace("Employment Type", ConfigurationManager.AppSettings["EmploymentTypeCustomText"]);
            column.HeaderText = column.HeaderText.Replace("Grade", ConfigurationManager.AppSettings["GradeCustomText"]);
            column.HeaderText = column.HeaderText.Replace("Team", ConfigurationManager.AppSettings["TeamCustomText"]);
        }
    }

    /// <summary>
    /// Two guards run first: at least one message kind must be checked, then at least one grid row
    /// must be selected. Either failure shows an alert and returns before anything is sent.
    /// </summary>
    protected void btn_SendSMS_OnClick(object sender, EventArgs e)
    {
        EmployeeIds = "EmployeeId in(";
        string EmployeeId = "";
        int SelectedEmployeeCount = 0;
        // All seven kind checkboxes unchecked stops the click here, before the grid selection is
        // read.
        if (chk_Absent.Checked == false && chk_Present.Checked == false && chk_FirstIn.Checked == false && chk_LastOut.Checked == false
            && chk_AllInOut.Checked == false && chk_NoPunch.Checked == false && chk_Manual.Checked == false)
        {
            MessageBox("Please select at least one checkbox (FirstIn,LastOut,AllInOut,NoPunch,Present,Absent,Manual).", "Failure");
            return;
        }

        // Each selected row's EmployeeId cell text is parsed as an int; Convert.ToInt32 throws if
        // that text is not a number. Rows 5 and 12 give "5,12," and a count of 2.
        foreach (GridDataItem item in Grid_Employee.SelectedItems)
        {
            int Id = Convert.ToInt32(((GridEditableItem)item)["EmployeeId"].Text);
            EmployeeId += Id.ToString() + ",";
            SelectedEmployeeCount++;
        }
        // With no selected rows nothing is sent, and the trailing-comma removal below would
        // otherwise have no comma to find.
        if (SelectedEmployeeCount == 0)
        {
            MessageBox("Please select at least one Employee.", "Failure");
            return;
        }
        // Cuts off the trailing comma: "5,12," becomes "5,12".
        EmployeeId = EmployeeId.Remove(EmployeeId.LastIndexOf(","));
        // Completes the filter, for example "EmployeeId in(5,12)", which every per-day method
        // reads.
        EmployeeIds = EmployeeIds + EmployeeId + ")";

        // SendSMS() creates objErrorStringBuilder, so the check below must come after this call.
        SendSMS();
        // An empty builder means no blank template, missing number, exception or unrecognised
        // gateway reply was recorded. The "Failure" argument is overridden because MessageBox
        // treats any text containing "success" as a success alert.
        if (objErrorStringBuilder.ToString() == "")
        {
            MessageBox("Employee SMS sent successfully.", "Failure");
            return;
        }
        else
        {
            // Each error line ends in Environment.NewLine from AppendLine. Turning it into
            // ".</br>" puts each error on its own line in the alert, and any remaining "\n" is
            // dropped.
            MessageBox(objErrorStringBuilder.ToString().Replace(Environment.NewLine, ".</br>").Replace("\n", ""), "Failure");
            return;
        }
    }
    /// <summary>
    /// Loads SMS settings and master details once, then handles the kinds in a fixed order:
    /// FirstIn, LastOut, AllInOut, NoPunch, Present, Absent, Manual. A kind with a blank template
    /// records one error and is skipped, while the other kinds still run. Each day loop includes
    /// both ends, so a three-day range calls the per-day method three times per kind. A From date
    /// after To date runs no days.
    /// </summary>
    private void SendSMS()
    {
        SettingsDAL objSettingDAL = new SettingsDAL(null, Session["objSystemUser"] as SystemUser);
        SMSSettings objSMSSettings = objSettingDAL.GetSMSSettingsDetails("");
        MasterDetail objMasterDetail = objSettingDAL.GetMasterSettingsDetails("");

        // Both pickers must hold a date, since Nullable.Value throws when empty. Only the date
        // part is kept, so each loop steps whole days from midnight.
        DateTime FromDateValue = dtp_FromDate.SelectedDate.Value.Date, ToDateValue = dtp_ToDate.SelectedDate.Value.Date;
        // A fresh builder per click, so errors from an earlier click are never shown again.
        objErrorStringBuilder = new StringBuilder();
        if (chk_FirstIn.Checked == true)
        {
            // The FirstIn template is checked once for the whole range, not per day.
            if (objSMSSettings.FirstInText == "")
            {
                objErrorStringBuilder.AppendLine("FirstInText text is blank");
            }
            else
            {
                for (DateTime FromDate = FromDateValue; FromDate <= ToDateValue; FromDate = FromDate.AddDays(1))
                {
                    SendSMSAsPerDateForFirstIn(FromDate, objSMSSettings, objMasterDetail);
                }
            }
        }
        if (chk_LastOut.Checked == true)
        {
            if (objSMSSettings.LastOutText == "")
            {
                objErrorStringBuilder.AppendLine("LastOutText text is blank");
            }
            else
            {
                // Starts from the picker's date again, which equals FromDateValue, so every kind
                // covers the same days.
                for (DateTime FromDate = dtp_FromDate.SelectedDate.Value.Date; FromDate <= ToDateValue; FromDate = FromDate.AddDays(1))
                {
                    SendSMSAsPerDateForLastOut(FromDate, objSMSSettings, objMasterDetail);
                }
            }
        }
        if (chk_AllInOut.Checked == true)
        {
            if (objSMSSettings.AllInOutText == "")
            {
                objErrorStringBuilder.AppendLine("AllInOutText text is blank");
            }
            else
            {
                for (DateTime FromDate = dtp_FromDate.SelectedDate.Value.Date; FromDate <= ToDateValue; FromDate = FromDate.AddDays(1))
                {
                    SendSMSAsPerDateForAllInOut(FromDate, objSMSSettings, objMasterDetail);
                }
            }
        }
        // No-punch messages use NoPunchesText and are sent only to selected employees with no
        // device log on a day.
        if (chk_NoPunch.Checked == true)
        {
            if (objSMSSettings.NoPunchesText == "")
            {
                objErrorStringBuilder.AppendLine("NoPunchesText text is blank");
            }
            else
            {
                for (DateTime FromDate = dtp_FromDate.SelectedDate.Value.Date; FromDate <= ToDateValue; FromDate = FromDate.AddDays(1))
                {
                    SendSMSAsPerDateForNoPunch(FromDate, objSMSSettings, objMasterDetail);
                }
            }
        }
        #region CommonSMSTriggerMethod
        // Present and Absent read attendance logs rather than raw device logs and go through
        // SendSMSAttendanceLog.
        if (chk_Present.Checked == true)
        {
            if (objSMSSettings.PresentText == "")
            {
                objErrorStringBuilder.AppendLine("PresentText text is blank");
            }
            else
            {
                for (DateTime FromDate = dtp_FromDate.SelectedDate.Value.Date; FromDate <= ToDateValue; FromDate = FromDate.AddDays(1))
                {
                    SendSMSAsPerDateForPresent(FromDate, objSMSSettings, objMasterDetail);
                }
            }
        }
        if (chk_Absent.Checked == true)
        {
            if (objSMSSettings.AbsentText == "")
            {
                objErrorStringBuilder.AppendLine("AbsentText text is blank");
            }
            else
            {
                for (DateTime FromDate = dtp_FromDate.SelectedDate.Value.Date; FromDate <= ToDateValue; FromDate = FromDate.AddDays(1))
                {
                    SendSMSAsPerDateForAbsent(FromDate, objSMSSettings, objMasterDetail);
                }
            }
        }
        // Manual takes its text from the page, not from SMSSettings; Trim makes text of only
        // spaces count as blank.
        if (chk_Manual.Checked == true)
        {
            if (txt_ManualSMS.Text.Trim() == "")
            {
                objErrorStringBuilder.AppendLine("ManulText text is blank");
            }
            else
            {
                for (DateTime FromDate = dtp_FromDate.SelectedDate.Value.Date; FromDate <= ToDateValue; FromDate = FromDate.AddDays(1))
                {
                    SendSMSAsPerDateForManual(FromDate, objSMSSettings, objMasterDetail);
                }
            }
        }
        #endregion
    }

    /// <summary>
    /// For one day, loads that day's device logs and the selected employees, then for each employee
    /// takes the earliest punch. An SMS is sent only when that punch is not yet flagged, so a run
    /// repeated after a successful send does not message the same first-in again.
    /// </summary>
    private void SendSMSAsPerDateForFirstIn(DateTime FromDate, SMSSettings objSMSSettings, MasterDetail objMasterDetail)
    {
        EmployeeDAL objEmployeeDAL = new EmployeeDAL(null, Session["objSystemUser"] as SystemUser);
        DataTable ObjEmployeeDataTable = new DataTable();
        DataGridDAL objDataGridDAL = new DataGridDAL(null, Session["objSystemUser"] as SystemUser);
        // Filter in DataTable syntax with #date# literals, bounding the day from 00:00 to 23:59 in
        // yyyy-MM-dd form.
        string DeviceLogsFilterExpression = "LogDate>=#" + FromDate.ToString("yyyy-MM-dd") + " 00:00# and LogDate<=#" + FromDate.ToString("yyyy-MM-dd") + " 23:59#";
        string EmployeeFilterExpression = EmployeeIds;
        #region Log
        log.Info("{" + DateTime.Now + "}" + "SendSMSAsPerDateForFirstIn-" + DeviceLogsFilterExpression + Environment.NewLine);
        log.Info("{" + DateTime.Now + "}" + "SendSMSAsPerDateForFirstIn-" + EmployeeFilterExpression + Environment.NewLine);
        #endregion
        DataTable objDeviceLogsDataTable = objDataGridDAL.getDataGridRecords("DeviceLog", DeviceLogsFilterExpression, FromDate.ToString("yyyy-MM-dd"), FromDate.ToString("yyyy-MM-dd"), "");
        DataTable objEmployeeDatatable = objDataGridDAL.getDataGridRecords("Employee", EmployeeFilterExpression, "", "", "");
        #region Log
        log.Info("{" + DateTime.Now + "}" + "objDeviceLogsDataTable Count-" + objDeviceLogsDataTable.Rows.Count + Environment.NewLine);
        log.Info("{" + DateTime.Now + "}" + "objEmployeeDatatable Count-" + objEmployeeDatatable.Rows.Count + Environment.NewLine);
        #endregion
        foreach (System.Data.DataRow dr in objEmployeeDatatable.Rows)//For Each Employee
        {
            // Sorting by LogDate ascending makes index 0 the employee's earliest punch of the day.
            DataRow[] filteredContactsRows = objDeviceLogsDataTable.Select("EmployeeCode='" + dr["EmployeeCode"].ToString() + "'", "LogDate asc");
            #region Log
            log.Info("{" + DateTime.Now + "}" + "SendSMSAsPerDateForFirstIn-" + "Length" + filteredContactsRows.Length + " and employeecode=" + dr["EmployeeCode"].ToString() + Environment.NewLine);
            #endregion
            if (filteredContactsRows.Length > 0)//First In SMS
            {
                // DBNull.ToString() returns "", so a null database flag counts as not sent. Only a
                // true flag blocks the send.
                if (filteredContactsRows[0]["SMSFlag"].ToString() == "" || filteredContactsRows[0]["SMSFlag"] == null || Convert.ToBoolean(filteredContactsRows[0]["SMSFlag"]) == false)
                {
                    // The DeviceLogId and raw LogDate of the chosen punch go along so the SendSMS
                    // overload can fill the template and then flag that log.
                    SendSMS("FirstIn", objSMSSettings, filteredContactsRows[0]["DeviceLogId"].ToString(),
                    dr["ContactNo"].ToString(), dr["EmployeeId"].ToString(), dr["EmployeeCode"].ToString(),
                    dr["EmployeeCodeInDevice"].ToString(), dr["EmployeeName"].ToString(),
                    filteredContactsRows[0]["LogDate"].ToString());
                }
            }
        }
    }
    /// <summary>
    /// Same flow as first-in, but the rows are sorted newest first, so the latest punch of the day
    /// is the one messaged.
    /// </summary>
    private void SendSMSAsPerDateForLastOut(DateTime FromDate, SMSSettings objSMSSettings, MasterDetail objMasterDetail)
    {
        EmployeeDAL objEmployeeDAL = new EmployeeDAL(null, Session["objSystemUser"] as SystemUser);
        DataTable ObjEmployeeDataTable = new DataTable();
        DataGridDAL objDataGridDAL = new DataGridDAL(null, Session["objSystemUser"] as SystemUser);
        string DeviceLogsFilterExpression = "LogDate>=#" + FromDate.ToString("yyyy-MM-dd") + " 00:00# and LogDate<=#" + FromDate.ToString("yyyy-MM-dd") + " 23:59#";
        string EmployeeFilterExpression = EmployeeIds;
        #region Log
        log.Info("{" + DateTime.Now + "}" + "SendSMSAsPerDateForLastOut-" + DeviceLogsFilterExpression + Environment.NewLine);
        log.Info("{" + DateTime.Now + "}" + "SendSMSAsPerDateForLastOut-" + EmployeeFilterExpression + Environment.NewLine);
        #endregion
        DataTable objDeviceLogsDataTable = objDataGridDAL.getDataGridRecords("DeviceLog", DeviceLogsFilterExpression, FromDate.ToString("yyyy-MM-dd"), FromDate.ToString("yyyy-MM-dd"), "");
        DataTable objEmployeeDatatable = objDataGridDAL.getDataGridRecords("Employee", EmployeeFilterExpression, "", "", "");
        #region Log
        log.Info("{" + DateTime.Now + "}" + "SendSMSAsPerDateForLastOut-" + "objDeviceLogsDataTable Count-" + objDeviceLogsDataTable.Rows.Count + Environment.NewLine);
        log.Info("{" + DateTime.Now + "}" + "SendSMSAsPerDateForLastOut-" + "objEmployeeDatatable Count-" + objEmployeeDatatable.Rows.Count + Environment.NewLine);
        #endregion
        foreach (System.Data.DataRow dr in objEmployeeDatatable.Rows)//For Each Employee
        {
            DataRow[] filteredContactsRows = objDeviceLogsDataTable.Select("EmployeeCode='" + dr["EmployeeCode"].ToString() + "'", "LogDate desc");//Last Out SMS
            // FirstOrDefault gives null when the employee has no punch; the length check below
            // guards its use.
            System.Data.DataRow row1 = filteredContactsRows.FirstOrDefault();
            #region Log
            log.Info("{" + DateTime.Now + "}" + "SendSMSAsPerDateForLastOut-" + "Length" + filteredContactsRows.Length + " and employeecode=" + dr["EmployeeCode"].ToString() + Environment.NewLine);
            #endregion
            if (filteredContactsRows.Length > 0)//Last Out SMS
            {
                // DBNull.ToString() returns "", so an empty flag means the latest punch has not
                // been messaged yet.
                if (row1["SMSFlag"].ToString() == "" || row1["SMSFlag"] == null || Convert.ToBoolean(row1["SMSFlag"]) == false)
                {
                    SendSMS("LastOut", objSMSSettings, row1["DeviceLogId"].ToString(),
                    dr["ContactNo"].ToString(), dr["EmployeeId"].ToString(), dr["EmployeeCode"].ToString(),
                    dr["EmployeeCodeInDevice"].ToString(), dr["EmployeeName"].ToString(),
                    row1["LogDate"].ToString());
                }
            }
        }
    }
    /// <summary>
    /// Sends one SMS for every unflagged punch of the day, oldest first, so an employee with four
    /// unsent punches gets four messages.
    /// </summary>
    private void SendSMSAsPerDateForAllInOut(DateTime FromDate, SMSSettings objSMSSettings, MasterDetail objMasterDetail)
    {
        EmployeeDAL objEmployeeDAL = new EmployeeDAL(null, Session["objSystemUser"] as SystemUser);
        DataTable ObjEmployeeDataTable = new DataTable();
        DataGridDAL objDataGridDAL = new DataGridDAL(null, Session["objSystemUser"] as SystemUser);
        string DeviceLogsFilterExpression = "LogDate>=#" + FromDate.ToString("yyyy-MM-dd") + " 00:00# and LogDate<=#" + FromDate.ToString("yyyy-MM-dd") + " 23:59#";
        string EmployeeFilterExpression = EmployeeIds;
        DataTable objDeviceLogsDataTable = objDataGridDAL.getDataGridRecords("DeviceLog", DeviceLogsFilterExpression, FromDate.ToString("yyyy-MM-dd"), FromDate.ToString("yyyy-MM-dd"), "");
        DataTable objEmployeeDatatable = objDataGridDAL.getDataGridRecords("Employee", EmployeeFilterExpression, "", "", "");
        foreach (System.Data.DataRow dr in objEmployeeDatatable.Rows)//For Each Employee
        {
            DataRow[] filteredContactsRows = objDeviceLogsDataTable.Select("EmployeeCode='" + dr["EmployeeCode"].ToString() + "'", "LogDate asc");
            if (filteredContactsRows.Length > 0)//All In Out SMS
            {
                foreach (DataRow dr1 in filteredContactsRows)
                {
                    // Each punch is checked on its own, so punches already flagged by an earlier
                    // run are skipped while newer ones are still sent.
                    if (dr1["SMSFlag"].ToString() == "" || dr1["SMSFlag"] == null || Convert.ToBoolean(dr1["SMSFlag"]) == false)
                    {
                        SendSMS("AllInOut", objSMSSettings, dr1["DeviceLogId"].ToString(),
                        dr["ContactNo"].ToString(), dr["EmployeeId"].ToString(), dr["EmployeeCode"].ToString(),
                        dr["EmployeeCodeInDevice"].ToString(), dr["EmployeeName"].ToString(),
                        dr1["LogDate"].ToString());
                    }
                }
            }
        }
    }

    /// <summary>
    /// Targets selected employees with no device log on the day. Sent no-punch messages are tracked
    /// in the EmployeeNoPunchSMSDetails table, keyed by employee and date, because there is no
    /// device log row to flag.
    /// </summary>
    private void SendSMSAsPerDateForNoPunch(DateTime FromDate, SMSSettings objSMSSettings, MasterDetail objMasterDetail)
    {
        EmployeeDAL objEmployeeDAL = new EmployeeDAL(null, Session["objSystemUser"] as SystemUser);
        DataTable ObjEmployeeDataTable = new DataTable();
        DataGridDAL objDataGridDAL = new DataGridDAL(null, Session["objSystemUser"] as SystemUser);
        string DeviceLogsFilterExpression = "LogDate>=#" + FromDate.ToString("yyyy-MM-dd") + " 00:00# and LogDate<=#" + FromDate.ToString("yyyy-MM-dd") + " 23:59#";
        string EmployeeFilterExpression = EmployeeIds;

        DataTable objDeviceLogsDataTable = objDataGridDAL.getDataGridRecords("DeviceLog", DeviceLogsFilterExpression, FromDate.ToString("yyyy-MM-dd"), FromDate.ToString("yyyy-MM-dd"), "");
        DataTable objEmployeeDatatable = objDataGridDAL.getDataGridRecords("Employee", EmployeeFilterExpression, "", "", "");

        foreach (System.Data.DataRow dr in objEmployeeDatatable.Rows)//For Each Employee
        {
            DataRow[] filteredContactsRows = objDeviceLogsDataTable.Select("EmployeeCode='" + dr["EmployeeCode"].ToString() + "'", "LogDate asc");
            // Looks up an earlier no-punch record for this employee and day. It is queried for
            // every employee, including those who have punches.
            DataTable dtEmployeeNoPunchSMSDetails = objDataGridDAL.getDataGridRecords("EmployeeNoPunchSMSDetails", "LogDate=#" + FromDate.ToString("yyyy-MM-dd") + "# and EmployeeId=" + dr["EmployeeId"].ToString() + "", "", "", "");
            if (filteredContactsRows.Length == 0)
            {
                // With a record present, the SMS goes only if its flag is empty or false. With no
                // record, it always goes; the send then inserts one.
                if (dtEmployeeNoPunchSMSDetails.Rows.Count > 0)
                {
                    if (dtEmployeeNoPunchSMSDetails.Rows[0]["SMSFlag"].ToString() == "" || dtEmployeeNoPunchSMSDetails.Rows[0]["SMSFlag"] == null || Convert.ToBoolean(dtEmployeeNoPunchSMSDetails.Rows[0]["SMSFlag"]) == false)
                    {
                        // DeviceLogId is "0" and the date has no time part, so the SendSMS
                        // overload fills $$LogTime$$ as 00:00:00.
                        SendSMS("NoPunches", objSMSSettings, "0",
                        dr["ContactNo"].ToString(), dr["EmployeeId"].ToString(), dr["EmployeeCode"].ToString(),
                        dr["EmployeeCodeInDevice"].ToString(), dr["EmployeeName"].ToString(),
                        FromDate.ToString("yyyy-MM-dd"));
                    }
                }
                else
                {
                    SendSMS("NoPunches", objSMSSettings, "0",
                        dr["ContactNo"].ToString(), dr["EmployeeId"].ToString(), dr["EmployeeCode"].ToString(),
                        dr["EmployeeCodeInDevice"].ToString(), dr["EmployeeName"].ToString(),
                        FromDate.ToString("yyyy-MM-dd"));
                }
            }
        }
    }

    /// <summary>
    /// Loads the day's attendance logs and the selected employees. An employee gets a Present SMS
    /// only if their first attendance row for the day has StatusCode "P" and is not flagged;
    /// employees with no attendance row get nothing.
    /// </summary>
    private void SendSMSAsPerDateForPresent(DateTime FromDate, SMSSettings objSMSSettings, MasterDetail objMasterDetail)
    {
        EmployeeDAL objEmployeeDAL = new EmployeeDAL(null, Session["objSystemUser"] as SystemUser);
        DataTable ObjEmployeeDataTable = new DataTable();
        DataGridDAL objDataGridDAL = new DataGridDAL(null, Session["objSystemUser"] as SystemUser);

        // Matches attendance rows for exactly this date, in DataTable #date# syntax.
        string AttendanceFilterExpression = "AttendanceDate=#" + FromDate.ToString("yyyy-MM-dd") + "#";
        string EmployeeFilterExpression = EmployeeIds;
        DataTable objEmployeeTable = objDataGridDAL.getDataGridRecords("Employee", EmployeeFilterExpression, "", "", "");
        DataTable objDeviceLogsDataTable = objDataGridDAL.getDataGridRecords("AttendanceLogs", AttendanceFilterExpression, FromDate.ToString("yyyy-MM-dd"), FromDate.ToString("yyyy-MM-dd"), "");
        foreach (System.Data.DataRow dr in objEmployeeTable.Rows)//For Each Employee
        {
            // Only the first matching row is used, and it may be null when the employee has no
            // attendance row that day.
            DataRow filteredContactsRows = objDeviceLogsDataTable.Select("EmployeeCode='" + dr["EmployeeCode"].ToString() + "'").FirstOrDefault();
            if (filteredContactsRows != null && filteredContactsRows["StatusCode"].ToString() == "P")
            {
                if (filteredContactsRows["SMSFlag"].ToString() == "" || filteredContactsRows["SMSFlag"] == null || Convert.ToBoolean(filteredContactsRows["SMSFlag"]) == false)
                {
                    // The AttendanceLogId identifies the row that SendSMSAttendanceLog flags after
                    // sending.
                    SendSMSAttendanceLog("Present", objSMSSettings, filteredContactsRows["AttendanceLogId"].ToString(),
                    dr["ContactNo"].ToString(), dr["EmployeeCode"].ToString(), dr["EmployeeName"].ToString(),
                    filteredContactsRows["AttendanceDate"].ToString());//If Present
                }
            }
        }
    }
    /// <summary>
    /// Mirrors the Present method, but sends only when the first attendance row for the day has
    /// StatusCode "A".
    /// </summary>
    private void SendSMSAsPerDateForAbsent(DateTime FromDate, SMSSettings objSMSSettings, MasterDetail objMasterDetail)
    {
        EmployeeDAL objEmployeeDAL = new EmployeeDAL(null, Session["objSystemUser"] as SystemUser);
        DataTable ObjEmployeeDataTable = new DataTable();
        DataGridDAL objDataGridDAL = new DataGridDAL(null, Session["objSystemUser"] as SystemUser);

        string AttendanceFilterExpression = "AttendanceDate=#" + FromDate.ToString("yyyy-MM-dd") + "#";
        string EmployeeFilterExpression = EmployeeIds;
        DataTable objEmployeeTable = objDataGridDAL.getDataGridRecords("Employee", EmployeeFilterExpression, "", "", "");
        DataTable objDeviceLogsDataTable = objDataGridDAL.getDataGridRecords("AttendanceLogs", AttendanceFilterExpression, FromDate.ToString("yyyy-MM-dd"), FromDate.ToString("yyyy-MM-dd"), "");
        foreach (System.Data.DataRow dr in objEmployeeTable.Rows)//For Each Employee
        {
            DataRow filteredContactsRows = objDeviceLogsDataTable.Select("EmployeeCode='" + dr["EmployeeCode"].ToString() + "'").FirstOrDefault();
            // The null test comes before the StatusCode read, so employees with no attendance row
            // are skipped without an error.
            if (filteredContactsRows != null && filteredContactsRows["StatusCode"].ToString() == "A")
            {
                if (filteredContactsRows["SMSFlag"].ToString() == "" || filteredContactsRows["SMSFlag"] == null || Convert.ToBoolean(filteredContactsRows["SMSFlag"]) == false)
                {
                    SendSMSAttendanceLog("Absent", objSMSSettings, filteredContactsRows["AttendanceLogId"].ToString(),
                    dr["ContactNo"].ToString(), dr["EmployeeCode"].ToString(), dr["EmployeeName"].ToString(),
                    filteredContactsRows["AttendanceDate"].ToString());//If Absent
                }
            }
        }
    }
    /// <summary>
    /// Reads the selected grid rows directly instead of EmployeeIds, and sends the page's text to
    /// each row's ContactNo once per day. A three-day range therefore sends three messages per
    /// employee, each with its own date. The number is not split on commas, no message log or flag
    /// is written, and the gateway reply is not examined; only exceptions are recorded.
    /// </summary>
    private void SendSMSAsPerDateForManual(DateTime FromDate, SMSSettings objSMSSettings, MasterDetail objMasterDetail)
    {
        foreach (GridDataItem item in Grid_Employee.SelectedItems)
        {
            int EmployeeId = Convert.ToInt32(((GridEditableItem)item)["EmployeeId"].Text);
            string EmployeeCode = Convert.ToString(((GridEditableItem)item)["EmployeeCode"].Text);
            string EmployeeName = Convert.ToString(((GridEditableItem)item)["EmployeeName"].Text);
            string CompanySName = Convert.ToString(((GridEditableItem)item)["CompanySName"].Text);
            string DepartmentSName = Convert.ToString(((GridEditableItem)item)["DepartmentSName"].Text);
            string MobileNumber = Convert.ToString(((GridEditableItem)item)["ContactNo"].Text);
            // Fills $$EmployeeCode$$, $$EmployeeName$$ and $$LogDate$$ (dd-MMM-yyyy of the day
            // being sent); any other placeholder is left as typed.
            string MessageText = txt_ManualSMS.Text.Replace("$$EmployeeCode$$", EmployeeCode).Replace("$$EmployeeName$$", EmployeeName).Replace("$$LogDate$$", FromDate.ToString("dd-MMM-yyyy"));

            // Builds the gateway URL from the stored template. The password is decrypted and the
            // message is escaped with Uri.EscapeDataString, so spaces become %20. Finally "##"
            // becomes "&", which lets the stored template keep its query separators as "##":
            // "u=$$UserName$$##to=$$MobileNumber$$" becomes "u=name&to=number".
            string url = objSMSSettings.SMSURL.Replace("$$UserName$$", objSMSSettings.UserName).Replace("$$Password$$", eTimeMate_Library.CommonFunction.Decrypt(objSMSSettings.SMSPassword)).Replace("$$SenderId$$", objSMSSettings.SenderId).Replace("$$MobileNumber$$", MobileNumber).Replace("$$MessageText$$", Uri.EscapeDataString(MessageText)).Replace("##", "&");
            try
            {
                using (WebClient webClient = new WebClient())
                {
                    // The response body is discarded, so only a thrown exception, such as a
                    // network or HTTP error, counts as a failure.
                    webClient.DownloadString(url);
                }
            }
            catch (Exception ex)
            {
                // One error line per failed employee and day; the loop moves on to the next
                // selected row.
                objErrorStringBuilder.AppendLine("Error occured-" + ex.Message + " for Employee-" + EmployeeCode);
            }
        }
    }

    /// <summary>
    /// Sends one device-log based message (FirstIn, LastOut, AllInOut or NoPunches) to every
    /// comma-separated number of an employee. For each number it calls the gateway, classifies the
    /// reply, writes a message log, and then either inserts a no-punch record or sets the device
    /// log's SMSFlag. A blank number records one error and sends nothing.
    /// </summary>
    public void SendSMS(string MessageType, SMSSettings objSMSSettings, string DeviceLogId, string MobileNumber
        , string EmployeeId, string EmployeeCode, string EmployeeDeviceCode, string EmployeeName
        , string LogDateTime)
    {
        // Keeps the log time exactly as received, because LogDateTime is reformatted below; the
        // device log flag update needs the original text.
        string LogDateTimeMachine = LogDateTime;
        #region CheckingMobileNumber
        if (MobileNumber != "")
        {
            objMessageLogManagement = new MessageLogDAL(null, Session["objSystemUser"] as SystemUser);
            string ResultMessage = "";
            // Parsed before the per-number try, so text that is not a date throws out of this
            // method to the caller.
            DateTime InsertDateTime = Convert.ToDateTime(LogDateTime);

            // OutArrivalFlag starts at "0" and is shared by all numbers of this call. An
            // unrecognised reply does not reset it, so the flag written for a number can carry the
            // value set for the previous one.
            string LogTime = ""; string LogDate = ""; string OutArrivalFlag = "0";
            if (LogDateTime != "")
            {
                // A log time of 14:05:30 gives LogTime "14:05:30", LogDate in dd-MMM-yyyy form,
                // and LogDateTime joining both with a hyphen.
                LogTime = Convert.ToDateTime(LogDateTime).ToString("HH:mm:ss");
                LogDate = Convert.ToDateTime(LogDateTime).ToString("dd-MMM-yyyy");
                LogDateTime = Convert.ToDateTime(LogDateTime).ToString("dd-MMM-yyyy-HH:mm:ss");
            }
            // Decrypted once and reused for every number below.
            string value = eTimeMate_Library.CommonFunction.Decrypt(objSMSSettings.SMSPassword);
            string MessageText = string.Empty;
            // Picks the template for the message kind and fills the same five placeholders. A kind
            // not listed leaves MessageText empty.
            if (MessageType == "FirstIn")
            {
                MessageText = objSMSSettings.FirstInText.Replace("$$EmployeeCode$$", EmployeeCode).Replace("$$EmployeeName$$", EmployeeName).Replace("$$LogDate$$", LogDate).Replace("$$LogTime$$", LogTime).Replace("$$LogDateTime$$", LogDateTime);
            }
            else if (MessageType == "LastOut")
            {
                MessageText = objSMSSettings.LastOutText.Replace("$$EmployeeCode$$", EmployeeCode).Replace("$$EmployeeName$$", EmployeeName).Replace("$$LogDate$$", LogDate).Replace("$$LogTime$$", LogTime).Replace("$$LogDateTime$$", LogDateTime);
            }
            else if (MessageType == "AllInOut")
            {
                MessageText = objSMSSettings.AllInOutText.Replace("$$EmployeeCode$$", EmployeeCode).Replace("$$EmployeeName$$", EmployeeName).Replace("$$LogDate$$", LogDate).Replace("$$LogTime$$", LogTime).Replace("$$LogDateTime$$", LogDateTime);
            }
            else if (MessageType == "NoPunches")
            {
                MessageText = objSMSSettings.NoPunchesText.Replace("$$EmployeeCode$$", EmployeeCode).Replace("$$EmployeeName$$", EmployeeName).Replace("$$LogDate$$", LogDate).Replace("$$LogTime$$", LogTime).Replace("$$LogDateTime$$", LogDateTime);
            }
            #region Log
            log.Info("{" + DateTime.Now + "}" + "MessageText" + MessageText + Environment.NewLine);
            #endregion
            // "111,222" gives two separate gateway calls, each with its own message log row and
            // flag write.
            string[] MobileNumbers = MobileNumber.Split(',');
            foreach (string IndividualMobileNumber in MobileNumbers)
            {
                try
                {
                    // Same URL building as the manual path: the template is filled, the message is
                    // escaped, and "##" becomes "&".
                    string SendMessageAddress = objSMSSettings.SMSURL.Replace("$$UserName$$", objSMSSettings.UserName).Replace("$$Password$$", value).Replace("$$SenderId$$", objSMSSettings.SenderId).Replace("$$MobileNumber$$", IndividualMobileNumber).Replace("$$MessageText$$", Uri.EscapeDataString(MessageText)).Replace("##", "&");
                    #region Log
                    log.Info("{" + DateTime.Now + "}" + "IndividualMobileNumber" + IndividualMobileNumber + Environment.NewLine);
                    // The decrypted password is replaced by "****" before logging. The empty check
                    // matters because String.Replace throws on an empty search string.
                    log.Info("{" + DateTime.Now + "}" + "SendMessageAddress" + (string.IsNullOrEmpty(value) ? SendMessageAddress : SendMessageAddress.Replace(value, "****")) + Environment.NewLine);
                    #endregion
                    using (WebClient webClient = new WebClient())
                    {
                        ResultMessage = webClient.DownloadString(SendMessageAddress);
                        int SMSStatus = 0;
                        // The reply is checked in this order: any "invalid" (any case) is a
                        // failure, then the configured SuccessStatusValue, then "Status=0,", then
                        // "success" (any case). A reply matching none of these is added to the
                        // error list with its line breaks removed.
                        if (ResultMessage.ToLower().Contains("invalid") == true)
                        {
                            OutArrivalFlag = "0";
                            SMSStatus = 0;
                        }
                        else if (ResultMessage.Contains(objSMSSettings.SuccessStatusValue) == true)
                        {
                            OutArrivalFlag = "1";
                            SMSStatus = 1;
                        }
                        else if (ResultMessage.Contains("Status=0,") == true)
                        {
                            OutArrivalFlag = "1";
                            SMSStatus = 1;
                        }
                        else if (ResultMessage.ToLower().Contains("success") == true)
                        {
                            OutArrivalFlag = "1";
                            SMSStatus = 1;
                        }
                        else
                        {
                            objErrorStringBuilder.AppendLine(ResultMessage.Replace("\r\n", "") + " for Employee-" + EmployeeCode);
                        }
                        // A message log row is written for every reply, with status 1 or 0 and the
                        // full reply text, keyed by the parsed log time.
                        objMessageLogManagement.AddMessageLog(EmployeeCode, InsertDateTime.ToString("yyyy-MM-dd HH:mm:ss"), MessageText, ResultMessage, SMSStatus, IndividualMobileNumber);
                    }
                    DeviceDAL objDeviceDAL = new DeviceDAL(null, Session["objSystemUser"] as SystemUser);
                    // A no-punch send has no device log row, so it is recorded per employee and
                    // date. Other kinds set the flag on the device log matched by device code and
                    // the raw log time.
                    if (MessageType == "NoPunches")
                    {
                        objDeviceDAL.InsertEmployeeNoPunchSMSDetails(EmployeeId, InsertDateTime.ToString("yyyy-MM-dd"), OutArrivalFlag, "");
                    }
                    else
                    {
                        objDeviceDAL.UpdateDeviceLogSMSFlag(EmployeeDeviceCode, LogDateTimeMachine, OutArrivalFlag, "");
                    }
                }
                catch (Exception ex)
                {
                    // On an exception the log row stores the exception text with status 0.
                    // LogDateTime has already been reformatted here, unlike in the success path.
                    objMessageLogManagement.AddMessageLog(EmployeeCode, LogDateTime, ex.Message, ResultMessage, 0, IndividualMobileNumber);
                    objErrorStringBuilder.AppendLine("Error occured-" + ex.Message + " for Employee-" + EmployeeCode);
                }
            }
        }
        else
        {
            // No gateway call and no flag write happen, so the row stays unflagged and is picked
            // up again by a later run.
            objErrorStringBuilder.AppendLine("Mobile Number is blank for Employee-" + EmployeeCode);
        }
        #endregion

    }

    /// <summary>
    /// Attendance counterpart of the SendSMS overload for Present and Absent. It formats the date
    /// and fills the template before checking the number, calls the gateway once per
    /// comma-separated number, and flags the attendance row by AttendanceLogId. Unlike the
    /// overload, it has no branch for no-punch records, and the message log date keeps only the
    /// day.
    /// </summary>
    public void SendSMSAttendanceLog(string MessageType, SMSSettings objSMSSettings, string AttendanceLogId, string MobileNumber
        , string EmployeeCode, string EmployeeName, string LogDateTime)
    {
        objMessageLogManagement = new MessageLogDAL(null, Session["objSystemUser"] as SystemUser);
        string ResultMessage = "";
        // AttendanceDate is parsed here, outside any try, so an unparsable value throws to the
        // per-day caller.
        DateTime InsertDateTime = Convert.ToDateTime(LogDateTime);

        string LogTime = Convert.ToDateTime(LogDateTime).ToString("HH:mm:ss");
        string LogDate = Convert.ToDateTime(LogDateTime).ToString("dd-MMM-yyyy");
        LogDateTime = Convert.ToDateTime(LogDateTime).ToString("dd-MMM-yyyy-HH:mm:ss");
        string value = eTimeMate_Library.CommonFunction.Decrypt(objSMSSettings.SMSPassword);
        // Shared across numbers like in the SendSMS overload; an unrecognised reply leaves the
        // previous value in place.
        string OutArrivalFlag = "0";
        string MessageText = string.Empty;
        // Only "Present" and "Absent" fill a template; any other kind leaves MessageText empty.
        if (MessageType == "Present")
        {
            MessageText = objSMSSettings.PresentText.Replace("$$EmployeeCode$$", EmployeeCode).Replace("$$EmployeeName$$", EmployeeName).Replace("$$LogDate$$", LogDate).Replace("$$LogTime$$", LogTime).Replace("$$LogDateTime$$", LogDateTime);
        }
        else if (MessageType == "Absent")
        {
            MessageText = objSMSSettings.AbsentText.Replace("$$EmployeeCode$$", EmployeeCode).Replace("$$EmployeeName$$", EmployeeName).Replace("$$LogDate$$", LogDate).Replace("$$LogTime$$", LogTime).Replace("$$LogDateTime$$", LogDateTime);
        }
        #region CheckingMobileNumber
        // A blank number skips the send and records one error; the attendance row stays unflagged.
        if (MobileNumber != "")
        {
            string[] MobileNumbers = MobileNumber.Split(',');
            foreach (string IndividualMobileNumber in MobileNumbers)
            {
                try
                {
                    string SendMessageAddress = objSMSSettings.SMSURL.Replace("$$UserName$$", objSMSSettings.UserName).Replace("$$Password$$", value).Replace("$$SenderId$$", objSMSSettings.SenderId).Replace("$$MobileNumber$$", IndividualMobileNumber).Replace("$$MessageText$$", Uri.EscapeDataString(MessageText)).Replace("##", "&");
                    using (WebClient webClient = new WebClient())
                    {
                        ResultMessage = webClient.DownloadString(SendMessageAddress);
                        int SMSStatus = 0;
                        // Same reply checks and order as the device-log path: "invalid", then
                        // SuccessStatusValue, then "Status=0,", then "success".
                        if (ResultMessage.ToLower().Contains("invalid") == true)
                        {
                            OutArrivalFlag = "0";
                            SMSStatus = 0;
                        }
                        else if (ResultMessage.Contains(objSMSSettings.SuccessStatusValue) == true)
                        {
                            OutArrivalFlag = "1";
                            SMSStatus = 1;
                        }
                        else if (ResultMessage.Contains("Status=0,") == true)
                        {
                            OutArrivalFlag = "1";
                            SMSStatus = 1;
                        }
                        else if (ResultMessage.ToLower().Contains("success") == true)
                        {
                            OutArrivalFlag = "1";
                            SMSStatus = 1;
                        }
                        else
                        {
                            objErrorStringBuilder.AppendLine(ResultMessage.Replace("\r\n", "") + " for Employee-" + EmployeeCode);
                        }
                        // The log date is written as yyyy-MM-dd only, because attendance rows
                        // carry a day rather than a punch time.
                        objMessageLogManagement.AddMessageLog(EmployeeCode, InsertDateTime.ToString("yyyy-MM-dd"), MessageText, ResultMessage, SMSStatus, IndividualMobileNumber);
                    }
                    DeviceDAL objDeviceDAL = new DeviceDAL(null, Session["objSystemUser"] as SystemUser);
                    // Written after each number, so the stored flag reflects the outcome for the
                    // last number tried.
                    objDeviceDAL.UpdateAttendanceLogSMSFlag(AttendanceLogId, OutArrivalFlag, LogDate);
                }
                catch (Exception ex)
                {
                    // The exception text is logged with status 0, and the loop continues with the
                    // next number.
                    objMessageLogManagement.AddMessageLog(EmployeeCode, LogDateTime, ex.Message, ResultMessage, 0, IndividualMobileNumber);
                    objErrorStringBuilder.AppendLine("Error occured-" + ex.Message + " for Employee-" + EmployeeCode);
                }
            }
        }
        else
        {
            objErrorStringBuilder.AppendLine("Mobile Number is blank for Employee-" + EmployeeCode);
        }
        #endregion
    }


    #region CommonMethods
    /// <summary>
    /// Replaces the pager's page-size list with fixed sizes of 10, 50, 100, 500 and 800. The grid's
    /// current PageSize must be one of these values for FindItemByValue to find an item to mark as
    /// selected.
    /// </summary>
    protected void RadGrid_ItemCreated(object sender, GridItemEventArgs e)
    {
        //Check if the Item is GridPagerItem
        if (e.Item is GridPagerItem)
        {
            //Get the PageSizeCombo
            RadComboBox pageSizeCombo = (RadComboBox)e.Item.FindControl("PageSizeComboBox");


            int itemsCount = ((GridPagerItem)e.Item).Paging.DataSourceCount;
            //Specify Ranges for the ComboBoxItems
            Dictionary<string, string> pageSizes = new Dictionary<string, string>()
               {
                      {"10", "10"},
                      {"50", "50"},
                      {"100", "100"},
                      {"500", "500"},
                       {"800", "800"}
               };
            // Clears the default sizes so only the fixed list is offered.
            pageSizeCombo.Items.Clear();
            foreach (var size in pageSizes)
            {

                //Create new ComboBox item
                RadComboBoxItem item = new RadComboBoxItem()
                {
                    Text = size.Key,
                    Value = size.Value
                };
                // Stores the owning table view's client id on each item, so client-side script can
                // tell which grid view a chosen size belongs to.
                item.Attributes.Add("ownerTableViewId", e.Item.OwnerTableView.ClientID);
                pageSizeCombo.Items.Add(item);
            }

            //Mark item as selected
            pageSizeCombo
                 .FindItemByValue(e.Item.OwnerTableView.PageSize.ToString()).Selected = true;
        }
    }
    /// <summary>
    /// Any text containing "success" in any case becomes a 500-wide alert with the success image,
    /// whatever the second argument says. All other text is shown as a 900-wide alert with no
    /// image.
    /// </summary>
    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        if (str.ToLower().Contains("success") == true)
        {
            InformationIcon = "Success";
        }
        if (InformationIcon == "Failure")
        {
            RadWindowManager1.RadAlert(str, 900, 40, "Employee Manual SMS", "");
        }
        else
        {
            RadWindowManager1.RadAlert(str, 500, 40, "Employee Manual SMS", "", "Images//success.png");
        }

    }
    #endregion
}
