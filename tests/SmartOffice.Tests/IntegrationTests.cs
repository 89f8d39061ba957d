using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using eTimeMate_Library.Data_Access_Layler;
using Newtonsoft.Json.Linq;
using ralroNor.Data_Access_Layler;
using Xunit;

// Part 023: the attendance push to a third-party HR system (the Keka branch of
// ThirdPartyAPIIntegrationDAL.SendAPIDataTableWise), with its host (MasterSettings.APIURL)
// replaced by an HttpListener on 127.0.0.1.
[Collection("database")]
public class ThirdPartyIntegrationTests
{
    class Received { public string Method, Path, ApiKey, ContentType, Body; }

    [Fact]
    public void Keka_push_posts_the_months_punches_as_json_and_marks_them_sent()
    {
        Upgrade.UseTestDatabase();
        string table = "DeviceLogs_" + (1 + new Random().Next(12)) + "_2091";   // a month of its own
        string machineId = "M" + Guid.NewGuid().ToString("N").Substring(0, 6);
        string deviceCode = "K" + Guid.NewGuid().ToString("N").Substring(0, 6);
        string employeeCode = "E-" + deviceCode;
        int port = FreePort();
        var listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        var received = new List<Received>();
        Task serve = Task.Run(() =>
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); } catch (Exception) { return; }
                using (var reader = new StreamReader(ctx.Request.InputStream))
                    lock (received) received.Add(new Received { Method = ctx.Request.HttpMethod, Path = ctx.Request.Url.AbsolutePath, ApiKey = ctx.Request.Headers["X-API-Key"], ContentType = ctx.Request.ContentType, Body = reader.ReadToEnd() });
                byte[] reply = System.Text.Encoding.UTF8.GetBytes("{\"succeeded\":true}");
                ctx.Response.ContentType = "application/json";
                ctx.Response.OutputStream.Write(reply, 0, reply.Length);
                ctx.Response.Close();
            }
        });

        var saved = new Dictionary<string, object>();
        // Mono: the first HttpUtility call in this process (the site tests' form parsing) starts
        // System.Web's runtime, which swaps ConfigurationManager's config system for its own, one
        // that doesn't read this test assembly's App.config; the client one is put back for the push.
        var configSystem = typeof(ConfigurationManager).GetField("configSystem", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
        object formerConfigSystem = configSystem.GetValue(null);
        configSystem.SetValue(null, Activator.CreateInstance(typeof(ConfigurationManager).Assembly.GetType("System.Configuration.ClientConfigurationSystem"), true));
        try
        {
            foreach (string column in new[] { "APIURL", "APIPrivateKey", "DomainName", "client_id", "client_secret", "refresh_token", "APILoginName", "APIPassword", "IsUseEmployeeCode" })
                saved[column] = Scalar("select " + column + " from MasterSettings");
            Exec("update MasterSettings set APIURL=@url, APIPrivateKey=@key, DomainName=NULL, client_id=NULL, client_secret=NULL, refresh_token=NULL, APILoginName=NULL, APIPassword=NULL, IsUseEmployeeCode=1",
                ("@url", "http://127.0.0.1:" + port + "/keka"), ("@key", "test-api-key"));
            Assert.Equal("true", ConfigurationManager.AppSettings["IsSendDataInAPI"]);     // the push's switch (App.config)

            Exec("DROP TABLE IF EXISTS " + table);
            new DeviceDAL(null, null).CreateDeviceLogsTableSQLAndMSAccess(table);
            int deviceId = Convert.ToInt32(Scalar("insert into Devices(DevicesName, MachineId) values(@name, @machine); SELECT @@IDENTITY", ("@name", "Gate " + machineId), ("@machine", machineId)));
            Exec("insert into Employees(EmployeeCode, EmployeeCodeInDevice, EmployeeName, RecordStatus) values(@code, @device, 'Push Test', 1)", ("@code", employeeCode), ("@device", deviceCode));
            Exec("insert into " + table + "(DeviceId, UserId, LogDate, Direction, DownloadDate) values(@d, @u, '2091-01-05 09:01:02', 'in', '2091-01-05 09:05:00'), (@d, @u, '2091-01-05 18:30:00', 'out', '2091-01-05 18:35:00')",
                ("@d", deviceId), ("@u", deviceCode));

            new ThirdPartyAPIIntegrationDAL(null, null).SendAPIDataTableWise(table);

            Received request;
            lock (received) { Assert.Single(received); request = received[0]; }
            Assert.Equal("POST", request.Method);
            Assert.Equal("/keka/v1/logs", request.Path);
            Assert.Equal("test-api-key", request.ApiKey);
            Assert.StartsWith("application/json", request.ContentType);
            var body = (JArray)JToken.ReadFrom(new Newtonsoft.Json.JsonTextReader(new StringReader(request.Body)) { DateParseHandling = Newtonsoft.Json.DateParseHandling.None });
            Assert.Equal(2, body.Count);
            body = new JArray(body.OrderBy(t => (string)t["Timestamp"]));                 // the code's SELECT has no ORDER BY
            Assert.Equal(employeeCode, (string)body[0]["EmployeeAttendanceNumber"]);   // IsUseEmployeeCode: device code -> employee code
            Assert.Equal("2091-01-05T09:01:02", (string)body[0]["Timestamp"]);
            Assert.Equal(machineId, (string)body[0]["DeviceIdentifier"]);
            Assert.Equal(1, (int)body[0]["Status"]);                                    // in
            Assert.Equal("2091-01-05T18:30:00", (string)body[1]["Timestamp"]);
            Assert.Equal(0, (int)body[1]["Status"]);                                    // out
            Assert.Equal(2, Convert.ToInt32(Scalar("select count(*) from " + table + " where IsSuccessAPI=1 and APIResponseText='Success'")));
        }
        finally
        {
            configSystem.SetValue(null, formerConfigSystem);
            listener.Stop();
            listener.Close();
            if (saved.Count > 0)
                Exec("update MasterSettings set APIURL=@a, APIPrivateKey=@b, DomainName=@c, client_id=@d, client_secret=@e, refresh_token=@f, APILoginName=@g, APIPassword=@h, IsUseEmployeeCode=@i",
                    ("@a", saved["APIURL"]), ("@b", saved["APIPrivateKey"]), ("@c", saved["DomainName"]), ("@d", saved["client_id"]), ("@e", saved["client_secret"]),
                    ("@f", saved["refresh_token"]), ("@g", saved["APILoginName"]), ("@h", saved["APIPassword"]), ("@i", saved["IsUseEmployeeCode"]));
            Exec("DROP TABLE IF EXISTS " + table);
            Exec("delete from Employees where EmployeeCode=@c", ("@c", employeeCode));
            Exec("delete from Devices where MachineId=@m", ("@m", machineId));
        }
    }

    static int FreePort()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return port;
    }

    static SqlConnection Open() { var c = new SqlConnection(DatabaseFixture.ConnectionString); c.Open(); return c; }

    static SqlCommand Command(SqlConnection c, string sql, (string, object)[] args)
    {
        var cmd = new SqlCommand(sql, c);
        foreach (var (name, value) in args) cmd.Parameters.AddWithValue(name, value ?? DBNull.Value);
        return cmd;
    }

    static int Exec(string sql, params (string, object)[] args) { using (var c = Open()) return Command(c, sql, args).ExecuteNonQuery(); }
    static object Scalar(string sql, params (string, object)[] args) { using (var c = Open()) return Command(c, sql, args).ExecuteScalar(); }
}

// Part 001's integration APIs that work on the whole database without a signed-in user
// (webservice.asmx and api/WebApi), on the started site: the employee and punches of ReportTests.
public partial class ReportTests
{
    /// <summary>MasterSettings.APIKey is "K" + tag for the test, and back to its value after it.</summary>
    void UseApiKey()
    {
        object key = Sql("select APIKey from MasterSettings");
        Sql("update MasterSettings set APIKey=@p0", "K" + tag);
        undo.Add(() => Sql("update MasterSettings set APIKey=@p0", key));
    }

    [Fact]
    public void The_integration_APIs_recalculate_the_punched_day_and_list_the_companies()
    {
        var (employee, _) = PunchedOnTheGeneralShift();
        UseApiKey();
        string day = Day.ToString("yyyy-MM-dd"), row = "select concat(StatusCode,' ',InTime,' ',OutTime,' ',LastAttendanceCalculatedFrom) from " + AttendanceTable() + " where EmployeeId=@p0 and AttendanceDate=@p1";
        using (var http = new System.Net.Http.HttpClient { Timeout = TimeSpan.FromMinutes(10) })
        {
            Assert.Contains("<AutoRecalculateAttendanceResult>true<", DeviceEndpointTests.Soap(http, site.Url("webservice.asmx"), "AutoRecalculateAttendance", "http://tempuri.org/", ("APIKey", "K" + tag), ("FromDate", day), ("ToDate", day)));
            Assert.Equal("P 09:00:00 18:00:00 WebService", Convert.ToString(Sql(row, employee, Day)));
            Sql("delete from " + AttendanceTable() + " where EmployeeId=@p0", employee);
            var answer = http.PostAsync(site.Url("api/WebApi/AutoRecalculateAttendance?APIKey=K" + tag + "&FromDate=" + day + "&ToDate=" + day), new System.Net.Http.StringContent("")).Result;
            Assert.True(answer.IsSuccessStatusCode, answer.Content.ReadAsStringAsync().Result);
            Assert.Equal("P 09:00:00 18:00:00 WebAPI", Convert.ToString(Sql(row, employee, Day)));
            Assert.Contains("<Id>1</Id><Name>" + Sql("select CompanySName from Companies where CompanyId=1") + "</Name>", DeviceEndpointTests.Soap(http, site.Url("webservice.asmx"), "GetCompanyList", "http://tempuri.org/", ("APIKey", "K" + tag)));
        }
    }

    /// <summary>webservice.asmx's device, company and group lists and api/WebApi's regularization approval answer a caller without the API key nothing;
    /// with the key, a punch is declined without remarks.</summary>
    [Fact]
    public void The_integration_APIs_list_devices_companies_and_groups_and_decline_a_punch_with_the_API_key_only()
    {
        var (_, _, code) = Employee();
        Punches(code, Day.AddHours(9));
        UseApiKey();
        string table = "DeviceLogs_" + Day.ToString("M_yyyy"), state = "select concat(IsApproved,' ',ApprovedBy) from " + table + " where UserId=@p0";
        object before = Sql(state, code);
        using (var http = new System.Net.Http.HttpClient { Timeout = TimeSpan.FromMinutes(5) })
        {
            foreach (var (method, row) in new[] { ("GetDevices", "<DeviceId>1</DeviceId>"), ("GetCompanyList", "<Id>1</Id>"), ("GetDeviceGroup", "<DeviceGroupId>1</DeviceGroupId>") })
            {
                Assert.Contains(row, DeviceEndpointTests.Soap(http, site.Url("webservice.asmx"), method, "http://tempuri.org/", ("APIKey", "K" + tag)));
                Assert.DoesNotContain(row, DeviceEndpointTests.Soap(http, site.Url("webservice.asmx"), method, "http://tempuri.org/"));
            }
            Func<string, string> decline = key => http.PostAsync(site.Url("api/WebApi/ApproveDeclineAttRegularize?APIKey=" + key + "&LogDate=" + Day.ToString("yyyy-MM-dd") + "&DeviceLogId=" +
                Sql("select DeviceLogId from " + table + " where UserId=@p0", code) + "&Remarks=&IsApproved=0&EmployeeCode=" + code + "&EmployeeName=&SystemUser_LoginName=boss"), new System.Net.Http.StringContent("")).Result.Content.ReadAsStringAsync().Result;
            Assert.Equal("\"API key is not correct\"", decline("wrong"));
            Assert.Equal(before, Sql(state, code));
            Assert.Equal("\"AttRegularization updated Successfully. for Employee " + code + "\"", decline("K" + tag));
            Assert.Equal("2 boss", Sql(state, code));
        }
    }

    /// <summary>webservice.asmx's AddEditEmployee edits an employee whose code exists.</summary>
    [Fact]
    public void The_integration_API_edits_an_existing_employee()
    {
        var (employee, _, code) = Employee();
        UseApiKey();
        using (var http = new System.Net.Http.HttpClient { Timeout = TimeSpan.FromMinutes(5) })
            DeviceEndpointTests.Soap(http, site.Url("webservice.asmx"), "AddEditEmployee", "http://tempuri.org/", ("APIKey", "K" + tag), ("EmployeeCode", code), ("EmployeeCodeInDevice", code),
                ("CompanySName", Convert.ToString(Sql("select CompanySName from Companies where CompanyId=1"))), ("DepartmentSName", "Dept" + tag),
                ("Designation", Convert.ToString(Sql("select Designation from Employees where EmployeeId=@p0", employee))), ("DOB", "1990-05-06"), ("DOC", "2020-01-01"), ("DOJ", "2020-01-01"),
                ("DOR", ""), ("Email", ""), ("EmployementType", Convert.ToString(Sql("select EmployementType from Employees where EmployeeId=@p0", employee))), ("Status", "Working"),
                ("Team", Convert.ToString(Sql("select Team from Employees where EmployeeId=@p0", employee))), ("Grade", Convert.ToString(Sql("select Grade from Employees where EmployeeId=@p0", employee))),
                ("Location", Convert.ToString(Sql("select Location from Employees where EmployeeId=@p0", employee))), ("EmployeeName", "Edited " + tag), ("Gender", "Male"), ("UIDNo", ""));
        Assert.Equal("Edited " + tag, Convert.ToString(Sql("select EmployeeName from Employees where EmployeeId=@p0", employee)));
        Assert.Equal(new DateTime(1990, 5, 6), Convert.ToDateTime(Sql("select DOB from Employees where EmployeeId=@p0", employee)));
    }

    /// <summary>api/WebApi/DownloadPaySlip hands the month's pay slip file of EmployeePayslip/ to a caller with the API key only.</summary>
    [Fact]
    public void The_integration_API_hands_a_pay_slip_to_a_caller_with_the_API_key_only()
    {
        UseApiKey();
        string code = "PS" + tag, folder = Path.Combine(DatabaseFixture.RepoRoot, "tests/out/site/EmployeePayslip/2091-04");
        Directory.CreateDirectory(folder);
        File.WriteAllBytes(Path.Combine(folder, code + ".pdf"), new byte[] { 37, 80, 68, 70 });
        undo.Add(() => File.Delete(Path.Combine(folder, code + ".pdf")));
        using (var http = new System.Net.Http.HttpClient { Timeout = TimeSpan.FromMinutes(5) })
        {
            Func<string, string> paySlip = key => http.PostAsync(site.Url("api/WebApi/DownloadPaySlip"), new System.Net.Http.StringContent("{" + key + "\"EmployeeCode\":\"" + code + "\",\"Year\":\"2091\",\"Month\":\"04\"}",
                System.Text.Encoding.UTF8, "application/json")).Result.Content.ReadAsStringAsync().Result;
            Assert.Equal("\"JVBERg==\"", paySlip("\"APIKey\":\"K" + tag + "\","));
            Assert.Equal("\"\"", paySlip(""));
        }
    }

    [Fact]
    public void The_integration_API_assigns_an_out_door_entry()
    {
        var (employee, _, code) = Employee();
        UseApiKey();
        undo.Add(() => Sql("delete from EmployeeSpecialEntries where EmployeeId=@p0", employee));
        var entry = new[] { ("APIKey", "K" + tag), ("EmployeeCode", code), ("FromDate", Day.ToString("yyyy-MM-dd")), ("ToDate", Day.ToString("yyyy-MM-dd")), ("BeginTime", "10:00"),
            ("EndTime", "12:30"), ("IsApproved", "0"), ("ApprovedBy", ""), ("OutDoorType", "Official"), ("Remarks", "client visit") };
        using (var http = new System.Net.Http.HttpClient { Timeout = TimeSpan.FromMinutes(5) })
        {
            Assert.Contains("<AssignEmployeeOutDoorEntriesResult />", DeviceEndpointTests.Soap(http, site.Url("webservice.asmx"), "AssignEmployeeOutDoorEntries", "http://tempuri.org/", entry));
            Assert.Equal("10:00 12:30 150 Official Applied client visit", Convert.ToString(Sql("select concat(BeginTime,' ',EndTime,' ',Duration,' ',OutDoorType,' ',ODApplicationStatus,' ',Remarks) from EmployeeSpecialEntries where EmployeeId=@p0 and SpecialEntryDate=@p1", employee, Day)));
            Assert.Contains(">Duplicate Entry for the Selected Date and Time<", DeviceEndpointTests.Soap(http, site.Url("webservice.asmx"), "AssignEmployeeOutDoorEntries", "http://tempuri.org/", entry));
        }
    }

    /// <summary>The recalculation over a day with an approved out-door entry.</summary>
    [Fact]
    public void The_recalculation_works_out_a_day_with_an_approved_out_door_entry()
    {
        var (employee, department) = PunchedOnTheGeneralShift();
        UseApiKey();
        undo.Add(() => Sql("delete from EmployeeSpecialEntries where EmployeeId=@p0", employee));
        using (var http = new System.Net.Http.HttpClient { Timeout = TimeSpan.FromMinutes(5) })
            Assert.Contains("<AssignEmployeeOutDoorEntriesResult />", DeviceEndpointTests.Soap(http, site.Url("webservice.asmx"), "AssignEmployeeOutDoorEntries", "http://tempuri.org/", ("APIKey", "K" + tag),
                ("EmployeeCode", Convert.ToString(Sql("select EmployeeCode from Employees where EmployeeId=@p0", employee))), ("FromDate", Day.ToString("yyyy-MM-dd")), ("ToDate", Day.ToString("yyyy-MM-dd")),
                ("BeginTime", "14:00"), ("EndTime", "15:30"), ("IsApproved", "1"), ("ApprovedBy", "boss"), ("OutDoorType", "Official"), ("Remarks", "client visit")));
        using (var b = User(true))
            Assert.StartsWith("Attendance Recalculated Successfully for Employees Count- 1.", Message(Recalculate(b, department, Day, Day, "Reports/RecalculateAttendance.aspx")));
        Assert.Equal("P 09:00:00 18:00:00 1 09:00:00(in),14:00:00(in),15:30:00(out),18:00:00(out),", Convert.ToString(Sql("select concat(StatusCode,' ',InTime,' ',OutTime,' ',IsonSpecialOff,' ',PunchRecords) from " + AttendanceTable() + " where EmployeeId=@p0 and AttendanceDate=@p1", employee, Day)));
    }
}
