using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using Xunit;

// The two Windows services (018 push data collector, 020 scheduler and device listener) and the
// site's in-process collector (013 PushDataCollector_Service), each started through its own code
// as mono-service starts it (OnStart) or through its timer's handler, on files, rows and devices
// made for the test. Mail, SMS and the HR system's API are local stand-ins that keep what they
// receive. Paths are the code's Windows paths: the tests run with MONO_IOMAP=all, as the services do.
[Collection("database")]
public class ServiceTests : IDisposable
{
    static readonly Random Rnd = new Random();
    readonly string tag = Rnd.Next(100000, 999999).ToString();
    readonly List<string> folders = new List<string>();
    readonly List<Action> undo = new List<Action>();

    public ServiceTests()
    {
        Assert.Equal("all", Environment.GetEnvironmentVariable("MONO_IOMAP"));
    }

    public void Dispose()
    {
        for (int i = undo.Count - 1; i >= 0; i--) { try { undo[i](); } catch { } }
        foreach (var f in folders) { try { Directory.Delete(f, true); } catch { } }
    }

    // ---------- 018: the push data collector service ----------

    [Fact]
    public void PushDataCollectorService_stores_each_sites_device_log_and_user_files_and_posts_the_punches()
    {
        string site = NewFolder("site");
        File.Copy(Path.Combine(DatabaseFixture.RepoRoot, "web/DatabaseSettings.txt"), Path.Combine(site, "DatabaseSettings.txt"));
        Directory.CreateDirectory(Path.Combine(site, "DeviceLogs"));
        Directory.CreateDirectory(Path.Combine(site, "EmployeeBio"));
        int deviceId = AddDevice("SVC018" + tag, "Smart3");
        string pin = "81" + tag, bioPin = "82" + tag;
        DateTime logDate = DateTime.Today.AddHours(8).AddMinutes(Rnd.Next(0, 59));

        // The files as the web handlers write them (DeviceLogHandler: punches; user upload: EmployeeBio).
        string logFile = Path.Combine(site, "DeviceLogs", deviceId + "_555_" + logDate.ToString("yyyy-MM-dd HH-mm-ss") + "_" + DateTime.Now.Ticks);
        File.WriteAllText(logFile, deviceId + "," + DateTime.Now.ToString("yyyy-MM-dd HH:mm") + "," + pin + "," + logDate.ToString("yyyy-MM-dd HH:mm:ss") + ",in,in,0,0,1,0,0,1,0,0\r\n");
        string bioFile = Path.Combine(site, "EmployeeBio", "1_" + deviceId + "_" + DateTime.Now.Ticks);
        File.WriteAllText(bioFile, "USER PIN=" + bioPin + "\tName=Bio Person " + tag + "\tPri=0\tPasswd=\tCard=\tGrp=1\tTZ=0000000000000000\tVerify=-1\tRealTime=1");

        using (var api = new HttpStandIn())
        {
            SetRow("MasterSettings", "", ("IsSendDataInAPI", 1), ("APIURL", api.Url + "punches"), ("MethodType", "application/json"),
                ("BodyText", "{\"code\":\"$$EmployeeCode$$\",\"time\":\"$$LogDate$$\",\"direction\":\"$$AttDirection$$\"}"),
                ("SuccessResponseCode", "200"), ("APIAuthorizationHeaderName", "X-Api-Key"), ("APIAuthorizationHeaderKey", "key-" + tag), ("APIPrivateKey", ""));
            // where the service reads it: its base directory + "WebPath.txt"
            File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + "WebPath.txt", site + Environment.NewLine);

            var service = new PushDataCollectorService.SmartOffice_PushDataCollectorService();
            Call(service, "OnStart", new object[] { new string[0] });
            try
            {
                WaitUntil(() => !File.Exists(logFile) && !File.Exists(bioFile) && api.Received.Count > 0, 120);
            }
            finally
            {
                Call(service, "OnStop");
            }

            Assert.Equal(1, Scalar<int>("select count(*) from DeviceLogs_" + logDate.ToString("M_yyyy") + " where UserId=@p0 and LogDate=@p1 and DeviceId=@p2", pin, logDate, deviceId));
            Assert.Equal("555", Scalar<string>("select TransactionStamp from Devices where DeviceId=@p0", deviceId));
            Assert.Equal("Bio Person " + tag, Scalar<string>("select EmployeeName from EmployeesBio where EmployeeCodeInDevice=@p0 and DeviceId=@p1", bioPin, deviceId));
            Assert.Equal(1, Scalar<int>("select count(*) from Employees where EmployeeCodeInDevice=@p0 and RecordStatus=1", bioPin));

            var post = api.Received.First(r => r.Body.Contains(pin));
            Assert.Equal("POST", post.Method);
            Assert.Equal("key-" + tag, post.Headers["X-Api-Key"]);
            Assert.Equal("{\"code\":\"" + pin + "\",\"time\":\"" + logDate.ToString("yyyy-MM-dd HH:mm:ss") + "\",\"direction\":\"in\"}", post.Body);
            Assert.Equal(1, Scalar<int>("select IsSuccessAPI from DeviceLogs_" + logDate.ToString("M_yyyy") + " where UserId=@p0 and LogDate=@p1", pin, logDate));
        }
    }

    // ---------- 013: the same job inside the web site ----------

    [Fact]
    public void The_sites_in_process_collector_imports_a_device_log_file_and_recalculates_that_day()
    {
        // Global.asax starts PushDataCollector_Service when IsRunPushService is on; it serves the
        // site's own folder (the application's base directory, here the test's).
        string baseDir = AppDomain.CurrentDomain.BaseDirectory;
        Directory.CreateDirectory(Path.Combine(baseDir, "DeviceLogs"));
        Directory.CreateDirectory(Path.Combine(baseDir, "EmployeeBio"));
        int deviceId = AddDevice("SVC013" + tag, "Smart3");
        string pin = "83" + tag;
        int employeeId = AddEmployee(pin, "InProcess " + tag, "", "");
        DateTime logDate = DateTime.Today.AddHours(9).AddMinutes(Rnd.Next(1, 59));
        string logFile = Path.Combine(baseDir, "DeviceLogs", deviceId + "_9999_" + logDate.ToString("yyyy-MM-dd HH-mm-ss") + "_" + DateTime.Now.Ticks);
        File.WriteAllText(logFile, deviceId + "," + DateTime.Now.ToString("yyyy-MM-dd HH:mm") + "," + pin + "," + logDate.ToString("yyyy-MM-dd HH:mm:ss") + ",in,in,0,0,1,0,0,1,0,0\r\n");
        undo.Add(() => File.Delete(logFile));

        var collector = new PushDataCollector_Service();
        collector.timer1_Elapsed(null, null);

        Assert.False(File.Exists(logFile));
        Assert.Equal(1, Scalar<int>("select count(*) from DeviceLogs_" + logDate.ToString("M_yyyy") + " where UserId=@p0 and LogDate=@p1", pin, logDate));

        // The automatic recalculation timer (IsAutoRecalculateAttendance), BackDaysRecalculation 0: today,
        // for a site that works one fixed shift.
        FixedShift();
        PushDataCollector_Service.BackDaysRecalculation = 0;
        collector.timer5_AutoRecalculateAttendance(null, null);
        // one attendance table, or one a month (MasterSettings.IsSingleAttTable)
        string attendance = Scalar<bool>("select IsSingleAttTable from MasterSettings") ? "AttendanceLogs" : "AttendanceLogs_" + logDate.ToString("M_yyyy");
        Assert.Equal("PushDataCollector_Service", Scalar<string>("select LastAttendanceCalculatedFrom from " + attendance + " where EmployeeId=@p0 and AttendanceDate=@p1", employeeId, logDate.Date));
        Assert.Equal(DateTime.Today, Convert.ToDateTime(Scalar<object>("select LastUpdatedOn from " + attendance + " where EmployeeId=@p0 and AttendanceDate=@p1", employeeId, logDate.Date)).Date);
    }

    // ---------- 020: the scheduler and device listener service ----------

    [Fact]
    public void SchedulerService_listens_where_MasterSettings2_says_and_stores_a_devices_realtime_punch()
    {
        int port = FreePort();
        SetRow("MasterSettings2", "", ("WebServerIP", "127.0.0.1"), ("WebServerPort", port.ToString()));
        string serial = "SVC020L" + tag;
        int deviceId = AddDevice(serial, "Smart2");
        string pin = "84" + tag;
        DateTime logDate = DateTime.Today.AddHours(9).AddMinutes(Rnd.Next(0, 59));

        WithoutWebMode(() =>
        {
            var service = new WindowsService1.Service1();
            Call(service, "OnStart", new object[] { new string[0] });
            try
            {
                byte[] body = BSComm("{\"user_id\":\"" + pin + "\",\"io_time\":\"" + logDate.ToString("yyyyMMddHHmmss") + "\",\"verify_mode\":\"1\",\"io_mode\":\"0\"}");
                Assert.Equal("OK", PostHdata(port, serial, "realtime_glog", body));

                Assert.Equal(1, Scalar<int>("select count(*) from DeviceLogs_" + logDate.ToString("M_yyyy") + " where UserId=@p0 and LogDate=@p1 and DeviceId=@p2", pin, logDate, deviceId));
                // io_mode 0: an "in" punch
                Assert.Equal("in", Scalar<string>("select Direction from DeviceLogs_" + logDate.ToString("M_yyyy") + " where UserId=@p0 and LogDate=@p1 and DeviceId=@p2", pin, logDate, deviceId));
            }
            finally
            {
                Call(service, "OnStop");
            }
        });
    }

    [Fact]
    public void SchedulerService_listener_stores_an_FK_devices_realtime_enrolment()
    {
        int port = FreePort();
        SetRow("MasterSettings2", "", ("WebServerIP", "127.0.0.1"), ("WebServerPort", port.ToString()));
        string serial = "SVC020F" + tag, pin = "88" + tag;
        int deviceId = AddDevice(serial, "Smart2");
        undo.Add(() => Exec("delete from EmployeesBio where DeviceId=@p0", deviceId));
        // the user's JSON, then each template (BIN_1: finger 0) as a length-prefixed block
        byte[] template = { 7, 8, 9 };
        byte[] body = BSComm("{\"user_id\":\"" + pin + "\",\"user_name\":\"Enrol " + tag + "\",\"user_privilege\":\"USER\",\"enroll_data_array\":[{\"backup_number\":0,\"enroll_data\":\"BIN_1\"}]}")
            .Concat(BitConverter.GetBytes(template.Length)).Concat(template).ToArray();

        WithoutWebMode(() =>
        {
            var service = new WindowsService1.Service1();
            Call(service, "OnStart", new object[] { new string[0] });
            try { Assert.Equal("OK", PostHdata(port, serial, "realtime_enroll_data", body)); }
            finally { Call(service, "OnStop"); }
        });
        // the template's bytes as "7$8$9$" (ConvertBytesToString's AppendLine leaves Mono's "\n" after each)
        Assert.Equal("Enrol " + tag + " 0 0 7$8$9$", Scalar<string>("select concat(EmployeeName,' ',Privilege,' ',BioId,' ',Bio) from EmployeesBio where EmployeeCodeInDevice=@p0 and DeviceId=@p1", pin, deviceId)?.Replace("\n", ""));
    }

    [Fact]
    public void SchedulerService_exports_the_new_device_logs_to_the_target_folder()
    {
        string target = NewFolder("export");
        int deviceId = AddDevice("SVC020E" + tag, "Smart3");
        string pin = "85" + tag;
        AddEmployee(pin, "Export " + tag, "", "");
        DateTime logDate = DateTime.Now.AddMinutes(-30);
        logDate = logDate.AddTicks(-(logDate.Ticks % TimeSpan.TicksPerSecond));
        AddPunch(deviceId, pin, logDate);

        QuietScheduler();
        SetRow("DataCollectorService", "", ("IsExportLogs", 1), ("IsCollectDeviceLogs", 0), ("DeviceLogsInterval", "1"),
            ("DeviceLogsLastRun", DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd")), ("DeviceLogsScheduledTime", "00:00"), ("ExportDevicelogsPath", target),
            ("FileNameFormat", "yyyyMMddHHmmss"), ("IsPrefix", 1), ("PrefixText", "Punches_"), ("FileExtension", "txt"), ("FieldSeparator", "Comma"),
            ("CheckedDeviceIds", deviceId.ToString()), ("CreateFileLastDownload", 1), ("DaysBeforeExportFile", 0), ("IsFTPUpload", 0), ("IsMakeSinglefile", 0));

        WithoutWebMode(() => Call(new WindowsService1.Service1(), "timer1_Elapsed", null, null));

        string file = Directory.GetFiles(target, "Punches_*.txt").Single();
        Assert.Equal(pin + "," + logDate.ToString("yyyy-MM-dd HH:mm:ss") + ",in,,SVC020E" + tag, File.ReadAllText(file).Trim());
        Assert.Equal(1, Scalar<int>("select IsFTPUpload from DeviceLogs_" + logDate.ToString("M_yyyy") + " where UserId=@p0", pin));
        Assert.Equal(DateTime.Today, Convert.ToDateTime(Scalar<object>("select DeviceLogsLastRun from DataCollectorService")).Date);
    }

    [Fact]
    public void SchedulerService_sends_the_first_in_SMS_through_the_SMS_gateway_setting()
    {
        int deviceId = AddDevice("SVC020S" + tag, "Smart3");
        string pin = "86" + tag, mobile = "98" + tag + "10";
        AddEmployee(pin, "Sms " + tag, "", mobile);
        DateTime logDate = DateTime.Now.AddMinutes(-20);
        logDate = logDate.AddTicks(-(logDate.Ticks % TimeSpan.TicksPerSecond));
        AddPunch(deviceId, pin, logDate);

        using (var gateway = new HttpStandIn())
        {
            SetRow("SMSSettings", "", ("SMSURL", gateway.Url + "send?user=$$UserName$$##to=$$MobileNumber$$##text=$$MessageText$$"), ("UserName", "smartoffice"),
                ("SMSPassword", ""), ("SenderId", "1234"), ("FirstInText", "$$EmployeeName$$ in at $$LogTime$$"));
            QuietScheduler();
            SetRow("DataCollectorService", "", ("SendSMSIsFirstIn", 1), ("SendSMSFirstInScheduledTime", "00:00"), ("SendSMSForFirstInLastRun", DateTime.Today.AddDays(-2)));

            WithoutWebMode(() => Call(new WindowsService1.Service1(), "timer1_Elapsed", null, null));

            var sms = gateway.Received.Single(r => r.Url.Contains(mobile));
            Assert.Equal("GET", sms.Method);
            Assert.Contains("text=Sms " + tag + " in at " + logDate.ToString("HH:mm:ss"), Uri.UnescapeDataString(sms.Url));
            Assert.Equal(1, Scalar<int>("select SMSFlag from DeviceLogs_" + logDate.ToString("M_yyyy") + " where UserId=@p0", pin));
            Assert.Equal(1, Scalar<int>("select count(*) from MessageLogs where SMSLogMobileNumber=@p0", mobile));
        }
    }

    [Fact]
    public void SchedulerService_mails_the_absentees_through_the_SMTP_server_setting()
    {
        string pin = "87" + tag, mail = "absent" + tag + "@example.test";
        AddEmployee(pin, "Absent " + tag, mail, "");
        using (var smtp = new SmtpStandIn())
        {
            ReplaceRows("MailDetails", ("email", "attendance@example.test"), ("SMTPHost", "127.0.0.1"), ("Port", smtp.Port.ToString()), ("EnableSSL", 0),
                ("SMTPUserName", ""), ("SMTPPassword", ""), ("DisplayName", "Attendance"));
            SetRow("MasterSettings", "", ("MemoAbsentSubject", "Absent on $$AttendanceDate$$"), ("MemoAbsentText", "Dear $$EmployeeName$$, no attendance on $$AttendanceDate$$."), ("MemoAllEmpSubject", ""));
            QuietScheduler();
            FixedShift();
            DateTime lastRun = DateTime.Today.AddDays(-2);
            SetRow("DataCollectorService", "", ("SendMailAbsent", 1), ("SendMailReportToAbsent", 0), ("SendMailAbsentSchTime", "00:00"), ("SendMailAbsentLastRun", lastRun),
                ("IsIncludeLastRunAutoMailer", 0), ("IsIncludeCurrentDayInMailer", 0));

            WithoutWebMode(() => Call(new WindowsService1.Service1(), "timer1_Elapsed", null, null));

            // The day after the last run up to yesterday: one mail per absent day.
            var message = smtp.Received.First(m => m.To.Contains(mail));
            Assert.Contains("Subject: Absent on " + DateTime.Today.AddDays(-1).ToString("dd-MMM-yyyy"), message.Data);
            Assert.Contains("Dear Absent " + tag, message.Data);
            // the last day mailed (yesterday), so the next run starts today
            Assert.Equal(DateTime.Today.AddDays(-1), Convert.ToDateTime(Scalar<object>("select SendMailAbsentLastRun from DataCollectorService")).Date);
        }
    }

    [Fact]
    public void SchedulerService_queues_the_daily_reset_command_only_for_devices_seen_within_two_minutes()
    {
        string seen = "SVC020R" + tag, gone = "SVC020G" + tag;
        AddDevice(seen, "Smart3");
        Exec("update Devices set LastPing=@p0 where DeviceId=@p1", DateTime.Now.AddHours(-3), AddDevice(gone, "Smart3"));
        undo.Add(() => Exec("delete from DeviceCommands where SerialNumber in (@p0,@p1)", seen, gone));
        QuietScheduler();
        SetRow("DataCollectorService", "", ("IsResetCommand", 1), ("ResetCommandScheduleTime", "00:00"), ("ResetCommandLastRun", DateTime.Today.AddDays(-3)));

        WithoutWebMode(() => Call(new WindowsService1.Service1(), "timer1_Elapsed", null, null));

        Assert.Equal("CHECK", Scalar<string>("select DeviceCommand from DeviceCommands where SerialNumber=@p0 and Status='Pending'", seen));
        Assert.Equal(0, Scalar<int>("select count(*) from DeviceCommands where SerialNumber=@p0", gone));
    }

    // ---------- helpers ----------

    /// <summary>The scheduler's jobs that the test does not look at are switched off (restored afterwards).</summary>
    void QuietScheduler()
    {
        SetRow("DataCollectorService", "", ("IsExportLogs", 0), ("IsCollectDeviceLogs", 0), ("SendAttendanceLogs", 0), ("IsResetCommand", 0), ("IsEmployeeSync", 0),
            ("SendSMSIsFirstIn", 0), ("SendSMSIsLastOut", 0), ("SendSMSIsNoPunches", 0), ("SendSMSAllInOut", 0), ("SendMailAll", 0), ("IsSendCustomizeReportMail", 0),
            ("SendMailLateEarly", 0), ("SendMailReportToLate", 0), ("SendMailAbsent", 0), ("SendMailReportToAbsent", 0), ("IsImportParallelLog", 0),
            ("SendBirthdayMail", 0), ("SendProbationMail", 0), ("SendWeddingAnniversaryMail", 0), ("SendAnnivarsaryMail", 0));
    }

    /// <summary>Attendance worked out on one fixed shift, 09:00 to 18:00, for every employee.</summary>
    void FixedShift()
    {
        SetRow("MasterSettings", "", ("IsFixedShift", 1), ("ShiftBeginTime", "09:00"), ("ShiftEndTime", "18:00"));
    }

    /// <summary>The scheduler runs as a service process, outside the site's web mode.</summary>
    static void WithoutWebMode(Action action)
    {
        bool web = eTimeMate.DatabaseGlobal.IsWebApplication;
        eTimeMate.DatabaseGlobal.IsWebApplication = false;
        try { action(); }
        finally { eTimeMate.DatabaseGlobal.IsWebApplication = web; }
    }

    internal static object Call(object target, string method, params object[] args)
    {
        var m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
        try { return m.Invoke(target, args); }
        catch (TargetInvocationException e) { throw e.InnerException; }
    }

    string NewFolder(string name)
    {
        string path = Path.Combine(DatabaseFixture.RepoRoot, "tests/out/services", name + "-" + tag);
        if (Directory.Exists(path)) Directory.Delete(path, true);
        Directory.CreateDirectory(path);
        folders.Add(path);
        return path;
    }

    internal static void WaitUntil(Func<bool> done, int seconds)
    {
        var end = DateTime.Now.AddSeconds(seconds);
        while (!done())
        {
            if (DateTime.Now > end) throw new TimeoutException("not done after " + seconds + " s");
            Thread.Sleep(500);
        }
    }

    static int FreePort()
    {
        var l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return port;
    }

    /// <summary>The FK "hdata" protocol: JSON in a length-prefixed buffer, the request in headers; returns the response_code.</summary>
    static string PostHdata(int port, string serial, string requestCode, byte[] body)
    {
        var request = (HttpWebRequest)WebRequest.Create("http://127.0.0.1:" + port + "/hdata.aspx");
        request.Method = "POST";
        request.Headers["request_code"] = requestCode;
        request.Headers["dev_id"] = serial;
        request.Headers["trans_id"] = "1";
        request.Headers["blk_no"] = "0";
        request.Headers["blk_len"] = body.Length.ToString();
        request.ContentType = "application/octet-stream";
        using (var s = request.GetRequestStream()) s.Write(body, 0, body.Length);
        using (var response = (HttpWebResponse)request.GetResponse()) return response.Headers["response_code"];
    }

    static byte[] BSComm(string text)
    {
        byte[] t = Encoding.UTF8.GetBytes(text);
        byte[] b = new byte[4 + t.Length + 1];
        BitConverter.GetBytes(t.Length + 1).CopyTo(b, 0);
        t.CopyTo(b, 4);
        return b;
    }

    // database

    static SqlConnection Open() { var c = new SqlConnection(DatabaseFixture.ConnectionString); c.Open(); return c; }

    static SqlCommand Command(SqlConnection c, string sql, object[] args)
    {
        var cmd = new SqlCommand(sql, c);
        for (int i = 0; i < args.Length; i++) cmd.Parameters.AddWithValue("@p" + i, args[i] ?? DBNull.Value);
        return cmd;
    }

    static int Exec(string sql, params object[] args) { using (var c = Open()) return Command(c, sql, args).ExecuteNonQuery(); }

    static T Scalar<T>(string sql, params object[] args)
    {
        using (var c = Open())
        {
            object v = Command(c, sql, args).ExecuteScalar();
            if (typeof(T) == typeof(object)) return (T)v;
            if (v == null || v == DBNull.Value) return default(T);
            return (T)Convert.ChangeType(v, typeof(T));
        }
    }

    /// <summary>Sets columns of a settings table's row(s); the old values come back at the end of the test.</summary>
    void SetRow(string table, string where, params (string Column, object Value)[] values)
    {
        string filter = where == "" ? "" : " where " + where;
        var old = new DataTable();
        using (var c = Open())
            new SqlDataAdapter(new SqlCommand("select " + string.Join(",", values.Select(v => v.Column)) + " from " + table + filter, c)).Fill(old);
        if (old.Rows.Count == 1)
        {
            var before = values.Select(v => (v.Column, old.Rows[0][v.Column])).ToArray();
            undo.Add(() => Update(table, filter, before));
        }
        Update(table, filter, values);
    }

    static void Update(string table, string filter, (string Column, object Value)[] values)
    {
        Exec("update " + table + " set " + string.Join(",", values.Select((v, i) => v.Column + "=@p" + i)) + filter, values.Select(v => v.Value).ToArray());
    }

    /// <summary>A settings table with one row, for the test only (the old rows come back at the end).</summary>
    void ReplaceRows(string table, params (string Column, object Value)[] values)
    {
        var old = new DataTable();
        using (var c = Open()) new SqlDataAdapter(new SqlCommand("select * from " + table, c)).Fill(old);
        undo.Add(() =>
        {
            Exec("delete from " + table);
            foreach (DataRow r in old.Rows)
                Exec("insert into " + table + "(" + string.Join(",", old.Columns.Cast<DataColumn>().Select(col => col.ColumnName)) + ") values(" +
                     string.Join(",", old.Columns.Cast<DataColumn>().Select((col, i) => "@p" + i)) + ")", r.ItemArray);
        });
        Exec("delete from " + table);
        Exec("insert into " + table + "(" + string.Join(",", values.Select(v => v.Column)) + ") values(" + string.Join(",", values.Select((v, i) => "@p" + i)) + ")",
            values.Select(v => v.Value).ToArray());
    }

    int AddDevice(string serial, string model)
    {
        Exec("insert into Devices(DeviceFName,DeviceSName,SerialNumber,DeviceDirection,DeviceType,ConnectionType,DeviceLocation,CompanyId,IsMEDevice,IsNonUsableDevice,DeviceModel,LastPing) " +
             "values(@p0,@p0,@p0,'System Direction(In\\Out Device)','Attendance','Push','0',1,0,0,@p1,@p2)", serial, model, DateTime.Now);
        int id = Scalar<int>("select DeviceId from Devices where SerialNumber=@p0", serial);
        undo.Add(() => Exec("delete from Devices where DeviceId=@p0", id));
        return id;
    }

    int AddEmployee(string code, string name, string email, string mobile)
    {
        var none = new DeviceDAL(new TenantDbContext(), new SystemUser() { IsAdmin = 1 });
        Exec("insert into Employees(EmployeeName,EmployeeCode,EmployeeCodeInDevice,StringCode,NumericCode,CompanyId,DepartmentId,CategoryId,Status,Gender,DOJ,DOR,DOC,DOB," +
             "Designation,Grade,Team,EmployementType,Location,Email,ContactNo,ShiftType,ShiftRotationMasterId,ReportTo,RecordStatus) " +
             "values(@p0,@p1,@p1,'',@p1,1,1,1,'Working','Male','1900-01-01','3000-01-01','1900-01-01','1900-01-01',@p2,@p3,@p4,@p5,@p6,@p7,@p8,'Single Shift in a Day',0,-1,1)",
             name, code, none.GetNoneDesignationId().ToString(), none.GetNoneGradeId().ToString(), none.GetNoneTeamId().ToString(),
             none.GetNoneEmploymentTypeId().ToString(), none.GetNoneLocationId().ToString(), email, mobile);
        int id = Scalar<int>("select EmployeeId from Employees where EmployeeCode=@p0", code);
        undo.Add(() => Exec("delete from AttendanceLogs where EmployeeId=@p0", id));
        foreach (var month in new[] { DateTime.Today, DateTime.Today.AddDays(-5) }.Select(d => d.ToString("M_yyyy")).Distinct())
            undo.Add(() => Exec("delete from AttendanceLogs_" + month + " where EmployeeId=@p0", id));
        undo.Add(() => Exec("delete from Employees where EmployeeId=@p0", id));
        return id;
    }

    void AddPunch(int deviceId, string pin, DateTime logDate)
    {
        var builder = new StringBuilder(deviceId + "," + DateTime.Now.ToString("yyyy-MM-dd HH:mm") + "," + pin + "," + logDate.ToString("yyyy-MM-dd HH:mm:ss") + ",in,in,,0,1,0,0,1,0,0\r\n");
        Assert.True(new DeviceDAL(new TenantDbContext(), new SystemUser() { IsAdmin = 1 }).AddPushDeviceLogs(builder, logDate.ToString("yyyy-MM-dd"), deviceId.ToString(), "0"));
    }

    // stand-ins

    /// <summary>An HTTP endpoint (the HR system's API, the SMS gateway) that answers "OK sent" and keeps the requests.</summary>
    sealed class HttpStandIn : IDisposable
    {
        public class Request { public string Method, Url, Body; public WebHeaderCollection Headers; }
        public readonly ConcurrentQueue<Request> Queue = new ConcurrentQueue<Request>();
        public List<Request> Received => Queue.ToList();
        public readonly string Url;
        readonly HttpListener listener = new HttpListener();

        public HttpStandIn()
        {
            Url = "http://127.0.0.1:" + FreePort() + "/";
            listener.Prefixes.Add(Url);
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    try
                    {
                        var ctx = listener.GetContext();
                        string body = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
                        var headers = new WebHeaderCollection();
                        foreach (string key in ctx.Request.Headers.AllKeys) headers[key] = ctx.Request.Headers[key];
                        Queue.Enqueue(new Request { Method = ctx.Request.HttpMethod, Url = ctx.Request.RawUrl, Body = body, Headers = headers });
                        byte[] answer = Encoding.UTF8.GetBytes("OK sent");
                        ctx.Response.OutputStream.Write(answer, 0, answer.Length);
                        ctx.Response.Close();
                    }
                    catch { }
                }
            }) { IsBackground = true }.Start();
        }

        public void Dispose() { try { listener.Stop(); listener.Close(); } catch { } }
    }

    /// <summary>An SMTP server that accepts every mail and keeps it.</summary>
    sealed class SmtpStandIn : IDisposable
    {
        public class Message { public string From = ""; public List<string> To = new List<string>(); public string Data = ""; }
        readonly ConcurrentQueue<Message> queue = new ConcurrentQueue<Message>();
        public List<Message> Received => queue.ToList();
        public readonly int Port;
        readonly TcpListener listener;

        public SmtpStandIn()
        {
            listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            new Thread(() =>
            {
                while (true)
                {
                    TcpClient client;
                    try { client = listener.AcceptTcpClient(); } catch { return; }
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }) { IsBackground = true }.Start();
        }

        void Serve(TcpClient client)
        {
            using (client)
            using (var stream = client.GetStream())
            using (var reader = new StreamReader(stream, Encoding.ASCII))
            using (var writer = new StreamWriter(stream, Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true })
            {
                var message = new Message();
                writer.WriteLine("220 localhost SMTP stand-in");
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    string verb = line.Split(' ')[0].ToUpperInvariant();
                    if (verb == "EHLO" || verb == "HELO") { writer.WriteLine("250 localhost"); }
                    else if (verb == "MAIL") { message.From = line.Substring(line.IndexOf(':') + 1).Trim(); writer.WriteLine("250 OK"); }
                    else if (verb == "RCPT") { message.To.Add(line.Substring(line.IndexOf(':') + 1).Trim().Trim('<', '>')); writer.WriteLine("250 OK"); }
                    else if (verb == "DATA")
                    {
                        writer.WriteLine("354 end with .");
                        var data = new StringBuilder();
                        while ((line = reader.ReadLine()) != null && line != ".") data.AppendLine(line.StartsWith("..") ? line.Substring(1) : line);
                        message.Data = data.ToString();
                        queue.Enqueue(message);
                        message = new Message();
                        writer.WriteLine("250 queued");
                    }
                    else if (verb == "QUIT") { writer.WriteLine("221 bye"); break; }
                    else { writer.WriteLine("250 OK"); }
                }
            }
        }

        public void Dispose() { try { listener.Stop(); } catch { } }
    }
}
