<%@ Page Language="C#" AutoEventWireup="true" Inherits="AddEditDeviceTimeGroups, Part005" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Device Time Group</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript">
        function CloseAndRebind() { var w = window.frameElement && window.frameElement.radWindow; if (w) w.close(); else window.close(); }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <table>
            <tr><td>Time Group</td><td colspan="2"><asp:TextBox ID="txt_TimeGroupName" runat="server" /></td></tr>
            <tr><td>Period 1</td><td><telerik:RadTimePicker ID="dtp_Period1InTime" runat="server" /></td><td><telerik:RadTimePicker ID="dtp_Period1OutTime" runat="server" /></td></tr>
            <tr><td>Period 2</td><td><telerik:RadTimePicker ID="dtp_Period2InTime" runat="server" /></td><td><telerik:RadTimePicker ID="dtp_Period2OutTime" runat="server" /></td></tr>
            <tr><td>Period 3</td><td><telerik:RadTimePicker ID="dtp_Period3InTime" runat="server" /></td><td><telerik:RadTimePicker ID="dtp_Period3OutTime" runat="server" /></td></tr>
            <tr><td>Period 4</td><td><telerik:RadTimePicker ID="dtp_Period4InTime" runat="server" /></td><td><telerik:RadTimePicker ID="dtp_Period4OutTime" runat="server" /></td></tr>
            <tr><td>Period 5</td><td><telerik:RadTimePicker ID="dtp_Period5InTime" runat="server" /></td><td><telerik:RadTimePicker ID="dtp_Period5OutTime" runat="server" /></td></tr>
            <tr><td>Period 6</td><td><telerik:RadTimePicker ID="dtp_Period6InTime" runat="server" /></td><td><telerik:RadTimePicker ID="dtp_Period6OutTime" runat="server" /></td></tr>
        </table>
        <asp:Button ID="btn_Save" runat="server" Text="Save" OnClick="btn_Save_Click" />
    </form>
</body>
</html>
