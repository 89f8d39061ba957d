using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using ClosedXML.Excel;
using Xunit;

// Part 004 (files F-Z and the subfolders): each job through the started site, signed in
// behind the licence check, on rows made for the try.
[Collection("site")]
public class Part004BTests
{
    readonly SiteFixture site;
    public Part004BTests(SiteFixture site) { this.site = site; }

    // ---- helpers ----

    internal static object Sql(string sql, params object[] args)
    {
        using (var c = new SqlConnection(DatabaseFixture.ConnectionString))
        {
            c.Open();
            var cmd = new SqlCommand(sql, c);
            for (int i = 0; i < args.Length; i++) cmd.Parameters.AddWithValue("@p" + i, args[i]);
            return cmd.ExecuteScalar();
        }
    }

    internal static int Id(string sql, params object[] args) { return Convert.ToInt32(Sql(sql + "; select @@IDENTITY", args)); }

    Browser Admin() { return new Browser(site, site.SignedIn(site.CreateUser(SiteFixture.UniqueName("w8b"), "Pass-1", true))); }

    /// <summary>An employee of the default company, department and category, at a location of its own.</summary>
    static int Employee(string code)
    {
        int location = Id("insert into Locations(LocationName, LocationCode, IsActive) values(@p0, @p0, 1)", "L " + code);
        return Id("insert into Employees(EmployeeName, EmployeeCode, EmployeeCodeInDevice, CompanyId, DepartmentId, CategoryId, Location, RecordStatus, Status, DOJ, Gender, ContactNo) " +
            "values(@p0, @p1, @p2, 1, 1, 1, @p3, 1, 'Working', '2020-01-01', 'Male', '9000000001')", "Emp " + code, code, code, location);
    }

    /// <summary>Index N of the grid row (id ..._rN) that shows the text.</summary>
    static int Row(Page page, string grid, string text)
    {
        var m = Regex.Match(page.Html, "<tr id=\"" + grid + "_ctl00_r(\\d+)\"(?:(?!</tr>).)*?" + Regex.Escape(text), RegexOptions.Singleline);
        Assert.True(m.Success, text + " not in " + grid);
        return int.Parse(m.Groups[1].Value);
    }

    /// <summary>Clicks the row's delete image button.</summary>
    static Page DeleteRow(Browser b, Page page, string grid, string text)
    {
        string button = grid + "$ctl00$r" + Row(page, grid, text) + "$btn_DeleteColumn";
        return b.Post(page, button + ".x=1", button + ".y=1");
    }

    /// <summary>The posted value of a combo box option (its index) whose value is given.</summary>
    static string Option(Page page, string select, string value)
    {
        var list = Regex.Match(page.Html, "<select name=\"" + Regex.Escape(select) + "\".*?</select>", RegexOptions.Singleline).Value;
        return Regex.Match(list, "<option value=\"(\\d+)\" data-value=\"" + Regex.Escape(value) + "\"").Groups[1].Value;
    }

    static string Alerts(Page page)
    {
        return string.Join(" | ", Regex.Matches(page.Html, "class=\"rwDialogText\"[^>]*>(.*?)</div>", RegexOptions.Singleline)
            .Cast<Match>().Select(m => HttpUtility.HtmlDecode(Regex.Replace(m.Groups[1].Value, "<[^>]+>", ""))));
    }

    // ---- masters that list and delete (their add/edit popups: below) ----

    [Fact]
    public void Grades_teams_reasons_companies_and_shift_groups_list_their_rows_and_delete_one()
    {
        string n = SiteFixture.UniqueName("w8b");
        var cases = new[]
        {
            new { Page = "Grade.aspx", Grid = "Grid_Grade", Insert = "insert into Grade(GradeName, GradeCode) values(@p0, 'G')", Count = "select count(*) from Grade where GradeName=@p0", Message = "Grade Deleted Successfully." },
            new { Page = "Team.aspx", Grid = "Grid_Team", Insert = "insert into Team(TeamName, TeamCode) values(@p0, 'T')", Count = "select count(*) from Team where TeamName=@p0", Message = "Team Deleted Successfully" },
            new { Page = "ResignationReasons.aspx", Grid = "Grid_ResignationReason", Insert = "insert into ResignationReason(Reason, Description) values(@p0, 'd')", Count = "select count(*) from ResignationReason where Reason=@p0", Message = "Resignation Reason Deleted Successfully." },
            new { Page = "Companies.aspx", Grid = "Grid_Company", Insert = "insert into Companies(CompanyFName, CompanySName, RecordStatus, IsDefaultCompany) values(@p0, 'C', 1, 0)", Count = "select count(*) from Companies where CompanyFName=@p0 and RecordStatus=1", Message = "Deleted Successfully" },
            new { Page = "ShiftGroup.aspx", Grid = "Grid_ShiftGroup", Insert = "insert into ShiftGroups(ShiftGroupName, ShiftGroupSName) values(@p0, 'S')", Count = "select count(*) from ShiftGroups where ShiftGroupName=@p0", Message = "Shift Group Deleted Successfully." },
        };
        using (var b = Admin())
            foreach (var c in cases)
            {
                Sql(c.Insert, n);
                var list = b.Get(c.Page);
                Assert.Contains(n, list.Html);
                var after = DeleteRow(b, list, c.Grid, n);
                Assert.Contains(c.Message, Alerts(after));
                Assert.DoesNotContain(n, after.Html);
                Assert.Equal(0, Convert.ToInt32(Sql(c.Count, n)));
            }
    }

    [Fact]
    public void A_grade_in_use_and_the_default_company_are_not_deleted()
    {
        string n = SiteFixture.UniqueName("w8b");
        int gradeId = Id("insert into Grade(GradeName, GradeCode) values(@p0, 'G')", n);
        int emp = Employee(SiteFixture.UniqueName("E"));
        Sql("update Employees set Grade=@p0 where EmployeeId=@p1", gradeId.ToString(), emp);
        using (var b = Admin())
        {
            var grades = b.Get("Grade.aspx");
            Assert.Contains("Employees already exists in this Grade.", Alerts(DeleteRow(b, grades, "Grid_Grade", n)));
            Assert.Equal(1, Convert.ToInt32(Sql("select count(*) from Grade where GradeId=@p0", gradeId)));

            var companies = b.Get("Companies.aspx");
            string name = Convert.ToString(Sql("select CompanyFName from Companies where CompanyId=1"));
            Assert.Contains("Default Company cannot be deleted.", Alerts(DeleteRow(b, companies, "Grid_Company", ">" + name + "<")));
            Assert.Equal(1, Convert.ToInt32(Sql("select count(*) from Companies where CompanyId=1 and RecordStatus=1")));
        }
    }

    [Fact]
    public void Approval_workflows_and_shift_regularize_cut_offs_are_listed_and_a_work_flow_deleted()
    {
        string n = SiteFixture.UniqueName("w8b");
        Sql("insert into ApprovalWorkFlow(WorkFlowName, WorkFlowDescription) values(@p0, 'two levels')", n);
        string company = SiteFixture.UniqueName("C");
        int companyId = Id("insert into Companies(CompanyFName, CompanySName, RecordStatus, IsDefaultCompany) values(@p0, @p0, 1, 0)", company);
        Sql("insert into ShiftRegularizeCutOff(FromDay, ToDay, CutOffDay, IsValid, CompanyId) values(21, 20, 25, 1, @p0)", companyId);
        using (var b = Admin())
        {
            Assert.Contains("Work Flow Deleted Successfully.", Alerts(DeleteRow(b, b.Get("DefineWorkFlow.aspx"), "Grid_DefineWorkFlow", n)));
            Assert.Equal(0, Convert.ToInt32(Sql("select count(*) from ApprovalWorkFlow where WorkFlowName=@p0", n)));
            var cutOffs = b.Get("ShiftRegularizeCutOff.aspx");
            Assert.Matches(Regex.Escape(company) + "</td><td>21</td><td>20</td><td>25</td>", cutOffs.Html);
        }
    }

    // ---- the add/edit popups that the list pages open ----

    /// <summary>The popup that the list page's ShowEditForm opens (the row's id goes at its end).</summary>
    internal static string PopupUrl(Page list) { return Regex.Match(list.Html, "setUrl\\(\"([^\"]+)\"").Groups[1].Value; }

    [Fact]
    public void Grades_teams_and_resignation_reasons_are_added_and_edited_in_the_popups_their_lists_open()
    {
        var cases = new[]
        {
            new { List = "Grade.aspx", Name = "txt_GradeName", Code = "txt_GradeCode", Id = "select GradeId from Grade where GradeName=@p0" },
            new { List = "Team.aspx", Name = "txt_TeamName", Code = "txt_TeamCode", Id = "select TeamId from Team where TeamName=@p0" },
            new { List = "ResignationReasons.aspx", Name = "txt_Reason", Code = "txt_Description", Id = "select ResignationReasonId from ResignationReason where Reason=@p0" },
        };
        using (var b = Admin())
            foreach (var c in cases)
            {
                string n = SiteFixture.UniqueName("w21"), url = PopupUrl(b.Get(c.List));
                var add = b.Get(url + "0");
                Assert.Contains("CloseAndRebind();", b.Post(add, c.Name + "=" + n, c.Code + "=c" + n, "btn_Save=" + add.Input("btn_Save")).Html);
                var edit = b.Get(url + Convert.ToInt32(Sql(c.Id, n)));
                Assert.Equal("c" + n, edit.Input(c.Code));
                Assert.Contains("CloseAndRebind();", b.Post(edit, c.Name + "=" + n + "x", c.Code + "=c" + n, "btn_Save=" + edit.Input("btn_Save")).Html);
                Assert.Contains(n + "x", b.Get(c.List).Html);
            }
    }

    [Fact]
    public void A_work_flow_is_added_and_edited_in_the_popup_its_list_opens()
    {
        string n = SiteFixture.UniqueName("w21");
        using (var b = Admin())
        {
            string url = PopupUrl(b.Get("DefineWorkFlow.aspx"));
            var add = b.Get(url + "0");
            Assert.Contains("CloseAndRebind();", b.Post(add, "txt_WorkFlowName=" + n, "txt_WorkFlowDescription=two levels", "drp_EntityType=Leave",
                "drp_RoleGroup1=-1", "drp_RoleGroup2=0", "drp_RoleGroup3=0", "btn_Save=" + add.Input("btn_Save")).Html);
            var edit = b.Get(url + Convert.ToInt32(Sql("select ApprovalWorkFlowId from ApprovalWorkFlow where WorkFlowName=@p0", n)));
            Assert.Equal("two levels", edit.Input("txt_WorkFlowDescription"));
            Assert.Contains("CloseAndRebind();", b.Post(edit, "txt_WorkFlowName=" + n, "txt_WorkFlowDescription=one level", "drp_EntityType=OD",
                "drp_RoleGroup1=-1", "drp_RoleGroup2=0", "drp_RoleGroup3=0", "btn_Save=" + edit.Input("btn_Save")).Html);
            Assert.Contains("one level", b.Get("DefineWorkFlow.aspx").Html);
        }
        Assert.Equal("OD", Convert.ToString(Sql("select EntityType from ApprovalWorkFlow where WorkFlowName=@p0", n)));
        Assert.Equal(-1, Convert.ToInt32(Sql("select RoleGroup1Id from ApprovalWorkFlow where WorkFlowName=@p0", n)));
    }

    // ---- roles ----

    [Fact]
    public void Roles_are_added_with_their_permissions_edited_and_deleted()
    {
        string n = SiteFixture.UniqueName("role");
        using (var b = Admin())
        {
            var form = b.Post(b.Get("Roles.aspx"), "__EVENTTARGET=Grid_Roles$ctl00$cmd$InitInsertButton");
            const string f = "Grid_Roles$ctl00$ins$";
            var saved = b.Post(form, f + "txt_RoleName=" + n, f + "txt_Remarks=first", f + "Chk_IsManager=on",
                f + "TV_Permissions$chk=" + NodeIndex(form, "Company"), f + "btn_Save=Save");
            Assert.Contains("Roles Saved Successfully.", Alerts(saved));
            int roleId = Convert.ToInt32(Sql("select RoleId from Roles where RoleName=@p0 and Remarks='first' and IsManager=1", n));
            Assert.Equal(9, Convert.ToInt32(Sql("select PermissionId from RolePermission where RoleId=@p0", roleId)));   // 9: Company

            var list = b.Get("Roles.aspx");
            var edit = b.Post(list, "__EVENTTARGET=Grid_Roles$ctl00$r" + Row(list, "Grid_Roles", n) + "$EditButton");
            string e = "Grid_Roles$ctl00$e" + Row(list, "Grid_Roles", n) + "$";
            Assert.Equal("first", edit.Input(e + "txt_Remarks"));
            Assert.Contains("Roles Saved Successfully.", Alerts(b.Post(edit, e + "txt_RoleName=" + n, e + "txt_Remarks=second", e + "btn_Save=Save")));
            Assert.Equal("second", Convert.ToString(Sql("select Remarks from Roles where RoleId=@p0", roleId)));

            DeleteRow(b, b.Get("Roles.aspx"), "Grid_Roles", n);
            Assert.Equal(0, Convert.ToInt32(Sql("select count(*) from Roles where RoleId=@p0", roleId)));
        }
    }

    static string NodeIndex(Page page, string text)
    {
        return Regex.Match(page.Html, "value=\"(\\d+)\"[^>]*/>\\s*(?:<[^>]+>\\s*)*" + Regex.Escape(text) + "<").Groups[1].Value;
    }

    // ---- settings ----

    [Fact]
    public void Memo_and_sms_settings_are_saved_and_shown_again()
    {
        string memo = SiteFixture.UniqueName("Absent memo ");
        string sms = SiteFixture.UniqueName("First in at ");
        using (var b = Admin())
        {
            Assert.Contains("Memo Settings Updated Successfully.", Alerts(b.Post(b.Get("MemoSettings.aspx"), "txt_absentSubject=" + memo, "btn_Save=Save")));
            Assert.Equal(memo, b.Get("MemoSettings.aspx").Input("txt_absentSubject"));

            var settings = b.Get("MessageSettings.aspx");
            Assert.Contains("SMS Settings Updated Successfully.", Alerts(b.Post(settings, "txt_FirstInText=" + sms, "txt_SMSURL=", "btn_Save=Save")));
            Assert.Equal(sms, b.Get("MessageSettings.aspx").Input("txt_FirstInText"));
            Assert.Equal(sms, Convert.ToString(Sql("select FirstInText from SMSSettings")));
        }
    }

    [Fact]
    public void Sms_logs_list_by_date_and_resend_the_selected_message_through_the_gateway()
    {
        string code = SiteFixture.UniqueName("S");
        Employee(code);
        string text = SiteFixture.UniqueName("PunchAt0900x");
        int logId = Id("insert into MessageLogs(DownloadDate, LogDate, MessageText, Status, EmployeeCode, IsSuccess) values(getdate(), getdate(), @p0, 'Failed', @p1, 0)", text, code);
        using (var gateway = new Gateway("Status=0, sent"))
        {
            if (Convert.ToInt32(Sql("select count(*) from SMSSettings")) == 0) Sql("insert into SMSSettings(IsSMSRequired) values(0)");
            Sql("update SMSSettings set SMSURL=@p0, UserName='u', SenderId=1, SMSPassword=@p1", gateway.Url + "?to=$$MobileNumber$$##text=$$MessageText$$", eTimeMate_Library.CommonFunction.Encrypt("p"));
            using (var b = Admin())
            {
                var logs = b.Get("SMSLogs.aspx");
                Assert.Contains(text, logs.Html);
                b.Post(logs, "Grid_SMSLogs$sel=" + Row(logs, "Grid_SMSLogs", text), "__EVENTTARGET=RadMenu1", "__EVENTARGUMENT=0");
                Assert.Equal("?to=9000000001&text=" + text, gateway.Requests.Single());
                Assert.Equal(1, Convert.ToInt32(Sql("select IsSuccess from MessageLogs where MessageLogId=@p0", logId)));
            }
            Sql("update SMSSettings set SMSURL=''");
        }
    }

    // ---- leave and comp-off ----

    [Fact]
    public void Leave_balance_overrides_are_added_listed_and_deleted()
    {
        string code = SiteFixture.UniqueName("L");
        int emp = Employee(code);
        using (var b = Admin())
        {
            var form = b.Post(b.Get("OverrideEmployeeLeaveBalance.aspx"), "__EVENTTARGET=Grid_OverrideLeaveBalance$ctl00$cmd$InitInsertButton");
            const string f = "Grid_OverrideLeaveBalance$ctl00$ins$";
            var saved = b.Post(form, f + "drp_EmployeeDeviceCode=" + Option(form, f + "drp_EmployeeDeviceCode", emp.ToString()), f + "drp_LeaveType=4", f + "txt_LeaveBalance=7.5", f + "dtp_CreditedCycle=2026-03", f + "txt_Remarks=opening", f + "btn_Save=Save");
            Assert.Contains("Saved Successfully.", Alerts(saved));
            Assert.Equal(7.5, Convert.ToDouble(Sql("select LeaveBalance from OveEmpLeavesBalance where EmployeeId=@p0 and LeaveTypeId=4 and CreditedCycle='2026-03-01'", emp)));

            var list = b.Get("OverrideEmployeeLeaveBalance.aspx");
            Assert.Contains("Deleted Successfully.", Alerts(DeleteRow(b, list, "Grid_OverrideLeaveBalance", code)));
            Assert.Equal(0, Convert.ToInt32(Sql("select count(*) from OveEmpLeavesBalance where EmployeeId=@p0", emp)));
        }
    }

    [Fact]
    public void Earned_comp_offs_and_manual_leave_entries_are_listed_and_the_selected_ones_removed()
    {
        string code = SiteFixture.UniqueName("C");
        int emp = Employee(code);
        string today = DateTime.Now.ToString("yyyy-MM-dd");
        int compOff = Id("insert into EmployeeCompOffRequest(EmployeeId, WOP_HPDate, LeaveStatus, IsApproved, Reason) values(@p0, @p1, 1, 1, 'sunday')", emp, today);
        int manual = Id("insert into EmployeeLeaveManualEntry(EmployeeId, LeaveTypeId, CreditedDate, CreditedCycle, Credited, Remarks, LeaveManualYear) values(@p0, 3, @p1, @p1, 2, 'w8b', @p2)", emp, today, DateTime.Now.Year);
        using (var b = Admin())
        {
            var compOffs = b.Get("Grid_EmployeeCompOffEarned.aspx");
            Assert.Contains("Entry Deleted Successfully.", Alerts(b.Post(compOffs, "Grid_EmployeeCompOffEarned$sel=" + Row(compOffs, "Grid_EmployeeCompOffEarned", code), "btn_RemoveSelected=Remove Selected")));
            Assert.Equal(0, Convert.ToInt32(Sql("select count(*) from EmployeeCompOffRequest where EmployeeCompOffRequestId=@p0", compOff)));

            var entries = b.Get("EmployeeLeaveManualEntry.aspx");
            Assert.Contains("1 Leave Manual Entry Deleted Successfully.", Alerts(b.Post(entries, "Grid_EmployeeLeaveManualEntry$sel=" + Row(entries, "Grid_EmployeeLeaveManualEntry", code), "btn_RemoveSelected=Remove Selected")));
            Assert.Equal(0, Convert.ToInt32(Sql("select count(*) from EmployeeLeaveManualEntry where EmployeeLeaveManualEntryId=@p0", manual)));
        }
    }

    [Fact]
    public void A_comp_off_accrual_is_not_saved_for_a_day_without_attendance()
    {
        int emp = Employee(SiteFixture.UniqueName("A"));
        int request = Id("insert into EmployeeCompOffRequest(EmployeeId, WOP_HPDate, LeaveStatus, IsApproved) values(@p0, '2031-03-02', 1, 0)", emp);
        using (var b = Admin())
        {
            var page = b.Get("EditEmployeeCompOffAccrual.aspx?EmployeeCompOffRequestId=" + request);
            Assert.Equal("2031-03-02", page.Input("DTP_WOP_HPDate"));
            Assert.Contains("No Attendance Records Found between these days.", Alerts(b.Post(page, "chk_IsApproved=on", "btn_Update=Save")));
            Assert.Equal(0, Convert.ToInt32(Sql("select IsApproved from EmployeeCompOffRequest where EmployeeCompOffRequestId=@p0", request)));
        }
    }

    [Fact]
    public void A_customized_attendance_report_format_is_saved_with_its_fields_in_order()
    {
        string n = SiteFixture.UniqueName("Format ");
        using (var b = Admin())
        {
            var page = b.Get("AddEditCustomizeAttendance.aspx?CustomizeAttendanceReportId=0");
            Assert.Contains("please Fill The Format Name.", Alerts(b.Post(page, "btn_SaveFormate=Save")));
            page = b.Post(page, "Lst_EmployeeDetails=EmployeeCode", "btn_MoveRight=Add To Details");
            page = b.Post(page, "btn_ReportSelectedFieldNewLine=New Line");
            page = b.Post(page, "lst_TotalCount=PresentCount", "btn_MoveRight=Add To Details");
            page = b.Post(page, "txt_ReportHeaderField=Monthly Register", "btn_ReportHeaderField=Add Text");
            var saved = b.Post(page, "txt_FormateName=" + n, "Chk_IsMothlyAttendance=on", "btn_SaveFormate=Save");
            Assert.Contains("CloseAndRebind();", saved.Html);
            Assert.Equal("{EmployeeCode},NewLine,{PresentCount}", Convert.ToString(Sql("select FieldName from CustomizeAttendanceReport where CustomizeAttendanceReportName=@p0", n)));
            Assert.Equal("Monthly Register", Convert.ToString(Sql("select FieldHaderName from CustomizeAttendanceReport where CustomizeAttendanceReportName=@p0 and IsMothlyAttendanceData=1", n)));
        }
    }

    // ---- imports ----

    [Fact]
    public void Device_logs_are_imported_from_a_device_file_and_from_a_u_series_excel_file()
    {
        string dev = SiteFixture.UniqueName("D");
        // The page sets the device type from the device's model when the device is chosen.
        const string device = "insert into Devices(DeviceFName, DeviceSName, SerialNumber, DeviceDirection, DeviceModel, IsNonUsableDevice, CompanyId) values(@p0, @p0, @p0, 'In Device', @p1, 0, 1)";
        int deviceId = Id(device, dev, "Smart3"), uSeriesId = Id(device, dev + "U", "U Series");
        int user = new Random().Next(100000, 999999);
        var text = Encoding.ASCII.GetBytes(user + "\t2031-03-05 09:01:00\t1\t0\t1\t0\r\n" + user + "\t2031-03-05 18:05:00\t1\t1\t1\t0\r\n");
        byte[] xlsx;
        using (var wb = new XLWorkbook())
        {
            var ws = wb.AddWorksheet("Logs");
            ws.Cell(1, 1).Value = "Personnel number"; ws.Cell(1, 2).Value = "Recognition time";
            ws.Cell(2, 1).Value = user.ToString(); ws.Cell(2, 2).Value = "2031-03-06 08:30:00";
            using (var ms = new MemoryStream()) { wb.SaveAs(ms); xlsx = ms.ToArray(); }
        }
        using (var b = Admin())
        {
            var page = b.Get("ImportDeviceLogs.aspx");
            Assert.Contains("Please select Device.", Alerts(b.Post(page, "drp_Device=0", "btn_Import=Import")));
            var imported = b.PostFile(page, "fleup_Path", "logs.txt", text, "drp_Device=" + deviceId, "drp_DeviceType=Smart3", "btn_Import=Import");
            Assert.Contains("Total 2 Log Records Imported Successfully.", Alerts(imported));
            Assert.Contains("Total 1 Logs Imported Successfully.", Alerts(b.PostFile(b.Get("ImportDeviceLogs.aspx"), "fleup_Path", "logs.xlsx", xlsx, "drp_Device=" + uSeriesId, "drp_DeviceType=U Series", "btn_Import=Import")));
        }
        string Direction(string logDate) { return Convert.ToString(Sql("select Direction from DeviceLogs_3_2031 where UserId=@p0 and DeviceId=@p1 and LogDate=@p2", user.ToString(), deviceId, logDate)); }
        Assert.Equal("in", Direction("2031-03-05 09:01"));
        Assert.Equal("out", Direction("2031-03-05 18:05"));
        Assert.Equal("in", Convert.ToString(Sql("select Direction from DeviceLogs_3_2031 where UserId=@p0 and DeviceId=@p1 and LogDate='2031-03-06 08:30'", user.ToString(), uSeriesId)));
    }

    [Fact]
    public void Pending_approvals_are_imported_from_csv_and_a_bad_date_stops_the_import()
    {
        string code = SiteFixture.UniqueName("P");
        int emp = Employee(code);
        using (var b = Admin())
        {
            var page = b.Get("ImportEmployeePendingApproval.aspx");
            var bad = b.PostFile(page, "fleup_Path", "bad.csv", Encoding.ASCII.GetBytes("Leave Regularize," + code + ",x,05-03-2031,05-03-2031,CL,All,Casual,admin,r\n"), "btn_Import=Import");
            Assert.Contains("Format should be yyyy-MM-dd line 1", Alerts(bad));

            string csv = "ApplicationType,EmployeeCode,EmployeeName,FromDate,ToDate,LeaveType,LeaveStatus,LeaveTypeName,LeaveAppliedBy,Remarks\n" +
                "Attendance Regularize," + code + ",Emp,2031-03-04 09:15,2031-03-04,x,All,in,admin,forgot card\n";
            var done = b.PostFile(b.Get("ImportEmployeePendingApproval.aspx"), "fleup_Path", "approvals.csv", Encoding.ASCII.GetBytes(csv), "btn_Import=Import");
            Assert.Contains("Total 1 Entries Approved Successfully.", Alerts(done));
        }
        Assert.Equal("in", Convert.ToString(Sql("select Direction from DeviceLogs_3_2031 where UserId=@p0 and LogDate='2031-03-04 09:15'", code)));
    }

    // ---- parallel database export (a PostgreSQL database of its own) ----

    [Fact]
    public void Parallel_export_to_postgresql_tests_the_connection_adds_the_unique_index_saves_and_shows_the_table()
    {
        string table = SiteFixture.UniqueName("punches_").ToLower(), code = "emp_" + table.Substring(8);
        Psql("postgres", "SELECT 'CREATE DATABASE smartoffice_parallel OWNER smartoffice' WHERE NOT EXISTS (SELECT FROM pg_database WHERE datname = 'smartoffice_parallel')\\gexec");
        Psql("smartoffice_parallel", "CREATE TABLE " + table + " (" + code + " varchar(20), log_datetime timestamp, device_id varchar(20)); ALTER TABLE " + table + " OWNER TO smartoffice;");
        var fields = new[] { "drp_DatabaseType=PostgreSQL", "txt_DatabaseServer=127.0.0.1", "txt_DatabaseName=smartoffice_parallel", "txt_UserName=smartoffice",
            "txt_PortNumber=5432", "txt_TableName=" + table, "txt_EmployeeCodeInDevice=" + code, "chk_IsEmpDeviceCodeUnique=on",
            "txt_LogDateTime=log_datetime", "chk_IsLogDateTimeUnique=on", "txt_DeviceId=device_id" };
        using (var b = Admin())
        {
            var refused = b.Post(b.Get("ParallelDatabaseExportDetails.aspx"), fields.Concat(new[] { "txt_Password=wrong", "btn_Save=Save" }).ToArray());
            Assert.Contains("password authentication failed", Alerts(refused));
            Assert.NotEqual(table, Convert.ToString(Sql("select TableNameMappedField from ParallelDatabaseExportDetails")));

            var form = b.Get("ParallelDatabaseExportDetails.aspx");
            var index = b.Post(form, fields.Concat(new[] { "txt_Password=smartoffice", "btn_CreateIndex=" + form.Input("btn_CreateIndex") }).ToArray());
            Assert.Contains("Index Created Successfully", Alerts(index));
            Assert.Contains("ix_" + code + "_log_datetime", Psql("smartoffice_parallel", "select lower(indexname) from pg_indexes where tablename = '" + table + "';"));

            var saved = b.Post(b.Get("ParallelDatabaseExportDetails.aspx"), fields.Concat(new[] { "txt_Password=smartoffice", "btn_Save=Save" }).ToArray());
            Assert.Contains("Parallel Database Export Settings Saved Successfully.", Alerts(saved));   // the index is there already

            Psql("smartoffice_parallel", "INSERT INTO " + table + " VALUES ('E" + table.Substring(8) + "', '2031-03-05 09:01', 'dev1');");
            var page = b.Get("ParallelDatabaseExportDetails.aspx");
            Assert.Contains("window.open('DisplayParallelLogData.aspx'", b.Post(page, Part003And012Tests.Form(page, "btn_ShowData=" + page.Input("btn_ShowData"))).Html);
            Assert.Contains("E" + table.Substring(8), b.Get("DisplayParallelLogData.aspx").Html);
        }
        Assert.Equal("PostgreSQL|" + table + "|" + code + "|log_datetime", Convert.ToString(Sql("select DatabaseType + '|' + TableNameMappedField + '|' + EmployeeCodeMappedField + '|' + LogDateTimeMappedField from ParallelDatabaseExportDetails")));
    }

    [Fact]
    public void Parallel_export_to_sql_server_saves_the_log_and_download_date_columns_and_the_collector_copies_a_punch_into_them()
    {
        // the target database behind the stand-in, made as the README says: start-db.sh with STANDIN_DB and the table's script
        string target = DatabaseFixture.DatabaseName + "_" + SiteFixture.UniqueName("export"), script = Path.GetTempFileName(), pin = new Random().Next(100000, 999999).ToString();
        string site = Path.Combine(DatabaseFixture.RepoRoot, "tests/out/services", target);
        File.WriteAllText(script, "CREATE TABLE punches (emp_code varchar(20), log_date datetime, log_datetime datetime, download_date datetime, rfid_no_issue varchar(20), rfid_issue varchar(20))");
        var start = new ProcessStartInfo("bash", Path.Combine(DatabaseFixture.RepoRoot, "stubs/SqlServerStandIn/start-db.sh") + " " + script) { UseShellExecute = false, RedirectStandardOutput = true };
        start.EnvironmentVariables["STANDIN_DB"] = target;
        using (var p = Process.Start(start)) Assert.Contains("1 batch(es) applied", p.StandardOutput.ReadToEnd());
        try
        {
            var fields = new[] { "chk_IsParallelDatabaseExport=on", "drp_DatabaseType=SQL Server", "drp_AuthenticationType=SQL Server Authentication",
                "txt_DatabaseServer=127.0.0.1,1433", "txt_DatabaseName=" + target, "txt_UserName=smartoffice", "txt_Password=smartoffice", "txt_TableName=punches",
                "txt_EmployeeCodeInDevice=emp_code", "chk_IsEmpDeviceCodeUnique=on", "txt_LogDateTime=log_datetime", "chk_IsLogDateTimeUnique=on",
                "txt_LogDate=log_date", "txt_DownloadDate=download_date", "txt_RFIDNoWithIssueNoMappedField=rfid_no_issue", "txt_RFIDIssueNoMappedField=rfid_issue", "btn_Save=Save" };
            using (var b = Admin())
            {
                // the boxes show the saved mapping: the fields not mapped here are emptied, as a user does
                var page = b.Get("ParallelDatabaseExportDetails.aspx");
                var emptied = Regex.Matches(page.Html, "<input [^>]*name=\"(txt_\\w+)\"").Cast<Match>().Select(m => m.Groups[1].Value + "=").Where(f => !fields.Any(x => x.StartsWith(f)));
                Assert.Contains("Parallel Database Export Settings Saved Successfully.", Alerts(b.Post(page, emptied.Concat(fields).ToArray())));
            }

            // 018 stores a device's punch file of the site and copies the punch into the target table
            Directory.CreateDirectory(Path.Combine(site, "DeviceLogs"));
            File.Copy(Path.Combine(DatabaseFixture.RepoRoot, "tests/out/site/DatabaseSettings.txt"), Path.Combine(site, "DatabaseSettings.txt"));
            int device = Id("insert into Devices(DeviceFName,DeviceSName,SerialNumber,DeviceDirection,DeviceType,ConnectionType,DeviceLocation,CompanyId,IsMEDevice,IsNonUsableDevice,DeviceModel) " +
                "values(@p0,@p0,@p0,'System Direction(In\\Out Device)','Attendance','Push','0',1,0,0,'Smart3')", "PDE" + pin);
            DateTime at = DateTime.Today.AddHours(8);
            File.WriteAllText(Path.Combine(site, "DeviceLogs", device + "_1_" + at.ToString("yyyy-MM-dd HH-mm-ss") + "_" + DateTime.Now.Ticks),
                device + "," + DateTime.Now.ToString("yyyy-MM-dd HH:mm") + "," + pin + "," + at.ToString("yyyy-MM-dd HH:mm:ss") + ",in,in,0,0,1,0,0,1,0,0\r\n");
            File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + "WebPath.txt", site + Environment.NewLine);
            var service = new PushDataCollectorService.SmartOffice_PushDataCollectorService();
            ServiceTests.Call(service, "OnStart", new object[] { new string[0] });
            try { ServiceTests.WaitUntil(() => Psql(target, "select 1 from punches;").Trim() == "1", 120); }
            finally { ServiceTests.Call(service, "OnStop"); }
            Assert.StartsWith(pin + "|" + at.ToString("yyyy-MM-dd") + " 00:00:00|" + at.ToString("yyyy-MM-dd HH:mm:ss") + "|" + DateTime.Today.ToString("yyyy-MM-dd"),
                Psql(target, "select emp_code || '|' || log_date || '|' || log_datetime || '|' || download_date from punches;"));
            Sql("delete from Devices where DeviceId=@p0", device);
        }
        finally
        {
            Sql("update ParallelDatabaseExportDetails set IsParallelDatabaseExport=0");
            Psql("postgres", "DROP DATABASE \"" + target + "\" WITH (FORCE);");
            if (Directory.Exists(site)) Directory.Delete(site, true);
            File.Delete(script);
        }
    }

    static string Psql(string db, string sql)
    {
        var psi = new ProcessStartInfo("su", "postgres -c \"psql -d " + db + " -At\"") { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true };
        using (var p = Process.Start(psi))
        {
            p.StandardInput.WriteLine(sql);
            p.StandardInput.Close();
            string output = p.StandardOutput.ReadToEnd() + p.StandardError.ReadToEnd();
            p.WaitForExit();
            return output;
        }
    }

    // ---- backup and restore: the stand-in refuses BACKUP/RESTORE, the pages end in their own messages ----

    [Fact]
    public void Backup_refuses_a_wrong_password_and_restore_lists_the_backups_and_shows_the_refusal()
    {
        string folder = Path.Combine(Path.GetTempPath(), SiteFixture.UniqueName("w8b-backups"));
        Directory.CreateDirectory(folder);
        File.WriteAllText(Path.Combine(folder, "SmartOffice_20310305.bak"), "not a real backup");
        string oldPath = Convert.ToString(Sql("select AutoBackuppath from MasterSettings"));
        Sql("update MasterSettings set AutoBackuppath=@p0", folder);
        try
        {
            using (var b = Admin())
            {
                var backup = b.Post(b.Get("TakeDatabaseBakcup.aspx"), "txt_Password=guess", "btn_TakeBackup=Take Backup");
                Assert.Contains("Wrong Password", backup.Html);

                var restore = b.Get("RestoreBackUpDatabase.aspx");
                Assert.Contains("SmartOffice_20310305.bak", restore.Html);
                var refused = b.Post(restore, "Grid_BackFiles$sel=" + Row(restore, "Grid_BackFiles", "SmartOffice_20310305.bak"), "btn_Restore=Restore");
                Assert.Equal(HttpStatusCode.OK, refused.Status);
                Assert.Contains("RESTORE DATABASE is terminating abnormally", Alerts(refused));
            }
            Assert.True(Convert.ToInt32(Sql("select count(*) from SystemUsers")) > 0);   // the database is still there
        }
        finally { Sql("update MasterSettings set AutoBackuppath=@p0", oldPath); Directory.Delete(folder, true); }
    }

    [Fact]
    public void The_panel_shell_page_is_served()
    {
        using (var b = Admin())
            Assert.Contains("name=\"contentFrame\"", b.Get("MainWithPanel.aspx").Html);
    }

    // ---- browser and gateway ----

    public class Page
    {
        public HttpStatusCode Status;
        public string Html, Path;

        public Dictionary<string, string> Hidden()
        {
            var f = new Dictionary<string, string>();
            foreach (Match m in Regex.Matches(Html, "<input\\b[^>]*type=\"hidden\"[^>]*>", RegexOptions.IgnoreCase))
            {
                var name = Regex.Match(m.Value, "name=\"([^\"]*)\"");
                if (name.Success) f[HttpUtility.HtmlDecode(name.Groups[1].Value)] = HttpUtility.HtmlDecode(Regex.Match(m.Value, "value=\"([^\"]*)\"").Groups[1].Value);
            }
            return f;
        }

        public string Input(string name)
        {
            var m = Regex.Match(Html, "<input\\b[^>]*name=\"" + Regex.Escape(name) + "\"[^>]*>");
            return m.Success ? HttpUtility.HtmlDecode(Regex.Match(m.Value, "value=\"([^\"]*)\"").Groups[1].Value) : null;
        }
    }

    /// <summary>Posts forms as a browser does: hidden fields plus the given name=value pairs (names as posted).</summary>
    public class Browser : IDisposable
    {
        readonly SiteFixture site;
        readonly HttpClient http;

        public Browser(SiteFixture site, SiteClient signedIn)
        {
            this.site = site;
            http = new HttpClient(new HttpClientHandler { CookieContainer = signedIn.Cookies, AllowAutoRedirect = false }) { Timeout = TimeSpan.FromMinutes(5) };
        }

        public Page Get(string path) { return Read(path, http.GetAsync(site.Url(path)).Result); }

        public Page Post(Page page, params string[] fields)
        {
            return Read(page.Path, http.PostAsync(site.Url(page.Path), SiteFixture.Form(Fields(page, fields))).Result);
        }

        public Page PostFile(Page page, string fileField, string fileName, byte[] content, params string[] fields)
        {
            // Names are quoted, as browsers send them (Mono's parser reads only quoted ones).
            var form = new MultipartFormDataContent();
            foreach (var f in Fields(page, fields)) form.Add(new ByteArrayContent(Encoding.UTF8.GetBytes(f.Value)), "\"" + f.Key + "\"");
            var file = new ByteArrayContent(content);
            file.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/octet-stream");
            form.Add(file, "\"" + fileField + "\"", "\"" + fileName + "\"");
            return Read(page.Path, http.PostAsync(site.Url(page.Path), form).Result);
        }

        static List<KeyValuePair<string, string>> Fields(Page page, string[] fields)
        {
            var given = fields.Select(f => f.Split(new[] { '=' }, 2)).Select(p => new KeyValuePair<string, string>(p[0], p[1])).ToList();
            return page.Hidden().Where(h => !given.Any(g => g.Key == h.Key)).Concat(given).ToList();
        }

        static Page Read(string path, HttpResponseMessage r)
        {
            var page = new Page { Status = r.StatusCode, Html = r.Content.ReadAsStringAsync().Result, Path = path };
            Assert.True(r.StatusCode == HttpStatusCode.OK, path + ": " + r.StatusCode + " " + page.Html);
            return page;
        }

        public void Dispose() { http.Dispose(); }
    }

    /// <summary>The SMS gateway: answers each request with the given text and keeps the query strings.</summary>
    internal sealed class Gateway : IDisposable
    {
        readonly HttpListener listener = new HttpListener();
        public readonly List<string> Requests = new List<string>();
        public readonly string Url;

        public Gateway(string answer)
        {
            int port = SiteFixture.Port + 2000;
            Url = "http://127.0.0.1:" + port + "/sms";
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            new Thread(() =>
            {
                try
                {
                    while (listener.IsListening)
                    {
                        var ctx = listener.GetContext();
                        lock (Requests) Requests.Add(ctx.Request.Url.Query);
                        var bytes = Encoding.UTF8.GetBytes(answer);
                        ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                        ctx.Response.Close();
                    }
                }
                catch (Exception) { }
            }) { IsBackground = true }.Start();
        }

        public void Dispose() { listener.Stop(); }
    }
}
