using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

// Part 010's client-customised daily report and attendance-log export format: each job
// through the started site, signed in behind the licence check, on rows made for the try (ReportTests' helpers).
public partial class ReportTests
{
    /// <summary>An employee present on Day in the general shift, in at 08:45 (15 minutes early) and out at 18:00.</summary>
    string EarlyEmployee()
    {
        var (employee, _, code) = Employee();
        PresentOnDay(employee);
        Sql("update " + AttendanceTable() + " set InTime='08:45', PunchRecords='08:45(in),18:00(out)', ReportPunchRecords='08:45,18:00', Duration=555, TotalDuration=555, " +
            "TotalDurationInHHMM='09:15', EarlyComingInHHMM='00:15' where EmployeeId=@p0", employee);
        return code;
    }

    [Fact]
    public void The_client_customised_daily_report_lists_the_present_day_for_the_viewer()
    {
        string code = EarlyEmployee();
        using (var b = User(true))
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
        using (var b = User(true))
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
            using (var b = User(true))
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
