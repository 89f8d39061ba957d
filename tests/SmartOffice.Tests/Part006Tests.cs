using System;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using Xunit;
using static Part004BTests;

// Part 006: each job through the started site, signed in behind the licence check, on
// rows made for the try (browser helpers of Part004BTests).
[Collection("site")]
public class Part006Tests
{
    readonly SiteFixture site;
    public Part006Tests(SiteFixture site) { this.site = site; }

    Part004BTests.Browser Admin() { return new Part004BTests.Browser(site, site.SignedIn(site.CreateUser(SiteFixture.UniqueName("h10"), "Pass-1", true))); }

    static string Alerts(Part004BTests.Page page)
    {
        return string.Join(" | ", Regex.Matches(page.Html, "class=\"rwDialogText\"[^>]*>(.*?)</div>", RegexOptions.Singleline)
            .Cast<Match>().Select(m => HttpUtility.HtmlDecode(Regex.Replace(m.Groups[1].Value, "<[^>]+>", ""))));
    }

    /// <summary>An employee of the default company, department, category and location.</summary>
    static int Employee(string code)
    {
        return Id("insert into Employees(EmployeeName, EmployeeCode, EmployeeCodeInDevice, CompanyId, DepartmentId, CategoryId, Location, RecordStatus, Status, DOJ, Gender, ContactNo) " +
            "values(@p0, @p1, @p2, 1, 1, 1, 1, 1, 'Working', '2020-01-01', 'Male', '9000000001')", "Emp " + code, code, code);
    }

    /// <summary>Index N of the grid row (id ..._rN) that shows the text.</summary>
    static string Row(Part004BTests.Page page, string grid, string text)
    {
        var m = Regex.Match(page.Html, "<tr id=\"" + grid + "_ctl00_r(\\d+)\"(?:(?!</tr>).)*?" + Regex.Escape(text), RegexOptions.Singleline);
        Assert.True(m.Success, text + " not in " + grid);
        return m.Groups[1].Value;
    }

    static Part004BTests.Page DeleteRow(Part004BTests.Browser b, Part004BTests.Page page, string grid, string text)
    {
        string button = grid + "$ctl00$r" + Row(page, grid, text) + "$btn_DeleteColumn";
        return b.Post(page, button + ".x=1", button + ".y=1");
    }

    static byte[] Csv(string text) { return Encoding.ASCII.GetBytes(text); }

    [Fact]
    public void Every_page_of_part_006_is_served_and_the_menu_links_them()
    {
        using (var b = Admin())
            foreach (var page in new[] { "ZoneMaster.aspx", "AddEditZoneDetails.aspx?ZoneId=0", "AddEditBranchDetails.aspx?BranchId=0",
                "AddEditHolidayGroupDetails.aspx?HolidayGroupId=0", "ShiftRoster.aspx", "DeviceOfflineLogs.aspx", "DeviceOperationLogs.aspx",
                "ExcellCellFormate.aspx", "AddEditExcellCellFormate.aspx?AttendanceCustomizeReportId=0", "AddEditMultiShiftGroup.aspx",
                "EmployeesLeaveEntry.aspx", "EmployeesRestrictedHolidayEntry.aspx", "ImportEmployeeDetails.aspx?ActionName=ImportEmployeeDetails",
                "ImportEmployeeSelectedDetails.aspx", "ImportEmployeeLeaveEntries.aspx", "ImportEmployeeShift.aspx", "ImportEmployeeShiftMonthWise.aspx",
                "ImportHolidayList.aspx", "CheckMissedDeviceLogs.aspx", "SearchUserInDevices.aspx", "Support.aspx", "MainPage.aspx" })
                b.Get(page);
        // the main shell's menu opens them
        using (var b = Admin())
        {
            string main = b.Get("Main.aspx").Html;
            foreach (var page in new[] { "ZoneMaster.aspx", "ShiftRoster.aspx", "DeviceOfflineLogs.aspx", "EmployeesLeaveEntry.aspx", "ImportEmployeeShiftMonthWise.aspx" })
                Assert.Contains(page, main);
        }
    }

    // ---- masters ----

    [Fact]
    public void Zones_are_added_edited_listed_and_deleted_but_not_the_default_zone()
    {
        string code = SiteFixture.UniqueName("Z");
        using (var b = Admin())
        {
            var saved = b.Post(b.Get("AddEditZoneDetails.aspx?ZoneId=0"), "txt_ZoneCode=" + code, "txt_ZoneName=" + code, "txt_Description=north", "btn_Save=Save");
            Assert.Contains("CloseAndRebind();", saved.Html);
            int zoneId = Convert.ToInt32(Sql("select ZoneId from Zones where ZoneCode=@p0", code));
            Assert.Contains("already exists", Alerts(b.Post(b.Get("AddEditZoneDetails.aspx?ZoneId=0"), "txt_ZoneCode=" + code, "txt_ZoneName=" + code, "btn_Save=Save")));

            var edit = b.Get("AddEditZoneDetails.aspx?ZoneId=" + zoneId);
            Assert.Equal("north", Regex.Match(edit.Html, "<textarea[^>]*txt_Description[^>]*>\\s*(.*?)</textarea>", RegexOptions.Singleline).Groups[1].Value);
            b.Post(edit, "txt_ZoneCode=" + code, "txt_ZoneName=" + code + "x", "txt_Description=south", "btn_Save=Save");
            Assert.Equal("south", Convert.ToString(Sql("select ZoneDescription from Zones where ZoneId=@p0", zoneId)));

            var list = b.Get("ZoneMaster.aspx");
            Assert.Contains("Zone Deleted Successfully.", Alerts(DeleteRow(b, list, "Grid_Zone", code + "x")));
            Assert.Equal(0, Convert.ToInt32(Sql("select count(*) from Zones where ZoneId=@p0", zoneId)));
            string defaultZone = Convert.ToString(Sql("select ZoneCode from Zones where ZoneId=1"));
            Assert.Contains("Default Zone Cannot be deleted", Alerts(DeleteRow(b, b.Get("ZoneMaster.aspx"), "Grid_Zone", ">" + defaultZone + "<")));
        }
    }

    [Fact]
    public void A_branch_is_saved_in_its_zone_loaded_again_and_a_duplicate_code_is_refused()
    {
        string code = SiteFixture.UniqueName("B");
        int zoneId = Id("insert into Zones(ZoneCode, ZoneName, ZoneDescription) values(@p0, @p0, 'z')", SiteFixture.UniqueName("Z"));
        using (var b = Admin())
        {
            var saved = b.Post(b.Get("AddEditBranchDetails.aspx?BranchId=0"), "txt_BranchCode=" + code, "txt_BranchName=Head office",
                "txt_Address=1 Main Road", "txt_Description=hq", "drp_ZoneCode=" + zoneId, "btn_Save=Save");
            Assert.Contains("CloseAndRebind();", saved.Html);
            int branchId = Convert.ToInt32(Sql("select BranchId from Branch where BranchCode=@p0 and ZoneId=@p1", code, zoneId));
            var edit = b.Get("AddEditBranchDetails.aspx?BranchId=" + branchId);
            Assert.Equal("Head office", edit.Input("txt_BranchName"));
            Assert.Contains("value=\"" + zoneId + "\" selected", edit.Html.Replace("selected=\"selected\" value=\"" + zoneId + "\"", "value=\"" + zoneId + "\" selected"));
            Assert.Contains("Branch Code is already exists", Alerts(b.Post(b.Get("AddEditBranchDetails.aspx?BranchId=0"), "txt_BranchCode=" + code, "txt_BranchName=Other", "drp_ZoneCode=" + zoneId, "btn_Save=Save")));
            Assert.Contains("Please enter the Branch name.", Alerts(b.Post(b.Get("AddEditBranchDetails.aspx?BranchId=0"), "txt_BranchCode=" + code + "n", "txt_BranchName=", "btn_Save=Save")));
        }
        Assert.Equal(1, Convert.ToInt32(Sql("select count(*) from Branch where BranchCode=@p0", code)));
    }

    [Fact]
    public void A_holiday_group_is_added_and_edited()
    {
        string code = SiteFixture.UniqueName("H");
        using (var b = Admin())
        {
            Assert.Contains("CloseAndRebind();", b.Post(b.Get("AddEditHolidayGroupDetails.aspx?HolidayGroupId=0"), "txt_Name=" + code, "txt_ShortName=" + code, "txt_Description=first", "btn_Save=Save").Html);
            int id = Convert.ToInt32(Sql("select HolidayGroupId from HolidayGroups where HolidayGroupCode=@p0", code));
            var edit = b.Get("AddEditHolidayGroupDetails.aspx?HolidayGroupId=" + id);
            Assert.Equal(code, edit.Input("txt_Name"));
            Assert.Contains("CloseAndRebind();", b.Post(edit, "txt_Name=" + code, "txt_ShortName=" + code, "txt_Description=second", "btn_Save=Save").Html);
            Assert.Equal("second", Convert.ToString(Sql("select Description from HolidayGroups where HolidayGroupId=@p0", id)));
        }
    }

    [Fact]
    public void Shift_rosters_are_listed_and_one_not_in_use_is_deleted()
    {
        string name = SiteFixture.UniqueName("R");
        int id = Convert.ToInt32(Sql("insert into ShiftRoster(ShiftRotationMasterName, SHIFTROTATIONTYPE) values(@p0, 'Weekly'); select @@IDENTITY", name));
        using (var b = Admin())
            Assert.Contains("Shift Roster Deleted Successfully.", Alerts(DeleteRow(b, b.Get("ShiftRoster.aspx"), "Grid_EmployeeShiftRoster", name)));
        Assert.Equal(0, Convert.ToInt32(Sql("select count(*) from ShiftRoster where ShiftRotationMasterId=@p0", id)));
    }

    // ---- device history ----

    [Fact]
    public void Device_offline_and_operation_logs_are_listed()
    {
        string serial = SiteFixture.UniqueName("S");
        Id("insert into Devices(DeviceFName, DeviceSName, SerialNumber, DeviceDirection, DeviceModel, IsNonUsableDevice, CompanyId, DeviceLocation) values(@p0, @p0, @p0, 'In Device', 'Smart3', 0, 1, 1)", serial);
        Sql("insert into DeviceOfflineLogs(SerialNumber, PreviousOnline, CurrentOnline, OfflineMins) values(@p0, '2031-01-01 08:00', '2031-01-01 10:05', 125)", serial);
        Sql("insert into DeviceOperationLogs(SerialNumber, DeviceOperationLogCode, DeviceOperationLogExecutedOn, SLogDescription, UserId, EnrollUserId) values(@p0, 35, '2031-01-01 09:00', 'power on', '1', '1')", serial);
        using (var b = Admin())
        {
            Assert.Matches(Regex.Escape(serial) + "</td>.*?02:05</td>", b.Get("DeviceOfflineLogs.aspx").Html);
            Assert.Contains("power on", b.Get("DeviceOperationLogs.aspx").Html);
        }
    }

    // ---- leave entries ----

    [Fact]
    public void Leave_and_restricted_holiday_entries_are_listed_and_deleted()
    {
        string code = SiteFixture.UniqueName("L");
        int emp = Employee(code);
        string today = DateTime.Now.ToString("yyyy-MM-dd");
        int leave = Id("insert into EmployeeLeaveEntries(EmployeeId, LeaveTypeId, LeaveDate, ToDate, LeaveStatus, LeaveDuration, IsApproved, IsAutoDeduct, Remarks) values(@p0, 3, @p1, @p1, 1, 1, 1, 0, 'h10')", emp, today);
        int rh = Id("insert into EmployeeLeaveEntries(EmployeeId, LeaveTypeId, LeaveDate, ToDate, LeaveStatus, LeaveDuration, IsApproved, IsAutoDeduct, Remarks) values(@p0, 1, @p1, @p1, 1, 1, 1, 0, 'h10')", emp, today);
        using (var b = Admin())
        {
            DeleteRow(b, b.Get("EmployeesLeaveEntry.aspx"), "Grid_EmployeeLeaveEntry", code);
            Assert.Equal(0, Convert.ToInt32(Sql("select count(*) from EmployeeLeaveEntries where EmployeeLeaveEntryId=@p0", leave)));
            Assert.Contains("Restricted Holiday Entry Deleted Successfully.", Alerts(DeleteRow(b, b.Get("EmployeesRestrictedHolidayEntry.aspx"), "Grid_EmployeeLeaveEntry", code)));
            Assert.Equal(0, Convert.ToInt32(Sql("select count(*) from EmployeeLeaveEntries where EmployeeLeaveEntryId=@p0", rh)));
        }
    }

    // ---- imports ----

    [Fact]
    public void Holidays_are_imported_from_csv_and_an_unknown_company_is_reported()
    {
        string name = SiteFixture.UniqueName("Hol");
        string group = SiteFixture.UniqueName("G");
        using (var b = Admin())
        {
            string csv = "CompanySName,HolidayDate,HolidayName,HolidayType,HolidayGroupCode,Description\nAll,2031-08-15," + name + ",M," + group + ",national\nNoSuchCo,2031-08-16,x,M,,\n";
            string alert = Alerts(b.PostFile(b.Get("ImportHolidayList.aspx"), "fleup_Path", "holidays.csv", Csv(csv), "btn_Import=Import"));
            Assert.Contains("Total 1 Holiday Details Imported Successfully.", alert);
            Assert.Contains("Company - NoSuchCo is no exists", alert);
        }
        Assert.Equal("Mandatory", Convert.ToString(Sql("select HolidayType from Holidays where HolidayName=@p0 and HolidayDate='2031-08-15'", name)));
        Assert.Equal(1, Convert.ToInt32(Sql("select count(*) from HolidayGroups where HolidayGroupCode=@p0", group)));
    }

    [Fact]
    public void Employee_shifts_are_imported_from_csv_and_a_bad_date_stops_the_import()
    {
        string code = SiteFixture.UniqueName("E");
        int emp = Employee(code);
        string shift = SiteFixture.UniqueName("S").Substring(0, 8);
        int shiftId = Id("insert into Shifts(ShiftName, ShiftCode, BeginTime, EndTime, ShiftDuration, RecordStatus, IsNonUsableShift) values(@p0, @p0, '09:00', '18:00', 540, 1, 0)", shift);
        using (var b = Admin())
        {
            Assert.Contains("yyyy-MM-dd", Alerts(b.PostFile(b.Get("ImportEmployeeShift.aspx"), "fleup_Path", "shift.csv", Csv("EmployeeCode,ShiftCode,StartDate,EndDate\n" + code + "," + shift + ",05-03-2031,2031-03-06\n"), "btn_Import=Import")));
            var done = b.PostFile(b.Get("ImportEmployeeShift.aspx"), "fleup_Path", "shift.csv", Csv("EmployeeCode,ShiftCode,StartDate,EndDate\n" + code + "," + shift + ",2031-03-05,2031-03-06\n"), "btn_Import=Import");
            Assert.Contains("Total 1Records Imported Successfully.", Alerts(done));
        }
        Assert.Equal(1, Convert.ToInt32(Sql("select count(*) from EmployeeShift where EmployeeId=@p0 and ShiftId=@p1 and Shiftdate='2031-03-05' and ToDate='2031-03-06'", emp, shiftId)));
    }

    [Fact]
    public void The_import_pages_file_format_links_answer_the_header_lines_and_the_shift_format_imports_with_a_row_added()
    {
        var headers = new[] {
            ("ImportEmployeeDetails.aspx?ActionName=ImportEmployeeDetails", "EmployeeCode,EmployeeName,DeviceCode,Company,Department,Location,Designation,Grade,Team,Category,EmploymentType,Gender,DOJ,DOC,DOB,RFID,UIDNo,PANNo,VoterIdNo,Status,DOR,HolidayGroup,ShiftGroupCode,ReportingManagerList"),
            ("ImportEmployeeDetails.aspx?ActionName=ImportEmployeeOtherDetails", "EmployeeCode,FatherName,MotherName,ResidentialAddress,PermanentAddress,ContactNo,Email,DOB,PlaceOfBirth,Nomenee1,Nomenee2,Remarks,BloodGroup"),
            ("ImportEmployeeLeaveEntries.aspx", "EmployeeCode,LeaveStatus,LeaveTypeCode,FromDate,ToDate,IsApproved,ContactNumber,Remarks,IsAutoDeduct,ApplicableSession"),
            ("ImportEmployeeShift.aspx", "EmployeeCode,ShiftCode,StartDate,EndDate") };
        string code = SiteFixture.UniqueName("E"), shift = SiteFixture.UniqueName("S").Substring(0, 8), format = null;
        int emp = Employee(code);
        int shiftId = Id("insert into Shifts(ShiftName, ShiftCode, BeginTime, EndTime, ShiftDuration, RecordStatus, IsNonUsableShift) values(@p0, @p0, '09:00', '18:00', 540, 1, 0)", shift);
        using (var b = Admin())
        {
            foreach (var (page, header) in headers)
            {
                string href = HttpUtility.HtmlDecode(Regex.Match(b.Get(page).Html, "<a id=\"lnk_FileFormat\"[^>]*href=\"([^\"]*)\"").Groups[1].Value);
                format = b.Get(href).Html;
                Assert.Equal(header + "\r\n", format);
            }
            var done = b.PostFile(b.Get("ImportEmployeeShift.aspx"), "fleup_Path", "EmployeeShift.csv", Csv(format + code + "," + shift + ",2031-04-07,2031-04-08\r\n"), "btn_Import=Import");
            Assert.Contains("Total 1Records Imported Successfully.", Alerts(done));
        }
        Assert.Equal(1, Convert.ToInt32(Sql("select count(*) from EmployeeShift where EmployeeId=@p0 and ShiftId=@p1 and Shiftdate='2031-04-07' and ToDate='2031-04-08'", emp, shiftId)));
    }

    [Fact]
    public void Selected_employee_fields_are_exported_and_imported_from_csv()
    {
        string code = SiteFixture.UniqueName("E");
        int emp = Employee(code);
        // the export lists the employees of the employee view, which joins their location
        int location = Id("insert into Locations(LocationCode, LocationName) values(@p0, @p0)", code);
        Sql("update Employees set Location=@p0 where EmployeeId=@p1", location, emp);
        using (var b = Admin())
        {
            var page = b.Get("ImportEmployeeSelectedDetails.aspx");
            var export = b.Post(page, "lst_Fields=ContactNo", "drp_Status=0", "btn_Export=Export");
            Assert.StartsWith("EmployeeCode,EmployeeName,ContactNo", export.Html);
            Assert.Contains(code + ",Emp " + code + ",9000000001", export.Html);

            string csv = "EmployeeCode,EmployeeName,ContactNo,FatherName\n" + code + ",Emp,9111111111,Ravi\nNOSUCH,x,1,y\n";
            string alert = Alerts(b.PostFile(b.Get("ImportEmployeeSelectedDetails.aspx"), "fleup_Path", "selected.csv", Csv(csv), "btn_Import=Import"));
            Assert.Contains("1 Employee(s) details updated successfully", alert);
            Assert.Contains("NOSUCH", alert);
        }
        Assert.Equal("9111111111", Convert.ToString(Sql("select ContactNo from Employees where EmployeeId=@p0", emp)));
        Assert.Equal("Ravi", Convert.ToString(Sql("select FatherName from Employees where EmployeeId=@p0", emp)));
    }

    // ---- tools ----

    [Fact]
    public void Missed_device_logs_are_the_punches_of_the_file_that_the_database_lacks()
    {
        string serial = SiteFixture.UniqueName("S");
        int deviceId = Id("insert into Devices(DeviceFName, DeviceSName, SerialNumber, DeviceDirection, DeviceModel, IsNonUsableDevice, CompanyId) values(@p0, @p0, @p0, 'In Device', 'Smart3', 0, 1)", serial);
        string user = new Random().Next(100000, 999999).ToString();
        string day = DateTime.Now.ToString("yyyy-MM-dd");
        Part005Tests.MonthTable();   // the month's table, where the collector stores punches
        Sql("insert into DeviceLogs_" + DateTime.Now.ToString("M_yyyy") + "(DeviceId, UserId, LogDate, Direction) values(@p0, @p1, @p2, 'in')", deviceId, user, day + " 09:01");
        string file = user + "\t" + day + " 09:01:00\t1\n" + user + "\t" + day + " 18:30:00\t1\n";
        using (var b = Admin())
        {
            var result = b.PostFile(b.Get("CheckMissedDeviceLogs.aspx"), "fleup_Path", "device.txt", Csv(file), "drp_Device=" + deviceId, "btn_Import=Check");
            Assert.Contains("EmployeeCode-" + user + ",LogDate=" + day + " 18:30:00", result.Html);
            Assert.DoesNotContain("LogDate=" + day + " 09:01:00", result.Html);
        }
    }

    [Fact]
    public void An_excel_cell_format_is_saved_listed_and_deleted()
    {
        string value = SiteFixture.UniqueName("Cell");
        int report = Id("insert into CustomizeAttendanceReport(CustomizeAttendanceReportName) values(@p0)", SiteFixture.UniqueName("Rep"));
        using (var b = Admin())
        {
            var saved = b.Post(b.Get("AddEditExcellCellFormate.aspx?AttendanceCustomizeReportId=0"), "drp_CustomizeAttendanceReportName=" + report,
                "chk_IsHeader=on", "txt_RowNumber=2", "txt_CellNumber=3", "txt_CellValue=" + value, "txt_CellFontSize=4", "Chk_bold=on", "btn_Save=Save");
            Assert.Contains("CloseAndRebind();", saved.Html);
            // a font size under 8 is stored as 8
            Assert.Equal("8", Convert.ToString(Sql("select CellFontSize from CustomizeAttendanceReport_HeaderFooter where CellValue=@p0 and CustomizeAttendanceReportId=@p1 and IsHeader=1 and Bold=1", value, report)));
            var list = b.Get("ExcellCellFormate.aspx");
            Assert.Matches("Header</td>.*?" + value, list.Html);
            Assert.Contains("Excell Cell Formate Deleted Successfully.", Alerts(DeleteRow(b, list, "Grid_ExcellCellFormate", value)));
        }
        Assert.Equal(0, Convert.ToInt32(Sql("select count(*) from CustomizeAttendanceReport_HeaderFooter where CellValue=@p0", value)));
    }

    [Fact]
    public void A_multi_shift_group_is_saved_with_the_selected_shifts()
    {
        string code = SiteFixture.UniqueName("M");
        int shift = Id("insert into MultiShifts(MultiShiftName, MultiShiftCode, MultiShiftBeginTime, MultiShiftEndTime, RecordStatus, IsNonUsableMultiShift) values(@p0, @p0, '06:00', '14:00', 1, 0)", code);
        using (var b = Admin())
        {
            var page = b.Get("AddEditMultiShiftGroup.aspx");
            var saved = b.Post(page, "txt_MultiShiftGroupFullName=" + code, "txt_MultiShiftGroupCode=" + code, "Grid_MultiShift$sel=" + Row(page, "Grid_MultiShift", code), "btn_Save=Save");
            Assert.Contains("MultiShiftGroup Saved Successfully.", Alerts(saved));
        }
        Assert.Equal("," + shift + ",", Convert.ToString(Sql("select ShiftIds from MultiShiftGroups where MultiShiftGroupSName=@p0", code)));
    }

    [Fact]
    public void Leave_entries_import_reports_an_unknown_employee_and_a_bad_date_stops_it()
    {
        string code = SiteFixture.UniqueName("NoEmp");
        using (var b = Admin())
        {
            const string header = "EmployeeCode,LeaveStatus,LeaveTypeCode,FromDate,ToDate,IsApproved,ContactNumber,Remarks,Session,IsAutoDeduct\n";
            string bad = Alerts(b.PostFile(b.Get("ImportEmployeeLeaveEntries.aspx"), "fleup_Path", "leaves.csv", Csv(header + code + ",1,CL,05-03-2031,2031-03-05,true,1,r,All,false\n"), "btn_Import=Import"));
            Assert.Contains("Total 0 Leaves Imported Successfully", bad);
            Assert.Contains("yyyy-MM-dd", bad);
            string unknown = Alerts(b.PostFile(b.Get("ImportEmployeeLeaveEntries.aspx"), "fleup_Path", "leaves.csv", Csv(header + code + ",1,CL,2031-03-05,2031-03-05,true,1,r,All,false\n"), "btn_Import=Import"));
            Assert.Contains("Employee " + code + " is not exists", unknown);
        }
        Assert.Equal(0, Convert.ToInt32(Sql("select count(*) from EmployeeLeaveEntries e join Employees m on m.EmployeeId=e.EmployeeId where m.EmployeeCode=@p0", code)));

        // The contact number column is not the approver.
        string known = SiteFixture.UniqueName("LvI");
        int emp = Employee(known);
        Sql("insert into EmployeesLeavesBalance(EmployeeId, LeaveTypeId, LeaveYear, LeaveBalance) values(@p0, 3, 2031, 5)", emp);
        using (var b = Admin())
        {
            const string header = "EmployeeCode,LeaveStatus,LeaveTypeCode,FromDate,ToDate,IsApproved,ContactNumber,Remarks,Session,IsAutoDeduct\n";
            string done = Alerts(b.PostFile(b.Get("ImportEmployeeLeaveEntries.aspx"), "fleup_Path", "leaves.csv", Csv(header + known + ",1,CL,2031-03-05,2031-03-05,true,98765,r,All,false\n"), "btn_Import=Import"));
            Assert.Contains("Total 1 Leaves Imported Successfully", done);
        }
        Assert.NotEqual("98765", Convert.ToString(Sql("select ApprovedBy from EmployeeLeaveEntries where EmployeeId=@p0", emp)));
    }

    [Fact]
    public void Searching_a_user_lists_the_devices_that_hold_the_employee()
    {
        string code = SiteFixture.UniqueName("U");
        int emp = Employee(code);
        string serial = SiteFixture.UniqueName("S");
        int deviceId = Id("insert into Devices(DeviceFName, DeviceSName, SerialNumber, DeviceDirection, DeviceModel, IsNonUsableDevice, IsMEDevice, CompanyId) values(@p0, @p0, @p0, 'In Device', 'Smart3', 0, 0, 1)", serial);
        Sql("insert into EmployeesBio(DeviceId, EmployeeCodeInDevice, EmployeeName) values(@p0, @p1, 'x')", deviceId, code);
        using (var b = Admin())
        {
            var found = b.Post(b.Get("SearchUserInDevices.aspx"), "drp_EmployeeDeviceCode=" + emp, "btn_Filter=Search");
            Assert.Contains(serial, found.Html);
        }
    }

    [Fact]
    public void Employees_are_imported_from_csv_and_a_wrong_header_is_refused()
    {
        string code = SiteFixture.UniqueName("I");
        Sql("insert into Locations(LocationCode, LocationName) values(@p0, @p0)", code);
        using (var b = Admin())
        {
            var wrong = b.PostFile(b.Get("ImportEmployeeDetails.aspx?ActionName=ImportEmployeeDetails"), "fleup_Path", "employees.csv", Csv("Code,Name\n1,x\n"), "btn_Import=Import");
            Assert.Contains("Header is Not Correct.", Alerts(wrong));
            string csv = "EmployeeCode,EmployeeName,DeviceCode,Company,Department,Location,Designation,Grade,Team,Category,EmploymentType,Gender,DOJ,DOC,DOB,RFID,UIDNo,PANNo,VoterIdNo,Status,DOR,HolidayGroup,ShiftGroupCode,ReportingManagerList\n" +
                code + ",Imported One," + code + ",Default,Default," + code + ",Engineer,G1,T1,Default,Permanent,Male,2031-01-05,2031-07-05,1990-01-01,,,,,Working,,,,\n";
            string alert = Alerts(b.PostFile(b.Get("ImportEmployeeDetails.aspx?ActionName=ImportEmployeeDetails"), "fleup_Path", "employees.csv", Csv(csv), "btn_Import=Import"));
            Assert.True(alert.Contains("Total 1 Employees Imported Successfully."), alert);
            Assert.Equal("Imported One", Convert.ToString(Sql("select EmployeeName from Employees where EmployeeCode=@p0", code)));
        }
    }

    [Fact]
    public void A_month_of_shifts_is_imported_one_column_a_day()
    {
        string code = SiteFixture.UniqueName("E");
        int emp = Employee(code);
        int location = Id("insert into Locations(LocationCode, LocationName) values(@p0, @p0)", code);
        Sql("update Employees set Location=@p0 where EmployeeId=@p1", location, emp);
        string shift = SiteFixture.UniqueName("S").Substring(0, 8);
        int shiftId = Id("insert into Shifts(ShiftName, ShiftCode, BeginTime, EndTime, ShiftDuration, RecordStatus, IsNonUsableShift) values(@p0, @p0, '09:00', '18:00', 540, 1, 0)", shift);
        int year = DateTime.Now.Year + 1;
        string csv = "EmployeeCode,EmployeeName,Location,01 Mon,02 Tue\n" + code + ",Emp," + code + "," + shift + ",\nNOSUCH,x," + code + "," + shift + ",\n";
        using (var b = Admin())
        {
            var page = b.Get("ImportEmployeeShiftMonthWise.aspx");
            // the template: one column a day of the month chosen, one row an employee
            var template = b.Post(page, "drp_Month=02", "drp_Year=" + year, "btn_Export=Export Template");
            Assert.Contains("window.location.href = 'Reports/ExcelExportReport.aspx'", template.Html);
            var file = new System.IO.DirectoryInfo(System.IO.Path.Combine(DatabaseFixture.RepoRoot, "tests/out/site/FileUpload_PostedFile"))
                .GetFiles("EmployeeShiftRegister_*.csv").OrderByDescending(f => f.LastWriteTimeUtc).First();
            string[] lines = System.IO.File.ReadAllLines(file.FullName);
            Assert.Equal(3 + DateTime.DaysInMonth(year, 2) + 1, lines[0].Split(',').Length);
            Assert.Contains(lines, l => l.StartsWith(code + ",Emp " + code + "," + code + ","));
            string alert = Alerts(b.PostFile(page, "fleup_Path", "month.csv", Csv(csv), "drp_Month=03", "drp_Year=" + year, "btn_Import=Import"));
            Assert.Contains("Total 1 Records Imported Successfully", alert);
            Assert.Contains("EmployeeCode - NOSUCH is not exists", alert);
        }
        Assert.Equal(1, Convert.ToInt32(Sql("select count(*) from EmployeeShift where EmployeeId=@p0 and ShiftId=@p1 and Shiftdate=@p2", emp, shiftId, year + "-03-01")));
    }

    [Fact]
    public void Employees_whose_leave_balance_differs_from_their_credits_are_listed()
    {
        string code = SiteFixture.UniqueName("E");
        int emp = Employee(code);
        string leaveCode = SiteFixture.UniqueName("LT").Substring(0, 8);
        int leaveType = Id("insert into LeaveTypes(LeaveTypeName, LeaveTypeCode, RecordStatus) values(@p0, @p0, 1)", leaveCode);
        int year = DateTime.Now.Year;
        Sql("insert into EmployeeLeaveManualEntry(EmployeeId, LeaveTypeId, CreditedDate, CreditedCycle, Credited, Remarks, LeaveManualYear) values(@p0, @p1, @p2, @p2, 2, 'h10', @p3)", emp, leaveType, year + "-01-10", year);
        using (var b = Admin())
        {
            var list = b.Post(b.Get("MismtachLeaveBalanceEmployees.aspx"), "drp_LeaveType=" + leaveType, "drp_Year=" + year, "btn_Fetch=Show");
            Assert.Matches(Regex.Escape(code) + "</td>.*?" + Regex.Escape(leaveCode) + "</td>.*?2</td>", list.Html);
        }
    }

    [Fact]
    public void A_restricted_holiday_entry_is_edited_in_its_inline_form()
    {
        string code = SiteFixture.UniqueName("R");
        int emp = Employee(code);
        // a day of this attendance year that no other holiday holds (the form finds the holiday by date)
        // and no other test's leave or attendance day (10 August to 3 September)
        string day = Enumerable.Range(0, 25).Select(d => new DateTime(DateTime.Now.Year, 8, 10).AddDays(d).ToString("yyyy-MM-dd"))
            .First(d => Convert.ToInt32(Sql("select count(*) from Holidays where HolidayDate=@p0", d)) == 0);
        int holiday = Id("insert into Holidays(CompanyId, HolidayDate, HolidayName, HolidayType, RecordStatus, HolidayGroupId) values(0, @p0, @p1, 'Restricted', 1, 0)", day, code);
        int entry = Id("insert into EmployeeLeaveEntries(EmployeeId, LeaveTypeId, LeaveDate, ToDate, LeaveStatus, LeaveDuration, IsApproved, IsAutoDeduct, Remarks) values(@p0, 1, @p1, @p1, 1, 1, 0, 0, 'h10')", emp, day);
        using (var b = Admin())
        {
            var list = b.Get("EmployeesRestrictedHolidayEntry.aspx");
            var edit = b.Post(list, "__EVENTTARGET=Grid_EmployeeLeaveEntry$ctl00$r" + Row(list, "Grid_EmployeeLeaveEntry", code) + "$EditButton");
            string f = Regex.Match(edit.Html, "name=\"(Grid_EmployeeLeaveEntry\\$ctl00\\$e\\d+\\$)txt_EmployeeName\"").Groups[1].Value;
            Assert.Equal("Emp " + code + "(" + code + ")", edit.Input(f + "txt_EmployeeName"));
            Assert.Matches("<option selected=\"selected\" value=\"" + holiday + "\"|<option value=\"" + holiday + "\" selected", edit.Html);
            // the save replaces the entry by a new assignment on the holiday's date
            string alert = Alerts(b.Post(edit, f + "drp_Holiday=" + holiday, f + "chk_IsApproved=on", f + "txt_ApprovedBy=admin", f + "txt_Remarks=again", f + "btn_Save=Save"));
            Assert.Contains("Restricted Holiday Assigned Successfully.", alert);
        }
        Assert.Equal(0, Convert.ToInt32(Sql("select count(*) from EmployeeLeaveEntries where EmployeeLeaveEntryId=@p0", entry)));
        Assert.Equal(1, Convert.ToInt32(Sql("select count(*) from EmployeeLeaveEntries where EmployeeId=@p0 and LeaveTypeId=1 and Remarks='again' and IsApproved=1 and LeaveDate=@p1", emp, day)));
    }
}
