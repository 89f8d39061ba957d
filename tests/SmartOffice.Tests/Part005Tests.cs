using System;
using System.Data.SqlClient;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using Xunit;
using static Part004BTests;
using Browser = Part004BTests.Browser;
using Page = Part004BTests.Page;

// Part 005: each job through the started site, signed in behind the licence check, on
// rows made for the try.
[Collection("site")]
public class Part005Tests
{
    readonly SiteFixture site;
    public Part005Tests(SiteFixture site) { this.site = site; }

    Browser Admin() { return new Browser(site, site.SignedIn(site.CreateUser(SiteFixture.UniqueName("h9"), "Pass-1", true))); }

    static string Alerts(Page page)
    {
        return string.Join(" | ", Regex.Matches(page.Html, "class=\"rwDialogText\"[^>]*>(.*?)</div>", RegexOptions.Singleline)
            .Cast<Match>().Select(m => HttpUtility.HtmlDecode(Regex.Replace(m.Groups[1].Value, "<[^>]+>", ""))));
    }

    /// <summary>A working employee of the default company, department and category, in a location of its own.</summary>
    static int Employee(string code)
    {
        int location = Id("insert into Locations(LocationName, LocationCode, IsActive) values(@p0, @p0, 1)", "L" + code);
        return Id("insert into Employees(EmployeeName, EmployeeCode, EmployeeCodeInDevice, CompanyId, DepartmentId, CategoryId, Location, RecordStatus, Status, DOJ, Gender, ContactNo) " +
            "values(@p0, @p1, @p1, 1, 1, 1, @p2, 1, 'Working', '2020-01-01', 'Male', '9000000001')", "Emp " + code, code, location);
    }

    /// <summary>The posted field that selects the grid row showing the text (its select box).</summary>
    static string Select(Page page, string grid, string text)
    {
        var row = Regex.Match(page.Html, "<tr id=\"[^\"]*" + grid + "_ctl00_r\\d+\"(?:(?!</tr>).)*?" + Regex.Escape(text) + "(?:(?!</tr>).)*</tr>", RegexOptions.Singleline);
        Assert.True(row.Success, text + " not in " + grid);
        var box = Regex.Match(row.Value, "name=\"([^\"]+)\" value=\"(\\d+)\"");
        return box.Groups[1].Value + "=" + box.Groups[2].Value;
    }

    /// <summary>A device log table for the current month, as the device listener makes it.</summary>
    internal static void MonthTable()
    {
        string t = "DeviceLogs_" + DateTime.Now.ToString("M_yyyy");
        if (Convert.ToInt32(Sql("select count(*) from information_schema.tables where table_name=@p0", t)) == 0)
        {
            Upgrade.UseTestDatabase();
            new eTimeMate_Library.Data_Access_Layler.DeviceDAL(null, null).CreateDeviceLogsTableSQLAndMSAccess(t);
        }
    }

    // ---- masters: popups that add and edit, lists that delete ----

    [Fact]
    public void Masters_are_added_and_edited_in_their_popups_and_a_duplicate_code_is_refused()
    {
        string n = SiteFixture.UniqueName("h9");
        string times = string.Join("&", Enumerable.Range(1, 6).Select(i => "dtp_Period" + i + "InTime=08:0" + i + "&dtp_Period" + i + "OutTime=17:0" + i));
        var cases = new[]
        {
            new { Page = "AddEditDepartmentDetails.aspx?DepartmentId=", Fields = "txt_Name={0}&txt_ShortName={0}&txt_DepartmenteMail=d@x.org&txt_Description=d", Field = "txt_Name",
                  Find = "select DepartmentId from Departments where DepartmentFName=@p0 and DepartmenteMail='d@x.org'", Refused = "Department Name is already exists" },
            new { Page = "AddEditEmploymentType.aspx?EmploymentTypeId=", Fields = "txt_EmploymentTypeName={0}&txt_EmploymentTypeCode={0}", Field = "txt_EmploymentTypeName",
                  Find = "select EmploymentTypeId from EmploymentType where EmploymentTypeName=@p0", Refused = "Employment Type Code is already exists" },
            new { Page = "_AddEditGrade.aspx?GradeId=", Fields = "txt_GradeName={0}&txt_GradeCode={0}", Field = "txt_GradeName",
                  Find = "select GradeId from Grade where GradeName=@p0", Refused = "Grade Code is already exists" },
            new { Page = "AddEditShiftGroupDetails.aspx?ShiftGroupId=", Fields = "txt_Name={0}&txt_ShortName={0}&txt_Description=d&Hdn_ExportValueName=1", Field = "txt_Name",
                  Find = "select ShiftGroupId from ShiftGroups where ShiftGroupName=@p0 and ShiftIds='1'", Refused = "Shift Group Code is already exists" },
            new { Page = "AddEditDeviceTimeGroups.aspx?DeviceTimeGroupId=", Fields = "txt_TimeGroupName={0}&" + times, Field = "txt_TimeGroupName",
                  Find = "select DeviceTimeGroupId from DeviceTimeGroups where TimeGroupName=@p0 and Period1InTime='08:01' and Period6OutTime='17:06'", Refused = "TimeGroupName Name is already exists" },
        };
        using (var b = Admin())
            foreach (var c in cases)
            {
                string[] fields = string.Format(c.Fields, n).Split('&');
                var saved = b.Post(b.Get(c.Page + "0"), fields.Concat(new[] { "btn_Save=Save" }).ToArray());
                Assert.True(saved.Html.Contains("CloseAndRebind();"), c.Page + ": " + Alerts(saved));
                int id = Convert.ToInt32(Sql(c.Find, n));
                var edit = b.Get(c.Page + id);
                Assert.Equal(n, edit.Input(c.Field));
                Assert.Contains("CloseAndRebind();", b.Post(edit, c.Field + "=" + n, "btn_Save=Save").Html);   // saved again as an update

                var again = b.Post(b.Get(c.Page + "0"), fields.Concat(new[] { "btn_Save=Save" }).ToArray());
                Assert.Contains(c.Refused, Alerts(again));
                Assert.DoesNotContain("CloseAndRebind();", again.Html);
                if (c.Page.StartsWith("_AddEditGrade"))
                    Assert.Equal(n, again.Input(c.Field));   // the refused grade keeps its fields for the user to correct
            }
    }

    static Page DeleteRow(Browser b, Page page, string grid, string text)
    {
        var m = Regex.Match(page.Html, "<tr id=\"" + grid + "_ctl00_r(\\d+)\"(?:(?!</tr>).)*?" + Regex.Escape(text), RegexOptions.Singleline);
        Assert.True(m.Success, text + " not in " + grid);
        string button = grid + "$ctl00$r" + m.Groups[1].Value + "$btn_DeleteColumn";
        return b.Post(page, button + ".x=1", button + ".y=1");
    }

    [Fact]
    public void Departments_and_projects_list_their_rows_and_delete_one_but_not_the_default_department()
    {
        string n = SiteFixture.UniqueName("h9");
        int dept = Id("insert into Departments(DepartmentFName, DepartmentSName, RecordStatus) values(@p0, @p0, 1)", n);
        Id("insert into AttProjects(ProjectCode, ProjectName, ProjectDescription) values('P', @p0, 'd')", n);
        using (var b = Admin())
        {
            var list = b.Get("Departments.aspx");
            Assert.Contains("Department Deleted Successfully", Alerts(DeleteRow(b, list, "Grid_Department", n)));
            Assert.Equal(0, Convert.ToInt32(Sql("select count(*) from Departments where DepartmentId=@p0 and RecordStatus=1", dept)));
            string first = Convert.ToString(Sql("select DepartmentFName from Departments where DepartmentId=1"));
            Assert.Contains("Default Department cannot be deleted.", Alerts(DeleteRow(b, b.Get("Departments.aspx"), "Grid_Department", ">" + first + "<")));

            var projects = b.Get("ProjectMaster.aspx");
            Assert.Contains("Project Deleted Successfully.", Alerts(DeleteRow(b, projects, "Grid_ProjectMaster", n)));
            Assert.Equal(0, Convert.ToInt32(Sql("select count(*) from AttProjects where ProjectName=@p0", n)));
        }
    }

    // ---- settings ----

    [Fact]
    public void Status_codes_get_custom_names_screens_are_hidden_and_custom_texts_are_shown()
    {
        string custom = SiteFixture.UniqueName("Here");
        using (var b = Admin())
        {
            var codes = b.Post(b.Get("CustomizeStatusCodeSettings.aspx"), "btn_AddRow=Add Row");
            var row = Regex.Matches(codes.Html, "name=\"(dg_CustomizeStatusCode[^\"]*txt_MainStatusCode)\"").Cast<Match>().Last().Groups[1].Value;
            b.Post(codes, row + "=P", row.Replace("txt_MainStatusCode", "txt_CustomStatusCode") + "=" + custom, "btn_Save=Save");
            try { Assert.Equal(custom, Convert.ToString(Sql("select CustomStatusCode from CustomizeStatusCode where MainStatusCode='P'"))); }
            finally   // the site caches the names: a save (of the rows left) drops the cache
            {
                Sql("delete from CustomizeStatusCode where CustomStatusCode=@p0", custom);
                b.Post(b.Get("CustomizeStatusCodeSettings.aspx"), "btn_Save=Save");
            }

            Assert.Contains("DepartmentCustomText", b.Get("CustomHeaderText.aspx").Html);

            string screen = SiteFixture.UniqueName("Screen");
            Sql("insert into OptionSettings(ScreenHeadName, ScreenName, IsVisible) values('Master', @p0, 1)", screen);
            var options = b.Get("OptionSettings.aspx");
            var boxes = Regex.Matches(options.Html, "<input[^>]*type=\"checkbox\"[^>]*name=\"([^\"]+)\"[^>]*checked", RegexOptions.IgnoreCase).Cast<Match>().Select(m => m.Groups[1].Value).ToList();
            var mine = Regex.Match(options.Html, Regex.Escape(screen) + "</td><td><input[^>]*name=\"([^\"]+)\"").Groups[1].Value;
            b.Post(options, boxes.Where(x => x != mine).Select(x => x + "=on").Concat(new[] { "btn_Save=Save" }).ToArray());
            Assert.Equal(0, Convert.ToInt32(Sql("select IsVisible from OptionSettings where ScreenName=@p0", screen)));
        }
    }

    // ---- shifts and devices ----

    [Fact]
    public void A_multi_shift_pattern_is_assigned_to_the_selected_employee()
    {
        string code = SiteFixture.UniqueName("M");
        int emp = Employee(code);
        int shift = Id("insert into MultiShifts(MultiShiftName, MultiShiftCode, MultiShiftBeginTime, MultiShiftEndTime, RecordStatus, IsNonUsableMultiShift) values(@p0, @p0, '09:00', '13:00', 1, 0)", code);
        using (var b = Admin())
        {
            var page = b.Get("AssignEmployeeMultiShift.aspx");
            var fields = Enumerable.Range(1, 9).Select(i => "drp_Shift" + i + "=" + shift).Concat(new[] { Select(page, "Grid_Employee", code),
                "dtp_FromDate=2031-05-01", "dtp_ToDate=2031-05-31", "btn_AssignEmployeeShift=Assign" }).ToArray();
            Assert.Contains("Employee Multi Shift Assigned Successfully.", Alerts(b.Post(page, fields)));
            Assert.Equal(1, Convert.ToInt32(Sql("select count(*) from MultiShiftEmployeeShift where EmployeeId=@p0 and MultiShiftId1=@p1 and MultiShiftId9=@p1 and Shiftdate='2031-05-01' and ToDate='2031-05-31'", emp, shift)));

            Assert.Contains("Please select at least one Employee.", Alerts(b.Post(b.Get("AssignEmployeeMultiShift.aspx"), "btn_AssignEmployeeShift=Assign")));
        }
    }

    [Fact]
    public void Block_unblock_and_online_enrollment_queue_commands_for_the_selected_device_and_user()
    {
        string code = SiteFixture.UniqueName("9");
        Employee(code);
        string serial = SiteFixture.UniqueName("SN");
        int device = Id("insert into Devices(DeviceFName, DeviceSName, SerialNumber, DeviceModel, DeviceType, IsNonUsableDevice, CompanyId) values(@p0, @p0, @p0, 'Smart3', 'Smart3', 0, 1)", serial);
        Sql("insert into EmployeesBio(EmployeeCodeInDevice, EmployeeName, Privilege, DeviceId, BioVersion) values(@p0, 'Emp', '0', @p1, '9')", code, device);
        using (var b = Admin())
        {
            var page = b.Get("BlockUnblockUsersInDevice.aspx");
            b.Post(page, Select(page, "Grid_Device", serial), Select(page, "Grid_Users", code), "btn_Block=Block");
            Assert.True(Convert.ToInt32(Sql("select count(*) from DeviceCommands where SerialNumber=@p0 and Status='Pending'", serial)) > 0);

            var enroll = b.Get("UserOnlineEnrollment.aspx");
            var done = b.Post(enroll, Select(enroll, "Grid_Device", serial), Select(enroll, "Grid_Users", code), "drp_FP=6", "btn_Upload=Enroll");
            Assert.Contains("Command Submitted Successfully.", Alerts(done));
            Assert.Equal(1, Convert.ToInt32(Sql("select count(*) from DeviceCommands where SerialNumber=@p0 and Title=@p1", serial, "Enroll User " + code + " Fingerprint 6")));
        }
    }

    // ---- imports and exports ----

    [Fact]
    public void Login_details_are_imported_from_a_file_and_a_line_without_password_is_reported()
    {
        string code = SiteFixture.UniqueName("L");
        int emp = Employee(code);
        string login = SiteFixture.UniqueName("login");
        string file = "EmployeeCode,EmployeeName,Location,LoginName,LoginPassword\n" + code + ",Emp,," + login + ",Secret1\nX1,Emp,,nobody,\n";
        using (var b = Admin())
        {
            var page = b.Get("ImportEmployeeLoginDetails.aspx");
            var done = b.PostFile(page, "fleup_Path", "logins.csv", Encoding.UTF8.GetBytes(file), "btn_Import=Import");
            string alert = Alerts(done);
            Assert.Contains("Total 1 Records Imported Successfully", alert);
            Assert.Contains("LoginPassword cannot be blank EmployeeCode-X1", alert);
            Assert.Equal(login, Convert.ToString(Sql("select LoginName from Employees where EmployeeId=@p0", emp)));
        }
    }

    [Fact]
    public void Biometric_templates_are_imported_for_a_known_device_and_employee()
    {
        string code = SiteFixture.UniqueName("7");
        Employee(code);
        string serial = SiteFixture.UniqueName("SB");
        int device = Id("insert into Devices(DeviceFName, DeviceSName, SerialNumber, DeviceModel, IsNonUsableDevice, CompanyId) values(@p0, @p0, @p0, 'Smart3', 0, 1)", serial);
        string file = "EmployeeCode,EmployeeName,FID,BioType,SerialNumber,Template\n" + code + ",Emp," + "3,FP," + serial + ",QUJDREVG\n";
        using (var b = Admin())
        {
            var done = b.PostFile(b.Get("ImportEmployeeBios.aspx"), "fleup_Path", "bios.csv", Encoding.UTF8.GetBytes(file), "btn_Import=Import");
            Assert.Contains("Imported Successfully", Alerts(done));
            Assert.Equal(1, Convert.ToInt32(Sql("select count(*) from EmployeesBio where EmployeeCodeInDevice=@p0 and DeviceId=@p1", code, device)));
            Assert.Equal("QUJDREVG", Convert.ToString(Sql("select FingerPrint from UsersFP where EmployeeCodeInDevice=@p0 and FID=3", code)));
        }
    }

    [Fact]
    public void Biometric_templates_are_exported_for_the_device_of_the_employees_last_punch()
    {
        string code = SiteFixture.UniqueName("7"), serial = SiteFixture.UniqueName("SB");
        Employee(code);
        // the export reads every employee, each with an employment type and a location as the employee page saves them
        Sql("update Employees set EmployementType='0' where EmployementType is null or EmployementType=''; update Employees set Location='0' where Location is null");
        int device = Id("insert into Devices(DeviceFName, DeviceSName, SerialNumber, DeviceModel, IsNonUsableDevice, IsMEDevice, CompanyId) values(@p0, @p0, @p0, 'Smart3', 0, 0, 1)", serial);
        Sql("insert into UsersFP(EmployeeCodeInDevice, DeviceId, FID, BioType, FingerPrint) values(@p0, @p1, 3, 'FP', 'QUJDREVG')", code, device);
        MonthTable();
        Sql("insert into DeviceLogs_" + DateTime.Now.ToString("M_yyyy") + "(DeviceId, UserId, LogDate, Direction) values(@p0, @p1, @p2, 'in')", device, code, DateTime.Now.ToString("yyyy-MM-dd 00:01"));
        using (var b = Admin())
        {
            var csv = b.PostFile(b.Get("ImportEmployeeBios.aspx"), "fleup_Path", "", new byte[0], "btn_Export=Export");
            Assert.Contains(code + ",Emp " + code + ",3,FP," + serial + ",QUJDREVG,L" + code + ",", csv.Html);
        }
    }

    [Fact]
    public void Reporting_managers_are_exported_as_csv()
    {
        string code = SiteFixture.UniqueName("R"), manager = SiteFixture.UniqueName("B");
        int emp = Employee(code), boss = Employee(manager);
        Sql("insert into EmployeeReportingManagers(EmployeeId, ReportingManagerId, ManagerLevel) values(@p0, @p1, '1')", emp, boss);
        using (var b = Admin())
        {
            var csv = b.Get("Export_Reporting_Manager.aspx");
            Assert.Contains(code + ",Emp " + code + ",L" + code + "," + manager + ";,", csv.Html);
        }
    }

    [Fact]
    public void An_employee_is_added_in_the_employee_popup_and_a_missing_birth_date_is_refused()
    {
        string code = SiteFixture.UniqueName("N");
        int location = Id("insert into Locations(LocationName, LocationCode, IsActive) values(@p0, @p0, 1)", "L" + code);
        using (var b = Admin())
        {
            var form = b.Get("EditEmployeeDetails.aspx?EmployeeId=0");
            var fields = new[] { "txt_EmpCode=" + code, "txt_EmpName=New " + code, "txt_DeviceCode=" + code, "DTP_DOJ=2024-02-01", "DTP_DOC=2024-08-01",
                "rbtnlst_Gender=Female", "drp_EmployeeLocation=" + location, "drp_Status=Working", "btn_Save=Save" };
            Assert.Contains("Please enter valid Date of Birth.", Alerts(b.Post(form, fields)));
            var saved = b.Post(form, fields.Concat(new[] { "DTP_DOB=1990-03-04" }).ToArray());
            Assert.True(saved.Html.Contains("CloseAndRebind();"), Alerts(saved));
            Assert.Equal(1, Convert.ToInt32(Sql("select count(*) from Employees where EmployeeCode=@p0 and EmployeeName=@p1 and Gender='Female' and Location=@p2 and RecordStatus=1", code, "New " + code, location)));
        }
    }

    [Fact]
    public void An_employee_s_photo_is_saved_where_the_pages_show_it()
    {
        string code = SiteFixture.UniqueName("P");
        int location = Id("insert into Locations(LocationName, LocationCode, IsActive) values(@p0, @p0, 1)", "L" + code);
        byte[] png = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAQAAAAECAIAAAAmkwkpAAAAEElEQVR4nGP4z8AARwzEcQCukw/x0F8jngAAAABJRU5ErkJggg==");
        // the upgrade step SetRepositariesDBPath points the photo folder at the application's own; the tests ran it in their process, the site runs it in the site's
        object repository = Sql("select EmployeePhotoRepository from MasterSettings");
        Sql("update MasterSettings set EmployeePhotoRepository=@p0", System.IO.Path.Combine(DatabaseFixture.RepoRoot, "tests/out/site/") + "Employee Photos");
        try
        {
            using (var b = Admin())
            {
                var form = b.Get("EditEmployeeDetails.aspx?EmployeeId=0");
                var saved = b.PostFile(form, "dlFileName", "me.png", png, Part003And012Tests.Form(form, "txt_EmpCode=" + code, "txt_EmpName=Photo " + code, "txt_DeviceCode=" + code,
                    "DTP_DOJ=2024-02-01", "DTP_DOC=2024-08-01", "DTP_DOB=1990-03-04", "rbtnlst_Gender=Male", "drp_EmployeeLocation=" + location, "drp_Status=Working", "btn_Save=" + form.Input("btn_Save")));
                Assert.True(saved.Html.Contains("CloseAndRebind();"), Alerts(saved));
                Func<Page, HttpStatusCode> photo = p => b.Get(HttpUtility.HtmlDecode(Regex.Match(p.Html, "<img[^>]*id=\"PCB_Photo\"[^>]*src=\"([^\"]*)\"").Groups[1].Value)).Status;
                Assert.Equal(HttpStatusCode.OK, photo(saved));   // the img that the page shows, after the save and on opening the employee
                Assert.Equal(HttpStatusCode.OK, photo(b.Get("EditEmployeeDetails.aspx?EmployeeId=" + Sql("select EmployeeId from Employees where EmployeeCode=@p0", code))));
            }
        }
        finally { Sql("update MasterSettings set EmployeePhotoRepository=@p0", repository); }
    }

    [Fact]
    public void Lop_reversal_and_attendance_override_imports_report_an_unknown_employee_and_a_bad_date()
    {
        string nobody = SiteFixture.UniqueName("X");
        using (var b = Admin())
        {
            var lop = b.PostFile(b.Get("ImportEmployeeLOPReversal.aspx"), "fleup_Path", "lop.csv",
                Encoding.UTF8.GetBytes("EmployeeCode,EmployeeName,AttendanceDate,PayrollMonth,Status,Value\n" + nobody + ",N,2031-01-05,2031-01-01,A,1\n"), "btn_Import=Import");
            Assert.Contains("Employee " + nobody + " is not exists", Alerts(lop));

            var over = b.PostFile(b.Get("ImportEmployeeAttendanceOverride.aspx"), "fleup_Path", "override.csv",
                Encoding.UTF8.GetBytes("EmployeeCode,AttendanceDate,ShiftCode,InTime,OutTime,Status\n" + nobody + ",2031-01-05,GS,09:00,18:00,P\n"), "btn_Import=Import");
            Assert.Contains("Total 0  Entries Imported Successfully and below error occured", Alerts(over));
            Assert.Contains("Employee " + nobody + " is not exists", Alerts(over));

            var bad = b.PostFile(b.Get("ImportEmployeeAttendanceOverride.aspx"), "fleup_Path", "override.csv",
                Encoding.UTF8.GetBytes("EmployeeCode,AttendanceDate,ShiftCode,InTime,OutTime,Status\n" + nobody + ",05/01/2031,GS,09:00,18:00,P\n"), "btn_Import=Import");
            Assert.DoesNotContain("Imported Successfully", Alerts(bad));
        }
    }

    [Fact]
    public void Attendance_override_and_lop_reversal_imports_keep_a_shift_code_and_a_login_name_with_an_apostrophe()
    {
        string code = SiteFixture.UniqueName("O"), shift = "D'" + SiteFixture.UniqueName("s"), day = DateTime.Today.ToString("yyyy-MM-dd");
        int emp = Employee(code);
        Id("insert into Shifts(ShiftCode, ShiftName, BeginTime, EndTime, ShiftDuration, Break1, Break2, Break1BeginTime, Break1EndTime, Break2BeginTime, Break2EndTime, IsNonUsableShift, IsGeneralShift, RecordStatus, " +
            "Break1Duration, Break2Duration, ShiftType, PunchBeginDuration, PunchEndDuration, IsPunchBeginDuration, IsPunchEndDuration, IsGraceTimeApplicable, GraceTime, IsPartialDayApplicable, PartialDay, PartialDayBeginTime, PartialDayEndTime, " +
            "FlexiShiftDuration, FlexiShiftBreakDuration, IsFlexiShiftEndNextDay, FlexiShiftNextDayEndTime, IsPartialDay2Applicable, PartialDay2, HalfDay2Days) " +
            "values(@p0, @p0, '09:00', '18:00', 540, 0, 0, '00:00', '00:00', '00:00', '00:00', 0, 0, 1, 0, 0, 'Shift', 0, 0, 0, 0, 0, '0', 0, 'Sunday', '00:00', '00:00', 0, 0, 0, '00:00', 0, 'Sunday', '')", shift);
        object single = Sql("select IsSingleAttTable from MasterSettings");
        string table = single != DBNull.Value && Convert.ToBoolean(single) ? "AttendanceLogs" : "AttendanceLogs_" + DateTime.Today.ToString("M_yyyy");
        if (Convert.ToInt32(Sql("select count(*) from information_schema.tables where table_name=@p0", table)) == 0)
        {
            Upgrade.UseTestDatabase();
            new eTimeMate_Library.Data_Access_Layler.AttendanceLogDAL(null, null).CreateSQLServerTable(table, "");
        }
        Sql("insert into " + table + "(AttendanceDate, EmployeeId, ShiftId, Present, Absent, Status, StatusCode, WeeklyOff, Holiday, IsOnLeave, IsonSpecialOff, LeaveStatus, LeaveStatus2, " +
            "LateBy, EarlyBy, DailyLateLOP, DailyEarlyLOP, OverTime, OverTimeE, MissedOutPunch, PunchRecords, Duration, TotalDuration, ComplinFreeTotalDuration) " +
            "values(@p0, @p1, 1, 0, 1, 'A', 'A', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, '', 0, 0, 0)", DateTime.Today, emp);
        string login = "O'" + SiteFixture.UniqueName("h9");
        using (var b = new Browser(site, site.SignedIn(site.CreateUser(login, "Pass-1", true))))
        {
            var lop = b.PostFile(b.Get("ImportEmployeeLOPReversal.aspx"), "fleup_Path", "lop.csv",
                Encoding.UTF8.GetBytes("EmployeeCode,EmployeeName,AttendanceDate,PayrollMonth,Status,Value\n" + code + ",N," + day + "," + day + ",A,1\n"), "btn_Import=Import");
            Assert.Contains("Total 1  Entries Imported Successfully.", Alerts(lop));
            Assert.Equal(login, Convert.ToString(Sql("select LastUpdatedBy from EmployeeLOPReversalDetails where EmployeeId=@p0", emp)));

            var over = b.PostFile(b.Get("ImportEmployeeAttendanceOverride.aspx"), "fleup_Path", "override.csv",
                Encoding.UTF8.GetBytes("EmployeeCode,AttendanceDate,ShiftCode,InTime,OutTime,Status\n" + code + "," + day + "," + shift + ",09:00,18:00,P\n"), "btn_Import=Import");
            Assert.Contains("Total 1  Entries Imported Successfully.", Alerts(over));
            Assert.Equal(shift, Convert.ToString(Sql("select ExcelShiftCode from PreserveEmployeeAttendance where EmployeeId=@p0", emp)));
        }
    }

    [Fact]
    public void A_leave_type_history_lists_the_changes_of_that_leave_type_only()
    {
        string n = SiteFixture.UniqueName("LT");
        int mine = Id("insert into LeaveTypes(LeaveTypeName, LeaveTypeCode) values(@p0, @p0)", n);
        int other = Id("insert into LeaveTypes(LeaveTypeName, LeaveTypeCode) values(@p0, @p0)", n + "o");
        Sql("insert into LeaveTypeHistory(LeaveTypeId, LeaveTypeDetails, UpdatedOn) values(@p0, 'Carry forward 10', getdate())", mine);
        Sql("insert into LeaveTypeHistory(LeaveTypeId, LeaveTypeDetails, UpdatedOn) values(@p0, 'Carry forward 99', getdate())", other);
        using (var b = Admin())
        {
            var page = b.Get("LeaveTypeHistory.aspx?LeaveTypeId=" + mine);
            Assert.Contains("Carry forward 10", page.Html);
            Assert.DoesNotContain("Carry forward 99", page.Html);
        }
    }

    [Fact]
    public void Pending_approvals_list_an_applied_leave_refuse_it_without_balance_and_approve_a_loss_of_pay_leave()
    {
        string code = SiteFixture.UniqueName("A");
        int emp = Employee(code);
        Sql("update Employees set DOR='3000-01-01' where EmployeeId=@p0", emp);   // not resigned
        int leaveType = Id("insert into LeaveTypes(LeaveTypeName, LeaveTypeCode) values(@p0, @p0)", "LT" + code);
        Sql("insert into EmployeeLeaveEntries(EmployeeId, LeaveTypeId, LeaveDate, ToDate, LeaveStatus, LeaveApplicationStatus, ApplicableSession, AppliedDate, Remarks, LeaveAppliedBy) " +
            "values(@p0, @p1, @p2, @p2, 1, 'Applied', 'Full Day', @p2, 'family', 'Self')", emp, leaveType, DateTime.Today);
        using (var b = Admin())
        {
            var page = b.Get("PendingApproval.aspx");
            Assert.Matches(Regex.Escape(code) + "(?:(?!</tr>).)*family", page.Html);
            var approved = b.Post(page, Select(page, "Grid_PendingApproval", code), "btn_Approve=Approve");
            Assert.Contains("Leave balance is not sufficient. Available balance is 0.", Alerts(approved));
            Assert.Equal("Applied", Convert.ToString(Sql("select LeaveApplicationStatus from EmployeeLeaveEntries where EmployeeId=@p0", emp)));

            Sql("update LeaveTypes set IsLossOfPay=1 where LeaveTypeId=@p0", leaveType);   // needs no balance
            page = b.Get("PendingApproval.aspx");
            Assert.Contains("Leave Updated Successfully.", Alerts(b.Post(page, Select(page, "Grid_PendingApproval", code), "btn_Approve=Approve")));
            Assert.Equal("Approved", Convert.ToString(Sql("select LeaveApplicationStatus from EmployeeLeaveEntries where EmployeeId=@p0 and IsApproved=1", emp)));

            page = b.Get("PendingApproval.aspx");   // a month without a punch has no log table
            Assert.DoesNotMatch(Regex.Escape(code) + "(?:(?!</tr>).)*family", b.Post(page, Part003And012Tests.Form(page, "dtp_FromDate=2001-02-01", "dtp_ToDate=2001-02-28", "btn_Filter=" + page.Input("btn_Filter"))).Html);
        }
    }

    [Fact]
    public void Comp_off_accrual_requests_are_listed_and_one_deleted()
    {
        string code = SiteFixture.UniqueName("C");
        int emp = Employee(code);
        int request = Id("insert into EmployeeCompOffRequest(EmployeeId, WOP_HPDate, Reason, IsApproved) values(@p0, '2031-02-02', 'sunday shift', 0)", emp);
        using (var b = Admin())
        {
            var list = b.Get("EmployeesCompOffAccural.aspx");
            Assert.Matches(Regex.Escape(code) + "(?:(?!</tr>).)*sunday shift", list.Html);
            Assert.Contains("Employee Leave Entry Deleted Successfully.", Alerts(DeleteRow(b, list, "Grid_EmployeeCompOffAccrual", code)));
            Assert.Equal(0, Convert.ToInt32(Sql("select count(*) from EmployeeCompOffRequest where EmployeeCompOffRequestId=@p0", request)));
        }
    }

    // ---- licence and support tools ----

    [Fact]
    public void The_licence_key_page_shows_the_activation_code_and_refuses_a_key_that_does_not_validate()
    {
        using (var b = Admin())
        {
            object before = Sql("select LiecenceKey from MasterSettings");
            var page = b.Get("EditLicenseKey.aspx");
            Assert.Contains("Total Device-", page.Html);
            var refused = b.Post(page, "txt_LicenseKey=" + eTimeMate_Library.CommonFunction.Encrypt("0-0-0-0-12345-0"), "btn_Save=Save");
            Assert.DoesNotContain("License Key Updated Successfully.", Alerts(refused));
            Assert.Equal(Convert.ToString(before), Convert.ToString(Sql("select LiecenceKey from MasterSettings")));

            var tool = b.Post(b.Get("Decrypt.aspx"), "txt_Password=wrong", "txt_DecryptText=SGVsbG8=", "btn_ConvertByteToBase64=Bytes To Base64");
            Assert.DoesNotContain("Hello", tool.Html);
        }
    }

    // ---- monitors ----

    [Fact]
    public void The_punch_monitor_shows_todays_last_punch_of_an_employee()
    {
        MonthTable();
        string code = SiteFixture.UniqueName("6"), away = SiteFixture.UniqueName("6");
        int emp = Employee(code);
        int dept = Id("insert into Departments(DepartmentFName, DepartmentSName, RecordStatus) values(@p0, @p0, 1)", SiteFixture.UniqueName("D"));
        Sql("update Employees set DepartmentId=@p0 where EmployeeId in (@p1, @p2)", dept, emp, Employee(away));
        string table = "DeviceLogs_" + DateTime.Now.ToString("M_yyyy");
        Sql("insert into " + table + "(DeviceId, UserId, LogDate, Direction, DownloadDate) values(1, @p0, @p1, 'in', @p1)", code, DateTime.Today.AddHours(7).AddMinutes(13));
        using (var b = Admin())
        {
            var page = b.Get("PunchMonitor.aspx");
            Assert.Matches(Regex.Escape(code) + "(?:(?!</tr>).)*07:13", page.Html);
            // the status "Absent" lists the department's employees without a punch that day
            string absent = Regex.Match(page.Html, "<option value=\"([^\"]*)\">Absent</option>").Groups[1].Value;
            var list = b.Post(page, Part003And012Tests.Form(page, "drp_Department=" + dept, "drp_Status=" + absent, "btn_ShowRecords=" + page.Input("btn_ShowRecords")));
            Assert.Matches(Regex.Escape(away) + "(?:(?!</tr>).)*Not Present", list.Html);
            Assert.DoesNotContain(code, list.Html);
        }
    }

    /// <summary>Every page of the part answers an admin (the popups with their query string), and
    /// Main.aspx's menu links the part's screens into the content frame.</summary>
    [Fact]
    public void The_part_s_pages_open_and_the_menu_links_its_screens()
    {
        var pages = new[] { "Departments.aspx", "AddEditDepartmentDetails.aspx?DepartmentId=1", "AddEditDeviceTimeGroups.aspx?DeviceTimeGroupId=0",
            "AddEditEmploymentType.aspx?EmploymentTypeId=0", "AddEditShiftGroupDetails.aspx?ShiftGroupId=0", "AssignEmployeeMultiShift.aspx",
            "BlockUnblockUsersInDevice.aspx", "CustomHeaderText.aspx", "CustomizeStatusCodeSettings.aspx", "Decrypt.aspx",
            "EditEmployeeDetails.aspx?EmployeeId=0", "EditLicenseKey.aspx", "EmployeesCompOffAccural.aspx", "Export_Reporting_Manager.aspx",
            "ImportEmployeeAttendanceOverride.aspx", "ImportEmployeeBios.aspx", "ImportEmployeeLOPReversal.aspx", "ImportEmployeeLoginDetails.aspx",
            "LeaveTypeHistory.aspx?LeaveTypeId=1", "OptionSettings.aspx", "PendingApproval.aspx", "ProjectMaster.aspx", "PunchMonitor.aspx",
            "UserOnlineEnrollment.aspx", "_AddEditGrade.aspx?GradeId=0" };
        MonthTable();
        Employee(SiteFixture.UniqueName("P"));
        var failed = new StringBuilder();
        using (var c = site.SignedIn(site.CreateUser(SiteFixture.UniqueName("h9"), "Pass-1", true)))
            foreach (var p in pages)
            {
                var page = c.Get(p);
                if (page.Status != HttpStatusCode.OK)
                {
                    var m = Regex.Match(page.Html ?? "", "<!--(.*?)-->", RegexOptions.Singleline).Groups[1].Value;
                    failed.AppendLine("#### " + p + ": " + page.Status + " " + string.Join("\n", m.Split('\n').Where(l => !l.Contains("System.Web.UI.Control") && !l.Contains("wrapper")).Where(l => !l.Trim().StartsWith("at System.Data")).Take(12)));
                }
            }
        Assert.True(failed.Length == 0, failed.ToString());

        using (var c = site.SignedIn(site.CreateUser(SiteFixture.UniqueName("h9"), "Pass-1", true)))
        {
            string main = c.Get("Main.aspx").Html;
            foreach (var p in new[] { "Departments", "AssignEmployeeMultiShift", "OptionSettings", "BlockUnblockUsersInDevice", "UserOnlineEnrollment",
                "PendingApproval", "Export_Reporting_Manager", "ImportEmployeeLoginDetails", "CustomizeStatusCodeSettings", "EditLicenseKey", "PunchMonitor" })
                Assert.Contains(p + ".aspx", main);
        }
    }
}
