using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using Xunit;
using static Part004BTests;

// Jobs that tripped on db/schema.sql's columns and on the web root's folders, on a fresh
// database, through the started site.
[Collection("site")]
public class SchemaColumnsTests : IDisposable
{
    readonly SiteFixture site;
    readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromMinutes(5) };
    readonly object formerKey = Sql("select APIKey from MasterSettings");
    public SchemaColumnsTests(SiteFixture site) { this.site = site; }
    public void Dispose() { Sql("update MasterSettings set APIKey=@p0", formerKey ?? DBNull.Value); http.Dispose(); }

    string Call(HttpMethod method, string path, string body = null, string type = "text/plain")
    {
        var request = new HttpRequestMessage(method, site.Url(path));
        if (body != null) request.Content = new StringContent(body, Encoding.UTF8, type);
        using (var r = http.SendAsync(request).Result) return (int)r.StatusCode + " " + r.Content.ReadAsStringAsync().Result;
    }

    string ApiKey()
    {
        string key = SiteFixture.UniqueName("K");
        Sql("update MasterSettings set APIKey=@p0", key);
        return key;
    }

    static int Device(string serial)
    {
        return Id("insert into Devices(DeviceFName,DeviceSName,SerialNumber,DeviceDirection,DeviceType,ConnectionType,DeviceLocation,CompanyId,IsMEDevice,IsNonUsableDevice,DeviceModel,TransactionStamp,OpStamp,IsBListed,Timezone) " +
            "values(@p0,@p0,@p0,'System Direction(In\\Out Device)','Attendance','Push','0',1,0,0,'Smart3','0','0',0,'330')", serial);
    }

    [Fact]
    public void The_integration_APIs_add_an_employee_and_delete_a_device_over_the_columns_they_read()
    {
        string key = ApiKey(), code = SiteFixture.UniqueName("E"), serial = SiteFixture.UniqueName("D");
        // EmployeesAudit takes the employee's IsSendApproveDeclineSMS and ReportingManagerId
        string staff = "{\"StaffCode\":\"" + code + "\",\"StaffName\":\"Api " + code + "\",\"Gender\":\"Male\",\"Status\":\"Working\",\"DOJ\":\"2024-01-01\"}";
        Assert.Equal("200 {\"Message\":\"Employee Added Successfully.\",\"Result\":true}", Call(HttpMethod.Post, "api/v2/WebAPI/AddEmployee?APIKey=" + key, staff, "application/json"));
        Assert.Equal(1, Convert.ToInt32(Sql("select count(*) from EmployeesAudit where EmployeeCode=@p0", code)));
        // the punch view that DeleteBiometric checks first selects DeviceLogs.Duration
        Device(serial);
        Assert.Equal("200 \"Device Deleted Successfully.\"", Call(HttpMethod.Get, "api/v2/WebAPI/DeleteBiometric?APIKey=" + key + "&SerialNumber=" + serial));
        Assert.Equal(0, Convert.ToInt32(Sql("select count(*) from Devices where SerialNumber=@p0", serial)));
    }

    [Fact]
    public void The_integration_APIs_list_a_managers_entries_and_a_devices_commands_without_ambiguous_columns()
    {
        string key = ApiKey(), serial = SiteFixture.UniqueName("D");
        Device(serial);
        int command = Id("insert into DeviceCommands(Title,DeviceCommand,SerialNumber,Status,CreationDate,ExecutionDate) values('Test','INFO',@p0,'Pending',getdate(),'1900-01-01')", serial);
        string commands = Call(HttpMethod.Get, "api/v2/WebAPI/GetDeviceCommands?APIKey=" + key + "&FromDate=" + DateTime.Today.ToString("yyyy-MM-dd") + "&ToDate=" + DateTime.Today.ToString("yyyy-MM-dd") + "&SerialNumbers=" + serial);
        Assert.StartsWith("200 ", commands);
        Assert.Contains("\"SerialNumber\":\"" + serial + "\"", commands);

        // a manager (system user) of one employee: the lists join EmployeeReportingManagers to Employees on UserId
        string code = SiteFixture.UniqueName("M");
        int employee = Id("insert into Employees(EmployeeName, EmployeeCode, EmployeeCodeInDevice, CompanyId, DepartmentId, CategoryId, Location, RecordStatus, Status, DOJ, Gender) values(@p0, @p0, @p0, 1, 1, 1, 1, 1, 'Working', '2020-01-01', 'Male')", code);
        int user = site.CreateUser(code, "Pass-1", false);
        Sql("insert into EmployeeReportingManagers(EmployeeId, ReportingManagerId, UserId) values(@p0, 0, @p1)", employee, user);
        Id("insert into EmployeeLeaveEntries(EmployeeId, LeaveTypeId, LeaveDate, ToDate, LeaveStatus, IsApproved, Remarks, LeaveApplicationStatus) values(@p0, 3, '2025-03-03', '2025-03-03', 1, 0, 'x', 'Applied')", employee);
        Upgrade.UseTestDatabase();   // a regularization punch waiting (IsApproved 0) in the month's table
        if (Convert.ToInt32(Sql("select count(*) from information_schema.tables where table_name='DeviceLogs_3_2025'")) == 0)
            new eTimeMate_Library.Data_Access_Layler.DeviceDAL(new eTimeMate_Library.ClassObj.TenantDbContext(), new eTimeMate_Library.ClassObj.SystemUser { IsAdmin = 1 }).CreateDeviceLogsTableSQLAndMSAccess("DeviceLogs_3_2025");
        Sql("insert into DeviceLogs_3_2025(DeviceId, UserId, LogDate, Direction, AttDirection, WorkCode, IsApproved) values(1, @p0, '2025-03-04 09:00', 'in', 'in', '0', 0)", code);
        string q = "?IsAdmin=false&FromDate=2025-03-01&ToDate=2025-03-31&UserId=" + user + "&EmployeeCode=" + code + "&EmployeeName=&APIKey=";
        foreach (string list in new[] { "GetAllLeaveEntries", "GetAttRegularizationEnrties", "GetPendingApproval" })
            Assert.Equal("200 []", Call(HttpMethod.Post, "api/WebApi/" + list + q + "wrong&LeaveTypeId=3", ""));
        q += key;
        Assert.Contains("\"EmployeeCode\":\"" + code + "\"", Call(HttpMethod.Post, "api/WebApi/GetAllLeaveEntries" + q + "&LeaveTypeId=3", ""));
        Assert.StartsWith("200 [", Call(HttpMethod.Post, "api/WebApi/GetAttRegularizationEnrties" + q, ""));
        string pending = Call(HttpMethod.Post, "api/WebApi/GetPendingApproval" + q, "");
        Assert.Contains("\"ApplicationType\":\"Leave Regularize\",\"EmployeeId\":\"" + employee + "\"", pending);
        Assert.Contains("\"ApplicationType\":\"Attendance Regularize\",\"EmployeeId\":\"" + employee + "\"", pending);
    }

    [Fact]
    public void Message_settings_save_a_text_success_status()
    {
        using (var b = new Browser(site, site.SignedIn(site.CreateUser(SiteFixture.UniqueName("h20"), "Pass-1", true))))
        {
            var page = b.Get("MessageSettings.aspx");
            var fields = Regex.Matches(page.Html, "<input\\b[^>]*type=\"text\"[^>]*>|<textarea\\b[^>]*>[^<]*</textarea>").Cast<Match>()
                .Select(m => Regex.Match(m.Value, "name=\"([^\"]*)\"").Groups[1].Value + "=" + HttpUtility.HtmlDecode(m.Value.StartsWith("<textarea")
                    ? Regex.Match(m.Value, ">([^<]*)<").Groups[1].Value : Regex.Match(m.Value, "value=\"([^\"]*)\"").Groups[1].Value))
                .Where(f => !f.StartsWith("txt_SuccessStatus=")).ToList();
            fields.Add("txt_SuccessStatus=OK");
            fields.Add("btn_Save=" + page.Input("btn_Save"));
            try
            {
                var saved = b.Post(page, fields.ToArray());
                Assert.Contains("SMS Settings Updated Successfully.", saved.Html);
                Assert.Equal("OK", Convert.ToString(Sql("select SuccessStatusValue from SMSSettings")));
            }
            finally { Sql("update SMSSettings set SuccessStatusValue=NULL"); }
        }
    }

    [Fact]
    public void A_ZK_devices_user_upload_and_attendance_photo_land_in_the_web_roots_folders()
    {
        string serial = SiteFixture.UniqueName("ZK");
        int device = Device(serial);
        string root = Path.Combine(DatabaseFixture.RepoRoot, "tests/out/site"), tick = Path.Combine(root, "CollectorTick.ashx");
        if (!File.Exists(tick)) File.WriteAllText(tick, "<%@ WebHandler Language=\"C#\" Class=\"TestCollectorTickHandler, SmartOffice.Tests\" %>\n");
        try
        {
            Assert.Equal("200 OK", Call(HttpMethod.Post, "iclock/cdata?SN=" + serial + "&table=OPERLOG&OpStamp=9", "USER PIN=7\tName=Seven\tPri=0\tPasswd=\tCard=\tGrp=1\tTZ=0000000000000000\n"));
            Assert.Single(Directory.GetFiles(Path.Combine(root, "EmployeeBio"), "9_" + device + "_*"));
            Assert.Equal("200 ", Call(HttpMethod.Get, "CollectorTick.ashx"));   // the site's collector, on the folders start.sh made
            Assert.Equal("Seven", Convert.ToString(Sql("select EmployeeName from EmployeesBio where DeviceId=@p0 and EmployeeCodeInDevice='7'", device)));

            string photo = DateTime.Now.ToString("yyyyMMddHHmmss") + "-" + device + ".jpg";
            byte[] body = Encoding.ASCII.GetBytes("PIN=" + photo + "\nSN=" + serial + "\nsize=3\nCMD=uploadphoto\0").Concat(new byte[] { 0xFF, 0xD8, 0xFF }).ToArray();
            var content = new ByteArrayContent(body);
            using (var r = http.PostAsync(site.Url("iclock/fdata.aspx?SN=" + serial + "&PhotoStamp=1"), content).Result)
                Assert.Equal("200 ok", (int)r.StatusCode + " " + r.Content.ReadAsStringAsync().Result);
            Assert.True(File.Exists(Path.Combine(root, "EmployeeAttendancePhoto", photo)));
        }
        finally { Sql("delete from Devices where DeviceId=@p0", device); Sql("delete from EmployeesBio where DeviceId=@p0", device); }
    }
}

/// <summary>
/// Test-only: one tick of the site's own collector (013 PushDataCollector_Service's 10 s timer, which
/// Global.asax starts with IsRunPushService), in the site's process on its web root.
/// </summary>
public class TestCollectorTickHandler : IHttpHandler
{
    public bool IsReusable { get { return false; } }
    public void ProcessRequest(HttpContext context) { new eTimeMate_Library.Data_Access_Layler.PushDataCollector_Service().timer1_Elapsed(null, null); }
}
