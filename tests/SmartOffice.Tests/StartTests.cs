using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using Xunit;

// The login page, the main shell, LogOff and ChangePassword, through the started site.
[Collection("site")]
public class StartTests
{
    readonly SiteFixture site;
    public StartTests(SiteFixture site) { this.site = site; }

    /// <summary>The password as the login page's script (Scripts/Login.js) posts it.</summary>
    static string BrowserEncrypt(string password)
    {
        var key = Encoding.UTF8.GetBytes("YOUR_AES_KEY_16B");
        using (var aes = new RijndaelManaged { Mode = CipherMode.CBC, Padding = PaddingMode.PKCS7, Key = key, IV = key })
        {
            var plain = Encoding.UTF8.GetBytes(password);
            return Convert.ToBase64String(aes.CreateEncryptor().TransformFinalBlock(plain, 0, plain.Length));
        }
    }

    static SitePage Login(SiteClient client, string loginName, string password)
    {
        var page = client.Get("Default.aspx");
        Assert.Equal(HttpStatusCode.OK, page.Status);
        return client.PostBack(page, "btn_Login", new Dictionary<string, string> { { "txt_Login", loginName }, { "txt_Password", BrowserEncrypt(password) } });
    }

    static bool ShowsMainShell(SitePage page, string loginName) { return page.Html.Contains("Welcome " + loginName); }

    static string StoredPassword(int userId)
    {
        using (var c = new SqlConnection(DatabaseFixture.ConnectionString))
        {
            c.Open();
            return Convert.ToString(new SqlCommand("select LoginPassword from SystemUsers where UserId=" + userId, c).ExecuteScalar());
        }
    }

    [Fact]
    public void Login_refuses_a_wrong_password_and_takes_a_right_one_to_the_licence_check()
    {
        string name = SiteFixture.UniqueName("login");
        site.CreateUser(name, "Right-Pass1", true);

        using (var client = site.Anonymous())
        {
            // The seed holds no licence key: the login checks the licence first, so it ends in the
            // licence dialog and its message, and the session stays without a user.
            var answer = Login(client, name, "Right-Pass1");
            Assert.Equal(HttpStatusCode.OK, answer.Status);
            Assert.Null(answer.Location);
            Assert.Contains("alert('License key is not valid Please update the genuine license key ')", answer.Html);
            Assert.Matches("id=\"LicenseDialog\"[^>]*display:block", answer.Html);
            Assert.False(ShowsMainShell(client.Get("Main.aspx"), name));

            var wrong = Login(client, name, "Wrong-Pass1");
            Assert.Null(wrong.Location);
            Assert.False(ShowsMainShell(client.Get("Main.aspx"), name));
        }

        // Behind the licence check the login looks the user up by name and encrypted password
        // (UserDAL, as LoginDAL calls it): the right password finds the user, the wrong one not.
        Upgrade.UseTestDatabase();
        var users = new UserDAL(new TenantDbContext(), null);
        Assert.Equal(1, users.GetSystemUserDetails_UserLoginAsync(name, CommonFunction.Encrypt("Right-Pass1"), "1", "").Result.Item1.Rows.Count);
        Assert.Equal(0, users.GetSystemUserDetails_UserLoginAsync(name, CommonFunction.Encrypt("Wrong-Pass1"), "1", "").Result.Item1.Rows.Count);
    }

    [Fact]
    public void Main_shows_its_menu_to_a_signed_in_user_and_disables_an_item_whose_permission_is_missing()
    {
        string name = SiteFixture.UniqueName("menu");
        int userId = site.CreateUser(name, "Pass-1", false, 9);   // 9: Company; 14 (Department) missing
        using (var client = site.SignedIn(userId))
        {
            var main = client.Get("Main.aspx");
            Assert.Equal(HttpStatusCode.OK, main.Status);
            Assert.True(ShowsMainShell(main, name), main.Html);
            Assert.Contains("<a class=\"rmLink\" href=\"Companies.aspx\" target=\"contentFrame\">Company</a>", main.Html);
            Assert.Contains("<span class=\"rmLink rmDisabled\" style=\"color:#999\">Department</span>", main.Html);
            Assert.Contains("<span class=\"rmLink rmDisabled\" style=\"color:#999\">About Us</span>", main.Html);   // admin only
            Assert.DoesNotContain("Welva Lia Report", main.Html);                                                      // hidden unless configured
        }
    }

    [Fact]
    public void The_APIs_are_routed_when_a_database_settings_step_of_the_start_fails()
    {
        string file = Path.Combine(DatabaseFixture.RepoRoot, "tests/out/site/DatabaseSettings.txt");
        string before = File.ReadAllText(file);
        try
        {
            // nine lines: the site's own settings (lines 1-7) read, the payroll library's (ten lines) throw
            File.WriteAllLines(file, File.ReadAllLines(file).Take(9));
            Restart();
            var dates = site.Anonymous().Get("api/FilterDate/GetFilterFromAndToDate?APIAccountName=");
            Assert.True(dates.Status == HttpStatusCode.OK, dates.Status + " " + dates.Html);
        }
        finally { File.WriteAllText(file, before); Restart(); }
    }

    /// <summary>Restarts the site's application, as a change of its web.config does, and waits until a signed-in session is gone.</summary>
    void Restart()
    {
        string name = SiteFixture.UniqueName("restart");
        var client = site.SignedIn(site.CreateUser(name, "Pass-1", true));
        File.SetLastWriteTimeUtc(Path.Combine(DatabaseFixture.RepoRoot, "tests/out/site/web.config"), DateTime.UtcNow);
        for (int i = 0; i < 120; i++)
        {
            try { if (!ShowsMainShell(client.Get("Main.aspx"), name)) return; }
            catch (Exception) { }   // Mono's host may lose a request that comes while the old application unloads
            System.Threading.Thread.Sleep(1000);
        }
        Assert.True(false, "the site did not restart");
    }

    [Fact]
    public void LogOff_ends_the_session()
    {
        string name = SiteFixture.UniqueName("logoff");
        int userId = site.CreateUser(name, "Pass-1", true);
        using (var client = site.SignedIn(userId))
        {
            Assert.True(ShowsMainShell(client.Get("Main.aspx"), name));
            var logOff = client.Get("LogOff.aspx");
            Assert.Equal(HttpStatusCode.Found, logOff.Status);
            Assert.EndsWith("Default.aspx", logOff.Location);
            var main = client.Get("Main.aspx");
            Assert.False(ShowsMainShell(main, name));
            // Application_Error sends a request without a session user back to the login page.
            Assert.Matches("window.top.location.href='http://127.0.0.1:" + SiteFixture.Port + "/+Default.aspx'", main.Html);
        }
    }

    [Fact]
    public void ChangePassword_refuses_a_wrong_old_password_and_stores_a_new_one()
    {
        string name = SiteFixture.UniqueName("chpwd");
        int userId = site.CreateUser(name, "Old-Pass1", true);
        using (var client = site.SignedIn(userId))
        {
            var page = client.Get("ChangePassword.aspx");
            Assert.Equal(HttpStatusCode.OK, page.Status);

            var refused = client.PostBack(page, "btn_Save", new Dictionary<string, string> {
                { "txt_OldPassword", "Not-It" }, { "txt_NewPassword", "New-Pass2" }, { "txt_ConfirmPassword", "New-Pass2" } });
            Assert.Contains("Old Password is wrong.", refused.Html);
            Assert.Equal(CommonFunction.Encrypt("Old-Pass1"), StoredPassword(userId));

            var changed = client.PostBack(refused, "btn_Save", new Dictionary<string, string> {
                { "txt_OldPassword", "Old-Pass1" }, { "txt_NewPassword", "New-Pass2" }, { "txt_ConfirmPassword", "New-Pass2" } });
            Assert.Equal(HttpStatusCode.Found, changed.Status);
            Assert.EndsWith("Default.aspx", changed.Location);
            Assert.Equal(CommonFunction.Encrypt("New-Pass2"), StoredPassword(userId));
        }
    }
}
