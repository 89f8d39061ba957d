using System;
using System.Data.SqlClient;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using Xunit;
using static Part004BTests;
using Browser = Part004BTests.Browser;
using Page = Part004BTests.Page;

// Part 004 (files A-E): each job through the started site, signed in behind the licence
// check, on rows made for the try. Browser and Page are Part004BTests' own.
[Collection("site")]
public class Part004ATests
{
    readonly SiteFixture site;
    public Part004ATests(SiteFixture site) { this.site = site; }

    static int Count(string sql, params object[] args) { return Convert.ToInt32(Sql(sql, args)); }

    Browser Admin() { return new Browser(site, site.SignedIn(site.CreateUser(SiteFixture.UniqueName("h8"), "Pass-1", true))); }

    /// <summary>An employee of the default company, department and category, at a location of its own.</summary>
    static int Employee(string code)
    {
        int location = Id("insert into Locations(LocationName, LocationCode) values(@p0, @p0)", code);
        return Id("insert into Employees(EmployeeName, EmployeeCode, EmployeeCodeInDevice, StringCode, NumericCode, CompanyId, DepartmentId, CategoryId, Location, RecordStatus, Status, DOJ, Gender, ContactNo) " +
            "values(@p0, @p1, @p1, @p1, 0, 1, 1, 1, @p2, 1, 'Working', '2020-01-01', 'Male', '9000000001')", "Emp " + code, code, location);
    }

    /// <summary>Index N of the grid row (id ..._rN) that shows the text.</summary>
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

    /// <summary>The value of the option of a drop-down list whose text is given.</summary>
    static string Option(Page page, string select, string text)
    {
        var list = Regex.Match(page.Html, "<select name=\"" + Regex.Escape(select) + "\".*?</select>", RegexOptions.Singleline).Value;
        var m = Regex.Match(list, "<option[^>]*value=\"([^\"]*)\"[^>]*>" + Regex.Escape(text) + "</option>");
        Assert.True(m.Success, text + " not in " + select);
        return m.Groups[1].Value;
    }

    static string Alerts(Page page)
    {
        return string.Join(" | ", Regex.Matches(page.Html, "class=\"rwDialogText\"[^>]*>(.*?)</div>", RegexOptions.Singleline)
            .Cast<Match>().Select(m => HttpUtility.HtmlDecode(Regex.Replace(m.Groups[1].Value, "<[^>]+>", ""))));
    }

    /// <summary>A device of its own (serial number = name) for the device pages.</summary>
    static int Device(string serial)
    {
        return Id("insert into Devices(DeviceSName, DeviceFName, SerialNumber, DeviceDirection, DeviceModel, DeviceSeries, IsNonUsableDevice, IsMEDevice, MasterDeviceId, CompanyId, DeviceGroupId, LastPing, TimeOut) " +
            "values(@p0, @p0, @p0, 'in', 'U Series', '', 0, 0, 0, 1, 0, getdate(), '300')", serial);
    }

    // ---- masters ----

    [Fact]
    public void Canteen_menus_and_categories_are_listed_and_deleted_and_the_default_category_is_kept()
    {
        string n = SiteFixture.UniqueName("h8");
        Sql("insert into CanteenMenu(CanteenMenuCode, CanteenMenuName, EmpContri, EmprContri, WorkCode) values('M', @p0, 10, 5, 7)", n);
        Sql("insert into Categories(CategoryName, CategorySName, RecordStatus, IsDefaultCategory) values(@p0, 'C', 1, 0)", n);
        using (var b = Admin())
        {
            var menus = b.Get("CanteenMenuMaster.aspx");
            Assert.Contains(n, menus.Html);
            var after = DeleteRow(b, menus, "Grid_CanteenMenu", n);
            Assert.True(Alerts(after).Contains("Success"), after.Html);
            Assert.Equal(0, Count("select count(*) from CanteenMenu where CanteenMenuName=@p0", n));

            var categories = b.Get("Categories.aspx");
            Assert.DoesNotContain(n, DeleteRow(b, categories, "Grid_Category", n).Html);
            Assert.Equal(0, Count("select count(*) from Categories where CategoryName=@p0 and RecordStatus=1", n));
            Assert.Contains("Default Category cannot be deleted.", Alerts(DeleteRow(b, b.Get("Categories.aspx"), "Grid_Category", ">Default<")));
            Assert.Equal(1, Count("select count(*) from Categories where CategoryId=1 and RecordStatus=1"));
        }
    }

    [Fact]
    public void Device_groups_and_employment_statuses_are_added_edited_and_deleted_in_the_grid()
    {
        string n = SiteFixture.UniqueName("G");
        using (var b = Admin())
        {
            var form = b.Post(b.Get("DeviceGroup.aspx"), "__EVENTTARGET=Grid_DeviceGroup$ctl00$cmd$InitInsertButton");
            const string f = "Grid_DeviceGroup$ctl00$ins$";
            Assert.Contains("please enter DeviceGroupName", Alerts(b.Post(form, f + "txt_DeviceGroupName=", f + "btn_Save=Save")));
            Assert.Contains("Successfully.", Alerts(b.Post(form, f + "txt_DeviceGroupName=" + n, f + "txt_Description=first", f + "btn_Save=Save")));
            int id = Convert.ToInt32(Sql("select DeviceGroupId from DeviceGroups where DeviceGroupName=@p0 and Description='first'", n));

            var list = b.Get("DeviceGroup.aspx");
            int row = Row(list, "Grid_DeviceGroup", n);
            var edit = b.Post(list, "__EVENTTARGET=Grid_DeviceGroup$ctl00$r" + row + "$EditButton");
            string e = "Grid_DeviceGroup$ctl00$e" + row + "$";
            Assert.Equal("first", edit.Input(e + "txt_Description"));
            b.Post(edit, e + "txt_DeviceGroupName=" + n, e + "txt_Description=second", e + "btn_Save=Save");
            Assert.Equal("second", Convert.ToString(Sql("select Description from DeviceGroups where DeviceGroupId=@p0", id)));
            DeleteRow(b, b.Get("DeviceGroup.aspx"), "Grid_DeviceGroup", n);
            Assert.Equal(0, Count("select count(*) from DeviceGroups where DeviceGroupId=@p0", id));

            string s = SiteFixture.UniqueName("On notice ");
            form = b.Post(b.Get("ESSconfiguration.aspx"), "__EVENTTARGET=Grid_EmploymentStatus$ctl00$cmd$InitInsertButton");
            Assert.Contains("EmploymentStatus Saved Successfully.", Alerts(b.Post(form, "Grid_EmploymentStatus$ctl00$ins$txt_Name=" + s, "Grid_EmploymentStatus$ctl00$ins$btn_Save=Save")));
            list = b.Get("ESSconfiguration.aspx");
            row = Row(list, "Grid_EmploymentStatus", s);
            edit = b.Post(list, "__EVENTTARGET=Grid_EmploymentStatus$ctl00$r" + row + "$EditButton");
            e = "Grid_EmploymentStatus$ctl00$e" + row + "$";
            b.Post(edit, e + "txt_Name=" + s + "x", e + "btn_Save=Save");
            Assert.Equal(1, Count("select count(*) from EmploymentStatus where Status=@p0", s + "x"));
            Assert.Equal(0, Count("select count(*) from EmploymentStatus where Status=@p0", s));
            DeleteRow(b, b.Get("ESSconfiguration.aspx"), "Grid_EmploymentStatus", s + "x");
            Assert.Equal(0, Count("select count(*) from EmploymentStatus where Status=@p0", s + "x"));
        }
    }

    // ---- popups that save ----

    [Fact]
    public void Canteen_timings_location_groups_and_shifts_are_saved_from_their_popups()
    {
        string n = SiteFixture.UniqueName("h8");
        int menu = Id("insert into CanteenMenu(CanteenMenuCode, CanteenMenuName, EmpContri, EmprContri, WorkCode) values('M', @p0, 10, 5, 7)", n);
        using (var b = Admin())
        {
            var timing = b.Get("AddEditCanteenTimingMaster.aspx?CanteenTimingId=0");
            Assert.Contains("CloseAndRebind();", b.Post(timing, "drp_CanteenMenu=" + menu, "dtp_BeginTime=12:30", "Dtp_EndTime=13:15", "btn_Save=Save").Html);
            Assert.Equal(1, Count("select count(*) from CanteenTimings where CanteenMenuId=@p0", menu));

            var group = b.Get("AddEditLocationGroup.aspx?LocationGroupId=0");
            var groupSaved = b.Post(group, "txt_Name=" + n, "txt_ShortName=" + n, "txt_Description=north", "Hdn_ExportValueName=1", "btn_Save=Save");
            Assert.True(groupSaved.Html.Contains("CloseAndRebind();"), Alerts(groupSaved));
            int groupId = Convert.ToInt32(Sql("select LocationGroupId from LocationGroups where LocationGroupName=@p0", n));
            Assert.Equal(n, b.Get("AddEditLocationGroup.aspx?LocationGroupId=" + groupId).Input("txt_Name"));

            var shift = b.Get("AddEditshiftDetails.aspx?ShiftId=0");
            var saved = b.Post(shift, "Schedule=rbtn_ShiftScheduleStatic", "txt_ShiftName=" + n, "txt_ShiftCode=" + n.Substring(n.Length - 6), "drp_Company=" + Option(shift, "drp_Company", "Default"), "dtp_BeginTime=09:00", "Dtp_EndTime=18:00", "btn_Save=Save");
            Assert.True(saved.Html.Contains("CloseAndRebind();"), Alerts(saved));
            Assert.Equal("09:00", Convert.ToDateTime(Sql("select BeginTime from Shifts where ShiftName=@p0", n)).ToString("HH:mm"));
            var withBreak = b.Get("AddEditshiftDetails.aspx?ShiftId=0");   // a break does not skip the duplicate name check
            Assert.Contains("Shift Name is already exists", Alerts(b.Post(withBreak, "Schedule=rbtn_ShiftScheduleStatic", "txt_ShiftName=" + n, "txt_ShiftCode=b" + n.Substring(n.Length - 5), "drp_Company=" + Option(withBreak, "drp_Company", "Default"),
                "dtp_BeginTime=09:00", "Dtp_EndTime=18:00", "chk_IsBreak1=on", "dtp_Break1BeginTime=13:00", "dtp_Break1EndTime=13:30", "btn_Save=Save")));
        }
    }

    [Fact]
    public void A_device_is_added_and_edited_in_the_popup_its_list_opens_and_a_duplicate_is_refused()
    {
        string serial = SiteFixture.UniqueName("SN");
        using (var b = Admin())
        {
            string url = PopupUrl(b.Get("Devices.aspx"));   // New: ShowEditForm(0)
            var add = b.Get(url + "0");
            Func<string, Page> save = name => b.Post(add, Part003And012Tests.Form(add, "txt_DeviceSName=" + name, "txt_DeviceFName=Gate " + serial, "txt_SerialNumber=" + serial,
                "drp_ConnectionType=TCP / IP", "txt_IpAddress=127.0.0.1", "drp_DeviceDirection=In Device", "btn_Save=" + add.Input("btn_Save")));
            var saved = save(serial);
            Assert.True(saved.Html.Contains("CloseAndRebind();"), Alerts(saved));
            int id = Convert.ToInt32(Sql("select DeviceId from Devices where SerialNumber=@p0", serial));
            Assert.Contains("Device SerialNumber is already exists", Alerts(save(serial + "b")));

            Assert.Contains("ShowEditForm('" + id + "'", HttpUtility.HtmlDecode(b.Get("Devices.aspx").Html));   // the row's Edit
            var edit = b.Get(url + id);
            Assert.Equal("Gate " + serial, edit.Input("txt_DeviceFName"));
            Assert.Contains("CloseAndRebind();", b.Post(edit, Part003And012Tests.Form(edit, "drp_DeviceDirection=Out Device", "btn_Save=" + edit.Input("btn_Save"))).Html);
            Assert.Equal("Out Device", Convert.ToString(Sql("select DeviceDirection from Devices where DeviceId=@p0", id)));
        }
        Sql("delete from Devices where SerialNumber=@p0", serial);
    }

    // ---- punches ----

    [Fact]
    public void A_manual_punch_is_assigned_and_deleted_by_company_and_period()
    {
        string code = "00" + SiteFixture.UniqueName("h8");
        int company = Id("insert into Companies(CompanyFName, CompanySName, RecordStatus, IsDefaultCompany) values(@p0, @p0, 1, 0)", code);
        int emp = Employee(code);
        Sql("update Employees set CompanyId=@p0, DOR='3000-01-01' where EmployeeId=@p1", company, emp);
        string today = DateTime.Now.ToString("yyyy-MM-dd");
        string table = "DeviceLogs_" + DateTime.Now.ToString("M_yyyy");
        string serial = SiteFixture.UniqueName("SN");
        Device(serial);
        using (var b = Admin())
        {
            var assign = b.Get("AssignEmployeesDeviceLogs.aspx");
            string button = "btn_AssignEmployeeManualEntry=" + assign.Input("btn_AssignEmployeeManualEntry");
            Assert.Contains("Please select at least one Employee.", Alerts(b.Post(assign, "dtp_FromDate=" + today, "dtp_ToDate=" + today, "dtp_Time=07:45", button)));
            Assert.Contains("From Date cannot be greater than ToDate", Alerts(b.Post(assign, "dtp_FromDate=" + today, "dtp_ToDate=2001-01-01", "dtp_Time=07:45", button)));
            var done = b.Post(assign, "Grid_Employee$sel=" + Row(assign, "Grid_Employee", code), "drp_Device=" + Option(assign, "drp_Device", serial), "drp_Direction=in", "dtp_FromDate=" + today, "dtp_ToDate=" + today,
                "dtp_Time=07:45", "mtxt_Workcode=0", "txt_Remarks=forgot card", button);
            Assert.Contains("Manual Entry Assigned Successfully.", Alerts(done));
            Assert.Equal(1, Count("select count(*) from " + table + " where UserId=@p0 and LogDate=@p1", code, today + " 07:45"));

            // EmployeesDeviceLogs opens on this month and year and lists the month's punches, of all verify modes or of one (BiometricVerifyMode)
            var logs = b.Get("EmployeesDeviceLogs.aspx");
            Assert.Contains(code, b.Post(logs, Part003And012Tests.Form(logs, "btn_Go=Go")).Html);
            Assert.DoesNotContain(code, b.Post(logs, "drp_Month=" + DateTime.Now.ToString("MM"), "drp_Year=" + DateTime.Now.Year, "drp_VerifyMode=" + Option(logs, "drp_VerifyMode", "face"), "btn_Go=Go").Html);

            var delete = b.Get("DeleteDeviceLogs.aspx");
            Assert.Contains("Logs Deleted Successfully.", b.Post(delete, "drp_Company=" + company, "dtp_FromDate=" + today, "dtp_ToDate=" + today, "btn_Generate=Remove Logs").Html);
            Assert.Equal(0, Count("select count(*) from " + table + " where UserId=@p0", code));
        }
    }

    [Fact]
    public void Monthly_log_tables_of_a_period_are_dropped_and_a_reversed_period_is_refused()
    {
        foreach (var t in new[] { "DeviceLogs_3_2041", "AttendanceLogs_4_2041" })
            if (Count("select count(*) from information_schema.tables where table_name=@p0", t) == 0) Sql("create table " + t + " (Id int)");
        using (var b = Admin())
        {
            var page = b.Get("DropAttendanceLogsDeviceLogs.aspx");
            Assert.Contains("From Date cannot be greater than ToDate", b.Post(page, "dtp_FromDate=2041-04-01", "dtp_ToDate=2041-03-01", "btn_Drop=Remove Tables").Html);
            Assert.Contains("Deleted Successfully", b.Post(page, "dtp_FromDate=2041-03-05", "dtp_ToDate=2041-04-30", "btn_Drop=Remove Tables").Html);
        }
        Assert.Equal(0, Count("select count(*) from information_schema.tables where table_name in ('DeviceLogs_3_2041', 'AttendanceLogs_4_2041')"));
    }

    // ---- device commands ----

    [Fact]
    public void Device_pages_queue_commands_for_the_selected_devices_and_delete_a_device()
    {
        string serial = SiteFixture.UniqueName("SN");
        int device = Device(serial);
        using (var b = Admin())
        {
            b.Get("Devices.aspx?SerialNumber=" + serial);
            Assert.True(Count("select count(*) from DeviceCommands where SerialNumber=@p0", serial) > 0);

            var download = b.Get("DownloadDeviceLogs.aspx");
            int before = Count("select count(*) from DeviceCommands where SerialNumber=@p0", serial);
            b.Post(download, "Grid_Device$sel=" + Row(download, "Grid_Device", serial), "dtp_FromDate=2026-01-01", "dtp_ToDate=2026-01-31", "btn_DownloadLogs=Download Logs");
            Assert.True(Count("select count(*) from DeviceCommands where SerialNumber=@p0", serial) > before);

            var list = b.Get("Devices.aspx");
            Assert.Contains(serial, list.Html);
            DeleteRow(b, list, "Grid_Device", serial);
            Assert.Equal(0, Count("select count(*) from Devices where DeviceId=@p0", device));
        }
    }

    // ---- employees ----

    [Fact]
    public void An_approver_workflow_is_assigned_to_the_selected_employee_and_bio_credentials_are_saved()
    {
        string code = "00" + SiteFixture.UniqueName("h8");
        int emp = Employee(code);
        string flow = SiteFixture.UniqueName("Flow ");
        using (var b = Admin())
        {
            var page = b.Get("AssignApproverEntries.aspx");
            Assert.Contains("Please select at least one Employee.", Alerts(b.Post(page, "txt_WorkFlowName=" + flow, "btn_AssignEmployeeShift=Assign")));
            var done = b.Post(page, "Grid_Employee$sel=" + Row(page, "Grid_Employee", code), "txt_WorkFlowName=" + flow, "drp_EntityType=Leave", "btn_AssignEmployeeShift=Assign");
            Assert.Contains("Approver Assigned Successfully.", Alerts(done));
            Assert.Equal("," + emp + ",", Convert.ToString(Sql("select EmployeeIds from EntriesWorkFlow where WorkFlowName=@p0 and EntityType='Leave'", flow)));
            Sql("delete from EntriesWorkFlow where WorkFlowName=@p0", flow); // a work flow for every department would reach other tests' leaves

            string query = "EmployeeBioDetails.aspx?EmployeeId=" + emp + "&EmployeeCode=" + code + "&EmployeeCodeInDevice=" + code;
            var bio = b.Get(query);
            Assert.Contains("Saved Successfully.", b.Post(bio, "txt_Password=4321", "txt_CardNumber=998877", "btn_Save=Save").Html);
            Assert.Equal("998877", Convert.ToString(Sql("select CardNumber from EmployeesBio where EmployeeCodeInDevice=@p0 and BioPassword='4321'", code)));
            Assert.Equal("4321", b.Get(query).Input("txt_Password"));
        }
    }

    [Fact]
    public void Employee_details_and_login_details_are_exported_as_csv()
    {
        string code = SiteFixture.UniqueName("X");
        int emp = Employee(code);
        Sql("update Employees set Designation=0, EmployementType=0, Grade=0, Team=0 where EmployeeId=@p0", emp);   // the export looks each one up
        string bare = SiteFixture.UniqueName("X");
        Employee(bare);   // no designation
        using (var b = Admin())
        {
            var details = b.Get("ExportEmployeeDetails.aspx?ActionName=ExportEmployeeDetails&Status=Working");
            Assert.Contains(code, details.Html);
            Assert.Contains(bare, details.Html);
            Assert.Contains(code, b.Get("ExportEmployeeDetails.aspx?ActionName=ExportEmployeeOtherDetails").Html);
            Assert.Contains(code, b.Get("ExportEmployeeLoginDetails.aspx").Html);
        }
    }

    [Fact]
    public void Lists_show_ess_logins_privilege_changes_blacklisted_photos_and_the_dashboard()
    {
        string code = SiteFixture.UniqueName("E");
        int emp = Employee(code);
        Sql("update Employees set LastWebESSLogin=getdate() where EmployeeId=@p0", emp);
        string serial = SiteFixture.UniqueName("SN");
        int device = Device(serial);
        Sql("insert into DeviceUserChangePrivilege(DeviceId, UserId, PreviousPrivilege, NewPrivilege, ModifiedDate, LastModifiedBy) values(@p0, 42, 'User', 'Admin', getdate(), 'device')", device);
        string photos = System.IO.Path.Combine(DatabaseFixture.RepoRoot, "tests/out/site/BlackListedEmployeeAttendancePhoto");
        System.IO.File.WriteAllBytes(System.IO.Path.Combine(photos, DateTime.Now.ToString("yyyyMMdd") + "071500-" + serial + ".jpg"), new byte[] { 0xFF, 0xD8, 0xFF, 0xD9 });
        using (var b = Admin())
        {
            Assert.Contains(code, b.Get("EmployeeESSLoginHistory.aspx").Html);
            Assert.Contains(serial, b.Get("DeviceUserChangePrivilege.aspx").Html);
            Assert.Contains(serial, b.Get("DeviceLogsWithBlacklistedPhoto.aspx").Html);
        }
    }

    [Fact]
    public void The_dashboard_charts_the_employees_of_the_chosen_status_by_department()
    {
        string code = SiteFixture.UniqueName("D");
        int emp = Employee(code);
        int dept = Id("insert into Departments(DepartmentFName, DepartmentSName, RecordStatus) values(@p0, @p0, 1)", "Dept " + code);
        Sql("update Employees set DepartmentId=@p0 where EmployeeId=@p1", dept, emp);
        string table = "AttendanceLogs_" + DateTime.Today.ToString("M_yyyy");
        if (Count("select count(*) from information_schema.tables where table_name=@p0", table) == 0)
        {
            Upgrade.UseTestDatabase();
            new eTimeMate_Library.Data_Access_Layler.AttendanceLogDAL(null, null).CreateSQLServerTable(table, "");
        }
        Sql("insert into " + table + "(AttendanceDate, EmployeeId, ShiftId, InDeviceId, OutDeviceId, Present, Absent, Status, StatusCode, WeeklyOff, Holiday, IsOnLeave, IsonSpecialOff, LeaveStatus, LeaveStatus2, " +
            "LateBy, EarlyBy, DailyLateLOP, DailyEarlyLOP, OverTime, OverTimeE, MissedOutPunch, PunchRecords, Duration, TotalDuration, ComplinFreeTotalDuration) " +
            "values(@p0, @p1, 5, @p2, @p2, 0, 1, 'A', 'A', 0, 0, 0, 0, 0, 0, 25, 0, 0, 0, 0, 0, 0, '', 0, 0, 0)", DateTime.Today, emp, Device(SiteFixture.UniqueName("SN")));
        using (var b = Admin())
        {
            var board = b.Get("DashBoard.aspx");
            Assert.DoesNotContain("Dept " + code, board.Html);   // opens on Present
            var absent = b.Post(board, "drp_Company=" + Option(board, "drp_Company", "All"), "drp_Status=" + Option(board, "drp_Status", "Absent"), "btn_Filter=Filter");
            Assert.Matches("Dept " + code + "</td><td><div[^>]*></div> 1<", absent.Html);   // one bar: the department's one absent employee
            var late = b.Post(absent, "drp_Company=0", "drp_Status=" + Option(board, "drp_Status", "Late In"), "btn_Filter=Filter");
            Assert.Matches("Dept " + code + "</td><td><div[^>]*></div> 1<", late.Html);
        }
    }

    // ---- leave ----

    [Fact]
    public void Lop_reversals_are_listed_by_date_and_the_selected_ones_removed()
    {
        string code = SiteFixture.UniqueName("R");
        int emp = Employee(code);
        string today = DateTime.Now.ToString("yyyy-MM-dd");
        Sql("update Employees set DOR='2099-12-31' where EmployeeId=@p0", emp);   // the page lists employees not relieved before the period
        int id = Id("insert into EmployeeLOPReversalDetails(EmployeeId, AttendanceDate, PayrollMonth, UnitValue, Status, LastupdatedOn, LastUpdatedBy) values(@p0, @p1, @p1, 1, 'Pending', getdate(), 'h8')", emp, today);
        using (var b = Admin())
        {
            var list = b.Get("EmployeeLOPReversalDetails.aspx");
            Assert.Contains("1 Employees Deleted Successfully.", Alerts(b.Post(list, "Grid_EmployeeLOPReversalDetails$sel=" + Row(list, "Grid_EmployeeLOPReversalDetails", code), "btn_RemoveSelected=Remove Selected")));
            Assert.Equal(0, Count("select count(*) from EmployeeLOPReversalDetails where EmployeeLOPReversalId=@p0", id));
        }
    }

    [Fact]
    public void Annual_leave_accrual_carries_the_selected_employees_balance_forward()
    {
        string code = "00" + SiteFixture.UniqueName("h8");
        int emp = Employee(code);
        int year = DateTime.Now.Year - 1;
        Sql("insert into EmployeesLeavesBalance(EmployeeId, LeaveTypeId, LeaveYear, LeaveBalance, IsLeaveCarryForwarded) values(@p0, 3, @p1, 4, 0)", emp, year);
        using (var b = Admin())
        {
            var page = b.Post(b.Get("EmployeeAnnualLeaveAccrual.aspx"), "__EVENTTARGET=drp_LeaveType", "drp_LeaveType=3", "drp_Year=" + year);
            Assert.Contains("Please select at least one Employee.", Alerts(b.Post(page, "drp_LeaveType=3", "drp_Year=" + year, "btn_CreditEmployeeLeaveEntry=Carry Forward")));
            b.Post(page, "Grid_Employee$sel=" + Row(page, "Grid_Employee", code), "drp_LeaveType=3", "drp_Year=" + year, "btn_CreditEmployeeLeaveEntry=Carry Forward");
            Assert.Equal(1, Count("select count(*) from EmployeeLeaveCreditHistory where EmployeeId=@p0 and LeaveTypeId=3", emp));
        }
    }
}
