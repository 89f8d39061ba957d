using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using Xunit;
using static Part004BTests;
using Browser = Part004BTests.Browser;
using Page = Part004BTests.Page;

// Issue 11, part 010's client-customised daily report and attendance-log export format: each job
// through the started site, signed in behind the licence check, on rows made for the try.
[Collection("site")]
public class Part010ReportTests : IDisposable
{
    readonly SiteFixture site;
    readonly List<Action> undo = new List<Action>();
    readonly string tag = new Random().Next(100000, 999999).ToString();
    static readonly DateTime Day = DateTime.Today.AddDays(-1);

    public Part010ReportTests(SiteFixture site) { this.site = site; }

    public void Dispose() { for (int i = undo.Count - 1; i >= 0; i--) try { undo[i](); } catch { } }

    Browser Admin() => new Browser(site, site.SignedIn(site.CreateUser(SiteFixture.UniqueName("h11c"), "Pass-1", true)));

    static string Message(Page page) => HttpUtility.HtmlDecode(Regex.Match(page.Html, "<span id=\"lbl_Message\">(.*?)</span>", RegexOptions.Singleline).Groups[1].Value);

    static string AttendanceTable() =>
        Convert.ToBoolean(Sql("select IsSingleAttTable from MasterSettings") is DBNull ? 0 : Sql("select IsSingleAttTable from MasterSettings")) ? "AttendanceLogs" : "AttendanceLogs_" + Day.ToString("M_yyyy");

    /// <summary>An employee (the "None" designation, grade, team ...) present on Day 09:00-18:00 in the general
    /// shift at a device of its own, its attendance row as the calculation writes it (as in ReportTests).</summary>
    string PresentEmployee()
    {
        var none = new DeviceDAL(new TenantDbContext(), new SystemUser { IsAdmin = 1 });
        string code = "92" + tag;
        int employee = Id("insert into Employees(EmployeeName,EmployeeCode,EmployeeCodeInDevice,StringCode,NumericCode,CompanyId,DepartmentId,CategoryId,Status,Gender,DOJ,DOR,DOC,DOB," +
            "Designation,Grade,Team,EmployementType,Location,ShiftType,ShiftRotationMasterId,ReportTo,RecordStatus) " +
            "values(@p0,@p1,@p1,'',@p1,1,1,1,'Working','Male','1900-01-01','3000-01-01','1900-01-01','1900-01-01',@p2,@p3,@p4,@p5,@p6,'Single Shift in a Day',0,-1,1)",
            "Client " + tag, code, none.GetNoneDesignationId().ToString(), none.GetNoneGradeId().ToString(), none.GetNoneTeamId().ToString(),
            none.GetNoneEmploymentTypeId().ToString(), none.GetNoneLocationId().ToString());
        undo.Add(() => Sql("delete from Employees where EmployeeId=@p0", employee));
        int device = Id("insert into Devices(DeviceFName,DeviceSName,SerialNumber,DeviceDirection,DeviceType,ConnectionType,DeviceLocation,CompanyId,IsMEDevice,IsNonUsableDevice,DeviceModel,LastPing) " +
            "values(@p0,@p0,@p0,'System Direction(In\\Out Device)','Attendance','Push','0',1,0,0,'Smart3',@p1)", "CCR" + tag, DateTime.Now);
        undo.Add(() => Sql("delete from Devices where DeviceId=@p0", device));
        string table = AttendanceTable();
        if (Convert.ToInt32(Sql("select count(*) from INFORMATION_SCHEMA.TABLES where TABLE_NAME=@p0", table)) == 0)
            new AttendanceLogDAL(new TenantDbContext(), new SystemUser { IsAdmin = 1 }).CreateSQLServerTable(table, "");
        Sql("insert into " + table + "(LeaveTypeId, AttendanceDate, EmployeeId, InDeviceId, OutDeviceId, ShiftId, Present, Absent, Status, StatusCode, WeeklyOff, Holiday, IsOnLeave, IsOnCompOff, IsOnRestrictedHoliday, IsonSpecialOff, LeaveStatus, LeaveStatus2, " +
            "LateBy, EarlyBy, DailyLateLOP, DailyEarlyLOP, OverTime, OverTimeE, MissedOutPunch, InTime, OutTime, BeginTime, EndTime, PunchRecords, ReportPunchRecords, Duration, TotalDuration, TotalDurationInHHMM, OverTimeHHMM, LateGoingInHHMM, EarlyComingInHHMM) " +
            "values(0, @p0, @p1, @p2, @p2, 5, 1, 0, 'Present', 'P', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, '08:45', '18:00', '09:00', '18:00', '08:45(in),18:00(out)', '08:45,18:00', 555, 555, '09:15', '00:00', '00:00', '00:15')",
            Day, employee, device);
        undo.Add(() => Sql("delete from " + table + " where EmployeeId=@p0", employee));
        return code;
    }

    [Fact]
    public void The_client_customised_daily_report_lists_the_present_day_for_the_viewer()
    {
        string code = PresentEmployee();
        using (var b = Admin())
        {
            var done = b.Post(b.Get("Reports/ClientCustomiseDailyAttendanceReport.aspx?ReportType=Daily Indiviual Attendance"), "dtp_FromDate=" + Day.ToString("yyyy-MM-dd"),
                "dtp_ToDate=" + Day.ToString("yyyy-MM-dd"), "drp_ReportType=Daily Indiviual Attendance", "chk_FilterEmployee=on", "txt_EmployeeCode=" + code, "chk_IsExcat=on",
                "rbtn_ReportFormat=PDF", "btn_Generate=Generate");
            Assert.True(done.Html.Contains("window.open('ReportViewer.aspx'"), Message(done));
            var viewer = b.Get("Reports/ReportViewer.aspx");
            Assert.Contains("DailyIndiviualAttendanceReport", viewer.Html);
            string table = Regex.Match(viewer.Html, "data-source=\"DailyAttendance\".*?</table>", RegexOptions.Singleline).Value;
            var columns = Regex.Matches(Regex.Match(table, "<thead>.*?</thead>").Value, "<th>(.*?)</th>").Cast<Match>().Select(m => m.Groups[1].Value).ToList();
            var row = Regex.Matches(Regex.Match(table, "<tr><td>.*?" + code + ".*?</tr>").Value, "<td>(.*?)</td>").Cast<Match>().Select(m => m.Groups[1].Value).ToList();
            // In at 08:45 for the 09:00 shift: 15 minutes early; out at the shift's end.
            Assert.Equal(new[] { "P", "08:45", "18:00", "00:15", "00:00" },
                new[] { "StatusCode", "InTime", "OutTime", "EarlyComing", "LateGoing" }.Select(c => row[columns.IndexOf(c)]).ToArray());
        }
    }

    [Fact]
    public void The_client_customised_daily_report_refuses_a_future_to_date_and_a_filter_matching_nobody()
    {
        using (var b = Admin())
        {
            var page = b.Get("Reports/ClientCustomiseDailyAttendanceReport.aspx?ReportType=Daily Indiviual Attendance");
            Func<DateTime, string, string> generate = (to, code) => Message(b.Post(page, "dtp_FromDate=" + Day.ToString("yyyy-MM-dd"), "dtp_ToDate=" + to.ToString("yyyy-MM-dd"),
                "chk_FilterEmployee=on", "txt_EmployeeCode=" + code, "chk_IsExcat=on", "btn_Generate=Generate"));
            Assert.Equal("To Date should not be greater than Current Date.", generate(DateTime.Today.AddDays(1), "x"));
            Assert.Equal("No Employee exists.", generate(Day, "none" + tag));
        }
    }

    [Fact]
    public void The_attendance_export_format_is_listed_and_saved_with_the_chosen_fields_and_formats()
    {
        // The seeded settings row (shared): kept and put back.
        var saved = new Dictionary<string, object>();
        using (var c = new SqlConnection(DatabaseFixture.ConnectionString))
        {
            c.Open();
            using (var r = new SqlCommand("select * from ExcelAttendanceLogs_Report", c).ExecuteReader())
                if (r.Read()) for (int i = 0; i < r.FieldCount; i++) saved[r.GetName(i)] = r.GetValue(i);
        }
        try
        {
            Sql("update ExcelAttendanceLogs_Report set Field1='true$EmployeeCode$Emp Code', Field2='false$EmployeeName$Name'");
            using (var b = Admin())
            {
                var page = b.Get("Reports/ExportAttendanceLogsReport.aspx");
                Assert.Equal(47, Regex.Matches(page.Html, "<tr id=\"dg_SelectedFields_ctl00_r\\d+\"").Count);
                Assert.Contains("rgSelectedRow", Regex.Match(page.Html, "<tr id=\"dg_SelectedFields_ctl00_r0\"[^>]*>").Value);   // the saved choice shows selected
                string header = Regex.Match(page.Html, "name=\"(dg_SelectedFields\\$ctl00\\$r1\\$txt_ReportHeader)\"").Groups[1].Value;
                var done = b.Post(page, "dg_SelectedFields$sel=1", header + "=Employee Name", "txt_AttendanceDate=dd/MM/yyyy", "drp_Seprator=1", "btn_SaveFormat=Save Format");
                Assert.Equal("Format Saved Successfully.", Message(done));
            }
            Assert.Equal("false$EmployeeCode$Emp Code|true$EmployeeName$Employee Name|false$ReservedField$Header^Value|dd/MM/yyyy|Tab",
                Convert.ToString(Sql("select concat(Field1,'|',Field2,'|',Field47,'|',AttDateFormat,'|',FieldSeprator) from ExcelAttendanceLogs_Report")));
        }
        finally
        {
            foreach (var column in saved) Sql("update ExcelAttendanceLogs_Report set " + column.Key + "=@p0", column.Value);
        }
    }
}
