<%@ Page Language="C#" AutoEventWireup="true" Inherits="AddEditZoneDetails, Part006" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Zone Details</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript">
        function CloseAndRebind() { var w = window.frameElement && window.frameElement.radWindow; if (w) w.close(); else window.close(); }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <table>
            <tr><td>Zone Code</td><td><asp:TextBox ID="txt_ZoneCode" runat="server" MaxLength="50" /></td></tr>
            <tr><td>Zone Name</td><td><asp:TextBox ID="txt_ZoneName" runat="server" MaxLength="50" /></td></tr>
            <tr><td>Description</td><td><asp:TextBox ID="txt_Description" runat="server" TextMode="MultiLine" /></td></tr>
        </table>
        <asp:Button ID="btn_Save" runat="server" Text="Save" OnClick="btn_Save_Click" />
    </form>
</body>
</html>
