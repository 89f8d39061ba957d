<%@ Page Language="C#" AutoEventWireup="true" Inherits="EditEmployeeDeviceLogs, Part009" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Edit Punch</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript">
        function GetRadWindow() { return window.radWindow || (window.frameElement && window.frameElement.radWindow); }
        function CloseAndRebind() { var w = GetRadWindow(); if (w) { w.BrowserWindow.refreshGrid(); w.close(); } }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <asp:HiddenField ID="hdn_DeviceId" runat="server" />
        <table>
            <tr><td>Employee</td><td><asp:TextBox ID="txt_EmployeeName" runat="server" ReadOnly="true" /></td></tr>
            <tr><td>Log Date</td><td><telerik:RadDatePicker ID="dtp_LogDate" runat="server" /></td></tr>
            <tr><td>Direction</td><td><asp:DropDownList ID="drp_LogDirection" runat="server">
                <asp:ListItem Text="in" Value="in" /><asp:ListItem Text="out" Value="out" /></asp:DropDownList></td></tr>
            <tr><td>Work Code</td><td><asp:TextBox ID="mtxt_Workcode" runat="server" /></td></tr>
            <tr><td>Approved</td><td><asp:CheckBox ID="chk_IsApproved" runat="server" /></td></tr>
        </table>
        <asp:Button ID="btn_Save" runat="server" Text="Save" OnClick="btn_Save_OnClick" />
    </form>
</body>
</html>
