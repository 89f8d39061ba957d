using System;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;
using static Part004BTests;

// The seed rows of db/schema.sql, read by the pages as a fresh database holds them (no test fills them first).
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
            string emp = SiteFixture.UniqueName("L");
            Sql("insert into Employees(EmployeeName, EmployeeCode, EmployeeCodeInDevice, CompanyId, DepartmentId, CategoryId, Location, RecordStatus, Status, DOJ, DOB, DOC, DOR, Gender) values(@p0, @p0, @p0, 1, 1, 1, 1, 1, 'Working', '2020-01-01', '1990-01-01', '2020-01-01', '3000-01-01', 'Male')", emp);
            var import = b.PostFile(b.Get("ImportEmployeeLeaveEntries.aspx"), "fleup_Path", "leaves.csv", Encoding.ASCII.GetBytes(
                "EmployeeCode,LeaveStatus,LeaveTypeCode,FromDate,ToDate,IsApproved,ContactNumber,Remarks,Session,IsAutoDeduct\n" + emp + ",1,PL,2031-03-06,2031-03-06,true,1,r,All,false\n"), "btn_Import=Import");
            Assert.Contains("Leave balance is not sufficient Available balance is 0 for EmployeeCode - " + emp, import.Html);
        }
    }

    [Fact]
    public void A_devices_power_on_is_listed_with_its_operation_type()
    {
        string serial = SiteFixture.UniqueName("S");
        Sql("insert into Devices(DeviceFName, DeviceSName, SerialNumber, DeviceDirection, DeviceModel, IsNonUsableDevice, CompanyId, DeviceLocation) values(@p0, @p0, @p0, 'In Device', 'Smart3', 0, 1, 1);" +
            "insert into DeviceOperationLogs(SerialNumber, DeviceOperationLogCode, DeviceOperationLogExecutedOn, SLogDescription, UserId, EnrollUserId) values(@p0, 0, '2031-01-01 09:00', '', '1', '1')", serial);
        using (var b = Admin())
            Assert.Matches(Regex.Escape(serial) + "</td>.*?Power On</td>", b.Get("DeviceOperationLogs.aspx").Html);
    }
}
