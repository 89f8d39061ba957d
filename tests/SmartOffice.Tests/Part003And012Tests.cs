using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using Xunit;
using static Part004BTests;
using Browser = Part004BTests.Browser;
using Page = Part004BTests.Page;

// Parts 003 and 012: each job through the started site, signed in behind the licence
// check, on rows made for the try.
[Collection("site")]
public class Part003And012Tests
{
    readonly SiteFixture site;
    public Part003And012Tests(SiteFixture site) { this.site = site; }

    // ---- helpers ----

    static int Count(string sql, params object[] args) { return Convert.ToInt32(Sql(sql, args)); }

    Browser Admin() { return new Browser(site, site.SignedIn(site.CreateUser(SiteFixture.UniqueName("h7"), "Pass-1", true))); }

    /// <summary>A working employee of the default company, department and category, at a location of its own.</summary>
    static int Employee(string code)
    {
        int location = Id("insert into Locations(LocationCode, LocationName) values(@p0, @p0)", code);
        return Id("insert into Employees(EmployeeName, EmployeeCode, EmployeeCodeInDevice, CompanyId, DepartmentId, CategoryId, Location, RecordStatus, Status, DOJ, DOR, Gender, ContactNo, ShiftType) " +
            "values(@p0, @p1, @p2, 1, 1, 1, @p3, 1, 'Working', '2020-01-01', '3000-01-01', 'Male', '9000000001', 'Single Shift in a Day')", "Emp " + code, code, code, location);
    }

    /// <summary>The form as a browser posts it: hidden fields, text inputs, checked boxes and
    /// selected options, then the given name=value pairs (they replace; "name=" with a checkbox's
    /// name unchecks it).</summary>
    internal static string[] Form(Page page, params string[] fields)
    {
        var f = new List<KeyValuePair<string, string>>();
        foreach (Match m in Regex.Matches(page.Html, "<input\\b[^>]*>", RegexOptions.IgnoreCase))
        {
            string type = Attr(m.Value, "type") ?? "text", name = Attr(m.Value, "name");
            if (name == null) continue;
            if ((type == "checkbox" || type == "radio") ? m.Value.Contains("checked") : !new[] { "hidden", "submit", "image", "button", "file" }.Contains(type))
                f.Add(new KeyValuePair<string, string>(name, Attr(m.Value, "value") ?? (type == "checkbox" || type == "radio" ? "on" : "")));
        }
        foreach (Match m in Regex.Matches(page.Html, "<select\\b[^>]*name=\"([^\"]*)\"[^>]*>(.*?)</select>", RegexOptions.Singleline))
        {
            var sel = Regex.Match(m.Groups[2].Value, "<option[^>]*selected[^>]*value=\"([^\"]*)\"|<option[^>]*value=\"([^\"]*)\"[^>]*selected");
            if (sel.Success) f.Add(new KeyValuePair<string, string>(HttpUtility.HtmlDecode(m.Groups[1].Value), HttpUtility.HtmlDecode(sel.Groups[1].Value + sel.Groups[2].Value)));
        }
        var given = fields.Select(x => x.Split(new[] { '=' }, 2)).ToList();
        return f.Where(x => !given.Any(g => g[0] == x.Key)).Select(x => x.Key + "=" + x.Value)
            .Concat(given.Where(g => g[1] != "" || !page.Html.Contains("type=\"checkbox\" name=\"" + g[0] + "\"")).Select(g => g[0] + "=" + g[1])).ToArray();
    }

    static string Attr(string tag, string name)
    {
        var m = Regex.Match(tag, "\\b" + name + "=\"([^\"]*)\"");
        return m.Success ? HttpUtility.HtmlDecode(m.Groups[1].Value) : null;
    }

    /// <summary>The posted name of the control whose id is given.</summary>
    static string Name(Page page, string id)
    {
        var m = Regex.Match(page.Html, "<(input|select|textarea)\\b[^>]*\\bid=\"" + Regex.Escape(id) + "\"[^>]*>");
        Assert.True(m.Success, id + " not on " + page.Path);
        return Attr(m.Value, "name");
    }

    /// <summary>The button as a browser posts it: its name and its rendered text.</summary>
    static string Click(Page page, string id) { return Name(page, id) + "=" + page.Input(Name(page, id)); }

    static int Row(Page page, string grid, string text)
    {
        var m = Regex.Match(page.Html, "<tr id=\"" + grid + "_ctl00_r(\\d+)\"(?:(?!</tr>).)*?" + Regex.Escape(text), RegexOptions.Singleline);
        Assert.True(m.Success, text + " not in " + grid);
        return int.Parse(m.Groups[1].Value);
    }

    static Page DeleteRow(Browser b, Page page, string grid, string text)
    {
        string button = grid + "$ctl00$r" + Row(page, grid, text) + "$btn_DeleteColumn";
        return b.Post(page, button + ".x=1", button + ".y=1");
    }

    static string Alerts(Page page)
    {
        return string.Join(" | ", Regex.Matches(page.Html, "class=\"rwDialogText\"[^>]*>(.*?)</div>", RegexOptions.Singleline)
            .Cast<Match>().Select(m => HttpUtility.HtmlDecode(Regex.Replace(m.Groups[1].Value, "<[^>]+>", ""))));
    }

    // ---- the pages open from the menu ----

    [Fact]
    public void Pages_open_and_the_menu_links_them()
    {
        using (var b = Admin())
        {
            Employee(SiteFixture.UniqueName("R"));   // the shift register lists the working employees (none: its SQL fails)
            foreach (var p in new[] { "HolidayGroup.aspx", "Shifts.aspx", "AttendanceMonth.aspx", "EmployeeShiftRegister.aspx", "FetchControllerLogsPage.aspx",
                "UpdateCompoffBalance.aspx", "AssignDepartmentShift.aspx", "EmployeeDeviceLogsDashBoard.aspx", "EmployeesProjects.aspx", "BackupAndRestoreDeviceLogs.aspx",
                "AddEditCompanyDetails.aspx?CompanyId=0", "EmployeeDocuments.aspx?EmployeeId=0&EmployeeCode=x", "AssignReportingManager.aspx?EmployeesIds=0&EmployeesCodes=x" })
                Assert.Contains("<form", b.Get(p).Html);
            string main = b.Get("Main.aspx").Html;
            foreach (var p in new[] { "HolidayGroup.aspx", "Shifts.aspx", "AttendanceMonth.aspx", "EmployeeShiftRegister.aspx", "AssignDepartmentShift.aspx", "EmployeeDeviceLogsDashBoard.aspx" })
                Assert.Contains(p, main);
            Assert.DoesNotContain("FetchControllerLogsPage.aspx", main);   // enterprise-only items
            object enterprise = Sql("select IsEnterpriseLicense from SmartProductType");
            try
            {
                Sql("update SmartProductType set IsEnterpriseLicense=1");
                main = b.Get("Main.aspx").Html;
                Assert.Contains("FetchControllerLogsPage.aspx", main);
                Assert.Contains("UpdateCompoffBalance.aspx", main);
            }
            finally { Sql("update SmartProductType set IsEnterpriseLicense=@p0", enterprise); }
        }
    }

    // ---- masters that list and delete ----

    [Fact]
    public void Holiday_groups_shifts_and_attendance_months_list_their_rows_and_delete_one()
    {
        using (var b = Admin())
        {
            string g = SiteFixture.UniqueName("HG");
            Id("insert into HolidayGroups(HolidayGroupCode, HolidayGroupName, Description) values(@p0, @p0, 'd')", g);
            var groups = b.Get("HolidayGroup.aspx");
            Assert.Contains("Holiday Group Deleted Successfully.", Alerts(DeleteRow(b, groups, "Grid_HolidayGroup", g)));
            Assert.Equal(0, Count("select count(*) from HolidayGroups where HolidayGroupCode=@p0", g));
            string kept = g + "k";   // a group given to a working employee stays
            Sql("update Employees set HolidayGroup=@p0 where EmployeeId=@p1", Id("insert into HolidayGroups(HolidayGroupCode, HolidayGroupName, Description) values(@p0, @p0, 'd')", kept), Employee(kept));
            Assert.Contains("Employees exists in this Holiday Group, You can not delete", Alerts(DeleteRow(b, b.Get("HolidayGroup.aspx"), "Grid_HolidayGroup", kept)));
            Assert.Equal(1, Count("select count(*) from HolidayGroups where HolidayGroupCode=@p0", kept));

            string sh = SiteFixture.UniqueName("S");
            Id("insert into Shifts(ShiftCode, ShiftName, BeginTime, EndTime, IsNonUsableShift, IsGeneralShift, RecordStatus) values(@p0, @p0, '09:00', '18:00', 0, 0, 1)", sh);
            var shifts = b.Get("Shifts.aspx");
            DeleteRow(b, shifts, "Grid_Shift", sh);
            Assert.Equal(0, Count("select count(*) from Shifts where ShiftCode=@p0 and RecordStatus=1", sh));

            int month = Id("insert into PRoll_Month(PayrollMonth, PayrollBeginDate, PayrollEndDate, SalaryCalendayDays, IsAttendanceLocked) values('2094-03-01', '2094-03-01', '2094-03-31', 31, 0)");
            var months = b.Get("AttendanceMonth.aspx");
            DeleteRow(b, months, "Grid_AttMonth", ">" + month + "<");
            Assert.Equal(0, Count("select count(*) from PRoll_Month where PayrollMonthId=@p0", month));
        }
    }

    [Fact]
    public void An_attendance_month_is_added_and_edited_in_the_popup_its_list_opens()
    {
        using (var b = Admin())
        {
            string url = PopupUrl(b.Get("AttendanceMonth.aspx"));
            var add = b.Get(url + "0");
            Assert.Contains("CloseAndRebind();", b.Post(add, Form(add, "dtp_PayrollMonth=2093-04", "dtp_PayrollBeginDate=2093-03-26", "dtp_PayrollEndDate=2093-04-25",
                "txt_SalaryCalendayDays=31", "chk_IsAttendanceLocked=on", "lst_Company=0", "btn_Save=" + add.Input("btn_Save"))).Html);
            int id = Count("select PayrollMonthId from PRoll_Month where PayrollMonth='2093-04-01'");
            var edit = b.Get(url + id);
            Assert.Equal("2093-03-26", edit.Input("dtp_PayrollBeginDate"));
            Assert.Contains("CloseAndRebind();", b.Post(edit, Form(edit, "dtp_PayrollEndDate=2093-04-24", "btn_Save=" + edit.Input("btn_Save"))).Html);
            Assert.Contains(">" + id + "<", b.Get("AttendanceMonth.aspx").Html);
            Assert.Equal(1, Count("select count(*) from PRoll_Month where PayrollMonthId=@p0 and PayrollEndDate='2093-04-24' and IsAttendanceLocked=1 and CompanyIds=',0,'", id));
            Sql("delete from PRoll_Month where PayrollMonthId=@p0", id);
        }
    }

    [Fact]
    public void A_shift_in_use_or_the_general_shift_is_not_deleted()
    {
        using (var b = Admin())
        {
            string sh = SiteFixture.UniqueName("S");
            int shiftId = Id("insert into Shifts(ShiftCode, ShiftName, BeginTime, EndTime, IsNonUsableShift, IsGeneralShift, RecordStatus) values(@p0, @p0, '09:00', '18:00', 0, 0, 1)", sh);
            int emp = Employee(SiteFixture.UniqueName("E"));
            Sql("insert into EmployeeShift(EmployeeId, ShiftId) values(@p0, @p1)", emp, shiftId);
            Assert.Contains("Employee Shift exists for this shift, You can not delete", Alerts(DeleteRow(b, b.Get("Shifts.aspx"), "Grid_Shift", sh)));
            Assert.Equal(1, Count("select count(*) from Shifts where ShiftId=@p0 and RecordStatus=1", shiftId));
            if (Count("select count(*) from Shifts where ShiftId=5 and IsNonUsableShift=0 and RecordStatus=1") == 1)
                Assert.Contains("General Shift can", Alerts(DeleteRow(b, b.Get("Shifts.aspx"), "Grid_Shift", ">5<")));
        }
    }

    // ---- popups that save one row ----

    [Fact]
    public void Company_popup_adds_and_edits_a_company_and_refuses_a_duplicate_short_name()
    {
        using (var b = Admin())
        {
            string sn = SiteFixture.UniqueName("C");
            var add = b.Get("AddEditCompanyDetails.aspx?CompanyId=0");
            var saved = b.Post(add, Form(add, Name(add, "txt_CompanyName") + "=Company " + sn, Name(add, "txt_ShortName") + "=" + sn,
                Name(add, "txt_eMail") + "=c@example.org", Name(add, "txt_Address") + "=Street 1", "btn_Save=Save"));
            Assert.Contains("CloseAndRebind();", saved.Html);
            int id = Count("select CompanyId from Companies where CompanySName=@p0 and RecordStatus=1", sn);

            var edit = b.Get("AddEditCompanyDetails.aspx?CompanyId=" + id);
            Assert.Equal("Company " + sn, edit.Input(Name(edit, "txt_CompanyName")));
            b.Post(edit, Form(edit, Name(edit, "txt_Address") + "=Street 2", "btn_Save=Save"));
            Assert.Equal("Street 2", Convert.ToString(Sql("select CompanyAddress from Companies where CompanyId=@p0", id)));

            var dup = b.Get("AddEditCompanyDetails.aspx?CompanyId=0");
            Assert.Contains("Company Name is already exists", Alerts(b.Post(dup, Form(dup, Name(dup, "txt_CompanyName") + "=Other", Name(dup, "txt_ShortName") + "=" + sn,
                Name(dup, "txt_eMail") + "=c@example.org", "btn_Save=Save"))));
            var noMail = b.Post(dup, Form(dup, Name(dup, "txt_CompanyName") + "=Other", Name(dup, "txt_ShortName") + "=" + sn + "x", "btn_Save=Save"));
            Assert.Contains("Please enter the Company eMail.", Alerts(noMail));
            Assert.Equal(1, Count("select count(*) from Companies where CompanySName like @p0", sn + "%"));
        }
    }

    [Fact]
    public void OD_entry_popup_saves_the_changes_and_asks_for_remarks()
    {
        using (var b = Admin())
        {
            int emp = Employee(SiteFixture.UniqueName("E"));
            int entry = Id("insert into EmployeeSpecialEntries(EmployeeId, SpecialEntryDate, ToDate, BeginTime, EndTime, Duration, IsApproved, ApprovedBy, Remarks, ApplicableSession, OutDoorType, LastModifiedDate) " +
                "values(@p0, '2093-04-06', '2093-04-06', '10:00', '12:00', 120, 0, '', 'visit', 'All', 'Official', '2093-04-01')", emp);
            var form = b.Get("EditEmployeeODEntry.aspx?EmployeeSpecialEntryId=" + entry);
            Assert.Equal("visit", form.Input(Name(form, "txt_Remarks")));

            Assert.Contains("Please Enter Remarks.", Alerts(b.Post(form, Form(form, Name(form, "txt_Remarks") + "=", "btn_Save=Save"))));
            var saved = b.Post(form, Form(form, Name(form, "txt_Remarks") + "=client visit", Name(form, "dtp_BeginTime") + "=09:00", Name(form, "chk_IsApproved") + "=on", "btn_Save=Save"));
            Assert.Contains("CloseAndRebind();", saved.Html);
            Assert.Equal("client visit", Convert.ToString(Sql("select Remarks from EmployeeSpecialEntries where EmployeeSpecialEntryId=@p0", entry)));
            Assert.Equal(180, Convert.ToInt32(Sql("select Duration from EmployeeSpecialEntries where EmployeeSpecialEntryId=@p0", entry)));
            Assert.Equal(1, Convert.ToInt32(Sql("select IsApproved from EmployeeSpecialEntries where EmployeeSpecialEntryId=@p0", entry)));

            // an Out of Station entry is saved without times, and opens again
            form = b.Get("EditEmployeeODEntry.aspx?EmployeeSpecialEntryId=" + entry);
            Assert.Contains("CloseAndRebind();", b.Post(form, Form(form, Name(form, "drp_OutDoorType") + "=Out of Station", Name(form, "dtp_BeginTime") + "=", Name(form, "Dtp_EndTime") + "=", "btn_Save=Save")).Html);
            Assert.Equal("client visit", b.Get("EditEmployeeODEntry.aspx?EmployeeSpecialEntryId=" + entry).Input(Name(form, "txt_Remarks")));
        }
    }

    // ---- employee documents, projects, reporting managers ----

    [Fact]
    public void Employee_documents_upload_list_download_and_delete()
    {
        using (var b = Admin())
        {
            string code = SiteFixture.UniqueName("D");
            int emp = Employee(code);
            string page = "EmployeeDocuments.aspx?EmployeeId=" + emp + "&EmployeeCode=" + code;
            var form = b.Post(b.Get(page), "__EVENTTARGET=Grid_EmployeeDocuments$ctl00$cmd$InitInsertButton");
            const string f = "Grid_EmployeeDocuments$ctl00$ins$";
            Assert.Contains("Please enter DocumentTitle.", b.Post(form, f + "txt_DocumentTitle=", f + "btn_Save=Upload").Html);
            var done = b.PostFile(form, f + "fld_EmployeeDocument", "contract.pdf", Encoding.UTF8.GetBytes("the contract " + code), f + "txt_DocumentTitle=Contract", f + "btn_Save=Upload");
            Assert.Contains("Document Uploaded Successfully.", done.Html);
            int doc = Count("select EmployeeDocumentId from EmployeeDocuments where EmployeeId=@p0", emp);
            string repository = Convert.ToString(Sql("select EmployeeDocumentRepository from MasterSettings"));
            Assert.Equal("the contract " + code, File.ReadAllText(Path.Combine(repository, doc + ".pdf")));

            var list = b.Get(page);
            Assert.Contains("Contract", list.Html);
            var download = b.Post(list, "__EVENTTARGET=" + Regex.Match(list.Html, "Grid_EmployeeDocuments\\$ctl00\\$r\\d+\\$btnlnk").Value);
            Assert.Equal("the contract " + code, download.Html);

            DeleteRow(b, b.Get(page), "Grid_EmployeeDocuments", "Contract");
            Assert.Equal(0, Count("select count(*) from EmployeeDocuments where EmployeeId=@p0", emp));
        }
    }

    [Fact]
    public void Employee_projects_list_edit_and_delete()
    {
        using (var b = Admin())
        {
            string code = SiteFixture.UniqueName("P");
            int emp = Employee(code);
            int p1 = Id("insert into AttProjects(ProjectName, ProjectCode) values(@p0, @p0)", code + "a");
            int p2 = Id("insert into AttProjects(ProjectName, ProjectCode) values(@p0, @p0)", code + "b");
            Id("insert into EmployeeProjects(ProjectId, EmployeeId, ProjectFromDate, ProjectToDate) values(@p0, @p1, '2093-01-01', '2093-06-30')", p1, emp);
            var list = b.Get("EmployeesProjects.aspx");
            var edit = b.Post(list, "__EVENTTARGET=Grid_EmployeeProject$ctl00$r" + Row(list, "Grid_EmployeeProject", code) + "$EditButton");
            string pre = Regex.Match(edit.Html, "name=\"(Grid_EmployeeProject\\$ctl00\\$[^\"]*\\$)drp_Project\"").Groups[1].Value;
            b.Post(edit, Form(edit, pre + "drp_Project=" + p2, pre + "DTP_ToDate=2093-12-31", pre + "btn_Save=Save"));
            Assert.Equal(p2, Count("select ProjectId from EmployeeProjects where EmployeeId=@p0", emp));
            Assert.Contains("2093-12-31", Convert.ToString(Sql("select ProjectToDate from EmployeeProjects where EmployeeId=@p0", emp)));

            DeleteRow(b, b.Get("EmployeesProjects.aspx"), "Grid_EmployeeProject", code);
            Assert.Equal(0, Count("select count(*) from EmployeeProjects where EmployeeId=@p0", emp));
        }
    }

    [Fact]
    public void Reporting_managers_are_assigned_to_the_employees()
    {
        using (var b = Admin())
        {
            int emp = Employee(SiteFixture.UniqueName("M")), manager = Employee(SiteFixture.UniqueName("M"));
            var page = b.Get("AssignReportingManager.aspx?EmployeesIds=" + emp + "&EmployeesCodes=x");
            var done = b.Post(page, "Grid_Employee$sel=" + Row(page, "Grid_Employee", ">" + manager + "<"), "btn_AssignReportingManager=Assign Reporting Manager");
            Assert.Contains("Employees Reporting Manager Assigned Successfully.", Alerts(done));
            Assert.Equal("," + manager + ",", Convert.ToString(Sql("select ReportTo from Employees where EmployeeId=@p0", emp)));
        }
    }

    // ---- shift register ----

    [Fact]
    public void Shift_register_shows_the_month_and_changes_a_days_shift()
    {
        using (var b = Admin())
        {
            string code = SiteFixture.UniqueName("R");
            int emp = Employee(code);
            string sh = SiteFixture.UniqueName("S").Substring(0, 6);
            int shiftId = Id("insert into Shifts(ShiftCode, ShiftName, BeginTime, EndTime, IsNonUsableShift, IsGeneralShift, RecordStatus) values(@p0, @p0, '09:00', '18:00', 0, 0, 1)", sh);
            var page = b.Get("EmployeeShiftRegister.aspx");
            var shown = b.Post(page, Form(page, Name(page, "txt_EmployeeCode") + "=" + code, "btn_Go=Go"));
            int row = Row(shown, "Grid_EmployeeShiftRegister", code);
            var saved = b.Post(shown, Form(shown, "Grid_EmployeeShiftRegister$cells=" + row + ":Day3Status", Name(shown, "drp_Shift") + "=" + shiftId, Name(shown, "btn_Save") + "=Save"));
            Assert.Contains("Employee Shift Details Updated Successfully.", Alerts(saved));
            string day = DateTime.Now.ToString("yyyy-MM-") + "03";
            Assert.Equal(shiftId, Count("select ShiftId from EmployeeShift where EmployeeId=@p0 and ShiftDate=@p1", emp, day));
            var again = b.Post(page, Form(page, Name(page, "txt_EmployeeCode") + "=" + code, "btn_Go=Go"));
            Assert.Contains(">" + sh + "<", again.Html);
        }
    }

    // ---- tools ----

    [Fact]
    public void Comp_off_tools_answer_with_their_messages()
    {
        using (var b = Admin())
        {
            string code = SiteFixture.UniqueName("U");
            int emp = Employee(code), year = DateTime.Now.Year;
            const string balance = "select count(*) from EmployeesLeavesBalance where EmployeeId=@p0 and LeaveYear=@p1 and LeaveTypeId=(select coalesce(max(LeaveTypeId), 0) from LeaveTypes where IsCoffLeave=1)";
            var page = b.Get("UpdateCompoffBalance.aspx");
            Assert.Contains("Entries Updated successfully.", b.Post(page, Form(page, "txt_EmployeeCode=" + code, Click(page, "btn_Credit"))).Html);
            Assert.Equal(1, Count(balance, emp, year));   // the comp-off balance row of the year, recomputed

            Sql("insert into EmployeesLeavesBalance(EmployeeId, LeaveTypeId, LeaveBalance, LeaveYear) values(@p0, 2, -1, @p1)", emp, year);
            var negative = b.Post(page, Form(page, Click(page, "btn_CreditNegetiveCoff")));
            Assert.True(int.Parse(Regex.Match(negative.Html, "(\\d+) Entries Updated successfully.").Groups[1].Value) >= 1, negative.Html);
            Assert.Contains("MigrateMasterValues Updated successfully.", b.Post(page, Form(page, Click(page, "btn_MigrateMasterValues"))).Html);
        }
    }

    [Fact]
    public void Controller_log_settings_are_saved()
    {
        using (var b = Admin())
        {
            var page = b.Get("FetchControllerLogsPage.aspx");
            string server = SiteFixture.UniqueName("srv");
            var saved = b.Post(page, Form(page, Name(page, "txt_DatabaseServer") + "=" + server, Name(page, "txt_DatabaseName") + "=acc", Name(page, "txt_UserName") + "=u",
                Name(page, "txt_Password") + "=p", Name(page, "btn_Save") + "=Save"));
            Assert.Contains("Parallel Database Export Settings Saved Successfully.", saved.Html);
            Assert.Equal(server, Convert.ToString(Sql("select DatabaseServer from FetchControllerLogs")));
            // Test Connection and Get Logs open an OleDbConnection, which Mono does not implement (README)
        }
    }

    [Fact]
    public void The_controller_log_page_s_get_logs_button_passes_the_request_screen()
    {
        // Get Logs opens an OleDbConnection, whose finalizer ends the host on Mono (README): the
        // button, as the page renders it, goes to the screen that Global.asax puts before each post.
        using (var b = Admin())
        {
            var page = b.Get("FetchControllerLogsPage.aspx");
            Assert.False(eTimeMate_Library.RequestInspector.IsMalicious(Click(page, "btn_Fetch"), "fetchcontrollerlogspage.aspx"));
        }
    }

    [Fact]
    public void Device_logs_are_exported_to_a_backup_file_and_cleared()
    {
        Upgrade.UseTestDatabase();
        try { new eTimeMate_Library.Data_Access_Layler.DeviceDAL(null, null).CreateDeviceLogsTableSQLAndMSAccess("DeviceLogs_5_2093"); } catch (Exception) { }
        string serial = SiteFixture.UniqueName("SN");
        int device = Id("insert into Devices(DeviceSName, DeviceFName, SerialNumber, DeviceDirection) values(@p0, @p0, @p0, 'in')", serial);
        Sql("insert into DeviceLogs_5_2093(DeviceId, UserId, LogDate, Direction, AttDirection, WorkCode) values(@p0, '771', '2093-05-07 09:01:00', 'in', 'in', '0')", device);
        using (var b = Admin())
        {
            var page = b.Get("BackupAndRestoreDeviceLogs.aspx");
            var file = b.Post(page, Form(page, Name(page, "dtp_FromDate") + "=2093-05-07", Name(page, "dtp_ToDate") + "=2093-05-07", Name(page, "chk_ClearLogRecords") + "=on", Name(page, "btn_Export") + "=Export"));
            Assert.Contains("771,2093-05-07 09:01:00,in,0," + serial, file.Html);
        }
        Assert.Equal(0, Count("select count(*) from DeviceLogs_5_2093 where DeviceId=@p0", device));
    }

    [Fact]
    public void Punch_dashboard_counts_todays_punches_and_lists_the_latest()
    {
        Upgrade.UseTestDatabase();
        string table = "DeviceLogs_" + DateTime.Now.ToString("M_yyyy");
        try { new eTimeMate_Library.Data_Access_Layler.DeviceDAL(null, null).CreateDeviceLogsTableSQLAndMSAccess(table); } catch (Exception) { }
        string code = SiteFixture.UniqueName("L"), normal = SiteFixture.UniqueName("L");
        Employee(code);
        Employee(normal);
        int device = Id("insert into Devices(DeviceSName, DeviceFName, SerialNumber) values(@p0, @p0, @p0)", code);
        Sql("insert into " + table + "(DeviceId, UserId, LogDate, Direction, Temperature, TemperatureState) values(@p0, @p1, @p2, 'in', 39.1, 2)", device, code, DateTime.Now);
        Sql("insert into " + table + "(DeviceId, UserId, LogDate, Direction, Temperature, TemperatureState) values(@p0, @p1, @p2, 'in', 36.6, 1)", device, normal, DateTime.Now);
        int today = Count("select count(*) from " + table + " where LogDate>=@p0", DateTime.Today);
        using (var b = Admin())
        {
            var page = b.Get("EmployeeDeviceLogsDashBoard.aspx");
            Assert.Contains("id=\"spn_TotalTodayPunch\">" + today + "<", page.Html);
            Assert.Contains(">" + code + "<", page.Html);
            Assert.Contains(">" + normal + "<", page.Html);
            // ticking "Show only high temperature" lists the high-temperature punches at once
            var high = b.Post(page, Form(page, "__EVENTTARGET=chk_ShowOnlyHighTemperature", "chk_ShowOnlyHighTemperature=on"));
            Assert.Contains(">" + code + "<", high.Html);
            Assert.DoesNotContain(">" + normal + "<", high.Html);
        }
    }

    // ---- the pre-login database settings ----

    [Fact]
    public void Database_settings_test_the_connection_and_write_the_file_the_start_reads()
    {
        string file = Path.Combine(DatabaseFixture.RepoRoot, "tests/out/site/DatabaseSettings.txt");
        string before = File.ReadAllText(file);
        try
        {
            var client = site.Anonymous();
            var b = new Browser(site, client);
            var page = b.Get("DatabaseSettings.aspx");
            Assert.Equal(DatabaseFixture.DatabaseName, page.Input(Name(page, "txt_DatabaseName")));
            var bad = b.Post(page, Form(page, Name(page, "txt_SQLPass") + "=wrong", Name(page, "btn_TestConnection") + "=Test Connection"));
            Assert.DoesNotContain("Connection established successfully.", bad.Html);
            var good = b.Post(page, Form(page, Name(page, "btn_TestConnection") + "=Test Connection"));
            Assert.Contains("Connection established successfully.", good.Html);

            // Save writes the file and restarts the application (its own answer may be the restart's error on Mono)
            var form = Form(good, Name(good, "btn_Save") + "=Save").Select(f => f.Split(new[] { '=' }, 2)).ToDictionary(f => f[0], f => f[1]);
            client.PostBack(new SitePage { Html = good.Html, Path = good.Path }, null, form);
            string[] lines = File.ReadAllLines(file);
            Assert.Equal(new[] { "SQL Server", "127.0.0.1,1433", DatabaseFixture.DatabaseName, "SQL Server Authentication", "smartoffice", "smartoffice", "true" },
                new[] { lines[0], lines[2], lines[3], lines[4], lines[5], lines[6], lines[10] });
        }
        finally { File.WriteAllText(file, before); }
        // Mono's host may lose the first request that comes while the old application unloads: ask again
        for (int i = 0; ; i++)
            try { using (var h = new HttpClient { Timeout = TimeSpan.FromSeconds(60) }) { h.GetAsync(site.Url("Default.aspx")).Wait(); break; } }
            catch (AggregateException) when (i < 4) { }
        // the application starts again on the file: the login page and a signed-in page answer
        Assert.Contains("<form", new Browser(site, site.Anonymous()).Get("Default.aspx").Html);
        using (var b = Admin()) Assert.Contains("Grid_HolidayGroup", b.Get("HolidayGroup.aspx").Html);
        // the file holds the database password: the site does not serve it
        Assert.Equal(System.Net.HttpStatusCode.Forbidden, site.Anonymous().Get("DatabaseSettings.txt").Status);
    }
}
