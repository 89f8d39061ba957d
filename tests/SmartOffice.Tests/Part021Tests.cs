using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.SessionState;
using Xunit;
using static Part004BTests;

// Part 021 (the employee self-service MVC controllers): each job through the started
// site for employees made for the try, signed in behind the licence check (ESSSignIn.ashx below).
[Collection("site")]
public class Part021Tests
{
    readonly SiteFixture site;
    static readonly int Year = DateTime.Now.Year;

    public Part021Tests(SiteFixture site)
    {
        this.site = site;
        // written once: each rewrite is a recompile, and after 15 the site restarts (sessions lost)
        string handler = Path.Combine(DatabaseFixture.RepoRoot, "tests/out/site/ESSSignIn.ashx"), text = "<%@ WebHandler Language=\"C#\" Class=\"TestESSSignInHandler, SmartOffice.Tests\" %>\n";
        if (!File.Exists(handler) || File.ReadAllText(handler) != text) File.WriteAllText(handler, text);
    }

    /// <summary>A working employee of company, department, category and location 1 with an ESS login (password Pass-1).</summary>
    static (int Id, string Login) Employee(int? managerId = null)
    {
        string code = SiteFixture.UniqueName("e");
        int id = Id("insert into Employees(EmployeeName, EmployeeCode, EmployeeCodeInDevice, CompanyId, DepartmentId, CategoryId, Location, RecordStatus, Status, DOJ, DOC, Gender, ContactNo, HolidayGroup, LoginName, LoginPassword) " +
            "values(@p0, @p1, @p1, 1, 1, 1, 1, 1, 'Working', '2020-01-01', '2020-01-01', 'Male', '9000000001', 0, @p1, @p2)", "Emp " + code, code, eTimeMate_Library.CommonFunction.Encrypt("Pass-1"));
        if (managerId != null)
            Sql("insert into EmployeeReportingManagers(EmployeeId, ReportingManagerId, ManagerLevel) values(@p0, @p1, 'Primary')", id, managerId.Value);
        return (id, code);
    }

    SiteClient SignedIn(string login)
    {
        var client = site.Anonymous();
        var page = client.Get("ESSSignIn.ashx?LoginName=" + login);
        Assert.True(page.Status == HttpStatusCode.OK, "ESSSignIn.ashx: " + page.Status + " " + page.Html);
        return client;
    }

    static SitePage Post(SiteClient client, string path, Dictionary<string, string> fields)
    {
        return client.PostBack(new SitePage { Path = path, Html = "" }, null, fields);
    }

    /// <summary>A leave type for the employees' category with the given balance of the employee this year.</summary>
    static int LeaveType(int employeeId, double balance)
    {
        string code = SiteFixture.UniqueName("L").Substring(0, 6);
        int leaveTypeId = Id("insert into LeaveTypes(LeaveTypeName, LeaveTypeCode, Gender, RecordStatus, YearlyLimit, CarryForwardLimit, IsAllowNegativeBalance, AvailFrom, AllotFrom) values(@p0, @p1, 'All', 1, '12', 0, 0, 'JoiningDate', 'JoiningDate')", "Leave " + code, code);
        Sql("update Categories set ApplicableLeaves = coalesce(ApplicableLeaves, '') + ',' + @p0 where CategoryId=1", leaveTypeId.ToString());
        Sql("insert into EmployeesLeavesBalance(EmployeeId, LeaveTypeId, LeaveYear, LeaveBalance) values(@p0, @p1, @p2, @p3)", employeeId, leaveTypeId, Year, balance);
        return leaveTypeId;
    }

    /// <summary>The employee's calculated attendance of today: present, with the over time given (minutes), at a location of its own (the attendance views join it).</summary>
    static void Attendance(int employeeId, int overTime)
    {
        Sql("update Employees set Location=@p0 where EmployeeId=@p1", Id("insert into Locations(LocationName, LocationCode, IsActive) values(@p0, @p0, 1)", SiteFixture.UniqueName("L")), employeeId);
        object single = Sql("select IsSingleAttTable from MasterSettings");
        string table = single != DBNull.Value && Convert.ToBoolean(single) ? "AttendanceLogs" : "AttendanceLogs_" + DateTime.Today.ToString("M_yyyy");
        if (Convert.ToInt32(Sql("select count(*) from INFORMATION_SCHEMA.TABLES where TABLE_NAME=@p0", table)) == 0)
        {
            Upgrade.UseTestDatabase();
            new eTimeMate_Library.Data_Access_Layler.AttendanceLogDAL(null, null).CreateSQLServerTable(table, "");
        }
        Sql("insert into " + table + "(AttendanceDate, EmployeeId, ShiftId, InDeviceId, OutDeviceId, Present, Absent, Status, StatusCode, WeeklyOff, Holiday, IsOnLeave, IsonSpecialOff, LeaveStatus, LeaveStatus2, " +
            "LateBy, EarlyBy, DailyLateLOP, DailyEarlyLOP, OverTime, OverTimeE, MissedOutPunch, PunchRecords, Duration, TotalDuration, ComplinFreeTotalDuration) " +
            "values(@p0, @p1, 5, 1, 1, 1, 0, 'P', 'P', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, @p2, @p2, 0, '', 480, 480, 480)", DateTime.Today, employeeId, overTime);
    }

    /// <summary>Follows the page's link with the text.</summary>
    static SitePage Follow(SiteClient client, SitePage page, string text)
    {
        var link = Regex.Match(page.Html, "<a href=\"([^\"]*)\">" + Regex.Escape(text) + "</a>");
        Assert.True(link.Success, "no link " + text);
        var next = client.Get(HttpUtility.HtmlDecode(link.Groups[1].Value));
        Assert.True(next.Status == HttpStatusCode.OK, text + ": " + next.Status + " " + next.Html);
        return next;
    }

    /// <summary>Follows the self-service nav's link with the text.</summary>
    static SitePage Nav(SiteClient client, string text) { return Follow(client, client.Get("MainPage/Home"), text); }

    /// <summary>The address of the action that the page's script calls.</summary>
    static string Call(SitePage page, string action)
    {
        var url = Regex.Match(page.Html, "'(/[^'?]*/" + action + ")[?']");
        Assert.True(url.Success, "the page calls no " + action);
        return url.Groups[1].Value;
    }

    /// <summary>The page's form that posts to the action (postForm), with the fields that the browser posts as the page renders them.</summary>
    static (string Url, Dictionary<string, string> Fields) FormOf(SitePage page, string action)
    {
        var form = Regex.Match(page.Html, "<form [^>]*postForm\\(this, '([^']*/" + action + ")'\\)[^>]*>(.*?)</form>", RegexOptions.Singleline);
        Assert.True(form.Success, "no form posts to " + action);
        var fields = new Dictionary<string, string>();
        foreach (Match m in Regex.Matches(form.Groups[2].Value, "<input\\b[^>]*>|<select\\b.*?</select>", RegexOptions.Singleline))
        {
            string name = Attribute(m.Value, "name"), type = Attribute(m.Value, "type");
            if (name == null || type == "submit" || type == "radio" && !m.Value.Contains(" checked")) continue;
            if (!m.Value.StartsWith("<select")) { fields[name] = Attribute(m.Value, "value") ?? ""; continue; }
            var options = Regex.Matches(m.Value, "<option[^>]*>[^<]*</option>").Cast<Match>().ToList();
            var chosen = options.FirstOrDefault(o => o.Value.Substring(0, o.Value.IndexOf('>')).Contains("selected")) ?? options.FirstOrDefault();
            fields[name] = chosen == null ? "" : Attribute(chosen.Value, "value") ?? HttpUtility.HtmlDecode(Regex.Match(chosen.Value, ">([^<]*)<").Groups[1].Value);
        }
        return (form.Groups[1].Value, fields);
    }

    static string Attribute(string tag, string name)
    {
        var m = Regex.Match(tag.Substring(0, tag.IndexOf('>')), "\\s" + name + "=\"([^\"]*)\"");
        return m.Success ? HttpUtility.HtmlDecode(m.Groups[1].Value) : null;
    }

    static Dictionary<string, string> Pick(Dictionary<string, string> fields, params string[] names) { return names.ToDictionary(n => n, n => fields[n]); }

    /// <summary>A value of a JSON answer.</summary>
    static string Value(string json, string name) { return Regex.Match(json, "\"" + name + "\":\"?([^\",}]*)").Groups[1].Value; }

    /// <summary>The row (JSON) of the employee's request of that kind in the team requests page's grid, read as its script reads it.</summary>
    static string Request(SiteClient client, SitePage page, string kind, int employeeId)
    {
        string json = client.Get(Call(page, "ManagerDetailsToBeApprovedIndexAsyc") + "?FromDate=" + page.Input("FromDate") + "&ToDate=" + page.Input("ToDate")).Html;
        var row = Regex.Match(json, "\\{[^{}]*\"ApplicationType\":\"" + kind + "\",\"EmployeeId\":\"" + employeeId + "\"[^{}]*\\}");
        Assert.True(row.Success, kind + " not listed: " + json);
        return row.Value;
    }

    [Fact]
    public void Sign_in_checks_the_licence_and_the_pages_send_a_missing_session_to_SessionExpired()
    {
        var emp = Employee();
        var client = site.Anonymous();
        Assert.Contains("Login Name", client.Get("MainPage/Index").Html);
        var page = Post(client, "MainPage/Index", new Dictionary<string, string> { { "LoginName", emp.Login }, { "LoginPassword", "Pass-1" } });
        Assert.Contains("License key is not valid", page.Html);
        page = client.Get("Apply/ApplyLeave");
        Assert.Contains("MainPage/SessionExpired", page.Location);
    }

    [Fact]
    public void Holiday_list_shows_the_holidays_of_the_employees_company_for_the_year()
    {
        var emp = Employee();
        string name = SiteFixture.UniqueName("Holiday ");
        Sql("insert into Holidays(HolidayName, HolidayDate, HolidayType, CompanyId, HolidayGroupId, RecordStatus) values(@p0, @p1, 'Normal', 1, 0, 1)", name, new DateTime(Year, 3, 14));
        var client = SignedIn(emp.Login);
        Assert.Contains("Holiday List", client.Get("HolidayList/Index").Html);
        Assert.Contains(name, client.Get("HolidayList/IndexAsyc?Year=" + Year).Html);
        Assert.DoesNotContain(name, client.Get("HolidayList/IndexAsyc?Year=" + (Year - 1)).Html);
    }

    [Fact]
    public void Leave_balance_lists_the_employees_leave_types_with_their_balance()
    {
        var emp = Employee();
        int leaveTypeId = LeaveType(emp.Id, 7.5);
        var client = SignedIn(emp.Login);
        Assert.Contains("Leave Balance", client.Get("LeaveBalanceSummary/Index").Html);
        var json = client.Get("EmployeeLeaveEntry/EmployeeLeaveSummaryIndexAsyc?Year=" + Year).Html;
        Assert.Matches("\"LeaveTypeId\":\"" + leaveTypeId + "\"[^}]*\"LeaveBalance\":\"7.5\"", json);
    }

    [Fact]
    public void Leave_summary_of_a_leave_year_from_April_counts_the_applied_and_the_availed_days_apart()
    {
        var emp = Employee();
        int leaveTypeId = LeaveType(emp.Id, 10);
        object start = Sql("select AttendanceYearStartOn from MasterSettings");
        Sql("update MasterSettings set AttendanceYearStartOn='01-Apr'");
        try
        {
            // in the leave year from April: two days waiting for approval, one day approved
            string entry = "insert into EmployeeLeaveEntries(EmployeeId, LeaveTypeId, LeaveDate, ToDate, LeaveStatus, LeaveApplicationStatus) values(@p0, @p1, @p2, @p3, 1, @p4)";
            Sql(entry, emp.Id, leaveTypeId, new DateTime(Year, 6, 2), new DateTime(Year, 6, 3), "Applied");
            Sql(entry, emp.Id, leaveTypeId, new DateTime(Year, 7, 1), new DateTime(Year, 7, 1), "Approved");
            var json = SignedIn(emp.Login).Get("EmployeeLeaveEntry/EmployeeLeaveSummaryIndexAsyc?Year=" + Year).Html;
            string row = Regex.Match(json, "\\{\"LeaveTypeId\":\"" + leaveTypeId + "\"[^}]*\\}").Value;
            Assert.Contains("\"Applied\":\"2\"", row);
            Assert.Contains("\"Availed\":\"1\"", row);
        }
        finally { Sql("update MasterSettings set AttendanceYearStartOn=@p0", start); }
    }

    [Fact]
    public void Leave_application_and_the_managers_approval()
    {
        var manager = Employee();
        var emp = Employee(manager.Id);
        int leaveTypeId = LeaveType(emp.Id, 5);
        var client = SignedIn(emp.Login);
        Assert.Contains("Apply Leave", client.Get("Apply/ApplyLeave").Html);
        string from = new DateTime(Year, 6, 2).ToString("yyyy-MM-dd"), to = new DateTime(Year, 6, 3).ToString("yyyy-MM-dd");
        var leave = new Dictionary<string, string> { { "LeaveTypeId", leaveTypeId.ToString() }, { "FromDate", from }, { "ToDate", to }, { "LeaveStatus", "1" },
            { "LeaveBalance", "5" }, { "Remarks", "family" }, { "ApplicableSession", "All" }, { "ReportingManagersMailIds", manager.Id.ToString() } };
        var page = Post(client, "Apply/ApplyLeave_Click", leave);
        Assert.Equal(1, Convert.ToInt32(Sql("select count(*) from EmployeeLeaveEntries where EmployeeId=@p0 and LeaveTypeId=@p1", emp.Id, leaveTypeId)));

        var boss = SignedIn(manager.Login);
        var list = boss.Get("ManagerDetail/EmployeeLeaveEntryDetailsAsyc?LeaveTypeId=0&strFromDate=" + from + "&strToDate=" + to);
        Assert.Contains(emp.Login, list.Html);
        var approval = new Dictionary<string, string> { { "EmployeeId", emp.Id.ToString() }, { "FromDate", from }, { "ToDate", to },
            { "LeaveTypeId", leaveTypeId.ToString() }, { "LeaveStatus", "1" }, { "ApplicableSession", "All" }, { "Remarks", "family" }, { "ManagerRemarks", "ok" }, { "IsApproved", "true" } };
        Post(SignedIn(Employee().Login), "ManagerDetail/EmployeeLeaveEntry_Click", approval);   // a manager the employee does not report to
        Assert.Equal(0, Convert.ToInt32(Sql("select max(IsApproved) from EmployeeLeaveEntries where EmployeeId=@p0 and LeaveTypeId=@p1", emp.Id, leaveTypeId)));
        page = Post(boss, "ManagerDetail/EmployeeLeaveEntry_Click", approval);
        Assert.Equal(1, Convert.ToInt32(Sql("select max(IsApproved) from EmployeeLeaveEntries where EmployeeId=@p0 and LeaveTypeId=@p1", emp.Id, leaveTypeId)));
    }

    [Fact]
    public void Apply_leave_takes_the_balance_from_ChangeDaysAndBalance_and_a_leave_beyond_it_is_refused()
    {
        var manager = Employee();
        var emp = Employee(manager.Id);
        int leaveTypeId = LeaveType(emp.Id, 1);
        var client = SignedIn(emp.Login);
        var page = Nav(client, "Apply Leave");
        var form = FormOf(page, "ApplyLeave_Click");
        form.Fields["LeaveTypeId"] = leaveTypeId.ToString();
        form.Fields["FromDate"] = new DateTime(Year, 7, 6).ToString("yyyy-MM-dd");
        form.Fields["ToDate"] = new DateTime(Year, 7, 8).ToString("yyyy-MM-dd");
        form.Fields["Remarks"] = "trip";
        // the page's script on a change of type, dates or leave
        form.Fields["LeaveBalance"] = Value(Post(client, Call(page, "ChangeDaysAndBalance"), Pick(form.Fields, "LeaveTypeId", "FromDate", "ToDate", "LeaveStatus")).Html, "Balance");
        Assert.Equal("-2", form.Fields["LeaveBalance"]);
        Assert.Contains("You do not have  balance for this leave type.", Post(client, form.Url, form.Fields).Html);
        Assert.Equal(0, Convert.ToInt32(Sql("select count(*) from EmployeeLeaveEntries where EmployeeId=@p0", emp.Id)));
    }

    [Fact]
    public void Apply_page_leads_to_a_leave_for_an_employee_with_the_employees_balance()
    {
        var emp = Employee();
        var clerk = Employee();
        int leaveTypeId = LeaveType(emp.Id, 1);
        var client = SignedIn(clerk.Login);
        var page = Follow(client, Nav(client, "Apply"), "Apply Leave for an Employee");
        var form = FormOf(page, "ApplyEmployeeLeave_Click");
        Assert.StartsWith("/Apply/", form.Url);
        form.Fields["EmployeeId"] = emp.Id.ToString();
        form.Fields["LeaveTypeId"] = leaveTypeId.ToString();
        form.Fields["FromDate"] = form.Fields["ToDate"] = new DateTime(Year, 8, 3).ToString("yyyy-MM-dd");
        form.Fields["Remarks"] = "sick";
        string balance = Call(page, "ChangeDelegateDaysAndBalance");
        form.Fields["LeaveBalance"] = Value(Post(client, balance, Pick(form.Fields, "EmployeeId", "LeaveTypeId", "FromDate", "ToDate", "LeaveStatus")).Html, "Balance");
        Assert.Equal("0", form.Fields["LeaveBalance"]);
        Assert.Contains("Leave Applied Successfully.", Post(client, form.Url, form.Fields).Html);
        Assert.Equal(1, Convert.ToInt32(Sql("select count(*) from EmployeeLeaveEntries where EmployeeId=@p0 and LeaveTypeId=@p1", emp.Id, leaveTypeId)));

        form.Fields["FromDate"] = new DateTime(Year, 8, 4).ToString("yyyy-MM-dd");
        form.Fields["ToDate"] = new DateTime(Year, 8, 5).ToString("yyyy-MM-dd");
        form.Fields["LeaveBalance"] = Value(Post(client, balance, Pick(form.Fields, "EmployeeId", "LeaveTypeId", "FromDate", "ToDate", "LeaveStatus")).Html, "Balance");
        Assert.Contains("You do not have  balance for this leave type.", Post(client, form.Url, form.Fields).Html);
    }

    [Fact]
    public void My_leaves_lists_the_entries_and_an_applied_leave_is_cancelled()
    {
        var manager = Employee();
        var emp = Employee(manager.Id);
        int leaveTypeId = LeaveType(emp.Id, 5);
        var client = SignedIn(emp.Login);
        string from = new DateTime(Year, 8, 3).ToString("yyyy-MM-dd");
        Post(client, "Apply/ApplyLeave_Click", new Dictionary<string, string> { { "LeaveTypeId", leaveTypeId.ToString() }, { "FromDate", from }, { "ToDate", from },
            { "LeaveStatus", "1" }, { "LeaveBalance", "5" }, { "Remarks", "errand" }, { "ApplicableSession", "All" }, { "ReportingManagersMailIds", manager.Id.ToString() } });
        Assert.Contains("My Leave Entries", client.Get("EmployeeLeaveEntry/EmployeeLeaveEntry").Html);
        Assert.Contains("\"LeaveDate\":\"03-Aug-" + Year, client.Get("EmployeeLeaveEntry/EmployeeLeaveEntryIndexAsyc?LeaveTypeId=0&LeaveYear=" + Year).Html);
        Assert.Contains("Cancel Applied Leave", client.Get("EmployeeLeaveEntry/CancelEmployeeLeaveEntry").Html);
        int entryId = Convert.ToInt32(Sql("select EmployeeLeaveEntryId from EmployeeLeaveEntries where EmployeeId=@p0", emp.Id));
        Assert.Contains("\"EmployeeLeaveEntryId\":" + entryId, client.Get("EmployeeLeaveEntry/CancelEmployeeLeaveEntryIndexAsyc").Html);
        Assert.Contains("\"IsDeleted\":true", client.Get("EmployeeLeaveEntry/Delete?EmployeeLeaveEntryId=" + entryId).Html);
        Assert.Equal(0, Convert.ToInt32(Sql("select count(*) from EmployeeLeaveEntries where EmployeeId=@p0", emp.Id)));
    }

    [Fact]
    public void An_applied_leave_is_cancelled_by_its_own_employee_only_and_not_in_a_locked_attendance_month()
    {
        var manager = Employee();
        var emp = Employee(manager.Id);
        int leaveTypeId = LeaveType(emp.Id, 5);
        var day = new DateTime(Year, 9, 14);
        var client = SignedIn(emp.Login);
        var page = Nav(client, "Apply Leave");
        var form = FormOf(page, "ApplyLeave_Click");
        form.Fields["LeaveTypeId"] = leaveTypeId.ToString();
        form.Fields["FromDate"] = form.Fields["ToDate"] = day.ToString("yyyy-MM-dd");
        form.Fields["Remarks"] = "errand";
        form.Fields["LeaveBalance"] = Value(Post(client, Call(page, "ChangeDaysAndBalance"), Pick(form.Fields, "LeaveTypeId", "FromDate", "ToDate", "LeaveStatus")).Html, "Balance");
        Assert.Contains("Leave Applied Successfully.", Post(client, form.Url, form.Fields).Html);
        int entryId = Convert.ToInt32(Sql("select EmployeeLeaveEntryId from EmployeeLeaveEntries where EmployeeId=@p0", emp.Id));
        Assert.Contains("\"IsDeleted\":false", SignedIn(Employee().Login).Get("EmployeeLeaveEntry/Delete?EmployeeLeaveEntryId=" + entryId).Html);   // another employee
        Assert.Equal(1, Convert.ToInt32(Sql("select count(*) from EmployeeLeaveEntries where EmployeeLeaveEntryId=@p0", entryId)));
        int monthId = Id("insert into PRoll_Month(PayrollMonth, PayrollBeginDate, PayrollEndDate, SalaryCalendayDays, IsAttendanceLocked) values(@p0, @p0, @p0, 1, 1)", day);
        try
        {
            var cancel = Nav(client, "Cancel Leave");
            Assert.Contains("\"IsDeleted\":false,\"ErrorMessage\":\"Attendance has been locked for the given date range\"", client.Get(Call(cancel, "Delete") + "?EmployeeLeaveEntryId=" + entryId).Html);
            Assert.Equal(1, Convert.ToInt32(Sql("select count(*) from EmployeeLeaveEntries where EmployeeLeaveEntryId=@p0", entryId)));
        }
        finally { Sql("delete from PRoll_Month where PayrollMonthId=@p0", monthId); }
    }

    [Fact]
    public void Leave_credit_history_lists_the_credits_of_the_year()
    {
        var emp = Employee();
        int leaveTypeId = LeaveType(emp.Id, 0);
        Sql("insert into EmployeeLeaveCreditHistory(EmployeeId, LeaveTypeId, CreditedDate, CreditedCycle, Credited, LeaveAllotYear) values(@p0, @p1, @p2, @p2, 1.5, @p3)", emp.Id, leaveTypeId, new DateTime(Year, 2, 1), Year);
        var client = SignedIn(emp.Login);
        Assert.Contains("Leave Credit History", client.Get("EmployeeLeaveEntry/EmployeeLeaveCreditHistory").Html);
        Assert.Matches("\"LeaveTypeName\":\"" + Sql("select LeaveTypeName from LeaveTypes where LeaveTypeId=@p0", leaveTypeId) + "\".*\"Credited\":1.5", client.Get("EmployeeLeaveEntry/EmployeeLeaveCreditHistoryIndexAsyc?Year=" + Year).Html);
    }

    [Fact]
    public void Own_details_are_updated_and_the_password_is_changed_only_with_the_old_one()
    {
        var emp = Employee();
        var client = SignedIn(emp.Login);
        Assert.Contains(emp.Login, client.Get("BasicDetails/EmployeeDetails").Html);
        var page = Post(client, "BasicDetails/UpdateEmployeeDetails", new Dictionary<string, string> { { "ContactNo", "9111111111" }, { "OfficialMobile", "" },
            { "PersonaleMailID", "me@example.org" }, { "PermanentAddress", "Main Road 1" }, { "ResidentialAddress", "Main Road 1" } });
        Assert.Contains("Details Updated successfully", page.Html);
        Assert.Equal("me@example.org", Sql("select PersonaleMailID from Employees where EmployeeId=@p0", emp.Id));

        Assert.Contains("Change Password", client.Get("BasicDetails/ChangePassword").Html);
        page = Post(client, "BasicDetails/ChangePassword_Click", new Dictionary<string, string> { { "txt_OldPassword", "wrong" }, { "txt_NewPassword", "Pass-2" }, { "txt_ConfirmPassword", "Pass-2" } });
        Assert.Contains("Old Password is wrong.", page.Html);
        page = Post(client, "BasicDetails/ChangePassword_Click", new Dictionary<string, string> { { "txt_OldPassword", "Pass-1" }, { "txt_NewPassword", "Pass-2" }, { "txt_ConfirmPassword", "Pass-2" } });
        Assert.Contains("Password Changed successfully", page.Html);
        Assert.Equal(eTimeMate_Library.CommonFunction.Encrypt("Pass-2"), Sql("select LoginPassword from Employees where EmployeeId=@p0", emp.Id));
    }

    [Fact]
    public void Documents_list_the_employees_documents_and_download_one()
    {
        var emp = Employee();
        string title = SiteFixture.UniqueName("Offer letter ");
        int docId = Id("insert into EmployeeDocuments(EmployeeId, DocumentTitle, Extension, UploadedDate, LastModifiedBy) values(@p0, @p1, '.pdf', @p2, 'admin')", emp.Id, title, DateTime.Today);
        string folder = Path.Combine(DatabaseFixture.RepoRoot, "tests/out/documents");
        Directory.CreateDirectory(folder);
        File.WriteAllText(Path.Combine(folder, docId + ".pdf"), "%PDF-1.4 " + title);
        Sql("update MasterSettings set EmployeeDocumentRepository=@p0", folder);
        var client = SignedIn(emp.Login);
        Assert.Contains(title, client.Get("EmployeeDocumentManager/Index").Html);
        Assert.Contains(title, client.Get("EmployeeDocumentManager/Download?EmployeeDocumentId=" + docId + "&Extension=.pdf").Html);
    }

    [Fact]
    public void Out_door_request_without_a_reporting_manager_is_applied()
    {
        var emp = Employee();
        string day = new DateTime(Year, 9, 21).ToString("yyyy-MM-dd");
        var page = Post(SignedIn(emp.Login), "Apply/ApplyOutDoor_Click", new Dictionary<string, string> { { "strFromDate", day }, { "strtoDate", day }, { "Begintime", "10:00" },
            { "Endtime", "13:00" }, { "OutDoorType", "Official" }, { "Remarks", "client visit" } });
        Assert.Contains("OutDoor Entry Applied Successfully.", page.Html);
    }

    [Fact]
    public void Employee_search_of_an_employee_without_reporting_managers_finds_none()
    {
        var page = SignedIn(Employee().Login).Get("BasicDetails/GetEmployees?text=Emp");
        Assert.True(page.Status == HttpStatusCode.OK, page.Status + " " + page.Html);
        Assert.Equal("[]", page.Html.Trim());
    }

    [Fact]
    public void Out_door_request_reaches_the_managers_lists()
    {
        var manager = Employee();
        var emp = Employee(manager.Id);
        var client = SignedIn(emp.Login);
        Assert.Contains("Apply Out Door", client.Get("Apply/ApplyOutDoor").Html);
        string day = new DateTime(Year, 9, 7).ToString("yyyy-MM-dd");
        var page = Post(client, "Apply/ApplyOutDoor_Click", new Dictionary<string, string> { { "strFromDate", day }, { "strtoDate", day }, { "Begintime", "10:00" },
            { "Endtime", "13:00" }, { "OutDoorType", "Official" }, { "ReportingManagersMailIds", manager.Id.ToString() }, { "Remarks", "client visit" } });
        Assert.Contains("OutDoor Entry Applied Successfully.", page.Html);

        var boss = SignedIn(manager.Login);
        Assert.Contains("Team Out Door Requests", boss.Get("ManagerDetail/EmployeeODEntryDetailsIndex").Html);
        Assert.Contains(emp.Login, boss.Get("ManagerDetail/EmployeeODEntryDetailsIndexAsyc?strFromDate=" + day + "&strToDate=" + day).Html);
        Assert.Contains("Team Requests To Be Approved", boss.Get("ManagerDetail/ManagerDetailsToBeApprovedIndex").Html);
        Assert.Matches("\"ApplicationType\":\"OutDoorEntry\",\"EmployeeId\":\"" + emp.Id + "\"", boss.Get("ManagerDetail/ManagerDetailsToBeApprovedIndexAsyc?FromDate=" + day + "&ToDate=" + day).Html);
    }

    [Fact]
    public void Expense_claim_is_submitted_and_approved_by_the_manager()
    {
        var manager = Employee();
        var emp = Employee(manager.Id);
        int categoryId = Id("insert into PRoll_ExpenseCategory(ExpenseName) values('Travel')");
        int subCategoryId = Id("insert into PRoll_ExpenseSubCategory(ExpenseCategoryId, ExpenseSubCategory, IsActive) values(@p0, @p1, 1)", categoryId, SiteFixture.UniqueName("Taxi "));
        var client = SignedIn(emp.Login);
        Assert.Contains("Expense Claims", client.Get("ExpenseClaimDetails/Index").Html);
        string invoice = SiteFixture.UniqueName("INV");
        var page = Post(client, "ExpenseClaimDetails/SubmitExpenseClaim", new Dictionary<string, string> { { "ExpenseSubCategoryId", subCategoryId.ToString() }, { "InvoiceNumber", invoice },
            { "InvoiceDate", new DateTime(Year, 5, 4).ToString("yyyy-MM-dd") }, { "Amount", "450" }, { "EmployeeRemarks", "airport" }, { "ModeOfPayment", "Cash" } });
        Assert.Contains("Expense Claim applied Successfully.", page.Html);
        Assert.Contains(invoice, client.Get("ExpenseClaimDetails/IndexAsyc?ExpenseSubCategoryId=" + subCategoryId).Html);
        int claimId = Convert.ToInt32(Sql("select EmployeeExpenseClaimId from PRoll_EmployeeExpenseClaim where InvoiceNumber=@p0", invoice));

        var boss = SignedIn(manager.Login);
        Assert.Contains("Team Expense Claims", boss.Get("ExpenseClaimDetails/ManagerIndex").Html);
        Assert.Contains(invoice, boss.Get("ExpenseClaimDetails/ManagerIndexAsyc?ExpenseSubCategoryId=" + subCategoryId).Html);
        page = Post(boss, "ExpenseClaimDetails/SubmitManagerExpenseClaim", new Dictionary<string, string> { { "EmployeeExpenseClaimId", claimId.ToString() }, { "EmployeeId", emp.Id.ToString() },
            { "ExpenseSubCategoryId", subCategoryId.ToString() }, { "PayrollMonth", new DateTime(Year, 5, 1).ToString("yyyy-MM-dd") }, { "InvoiceNumber", invoice }, { "Amount", "450" },
            { "ModeOfPayment", "Cash" }, { "IsApproved", "true" }, { "ManagerRemarks", "ok" } });
        Assert.Contains("Expense Claim Saved Successfully.", page.Html);
        Assert.Equal(1, Convert.ToInt32(Sql("select IsApproved from PRoll_EmployeeExpenseClaim where EmployeeExpenseClaimId=@p0", claimId)));
    }

    [Fact]
    public void Expense_claim_details_of_a_system_sub_category_stay_with_their_own_claim()
    {
        var first = Employee();
        var second = Employee();
        int categoryId = Id("insert into PRoll_ExpenseCategory(ExpenseName) values('Travel')");
        int subCategoryId = Id("insert into PRoll_ExpenseSubCategory(ExpenseCategoryId, ExpenseSubCategory, IsActive, IsSystemGenerated) values(@p0, 'Entertainment Claim', 1, 1)", categoryId);
        foreach (var (emp, merchant) in new[] { (first, "Cafe One"), (second, "Cafe Two") })
            Assert.Contains("Expense Claim applied Successfully.", Post(SignedIn(emp.Login), "ExpenseClaimDetails/SubmitExpenseClaim", new Dictionary<string, string> { { "ExpenseSubCategoryId", subCategoryId.ToString() },
                { "InvoiceNumber", SiteFixture.UniqueName("INV") }, { "InvoiceDate", new DateTime(Year, 5, 6).ToString("yyyy-MM-dd") }, { "Amount", "120" }, { "ModeOfPayment", "Cash" }, { "MerchantName", merchant } }).Html);
        Assert.Equal("Cafe One", Sql("select MerchantName from PRoll_EmployeeExpenseClaim where EmployeeId=@p0", first.Id));
        Assert.Equal("Cafe Two", Sql("select MerchantName from PRoll_EmployeeExpenseClaim where EmployeeId=@p0", second.Id));
    }

    [Fact]
    public void Mail_link_without_the_manager_approves_a_leave_only_with_an_employee_login()
    {
        var manager = Employee();
        var emp = Employee(manager.Id);
        int leaveTypeId = LeaveType(emp.Id, 5);
        string day = new DateTime(Year, 10, 5).ToString("yyyy-MM-dd");
        Post(SignedIn(emp.Login), "Apply/ApplyLeave_Click", new Dictionary<string, string> { { "LeaveTypeId", leaveTypeId.ToString() }, { "FromDate", day }, { "ToDate", day },
            { "LeaveStatus", "1" }, { "LeaveBalance", "5" }, { "Remarks", "doctor" }, { "ApplicableSession", "All" }, { "ReportingManagersMailIds", manager.Id.ToString() } });
        string link = "ManagerDetail/LeaveApproveDeclined?LeaveTypeId=" + leaveTypeId + "&eMail=&LeaveStatus=1&Reason=doctor&ContactNumber=&LoginName=" + manager.Login
            + "&EmployeeId=" + emp.Id + "&FromDate=" + day + "&ToDate=" + day + "&Status=Approved&ApplicableSession=All&LoginPassword=";   // without ManagerId, which approves in the manager's name
        var mail = site.Anonymous();
        Assert.Contains("Invalid UserName and Password", mail.Get(link + "wrong").Html);
        Assert.Contains("Invalid UserName and Password", mail.Get(link + "wrong&ManagerId=" + manager.Id).Html);
        Assert.Equal(0, Convert.ToInt32(Sql("select IsApproved from EmployeeLeaveEntries where EmployeeId=@p0", emp.Id)));
        Assert.Contains("Leave has been Approved.", mail.Get(link + "Pass-1").Html);
        Assert.Equal(1, Convert.ToInt32(Sql("select IsApproved from EmployeeLeaveEntries where EmployeeId=@p0", emp.Id)));
    }

    [Fact]
    public void TDS_declaration_is_listed_saved_and_refused_once_the_year_is_locked()
    {
        var emp = Employee();
        string name = SiteFixture.UniqueName("80C ");
        int exemptionId = Id("insert into PRoll_TDSExemption(ExemptionName, ExemptionCategory, MaxExemptionLimit) values(@p0, 'A. Chapter VI-A', 150000)", name);
        var client = SignedIn(emp.Login);
        Assert.Contains("IT Declaration", client.Get("EmployeeTDSExemption/EmployeeITDeclaration").Html);
        Assert.Contains(name, client.Get("EmployeeTDSExemption/EmployeeTDSExemptionIndexAsyc?EmployeeId=" + emp.Id + "&FinancialYear=" + Year).Html);
        var line = new Dictionary<string, string> { { "EmployeeId", emp.Id.ToString() }, { "FinancialYear", Year.ToString() }, { "TDSExemptionId", exemptionId.ToString() },
            { "DeclaredAmount", "42000" }, { "EmployeeTDSExemptionId", "0" } };
        Assert.Contains("\"Success\":true", Post(client, "EmployeeTDSExemption/AdddEdit", line).Html);
        Assert.Contains("\"DeclaredAmount\":42000", client.Get("EmployeeTDSExemption/EmployeeTDSExemptionIndexAsyc?EmployeeId=" + emp.Id + "&FinancialYear=" + Year).Html);

        Sql("insert into Proll_ITDeclarationIsRelesedLock(EmployeeId, FinancialYear, IsRelesedLock) values(@p0, @p1, 1)", emp.Id, Year + 1);
        line["FinancialYear"] = (Year + 1).ToString();
        Assert.Contains("IT Declaration has been locked", Post(client, "EmployeeTDSExemption/AdddEdit", line).Html);
        Assert.Equal(1, Convert.ToInt32(Sql("select count(*) from PRoll_EmployeeTDSExemption where EmployeeId=@p0", emp.Id)));
    }

    [Fact]
    public void TDS_declaration_line_is_deleted_by_its_employee_only_and_not_once_the_year_is_locked()
    {
        var emp = Employee();
        int exemptionId = Id("insert into PRoll_TDSExemption(ExemptionName, ExemptionCategory, MaxExemptionLimit) values(@p0, 'A. Chapter VI-A', 150000)", SiteFixture.UniqueName("80D "));
        var client = SignedIn(emp.Login);
        foreach (int year in new[] { Year, Year + 2 })
            Post(client, "EmployeeTDSExemption/AdddEdit", new Dictionary<string, string> { { "EmployeeId", emp.Id.ToString() }, { "FinancialYear", year.ToString() },
                { "TDSExemptionId", exemptionId.ToString() }, { "DeclaredAmount", "25000" }, { "EmployeeTDSExemptionId", "0" } });
        Func<int, int> line = year => Convert.ToInt32(Sql("select coalesce(max(EmployeeTDSExemptionId), 0) from PRoll_EmployeeTDSExemption where EmployeeId=@p0 and FinancialYear=@p1", emp.Id, year));
        int lineId = line(Year), lockedId = line(Year + 2);

        SignedIn(Employee().Login).Get("EmployeeTDSExemption/Delete?EmployeeTDSExemptionId=" + lineId);   // another employee
        Assert.Equal(lineId, line(Year));
        Sql("insert into Proll_ITDeclarationIsRelesedLock(EmployeeId, FinancialYear, IsRelesedLock) values(@p0, @p1, 1)", emp.Id, Year + 2);
        Assert.Contains("IT Declaration has been locked", client.Get("EmployeeTDSExemption/Delete?EmployeeTDSExemptionId=" + lockedId).Html);
        Assert.Equal(lockedId, line(Year + 2));
        Assert.Contains("\"Success\":true", client.Get("EmployeeTDSExemption/Delete?EmployeeTDSExemptionId=" + lineId).Html);
        Assert.Equal(0, line(Year));
    }

    [Fact]
    public void HRA_declaration_saves_the_rent_of_each_month_and_the_year()
    {
        var emp = Employee();
        var client = SignedIn(emp.Login);
        var rent = new Dictionary<string, string> { { "EmployeeId", emp.Id.ToString() }, { "FinancialYear", Year.ToString() }, { "AprMonthRentPaidDeclaredAmount", "12000" },
            { "AprMonthIsMetro", "true" }, { "JanMonthRentPaidDeclaredAmount", "13000" }, { "YearlyRentPaidDeclaredAmount", "150000" } };
        Assert.Contains("HRA Declaration submitted successfully.", Post(client, "EmployeeTDSExemption/SubmitEmployeeHRADeclaration_Click", rent).Html);
        Assert.Equal(12, Convert.ToInt32(Sql("select count(*) from Proll_EmployeeMonthlyRentPaid where EmployeeId=@p0", emp.Id)));
        var json = Post(client, "EmployeeTDSExemption/EmployeeHRADeclaration", new Dictionary<string, string> { { "EmployeeId", emp.Id.ToString() }, { "FinancialYear", Year.ToString() } }).Html;
        Assert.Contains("\"AprMonthRentPaidDeclaredAmount\":12000", json);
        Assert.Contains("\"AprMonthIsMetro\":true", json);
        Assert.Contains("\"JanMonthRentPaidDeclaredAmount\":13000", json);
        Assert.Contains("\"YearlyRentPaidDeclaredAmount\":150000", json);
    }

    [Fact]
    public void Self_occupied_property_and_previous_employment_with_row_ids_above_32767_are_loaded()
    {
        var emp = Employee();
        int id = Math.Max(40000, Convert.ToInt32(Sql("select coalesce(max(EmployeeSelfOccupiedHousePropertyId), 0) from PRoll_EmployeeSelfOccupiedHouseProperty"))) + 1;
        Sql("set identity_insert PRoll_EmployeeSelfOccupiedHouseProperty on; insert into PRoll_EmployeeSelfOccupiedHouseProperty(EmployeeSelfOccupiedHousePropertyId, EmployeeId, FinancialYear, PropertyAddress, " +
            "LoanSanctionAmount, InterestPaidDuringYear, PropertyValueAmount, TotalEligibleDeduction) values(@p0, @p1, @p2, 'Flat 4', 2500000, 180000, 4000000, 180000); set identity_insert PRoll_EmployeeSelfOccupiedHouseProperty off", id, emp.Id, Year);
        var client = SignedIn(emp.Login);
        var json = Post(client, "EmployeeTDSExemption/EmployeeSelfOccupiedProperty", new Dictionary<string, string> { { "EmployeeId", emp.Id.ToString() }, { "FinancialYear", Year.ToString() } }).Html;
        Assert.Contains("\"EmployeeSelfOccupiedHousePropertyId\":" + id, json);
        Assert.Contains("\"InterestPaidDuringYear\":180000", json);

        id = Math.Max(40000, Convert.ToInt32(Sql("select coalesce(max(PreviousEmploymentIncomeId), 0) from PRoll_PreviousEmploymentIncomes"))) + 1;
        Sql("set identity_insert PRoll_PreviousEmploymentIncomes on; insert into PRoll_PreviousEmploymentIncomes(PreviousEmploymentIncomeId, EmployeeId, FinancialYear, IncomeAfterExemption, " +
            "ProfessionalTax, ProvidentFund, RawTax, SurCharge, EducationCess) values(@p0, @p1, @p2, 350000, 2500, 21600, 5000, 0, 200); set identity_insert PRoll_PreviousEmploymentIncomes off", id, emp.Id, Year);
        json = Post(client, "EmployeeTDSExemption/EmployeePreviousEmployment", new Dictionary<string, string> { { "EmployeeId", emp.Id.ToString() }, { "FinancialYear", Year.ToString() } }).Html;
        Assert.Contains("\"PreviousEmploymentIncomeId\":" + id, json);
        Assert.Contains("\"IncomeAfterExemption\":350000", json);
    }

    [Fact]
    public void FBP_declaration_page_loads_and_an_update_is_refused_for_a_locked_year()
    {
        var emp = Employee();
        var client = SignedIn(emp.Login);
        Assert.Contains("FBP Declaration", client.Get("EmployeeFBPDeclaration/Index").Html);
        Sql("insert into Proll_ITDeclarationIsRelesedLock(EmployeeId, FinancialYear, IsRelesedLock) values(@p0, @p1, 1)", emp.Id, Year);
        var page = Post(client, "EmployeeFBPDeclaration/Update", new Dictionary<string, string> { { "EmployeeId", emp.Id.ToString() }, { "SalaryHeadIds", "1" },
            { "AnnualEntitlements", "1000" }, { "DeclaredAmounts", "500" }, { "FinancialYear", Year.ToString() }, { "Remarks", "" } });
        Assert.Contains("IT Declaration has been locked", page.Html);
    }

    [Fact]
    public void FBP_declaration_lock_is_that_of_the_signed_in_employee_whatever_employee_id_is_posted()
    {
        var emp = Employee();
        var other = Employee();
        Sql("insert into Proll_ITDeclarationIsRelesedLock(EmployeeId, FinancialYear, IsRelesedLock) values(@p0, @p1, 1)", emp.Id, Year);
        var page = Post(SignedIn(emp.Login), "EmployeeFBPDeclaration/Update", new Dictionary<string, string> { { "EmployeeId", other.Id.ToString() }, { "SalaryHeadIds", "1" },
            { "AnnualEntitlements", "1000" }, { "DeclaredAmounts", "500" }, { "FinancialYear", Year.ToString() }, { "Remarks", "" } });
        Assert.Contains("IT Declaration has been locked", page.Html);
        Assert.Equal(0, Convert.ToInt32(Sql("select count(*) from PRoll_EmployeeFBPMonthly where EmployeeId=@p0", emp.Id)));
    }

    [Fact]
    public void FBP_declaration_first_save_stores_the_computed_entitlement()
    {
        var emp = Employee();
        var page = Post(SignedIn(emp.Login), "EmployeeFBPDeclaration/Update", new Dictionary<string, string> { { "EmployeeId", emp.Id.ToString() }, { "SalaryHeadIds", "1" },
            { "AnnualEntitlements", "1000" }, { "DeclaredAmounts", "500" }, { "FinancialYear", Year.ToString() }, { "Remarks", "" } });
        Assert.Contains("FBP Updated Successfully.", page.Html);
        // no FBP earned, so the entitlement the update path stores: 0, not the 1000 posted
        Assert.Equal(0m, Convert.ToDecimal(Sql("select YearlyTotalEntitlement from PRoll_EmployeeFBPMonthly where EmployeeId=@p0", emp.Id)));
    }

    [Fact]
    public void IT_projection_shows_the_employees_tax_computation_for_the_year()
    {
        var emp = Employee();
        Sql("update Employees set DOB='1990-05-01' where EmployeeId=@p0", emp.Id);
        var client = SignedIn(emp.Login);
        var form = client.Get("EmployeeITProjection/Index");
        Assert.Contains("<option", form.Html);
        var page = Post(client, "EmployeeITProjection/EmployeeITProjectionClick", new Dictionary<string, string> { { "drp_FinancialYearList", Year.ToString() },
            { "__RequestVerificationToken", form.Input("__RequestVerificationToken") } });
        Assert.True(page.Status == HttpStatusCode.OK, page.Status + page.Html);
        Assert.Contains("Another year", page.Html);
        Assert.Contains("1990", page.Html);   // the employee settings table (DOB)
    }

    [Fact]
    public void IT_projection_takes_the_tax_slab_of_the_age_in_that_financial_year()
    {
        int fy = Year - 10;   // 59 at the year's end (March fy+1), 68 today
        var emp = Employee();
        Sql("update Employees set DOB=@p1 where EmployeeId=@p0", emp.Id, new DateTime(fy + 1 - 59, 6, 15));
        Sql("insert into PRoll_ITSlab(EffectiveFromFinancialYear, Gender, MinAge, MaxAge, DeductionPercentage) values(@p0, 'Male', 0, 59, 3.1111), (@p0, 'Male', 60, 200, 6.2222)", fy);
        var client = SignedIn(emp.Login);
        var form = client.Get("EmployeeITProjection/Index");
        var page = Post(client, "EmployeeITProjection/EmployeeITProjectionClick", new Dictionary<string, string> { { "drp_FinancialYearList", fy.ToString() },
            { "__RequestVerificationToken", form.Input("__RequestVerificationToken") } });
        Assert.Contains("3.1111", page.Html);
        Assert.DoesNotContain("6.2222", page.Html);
    }

    [Fact]
    public void IT_statement_is_downloaded_as_a_PDF_of_the_employees_declarations()
    {
        var emp = Employee();
        Sql("update Employees set DOB='1990-05-01', PANNo='ABCDE1234F' where EmployeeId=@p0", emp.Id);
        var client = SignedIn(emp.Login);
        Assert.Contains("<option", client.Get("EmployeeITStatement/Index").Html);
        var page = Post(client, "EmployeeITStatement/EmployeeITStatementClick", new Dictionary<string, string> { { "drp_FinancialYearList", Year.ToString() } });
        Assert.StartsWith("%PDF", page.Html);
        Assert.Contains("ABCDE1234F", page.Html);
    }

    [Fact]
    public void IT_statement_shows_both_other_incomes_of_a_declaration()
    {
        var emp = Employee();
        Sql("update Employees set DOB='1990-05-01' where EmployeeId=@p0", emp.Id);
        Sql("insert into PRoll_EmployeeOtherIncome(EmployeeId, FinancialYear, OtherIncome1, OtherIncome1Name, OtherIncome2, OtherIncome2Name) values(@p0, @p1, 1200, 'Bank interest', 3400, 'Dividends')", emp.Id, Year);
        var page = Post(SignedIn(emp.Login), "EmployeeITStatement/EmployeeITStatementClick", new Dictionary<string, string> { { "drp_FinancialYearList", Year.ToString() } });
        Assert.StartsWith("%PDF", page.Html);
        Assert.Contains("Bank interest", page.Html);
        Assert.Contains("Dividends", page.Html);
    }

    [Fact]
    public void OT_claim_is_applied_from_its_page_up_to_the_days_over_time_and_approved_from_the_team_requests()
    {
        var manager = Employee();
        var emp = Employee(manager.Id);
        Attendance(emp.Id, 90);
        var client = SignedIn(emp.Login);
        var page = Nav(client, "OT Claim");
        var form = FormOf(page, "ApplyOTClaim_Click");
        form.Fields["AttendanceDate"] = DateTime.Today.ToString("yyyy-MM-dd");
        form.Fields["ActualOT"] = Value(Post(client, Call(page, "CheckActualOT"), Pick(form.Fields, "AttendanceDate")).Html, "OTHours");
        Assert.Equal("90", form.Fields["ActualOT"]);
        form.Fields["AppliedOT"] = "120";
        form.Fields["Remarks"] = "release";
        Assert.Contains("AppliedOT should not be greater than ActualOT.", Post(client, form.Url, form.Fields).Html);
        form.Fields["AppliedOT"] = "60";
        Assert.Contains("Entry Applied Successfully.", Post(client, form.Url, form.Fields).Html);

        var boss = SignedIn(manager.Login);
        var requests = Nav(boss, "Team Requests To Be Approved");
        string row = Request(boss, requests, "OT Claim", emp.Id);
        var approval = FormOf(requests, "ApproveDeclineOTClaim");
        approval.Fields["AttendanceDate"] = Value(row, "StrControllerFromDate");
        approval.Fields["EmployeeId"] = Value(row, "EmployeeId");
        approval.Fields["Remarks"] = "ok";
        Assert.Contains("Approved Successfully.", Post(boss, approval.Url, approval.Fields).Html);
        Assert.Equal(1, Convert.ToInt32(Sql("select IsApproved from EmployeeOTApproved where EmployeeId=@p0 and OverTime=60", emp.Id)));
    }

    [Fact]
    public void Shift_allowance_is_applied_from_its_page_and_approved_from_the_team_requests()
    {
        var manager = Employee();
        var emp = Employee(manager.Id);
        Attendance(emp.Id, 0);
        var client = SignedIn(emp.Login);
        var page = Nav(client, "Shift Allowance");
        var form = FormOf(page, "ApplyEmployeeShiftAllowanceClaim_Click");
        form.Fields["AttendanceDate"] = DateTime.Today.ToString("yyyy-MM-dd");
        form.Fields["Present"] = Value(Post(client, Call(page, "CheckActualShiftAllowance"), Pick(form.Fields, "AttendanceDate")).Html, "Count");
        Assert.Equal("1", form.Fields["Present"]);
        form.Fields["Remarks"] = "night shift";
        Assert.Contains("Shift Allowance Entry Applied Successfully.", Post(client, form.Url, form.Fields).Html);

        var boss = SignedIn(manager.Login);
        var requests = Nav(boss, "Team Requests To Be Approved");
        string row = Request(boss, requests, "Shift Allowance", emp.Id);
        var approval = FormOf(requests, "ApproveDeclineEnployeeShiftAllowance");
        approval.Fields["EmployeeShiftAllowanceId"] = Value(row, "Id");
        approval.Fields["ManagerRemarks"] = "ok";
        Assert.Contains("Shift Allowance Approved Successfully.", Post(boss, approval.Url, approval.Fields).Html);
        Assert.Equal("night shift", Sql("select Remarks from Proll_EmployeeShiftAllowance where EmployeeId=@p0 and IsApproved=1 and ShiftId=@p1", emp.Id, Convert.ToInt32(form.Fields["ShiftId"])));
    }

    [Fact]
    public void Manager_approves_an_attendance_regularization_punch()
    {
        var manager = Employee();
        var emp = Employee(manager.Id);
        Sql("update Employees set DOB='1990-05-01', DOR='2100-01-01' where EmployeeId=@p0", emp.Id);   // the device-code lookup reads both
        Upgrade.UseTestDatabase();
        try { new eTimeMate_Library.Data_Access_Layler.DeviceDAL(null, null).CreateDeviceLogsTableSQLAndMSAccess("DeviceLogs_4_2094"); } catch (Exception) { }
        int logId = Id("insert into DeviceLogs_4_2094(DeviceId, UserId, LogDate, DownloadDate, Direction, AttDirection, WorkCode) values(1, @p0, '2094-04-07 09:05:00', '2094-04-07 09:05:00', 'in', 'in', '0')", emp.Login);
        var boss = SignedIn(manager.Login);
        var page = Post(boss, "ManagerDetail/ApproveDeclineAttRegularize", new Dictionary<string, string> { { "LogDate", "2094-04-07" }, { "DeviceLogId", logId.ToString() }, { "Remarks", "forgot card" }, { "IsApproved", "1" } });
        Assert.True(page.Html.Contains("Attendance Reguralize Approved Successfully."), page.Html);
        Assert.Equal(1, Convert.ToInt32(Sql("select IsApproved from DeviceLogs_4_2094 where DeviceLogId=@p0", logId)));
    }

    [Fact]
    public void Manager_applies_a_leave_for_an_employee_and_an_override_link_needs_calculated_attendance()
    {
        var manager = Employee();
        var emp = Employee(manager.Id);
        int leaveTypeId = LeaveType(emp.Id, 5);
        var boss = SignedIn(manager.Login);
        Assert.Contains("Apply Leave for an Employee", boss.Get("ManagerDetail/ApplyEmployeeLeave").Html);
        string day = new DateTime(Year, 7, 6).ToString("yyyy-MM-dd");
        var page = Post(boss, "ManagerDetail/ApplyEmployeeLeave_Click", new Dictionary<string, string> { { "EmployeeId", emp.Id.ToString() }, { "LeaveTypeId", leaveTypeId.ToString() },
            { "FromDate", day }, { "ToDate", day }, { "LeaveStatus", "1" }, { "LeaveBalance", "5" }, { "Remarks", "sick" }, { "ApplicableSession", "All" }, { "ReportingManagersMailIds", manager.Id.ToString() } });
        Assert.Contains("Leave Applied Successfully.", page.Html);
        Assert.Equal(1, Convert.ToInt32(Sql("select count(*) from EmployeeLeaveEntries where EmployeeId=@p0 and LeaveTypeId=@p1", emp.Id, leaveTypeId)));

        page = site.Anonymous().Get("ManagerDetail/AttOverrideApprovedDeclined?EmployeeId=" + emp.Id + "&AttendanceDate=" + day + "&AttStatus=1&IsApproved=1&ManagerId=" + manager.Id + "&LoginName=" + manager.Login + "&LoginPassword=Pass-1");
        Assert.Contains("Attendance is not yet Calculated for the selected Date.", page.Html);
    }

    /// <summary>A present day calculated from punches (the menu's recalculation page, for a department of the employee's own) is
    /// overridden to a half day from the team requests list's Att Override row; no page files the request: its row is written.</summary>
    [Fact]
    public void Manager_overrides_a_calculated_day_from_the_team_requests()
    {
        var manager = Employee();
        var emp = Employee(manager.Id);
        string day = DateTime.Today.ToString("yyyy-MM-dd"), table = "AttendanceLogs_" + DateTime.Today.ToString("M_yyyy"), device = "26" + emp.Id;   // the calculation takes numeric device codes only
        Sql("update Employees set DepartmentId=@p0, EmployeeCodeInDevice=@p2, ShiftType='Single Shift in a Day', DOR='3000-01-01' where EmployeeId=@p1", Id("insert into Departments(DepartmentFName, DepartmentSName, RecordStatus) values(@p0, @p0, 1)", emp.Login), emp.Id, device);
        Sql("insert into EmployeeShift(EmployeeId, ShiftDate, ToDate, ShiftId, IsApproved) values(@p0, @p1, @p1, 5, 1)", emp.Id, day);   // the general shift, as ReportTests give it
        new eTimeMate_Library.Data_Access_Layler.DeviceDAL(null, null).AddPushDeviceLogs(new System.Text.StringBuilder(string.Concat(new[] { "09:00:00,in,in", "18:00:00,out,out" }.Select(p => "5," + day + " 09:05," + device + "," + day + " " + p + ",,0,1,0,0,1,0,0\r\n"))), day, "5", "0");
        var admin = new Browser(site, site.SignedIn(site.CreateUser(SiteFixture.UniqueName("h26"), "Pass-1", true)));
        Action<string> recalculate = from => { var page = admin.Get("Reports/RecalculateAttendance.aspx"); admin.Post(page, ReportTests.Checked(page, "lst_Department", emp.Login), "dtp_FromDate=" + from, "dtp_ToDate=" + day, "btn_Calculate=Calculate"); };
        recalculate(day);
        Assert.Equal("P 09:00:00 18:00:00", Sql("select concat(StatusCode,' ',InTime,' ',OutTime) from " + table + " where EmployeeId=@p0", emp.Id));
        Sql("insert into PreserveEmployeeAttendance(AttendanceDate, ToDate, EmployeeId, Remarks, AttStatus, AppStatus) values(@p0, @p0, @p1, 'left at noon', 'Half Day', 'Applied')", day, emp.Id);

        var boss = SignedIn(manager.Login);
        var requests = Nav(boss, "Team Requests To Be Approved");
        string row = Request(boss, requests, "Att Override", emp.Id);
        var approval = FormOf(requests, "ApproveDeclineAttendanceOverride");
        approval.Fields["EmployeeId"] = Value(row, "EmployeeId");
        approval.Fields["AttendanceDate"] = Value(row, "StrControllerFromDate");
        approval.Fields["ToDate"] = Value(row, "StrControllerToDate");
        approval.Fields["AttStatus"] = Value(row, "OutDoorType");
        Assert.Contains("Employee is not reporting to you.", Post(SignedIn(Employee().Login), approval.Url, approval.Fields).Html);
        Assert.Contains("Invalid UserName and Password.", site.Anonymous().Get("ManagerDetail/AttOverrideApprovedDeclined?EmployeeId=" + emp.Id + "&AttendanceDate=" + day
            + "&AttStatus=0.5&IsApproved=1&ManagerId=0&LoginName=" + manager.Login + "&LoginPassword=wrong").Html);
        Assert.Contains("Approved Successfully.", Post(boss, approval.Url, approval.Fields).Html);
        Assert.Equal("½P 0.5", Sql("select concat(StatusCode,' ',Present) from " + table + " where EmployeeId=@p0", emp.Id));
        DateTime before = DateTime.Today.AddDays(-1);   // a recalculation over the overridden day keeps it and works out the others
        recalculate(before.ToString("yyyy-MM-dd"));
        admin.Dispose();
        Assert.Equal("½P 0.5", Sql("select concat(StatusCode,' ',Present) from " + table + " where EmployeeId=@p0 and AttendanceDate=@p1", emp.Id, day));
        Assert.Equal(1, Convert.ToInt32(Sql("select count(*) from AttendanceLogs_" + before.ToString("M_yyyy") + " where EmployeeId=@p0 and AttendanceDate=@p1", emp.Id, before)));
    }

    [Fact]
    public void Filter_dates_run_from_the_attendance_lock_day_for_a_month()
    {
        int lockDay = Convert.ToInt32(Sql("select coalesce(max(AttendanceLockOn), 1) from MasterSettings"));
        var now = DateTime.Now;
        var from = now.Day >= lockDay ? new DateTime(now.Year, now.Month, lockDay) : new DateTime(now.Year, now.Month, 1).AddMonths(-1).AddDays(lockDay - 1);
        var page = site.Anonymous().Get("api/FilterDate/GetFilterFromAndToDate?APIAccountName=");
        Assert.Contains(from.ToString("yyyy-MM-dd") + "$" + from.AddMonths(1).ToString("yyyy-MM-dd"), page.Html);
    }

    /// <summary>A lock day of 31 after a shorter month (e.g. in December, after November's 30 days) starts the period on that month's last day.</summary>
    [Fact]
    public void Managers_lists_open_with_a_lock_day_past_the_end_of_the_previous_month()
    {
        object lockDay = Sql("select max(AttendanceLockOn) from MasterSettings");
        var boss = SignedIn(Employee().Login);
        Sql("update MasterSettings set AttendanceLockOn=31");
        try
        {
            foreach (var page in new[] { "ManagerDetailsToBeApprovedIndex", "EmployeeLeaveEntryDetailsIndex", "EmployeeODEntryDetailsIndex", "EmployeeCompOffAccrualDetailsIndex", "EmployeeDeviceLogsDetailsIndex" })
                Assert.Contains("<title>Team ", boss.Get("ManagerDetail/" + page).Html);
        }
        finally { Sql("update MasterSettings set AttendanceLockOn=@p0", lockDay); }
    }

    [Fact]
    public void Restricted_holiday_over_the_yearly_limit_is_refused()
    {
        var emp = Employee();
        object limit = Sql("select max(RestrictedHolidayLimit) from MasterSettings");
        for (int i = 0; i < (limit == DBNull.Value ? 5 : Convert.ToInt32(limit)); i++)
            Sql("insert into EmployeeLeaveEntries(EmployeeId, LeaveTypeId, LeaveDate, IsApproved) values(@p0, 1, @p1, 1)", emp.Id, new DateTime(Year, 1, 2 + i));
        string festival = SiteFixture.UniqueName("Fest");
        Sql("insert into Holidays(HolidayName, HolidayDate, HolidayType, CompanyId, HolidayGroupId, RecordStatus) values(@p0, @p1, 'Restricted', 1, 0, 1)", festival, new DateTime(Year, 11, 2));
        var client = SignedIn(emp.Login);
        Assert.Contains("<option>" + festival + "(02 Nov " + Year + ")</option>", client.Get("Apply/ApplyRestrictedHoliday").Html);   // posted as the action reads it
        var page = Post(client, "Apply/ApplyRestrictedHoliday_OnClick", new Dictionary<string, string> { { "RestrcitedHoliday", "Festival (" + new DateTime(Year, 11, 2).ToString("yyyy-MM-dd") + ")" },
            { "Remarks", "festival" }, { "ReportingManagersMailIds", "" } });
        Assert.Contains("Restricted Holiday Limit Exceeded.", page.Html);
    }

    [Fact]
    public void YTD_summary_sums_the_salary_heads_and_additional_earnings_of_published_months()
    {
        var emp = Employee();
        var may = new DateTime(2093, 5, 1);   // financial year 2093, a month no other test publishes
        int monthId = Id("insert into PRoll_Month(PayrollMonth, PayrollBeginDate, PayrollEndDate, SalaryCalendayDays, IsAttendanceLocked, IsPublishPayslip) values(@p0, @p0, @p1, 31, 0, 1)", may, may.AddDays(30));
        try
        {
            string head = SiteFixture.UniqueName("Basic "), bonus = SiteFixture.UniqueName("Bonus ");
            Sql("insert into PRoll_EmployeeActualEarningSalaryHeads(EmployeeId, SalaryHeadId, SalaryHeadAmount, SalaryMonthYear) values(@p0, @p1, 25000.5, @p2)", emp.Id, Id("insert into PRoll_SalaryHeads(SalaryHeadName, IsEarning) values(@p0, 1)", head), may);
            Sql("insert into PRoll_ActualEmployeeAdditionalEarning(EmployeeId, AdditionalEarningId, Amount, SalaryMonthYear) values(@p0, @p1, 1200, @p2)", emp.Id, Id("insert into PRoll_AdditionalEarning(AdditionalEarningName) values(@p0)", bonus), may);
            var client = SignedIn(emp.Login);
            Assert.Contains("YTD Summary", client.Get("EmployeeYTDSummary/Index").Html);
            var json = client.Get("EmployeeYTDSummary/IndexAsycEarning?FinancialYear=2093").Html;
            Assert.Matches("\"SalaryHeadName\":\"" + head + "\",\"TotalAmount\":25000.50?,\"Month1TotalAmount\":0(.00)?,\"Month2TotalAmount\":25000.5", json);
            Assert.Matches("\"SalaryHeadName\":\"" + bonus + "\",\"TotalAmount\":1200", json);
            Assert.DoesNotContain(head, client.Get("EmployeeYTDSummary/IndexAsycDeduction?FinancialYear=2093").Html);
        }
        finally { Sql("delete from PRoll_Month where PayrollMonthId=@p0", monthId); }
    }

    [Fact]
    public void Comp_off_is_applied_against_an_approved_present_day_and_a_grant_needs_attendance()
    {
        var manager = Employee();
        var emp = Employee(manager.Id);
        DateTime worked = new DateTime(Year, 3, 1), day = new DateTime(Year, 3, 4);
        Sql("insert into EmployeeCompOffRequest(EmployeeId, WOP_HPDate, LeaveStatus, IsApproved, IsLapse, IsApplied, IsLeaveTaken, Reason) values(@p0, @p1, 1, 1, 0, 0, 0, 'sunday')", emp.Id, worked);
        Sql("insert into EmployeesLeavesBalance(EmployeeId, LeaveTypeId, LeaveYear, LeaveBalance) values(@p0, 2, @p1, 1)", emp.Id, Year);
        var client = SignedIn(emp.Login);
        string form = client.Get("Apply/ApplyCompOff").Html;
        Assert.Contains(worked.ToString("dd MMM yyyy"), form);
        Assert.Contains("<option value=\"2\">Comp Off-COFF</option>", form);   // the seeded type, from the form's own list
        var page = Post(client, "Apply/ApplyCompOff_Click", new Dictionary<string, string> { { "LeaveTypeId", "2" }, { "LeaveTypeName", "Comp Off" }, { "FromDate", day.ToString("yyyy-MM-dd") },
            { "LeaveStatus", "1" }, { "LeaveBalance", "1" }, { "Remarks", "rest" }, { "ApplicableSession", "All" }, { "ReportingManagersMailIds", manager.Id.ToString() }, { "WOP_HPDate", worked.ToString("dd MMM yyyy") } });
        Assert.Contains("CompOff Applied Successfully.", page.Html);
        Assert.Equal(1, Convert.ToInt32(Sql("select count(*) from EmployeeLeaveEntries where EmployeeId=@p0 and LeaveTypeId=2 and LeaveDate=@p1", emp.Id, day)));
        Assert.Equal(1, Convert.ToInt32(Sql("select IsApplied from EmployeeCompOffRequest where EmployeeId=@p0", emp.Id)));

        Assert.Contains("Apply Comp Off Grant", client.Get("Apply/ApplyCompOffGrant").Html);
        page = Post(client, "Apply/ApplyCompOffGrant_Click", new Dictionary<string, string> { { "strFromDate", "2093-03-01" }, { "strToDate", "2093-03-01" }, { "Remarks", "sunday" }, { "checkedReportingManagerIds", "" } });
        Assert.Contains("No Attendance Records Found between these days.", page.Html);
    }

    [Fact]
    public void Manager_lists_the_teams_comp_off_grant_requests_approves_one_and_declines_one_by_the_mail_link()
    {
        var manager = Employee();
        var emp = Employee(manager.Id);
        DateTime worked = new DateTime(Year, 2, 7);
        Sql("insert into EmployeeCompOffRequest(EmployeeId, LeaveTypeId, WOP_HPDate, LeaveStatus, LeaveDuration, IsApproved, ApprovedBy, Remarks, Reason) values(@p0, 2, @p1, 1, 0, 0, '', 'sunday', 'sunday')", emp.Id, worked);
        Sql("insert into EmployeesLeavesBalance(EmployeeId, LeaveTypeId, LeaveYear, LeaveBalance) values(@p0, 2, @p1, 0)", emp.Id, Year);
        var boss = SignedIn(manager.Login);
        Assert.Contains("Team Comp Off Grant Requests", boss.Get("ManagerDetail/EmployeeCompOffAccrualDetailsIndex").Html);
        Assert.Contains("\"EmployeeId\":" + emp.Id + ",", boss.Get("ManagerDetail/EmployeeCompOffAccrualDetailsIndexAsyc?strFromDate=" + worked.ToString("yyyy-MM-dd") + "&strToDate=" + worked.ToString("yyyy-MM-dd")).Html);
        var page = Post(boss, "ManagerDetail/EmployeeCompOffAccrual_Click", new Dictionary<string, string> { { "EmployeeId", emp.Id.ToString() }, { "WOP_HPDate", worked.ToString("yyyy-MM-dd") },
            { "IsApproved", "true" }, { "LeaveStatus", "1" }, { "ManagerRemarks", "granted" } });
        Assert.Contains("Employee Comp Off Accrual Approved Successfully.", page.Html);
        Assert.Equal("granted", Sql("select max(ManagerRemarks) from EmployeeCompOffRequest where EmployeeId=@p0 and IsApproved=1 having count(*)=1", emp.Id));
        Assert.Equal(1, Convert.ToDouble(Sql("select LeaveBalance from EmployeesLeavesBalance where EmployeeId=@p0 and LeaveTypeId=2 and LeaveYear=@p1", emp.Id, Year)));

        Sql("insert into EmployeeCompOffRequest(EmployeeId, LeaveTypeId, WOP_HPDate, LeaveStatus, IsApproved) values(@p0, 2, @p1, 1, 0)", emp.Id, worked.AddDays(1));
        string link = "ManagerDetail/EmployeeCompOffAccrualApprovedDeclined?EmployeeId=" + emp.Id + "&WOP_HPDate=" + worked.AddDays(1).ToString("yyyy-MM-dd")
            + "&IsApproved=false&LeaveStatus=1&ManagerId=" + manager.Id + "&LoginName=" + manager.Login + "&LoginPassword=";
        Assert.Contains("Invalid UserName and Password.", site.Anonymous().Get(link + "wrong").Html);
        page = site.Anonymous().Get(link + "Pass-1");
        Assert.Contains("CompOff Grant has been Declined.", page.Html);
        Assert.Equal(2, Convert.ToInt32(Sql("select IsApproved from EmployeeCompOffRequest where EmployeeId=@p0 and WOP_HPDate=@p1", emp.Id, worked.AddDays(1))));
    }

    [Fact]
    public void Out_door_request_is_approved_by_the_manager_and_declined_by_the_mail_link()
    {
        var manager = Employee();
        var emp = Employee(manager.Id);
        string day = new DateTime(Year, 9, 14).ToString("yyyy-MM-dd");
        var od = new Dictionary<string, string> { { "strFromDate", day }, { "strtoDate", day }, { "Begintime", "10:00" }, { "Endtime", "13:00" }, { "OutDoorType", "Official" }, { "Remarks", "visit" } };
        Post(SignedIn(emp.Login), "Apply/ApplyOutDoor_Click", new Dictionary<string, string>(od) { { "ReportingManagersMailIds", manager.Id.ToString() } });
        var page = Post(SignedIn(manager.Login), "ManagerDetail/OutDoorEntry_Click", new Dictionary<string, string>(od) { { "EmployeeId", emp.Id.ToString() }, { "AppliedDate", day }, { "IsApproved", "true" }, { "ManagerRemarks", "ok" } });
        Assert.Contains("OutDoor Updated Successfully.", page.Html);
        Assert.Equal("Approved", Sql("select max(ODApplicationStatus) from EmployeeSpecialEntries where EmployeeId=@p0 and IsApproved=1 having count(*)=1", emp.Id));

        string link = "ManagerDetail/OutDoorApprovedDeclined?eMail=&Duration=3&Remarks=visit&BeginTime=10:00&EndTime=13:00&LoginName=" + manager.Login + "&EmployeeId=" + emp.Id
            + "&FromDate=" + day + "&ToDate=" + day + "&Status=Declined&ApplicableSession=All&OutDoorType=Official&ManagerId=" + manager.Id + "&LoginPassword=";
        Assert.Contains("Invalid UserName and Password.", site.Anonymous().Get(link + "wrong").Html);
        page = site.Anonymous().Get(link + "Pass-1");
        Assert.Contains("Out Door Entry has been Declined", page.Html);
        Assert.Equal("Declined", Sql("select max(ODApplicationStatus) from EmployeeSpecialEntries where EmployeeId=@p0 and IsApproved=0 having count(*)=1", emp.Id));
    }

    [Fact]
    public void Out_door_approval_in_a_locked_period_answers_the_lock()
    {
        var manager = Employee();
        var emp = Employee(manager.Id);
        string day = new DateTime(2088, 9, 23).ToString("yyyy-MM-dd");
        var od = new Dictionary<string, string> { { "strFromDate", day }, { "strtoDate", day }, { "Begintime", "10:00" }, { "Endtime", "12:00" }, { "OutDoorType", "Official" }, { "Remarks", "fair" } };
        Assert.Contains("OutDoor Entry Applied Successfully.", Post(SignedIn(emp.Login), "Apply/ApplyOutDoor_Click", new Dictionary<string, string>(od) { { "ReportingManagersMailIds", manager.Id.ToString() } }).Html);
        int monthId = Id("insert into PRoll_Month(PayrollMonth, PayrollBeginDate, PayrollEndDate, SalaryCalendayDays, IsAttendanceLocked) values(@p0, @p0, @p0, 1, 1)", new DateTime(2088, 9, 23));
        try
        {
            var page = Post(SignedIn(manager.Login), "ManagerDetail/OutDoorEntry_Click", new Dictionary<string, string>(od) { { "EmployeeId", emp.Id.ToString() }, { "AppliedDate", day }, { "IsApproved", "true" }, { "ManagerRemarks", "ok" } });
            Assert.Contains("Attendance has been locked for the given date range.", page.Html);
            page = site.Anonymous().Get("ManagerDetail/OutDoorApprovedDeclined?eMail=&Duration=2&Remarks=fair&BeginTime=10:00&EndTime=12:00&LoginName=" + manager.Login + "&LoginPassword=Pass-1&EmployeeId=" + emp.Id
                + "&FromDate=" + day + "&ToDate=" + day + "&Status=Approved&ApplicableSession=All&OutDoorType=Official&ManagerId=" + manager.Id);
            Assert.Contains("Attendance has been locked for the given date range.", page.Html);
        }
        finally { Sql("delete from PRoll_Month where PayrollMonthId=@p0", monthId); }
        Assert.Equal(0, Convert.ToInt32(Sql("select count(*) from EmployeeSpecialEntries where EmployeeId=@p0 and IsApproved=1", emp.Id)));
    }

    [Fact]
    public void Mail_links_mail_the_decision_to_the_employees_own_address()
    {
        var manager = Employee();
        var emp = Employee(manager.Id);
        string address = "ann+" + emp.Login + "@example.test", leaveDay = new DateTime(Year, 10, 19).ToString("yyyy-MM-dd"), odDay = new DateTime(Year, 9, 19).ToString("yyyy-MM-dd");
        Sql("update Employees set Email=@p0 where EmployeeId=@p1", address, emp.Id);
        int leaveTypeId = LeaveType(emp.Id, 5);
        var client = SignedIn(emp.Login);
        Post(client, "Apply/ApplyLeave_Click", new Dictionary<string, string> { { "LeaveTypeId", leaveTypeId.ToString() }, { "FromDate", leaveDay }, { "ToDate", leaveDay },
            { "LeaveStatus", "1" }, { "LeaveBalance", "5" }, { "Remarks", "dentist" }, { "ApplicableSession", "All" }, { "ReportingManagersMailIds", manager.Id.ToString() } });
        Post(client, "Apply/ApplyOutDoor_Click", new Dictionary<string, string> { { "strFromDate", odDay }, { "strtoDate", odDay }, { "Begintime", "14:00" },
            { "Endtime", "16:00" }, { "OutDoorType", "Official" }, { "ReportingManagersMailIds", manager.Id.ToString() }, { "Remarks", "bank" } });
        // the links as ApplyController writes them: the employee's address as it is, not URL-encoded
        string leave = "ManagerDetail/LeaveApproveDeclined?LeaveTypeId=" + leaveTypeId + "&eMail=" + address + "&LeaveStatus=1&Reason=dentist&ContactNumber=&LoginName=" + manager.Login
            + "&LoginPassword=Pass-1&EmployeeId=" + emp.Id + "&FromDate=" + leaveDay + "&ToDate=" + leaveDay + "&Status=Approved&ApplicableSession=All&ManagerId=" + manager.Id;
        string outDoor = "ManagerDetail/OutDoorApprovedDeclined?eMail=" + address + "&Duration=2&Remarks=bank&BeginTime=14:00&EndTime=16:00&LoginName=" + manager.Login + "&LoginPassword=Pass-1"
            + "&EmployeeId=" + emp.Id + "&FromDate=" + odDay + "&ToDate=" + odDay + "&Status=Approved&ApplicableSession=All&OutDoorType=Official&ManagerId=" + manager.Id;
        string tag = SiteFixture.UniqueName("");
        using (var smtp = new Part008And009Tests.SmtpStandIn())
        {
            Sql("select * into MailDetails" + tag + " from MailDetails; delete from MailDetails; insert into MailDetails(email, SMTPHost, Port, EnableSSL, SMTPUserName, SMTPPassword) values('hr@example.test', '127.0.0.1', @p0, 0, '', '')", smtp.Port.ToString());
            try
            {
                Assert.Contains("Leave has been Approved.", site.Anonymous().Get(leave).Html);
                Assert.Contains("Out Door Entry has been Approved", site.Anonymous().Get(outDoor).Html);
            }
            finally { Sql("delete from MailDetails; insert into MailDetails select * from MailDetails" + tag + "; drop table MailDetails" + tag); }
            Assert.Contains(smtp.Messages, m => m.Contains("<" + address + ">") && m.Contains("Subject: Leave Application-Approved"));
            Assert.Contains(smtp.Messages, m => m.Contains("<" + address + ">") && m.Contains("Subject: OutDoor Application-Approved"));
        }
    }

    [Fact]
    public void Out_door_and_leave_entry_details_are_read_by_the_employees_manager_only()
    {
        var manager = Employee();
        var emp = Employee(manager.Id);
        int leaveTypeId = LeaveType(emp.Id, 5);
        string leaveDay = new DateTime(Year, 10, 26).ToString("yyyy-MM-dd"), odDay = new DateTime(Year, 9, 26).ToString("yyyy-MM-dd");
        var client = SignedIn(emp.Login);
        Post(client, "Apply/ApplyLeave_Click", new Dictionary<string, string> { { "LeaveTypeId", leaveTypeId.ToString() }, { "FromDate", leaveDay }, { "ToDate", leaveDay },
            { "LeaveStatus", "1" }, { "LeaveBalance", "5" }, { "Remarks", "wedding" }, { "ApplicableSession", "All" }, { "ReportingManagersMailIds", manager.Id.ToString() } });
        Post(client, "Apply/ApplyOutDoor_Click", new Dictionary<string, string> { { "strFromDate", odDay }, { "strtoDate", odDay }, { "Begintime", "10:00" },
            { "Endtime", "12:00" }, { "OutDoorType", "Official" }, { "ReportingManagersMailIds", manager.Id.ToString() }, { "Remarks", "audit" } });
        var od = new Dictionary<string, string> { { "EmployeeSpecialEntryId", Sql("select max(EmployeeSpecialEntryId) from EmployeeSpecialEntries where EmployeeId=@p0", emp.Id).ToString() } };
        var leave = new Dictionary<string, string> { { "EmployeeLeaveEntryId", Sql("select max(EmployeeLeaveEntryId) from EmployeeLeaveEntries where EmployeeId=@p0", emp.Id).ToString() } };
        foreach (var other in new[] { site.Anonymous(), SignedIn(Employee().Login) })
        {
            Assert.DoesNotContain(emp.Login, Post(other, "ManagerDetail/ReadEmployeeODEntry", od).Html);
            Assert.DoesNotContain(emp.Login, Post(other, "ManagerDetail/ReadEmployeeLeaveEntry", leave).Html);
        }
        var boss = SignedIn(manager.Login);
        Assert.Contains("\"EmployeeCode\":\"" + emp.Login + "\"", Post(boss, "ManagerDetail/ReadEmployeeODEntry", od).Html);
        Assert.Contains("\"EmployeeCode\":\"" + emp.Login + "\"", Post(boss, "ManagerDetail/ReadEmployeeLeaveEntry", leave).Html);
    }

    [Fact]
    public void Leave_encashment_is_applied_from_its_page_and_approved_from_the_managers_list()
    {
        var manager = Employee();
        var emp = Employee(manager.Id);
        int leaveTypeId = LeaveType(emp.Id, 10);
        Sql("update LeaveTypes set IsLeaveEncashment=1, LeaveEncashmentMinBalance=1, LeaveEncashmentMaxEncash=5 where LeaveTypeId=@p0", leaveTypeId);
        Sql("update Categories set ApplicableLeavesforEncash = coalesce(ApplicableLeavesforEncash, '') + ',' + @p0 where CategoryId=1", leaveTypeId.ToString());
        var client = SignedIn(emp.Login);
        var page = Nav(client, "Leave Encashment");
        var form = FormOf(page, "ApplyEmployeeLeaveEncash_Click");
        Assert.Equal(Year.ToString(), form.Fields["LeaveYear"]);
        Assert.Contains("<option value=\"" + leaveTypeId + "\">", page.Html);
        form.Fields["LeaveTypeId"] = leaveTypeId.ToString();
        form.Fields["ActualLeaveBalance"] = Value(Post(client, Call(page, "CheckActualLeaveBalanceForLeaveEncashment"), Pick(form.Fields, "LeaveTypeId", "LeaveYear")).Html, "Balance");
        Assert.Equal("10", form.Fields["ActualLeaveBalance"]);
        form.Fields["EncashLeaveBalance"] = "4";
        form.Fields["EmployeeRemarks"] = "cash";
        Assert.Contains("Leave Encashment Applied Successfully.", Post(client, form.Url, form.Fields).Html);
        int requestId = Convert.ToInt32(Sql("select EmpLeaveEncashRequestId from EmpLeaveEncashRequest where EmployeeId=@p0", emp.Id));

        var boss = SignedIn(manager.Login);
        var list = Nav(boss, "Team Leave Encashment Requests");
        Assert.Matches("\"EmpLeaveEncashRequestId\":" + requestId + ",\"LeaveEncash\":4,\"ApplicationStatus\":\"Applied\"", boss.Get(Call(list, "EmployeeLeaveEncashmentDetailsIndexAsyc")).Html);
        var approval = FormOf(list, "ApproveDeclineEnployeeLeaveEncashment");
        approval.Fields["EmpLeaveEncashRequestId"] = requestId.ToString();
        approval.Fields["ManagerRemarks"] = "ok";
        Assert.Contains("Approved Successfully.", Post(boss, approval.Url, approval.Fields).Html);
        Assert.Equal("Approved", Sql("select ApplicationStatus from EmpLeaveEncashRequest where EmpLeaveEncashRequestId=@p0", requestId));
        Assert.Equal(6, Convert.ToDouble(Sql("select LeaveBalance from EmployeesLeavesBalance where EmployeeId=@p0 and LeaveTypeId=@p1", emp.Id, leaveTypeId)));
    }

    [Fact]
    public void The_nav_links_the_managers_lists_the_team_members_leave_and_the_IT_statement()
    {
        var boss = SignedIn(Employee().Login);
        foreach (var link in new[] { "Team Comp Off Grant Requests", "Team Leave Encashment Requests", "Team Attendance Regularization", "IT Statement" })
            Assert.Contains("<h2>" + link + "</h2>", Nav(boss, link).Html);
        Assert.StartsWith("/ManagerDetail/", FormOf(Nav(boss, "Apply Leave for a Team Member"), "ApplyEmployeeLeave_Click").Url);
    }

    [Fact]
    public void FBP_proof_is_submitted_listed_and_deleted()
    {
        var emp = Employee();
        string head = SiteFixture.UniqueName("Fuel ");
        int headId = Id("insert into PRoll_SalaryHeads(SalaryHeadName, IsEarning, IsFBP, IsProfSubmissionRequired, FBPType, ApplicableDesignation) values(@p0, 1, 1, 1, 'Monthly', '0')", head);
        var client = SignedIn(emp.Login);
        Assert.Contains(head, client.Get("FBPEmployeeProfSubmissionDetails/Index").Html);
        string invoice = SiteFixture.UniqueName("F");
        var page = Post(client, "FBPEmployeeProfSubmissionDetails/SubmitEmployeeFBPProff", new Dictionary<string, string> { { "SalaryHeadId", headId.ToString() }, { "InvoiceNumber", invoice },
            { "InvoiceDate", new DateTime(Year, 5, 10).ToString("yyyy-MM-dd") }, { "SubmittedProffAmount", "1500" }, { "Remarks", "fuel bill" } });
        Assert.Contains("FBP Submitted Successfully.", page.Html);
        Assert.Contains("\"success\":true", page.Html);
        var json = client.Get("FBPEmployeeProfSubmissionDetails/IndexAsyc?SalaryHeadId=" + headId).Html;
        Assert.Contains("\"InvoiceNumber\":\"" + invoice + "\"", json);
        int proofId = Convert.ToInt32(Sql("select FBPEmployeeProfSubmissionId from PRoll_FBPEmployeeProfSubmissionDetails where InvoiceNumber=@p0", invoice));
        Assert.Contains("\"FBPEmployeeProfSubmissionId\":" + proofId, json);
        Assert.Contains("\"success\":true", client.Get("FBPEmployeeProfSubmissionDetails/Delete?FBPEmployeeProfSubmissionId=" + proofId).Html);
        Assert.Equal(0, Convert.ToInt32(Sql("select count(*) from PRoll_FBPEmployeeProfSubmissionDetails where InvoiceNumber=@p0", invoice)));
    }

    [Fact]
    public void FBP_proof_is_deleted_by_its_employee_only()
    {
        var emp = Employee();
        int headId = Id("insert into PRoll_SalaryHeads(SalaryHeadName, IsEarning, IsFBP, IsProfSubmissionRequired, FBPType, ApplicableDesignation) values(@p0, 1, 1, 1, 'Monthly', '0')", SiteFixture.UniqueName("Phone "));
        string invoice = SiteFixture.UniqueName("F");
        Post(SignedIn(emp.Login), "FBPEmployeeProfSubmissionDetails/SubmitEmployeeFBPProff", new Dictionary<string, string> { { "SalaryHeadId", headId.ToString() }, { "InvoiceNumber", invoice },
            { "InvoiceDate", new DateTime(Year, 5, 12).ToString("yyyy-MM-dd") }, { "SubmittedProffAmount", "800" }, { "Remarks", "phone bill" } });
        int proofId = Convert.ToInt32(Sql("select FBPEmployeeProfSubmissionId from PRoll_FBPEmployeeProfSubmissionDetails where InvoiceNumber=@p0", invoice));
        Assert.Contains("\"success\":false", SignedIn(Employee().Login).Get("FBPEmployeeProfSubmissionDetails/Delete?FBPEmployeeProfSubmissionId=" + proofId).Html);   // another employee
        Assert.Equal(1, Convert.ToInt32(Sql("select count(*) from PRoll_FBPEmployeeProfSubmissionDetails where InvoiceNumber=@p0", invoice)));
    }

    [Fact]
    public void Delegate_applies_a_leave_for_an_employee_who_delegated_to_them_and_its_mail_shows_the_remarks_as_text_and_its_links_carry_them_whole()
    {
        var manager = Employee();
        Sql("update Employees set Email=@p0, IsRecieveNotification=1 where EmployeeId=@p1", manager.Login + "@example.test", manager.Id);
        var emp = Employee();
        var deputy = Employee(manager.Id);
        int leaveTypeId = LeaveType(emp.Id, 5);
        Assert.DoesNotContain(emp.Login, SignedIn(deputy.Login).Get("Apply/ApplyDelegateLeave").Html);
        Sql("insert into EmployeesDelegate(EmployeeId, DelagateEmployeeId, FromDate, ToDate) values(@p0, @p1, @p2, @p3)", emp.Id, deputy.Id, DateTime.Today.AddDays(-1), DateTime.Today.AddDays(30));
        using (var smtp = new Part008And009Tests.SmtpStandIn())
        {
            using (var admin = new Browser(site, site.SignedIn(site.CreateUser(SiteFixture.UniqueName("m"), "Pass-1", true))))
                admin.Post(admin.Get("MailSettings.aspx"), "txt_SMTPServer=127.0.0.1", "txt_SMTPort=" + smtp.Port, "txt_UserName=office", "txt_Password=pw",
                    "txt_FromMailId=office@example.com", "txt_DisplayName=Office", "btn_Save=Save");
            var client = SignedIn(deputy.Login);
            var page = client.Get("Apply/ApplyDelegateLeave");
            Assert.Contains(emp.Login, page.Html);
            var form = FormOf(page, "ApplyDelegateLeave_Click");
            form.Fields["EmployeeId"] = emp.Id.ToString();
            form.Fields["LeaveTypeId"] = leaveTypeId.ToString();
            form.Fields["FromDate"] = form.Fields["ToDate"] = new DateTime(Year, 11, 16).ToString("yyyy-MM-dd");
            form.Fields["Remarks"] = "fever > 38, room #4";
            form.Fields["LeaveBalance"] = Value(Post(client, Call(page, "ChangeDelegateDaysAndBalance"), Pick(form.Fields, "EmployeeId", "LeaveTypeId", "FromDate", "ToDate", "LeaveStatus")).Html, "Balance");
            Assert.Equal("4", form.Fields["LeaveBalance"]);
            Assert.Contains("Leave Applied Successfully.", Post(client, form.Url, form.Fields).Html);
            Assert.Equal(1, Convert.ToInt32(Sql("select count(*) from EmployeeLeaveEntries where EmployeeId=@p0 and LeaveTypeId=@p1", emp.Id, leaveTypeId)));
            string mail = smtp.Messages.Single(m => m.Contains(manager.Login + "@example.test"));
            Assert.Contains("fever &gt; 38, room #4", mail);
            Assert.Contains("Reason=fever+%3e+38%2c+room+%234&", mail);
        }
    }

    [Fact]
    public void Leave_approver_description_gives_each_work_flow_level_its_status()
    {
        var manager = Employee();
        var head = Employee();
        var emp = Employee(manager.Id);
        int department = Id("insert into Departments(DepartmentFName, DepartmentSName, RecordStatus) values(@p0, @p0, 1)", SiteFixture.UniqueName("D"));
        Sql("update Employees set DepartmentId=@p0 where EmployeeId=@p1", department, emp.Id);
        Sql("insert into EntriesWorkFlow(WorkFlowName, DepartmentId, CompanyId, Location, EntityType, EmployeeIds) values('two levels', @p0, 0, '0', 'Leave', @p1)", department, "," + head.Id + ",");
        int leaveTypeId = LeaveType(emp.Id, 5);
        var day = new DateTime(Year, 12, 7);
        int entryId = Id("insert into EmployeeLeaveEntries(EmployeeId, LeaveTypeId, LeaveDate, ToDate, LeaveStatus, IsApproved) values(@p0, @p1, @p2, @p2, 1, 0)", emp.Id, leaveTypeId, day);
        Sql("insert into EmployeeLeaveApprovers(EmployeeId, LeaveTypeId, FromDate, ToDate, IsApproved, ManagerId, LastModifiedDate) values(@p0, @p1, @p2, @p2, 1, @p3, @p4)", emp.Id, leaveTypeId, day, head.Id, DateTime.Now);
        var json = SignedIn(emp.Login).Get("EmployeeLeaveEntry/GetLeaveAproverDescription?EmployeeLeaveEntryId=" + entryId).Html;
        Assert.Contains("\"Description\":\"Emp " + head.Login + ": Approved; Emp " + manager.Login + ": Pending\"", json);
    }
}

/// <summary>
/// Test-only handler, placed only in the test copy of the site (ESSSignIn.ashx): signs the
/// employee ?LoginName=... in to the self-service through its login (021's ESSEmployeeLogin) and
/// puts it into Session["objESSEmployee"], behind the licence check without any key.
/// </summary>
public class TestESSSignInHandler : IHttpHandler, IRequiresSessionState
{
    public bool IsReusable { get { return false; } }

    public void ProcessRequest(HttpContext context)
    {
        Assembly part021 = Assembly.Load("Part021");
        object employee = Activator.CreateInstance(part021.GetType("eTimeMate_Library.ClassObj.ESSEmployee"));
        object[] args = { new eTimeMate_Library.Data_Access_Layler.LoginDAL(), context.Request.QueryString["LoginName"], eTimeMate_Library.CommonFunction.Encrypt("Pass-1"), employee };
        part021.GetType("eTimeMate_Library.Data_Access_Layler.ESSEmployeeLoginExtension").GetMethod("ESSEmployeeLogin").Invoke(null, args);
        if (args[3] == null) throw new HttpException(404, "no employee login " + args[1]);
        context.Session["objESSEmployee"] = args[3];
        context.Response.ContentType = "text/plain";
        context.Response.Write("signed in");
    }
}
