using System;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using Xunit;
using Browser = Part004BTests.Browser;

// Issue 20: the seed rows of db/schema.sql, read by the pages as a fresh database holds them (no test fills them first).
[Collection("site")]
public class SeedRowsTests
{
    readonly SiteFixture site;

    public SeedRowsTests(SiteFixture site) { this.site = site; }

    Browser Admin() => new Browser(site, site.SignedIn(site.CreateUser(SiteFixture.UniqueName("h20"), "Pass-1", true)));

    [Fact]
    public void The_seeded_general_shift_opens_in_the_shift_form()
    {
        using (var b = Admin())
            Assert.Matches("id=\"txt_ShiftName\"[^>]*value=\"General Shift\"|value=\"General Shift\"[^>]*id=\"txt_ShiftName\"", b.Get("AddEditshiftDetails.aspx?ShiftId=5").Html);
    }

    [Fact]
    public void The_seeded_leave_types_open_the_annual_accrual_and_fill_the_leave_balance_checks_list()
    {
        using (var b = Admin())
        {
            var accrual = b.Get("EmployeeAnnualLeaveAccrual.aspx");
            foreach (var id in new[] { 2, 3, 4, 5 })
                b.Post(accrual, "__EVENTTARGET=drp_LeaveType", "drp_LeaveType=" + id, "drp_Year=" + (DateTime.Now.Year - 1));
            string list = b.Get("MismtachLeaveBalanceEmployees.aspx").Html;
            foreach (var code in new[] { "COFF", "CL", "PL", "SL" })
                Assert.Matches("<option [^>]*value=\"\\d+\">" + code + "</option>", list);
        }
    }

    [Fact]
    public void A_devices_power_on_is_listed_with_its_operation_type()
    {
        string serial = SiteFixture.UniqueName("S");
        using (var c = new SqlConnection(DatabaseFixture.ConnectionString))
        {
            c.Open();
            var cmd = new SqlCommand("insert into Devices(DeviceFName, DeviceSName, SerialNumber, DeviceDirection, DeviceModel, IsNonUsableDevice, CompanyId, DeviceLocation) values(@s, @s, @s, 'In Device', 'Smart3', 0, 1, 1);" +
                "insert into DeviceOperationLogs(SerialNumber, DeviceOperationLogCode, DeviceOperationLogExecutedOn, SLogDescription, UserId, EnrollUserId) values(@s, 0, '2031-01-01 09:00', '', '1', '1')", c);
            cmd.Parameters.AddWithValue("@s", serial);
            cmd.ExecuteNonQuery();
        }
        using (var b = Admin())
            Assert.Matches(Regex.Escape(serial) + "</td>.*?Power On</td>", b.Get("DeviceOperationLogs.aspx").Html);
    }
}
