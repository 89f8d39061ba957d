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

// The multi-shift reports of parts 007 and 010: an employee who works a morning (09:00-13:00)
// and an afternoon (14:00-18:00) multi shift punches at a device of the test; each report page
// recalculates the day (CalculateAttendance_MultiShift) and hands its rows to the report viewer.
[Collection("site")]
public class MultiShiftReportTests : IDisposable
{
    readonly SiteFixture site;
    readonly List<Action> undo = new List<Action>();
    static readonly DateTime Day = DateTime.Today.AddDays(-1);
    readonly string code = "92" + new Random().Next(100000, 999999);
    int morning, afternoon;
    Page generated;
    string[] posted;

    public MultiShiftReportTests(SiteFixture site) { this.site = site; }

    public void Dispose() { for (int i = undo.Count - 1; i >= 0; i--) try { undo[i](); } catch { } }

    /// <summary>The employee (multiple shifts a day) with the morning shift in slot 1 and the afternoon one in slots 2-9 for Day,
    /// punched in at 09:10 and 14:00 and out at 13:00 and 18:00 (or at the given hours).</summary>
    int Employee(params double[] hours)
    {
        int department = Id("insert into Departments(DepartmentFName, DepartmentSName, RecordStatus) values(@p0, @p0, 1)", "MS" + code);
        undo.Add(() => Sql("delete from Departments where DepartmentId=@p0", department));
        var none = new DeviceDAL(new TenantDbContext(), new SystemUser { IsAdmin = 1 });
        int employee = Id("insert into Employees(EmployeeName,EmployeeCode,EmployeeCodeInDevice,StringCode,NumericCode,CompanyId,DepartmentId,CategoryId,Status,Gender,DOJ,DOR,DOC,DOB," +
            "Designation,Grade,Team,EmployementType,Location,ShiftType,ShiftRotationMasterId,ReportTo,RecordStatus) " +
            "values(@p0,@p1,@p1,'',@p1,1,@p2,1,'Working','Male','1900-01-01','3000-01-01','1900-01-01','1900-01-01',@p3,@p4,@p5,@p6,@p7,'Multiple Shifts in a Day',0,-1,1)",
            "Multi " + code, code, department, none.GetNoneDesignationId().ToString(), none.GetNoneGradeId().ToString(), none.GetNoneTeamId().ToString(),
            none.GetNoneEmploymentTypeId().ToString(), none.GetNoneLocationId().ToString());
        undo.Add(() => Sql("delete from Employees where EmployeeId=@p0", employee));
        undo.Add(() => Sql("delete from MultiShiftAttendanceLogs where EmployeeId=@p0", employee));
        morning = Id("insert into MultiShifts(MultiShiftName, MultiShiftCode, MultiShiftBeginTime, MultiShiftEndTime, RecordStatus, IsNonUsableMultiShift) values(@p0, @p0, '09:00', '13:00', 1, 0)", "M" + code);
        afternoon = Id("insert into MultiShifts(MultiShiftName, MultiShiftCode, MultiShiftBeginTime, MultiShiftEndTime, RecordStatus, IsNonUsableMultiShift) values(@p0, @p0, '14:00', '18:00', 1, 0)", "A" + code);
        undo.Add(() => Sql("delete from MultiShifts where MultiShiftId in (@p0, @p1)", morning, afternoon));
        Sql("insert into MultiShiftEmployeeShift(EmployeeId, Shiftdate, ToDate, MultiShiftId1, MultiShiftId2, MultiShiftId3, MultiShiftId4, MultiShiftId5, MultiShiftId6, MultiShiftId7, MultiShiftId8, MultiShiftId9) " +
            "values(@p0, @p1, @p1, @p2, @p3, @p3, @p3, @p3, @p3, @p3, @p3, @p3)", employee, Day, morning, afternoon);
        undo.Add(() => Sql("delete from MultiShiftEmployeeShift where EmployeeId=@p0", employee));

        Sql("insert into Devices(DeviceFName,DeviceSName,SerialNumber,DeviceDirection,DeviceType,ConnectionType,DeviceLocation,CompanyId,IsMEDevice,IsNonUsableDevice,DeviceModel,LastPing) " +
            "values(@p0,@p0,@p0,'System Direction(In\\Out Device)','Attendance','Push','0',1,0,0,'Smart3',@p1)", "MSD" + code, DateTime.Now);
        int device = Convert.ToInt32(Sql("select DeviceId from Devices where SerialNumber=@p0", "MSD" + code));
        undo.Add(() => Sql("delete from Devices where DeviceId=@p0", device));
        foreach (var at in (hours.Length > 0 ? hours : new[] { 9 + 10 / 60.0, 13, 14, 18 }).Select(h => Day.AddMinutes(Math.Round(h * 60))))
        {
            var log = new StringBuilder(device + "," + DateTime.Now.ToString("yyyy-MM-dd HH:mm") + "," + code + "," + at.ToString("yyyy-MM-dd HH:mm:ss") + ",in,in,,0,1,0,0,1,0,0\r\n");
            Assert.True(new DeviceDAL(new TenantDbContext(), new SystemUser { IsAdmin = 1 }).AddPushDeviceLogs(log, at.ToString("yyyy-MM-dd"), device.ToString(), "0"));
        }
        undo.Add(() => Sql("delete from DeviceLogs_" + Day.ToString("M_yyyy") + " where UserId=@p0", code));
        return employee;
    }

    Browser Admin() => new Browser(site, site.SignedIn(site.CreateUser(SiteFixture.UniqueName("ms"), "Pass-1", true)));

    /// <summary>Posts the report page for the employee and Day with "Recalculate Attendance", then reads the viewer's rows of the data source.</summary>
    List<Dictionary<string, string>> Report(Browser b, string url, string source, params string[] fields)
    {
        var done = generated = b.Post(b.Get(url), posted = new[] { "dtp_FromDate=" + Day.ToString("yyyy-MM-dd"), "dtp_ToDate=" + Day.ToString("yyyy-MM-dd"), "chk_FilterEmployee=on",
            "txt_EmployeeCode=" + code, "chk_IsExcat=on", "chk_IsRecalculateAttendance=on", "drp_GroupBy=Employee Wise", "rbtn_ReportFormat=PDF", "btn_Generate=Generate" }.Concat(fields).ToArray());
        Assert.True(done.Html.Contains("window.open('ReportViewer.aspx'"), HttpUtility.HtmlDecode(Regex.Match(done.Html, "<span id=\"lbl_Message\">(.*?)</span>", RegexOptions.Singleline).Groups[1].Value));
        string table = Regex.Match(b.Get("Reports/ReportViewer.aspx").Html, "data-source=\"" + source + "\".*?</table>", RegexOptions.Singleline).Value;
        var columns = Regex.Matches(Regex.Match(table, "<thead>.*?</thead>").Value, "<th>(.*?)</th>").Cast<Match>().Select(m => m.Groups[1].Value).ToList();
        return Regex.Matches(table, "<tr><td>.*?</tr>", RegexOptions.Singleline).Cast<Match>()
            .Select(r => Regex.Matches(r.Value, "<td>(.*?)</td>", RegexOptions.Singleline).Cast<Match>().Select((m, i) => new { c = columns[i], v = HttpUtility.HtmlDecode(m.Groups[1].Value) }).ToDictionary(x => x.c, x => x.v))
            .Where(r => r.Values.Contains(code)).ToList();
    }

    [Fact]
    public void The_daily_report_recalculates_each_shift_of_the_day_from_its_punches()
    {
        Employee();
        using (var b = Admin())
        {
            var rows = Report(b, "Reports/MultiShiftDailyAttendanceReport.aspx", "DailyAttendanceMultiShift_Main", "drp_ReportType=Daily Attendance Report");
            Assert.Equal(9, rows.Count);
            var m = rows.Single(r => r["MultiShiftCode"] == "M" + code);
            Assert.Equal("P 09:10 13:00 230 10 0", string.Join(" ", new[] { "MultiShiftStatusCode", "MultiShiftIdInTime", "MultiShiftIdOutTime", "MultiShiftIdDuration", "MultiShiftIdLateBy", "MultiShiftIdEarlyBy" }.Select(c => m[c])));
            Assert.All(rows.Where(r => r != m), r => Assert.Equal("A" + code + " P 14:00 18:00", r["MultiShiftCode"] + " " + r["MultiShiftStatusCode"] + " " + r["MultiShiftIdInTime"] + " " + r["MultiShiftIdOutTime"]));

            var detailed = Report(b, "Reports/MultiShiftDailyAttendanceReport.aspx", "DailyAttendanceMultiShift", "drp_ReportType=Daily Attendance Detailed Report").Single();
            Assert.Equal("M" + code + " P MSD" + code + " A" + code + " P", string.Join(" ", new[] { "MultiShiftCode1", "MultiShift1StatusCode", "MultiShiftId1InDeviceName", "MultiShiftCode9", "MultiShift9StatusCode" }.Select(c => detailed[c])));
            var basic = Report(b, "Reports/MultiShiftDailyAttendanceReport.aspx", "DailyAttendanceMultiShiftBasic", "drp_ReportType=Daily Attendance Basic Report").Single();
            Assert.Contains("(InTime)09:10", basic["MultiShiftId1Description"]);
            Assert.Contains("(Status)Present", basic["MultiShiftId2Description"]);
        }
    }

    [Fact]
    public void A_shift_without_its_out_punch_or_without_punches_is_absent_at_the_absent_device()
    {
        Employee(9.5);
        using (var b = Admin())
        {
            var day = Report(b, "Reports/MultiShiftDailyAttendanceReport.aspx", "DailyAttendanceMultiShift", "drp_ReportType=Daily Attendance Detailed Report").Single();
            Assert.Equal("A Missed Out Punch 09:30 MSD" + code + " Absent Device 30", string.Join(" ", new[] { "MultiShift1StatusCode", "MultiShift1Remarks", "MultiShiftId1InTime",
                "MultiShiftId1InDeviceName", "MultiShiftId1OutDeviceName", "MultiShiftId1LateBy" }.Select(c => day[c])));
            Assert.Equal("A  Absent Device Absent Device", string.Join(" ", new[] { "MultiShift2StatusCode", "MultiShiftId2InTime", "MultiShiftId2InDeviceName", "MultiShiftId2OutDeviceName" }.Select(c => day[c])));
        }
    }

    [Fact]
    public void The_monthly_report_shows_each_shifts_day_and_an_employee_without_multi_shifts_is_refused()
    {
        Employee();
        using (var b = Admin())
        {
            var rows = Report(b, "Reports/MultiShiftMonthlyReport.aspx", "MonthlyMultiShiftBasicReport", "drp_ShowNoShifts=2");
            Assert.Equal(new[] { "M" + code + " P 09:10 13:00", "A" + code + " P 14:00 18:00" }, rows.Select(r => r["Day1ShiftCode"] + " " + r["Day1Status"] + " " + r["Day1InTime"] + " " + r["Day1OutTime"]));
            Assert.Equal(Day.ToString("dd-MMM"), rows[0]["Day1"]);

            var refused = b.Post(b.Get("Reports/MultiShiftMonthlyReport.aspx"), "chk_FilterEmployee=on", "txt_EmployeeCode=none" + code, "chk_IsExcat=on", "drp_ShowNoShifts=2", "btn_Generate=Generate");
            Assert.Contains("No Employee exists", refused.Html);
        }
    }

    [Fact]
    public void The_present_absent_counts_count_the_present_shifts_by_day_week_and_month()
    {
        Employee();
        using (var b = Admin())
        {
            var row = Report(b, "Reports/MultiShiftPresentAbsentCountReport.aspx?ReportType=" + Uri.EscapeDataString("Present\\Absent Count – Daily"), "MultiShiftDailyAttendance_PresentCount").Single();
            Assert.Equal(Day.ToString("dd-MMM-yyyy"), row["AttendanceDate"]);
            // every slot up to the employee's slot count is counted: 9 slots, all 9 present
            Assert.Equal("9 of 9", row["PresentCount"] + " of " + row["TotalCount"]);

            // weekly and monthly: every shift of the master (all nine slots present) counted on a working day
            var week = Report(b, "Reports/MultiShiftPresentAbsentCountReport.aspx?ReportType=" + Uri.EscapeDataString("Present\\Absent Count – Weekly"), "MultiShiftWeeklyAttendance_PresentCount").Single();
            Assert.Equal(Day.ToString("dddd"), week["Day1"]);
            Assert.True(week["Day1PresentCount"] == week["Day1TotalCount"] && week["TotalWeekPresentCount"] == week["Day1TotalCount"] && int.Parse(week["Day1TotalCount"]) >= 2, string.Join(",", week));
            var month = Report(b, "Reports/MultiShiftPresentAbsentCountReport.aspx?ReportType=" + Uri.EscapeDataString("Present\\Absent Count – Monthly"), "MultiShiftMonthlyAttendance_PresentCountDataTable").Single();
            Assert.Equal(Day.ToString("dd-MMM") + " " + week["Day1TotalCount"] + " " + week["Day1TotalCount"], month["Day1"] + " " + month["Day1PresentCount"] + " " + month["Day1Total"]);
        }
    }

    [Fact]
    public void The_shift_group_report_gives_each_shift_its_attended_days_and_percent_and_texts_those_at_or_below_the_percent()
    {
        int employee = Employee();
        int group = Id("insert into MultiShiftGroups(MultiShiftGroupSName, MultiShiftGroupFName, Description, ShiftIds) values(@p0, @p0, '', @p1)", "G" + code, "," + morning + "," + afternoon + ",");
        undo.Add(() => Sql("delete from MultiShiftGroups where MultiShiftGroupId=@p0", group));
        Sql("update Employees set MultiShiftGroupId=@p0, ContactNo='9000000002' where EmployeeId=@p1", group, employee);
        using (var gateway = new Gateway("Status=0, sent"))
        using (var b = Admin())
        {
            // at or below 100 percent: the employee's two shifts are queued for the SMS
            var row = Report(b, "Reports/ShiftRosterWiseMultiShiftReport.aspx", "ShiftGroupWise_DailyAttendanceReport", "chk_PresentPercetage=on", "txt_PresentPercent=100").Single();
            Assert.Equal("G" + code + " M" + code + " 1 100% A" + code + " 1 100% 1", string.Join(" ", new[] { "ShiftGroupName", "MultiShift1", "Multishift1Attended", "MultiShiftPresentPercent1",
                "MultiShift2", "Multishift2Attended", "MultiShiftPresentPercent2", "Multishift1Total" }.Select(c => row[c])));

            if (Convert.ToInt32(Sql("select count(*) from SMSSettings")) == 0) { Sql("insert into SMSSettings(IsSMSRequired) values(0)"); undo.Add(() => Sql("delete from SMSSettings")); }
            var before = new[] { "SMSURL", "UserName", "SenderId", "SMSPassword" }.Select(c => Sql("select " + c + " from SMSSettings")).ToArray();
            undo.Add(() => Sql("update SMSSettings set SMSURL=@p0, UserName=@p1, SenderId=@p2, SMSPassword=@p3", before));
            Sql("update SMSSettings set SMSURL=@p0, UserName='u', SenderId=1, SMSPassword=@p1", gateway.Url + "?to=$$MobileNumber$$##text=$$MessageText$$", eTimeMate_Library.CommonFunction.Encrypt("p"));
            // the form as the browser posts it again, with the text and the send button
            b.Post(generated, posted.Where(f => !f.StartsWith("btn_") && !f.StartsWith("chk_IsRecalc")).Concat(new[] { "txt_SMSText=$$EmployeeCode$$ below in $$Subjects$$", "btn_Send=Send SMS" }).ToArray());
            Assert.Equal("?to=9000000002&text=" + code + " below in M" + code + ",A" + code, Uri.UnescapeDataString(gateway.Requests.Single()));
        }
        Assert.Equal(1, Convert.ToInt32(Sql("select count(*) from MessageLogs where EmployeeCode=@p0", code)));
        Sql("delete from MessageLogs where EmployeeCode=@p0", code);
    }
}
