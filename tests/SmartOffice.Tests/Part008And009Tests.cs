using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using Xunit;
using static Part004BTests;
using Browser = Part004BTests.Browser;
using Page = Part004BTests.Page;

// Parts 008 and 009: each job through the started site, signed in behind the licence
// check, on rows made for the try.
[Collection("site")]
public class Part008And009Tests
{
    readonly SiteFixture site;
    public Part008And009Tests(SiteFixture site) { this.site = site; }

    Browser Admin(out int userId) { userId = site.CreateUser(SiteFixture.UniqueName("h12"), "Pass-1", true); return new Browser(site, site.SignedIn(userId)); }
    Browser Admin() { int id; return Admin(out id); }

    /// <summary>An employee of the default company, department and category, at a location of its own.</summary>
    static int Employee(string code)
    {
        int location = Id("insert into Locations(LocationName, LocationCode, IsActive) values(@p0, @p0, 1)", "L" + code);
        return Id("insert into Employees(EmployeeName, EmployeeCode, EmployeeCodeInDevice, CompanyId, DepartmentId, CategoryId, Location, RecordStatus, Status, DOJ, Gender, ContactNo, StringCode, NumericCode) " +
            "values(@p0, @p1, @p1, 1, 1, 1, @p2, 1, 'Working', '2020-01-01', 'Male', '9000000001', '0', 0)", "Emp " + code, code, location);   // first in the employee lists' order
    }

    /// <summary>Index N of the grid row (id ..._rN) that shows the text.</summary>
    static int Row(Page page, string grid, string text)
    {
        var m = Regex.Match(page.Html, "<tr id=\"" + grid + "_ctl00_r(\\d+)\"(?:(?!</tr>).)*?" + Regex.Escape(text), RegexOptions.Singleline);
        Assert.True(m.Success, text + " not in " + grid);
        return int.Parse(m.Groups[1].Value);
    }

    static string Alerts(Page page)
    {
        return string.Join(" | ", Regex.Matches(page.Html, "class=\"rwDialogText\"[^>]*>(.*?)</div>", RegexOptions.Singleline)
            .Cast<Match>().Select(m => HttpUtility.HtmlDecode(Regex.Replace(m.Groups[1].Value, "<[^>]+>", ""))));
    }

    [Fact]
    public void Every_page_of_parts_008_and_009_opens_for_an_administrator()
    {
        using (var b = Admin())
            foreach (var page in new[] { "Location.aspx", "CanteenTimingMaster.aspx", "AddEditCanteenMenu.aspx?CanteenMenuId=0", "MailSettings.aspx",
                "FooterDetails.aspx", "ReportingManagerReminder.aspx", "SeprateEmployeeCode.aspx", "default2.aspx", "MultiShiftShiftGroup.aspx",
                "AppChangeLogs.aspx", "MobileMenuSettings.aspx", "DepartmentsMultiShift.aspx", "AssignEmployeeShift.aspx", "AssignEmployeeProject.aspx",
                "AddEmployeeTransfer.aspx", "BiometricsDeviceCommands.aspx", "DeviceOperationLogs.aspx", "SystemUsers.aspx", "TriggerEmployeeManualSMS.aspx",
                "DeviceUsers.aspx?DeviceId=0&SerialNumber=X&DeviceModel=Smart3", "DeviceUsersWithAttPhoto.aspx?DeviceId=0&SerialNumber=X&DeviceModel=Smart3&DeviceSeries=" })
                Assert.Contains("<form", b.Get(page).Html);
    }

    static Page Insert(Browser b, string page, string grid) { return b.Post(b.Get(page), "__EVENTTARGET=" + grid + "$ctl00$cmd$InitInsertButton"); }

    /// <summary>The list page on which the grid shows the text (follows the pager's Next link).</summary>
    static Page PageWith(Browser b, string path, string text)
    {
        var page = b.Get(path);
        for (int i = 0; i < 100 && !page.Html.Contains(text); i++)
        {
            var next = Regex.Match(page.Html, "__doPostBack\\(&#39;([^&]*\\$Next)&#39;");
            if (!next.Success) break;
            page = b.Post(page, "__EVENTTARGET=" + next.Groups[1].Value);
        }
        return page;
    }

    static Page DeleteRow(Browser b, Page page, string grid, string text)
    {
        string button = grid + "$ctl00$r" + Row(page, grid, text) + "$btn_DeleteColumn";
        return b.Post(page, button + ".x=1", button + ".y=1");
    }

    [Fact]
    public void Locations_are_added_edited_and_deleted_and_a_second_location_with_the_same_code_is_refused()
    {
        string n = SiteFixture.UniqueName("Loc"), code = SiteFixture.UniqueName("C");
        const string g = "Grid_LocationsName", f = g + "$ctl00$ins$";
        using (var b = Admin())
        {
            var saved = b.Post(Insert(b, "Location.aspx", g), f + "txt_LocationName=" + n, f + "txt_LocationCode=" + code, f + "txt_eMail=l@example.com",
                f + "txt_LocationLattitude=12.9", f + "txt_LocationLongitude=77.6", f + "txt_Radius=100", f + "txt_LocationFullAddress=Street 1", f + "chk_IsActive=on", f + "btn_Save=Save");
            Assert.Contains("Location Saved Successfully.", Alerts(saved));
            int id = Convert.ToInt32(Sql("select LocationId from Locations where LocationName=@p0 and LocationCode=@p1 and Radius='100' and IsActive=1", n, code));

            var list = PageWith(b, "Location.aspx", n);
            int r = Row(list, g, n);
            var edit = b.Post(list, "__EVENTTARGET=" + g + "$ctl00$r" + r + "$EditButton");
            string e = g + "$ctl00$e" + r + "$";
            Assert.Contains("Street 1", edit.Html);
            Assert.Contains("Location Saved Successfully.", Alerts(b.Post(edit, e + "txt_LocationName=" + n + "B", e + "txt_Radius=250", e + "btn_Save=Save")));
            Assert.Equal("250", Convert.ToString(Sql("select Radius from Locations where LocationId=@p0", id)));

            var twice = b.Post(Insert(b, "Location.aspx", g), f + "txt_LocationName=" + n + "X", f + "txt_LocationCode=" + code, f + "btn_Save=Save");
            Assert.Contains("Location Code already exists.", Alerts(twice));
            Assert.Equal(1, Convert.ToInt32(Sql("select count(*) from Locations where LocationCode=@p0", code)));

            Assert.Contains("Location Deleted Successfully.", Alerts(DeleteRow(b, PageWith(b, "Location.aspx", n + "B"), g, n + "B")));
            Assert.Equal(0, Convert.ToInt32(Sql("select count(*) from Locations where LocationId=@p0", id)));
        }
    }

    [Fact]
    public void A_canteen_menu_is_added_from_its_popup_and_a_canteen_timing_is_listed_and_deleted()
    {
        string n = SiteFixture.UniqueName("Menu");
        using (var b = Admin())
        {
            var popup = b.Get("AddEditCanteenMenu.aspx?CanteenMenuId=0");
            var refused = b.Post(popup, "txt_Name=" + n, "txt_Code=" + n, "txt_EmpContri=ten", "txt_EmprContri=5", "txt_WorkCode=7", "btn_Save=Save");
            Assert.Contains("should be a valid number", Alerts(refused), StringComparison.OrdinalIgnoreCase);
            Assert.Contains("value=\"ten\"", refused.Html);   // the input stays for the user to correct
            Assert.Contains("CloseAndRebind();", b.Post(popup, "txt_Name=" + n, "txt_Code=" + n, "txt_EmpContri=10", "txt_EmprContri=5", "txt_WorkCode=7", "btn_Save=Save").Html);
            int menuId = Convert.ToInt32(Sql("select CanteenMenuId from CanteenMenu where CanteenMenuName=@p0 and EmpContri=10 and EmprContri=5", n));
            Assert.Contains("value=\"" + n + "\"", b.Get("AddEditCanteenMenu.aspx?CanteenMenuId=" + menuId).Html);

            Sql("insert into CanteenTimings(CanteenTimingName, CanteenTimingShortName, BeginTime, EndTime, CanteenMenuId) values(@p0, 'L', '12:00', '14:00', @p1)", n + "T", menuId);
            var list = b.Get("CanteenTimingMaster.aspx");
            Assert.Contains(n + "T", list.Html);
            Assert.Contains("Canteen Timing Deleted Successfully.", Alerts(DeleteRow(b, list, "Grid_Canteen", n + "T")));
            Assert.Equal(0, Convert.ToInt32(Sql("select count(*) from CanteenTimings where CanteenTimingName=@p0", n + "T")));
        }
    }

    [Fact]
    public void System_users_are_added_with_a_company_and_deleted_but_not_without_a_company_nor_oneself()
    {
        string n = SiteFixture.UniqueName("su");
        const string g = "Grid_SystemUser", f = g + "$ctl00$ins$";
        int me;
        using (var b = Admin(out me))
        {
            var form = b.Post(b.Get("SystemUsers.aspx"), "__EVENTTARGET=" + g + "$ctl00$cmd$InitInsertButton");
            var fields = new List<string> { f + "txt_LoginName=" + n, f + "txt_Password=Secret-1", f + "txt_RoleName=Clerk", f + "btn_Save=Save" };
            Assert.Contains("Please select at least one company.", Alerts(b.Post(form, fields.ToArray())));
            fields.AddRange(Regex.Matches(form.Html, "name=\"(" + Regex.Escape(f) + "chklst_Companies\\$\\d+)\" value=\"(\\d+)\"").Cast<Match>().Select(m => m.Groups[1].Value + "=" + m.Groups[2].Value));
            Assert.Contains("Success", Alerts(b.Post(form, fields.ToArray())));
            int userId = Convert.ToInt32(Sql("select UserId from SystemUsers where LoginName=@p0 and RoleName='Clerk' and RecordStatus=1", n));
            Assert.True(Convert.ToInt32(Sql("select count(*) from UserCompanies where UserId=@p0", userId)) > 0);

            Assert.Contains("You cannot delete yourself.", Alerts(DeleteRow(b, PageWith(b, "SystemUsers.aspx", ">" + me + "<"), g, ">" + me + "<")));
            Assert.Contains("User Deleted Successfully.", Alerts(DeleteRow(b, PageWith(b, "SystemUsers.aspx", n), g, n)));
            Assert.Equal(0, Convert.ToInt32(Sql("select count(*) from SystemUsers where UserId=@p0 and RecordStatus=1", userId)));
        }
    }

    /// <summary>The fields under the prefix as a browser posts them: text boxes, and the checked boxes but the first one labelled off.</summary>
    static List<string> Form(Page page, string prefix, string off)
    {
        var fields = new List<string>();
        foreach (Match m in Regex.Matches(page.Html, "<input\\b([^>]*)>(?:<label for=\"[^\"]*\">([^<]*)</label>)?"))
        {
            Func<string, string> at = n => { var a = Regex.Match(m.Groups[1].Value, "\\b" + n + "=\"([^\"]*)\""); return a.Success ? HttpUtility.HtmlDecode(a.Groups[1].Value) : null; };
            if (at("name") == null || !at("name").StartsWith(prefix)) continue;
            if (at("type") == "text" || at("type") == "password") fields.Add(at("name") + "=" + at("value"));
            else if (at("type") == "checkbox" && at("checked") != null)
            {
                if (HttpUtility.HtmlDecode(m.Groups[2].Value) == off) off = null;
                else fields.Add(at("name") + "=" + (at("value") ?? "on"));
            }
        }
        return fields;
    }

    [Fact]
    public void A_system_users_permission_tree_is_drawn_once_and_its_save_keeps_each_permission_once_and_drops_a_removed_one()
    {
        string n = SiteFixture.UniqueName("su");
        const string g = "Grid_SystemUser";
        int user = site.CreateUser(n, "Pass-1", false, 2, 4);
        Sql("insert into UserCompanies(UserId, CompanyId) values(@p0, 1)", user);
        using (var b = Admin())
        {
            var list = PageWith(b, "SystemUsers.aspx", n);
            int r = Row(list, g, n);
            var edit = b.Post(list, "__EVENTTARGET=" + g + "$ctl00$r" + r + "$EditButton");
            Assert.Single(Regex.Matches(edit.Html, ">Permissions</label>").Cast<Match>());
            var fields = Form(edit, g + "$ctl00$e" + r + "$", Convert.ToString(Sql("select Permission from Permissions where PermissionId=4")));
            fields.Add(g + "$ctl00$e" + r + "$btn_Save=Save");
            Assert.Contains("User Saved Successfully.", Alerts(b.Post(edit, fields.ToArray())));
        }
        Assert.Equal(1, Convert.ToInt32(Sql("select count(*) from UserPermissions where UserId=@p0", user)));
        Assert.Equal(2, Convert.ToInt32(Sql("select PermissionId from UserPermissions where UserId=@p0", user)));
    }

    [Fact]
    public void Mail_settings_are_saved_and_the_test_mail_goes_to_that_SMTP_server()
    {
        using (var smtp = new SmtpStandIn())
        using (var b = Admin())
        {
            var page = b.Get("MailSettings.aspx");
            var saved = b.Post(page, "txt_SMTPServer=127.0.0.1", "txt_SMTPort=" + smtp.Port, "txt_UserName=office", "txt_Password=pw",
                "txt_FromMailId=office@example.com", "txt_DisplayName=Office", "btn_Save=Save");
            Assert.Contains("Mail Settings Updated Successfully.", Alerts(saved));
            Assert.Equal("127.0.0.1", Convert.ToString(Sql("select SMTPHost from MailDetails")));
            var sent = b.Post(b.Get("MailSettings.aspx"), "txt_ToeMailId=hr@example.com", "btn_Send=Send");
            Assert.Contains("Mail Sent Successfully", Alerts(sent).Replace(".", ""));
            Assert.Contains(smtp.Messages, m => m.Contains("hr@example.com") && m.Contains("Smart Office text Mail"));
        }
    }

    [Fact]
    public void A_manual_SMS_goes_to_each_selected_employee_through_the_SMS_gateway_setting()
    {
        string code = SiteFixture.UniqueName("M");
        int emp = Employee(code);
        Sql("update Employees set ContactNo='9111' where EmployeeId=@p0", emp);
        using (var gateway = new Gateway())
        using (var b = Admin())
        {
            Sql("update SMSSettings set SMSURL=@p0, UserName='u', SenderId=1, SMSPassword=@p1", gateway.Url + "?to=$$MobileNumber$$##text=$$MessageText$$", eTimeMate_Library.CommonFunction.Encrypt("p"));
            try
            {
                var page = b.Get("TriggerEmployeeManualSMS.aspx");
                string sel = "Grid_Employee$sel=" + Row(page, "Grid_Employee", code);
                Assert.Contains("Please select at least one checkbox", Alerts(b.Post(page, sel, "btn_SendSMS=Send SMS")));
                Assert.Contains("Please select at least one Employee.", Alerts(b.Post(page, "chk_Manual=on", "txt_ManualSMS=x", "btn_SendSMS=Send SMS")));
                b.Post(page, sel, "chk_Manual=on", "txt_ManualSMS=Hello $$EmployeeCode$$", "btn_SendSMS=Send SMS");
                Assert.Contains(gateway.Requests, q => q.Contains("to=9111") && q.Contains("Hello%20" + code));
            }
            finally { Sql("update SMSSettings set SMSURL=''"); }
        }
    }

    [Fact]
    public void A_shift_is_assigned_to_the_selected_employees_for_the_date_range_and_not_without_one()
    {
        string code = SiteFixture.UniqueName("S");
        int emp = Employee(code);
        using (var b = Admin())
        {
            var page = b.Get("AssignEmployeeShift.aspx");
            string[] form = { "drp_Shift=5", "dtp_FromDate=2026-02-02", "dtp_ToDate=2026-02-04", "btn_AssignEmployeeShift=" + page.Input("btn_AssignEmployeeShift") };
            Assert.Contains("Please select at least one", Alerts(b.Post(page, form)));
            var done = b.Post(page, form.Concat(new[] { "Grid_Employee$sel=" + Row(page, "Grid_Employee", code) }).ToArray());
            Assert.Contains("Assigned Successfully.", Alerts(done));
            Assert.Equal(1, Convert.ToInt32(Sql("select count(*) from EmployeeShift where EmployeeId=@p0 and ShiftId=5", emp)));
        }
    }

    [Fact]
    public void Queued_device_commands_are_listed_by_date_and_the_selected_ones_deleted()
    {
        string serial = SiteFixture.UniqueName("SN");
        Sql("insert into Devices(DeviceSName, SerialNumber) values(@p0, @p0)", serial);   // the list shows the commands of known devices
        Sql("insert into DeviceCommands(Title, DeviceCommand, SerialNumber, Status, CreationDate, ExecutionDate) values('Reboot ' + @p0, 'REBOOT', @p0, 'Pending', @p1, '1900-01-01')", serial, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
        using (var b = Admin())
        {
            string today = DateTime.Now.ToString("yyyy-MM-dd");
            var list = b.Post(b.Get("BiometricsDeviceCommands.aspx"), "dtp_FromDate=" + today, "dtp_ToDate=" + today, "btn_Filter=Filter");
            Assert.Contains("Reboot " + serial, list.Html);
            var deleted = b.Post(list, "dtp_FromDate=" + today, "dtp_ToDate=" + today, "Grid_DeviceCommand$sel=" + Row(list, "Grid_DeviceCommand", serial), "btn_DeleteSelected=Remove Selected");
            Assert.Contains("1 Device Commands Deleted Successfully.", Alerts(deleted));
            Assert.Equal(0, Convert.ToInt32(Sql("select count(*) from DeviceCommands where SerialNumber=@p0", serial)));
        }
    }

    [Fact]
    public void A_devices_users_are_listed_and_deleting_the_selected_ones_queues_the_devices_delete_command()
    {
        string code = SiteFixture.UniqueName("D");
        int device = 20000 + new Random().Next(10000);
        Employee(code);
        Sql("update Employees set DOB='1990-01-01', DOC='2020-01-01', DOR='3000-01-01' where EmployeeCodeInDevice=@p0", code);   // the photo page reads the dates
        Sql("insert into EmployeesBio(EmployeeCodeInDevice, DeviceId, Privilege, CardNumber, BioPassword, EmployeeName) values(@p0, @p1, 0, '778899', '', 'Dev name')", code, device);
        using (var b = Admin())
        {
            var list = b.Get("DeviceUsers.aspx?DeviceId=" + device + "&SerialNumber=SN" + device + "&DeviceModel=Smart3");
            Assert.Contains("778899", list.Html);
            Assert.Contains("Emp " + code, list.Html);
            Assert.Contains("778899", b.Get("DeviceUsersWithAttPhoto.aspx?DeviceId=" + device + "&SerialNumber=SN" + device + "&DeviceModel=Smart3&DeviceSeries=").Html);
            var sent = b.Post(list, "Grid_Users$sel=" + Row(list, "Grid_Users", code), "__EVENTTARGET=Grid_Users$ctl00$cmd$lnk_Delete");
            Assert.Contains("Command has been submitted to Device Successfully.", Alerts(sent));
            Assert.Equal(1, Convert.ToInt32(Sql("select count(*) from DeviceCommands where SerialNumber=@p0 and Status='Pending' and Title like '%' + @p1", "SN" + device, code)));
        }
    }

    [Fact]
    public void The_settings_pages_save_what_they_show()
    {
        string n = SiteFixture.UniqueName("set");
        using (var b = Admin())
        {
            Assert.Contains("Reminder Settings Updated Successfully.", Alerts(b.Post(b.Get("ReportingManagerReminder.aspx"),
                "txt_ReminderSubject=" + n, "txt_ReminderBody=Pending approvals", "txt_ReminderSignature=HR", "btn_Save=Save")));
            Assert.Equal(n, Convert.ToString(Sql("select ManagerReminderSubject from ManagerReminderSettings")));
            Assert.Contains("value=\"" + n + "\"", b.Get("ReportingManagerReminder.aspx").Html);

            var footer = b.Get("FooterDetails.aspx");   // its web site and contact links are posted back with the form
            Assert.Contains("Vendor Details Changed Successfully.", Alerts(b.Post(footer, Part003And012Tests.Form(footer, "txt_CompanyName=" + n, "btn_Save=" + footer.Input("btn_Save")))));
            Assert.Contains("value=\"" + n + "\"", b.Get("FooterDetails.aspx").Html);

            int blank = Employee(n);   // Fill Blank Location gives an employee without one the None location
            Sql("update Employees set Location=null where EmployeeId=@p0", blank);
            var tools = b.Get("SeprateEmployeeCode.aspx");
            Assert.Equal("Updated Successfully.", Regex.Match(b.Post(tools, "btn_FillBlankLocation=" + tools.Input("btn_FillBlankLocation")).Html, "id=\"lbl_Message\">([^<]*)<").Groups[1].Value.TrimEnd('.') + ".");
            Assert.Equal(Convert.ToString(Sql("select LocationId from Locations where LocationCode='None'")), Convert.ToString(Sql("select Location from Employees where EmployeeId=@p0", blank)));
        }
    }

    [Fact]
    public void Multi_shifts_are_assigned_to_a_department_for_each_day_and_deleted()
    {
        string n = SiteFixture.UniqueName("MS");
        int shift = Id("insert into MultiShifts(MultiShiftCode, MultiShiftName, MultiShiftBeginTime, MultiShiftEndTime, RecordStatus) values(@p0, @p0, '09:00', '13:00', 1)", n);
        const string g = "Grid_DepartmentMultiShift", f = g + "$ctl00$ins$";
        using (var b = Admin())
        {
            var form = b.Post(b.Get("DepartmentsMultiShift.aspx"), "__EVENTTARGET=" + g + "$ctl00$cmd$InitInsertButton");
            var fields = new List<string> { f + "drp_Department=1", f + "DTP_FromDate=2026-03-02", f + "DTP_ToDate=2026-03-03", f + "btn_Save=Save" };
            for (int i = 1; i <= 9; i++) fields.Add(f + "drp_Shift" + i + "=" + shift);
            Assert.Contains("Department Multi Shift Assigned Successfully.", Alerts(b.Post(form, fields.ToArray())));
            Assert.Equal(2, Convert.ToInt32(Sql("select count(*) from MultiShiftDepartmentShift where DepartmentId=1 and MultiShiftId1=@p0 and MultiShiftId9=@p0", shift)));

            var list = b.Get("DepartmentsMultiShift.aspx");
            Assert.Contains("Department Multi Shift Deleted Successfully.", Alerts(DeleteRow(b, list, g, n)));
            Assert.Equal(1, Convert.ToInt32(Sql("select count(*) from MultiShiftDepartmentShift where MultiShiftId1=@p0", shift)));
        }
    }

    [Fact]
    public void Selected_employees_get_a_project_for_the_date_range()
    {
        string code = SiteFixture.UniqueName("P");
        int emp = Employee(code);
        int project = Id("insert into AttProjects(ProjectCode, ProjectName) values(@p0, @p0)", "Prj " + code);
        using (var b = Admin())
        {
            var page = b.Get("AssignEmployeeProject.aspx");
            var done = b.Post(page, "drp_Project=" + project, "dtp_FromDate=2026-04-01", "dtp_ToDate=2026-04-30", "Grid_Employee$sel=" + Row(page, "Grid_Employee", code), "btn_AssignEmployeeProject=" + page.Input("btn_AssignEmployeeProject"));
            Assert.Contains("Assigned Successfully.", Alerts(done));
            Assert.Equal(1, Convert.ToInt32(Sql("select count(*) from EmployeeProjects where EmployeeId=@p0 and ProjectId=@p1", emp, project)));
        }
    }

    [Fact]
    public void An_employee_is_transferred_from_the_popup_and_the_transfer_is_recorded()
    {
        string code = SiteFixture.UniqueName("T");
        int emp = Employee(code);
        int location = Id("insert into Locations(LocationName, LocationCode, IsActive) values(@p0, @p0, 1)", "New " + code);
        using (var b = Admin())
        {
            var found = b.Post(b.Get("AddEmployeeTransfer.aspx"), "cmb_Employees$text=" + code);
            string option = Regex.Match(found.Html, "<option value=\"(\\d+)\" data-value=\"" + emp + "\"").Groups[1].Value;
            var picked = b.Post(found, "cmb_Employees$text=" + code, "cmb_Employees=" + option);
            var done = b.Post(picked, "cmb_Employees$text=" + code, "cmb_Employees=" + option, "cmb_Company=1", "cmb_Category=1", "cmb_Department=1",
                "cmb_Location=" + location, "dtp_RadDatePicker=2026-05-01", "btn_Change=Transfer");
            Assert.Contains("CloseAndRebind();", done.Html);
            Assert.True(Convert.ToInt32(Sql("select count(*) from EmployeeTransfer where EmployeeId=@p0", emp)) > 0);
            Assert.Equal(location.ToString(), Convert.ToString(Sql("select Location from Employees where EmployeeId=@p0", emp)));
        }
    }

    [Fact]
    public void Multi_shift_groups_are_listed_and_one_in_use_is_not_deleted()
    {
        string n = SiteFixture.UniqueName("G");
        int group = Id("insert into MultiShiftGroups(MultiShiftGroupSName, MultiShiftGroupFName, ShiftIds) values(@p0, @p0, ',1,')", n);
        int used = Id("insert into MultiShiftGroups(MultiShiftGroupSName, MultiShiftGroupFName, ShiftIds) values(@p0, @p0, ',1,')", n + "U");
        Sql("update Employees set MultiShiftGroupId=@p0 where EmployeeId=@p1", used, Employee(SiteFixture.UniqueName("G")));
        using (var b = Admin())
        {
            Assert.Contains("Employees exists in this MultiShiftGroup", Alerts(DeleteRow(b, b.Get("MultiShiftShiftGroup.aspx"), "Grid_EmployeeShiftGroup", n + "U")));
            Assert.Contains("MultiShiftGroup Deleted Successfully.", Alerts(DeleteRow(b, b.Get("MultiShiftShiftGroup.aspx"), "Grid_EmployeeShiftGroup", ">" + n + "<")));
            Assert.Equal(0, Convert.ToInt32(Sql("select count(*) from MultiShiftGroups where MultiShiftGroupId=@p0", group)));
            Assert.Equal(1, Convert.ToInt32(Sql("select count(*) from MultiShiftGroups where MultiShiftGroupId=@p0", used)));
        }
    }

    [Fact]
    public void The_application_change_log_lists_the_entries_of_the_chosen_days()
    {
        string n = SiteFixture.UniqueName("chg");
        Sql("insert into AppChangeLog(ChangeDate, Message, ModifiedBy, IPAddress) values('2026-01-15 10:00', @p0, 'admin', '127.0.0.1')", n);
        using (var b = Admin())
        {
            var page = b.Get("AppChangeLogs.aspx");
            Assert.Contains(n, b.Post(page, "dtp_FromDate=2026-01-15", "dtp_ToDate=2026-01-15", "btn_Filter=Filter").Html);
            Assert.DoesNotContain(n, b.Post(page, "dtp_FromDate=2026-01-16", "dtp_ToDate=2026-01-20", "btn_Filter=Filter").Html);
        }
    }

    [Fact]
    public void A_punch_is_moved_and_approved_from_its_edit_popup()
    {
        string code = SiteFixture.UniqueName("E");
        Employee(code);
        Upgrade.UseTestDatabase();
        if (Convert.ToInt32(Sql("select count(*) from information_schema.tables where table_name='DeviceLogs_7_2019'")) == 0)
            new eTimeMate_Library.Data_Access_Layler.DeviceDAL(new eTimeMate_Library.ClassObj.TenantDbContext(), new eTimeMate_Library.ClassObj.SystemUser { IsAdmin = 1 }).CreateDeviceLogsTableSQLAndMSAccess("DeviceLogs_7_2019");
        Sql("insert into DeviceLogs_7_2019(DeviceId, UserId, LogDate, Direction, AttDirection, WorkCode, IsApproved) values(1, @p0, '2019-07-10 09:00', 'in', 'in', '0', 0)", code);
        using (var b = Admin())
        {
            var popup = b.Get("EditEmployeeDeviceLogs.aspx?UserId=" + code + "&LogDate=2019-07-10 09:00:00");
            Assert.Contains("value=\"" + code + "\"", popup.Html);
            var saved = b.Post(popup, "dtp_LogDate=2019-07-10 09:30", "drp_LogDirection=out", "mtxt_Workcode=3", "chk_IsApproved=on", "btn_Save=Save");
            Assert.Contains("CloseAndRebind();", saved.Html);
            Assert.Equal(0, Convert.ToInt32(Sql("select count(*) from DeviceLogs_7_2019 where UserId=@p0 and LogDate='2019-07-10 09:00'", code)));
            Assert.Equal(1, Convert.ToInt32(Sql("select count(*) from DeviceLogs_7_2019 where UserId=@p0 and LogDate='2019-07-10 09:30' and AttDirection='out' and IsApproved=1", code)));
        }
    }

    // ---- stand-ins that keep what they receive ----

    /// <summary>An SMTP server on 127.0.0.1 that accepts every message and keeps its envelope and data.</summary>
    internal sealed class SmtpStandIn : IDisposable
    {
        // a port the page's Int16 port field takes
        public readonly int Port = SiteFixture.Port + 2200;
        readonly TcpListener listener;
        public readonly List<string> Messages = new List<string>();

        public SmtpStandIn()
        {
            listener = new TcpListener(IPAddress.Loopback, Port);
            listener.Start();
            new Thread(() =>
            {
                try
                {
                    while (true)
                        using (var c = listener.AcceptTcpClient())
                        using (var s = c.GetStream())
                        using (var r = new System.IO.StreamReader(s))
                        using (var w = new System.IO.StreamWriter(s) { AutoFlush = true, NewLine = "\r\n" })
                        {
                            var text = new System.Text.StringBuilder();
                            w.WriteLine("220 standin");
                            for (string line; (line = r.ReadLine()) != null;)
                            {
                                text.AppendLine(line);
                                if (line.StartsWith("DATA")) { w.WriteLine("354 go on"); for (string d; (d = r.ReadLine()) != null && d != ".";) text.AppendLine(d); }
                                if (line.StartsWith("QUIT")) { w.WriteLine("221 bye"); break; }
                                w.WriteLine("250 OK");
                            }
                            lock (Messages) Messages.Add(text.ToString());
                        }
                }
                catch (Exception) { }
            }) { IsBackground = true }.Start();
        }

        public void Dispose() { listener.Stop(); }
    }

    /// <summary>The SMS gateway: answers "OK" and keeps each request's query string.</summary>
    sealed class Gateway : IDisposable
    {
        readonly HttpListener listener = new HttpListener();
        public readonly List<string> Requests = new List<string>();
        public readonly string Url = "http://127.0.0.1:" + (SiteFixture.Port + 2100) + "/sms";

        public Gateway()
        {
            listener.Prefixes.Add("http://127.0.0.1:" + (SiteFixture.Port + 2100) + "/");
            listener.Start();
            new Thread(() =>
            {
                try
                {
                    while (listener.IsListening)
                    {
                        var ctx = listener.GetContext();
                        lock (Requests) Requests.Add(ctx.Request.Url.Query);
                        ctx.Response.OutputStream.Write(new byte[] { 79, 75 }, 0, 2);
                        ctx.Response.Close();
                    }
                }
                catch (Exception) { }
            }) { IsBackground = true }.Start();
        }

        public void Dispose() { listener.Stop(); }
    }
}
