using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.SessionState;
using eTimeMate_Library.ClassObj;
using Xunit;

// The tests share one database and one started site: they run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// A copy of the web root (tests/out/site) started by the README's start.sh on its own ports, with
// one test-only handler (SignIn.ashx, code below) that signs in a user the test created. Tests
// that need it: [Collection("site")] and a constructor parameter SiteFixture.
public class SiteFixture : IDisposable
{
    // SITE_TEST_PORT lets several checkouts run their site tests side by side.
    public static readonly int Port = int.Parse(Environment.GetEnvironmentVariable("SITE_TEST_PORT") ?? "8091");
    static readonly int FcgiPort = Port + 1000;
    readonly string root = Path.Combine(DatabaseFixture.RepoRoot, "tests/out/site");
    readonly string run = Path.Combine(DatabaseFixture.RepoRoot, "tests/out/site-run");

    public SiteFixture()
    {
        Script("stop.sh", "--site-only");          // a copy left running by an earlier run
        if (Directory.Exists(root)) Directory.Delete(root, true);
        CopyDirectory(Path.Combine(DatabaseFixture.RepoRoot, "web"), root);
        foreach (var f in new[] { "SmartOffice.Tests.dll", "SmartOffice.Tests.pdb" })
            if (File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, f)))
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, f), Path.Combine(root, "bin", f), true);
        string settingsFile = Path.Combine(root, "DatabaseSettings.txt");   // the copy uses the tests' database
        string[] settings = File.ReadAllLines(settingsFile);
        settings[3] = DatabaseFixture.DatabaseName;
        File.WriteAllLines(settingsFile, settings);
        File.WriteAllText(Path.Combine(root, "SignIn.ashx"), "<%@ WebHandler Language=\"C#\" Class=\"TestSignInHandler, SmartOffice.Tests\" %>\n");
        string output = Script("start.sh");
        if (!output.Contains("SmartOffice is running")) throw new Exception("start.sh failed:\n" + output);
        Upgrade.EnsureCurrent();   // the tables that a licensed login's upgrade steps would add
    }

    public void Dispose() { Script("stop.sh", "--site-only"); }

    public string Url(string path) { return "http://127.0.0.1:" + Port + "/" + path.TrimStart('/'); }

    /// <summary>A system user with the given login, password and permission ids; returns its UserId.</summary>
    public int CreateUser(string loginName, string password, bool isAdmin, params int[] permissionIds)
    {
        using (var c = new SqlConnection(DatabaseFixture.ConnectionString))
        {
            c.Open();
            var cmd = new SqlCommand("insert into SystemUsers(LoginName, LoginPassword, IsAdmin, IsManager, RecordStatus, RoleName) values(@n, @p, @a, 0, 1, @r); select @@IDENTITY", c);
            cmd.Parameters.AddWithValue("@n", loginName);
            cmd.Parameters.AddWithValue("@p", eTimeMate_Library.CommonFunction.Encrypt(password));
            cmd.Parameters.AddWithValue("@a", isAdmin ? 1 : 0);
            cmd.Parameters.AddWithValue("@r", isAdmin ? "Admin" : "User");
            int userId = Convert.ToInt32(cmd.ExecuteScalar());
            foreach (int id in permissionIds)
                new SqlCommand("insert into UserPermissions(UserId, PermissionId) values(" + userId + ", " + id + ")", c).ExecuteNonQuery();
            return userId;
        }
    }

    public static string UniqueName(string prefix) { return prefix + Guid.NewGuid().ToString("N").Substring(0, 8); }

    /// <summary>A urlencoded form body; Mono's FormUrlEncodedContent refuses bodies over 64K (large view states).</summary>
    public static HttpContent Form(IEnumerable<KeyValuePair<string, string>> fields)
    {
        return new StringContent(string.Join("&", fields.Select(f => WebUtility.UrlEncode(f.Key) + "=" + WebUtility.UrlEncode(f.Value))),
            System.Text.Encoding.UTF8, "application/x-www-form-urlencoded");
    }

    /// <summary>A client with its own cookies (its own session), not signed in.</summary>
    public SiteClient Anonymous() { return new SiteClient(this); }

    /// <summary>A client whose session holds the user, as after a login (SignIn.ashx).</summary>
    public SiteClient SignedIn(int userId)
    {
        var client = new SiteClient(this);
        var page = client.Get("SignIn.ashx?UserId=" + userId);
        Assert.True(page.Status == HttpStatusCode.OK, "SignIn.ashx: " + page.Status + " " + page.Html);
        return client;
    }

    string Script(string name, string args = "")
    {
        var psi = new ProcessStartInfo("bash", Path.Combine(DatabaseFixture.RepoRoot, name) + " " + args)
        { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
        psi.EnvironmentVariables["SITE_ROOT"] = root;
        psi.EnvironmentVariables["SITE_PORT"] = Port.ToString();
        psi.EnvironmentVariables["SITE_FCGI_PORT"] = FcgiPort.ToString();
        psi.EnvironmentVariables["SITE_RUN"] = run;
        var p = Process.Start(psi);
        var err = p.StandardError.ReadToEndAsync();
        string output = p.StandardOutput.ReadToEnd();
        p.WaitForExit();
        return output + err.Result;
    }

    static void CopyDirectory(string from, string to)
    {
        Directory.CreateDirectory(to);
        foreach (var f in Directory.GetFiles(from)) File.Copy(f, Path.Combine(to, Path.GetFileName(f)), true);
        foreach (var d in Directory.GetDirectories(from))
            if (Path.GetFileName(d) != "App_Data" && Path.GetFileName(d) != "DeviceLogs") CopyDirectory(d, Path.Combine(to, Path.GetFileName(d)));   // DeviceLogs/: start.sh makes it, as on a fresh site
    }
}

[CollectionDefinition("site")]
public class SiteCollection : ICollectionFixture<SiteFixture> { }

/// <summary>One answer of the site.</summary>
public class SitePage
{
    public HttpStatusCode Status;
    public string Html;
    public string Location;   // redirect target, if any
    public string Path;

    /// <summary>The value of an input (by its name or id), or null.</summary>
    public string Input(string nameOrId)
    {
        foreach (Match m in Regex.Matches(Html, @"<input\b[^>]*>", RegexOptions.IgnoreCase))
        {
            var a = Attributes(m.Value);
            if (a.TryGetValue("name", out var n) && n == nameOrId || a.TryGetValue("id", out var i) && i == nameOrId)
                return a.TryGetValue("value", out var v) ? v : "";
        }
        return null;
    }

    /// <summary>The form's hidden fields (__VIEWSTATE, __EVENTVALIDATION, anti-forgery token ...).</summary>
    public Dictionary<string, string> HiddenFields()
    {
        var fields = new Dictionary<string, string>();
        foreach (Match m in Regex.Matches(Html, @"<input\b[^>]*>", RegexOptions.IgnoreCase))
        {
            var a = Attributes(m.Value);
            if (a.TryGetValue("type", out var t) && t.ToLower() == "hidden" && a.TryGetValue("name", out var n))
                fields[n] = a.TryGetValue("value", out var v) ? v : "";
        }
        return fields;
    }

    /// <summary>The name attribute of the control whose id is given (names of controls in templates differ from their ids).</summary>
    public string NameOf(string id)
    {
        foreach (Match m in Regex.Matches(Html, @"<(input|textarea|select)\b[^>]*>", RegexOptions.IgnoreCase))
        {
            var a = Attributes(m.Value);
            if (a.TryGetValue("id", out var i) && i == id && a.TryGetValue("name", out var n)) return n;
        }
        return id;
    }

    static Dictionary<string, string> Attributes(string tag)
    {
        var a = new Dictionary<string, string>();
        foreach (Match m in Regex.Matches(tag, "([\\w:-]+)=\"([^\"]*)\""))
            a[m.Groups[1].Value.ToLower()] = HttpUtility.HtmlDecode(m.Groups[2].Value);
        return a;
    }
}

/// <summary>An HTTP client of the site with its own cookies.</summary>
public class SiteClient : IDisposable
{
    readonly SiteFixture site;
    readonly HttpClient http;
    public readonly CookieContainer Cookies = new CookieContainer();

    public SiteClient(SiteFixture site)
    {
        this.site = site;
        http = new HttpClient(new HttpClientHandler { CookieContainer = Cookies, AllowAutoRedirect = false }) { Timeout = TimeSpan.FromMinutes(5) };
    }

    public SitePage Get(string path)
    {
        return Read(path, http.GetAsync(site.Url(path)).Result);
    }

    /// <summary>Posts the page back with its hidden fields and the given fields (ids or names);
    /// button: the id of the button that submits.</summary>
    public SitePage PostBack(SitePage page, string button, Dictionary<string, string> fields)
    {
        var form = page.HiddenFields();
        foreach (var f in fields) form[page.NameOf(f.Key)] = f.Value;
        if (button != null)
        {
            string name = page.NameOf(button);
            form[name] = page.Input(button) ?? "";
        }
        return Read(page.Path, http.PostAsync(site.Url(page.Path), SiteFixture.Form(form)).Result);
    }

    static SitePage Read(string path, HttpResponseMessage r)
    {
        return new SitePage
        {
            Status = r.StatusCode,
            Html = r.Content.ReadAsStringAsync().Result,
            Location = r.Headers.Location == null ? null : r.Headers.Location.ToString(),
            Path = path.Split('?')[0]
        };
    }

    public void Dispose() { http.Dispose(); }
}

/// <summary>
/// Test-only handler, placed only in the test copy of the site (SignIn.ashx): puts the user
/// ?UserId=N into Session["objSystemUser"] with what the login loads for it (companies,
/// departments, locations, permissions), so that a test begins behind the login and its
/// licence check without any key, date or setting that passes the check.
/// </summary>
public class TestSignInHandler : IHttpHandler, IRequiresSessionState
{
    public bool IsReusable { get { return false; } }

    public void ProcessRequest(HttpContext context)
    {
        int userId = Convert.ToInt32(context.Request.QueryString["UserId"]);
        var user = new SystemUser { UserId = userId, PermissionIds = new List<int>() };
        using (var c = new SqlConnection(eTimeMate.DatabaseGlobal.WebApp_ConnectionString_SQLClient))
        {
            c.Open();
            using (var r = new SqlCommand("select LoginName, LoginPassword, IsAdmin, IsManager, RoleName, LastLogin from SystemUsers where UserId=" + userId, c).ExecuteReader())
            {
                if (!r.Read()) throw new HttpException(404, "no user " + userId);
                user.LoginName = Convert.ToString(r["LoginName"]);
                user.LoginPassword = Convert.ToString(r["LoginPassword"]);
                user.IsAdmin = r["IsAdmin"] == DBNull.Value ? 0 : Convert.ToInt32(r["IsAdmin"]);
                user.IsManager = r["IsManager"] == DBNull.Value ? 0 : Convert.ToInt32(r["IsManager"]);
                user.RoleName = Convert.ToString(r["RoleName"]);
                user.LastLogin = Convert.ToString(r["LastLogin"]);
            }
            user.strCompanyIds = Ids(c, "select CompanyId from UserCompanies where UserId=" + userId);
            user.DepartmentIds = Ids(c, "select DepartmentId from UserDepartments where UserId=" + userId);
            user.LocationIds = Ids(c, "select LocationId from UserLocations where UserId=" + userId);
            user.PermissionIds = Ids(c, "select Permissions.PermissionId from UserPermissions inner join Permissions on UserPermissions.PermissionId = Permissions.PermissionId where UserId=" + userId)
                .Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToList();
        }
        context.Session["objSystemUser"] = user;
        context.Response.ContentType = "text/plain";
        context.Response.Write("signed in: " + user.LoginName);
    }

    static string Ids(SqlConnection c, string sql)
    {
        var ids = new List<string>();
        using (var r = new SqlCommand(sql, c).ExecuteReader())
            while (r.Read()) ids.Add(Convert.ToString(r[0]));
        return string.Join(",", ids);
    }
}
