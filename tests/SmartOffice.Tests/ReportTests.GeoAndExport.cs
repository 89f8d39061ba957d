using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using Xunit;
using static Part004BTests;

// Part 010's geo-distance and branch/zone reports and 007's device-log export: each job on
// the started site, on punches and rows made for the try (ReportTests' helpers).
public partial class ReportTests
{
    [Fact]
    public void The_geo_distance_report_computes_the_distance_between_the_days_gps_in_and_out_punches()
    {
        var (employee, _, code) = Employee();
        Punches(code);
        string table = "DeviceLogs_" + Day.ToString("M_yyyy");
        // Mobile punches: the in at one point, the out 0.01 degree of longitude east of it.
        Sql("update " + table + " set Lattitude='12.9716', Longitude=(case when AttDirection='in' then '77.5946' else '77.6046' end), " +
            "LogRecordLocation=(case when AttDirection='in' then 'Gate A' else 'Gate B' end), AttMarkAndroidIMEINo='35000000" + tag + "' where UserId=@p0", code);
        undo.Add(() => Sql("delete from GeoDistance where EmployeeCode=@p0", code));
        using (var b = User(true))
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
        var (employee, _, code) = Employee();
        int zone = Id("insert into Zones(ZoneCode, ZoneName, ZoneDescription) values(@p0, @p0, 'z')", "Z" + tag);
        int company = Id("insert into Companies(CompanySName, CompanyFName, ZoneId, RecordStatus) values(@p0, @p0, @p1, 1)", "GeoCo" + tag, zone);
        undo.Add(() => Sql("delete from Zones where ZoneId=@p0", zone));
        undo.Add(() => Sql("delete from Companies where CompanyId=@p0", company));
        Sql("update Employees set CompanyId=@p0 where EmployeeId=@p1", company, employee);
        PresentOnDay(employee);
        using (var b = User(true))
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
        var (employee, _, code) = Employee();
        Punches(code);
        // The saved export format (ExcelDeviceLogs_Report, the seeded row of ten fields selected$column$header$format$prefix): put back afterwards.
        var fields = Enumerable.Range(1, 10).Select(i => "Field" + i).ToArray();
        var saved = fields.Select(f => Sql("select " + f + " from ExcelDeviceLogs_Report")).ToArray();
        undo.Add(() => { for (int i = 0; i < fields.Length; i++) Sql("update ExcelDeviceLogs_Report set " + fields[i] + "=@p0", saved[i]); });
        var format = new[] { "True$SerialNumber$No$3$0", "True$EmployeeCode$Code$$", "True$LogDate$Punch$yyyy-MM-dd HH:mm$", "True$AttDirection$Way$IN$OUT", "False$EmployeeName$Name$$",
            "False$DeviceSName$Device$$", "False$DownloadDate$Downloaded$$", "False$CompanySName$Company$$", "False$DepartmentSName$Department$$", "False$WorkCode$Work Code$$" };
        for (int i = 0; i < fields.Length; i++) Sql("update ExcelDeviceLogs_Report set " + fields[i] + "=@p0", format[i]);
        using (var b = User(true))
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
