using System;
using System.Data;
using System.Linq;
using eTimeMate_Library;
using eTimeMate_Library.Data_Access_Layler;
using System.Collections;
using eTimeMate_Library.ClassObj;

public partial class PendingApproval : System.Web.UI.Page
{
    protected void Page_Load(Object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            dtp_FromDate.SelectedDate = Convert.ToDateTime("01-" + DateTime.Now.ToString("MMM-yyyy"));
            // Builds the last day of the current month from DaysInMonth, e.g. 30 for a 30-day
            // month. Like line 214, it relies on the server culture parsing the "dd-MMM-yyyy"
            // text.
            dtp_ToDate.SelectedDate = Convert.ToDateTime(DateTime.DaysInMonth(DateTime.Now.Year, DateTime.Now.Month) + "-" + DateTime.Now.ToString("MMM-yyyy"));
            LoadCompany();
            LoadDepartment();
            LoadLocation();
        }
    }
    private void PopulateDataGrid()
    {
        AttendanceLogDAL obj_AttendanceLogDAL = new AttendanceLogDAL(null, Session["objSystemUser"] as SystemUser);
        string strFilterExpression = GetFilterExpression();
        int PageNumber = Grid_PendingApproval.CurrentPageIndex + 1;
        int Pagesize = Grid_PendingApproval.PageSize;
        // The data layer returns only the first PageNumber * PageSize rows, so the current page is
        // cut out here. For example, page index 2 with size 10 fetches 30 rows, skips 20 and keeps
        // 10.
        int MaxRecords = PageNumber * Pagesize;
        // The date pickers are set on first load. SelectedDate.Value throws if a user clears
        // either picker.
        Tuple<int, DataTable> dt_Record = obj_AttendanceLogDAL.objGetAllRecords(dtp_FromDate.SelectedDate.Value, dtp_ToDate.SelectedDate.Value, strFilterExpression, MaxRecords, "All");
        DataTable dt_Details = dt_Record.Item2;
        int SkipRecords = Grid_PendingApproval.CurrentPageIndex * Grid_PendingApproval.PageSize;
        // CopyToDataTable throws on an empty sequence. Requiring more rows than SkipRecords means
        // at least one row survives the Skip.
        if (dt_Details.Rows.Count > 0 && dt_Details.Rows.Count > SkipRecords)
        {
            dt_Details = dt_Details.AsEnumerable().Skip(SkipRecords).Take(Pagesize).CopyToDataTable();
        }
        // The total comes from the data layer, not from the sliced table, so the pager can show
        // every page while only one page of rows is bound.
        Grid_PendingApproval.VirtualItemCount = dt_Record.Item1;
        Grid_PendingApproval.DataSource = dt_Details;
    }
    private void LoadCompany()
    {
        ListDAL objListDAL = new ListDAL(null, Session["objSystemUser"] as SystemUser);
        objListDAL.GetItems_ComboBox("Company", drp_Company, "", true, "", false, false);

    }
    private void LoadDepartment()
    {
        ListDAL objListDAL = new ListDAL(null, Session["objSystemUser"] as SystemUser);
        objListDAL.GetItems_ComboBox("Department", drp_Department, "", true, "", false, false);
    }
    private void LoadLocation()
    {
        ListDAL objListDAL = new ListDAL(null, Session["objSystemUser"] as SystemUser);
        objListDAL.GetItems_ComboBox("EmployeeLocation", drp_Location, "", true, "", false, false);
    }
    /// <summary>
    /// Every optional clause ends with " and ", so the final DOR/RecordStatus clause must stay last
    /// to close the chain. With no filters, the result is just that clause.
    /// </summary>
    public string GetFilterExpression()
    {
        string strFilterExpression = "";
        if (!String.IsNullOrWhiteSpace(txt_EmpCode.Text))
        {
            // Single quotes are doubled so typed text stays inside the SQL string literal. The
            // leading and trailing % make this a contains match.
            strFilterExpression += "Employees.EmployeeCode like '%" + txt_EmpCode.Text.Trim().Replace("'", "''") + "%' and ";
        }
        if (!String.IsNullOrWhiteSpace(txt_Name.Text))
        {
            strFilterExpression += "Employees.EmployeeName like '%" + txt_Name.Text.Trim().Replace("'", "''") + "%' and ";
        }
        // A SelectedValue of "0" is treated as "no filter" for this list.
        if (drp_Company.SelectedValue != "0")
        {
            // Convert.ToInt64 only lets numeric text into the expression and throws for anything
            // else.
            strFilterExpression += "Employees.CompanyId=" + Convert.ToInt64(drp_Company.SelectedValue).ToString() + " and ";
        }
        if (drp_Department.SelectedValue != "0")
        {
            strFilterExpression += "Employees.DepartmentId=" + Convert.ToInt64(drp_Department.SelectedValue).ToString() + " and ";
        }
        if (drp_Location.SelectedValue != "0")
        {
            strFilterExpression += "Employees.Location=" + Convert.ToInt64(drp_Location.SelectedValue).ToString() + " and ";
        }
        // The date is embedded using the server's default DateTime formatting.
        strFilterExpression += " Employees.DOR>='" + dtp_FromDate.SelectedDate.Value + "' and Employees.RecordStatus=1";
        return strFilterExpression;
    }
    private void WriteLog(string Message)
    {
    }
    /// <summary>
    /// Telerik raises this whenever the grid needs rows (paging, Rebind), so it must only assign
    /// DataSource and must not call DataBind.
    /// </summary>
    protected void Grid_PendingApproval_NeedDataSource(object sender, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
    {
        PopulateDataGrid();
    }

    protected void btn_Filter_Click(object sender, EventArgs e)
    {
        PopulateDataGrid();
        // An explicit DataBind is needed here because the filter is applied outside the
        // NeedDataSource cycle.
        Grid_PendingApproval.DataBind();
    }

    protected void btn_Approve_Click(object sender, EventArgs e)
    {
        ApproveDeclineStatus(1);
    }
    /// <summary>
    /// IsApproved is 1 for approve and 0 for decline. Each selected row is handled on its own, and
    /// one result line is collected per row.
    /// </summary>
    private void ApproveDeclineStatus(Int32 IsApproved)
    {
        string strMessage = "";
        string strResult = "";
        SettingsDAL objSettingsDAL = new SettingsDAL(null, Session["objSystemUser"] as SystemUser);
        AttendanceLogDAL objAttendanceLogDAL = new AttendanceLogDAL(null, Session["objSystemUser"] as SystemUser);
        EmployeeLeaveEntryDAL objEmployeeLeaveEntryDAL = new EmployeeLeaveEntryDAL(null, Session["objSystemUser"] as SystemUser);
        SystemUser objSystemUser = Session["objSystemUser"] as SystemUser;
        foreach (Telerik.Web.UI.GridDataItem item in Grid_PendingApproval.SelectedItems)
        {
            // The cells are read by column unique name, so the grid must define every column
            // listed below, even hidden ones.
            string ApplicationType = item["ApplicationType"].Text.ToString();
            int Id = Convert.ToInt32(item["Id"].Text);
            string EmployeeId = item["EmployeeId"].Text.ToString();
            string StrFromDate = item["StrFromDate"].Text.ToString();
            string StrToDate = item["StrToDate"].Text.ToString();
            string LeaveStatus = item["LeaveStatus"].Text.ToString();
            string Begintime = item["Begintime"].Text.ToString();
            string EndTime = item["EndTime"].Text.ToString();
            string ApplicableSession = item["ApplicableSession"].Text.ToString();
            string OutDoorType = item["OutDoorType"].Text.ToString();
            string LeaveTypeId = item["LeaveTypeId"].Text.ToString();
            string Remarks = item["Remarks"].Text.ToString();
            string AppliedDate = item["AppliedDate"].Text.ToString();
            string LeaveAppliedBy = item["LeaveAppliedBy"].Text.ToString();
            string EmployeeCode = item["EmployeeCode"].Text.ToString();
            string EmployeeName = item["EmployeeName"].Text.ToString();


            // The comparisons are exact string matches against the ApplicationType text, including
            // spacing and case. A row that matches no branch reuses the previous row's strResult.
            if (ApplicationType == "Att Override")
            {
                strResult = objAttendanceLogDAL.AttendanceOverride(EmployeeId, StrFromDate, StrToDate, LeaveStatus, IsApproved);

            }
            else if (ApplicationType == "Leave Regularize" || ApplicationType == "CompOff Regularize")
            {
                strResult = objAttendanceLogDAL.EmployeeLeaveEntry(Id,
                                                                                                                   AppliedDate,
                                                                                                                   EmployeeCode,

                                                                                                                   LeaveAppliedBy,

                                                                                                                   Convert.ToInt32(EmployeeId),

                                                                                                                    StrFromDate,
                                                                                                                    StrToDate,
                                                                                                                 LeaveTypeId,
                                                                                                                    LeaveStatus,
                                                                                                                    ApplicableSession,
                                                                                                                    Remarks,
                                                                                                                    "",

                                                                                                                   Convert.ToBoolean(IsApproved)
                                                                                                                    );
            }
            else if (ApplicationType == "OutDoor  Regularize")
            {
                strResult = objAttendanceLogDAL.OutDoorEntry(Id,
                                                                                                                   Convert.ToInt32(EmployeeId),

                                                                                                                   StrFromDate,
                                                                                                                   StrToDate,
                                                                                                                   AppliedDate,
                                                                                                                    Begintime,
                                                                                                                   EndTime,
                                                                                                                 OutDoorType,
                                                                                                                 Convert.ToBoolean(IsApproved), Remarks, "");
            }
            else if (ApplicationType == "Attendance Regularize")
            {
                strResult = objAttendanceLogDAL.ApproveDeclineAttRegularize(StrFromDate, Id, Remarks, IsApproved, EmployeeCode, EmployeeName);
            }
            else if (ApplicationType == "OverTime Approval")
            {
                strResult = objAttendanceLogDAL.ApproveDeclineEmployeeOTClaim(StrFromDate, EmployeeId, "", IsApproved, objSystemUser.LoginName);

            }
            else if (ApplicationType == "CompOff Grant")
            {
                strResult = objAttendanceLogDAL.EmployeeCompOffAccrual_Click(Convert.ToInt32(EmployeeId),StrFromDate, Convert.ToBoolean(IsApproved), LeaveStatus, Remarks);


            }
            else if (ApplicationType == "Cancel-LeaveEntry" || ApplicationType == "Cancel-CompOff")
            {
                // Approving a cancellation request deletes the leave entry, while declining it
                // keeps the entry and only marks the cancellation as declined.
                if(Convert.ToBoolean(IsApproved == 1))
                    strResult = objEmployeeLeaveEntryDAL.DeleteEmployeeLeaveEntry(Convert.ToInt64(Id));
                else
                    strResult = objEmployeeLeaveEntryDAL.DeclineCancelEmployeeLeaveEntry(Convert.ToInt64(Id));


            }
            // Results are joined with newlines and then converted below, because RadAlert renders
            // its text as HTML.
            strMessage += strResult + Environment.NewLine;

        }
        strMessage = strMessage.Replace(Environment.NewLine, "</br>");
        // The grid is rebound after processing so rows whose status changed are re-queried before
        // the alert is shown.
        Grid_PendingApproval.Rebind();
        MessageBox(strMessage);


    }
    /// <summary>
    /// It returns a user message instead of throwing when the day has no calculated attendance. In
    /// that case nothing is saved.
    /// </summary>
    public string AttendanceOverride(string EmployeeId, string AttendanceDate, string ToDate,
                        string AttStatus, int IsApproved)
    {
        DateTime AttDate = Convert.ToDateTime(AttendanceDate);
        // The filter covers the whole calendar day, from 00:00:00 to 23:59:59, for one employee.
        string strFilterExpression = " AttendanceDate between #" + AttDate.ToString("yyyy-MM-dd") + " 00:00:00# and #" + AttDate.ToString("yyyy-MM-dd") + " 23:59:59# " +
                                     " and Employees.EmployeeId=" + Convert.ToInt32(EmployeeId).ToString() + "  order by AttendanceLogs.EmployeeId,AttendanceDate";
        DataGridDAL objDataGridDAL = new DataGridDAL(null, Session["objSystemUser"] as SystemUser);
        SettingsDAL objSettingsDAL = new SettingsDAL(null, Session["objSystemUser"] as SystemUser);
        Boolean IsSingleAttTable = objSettingsDAL.GetSettingsScalerBool("MasterSettings", "IsSingleAttTable", "");
        string PreMaxrecords = "0";
        DataTable dt_Details = new DataTable();
        // When attendance is not kept in a single table, the day is also passed as the date range
        // so the data layer can pick the right storage. Otherwise the range is left empty.
        if (!IsSingleAttTable)
        {
            dt_Details = objDataGridDAL.getDataGridRecordsWithMaxRecords("PayslipAttendanceLogs", strFilterExpression, (Int16)Convert.ToInt16(PreMaxrecords),
                   Convert.ToDateTime(AttendanceDate).ToString("yyyy-MM-dd"), Convert.ToDateTime(AttendanceDate).ToString("yyyy-MM-dd"), "", "");
        }
        else
        {
            dt_Details = objDataGridDAL.getDataGridRecordsWithMaxRecords("PayslipAttendanceLogs", strFilterExpression, (Int16)Convert.ToInt16(PreMaxrecords),
                   "", "", "", "");

        }
        if (dt_Details.Rows.Count == 0)
        {
            string Message = "";
            Message = "Attendance is not yet Calculated for the selected Date.";
            return Message;
        }
        EmployeeDAL obj_EmployeeDAL = new EmployeeDAL(null, Session["objSystemUser"] as SystemUser);
        string CategoryId = obj_EmployeeDAL.GetCategoryIdByEmployeeId(EmployeeId);
        // Any status other than "Present" is treated as a half day. This gives 0.5 present and 0.5
        // absent with code "½P".
        double Present = 0;
        if (AttStatus == "Present")
            Present = 1;
        else
            Present = 0.50;

        string StatusM = "";
        string StatusCode = "";

        double dblPresent = 0;
        double dblAbsent = 0;
        if (Present == 1)
        {
            dblPresent = 1;
            dblAbsent = 0;
            StatusM = "Present";
            StatusCode = "P";
        }
        else if (Present == 0.50)
        {
            dblPresent = 0.5;
            dblAbsent = 0.5;
            StatusM = "½P";
            StatusCode = "½P";
        }
        string AppStatus = "";
        if (Convert.ToBoolean(IsApproved))
        {
            AppStatus = "Approved";
        }
        else
        {
            AppStatus = "Declined";
        }


        // IsPreserveAttendance = 1 is sent with every override, whether it is approved or
        // declined.
        ProcessAttLogs objProcessAttLogs = new ProcessAttLogs()
        {
            ProcessAttDate = AttendanceDate,
            ToDate = ToDate,
            EmployeeId = Convert.ToInt32(EmployeeId),
            CategoryId = Convert.ToInt32(CategoryId),
            Status = StatusM,
            AttStatus = StatusM,
            StatusCode = StatusCode,
            Present = dblPresent,
            Absent = dblAbsent,
            IsPreserveAttendance = 1,
            IsApproved = IsApproved,
            AppStatus = AppStatus
        };


        AttendanceLogDAL objAttendanceLogDAL = new AttendanceLogDAL(null, Session["objSystemUser"] as SystemUser);
        objAttendanceLogDAL.SaveOverrideEmployeeAttendance(objProcessAttLogs);
        return "Attendance Reguralize " + ((IsApproved == 1) ? "Approved" : "Declined") + " Successfully.";
    }


    /// <summary>
    /// Redirects to LogOff.aspx and returns an empty string when the session has no SystemUser.
    /// </summary>
    public string ApproveDeclineAttRegularize(string LogDate, Int32 DeviceLogId, string Remarks, Int32 IsApproved, string EmployeeCode, string EmployeeName)
    {
        if (!(Session["objSystemUser"] is SystemUser))
        {
            Response.Redirect("LogOff.aspx");
            return "";
        }
        Int32 LogInEmployeeId = ((Session["objSystemUser"] as SystemUser).EmployeeId);
        String UserName = LogInEmployeeId.ToString();
        SystemUser ObjSystemUser = (Session["objSystemUser"] as SystemUser);
        // This path stores a decline as 2, so the status is 1 for approved and 2 for declined,
        // never 0.
        if (!Convert.ToBoolean(IsApproved))
            IsApproved = 2;
        // Remarks longer than 500 characters are cut to their first 490.
        if (Remarks.Length > 500)
        {
            Remarks = Remarks.Remove(490);
        }
        EmployeeDAL DbEmp = new EmployeeDAL(null, Session["objSystemUser"] as SystemUser);
        DeviceDAL eventLog = new DeviceDAL(null, Session["objSystemUser"] as SystemUser);
        // The device log is looked up by date and id, and the employee is resolved through the
        // code stored on the device. The StaffId passed on comes from that lookup.
        BiometricLogs ObjeventLog = eventLog.GetDeviceLogsDetailsByDeviceLogId(LogDate, DeviceLogId.ToString());

        Staff ObjEmployees = DbEmp.GetEmployeeDetailsByEmployeeCodeInDevice(ObjeventLog.EmployeeCodeInDevice);

        String strResult = eventLog.ApproveDeclineAttRegularization(LogDate, DeviceLogId, IsApproved, ObjSystemUser.LoginName, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), ObjEmployees.StaffId.ToString());
        return strResult + " for Employee " + EmployeeCode;

    }


    public string EmployeeLeaveEntry(int EmployeeLeaveEntryId, string AppliedDate,
                            string EmployeeCode,

                            string LeaveAppliedBy,

                            int EmployeeId,

                            string FromDate,
                            string ToDate,
                          string LeaveTypeId,
                            string LeaveStatus,
                            string ApplicableSession,
                            string Remarks,
                            string ManagerRemarks,

                           bool IsApproved = true)
    {
        EmployeeLeaveEntryDAL objEmployeeLeaveEntryDAL = new EmployeeLeaveEntryDAL(null, Session["objSystemUser"] as SystemUser);
        string Result = "";
        Result = objEmployeeLeaveEntryDAL.AssignEmployeeLeaveEntryView("",
                                                                                                                   Convert.ToInt32(EmployeeLeaveEntryId),
                                                                                                                   Convert.ToInt32(EmployeeId),
                                                                                                                 LeaveTypeId.ToString(),
                                                                                                                   FromDate,
                                                                                                                   ToDate,
                                                                                                                    LeaveStatus,
                                                                                                                    Remarks,
                                                                                                                    ApplicableSession,
                                                                                                                   Convert.ToInt32(IsApproved),
                                                                                                                    ManagerRemarks, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), 0, "", "");
        return Result;
    }

    /// <summary>
    /// The checks run in this order: session, date order, then zero duration. Each failure returns
    /// a message without saving anything.
    /// </summary>
    public string OutDoorEntry(int EmployeeId, string strFromDate, string strtoDate, string AppliedDate,
                             string Begintime, string Endtime, string OutDoorType,
                             bool IsApproved, string Remarks, string ManagerRemarks)
    {
        if (!(Session["objSystemUser"] is SystemUser))
        {
            Response.Redirect("LogOff.aspx");
            return "";
        }
        Int32 LogInEmployeeId = ((Session["objSystemUser"] as SystemUser).EmployeeId);
        String UserName = LogInEmployeeId.ToString();
        SystemUser ObjSystemUser = (Session["objSystemUser"] as SystemUser);

        EmployeeSpecialEntryDAL ObjEmployeeSpecialEntry;
        EmployeeDAL DbEmp = new EmployeeDAL(null, Session["objSystemUser"] as SystemUser);
        Staff ObjEmployees = DbEmp.GetEmployeeDetails(EmployeeId, "");
        Staff LogIn = DbEmp.GetEmployeeDetails(Convert.ToInt32(UserName), "");

        DateTime FromDate = Convert.ToDateTime(strFromDate);
        DateTime ToDate = Convert.ToDateTime(strtoDate);
        // Only the date parts are compared, so a same-day range with any times passes.
        if (FromDate.Date > ToDate.Date)
        {
            return "From Date should not be greater than To Date.";

        }
        // Blank employee remarks fall back to the manager's remarks.
        if (String.IsNullOrWhiteSpace(Remarks))
        {
            Remarks = ManagerRemarks;
        }

        // The duration is counted in minutes between the two time strings. Only exactly zero is
        // rejected.
        Double duration = CommonFunction.DateDiff(DateInterval.Minute, Begintime, Endtime);

        if (duration == 0)
        {
            return "Duration between BeginTime and EndTime should not be 0.";
        }
        string strMessage = string.Empty;
        Hashtable HT = new Hashtable();
        // An unparsable applied date is replaced with a fixed placeholder so the
        // Convert.ToDateTime below does not throw.
        if (!CommonFunction.IsValidDateTime(AppliedDate))
        {
            AppliedDate = "1900-01-01";
        }

        HT = new Hashtable();
        HT.Add("EmployeeId", EmployeeId);
        HT.Add("Duration", duration);
        HT.Add("SpecialEntryDate", (FromDate).ToString("yyyy-MM-dd"));
        HT.Add("ToDate", (ToDate).ToString("yyyy-MM-dd"));
        HT.Add("BeginTime", Begintime);
        HT.Add("EndTime", Endtime);
        // The flag and the status text are both derived from IsApproved and must stay consistent.
        HT.Add("IsApproved", IsApproved ? 1 : 0);
        HT.Add("ApprovedBy", ObjSystemUser.LoginName);
        HT.Add("Remarks", Remarks);
        HT.Add("LastModifiedBy", ObjSystemUser.LoginName);
        HT.Add("ApplicableSession", "All");
        HT.Add("LastModifiedDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm"));
        HT.Add("ODApplicationStatus", IsApproved ? "Approved" : "Declined");
        HT.Add("OutDoorType", OutDoorType);
        HT.Add("AppliedDate", Convert.ToDateTime(AppliedDate).ToString("yyyy-MM-dd"));
        HT.Add("ApprovedDeclinedDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
        HT.Add("ManagerRemarks", ManagerRemarks);
        ObjEmployeeSpecialEntry = new EmployeeSpecialEntryDAL(null, Session["objSystemUser"] as SystemUser);
        ObjEmployeeSpecialEntry.AssignEmployeeSpecialEntry(HT, strMessage);

        return "OutDoor Updated Successfully.";
    }

    protected void btn_Decline_Click(object sender, EventArgs e)
    {
        ApproveDeclineStatus(0);
    }
    private void MessageBox(string strMessage)
    {
        RadWindowManager1.RadAlert(strMessage, 450, 120, "Message", "");
    }
    protected void btn_ExportToExcel_Click(object sender, EventArgs e)
    {
        AttendanceLogDAL obj_AttendanceLogDAL = new AttendanceLogDAL(null, Session["objSystemUser"] as SystemUser);

        int PageNumber = Grid_PendingApproval.CurrentPageIndex + 1;
        int Pagesize = Grid_PendingApproval.PageSize;
        int MaxRecords = PageNumber * Pagesize;
        // The export uses an empty filter, so it ignores the employee, company, department and
        // location filters. It is still capped at the current page count times the page size.
        Tuple<int, DataTable> dt_Record = obj_AttendanceLogDAL.objGetAllRecords(dtp_FromDate.SelectedDate.Value, dtp_ToDate.SelectedDate.Value, "", MaxRecords, "All");
        DataTable dt_Details = dt_Record.Item2;

        // The timestamp in the name keeps repeated exports from overwriting each other.
        string strFileName = "PendingApprovals_" + DateTime.Now.ToString("yyMMddHHmmss") + ".csv";
        string path = Server.MapPath("~/FileUpload_PostedFile//") + strFileName;


        // DataColumnCollection.Remove throws if a column is absent, so each removed name must
        // match a column the data layer returns.
        dt_Details.Columns.Remove("Id");
        dt_Details.Columns.Remove("EmployeeId");
        dt_Details.Columns.Remove("StrControllerFromDate");
        dt_Details.Columns.Remove("StrControllerToDate");
        dt_Details.Columns.Remove("LeaveTypeId");
        dt_Details.Columns.Remove("Begintime");
        dt_Details.Columns.Remove("EndTime");
        dt_Details.Columns.Remove("ApplicableSession");

        dt_Details.Columns.Remove("AppliedDate");
        dt_Details.Columns.Remove("OutDoorType");
        dt_Details.Columns.Remove("FromDate");
        dt_Details.Columns.Remove("TotalLeaveDay");




        CommonFunction.WriteToCsvFile(dt_Details, path);
        dt_Details.Dispose();

        ExcelExportReportClass obj = new ExcelExportReportClass();
        obj.ExcelFilePath = "~/FileUpload_PostedFile/" + strFileName;
        obj.ExcelFileName = strFileName;

        // The report page reads the file location from this session key, so the key must match on
        // both pages.
        Session["objExcelExportReportClass"] = obj;
        OpenNewWindow();
    }

    private void OpenNewWindow()
    {
        string url = "Reports/ExcelExportReport.aspx";
        string s = "window.open('" + url + "', 'popup_window');";
        // The script opens the download page in a named popup after the postback completes.
        ClientScript.RegisterStartupScript(this.GetType(), "script", s, true);
    }

    protected void Grid_PendingApproval_PageIndexChanged(object sender, Telerik.Web.UI.GridPageChangedEventArgs e)
    {

    }
}
