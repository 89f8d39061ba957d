using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using Xunit;
using static Part004BTests;

// Issue 11, part 010's geo-distance and branch/zone reports and the device-log export: each job on
// the started site, on punches and rows made for the try (helpers of Part004BTests, as ReportTests).
[Collection("site")]
public class Part010GeoTests : IDisposable
{
    readonly SiteFixture site;
    readonly List<Action> undo = new List<Action>();
    readonly string tag = new Random().Next(100000, 999999).ToString();
    static readonly DateTime Day = DateTime.Today.AddDays(-1);

    public Part010GeoTests(SiteFixture site) { this.site = site; }

    public void Dispose() { for (int i = undo.Count - 1; i >= 0; i--) try { undo[i](); } catch { } }

    Browser Admin() => new Browser(site, site.SignedIn(site.CreateUser(SiteFixture.UniqueName("geo"), "Pass-1", true)));

    /// <summary>An employee of a department of its own; its code is also its device code.</summary>
    (int employee, string code) Employee()
    {
        int department = Id("insert into Departments(DepartmentFName, DepartmentSName, RecordStatus) values(@p0, @p0, 1)", "GeoDept" + tag);
        string code = "92" + tag;
        var none = new DeviceDAL(new TenantDbContext(), new SystemUser { IsAdmin = 1 });
        int employee = Id("insert into Employees(EmployeeName,EmployeeCode,EmployeeCodeInDevice,StringCode,NumericCode,CompanyId,DepartmentId,CategoryId,Status,Gender,DOJ,DOR,DOC,DOB," +
            "Designation,Grade,Team,EmployementType,Location,ShiftType,ShiftRotationMasterId,ReportTo,RecordStatus) " +
            "values(@p0,@p1,@p1,'',@p1,1,@p2,1,'Working','Male','1900-01-01','3000-01-01','1900-01-01','1900-01-01',@p3,@p4,@p5,@p6,@p7,'Single Shift in a Day',0,-1,1)",
            "Geo " + tag, code, department, none.GetNoneDesignationId().ToString(), none.GetNoneGradeId().ToString(), none.GetNoneTeamId().ToString(),
            none.GetNoneEmploymentTypeId().ToString(), none.GetNoneLocationId().ToString());
        undo.Add(() => Sql("delete from Departments where DepartmentId=@p0", department));
        undo.Add(() => Sql("delete from Employees where EmployeeId=@p0", employee));
        return (employee, code);
    }

    /// <summary>The employee's punches on Day at a push device of its own, stored as the device endpoints store them.</summary>
    string Punches(string code, params int[] hours)
    {
        int device = Id("insert into Devices(DeviceFName,DeviceSName,SerialNumber,DeviceDirection,DeviceType,ConnectionType,DeviceLocation,CompanyId,IsMEDevice,IsNonUsableDevice,DeviceModel,LastPing) " +
            "values(@p0,@p0,@p0,'System Direction(In\\Out Device)','Attendance','Push','0',1,0,0,'Smart3',@p1)", "GEO" + tag, DateTime.Now);
        string table = "DeviceLogs_" + Day.ToString("M_yyyy");
        undo.Add(() => Sql("delete from Devices where DeviceId=@p0", device));
        undo.Add(() => Sql("delete from " + table + " where DeviceId=@p0", device));
        foreach (var at in hours.Select(h => Day.AddHours(h)))
            Assert.True(new DeviceDAL(new TenantDbContext(), new SystemUser { IsAdmin = 1 }).AddPushDeviceLogs(
                new StringBuilder(device + "," + DateTime.Now.ToString("yyyy-MM-dd HH:mm") + "," + code + "," + at.ToString("yyyy-MM-dd HH:mm:ss") + (at.Hour < 12 ? ",in,in" : ",out,out") + ",,0,1,0,0,1,0,0\r\n"),
                at.ToString("yyyy-MM-dd"), device.ToString(), "0"));
        return table;
    }

    /// <summary>Day's attendance row of the employee as the calculation writes it: present 09:00-18:00 in the general shift (5).</summary>
    void PresentOnDay(int employee)
    {
        object single = Sql("select IsSingleAttTable from MasterSettings");
        string table = single is DBNull || !Convert.ToBoolean(single) ? "AttendanceLogs_" + Day.ToString("M_yyyy") : "AttendanceLogs";
        if (Convert.ToInt32(Sql("select count(*) from INFORMATION_SCHEMA.TABLES where TABLE_NAME=@p0", table)) == 0)
            new AttendanceLogDAL(new TenantDbContext(), new SystemUser { IsAdmin = 1 }).CreateSQLServerTable(table, "");
        undo.Add(() => Sql("delete from " + table + " where EmployeeId=@p0", employee));
        Sql("insert into " + table + "(LeaveTypeId, AttendanceDate, EmployeeId, InDeviceId, OutDeviceId, ShiftId, Present, Absent, Status, StatusCode, WeeklyOff, Holiday, IsOnLeave, IsOnCompOff, IsOnRestrictedHoliday, IsonSpecialOff, LeaveStatus, LeaveStatus2, " +
            "LateBy, EarlyBy, DailyLateLOP, DailyEarlyLOP, OverTime, OverTimeE, OverTime1, OverTime2, OverTime3, P1Duration, P2Duration, MissedOutPunch, InTime, OutTime, BeginTime, EndTime, PunchRecords, ReportPunchRecords, Duration, TotalDuration, TotalDurationInHHMM, OverTimeHHMM, LateGoingInHHMM, EarlyComingInHHMM) " +
            "values(0, @p0, @p1, 4, 4, 5, 1, 0, 'Present', 'P', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, '09:00', '18:00', '09:00', '18:00', '09:00:in,18:00:out,', '09:00,18:00', 540, 540, '09:00', '00:00', '00:00', '00:00')",
            Day, employee);
    }

    /// <summary>The reports read the general shift (5) whole; the seeded row leaves its numeric settings empty: 0 for the test, empty again after it.</summary>
    void GeneralShiftFilled()
    {
        var empty = new List<string>();
        using (var c = new System.Data.SqlClient.SqlConnection(DatabaseFixture.ConnectionString))
        {
            c.Open();
            using (var r = new System.Data.SqlClient.SqlCommand("select COLUMN_NAME from INFORMATION_SCHEMA.COLUMNS where TABLE_NAME='Shifts' and DATA_TYPE in ('int','smallint','bigint','bit','float','decimal','numeric')", c).ExecuteReader())
                while (r.Read()) empty.Add(r.GetString(0));
        }
        empty = empty.Where(column => Convert.ToInt32(Sql("select count(*) from Shifts where ShiftId=5 and " + column + " is null")) == 1).ToList();
        foreach (var column in empty) Sql("update Shifts set " + column + "=0 where ShiftId=5");
        undo.Add(() => { foreach (var column in empty) Sql("update Shifts set " + column + "=null where ShiftId=5"); });
    }

    static string Message(Page page) => HttpUtility.HtmlDecode(Regex.Match(page.Html, "<span id=\"lbl_Message\">(.*?)</span>", RegexOptions.Singleline).Groups[1].Value);

    /// <summary>The viewer's cell of the data source's row that holds the text, in the named column.</summary>
    static string Cell(Page viewer, string source, string rowText, string column)
    {
        string table = Regex.Match(viewer.Html, "data-source=\"" + source + "\".*?</table>", RegexOptions.Singleline).Value;
        var columns = Regex.Matches(Regex.Match(table, "<thead>.*?</thead>").Value, "<th>(.*?)</th>").Cast<Match>().Select(m => m.Groups[1].Value).ToList();
        var rows = Regex.Matches(table, "<tr><td>.*?</tr>").Cast<Match>().Select(m => m.Value).Where(r => r.Contains("<td>" + rowText + "</td>")).ToList();
        Assert.True(rows.Count == 1, rows.Count + " rows of " + rowText + " in " + source);
        return Regex.Matches(rows[0], "<td>(.*?)</td>").Cast<Match>().Select(m => m.Groups[1].Value).ToList()[columns.IndexOf(column)];
    }

    [Fact]
    public void The_geo_distance_report_computes_the_distance_between_the_days_gps_in_and_out_punches()
    {
        var (employee, code) = Employee();
        string table = Punches(code, 9, 18);
        // Mobile punches: the in at one point, the out 0.01 degree of longitude east of it.
        Sql("update " + table + " set Lattitude='12.9716', Longitude=(case when AttDirection='in' then '77.5946' else '77.6046' end), " +
            "LogRecordLocation=(case when AttDirection='in' then 'Gate A' else 'Gate B' end), AttMarkAndroidIMEINo='35000000" + tag + "' where UserId=@p0", code);
        undo.Add(() => Sql("delete from GeoDistance where EmployeeCode=@p0", code));
        using (var b = Admin())
        {
            var done = b.Post(b.Get("Reports/GeoDistanceBetweenInout.aspx"), "dtp_FromDate=" + Day.ToString("yyyy-MM-dd"), "dtp_ToDate=" + Day.ToString("yyyy-MM-dd"),
                "chk_FilterEmployee=on", "txt_EmployeeCode=" + code, "chk_IsExcat=on", "drp_Company=0", "drp_Department=0", "btn_Generate=Generate");
            Assert.True(done.Html.Contains("window.open('ReportViewer.aspx'"), Message(done));
            var viewer = b.Get("Reports/ReportViewer.aspx");
            Assert.Contains("GeoDistanceReport", viewer.Html);
            // haversine: 0.01 degree of longitude at 12.97 degrees north is 1.08 km
            Assert.Equal("1.08", Cell(viewer, "GeoDistance", code, "Distance"));
            Assert.Equal("12.9716,77.5946", Cell(viewer, "GeoDistance", code, "InCordinate"));
            Assert.Equal("Gate B", Cell(viewer, "GeoDistance", code, "OutLocation"));
        }
    }

    [Fact]
    public void The_monthly_branch_and_zone_report_gives_the_employees_zone_and_present_day_to_the_viewer()
    {
        var (employee, code) = Employee();
        int zone = Id("insert into Zones(ZoneCode, ZoneName, ZoneDescription) values(@p0, @p0, 'z')", "Z" + tag);
        int company = Id("insert into Companies(CompanySName, CompanyFName, ZoneId, RecordStatus) values(@p0, @p0, @p1, 1)", "GeoCo" + tag, zone);
        undo.Add(() => Sql("delete from Zones where ZoneId=@p0", zone));
        undo.Add(() => Sql("delete from Companies where CompanyId=@p0", company));
        Sql("update Employees set CompanyId=@p0 where EmployeeId=@p1", company, employee);
        PresentOnDay(employee);
        GeneralShiftFilled();
        using (var b = Admin())
        {
            var done = b.Post(b.Get("Reports/MonthlyAttendanceReportWithBranchZone.aspx"), "dtp_FromDate=" + Day.ToString("yyyy-MM-dd"), "dtp_ToDate=" + Day.ToString("yyyy-MM-dd"),
                "drp_GroupBy=Zone Wise", "drp_SortBy=Employee Code", "chk_FilterEmployee=on", "txt_EmployeeCode=" + code, "chk_IsExcat=on", "rbtn_ReportFormat=PDF", "btn_Generate=Generate");
            Assert.True(done.Html.Contains("window.open('ReportViewer.aspx'"), Message(done));
            var viewer = b.Get("Reports/ReportViewer.aspx");
            Assert.Contains("Monthly_DetailedReportWithBranchZone", viewer.Html);
            Assert.Equal("Z" + tag, Cell(viewer, "WorkDuration", code, "ZoneCode"));
            Assert.Equal("1", Cell(viewer, "WorkDuration", code, "PresentCount"));
        }
    }

    [Fact]
    public void The_device_log_export_writes_the_chosen_fields_of_the_employees_punches_in_the_saved_format()
    {
        var (employee, code) = Employee();
        Punches(code, 9, 18);
        // The saved export format (ExcelDeviceLogs_Report, the seeded row of ten fields selected$column$header$format$prefix): put back afterwards.
        var fields = Enumerable.Range(1, 10).Select(i => "Field" + i).ToArray();
        var saved = fields.Select(f => Sql("select " + f + " from ExcelDeviceLogs_Report")).ToArray();
        undo.Add(() => { for (int i = 0; i < fields.Length; i++) Sql("update ExcelDeviceLogs_Report set " + fields[i] + "=@p0", saved[i]); });
        var format = new[] { "True$SerialNumber$No$3$0", "True$EmployeeCode$Code$$", "True$LogDate$Punch$yyyy-MM-dd HH:mm$", "True$AttDirection$Way$IN$OUT", "False$EmployeeName$Name$$",
            "False$DeviceSName$Device$$", "False$DownloadDate$Downloaded$$", "False$CompanySName$Company$$", "False$DepartmentSName$Department$$", "False$WorkCode$Work Code$$" };
        for (int i = 0; i < fields.Length; i++) Sql("update ExcelDeviceLogs_Report set " + fields[i] + "=@p0", format[i]);
        using (var b = Admin())
        {
            var page = b.Get("Reports/ExportDeviceLogsReport.aspx");
            // as a browser posts the form: its text boxes and the rows checked by the saved format
            var given = new[] { "dtp_FromDate=" + Day.ToString("yyyy-MM-dd"), "dtp_ToDate=" + Day.ToString("yyyy-MM-dd"), "chk_FilterEmployee=on", "txt_EmployeeCode=" + code, "chk_IsExcat=on", "btn_Generate=Generate" };
            var posted = Regex.Matches(page.Html, "<input\\b[^>]*type=\"text\"[^>]*>").Cast<Match>()
                .Select(m => HttpUtility.HtmlDecode(Regex.Match(m.Value, "name=\"([^\"]*)\"").Groups[1].Value) + "=" + HttpUtility.HtmlDecode(Regex.Match(m.Value, "value=\"([^\"]*)\"").Groups[1].Value))
                .Where(f => !given.Any(g => g.Split('=')[0] == f.Split('=')[0]))
                .Concat(Regex.Matches(page.Html, "<input type=\"checkbox\" class=\"rgSelectBox\"[^>]*value=\"(\\d+)\"[^>]*checked").Cast<Match>().Select(m => "dg_SelectedFields$sel=" + m.Groups[1].Value))
                .Concat(given).ToArray();
            var csv = b.Post(page, posted).Html.Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
            string day = Day.ToString("yyyy-MM-dd");
            Assert.Equal(new[] { "No,Code,Punch,Way", "001," + code + "," + day + " 09:00,IN", "002," + code + "," + day + " 18:00,OUT" }, csv);
        }
    }
}
