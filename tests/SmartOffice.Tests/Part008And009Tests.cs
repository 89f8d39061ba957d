using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using Xunit;
using Browser = Part004BTests.Browser;
using Page = Part004BTests.Page;

// Issue 12, parts 008 and 009: each job through the started site, signed in behind the licence
// check, on rows made for the try.
[Collection("site")]
public class Part008And009Tests
{
    readonly SiteFixture site;
    public Part008And009Tests(SiteFixture site) { this.site = site; }

    static object Sql(string sql, params object[] args)
    {
        using (var c = new SqlConnection(DatabaseFixture.ConnectionString))
        {
            c.Open();
            var cmd = new SqlCommand(sql, c);
            for (int i = 0; i < args.Length; i++) cmd.Parameters.AddWithValue("@p" + i, args[i]);
            return cmd.ExecuteScalar();
        }
    }

    static int Id(string sql, params object[] args) { return Convert.ToInt32(Sql(sql + "; select @@IDENTITY", args)); }

    Browser Admin(out int userId) { userId = site.CreateUser(SiteFixture.UniqueName("h12"), "Pass-1", true); return new Browser(site, site.SignedIn(userId)); }
    Browser Admin() { int id; return Admin(out id); }

    static int Employee(string code)
    {
        return Id("insert into Employees(EmployeeName, EmployeeCode, EmployeeCodeInDevice, CompanyId, DepartmentId, CategoryId, Location, RecordStatus, Status, DOJ, Gender, ContactNo) " +
            "values(@p0, @p1, @p1, 1, 1, 1, 1, 1, 'Working', '2020-01-01', 'Male', '9000000001')", "Emp " + code, code);
    }

    /// <summary>Index N of the grid row (id ..._rN) that shows the text.</summary>
    static int Row(Page page, string grid, string text)
    {
        var m = Regex.Match(page.Html, "<tr id=\"" + grid + "_ctl00_r(\\d+)\"(?:(?!</tr>).)*?" + Regex.Escape(text), RegexOptions.Singleline);
        Assert.True(m.Success, text + " not in " + grid);
        return int.Parse(m.Groups[1].Value);
    }

    static string Alerts(Page page)
    {
        return string.Join(" | ", Regex.Matches(page.Html, "class=\"rwDialogText\"[^>]*>(.*?)</div>", RegexOptions.Singleline)
            .Cast<Match>().Select(m => HttpUtility.HtmlDecode(Regex.Replace(m.Groups[1].Value, "<[^>]+>", ""))));
    }

    [Fact]
    public void Every_page_of_parts_008_and_009_opens_for_an_administrator()
    {
        using (var b = Admin())
            foreach (var page in new[] { "Location.aspx", "CanteenTimingMaster.aspx", "AddEditCanteenMenu.aspx?CanteenMenuId=0", "MailSettings.aspx",
                "FooterDetails.aspx", "ReportingManagerReminder.aspx", "SeprateEmployeeCode.aspx", "default2.aspx", "MultiShiftShiftGroup.aspx",
                "AppChangeLogs.aspx", "MobileMenuSettings.aspx", "DepartmentsMultiShift.aspx", "AssignEmployeeShift.aspx", "AssignEmployeeProject.aspx",
                "AddEmployeeTransfer.aspx", "BiometricsDeviceCommands.aspx", "SystemUsers.aspx", "TriggerEmployeeManualSMS.aspx",
                "DeviceUsers.aspx?DeviceId=0&SerialNumber=X&DeviceModel=Smart3", "DeviceUsersWithAttPhoto.aspx?DeviceId=0&SerialNumber=X&DeviceModel=Smart3&DeviceSeries=" })
                Assert.Contains("<form", b.Get(page).Html);
    }
}
