using System;
using System.Data.SqlClient;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using Xunit;
using Browser = Part004BTests.Browser;
using Page = Part004BTests.Page;

// Issue 8, part 004 (files A-E): each job through the started site, signed in behind the licence
// check, on rows made for the try. Browser and Page are Part004BTests' own.
[Collection("site")]
public class Part004ATests
{
    readonly SiteFixture site;
    public Part004ATests(SiteFixture site) { this.site = site; }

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
    static int Count(string sql, params object[] args) { return Convert.ToInt32(Sql(sql, args)); }

    Browser Admin() { return new Browser(site, site.SignedIn(site.CreateUser(SiteFixture.UniqueName("h8"), "Pass-1", true))); }

    static int Employee(string code)
    {
        return Id("insert into Employees(EmployeeName, EmployeeCode, EmployeeCodeInDevice, StringCode, NumericCode, CompanyId, DepartmentId, CategoryId, Location, RecordStatus, Status, DOJ, Gender, ContactNo) " +
            "values(@p0, @p1, @p1, @p1, 0, 1, 1, 1, 1, 1, 'Working', '2020-01-01', 'Male', '9000000001')", "Emp " + code, code);
    }

    /// <summary>Index N of the grid row (id ..._rN) that shows the text.</summary>
    static int Row(Page page, string grid, string text)
    {
        var m = Regex.Match(page.Html, "<tr id=\"" + grid + "_ctl00_r(\\d+)\"(?:(?!</tr>).)*?" + Regex.Escape(text), RegexOptions.Singleline);
        Assert.True(m.Success, text + " not in " + grid);
        return int.Parse(m.Groups[1].Value);
    }

    static Page DeleteRow(Browser b, Page page, string grid, string text)
    {
        string button = grid + "$ctl00$r" + Row(page, grid, text) + "$btn_DeleteColumn";
        return b.Post(page, button + ".x=1", button + ".y=1");
    }

    static string Alerts(Page page)
    {
        return string.Join(" | ", Regex.Matches(page.Html, "class=\"rwDialogText\"[^>]*>(.*?)</div>", RegexOptions.Singleline)
            .Cast<Match>().Select(m => HttpUtility.HtmlDecode(Regex.Replace(m.Groups[1].Value, "<[^>]+>", ""))));
    }

    [Fact]
    public void Smoke()
    {
        var pages = new[] { "AddEditCanteenTimingMaster.aspx?CanteenTimingId=0", "AddEditLocationGroup.aspx?LocationGroupId=0", "AddEditshiftDetails.aspx?ShiftId=0",
            "AssignApproverEntries.aspx", "AssignEmployeesDeviceLogs.aspx", "CanteenMenuMaster.aspx", "Categories.aspx", "DashBoard.aspx", "DeleteDeviceLogs.aspx",
            "DeviceGroup.aspx", "DeviceLogsWithBlacklistedPhoto.aspx", "DeviceUserChangePrivilege.aspx", "Devices.aspx", "DownloadDeviceLogs.aspx",
            "DropAttendanceLogsDeviceLogs.aspx", "ESSconfiguration.aspx", "EmployeeAnnualLeaveAccrual.aspx", "EmployeeBioDetails.aspx?EmployeeCodeInDevice=1&EmployeeId=1&EmployeeCode=1",
            "EmployeeESSLoginHistory.aspx", "EmployeeLOPReversalDetails.aspx", "EmployeesDeviceLogs.aspx", "ExportEmployeeDetails.aspx?ActionName=ExportEmployeeDetails&Status=Working",
            "ExportEmployeeDetails.aspx?ActionName=ExportEmployeeOtherDetails", "ExportEmployeeLoginDetails.aspx" };
        var errors = new System.Collections.Generic.List<string>();
        using (var b = Admin())
            foreach (var p in pages)
                try { b.Get(p); } catch (Exception e) { string t = Regex.Replace(Regex.Replace(e.Message, "<style.*?</style>", "", RegexOptions.Singleline), "<[^>]+>", " "); t = Regex.Replace(t, "\\s+", " "); errors.Add(p + ": " + t.Substring(0, Math.Min(1500, t.Length))); }
        Assert.True(errors.Count == 0, string.Join("\n\n", errors));
    }
}
