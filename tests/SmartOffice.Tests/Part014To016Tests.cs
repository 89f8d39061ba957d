using System;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using Xunit;
using static Part004BTests;
using Browser = Part004BTests.Browser;
using Page = Part004BTests.Page;

// 014's AddEditShiftRoster, the HRMS pages of 015 and 016's leave balance import/export
// and photo registration, through the started site, signed in behind the licence check, on rows
// made for the try.
[Collection("site")]
public class Part014To016Tests
{
    readonly SiteFixture site;
    public Part014To016Tests(SiteFixture site) { this.site = site; }

    // ---- helpers ----

    static int Count(string sql, params object[] args) { return Convert.ToInt32(Sql(sql, args)); }

    Browser Admin() { return new Browser(site, site.SignedIn(site.CreateUser(SiteFixture.UniqueName("h13"), "Pass-1", true))); }

    /// <summary>An employee of the default company, department and category, at a location of its own
    /// (the employee lists join Locations).</summary>
    static int Employee(string code)
    {
        int location = Id("insert into Locations(LocationName, LocationCode) values(@p0, @p0)", code);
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

    static string Alerts(Page page)
    {
        return string.Join(" | ", Regex.Matches(page.Html, "class=\"rwDialogText\"[^>]*>(.*?)</div>", RegexOptions.Singleline)
            .Cast<Match>().Select(m => HttpUtility.HtmlDecode(Regex.Replace(m.Groups[1].Value, "<[^>]+>", ""))));
    }

    /// <summary>The posted value (index) of the drop-down option with the given value.</summary>
    static string Option(Page page, string select, string value)
    {
        var list = Regex.Match(page.Html, "<select name=\"" + Regex.Escape(select) + "\".*?</select>", RegexOptions.Singleline).Value;
        var m = Regex.Match(list, "<option value=\"(\\d+)\" data-value=\"" + Regex.Escape(value) + "\"");
        return m.Success ? m.Groups[1].Value : value;
    }

    /// <summary>Opens the grid's insert form and saves it with the fields (names inside the form).</summary>
    static Page Insert(Browser b, string pageUrl, string grid, params string[] fields)
    {
        var form = b.Post(b.Get(pageUrl), "__EVENTTARGET=" + grid + "$ctl00$cmd$InitInsertButton");
        string f = grid + "$ctl00$ins$";
        return b.Post(form, fields.Select(x => f + x).Concat(new[] { f + "btn_Save=Save" }).ToArray());
    }

    /// <summary>Opens the edit form of the row showing the text and saves it with the fields.</summary>
    static Page Edit(Browser b, string pageUrl, string grid, string text, Func<Page, string, string[]> fields)
    {
        var list = b.Get(pageUrl);
        int row = Row(list, grid, text);
        var form = b.Post(list, "__EVENTTARGET=" + grid + "$ctl00$r" + row + "$EditButton");
        string f = grid + "$ctl00$e" + row + "$";
        return b.Post(form, fields(form, f).Select(x => f + x).Concat(new[] { f + "btn_Save=Save" }).ToArray());
    }

    static Page Delete(Browser b, string pageUrl, string grid, string text)
    {
        var list = b.Get(pageUrl);
        string button = grid + "$ctl00$r" + Row(list, grid, text) + "$btn_DeleteColumn";
        return b.Post(list, button + ".x=1", button + ".y=1");
    }

    // ---- 015: HRMS masters (inline add, edit, list, delete) ----

    [Fact]
    public void Customers_are_added_edited_listed_and_deleted()
    {
        string n = SiteFixture.UniqueName("Cust");
        using (var b = Admin())
        {
            Assert.Contains("Customer Added Successfully.", Alerts(Insert(b, "Customers.aspx", "Grid_Customer", "txt_Name=" + n, "txt_Description=first")));
            Assert.Equal(1, Count("select count(*) from Customers where CustomerName=@p0 and Description='first'", n));
            Assert.Contains("Customer Updated Successfully.", Alerts(Edit(b, "Customers.aspx", "Grid_Customer", n, (p, f) => new[] { "txt_Name=" + n, "txt_Description=second" })));
            Assert.Equal(1, Count("select count(*) from Customers where CustomerName=@p0 and Description='second'", n));
            var after = Delete(b, "Customers.aspx", "Grid_Customer", n);
            Assert.Contains("Customer Deleted Successfully.", Alerts(after));
            Assert.DoesNotContain(n, after.Html);
            Assert.Equal(0, Count("select count(*) from Customers where CustomerName=@p0", n));
        }
    }

    [Fact]
    public void Job_titles_are_added_edited_and_deleted()
    {
        string n = SiteFixture.UniqueName("JT");
        using (var b = Admin())
        {
            Assert.Contains("Added Successfully", Alerts(Insert(b, "JobTitles.aspx", "Grid_JobTitle", "txt_Name=" + n, "txt_Description=first")));
            Assert.Contains("Updated Successfully", Alerts(Edit(b, "JobTitles.aspx", "Grid_JobTitle", n, (p, f) => new[] { "txt_Name=" + n, "txt_Description=second" })));
            Assert.Equal(1, Count("select count(*) from JobTitles where JobTitleName=@p0 and Description='second'", n));
            Assert.Contains("Deleted Successfully", Alerts(Delete(b, "JobTitles.aspx", "Grid_JobTitle", n)));
            Assert.Equal(0, Count("select count(*) from JobTitles where JobTitleName=@p0", n));
        }
    }

    [Fact]
    public void Projects_are_added_for_a_customer_and_a_manager_edited_and_deleted()
    {
        string n = SiteFixture.UniqueName("Prj");
        int customer = Id("insert into Customers(CustomerName, Description) values(@p0, 'c')", SiteFixture.UniqueName("Cust"));
        int admin = Employee(SiteFixture.UniqueName("E"));
        using (var b = Admin())
        {
            var form = b.Post(b.Get("Projects.aspx"), "__EVENTTARGET=Grid_Project$ctl00$cmd$InitInsertButton");
            const string f = "Grid_Project$ctl00$ins$";
            var saved = b.Post(form, f + "drp_CustomerName=" + Option(form, f + "drp_CustomerName", customer.ToString()), f + "txt_Name=" + n,
                f + "drp_ProjectAdmin=" + Option(form, f + "drp_ProjectAdmin", admin.ToString()), f + "txt_Description=first", f + "btn_Save=Save");
            Assert.Contains("Project Added Successfully.", Alerts(saved));
            Assert.Equal(1, Count("select count(*) from Projects where ProjectName=@p0 and CustomerId=@p1 and ProjectAdminId=@p2", n, customer, admin));
            Assert.Contains("Updated Successfully", Alerts(Edit(b, "Projects.aspx", "Grid_Project", n, (p, e) => new[] {
                "drp_CustomerName=" + Option(p, e + "drp_CustomerName", customer.ToString()), "txt_Name=" + n,
                "drp_ProjectAdmin=" + Option(p, e + "drp_ProjectAdmin", admin.ToString()), "txt_Description=second" })));
            Assert.Equal(1, Count("select count(*) from Projects where ProjectName=@p0 and Description='second'", n));
            Assert.Contains("Deleted Successfully", Alerts(Delete(b, "Projects.aspx", "Grid_Project", n)));
            Assert.Equal(0, Count("select count(*) from Projects where ProjectName=@p0", n));
        }
    }

    [Fact]
    public void Vacancies_are_added_with_a_hiring_manager_edited_and_deleted_and_offer_no_add_edit_or_delete_to_a_user_without_those_rights()
    {
        string n = SiteFixture.UniqueName("Vac");
        int jobTitle = Id("insert into JobTitles(JobTitleName, Description) values(@p0, 'j')", SiteFixture.UniqueName("JT"));
        int manager = Employee(SiteFixture.UniqueName("E"));
        using (var b = Admin())
        {
            var form = b.Post(b.Get("Vacancies.aspx"), "__EVENTTARGET=Grid_Vacancy$ctl00$cmd$InitInsertButton");
            const string f = "Grid_Vacancy$ctl00$ins$";
            var saved = b.Post(form, f + "txt_Name=" + n, f + "drp_JobTitle=" + Option(form, f + "drp_JobTitle", jobTitle.ToString()),
                f + "drp_HiringManager=" + Option(form, f + "drp_HiringManager", manager.ToString()), f + "txt_NumberOfPosition=3",
                f + "txt_Description=first", f + "rbtn_Active=1", f + "btn_Save=Save");
            Assert.Contains("Vacancy Added Successfully.", Alerts(saved));
            Assert.Equal(1, Count("select count(*) from Vacancies where VacancyName=@p0 and JobTitleId=@p1 and HiringManagerId=@p2 and NumberOfPosition=3 and IsActive=1", n, jobTitle, manager));
            Assert.Contains(n, b.Get("Vacancies.aspx").Html);
            using (var h = new Browser(site, site.SignedIn(site.CreateUser(SiteFixture.UniqueName("h13"), "Pass-1", false))))
            {
                var list = h.Get("Vacancies.aspx");
                Assert.Contains(n, list.Html);
                Assert.DoesNotContain("InitInsertButton", list.Html);
                Assert.DoesNotContain("$EditButton", list.Html);
                Assert.DoesNotContain("$btn_DeleteColumn", list.Html);
            }
            Assert.Contains("Updated Successfully", Alerts(Edit(b, "Vacancies.aspx", "Grid_Vacancy", n, (p, e) => new[] {
                "txt_Name=" + n, "drp_JobTitle=" + Option(p, e + "drp_JobTitle", jobTitle.ToString()),
                "drp_HiringManager=" + Option(p, e + "drp_HiringManager", manager.ToString()), "txt_NumberOfPosition=5", "txt_Description=second", "rbtn_Active=1" })));
            Assert.Equal(1, Count("select count(*) from Vacancies where VacancyName=@p0 and NumberOfPosition=5", n));
            Assert.Contains("Deleted Successfully", Alerts(Delete(b, "Vacancies.aspx", "Grid_Vacancy", n)));
            Assert.Equal(0, Count("select count(*) from Vacancies where VacancyName=@p0", n));
        }
    }

    [Fact]
    public void Trainings_are_scheduled_edited_and_deleted()
    {
        string n = SiteFixture.UniqueName("Course");
        int coordinator = Employee(SiteFixture.UniqueName("E"));
        using (var b = Admin())
        {
            var form = b.Post(b.Get("Trainings.aspx"), "__EVENTTARGET=Grid_Training$ctl00$cmd$InitInsertButton");
            const string f = "Grid_Training$ctl00$ins$";
            var saved = b.Post(form, f + "txt_CourseName=" + n, f + "drp_Company=" + Option(form, f + "drp_Company", "1"), f + "drp_Status=Scheduled",
                f + "DTP_DateScheduled=2026-05-04", f + "dtp_BeginTime=2026-05-04 10:00", f + "drp_Coordinator=" + Option(form, f + "drp_Coordinator", coordinator.ToString()),
                f + "txt_Location=Hall 2", f + "txt_Description=first", f + "btn_Save=Save");
            Assert.Contains("Training Added Successfully.", Alerts(saved));
            Assert.Equal(1, Count("select count(*) from Training where CourseName=@p0 and CompanyId=1 and CoordinatorId=@p1 and Location='Hall 2' and DateSchedule='2026-05-04'", n, coordinator));
            Assert.Contains("Training Updated Successfully.", Alerts(Edit(b, "Trainings.aspx", "Grid_Training", n, (p, e) => new[] {
                "txt_CourseName=" + n, "drp_Company=" + Option(p, e + "drp_Company", "1"), "drp_Status=Completed", "DTP_DateScheduled=2026-05-04",
                "dtp_BeginTime=2026-05-04 10:00", "drp_Coordinator=" + Option(p, e + "drp_Coordinator", coordinator.ToString()), "txt_Location=Hall 3", "txt_Description=second" })));
            Assert.Equal(1, Count("select count(*) from Training where CourseName=@p0 and Status='Completed' and Location='Hall 3'", n));
            Assert.Contains("Training Deleted Successfully.", Alerts(Delete(b, "Trainings.aspx", "Grid_Training", n)));
            Assert.Equal(0, Count("select count(*) from Training where CourseName=@p0", n));
        }
    }

    [Fact]
    public void Candidates_are_added_with_a_resume_filtered_by_keyword_and_deleted()
    {
        string n = SiteFixture.UniqueName("Cand");
        int jobTitle = Id("insert into JobTitles(JobTitleName, Description) values(@p0, 'j')", SiteFixture.UniqueName("JT"));
        int manager = Employee(SiteFixture.UniqueName("E"));
        int vacancy = Id("insert into Vacancies(VacancyName, JobTitleId, HiringManagerId, NumberOfPosition, IsActive) values(@p0, @p1, @p2, 1, 1)", SiteFixture.UniqueName("Vac"), jobTitle, manager);
        using (var b = Admin())
        {
            var form = b.Post(b.Get("HRMS_Candidates.aspx"), "__EVENTTARGET=Grid_Candidate$ctl00$cmd$InitInsertButton");
            const string f = "Grid_Candidate$ctl00$ins$";
            var saved = b.PostFile(form, f + "dlFileName", "cv.docx", Encoding.UTF8.GetBytes("resume of " + n),
                f + "txt_Name=" + n, f + "drp_Vacancy=" + Option(form, f + "drp_Vacancy", vacancy.ToString()), f + "drp_Status=Shortlisted",
                f + "txt_City=Pune", f + "txt_MobileNumber=9000000002", f + "txt_eMail=c@example.org", f + "rbtn_MaritalStatus=Single",
                f + "txt_Keywords=kw" + n, f + "DTP_DateOfApplication=2026-04-01", f + "btn_Save=Save");
            Assert.Contains("Added Successfully", Alerts(saved));
            Assert.Equal(1, Count("select count(*) from Candidates where CandidateName=@p0 and VacancyId=@p1 and CandidateStatus='Shortlisted' and MaritialStatus='Single'", n, vacancy));

            var list = b.Get("HRMS_Candidates.aspx");
            var filtered = b.Post(list, "txt_Keywords=kw" + n, "btn_Filter=Filter");
            Assert.Contains(n, filtered.Html);
            Assert.DoesNotMatch("<tr id=\"Grid_Candidate_ctl00_r\\d+\"(?:(?!</tr>).)*?" + n, b.Post(list, "txt_Keywords=none" + n, "btn_Filter=Filter").Html);

            var download = b.Post(list, "__EVENTTARGET=Grid_Candidate$ctl00$r" + Row(list, "Grid_Candidate", n) + "$lnk_FileName");
            Assert.Equal("resume of " + n, download.Html);

            Assert.Contains("Deleted Successfully", Alerts(Delete(b, "HRMS_Candidates.aspx", "Grid_Candidate", n)));
            Assert.Equal(0, Count("select count(*) from Candidates where CandidateName=@p0", n));
        }
    }

    [Fact]
    public void Masters_refuse_an_empty_or_repeated_name_and_keep_rows_in_use()
    {
        string n = SiteFixture.UniqueName("Cust");
        int customer = Id("insert into Customers(CustomerName, Description) values(@p0, 'c')", n);
        Sql("insert into Projects(ProjectName, CustomerId, ProjectAdminId) values(@p0, @p1, 1)", SiteFixture.UniqueName("Prj"), customer);
        string jt = SiteFixture.UniqueName("JT");
        int jobTitle = Id("insert into JobTitles(JobTitleName, Description) values(@p0, 'j')", jt);
        int vacancy = Id("insert into Vacancies(VacancyName, JobTitleId, HiringManagerId, NumberOfPosition, IsActive) values(@p0, @p1, @p2, 1, 1)", SiteFixture.UniqueName("Vac"), jobTitle, Employee(SiteFixture.UniqueName("E")));
        Sql("insert into Candidates(CandidateName, VacancyId, DateOfApplication) values(@p0, @p1, '2026-01-01')", SiteFixture.UniqueName("Cand"), vacancy);
        using (var b = Admin())
        {
            Assert.Contains("Please enter the Customer name.", Alerts(Insert(b, "Customers.aspx", "Grid_Customer", "txt_Name=", "txt_Description=x")));
            Assert.Contains("Customer Name is already exists", Alerts(Insert(b, "Customers.aspx", "Grid_Customer", "txt_Name=" + n, "txt_Description=x")));
            Assert.Equal(1, Count("select count(*) from Customers where CustomerName=@p0", n));
            Assert.Contains("Projects exists for this Customer, You can not delete", Alerts(Delete(b, "Customers.aspx", "Grid_Customer", n)));
            Assert.Equal(1, Count("select count(*) from Customers where CustomerId=@p0", customer));
            Assert.Contains("already exists", Alerts(Insert(b, "JobTitles.aspx", "Grid_JobTitle", "txt_Name=" + jt, "txt_Description=x")));
            Assert.Contains("Candidates exists in this Vacancy, You can not delete", Alerts(Delete(b, "Vacancies.aspx", "Grid_Vacancy", jt)));
            Assert.Equal(1, Count("select count(*) from Vacancies where VacancyId=@p0", vacancy));
            Assert.Contains("Please enter the Course name.", Alerts(Insert(b, "Trainings.aspx", "Grid_Training", "txt_CourseName=", "DTP_DateScheduled=2026-05-04", "dtp_BeginTime=2026-05-04 10:00")));
        }
    }

    // ---- 015: time sheets and training participants ----

    [Fact]
    public void Time_sheets_and_their_hours_are_listed_and_hour_rows_added()
    {
        string code = SiteFixture.UniqueName("E");
        int emp = Employee(code);
        int sheet = Id("insert into EmployeesTimeSheet(EmployeeId, StartDate, EndDate) values(@p0, '2026-03-02', '2026-03-08')", emp);
        int customer = Id("insert into Customers(CustomerName) values(@p0)", SiteFixture.UniqueName("Cust"));
        string project = SiteFixture.UniqueName("Prj");
        int projectId = Id("insert into Projects(ProjectName, CustomerId, ProjectAdminId) values(@p0, @p1, @p2)", project, customer, emp);
        int activity = Id("insert into ProjectActivity(ActivityName, ProjectId) values('Coding', @p0)", projectId);
        Sql("insert into TimeSheetHours(EmployeesTimeSheetId, ProjectId, ProjectActivityId, MondayHour, TuesdayHour, WednesdayHour, ThursdayHour, FridayHour, SaturdayHour, SundayHour) values(@p0, @p1, @p2, 7.5, 8, 8, 8, 6, 0, 0)", sheet, projectId, activity);
        using (var b = Admin())
        {
            Assert.Matches(Regex.Escape(code) + "</td><td>Emp " + Regex.Escape(code), b.Get("HRMS_EmployeeTimeSheets.aspx").Html);
            var hours = b.Get("HRMS_EmployeeTimeSheetsHours.aspx");
            Assert.Matches(Regex.Escape(project) + "</td><td>Coding</td><td>7.5</td>", hours.Html);
            int rows = Regex.Matches(hours.Html, "<tr id=\"Grid_EmployeeTimeSheetHour_ctl00_r\\d+\"").Count;
            var added = b.Post(hours, "btn_AddRow=Add Row");
            Assert.Equal(rows + 1, Regex.Matches(added.Html, "<tr id=\"Grid_EmployeeTimeSheetHour_ctl00_r\\d+\"").Count);
        }
    }

    [Fact]
    public void Training_participants_are_listed_and_their_training_deleted()
    {
        string course = SiteFixture.UniqueName("Course");
        string code = SiteFixture.UniqueName("E");
        int emp = Employee(code);
        int training = Id("insert into Training(CourseName, CompanyId, CoordinatorId, Status) values(@p0, 1, @p1, 'Scheduled')", course, emp);
        Sql("insert into EmployeeTraining(EmployeeId, TrainingId, Status) values(@p0, @p1, 'Nominated')", emp, training);
        using (var b = Admin())
        {
            var list = b.Get("HRMS_ManageTrainingParticipant.aspx");
            Assert.Matches(Regex.Escape(course) + "</td><td>" + Regex.Escape(code), list.Html);
            Assert.Contains("Training Deleted Successfully.", Alerts(Delete(b, "HRMS_ManageTrainingParticipant.aspx", "Grid_EmployeeTraining", course)));
            Assert.Equal(0, Count("select count(*) from Training where TrainingId=@p0", training));
        }
    }

    // ---- 014: shift roster ----

    [Fact]
    public void A_weekly_shift_roster_is_saved_with_a_shift_per_day_and_its_weekly_offs()
    {
        string n = SiteFixture.UniqueName("Rost");
        using (var b = Admin())
        {
            var page = b.Get("AddEditShiftRoster.aspx");
            Assert.Contains("RadContextMenu_Shift", page.Html);
            var fields = new[] { "Monday", "Tuesday", "Wednesday", "Thursday", "Friday", "Saturday", "Sunday" }
                .Select(d => "drp_" + d + "=" + Option(page, "drp_" + d, "5")).ToList();
            fields.AddRange(new[] { "txt_RotationName=" + n, "dtp_BeginDay=2026-03-02", "dtp_EndDay=2026-03-15", "chk_WeeklyOff1=on", "drp_WeeklyOff1=Sunday",
                "RotationType=rbtn_Weekly", "btn_Save=Save" });
            var saved = b.Post(page, fields.ToArray());
            Assert.Contains("Shift Roster Saved Successfully.", saved.Html);
            int id = Convert.ToInt32(Sql("select ShiftRotationMasterId from ShiftRoster where ShiftRotationMasterName=@p0 and SHIFTROTATIONTYPE='Weekly' and MondayShiftId=5", n));
            // 14 days: the two Sundays are weekly offs (shift 1), the other twelve the general shift (5).
            Assert.Equal(2, Count("select count(*) from ShiftRosterShifts where ShiftRotationMasterId=@p0 and ShiftId=1", id));
            Assert.Equal(12, Count("select count(*) from ShiftRosterShifts where ShiftRotationMasterId=@p0 and ShiftId=5", id));

            var edit = b.Get("AddEditShiftRoster.aspx?ShiftRotationMasterId=" + id);
            Assert.Contains("value=\"" + n + "\"", edit.Html);
        }
    }

    [Fact]
    public void A_monthly_shift_roster_takes_the_shift_picked_for_the_selected_days()
    {
        string n = SiteFixture.UniqueName("Rost");
        using (var b = Admin())
        {
            var page = b.Get("AddEditShiftRoster.aspx");
            // the context menu's item "5:GS" (shift id 5, General Shift) on days 1 and 2 (row 0, Mon and Tue)
            var item = Regex.Match(page.Html, "RadContextMenu_Shift(?:'|&#39;),(?:'|&#39;)(\\d+)(?:'|&#39;)\\)\"[^>]*>(?:<[^>]+>)*5:GS<");
            Assert.True(item.Success, page.Html);
            var picked = b.Post(page, "__EVENTTARGET=RadContextMenu_Shift", "__EVENTARGUMENT=" + item.Groups[1].Value, "dg_Monthly$cells=0:Mon", "dg_Monthly$cells=0:Tue",
                "RotationType=rbtn_Monthly");   // a browser posts the checked radio button of the group
            Assert.Contains("01-GS", picked.Html);
            Assert.Contains("02-GS", picked.Html);
            var saved = b.Post(picked, "txt_RotationName=" + n, "dtp_BeginDay=2026-03-01", "dtp_EndDay=2026-04-30", "RotationType=rbtn_Monthly", "btn_Save=Save");
            Assert.Contains("Shift Roster Saved Successfully.", saved.Html);
            int id = Convert.ToInt32(Sql("select ShiftRotationMasterId from ShiftRoster where ShiftRotationMasterName=@p0 and SHIFTROTATIONTYPE='Monthly' and ShiftId1=5 and ShiftId2=5 and ShiftId3=0", n));
            // the pattern repeats each month: 1 and 2 March, 1 and 2 April
            Assert.Equal(4, Count("select count(*) from ShiftRosterShifts where ShiftRotationMasterId=@p0 and ShiftId=5", id));
            Assert.Equal(4, Count("select count(*) from ShiftRosterShifts where ShiftRotationMasterId=@p0", id));
        }
    }

    [Fact]
    public void A_daily_recursion_roster_with_the_first_and_fifth_slots_empty_gives_each_day_a_shift()
    {
        string n = SiteFixture.UniqueName("Rost");
        using (var b = Admin())
        {
            var page = b.Get("AddEditShiftRoster.aspx");
            // only slot 2 holds a shift (5); slot 1 and slot 5 are empty, so each day wraps round to slot 2
            var fields = Enumerable.Range(1, 5).Select(i => "drp_RecursionShift" + i + "=" + Option(page, "drp_RecursionShift" + i, i == 2 ? "5" : "0")).ToList();
            fields.AddRange(new[] { "txt_RotationName=" + n, "dtp_BeginDay=2026-03-02", "dtp_EndDay=2026-03-08", "RotationType=rbtn_RecursionShift",
                "txt_RecursionShiftInterval=1", "btn_Save=Save" });
            Assert.Contains("Shift Roster Saved Successfully.", b.Post(page, fields.ToArray()).Html);
            int id = Convert.ToInt32(Sql("select ShiftRotationMasterId from ShiftRoster where ShiftRotationMasterName=@p0 and SHIFTROTATIONTYPE='Recursive'", n));
            Assert.Equal(7, Count("select count(*) from ShiftRosterShifts where ShiftRotationMasterId=@p0 and ShiftId=5", id));
            Assert.Equal(7, Count("select count(*) from ShiftRosterShifts where ShiftRotationMasterId=@p0", id));
        }
    }

    [Fact]
    public void A_shift_roster_is_refused_when_it_ends_before_it_begins_or_repeats_a_name()
    {
        string n = SiteFixture.UniqueName("Rost");
        Sql("insert into ShiftRoster(ShiftRotationMasterName, SHIFTROTATIONTYPE, BeginDay, EndDay) values(@p0, 'Weekly', '2026-01-01', '2026-01-31')", n);
        using (var b = Admin())
        {
            var page = b.Get("AddEditShiftRoster.aspx");
            Assert.Contains("Begin Date should not be greater than End Date.", b.Post(page, "txt_RotationName=x" + n, "dtp_BeginDay=2026-03-15", "dtp_EndDay=2026-03-02", "RotationType=rbtn_Weekly", "btn_Save=Save").Html);
            Assert.Contains("Shift Roster is already exists", b.Post(page, "txt_RotationName=" + n, "dtp_BeginDay=2026-03-02", "dtp_EndDay=2026-03-03", "RotationType=rbtn_Weekly", "btn_Save=Save").Html);
            Assert.Equal(0, Count("select count(*) from ShiftRoster where ShiftRotationMasterName=@p0", "x" + n));
        }
    }

    // ---- 016 ----

    [Fact]
    public void Leave_balances_are_imported_from_a_file_and_exported()
    {
        string code = SiteFixture.UniqueName("E");
        int emp = Employee(code);
        string leaveCode = Convert.ToString(Sql("select LeaveTypeCode from LeaveTypes where LeaveTypeId=4"));
        using (var b = Admin())
        {
            Assert.Matches("href=\"[^\"]*ImportEmployeeLeaveBalance.aspx\" target=\"contentFrame\"", b.Get("Main.aspx").Html);
            var page = b.Get("ImportEmployeeLeaveBalance.aspx");
            string csv = "EmployeeCode,EmployeeName," + leaveCode + "\r\n" + code + ",Emp " + code + ",6.5\r\n";
            var imported = b.PostFile(page, "fleup_Path", "balances.csv", Encoding.UTF8.GetBytes(csv), "drp_Year=2026", "chk_IsOverride=on", "btn_Import=Import");
            Assert.Contains("Total 1 Employees Leave Balance Imported Successfully.", imported.Html);
            Assert.Equal(6.5, Convert.ToDouble(Sql("select sum(LeaveBalance) from EmployeesLeavesBalance where EmployeeId=@p0 and LeaveTypeId=4", emp)));

            var exported = b.Post(page, "drp_Year=2026", "btn_Export=Export");
            var file = Regex.Match(exported.Html, "window.location.href = 'Reports/ExcelExportReport.aspx'");
            Assert.True(file.Success, exported.Html);
            string dir = System.IO.Path.Combine(DatabaseFixture.RepoRoot, "tests/out/site/FileUpload_PostedFile");
            string latest = System.IO.Directory.GetFiles(dir, "EmployeeLeaveBalance_*.csv").OrderBy(System.IO.File.GetLastWriteTimeUtc).Last();
            Assert.Contains(code + ",Emp " + code + ",", System.IO.File.ReadAllText(latest));
        }
    }

    [Fact]
    public void Photos_are_queued_for_the_selected_devices_and_employees()
    {
        string code = SiteFixture.UniqueName("E");
        Employee(code);
        // the employee's photo, where the page looks for it (MasterSettings.EmployeePhotoRepository)
        string photos = System.IO.Path.Combine(Convert.ToString(Sql("select EmployeePhotoRepository from MasterSettings")), "Employee Photos");
        System.IO.Directory.CreateDirectory(photos);
        System.IO.File.WriteAllBytes(System.IO.Path.Combine(photos, code + ".jpg"), new byte[] { 0xFF, 0xD8, 0xFF, 0xD9 });
        string serial = SiteFixture.UniqueName("SN");
        Sql("insert into Devices(DeviceFName, DeviceSName, SerialNumber, DeviceDirection, IsNonUsableDevice, IsMEDevice, DeviceType) values(@p0, @p0, @p0, 'in', 0, 0, 'Attendance')", serial);
        using (var b = Admin())
        {
            Assert.Matches("href=\"[^\"]*PhotoRegistrationOnDevice.aspx\" target=\"contentFrame\"", b.Get("Main.aspx").Html);
            var page = b.Get("PhotoRegistrationOnDevice.aspx");
            // the list reads the page size's count of employees (top 50 first): the pager's 800
            var size = Regex.Match(page.Html, "<select name=\"(Grid_Users[^\"]*PageSizeComboBox)\"(?:(?!</select>).)*?<option value=\"(\\d+)\" data-value=\"800\"", RegexOptions.Singleline);
            page = b.Post(page, "__EVENTTARGET=" + size.Groups[1].Value, size.Groups[1].Value + "=" + size.Groups[2].Value);
            Assert.Contains(serial, page.Html);
            Assert.Contains(code, page.Html);
            var done = b.Post(page, "Grid_Device$sel=" + Row(page, "Grid_Device", serial), "Grid_Users$sel=" + Row(page, "Grid_Users", code),
                "btn_Upload=Upload Photos To Devices");
            Assert.Contains("User Uploaded Successfully.", Alerts(done));
            Assert.Equal(1, Count("select count(*) from DeviceCommands where SerialNumber=@p0 and Status='Pending' and DeviceCommand like @p1", serial, "DATA UPDATE USERINFO PIN=" + code + "%"));
            Assert.Equal(1, Count("select count(*) from DeviceCommands where SerialNumber=@p0 and DeviceCommand like @p1", serial, "DATA UPDATE BIOPHOTO PIN=" + code + "%Content=/9j/2Q==%"));
        }
    }

    /// <summary>Main.aspx (014): the menu links the report pages, masters and tools that were reached
    /// only at their URLs, the tool bar's New/Department and Recalculate Attendance link their pages,
    /// Employee Details (menu and tool bar) opens a new employee's form, and each link opens for an administrator.</summary>
    [Fact]
    public void The_main_menu_links_the_report_pages_masters_and_tools_and_each_opens()
    {
        var menuPages = new[] { "Reports/DailyAttendanceReport.aspx", "Reports/DailyDetailedStatusReport.aspx", "Reports/ClientCustomiseDailyAttendanceReport.aspx",
            "Reports/GeoDistanceBetweenInout.aspx", "Reports/MultiShiftDailyAttendanceReport.aspx", "Reports/MultiShiftPresentAbsentCountReport.aspx",
            "Reports/RandomCheckReport.aspx", "Reports/MonthlyAttendanceReport.aspx", "Reports/MonthlyAttendanceReportWithBranchZone.aspx",
            "Reports/MonthlyLatePunchingReport.aspx", "Reports/MultiShiftMonthlyReport.aspx", "Reports/ShiftRosterWiseMultiShiftReport.aspx",
            "Reports/AbnormalityReport.aspx", "Reports/ExportAttendanceLogsReport.aspx", "Reports/ExportDeviceLogsReport.aspx", "Reports/GenerateMemo.aspx",
            "Reports/Leave_ODFormatReport.aspx", "Reports/YearlySummaryReport.aspx", "AddEditCustomizeAttendance.aspx",
            "Grade.aspx", "Team.aspx", "ResignationReasons.aspx", "DefineWorkFlow.aspx", "AssignApproverEntries.aspx", "ESSconfiguration.aspx",
            "AddEmployeeTransfer.aspx", "AssignEmployeeProject.aspx", "EmployeesProjects.aspx", "ProjectMaster.aspx", "Customers.aspx", "JobTitles.aspx",
            "Projects.aspx", "Vacancies.aspx", "Trainings.aspx", "HRMS_Candidates.aspx", "HRMS_EmployeeTimeSheets.aspx", "HRMS_EmployeeTimeSheetsHours.aspx",
            "HRMS_ManageTrainingParticipant.aspx", "DepartmentsMultiShift.aspx", "MultiShiftShiftGroup.aspx", "AddEditLocationGroup.aspx",
            "DeviceUserChangePrivilege.aspx", "DropAttendanceLogsDeviceLogs.aspx", "SearchUserInDevices.aspx", "MismtachLeaveBalanceEmployees.aspx",
            "ImportEmployeeAttendanceOverride.aspx", "ImportEmployeeBios.aspx", "ImportEmployeeLOPReversal.aspx", "ImportHolidayList.aspx",
            "BackupAndRestoreDeviceLogs.aspx", "CheckMissedDeviceLogs.aspx", "CustomHeaderText.aspx", "SeprateEmployeeCode.aspx", "ExcellCellFormate.aspx",
            "TakeDatabaseBakcup.aspx", "RestoreBackUpDatabase.aspx", "Roles.aspx", "FooterDetails.aspx", "ReportingManagerReminder.aspx", "Support.aspx",
            "EditEmployeeDetails.aspx" };
        using (var c = site.SignedIn(site.CreateUser(SiteFixture.UniqueName("h21"), "Pass-1", true)))
        {
            string html = c.Get("Main.aspx").Html;
            int bar = html.IndexOf("id=\"mainToolBar\"");
            Func<string, string[]> links = part => Regex.Matches(part, "<a class=\"rmLink\" href=\"([^\"]*)\" target=\"contentFrame\"").Cast<Match>()
                .Select(m => HttpUtility.HtmlDecode(m.Groups[1].Value)).ToArray();
            string[] menu = links(html.Substring(0, bar)), toolBar = links(html.Substring(bar));
            Assert.Contains("Departments.aspx", toolBar);
            Assert.Contains("Reports/RecalculateAttendance.aspx", toolBar);
            Assert.Contains("EditEmployeeDetails.aspx?EmployeeId=0", menu);   // Employee Details: a new employee
            Assert.Contains("EditEmployeeDetails.aspx?EmployeeId=0", toolBar);
            var failed = new StringBuilder();
            foreach (var p in menuPages)
                foreach (var link in menu.Where(l => l.Split('?')[0] == p).DefaultIfEmpty(null))
                {
                    var page = link == null ? null : c.Get(link);
                    if (link == null || page != null && page.Status != System.Net.HttpStatusCode.OK) failed.AppendLine(p + ": " + (link == null ? "no menu item" : link + " " + page.Status));
                }
            Assert.True(failed.Length == 0, failed.ToString());
        }
    }
}
