using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using Xunit;
using Browser = Part004BTests.Browser;
using Page = Part004BTests.Page;

// Issue 7, parts 003 and 012: each job through the started site, signed in behind the licence
// check, on rows made for the try.
[Collection("site")]
public class Part003And012Tests
{
    readonly SiteFixture site;
    public Part003And012Tests(SiteFixture site) { this.site = site; }

    // ---- helpers ----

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

    Browser Admin() { return new Browser(site, site.SignedIn(site.CreateUser(SiteFixture.UniqueName("h7"), "Pass-1", true))); }

    static int Employee(string code)
    {
        return Id("insert into Employees(EmployeeName, EmployeeCode, EmployeeCodeInDevice, CompanyId, DepartmentId, CategoryId, Location, RecordStatus, Status, DOJ, Gender, ContactNo) " +
            "values(@p0, @p1, @p2, 1, 1, 1, 1, 1, 'Working', '2020-01-01', 'Male', '9000000001')", "Emp " + code, code, code);
    }

    /// <summary>The form as a browser posts it: hidden fields, text inputs, checked boxes and
    /// selected options, then the given name=value pairs (they replace; "name=" with a checkbox's
    /// name unchecks it).</summary>
    static string[] Form(Page page, params string[] fields)
    {
        var f = new List<KeyValuePair<string, string>>();
        foreach (Match m in Regex.Matches(page.Html, "<input\\b[^>]*>", RegexOptions.IgnoreCase))
        {
            string type = Attr(m.Value, "type") ?? "text", name = Attr(m.Value, "name");
            if (name == null) continue;
            if (type == "text" || type == "password" || (type == "checkbox" || type == "radio") && m.Value.Contains("checked"))
                f.Add(new KeyValuePair<string, string>(name, Attr(m.Value, "value") ?? "on"));
        }
        foreach (Match m in Regex.Matches(page.Html, "<select\\b[^>]*name=\"([^\"]*)\"[^>]*>(.*?)</select>", RegexOptions.Singleline))
        {
            var sel = Regex.Match(m.Groups[2].Value, "<option[^>]*selected[^>]*value=\"([^\"]*)\"|<option[^>]*value=\"([^\"]*)\"[^>]*selected");
            if (sel.Success) f.Add(new KeyValuePair<string, string>(HttpUtility.HtmlDecode(m.Groups[1].Value), HttpUtility.HtmlDecode(sel.Groups[1].Value + sel.Groups[2].Value)));
        }
        var given = fields.Select(x => x.Split(new[] { '=' }, 2)).ToList();
        return f.Where(x => !given.Any(g => g[0] == x.Key)).Select(x => x.Key + "=" + x.Value)
            .Concat(given.Where(g => g[1] != "" || !page.Html.Contains("type=\"checkbox\" name=\"" + g[0] + "\"")).Select(g => g[0] + "=" + g[1])).ToArray();
    }

    static string Attr(string tag, string name)
    {
        var m = Regex.Match(tag, "\\b" + name + "=\"([^\"]*)\"");
        return m.Success ? HttpUtility.HtmlDecode(m.Groups[1].Value) : null;
    }

    /// <summary>The posted name of the control whose id is given.</summary>
    static string Name(Page page, string id)
    {
        var m = Regex.Match(page.Html, "<(input|select|textarea)\\b[^>]*\\bid=\"" + Regex.Escape(id) + "\"[^>]*>");
        Assert.True(m.Success, id + " not on " + page.Path);
        return Attr(m.Value, "name");
    }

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

    // ---- the pages open from the menu ----

    [Fact]
    public void Pages_open_and_the_menu_links_them()
    {
        using (var b = Admin())
        {
            foreach (var p in new[] { "HolidayGroup.aspx", "Shifts.aspx", "AttendanceMonth.aspx", "EmployeeShiftRegister.aspx", "FetchControllerLogsPage.aspx",
                "UpdateCompoffBalance.aspx", "AssignDepartmentShift.aspx", "EmployeeDeviceLogsDashBoard.aspx", "EmployeesProjects.aspx", "BackupAndRestoreDeviceLogs.aspx",
                "AddEditCompanyDetails.aspx?CompanyId=0", "EmployeeDocuments.aspx?EmployeeId=0&EmployeeCode=x", "AssignReportingManager.aspx?EmployeesIds=0&EmployeesCodes=x" })
                Assert.Contains("<form", b.Get(p).Html);
            string main = b.Get("Main.aspx").Html;
            foreach (var p in new[] { "HolidayGroup.aspx", "Shifts.aspx", "AttendanceMonth.aspx", "EmployeeShiftRegister.aspx", "FetchControllerLogsPage.aspx",
                "UpdateCompoffBalance.aspx", "AssignDepartmentShift.aspx", "EmployeeDeviceLogsDashBoard.aspx" })
                Assert.Contains(p, main);
        }
    }
}
