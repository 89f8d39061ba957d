<%@ Page Language="C#" AutoEventWireup="true" Inherits="AddEditCanteenTimingMaster, Part004" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Canteen Timing</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript">
        function GetRadWindow() { return window.radWindow || (window.frameElement && window.frameElement.radWindow) || null; }
        function CloseAndRebind() { var w = GetRadWindow(); if (w) w.close(); }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <table>
            <tr><td>Canteen Menu</td><td><asp:DropDownList ID="drp_CanteenMenu" runat="server" /></td></tr>
            <tr><td>Begin Time</td><td><telerik:RadTimePicker ID="dtp_BeginTime" runat="server" /></td></tr>
            <tr><td>End Time</td><td><telerik:RadTimePicker ID="Dtp_EndTime" runat="server" /></td></tr>
        </table>
        <asp:Button ID="btn_Save" runat="server" Text="Save" OnClick="btn_Save_OnClick" />
    </form>
</body>
</html>
