<%@ Page Language="C#" AutoEventWireup="true" Inherits="AddEditDeviceDetails, Part004" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Device Details</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript">
        function CloseAndRebind() { var w = window.frameElement && window.frameElement.radWindow; if (w) w.close(); else window.close(); }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <table>
            <tr><td>Device Short Name</td><td><asp:TextBox ID="txt_DeviceSName" runat="server" /></td></tr>
            <tr><td>Device Full Name</td><td><asp:TextBox ID="txt_DeviceFName" runat="server" /></td></tr>
            <tr><td>Serial Number</td><td><asp:TextBox ID="txt_SerialNumber" runat="server" /></td></tr>
            <tr><td>Connection Type</td><td><asp:DropDownList ID="drp_ConnectionType" runat="server">
                <asp:ListItem Text="TCP / IP" Value="TCP / IP" />
                <asp:ListItem Text="USB" Value="USB" />
            </asp:DropDownList></td></tr>
            <tr><td>IP Address</td><td><asp:TextBox ID="txt_IpAddress" runat="server" /></td></tr>
            <tr><td>Device Direction</td><td><asp:DropDownList ID="drp_DeviceDirection" runat="server">
                <asp:ListItem Text="In Device" Value="In Device" />
                <asp:ListItem Text="Out Device" Value="Out Device" />
                <asp:ListItem Text="Alternate In\Out Device" Value="Alternate In\Out Device" />
                <asp:ListItem Text="System Direction(In\Out Device)" Value="System Direction(In\Out Device)" />
            </asp:DropDownList></td></tr>
        </table>
        <asp:Button ID="btn_Save" runat="server" Text="Save" OnClick="btn_Save_OnClick" />
    </form>
</body>
</html>
