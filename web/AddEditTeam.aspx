<%@ Page Language="C#" AutoEventWireup="true" Inherits="AddEditTeam, Part004" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Team Details</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript">
        function CloseAndRebind() { var w = window.frameElement && window.frameElement.radWindow; if (w) w.close(); else window.close(); }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <table>
            <tr><td>Team Name</td><td><asp:TextBox ID="txt_TeamName" runat="server" /></td></tr>
            <tr><td>Team Code</td><td><asp:TextBox ID="txt_TeamCode" runat="server" /></td></tr>
        </table>
        <asp:Button ID="btn_Save" runat="server" Text="Save" OnClick="btn_Save_OnClick" />
    </form>
</body>
</html>
