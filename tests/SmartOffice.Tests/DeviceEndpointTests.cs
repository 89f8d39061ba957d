using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using eTimeMate_Library.Data_Access_Layler;
using Xunit;

// The device endpoints and integration APIs of parts 001, 016 and 017 on the started site: the
// test plays the device (what it sends is in survey jobs.md §4) on a device row made for the test.
// Punches that the handlers write to the site's DeviceLogs folder are stored by the collector the
// site runs with IsRunPushService (013 PushDataCollector_Service), here called in the test process.
[Collection("site")]
public class DeviceEndpointTests : IDisposable
{
    readonly SiteFixture site;
    readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromMinutes(5) };
    readonly List<Action> undo = new List<Action>();
    static readonly Random Rnd = new Random();

    public DeviceEndpointTests(SiteFixture site) { this.site = site; }

    public void Dispose()
    {
        for (int i = undo.Count - 1; i >= 0; i--) { try { undo[i](); } catch { } }
        http.Dispose();
    }

    [Fact]
    public void Iclock_device_handshakes_posts_a_punch_batch_and_the_punches_reach_the_months_device_logs()
    {
        string serial = SiteFixture.UniqueName("ZK");
        int deviceId = AddDevice(serial, "Smart3");
        string pin = Rnd.Next(100000, 999999).ToString();
        DateTime punch = DateTime.Today.AddHours(9).AddMinutes(Rnd.Next(1, 59));

        string options = Get("iclock/cdata?SN=" + serial + "&options=all&pushver=2.4.1");
        Assert.Contains("ATTLOGStamp=0", options);
        Assert.Contains("TransFlag=111111101101", options);
        Assert.Equal("Smart3", Scalar<string>("select DeviceModel from Devices where DeviceId=@p0", deviceId));

        // ATTLOG lines: PIN, time, status, verify, work code; the .aspx form of the URL answers the same
        string line = pin + "\t" + punch.ToString("yyyy-MM-dd HH:mm:ss") + "\t0\t1\t0\t0\t0\n";
        Assert.Equal("OK", Post("iclock/cdata.aspx?SN=" + serial + "&table=ATTLOG&Stamp=77", line + line));
        Assert.Equal("77", Scalar<string>("select TransactionStamp from Devices where DeviceId=@p0", deviceId));

        Collect(deviceId);
        Assert.Equal(1, Scalar<int>("select count(*) from DeviceLogs_" + punch.ToString("M_yyyy") + " where UserId=@p0 and LogDate=@p1 and DeviceId=@p2", pin, punch, deviceId));
    }

    [Fact]
    public void A_bio_photo_from_a_face_device_is_written_for_the_collector_as_the_users_photo_template()
    {
        string serial = SiteFixture.UniqueName("ZK");
        int deviceId = AddDevice(serial, "Smart3");
        string pin = Rnd.Next(100000, 999999).ToString();
        undo.Add(() => File.Delete(Path.Combine(SiteRoot, "Employee Photos", pin + ".jpg")));
        Assert.Equal("OK", Post("iclock/cdata?SN=" + serial + "&table=OPERLOG&OpStamp=3", "BIOPHOTO PIN=" + pin + "\tFileName=" + pin + ".jpg\tType=9\tSize=8\tContent=/9j/2Q==\n"));
        string[] files = SiteFiles("EmployeeBio", "9999_" + deviceId + "_");
        undo.Add(() => { foreach (string f in files) File.Delete(f); });
        // FID 15: the photo's place among the user's templates, as the hdata handlers write it
        Assert.Equal("FP PIN=" + pin + "\tFID=15\tSize=1280\tValid=1\tTMP=8$/9j/2Q==\tRealTime=1", File.ReadAllText(Assert.Single(files)));
    }

    [Fact]
    public void A_blacklisted_or_unknown_device_gets_its_answer_and_nothing_is_stored()
    {
        string serial = SiteFixture.UniqueName("ZK");
        int deviceId = AddDevice(serial, "Smart3");
        Exec("update Devices set IsBListed=1 where DeviceId=@p0", deviceId);
        string line = "1\t" + DateTime.Today.AddHours(8).ToString("yyyy-MM-dd HH:mm:ss") + "\t0\t1\t0\t0\t0\n";
        Assert.Equal("OK", Post("iclock/cdata?SN=" + serial + "&table=ATTLOG&Stamp=5", line));
        Assert.Equal("0", Scalar<string>("select TransactionStamp from Devices where DeviceId=@p0", deviceId));
        Assert.Empty(SiteFiles("DeviceLogs", deviceId + "_"));
        Assert.Equal("OK", Post("iclock/cdata?SN=" + SiteFixture.UniqueName("NO") + "&table=ATTLOG&Stamp=5", line));
    }

    [Fact]
    public void A_queued_command_is_fetched_by_getrequest_and_its_result_sets_the_status()
    {
        string serial = SiteFixture.UniqueName("ZK");
        AddDevice(serial, "Smart3");
        int ok = AddCommand(serial, "DATA UPDATE USERINFO PIN=7\tName=A");
        int failed = AddCommand(serial, "DATA DELETE USERINFO PIN=8");

        // INFO: firmware, users, fingerprints, punches, IP, FP and face algorithms, faces needed, faces, functions
        string fetched = Get("iclock/getrequest?SN=" + serial + "&INFO=Ver 8.0.4,5,3,120,127.0.0.9,10,7,15,2,111");
        Assert.Equal(5, Scalar<int>("select UserCount from Devices where SerialNumber=@p0", serial));
        Assert.Equal("127.0.0.9", Scalar<string>("select IPAddress from Devices where SerialNumber=@p0", serial));
        Assert.Contains("C:" + ok + ":DATA USER PIN=7\tName=A\n", fetched);   // the ZK form of the command
        Assert.EndsWith("ok\n", fetched);

        Assert.Equal("ok", Post("iclock/devicecmd?SN=" + serial, "ID=" + ok + "&Return=0&CMD=DATA\nID=" + failed + "&Return=-1002&CMD=DATA\n"));
        Assert.Equal("Success", Scalar<string>("select Status from DeviceCommands where DeviceCommandId=@p0", ok));
        Assert.Equal("Failure", Scalar<string>("select Status from DeviceCommands where DeviceCommandId=@p0", failed));
        Assert.DoesNotContain("C:" + ok + ":", Get("iclock/getrequest.aspx?SN=" + serial));

        // an INFO of seven fields (no face counts) fetches the commands too
        int seven = AddCommand(serial, "DATA UPDATE USERINFO PIN=9\tName=B");
        Assert.Contains("C:" + seven + ":", Get("iclock/getrequest?SN=" + serial + "&INFO=Ver 8.0.4,5,3,120,127.0.0.9,10,7"));
    }

    [Fact]
    public void A_U_series_device_beats_fetches_its_task_and_sends_a_recognition_record()
    {
        string serial = SiteFixture.UniqueName("U");
        int deviceId = AddDevice(serial, "U Series");
        string beat = "{\"deviceKey\":\"" + serial + "\",\"deviceName\":\"Gate\",\"personCount\":3,\"faceCount\":2,\"all_log_count\":9}";
        Assert.Equal("{\"result\":false}", PostJson("api/DevHeartBeat", beat));
        int command = AddCommand(serial, "Get Person", Convert.ToBase64String(Encoding.ASCII.GetBytes("{\"taskNo\":\"$$DeviceCommandId$$\",\"interfaceName\":\"person/find\"}")));
        Assert.Equal("{\"result\":true}", PostJson("api/DevHeartBeat", beat));
        Assert.Equal("U Series", Scalar<string>("select DeviceModel from Devices where DeviceId=@p0", deviceId));

        // the device asks for its task: the queued command, with its id as the task number, now Running
        Assert.Equal("{\"taskNo\":\"" + command + "\",\"interfaceName\":\"person/find\"}", PostJson("api/TaskInfo", "{\"deviceKey\":\"" + serial + "\"}"));
        Assert.Equal("Running", Scalar<string>("select Status from DeviceCommands where DeviceCommandId=@p0", command));

        // a recognition record (time in ms since 1970, UTC) becomes a punch
        string pin = Rnd.Next(100000, 999999).ToString();
        DateTime punch = DateTime.Today.AddHours(12).AddMinutes(Rnd.Next(1, 59));
        long ms = (long)(punch.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds;
        PostJson("api/SetIdentify", "{\"deviceKey\":\"" + serial + "\",\"aliveType\":\"1\",\"personId\":\"" + pin + "\",\"time\":\"" + ms + "\",\"type\":\"face_0\",\"identifyType\":\"1\"}");
        Collect(deviceId);
        Assert.Equal(1, Scalar<int>("select count(*) from DeviceLogs_" + punch.ToString("M_yyyy") + " where UserId=@p0 and LogDate=@p1 and DeviceId=@p2", pin, punch, deviceId));

        // the log command's answer with an empty page of records ends the command as a success
        int records = AddCommand(serial, "findRecords");
        Assert.Equal("{\"result\":true}", PostJson("api/TaskResult", "{\"deviceKey\":\"" + serial + "\",\"taskNo\":\"" + records +
            "\",\"result\":{\"success\":true,\"msg\":\"ok\",\"code\":\"LAN_SUS-0\",\"data\":{\"records\":[],\"pageInfo\":{\"index\":0,\"size\":1,\"total\":0}}}}"));
        Assert.Equal("Success", Scalar<string>("select Status from DeviceCommands where DeviceCommandId=@p0", records));
    }

    [Fact]
    public void The_integration_APIs_add_records_with_the_API_key_of_MasterSettings_and_refuse_a_wrong_one()
    {
        string key = UseApiKey();
        string serial = SiteFixture.UniqueName("API");
        undo.Add(() => Exec("delete from Devices where SerialNumber=@p0", serial));

        // Web API v2 (api/v2/WebAPI/{action})
        Assert.Contains("API key is not correct", Post("api/v2/WebAPI/AddBiometric?APIKey=wrong&DeviceName=Door&SerialNumber=" + serial, ""));
        Assert.Equal(0, Scalar<int>("select count(*) from Devices where SerialNumber=@p0", serial));
        Post("api/v2/WebAPI/AddBiometric?APIKey=" + key + "&DeviceName=Door&SerialNumber=" + serial, "");
        Assert.Equal(1, Scalar<int>("select count(*) from Devices where SerialNumber=@p0", serial));

        // SOAP (webservice.asmx): a punch straight into the month's device logs
        string pin = Rnd.Next(100000, 999999).ToString();
        DateTime punch = DateTime.Today.AddHours(11).AddMinutes(Rnd.Next(1, 59));
        foreach (string k in new[] { "wrong", key })
            Soap("webservice.asmx", "AddDeviceLogs_InsertIntoDB", "http://tempuri.org/", ("APIKey", k), ("SN", serial), ("EnrollNumber", pin),
                ("strLogDate", punch.ToString("yyyy-MM-dd HH:mm:ss")), ("Workcode", "0"), ("StatusCode", "0"), ("Direction", "in"), ("VerifyMode", "1"));
        Assert.Equal(1, Scalar<int>("select count(*) from DeviceLogs_" + punch.ToString("M_yyyy") + " where UserId=@p0 and LogDate=@p1", pin, punch));
        Assert.Contains("Hello World", Soap("webservice.asmx", "HelloWorld", "http://tempuri.org/"));
    }

    [Fact]
    public void A_Smart1_device_registers_over_SOAP_and_gets_its_login_packet_and_first_commands()
    {
        string serial = SiteFixture.UniqueName("S1");
        AddDevice(serial, "Smart1");
        // serial number, model, firmware, protocol: 20 bytes each
        byte[] packet = new[] { serial, "Model7", "FW1.2", "P1" }.SelectMany(f => Encoding.ASCII.GetBytes(f.PadRight(20, '\0'))).ToArray();
        string answer = Soap("WelsatoSmartWebService.asmx", "actionRegister", "http://www.timecloud.example/", ("data", Convert.ToBase64String(packet)));
        string login = System.Text.RegularExpressions.Regex.Match(answer, "<actionRegisterResult>([^<]*)<").Groups[1].Value;
        byte[] bytes = Convert.FromBase64String(login);   // the token, then the ciphered login command
        Assert.Equal("11111111", Encoding.ASCII.GetString(bytes, 0, 8));
        Assert.Equal(0, (bytes.Length - 8) % 8);
        Assert.Equal("FW1.2", Scalar<string>("select FirmwareVersion from Devices where SerialNumber=@p0", serial));
        Assert.Equal(1, Scalar<int>("select count(*) from DeviceCommands where SerialNumber=@p0 and Title=@p1", serial, "Sync Time with Server for Device-" + serial));
        Assert.Equal(1, Scalar<int>("select count(*) from DeviceCommands where SerialNumber=@p0 and Title=@p1", serial, "Download Offline Data for Device-" + serial));
    }

    // ---------- the device's side ----------

    string Get(string path)
    {
        using (var r = http.GetAsync(site.Url(path)).Result) { Assert.Equal(HttpStatusCode.OK, r.StatusCode); return r.Content.ReadAsStringAsync().Result; }
    }

    string Post(string path, string body)
    {
        using (var r = http.PostAsync(site.Url(path), new StringContent(body, Encoding.ASCII, "text/plain")).Result)
            return r.Content.ReadAsStringAsync().Result;
    }

    string PostJson(string path, string json)
    {
        using (var r = http.PostAsync(site.Url(path), new StringContent(json, Encoding.UTF8, "application/json")).Result)
            return r.Content.ReadAsStringAsync().Result;
    }

    string Soap(string service, string method, string ns, params (string Name, string Value)[] args) { return Soap(http, site.Url(service), method, ns, args); }

    internal static string Soap(HttpClient http, string url, string method, string ns, params (string Name, string Value)[] args)
    {
        string xml = "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>" +
            "<" + method + " xmlns=\"" + ns + "\">" + string.Concat(args.Select(a => "<" + a.Name + ">" + WebUtility.HtmlEncode(a.Value) + "</" + a.Name + ">")) +
            "</" + method + "></soap:Body></soap:Envelope>";
        var content = new StringContent(xml, Encoding.UTF8, "text/xml");
        content.Headers.Add("SOAPAction", "\"" + ns + method + "\"");
        using (var r = http.PostAsync(url, content).Result)
        {
            string answer = r.Content.ReadAsStringAsync().Result;
            Assert.True(r.StatusCode == HttpStatusCode.OK, answer);
            return answer;
        }
    }

    // ---------- the program's side ----------

    static string SiteRoot => Path.Combine(DatabaseFixture.RepoRoot, "tests/out/site");

    static string[] SiteFiles(string folder, string prefix)
    {
        string dir = Path.Combine(SiteRoot, folder);
        return Directory.Exists(dir) ? Directory.GetFiles(dir, prefix + "*") : new string[0];
    }

    /// <summary>The device's punch files of the site's DeviceLogs, stored by the site's collector.</summary>
    static void Collect(int deviceId)
    {
        string target = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DeviceLogs");
        Directory.CreateDirectory(target);
        Directory.CreateDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "EmployeeBio"));
        string[] files = SiteFiles("DeviceLogs", deviceId + "_");
        Assert.NotEmpty(files);
        foreach (string f in files) File.Move(f, Path.Combine(target, Path.GetFileName(f)));
        new PushDataCollector_Service().timer1_Elapsed(null, null);
    }

    int AddDevice(string serial, string model)
    {
        Exec("insert into Devices(DeviceFName,DeviceSName,SerialNumber,DeviceDirection,DeviceType,ConnectionType,DeviceLocation,CompanyId,IsMEDevice,IsNonUsableDevice,DeviceModel,LastPing,TransactionStamp,OpStamp,IsBListed,IsFaceDevice,Timezone) " +
             "values(@p0,@p0,@p0,'System Direction(In\\Out Device)','Attendance','Push','0',1,0,0,@p1,@p2,'0','0',0,0,'330')", serial, model, DateTime.Now);
        int id = Scalar<int>("select DeviceId from Devices where SerialNumber=@p0", serial);
        undo.Add(() => Exec("delete from Devices where DeviceId=@p0", id));
        undo.Add(() => Exec("delete from DeviceCommands where SerialNumber=@p0", serial));
        return id;
    }

    int AddCommand(string serial, string command, string cmdParmStr = "")
    {
        return Convert.ToInt32(Scalar<object>("insert into DeviceCommands(Title,DeviceCommand,SerialNumber,Status,CreationDate,ExecutionDate,CmdParmStr) values('Test',@p0,@p1,'Pending',@p2,'1900-01-01',@p3); select @@IDENTITY", command, serial, DateTime.Now, cmdParmStr));
    }

    string UseApiKey()
    {
        string old = Scalar<string>("select APIKey from MasterSettings");
        string key = SiteFixture.UniqueName("K");
        Exec("update MasterSettings set APIKey=@p0", key);
        undo.Add(() => Exec("update MasterSettings set APIKey=@p0", (object)old ?? DBNull.Value));
        return key;
    }

    static SqlCommand Command(SqlConnection c, string sql, object[] args)
    {
        var cmd = new SqlCommand(sql, c);
        for (int i = 0; i < args.Length; i++) cmd.Parameters.AddWithValue("@p" + i, args[i] ?? DBNull.Value);
        return cmd;
    }

    static void Exec(string sql, params object[] args)
    {
        using (var c = new SqlConnection(DatabaseFixture.ConnectionString)) { c.Open(); Command(c, sql, args).ExecuteNonQuery(); }
    }

    static T Scalar<T>(string sql, params object[] args)
    {
        using (var c = new SqlConnection(DatabaseFixture.ConnectionString))
        {
            c.Open();
            object v = Command(c, sql, args).ExecuteScalar();
            if (typeof(T) == typeof(object)) return (T)v;
            return v == null || v == DBNull.Value ? default(T) : (T)Convert.ChangeType(v, typeof(T));
        }
    }
}
