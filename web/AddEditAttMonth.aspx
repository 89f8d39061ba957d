<%@ Page Language="C#" AutoEventWireup="true" Inherits="AddEditAttMonth, Part012" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>AttMonth</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript">
        function CloseAndRebind() { var w = window.frameElement && window.frameElement.radWindow; if (w) w.close(); else window.close(); }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <table>
            <tr><td>Month</td><td><telerik:RadMonthYearPicker ID="dtp_PayrollMonth" runat="server" /></td></tr>
            <tr><td>Begin Date</td><td><telerik:RadDatePicker ID="dtp_PayrollBeginDate" runat="server" /></td></tr>
            <tr><td>End Date</td><td><telerik:RadDatePicker ID="dtp_PayrollEndDate" runat="server" /></td></tr>
            <tr><td>Salary Calendar Days</td><td><telerik:RadNumericTextBox ID="txt_SalaryCalendayDays" runat="server" /></td></tr>
            <tr><td>Attendance Locked</td><td><asp:CheckBox ID="chk_IsAttendanceLocked" runat="server" /></td></tr>
            <tr><td>Companies</td><td><asp:ListBox ID="lst_Company" runat="server" SelectionMode="Multiple" /></td></tr>
        </table>
        <asp:Button ID="btn_Save" runat="server" Text="Save" OnClick="btn_Save_OnClick" />
    </form>
</body>
</html>
