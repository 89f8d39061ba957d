<%@ Page Language="C#" AutoEventWireup="true" Inherits="AddEditBranchDetails, Part006" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Branch Details</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript">
        function CloseAndRebind() { var w = window.frameElement && window.frameElement.radWindow; if (w) w.close(); else window.close(); }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <table>
            <tr><td>Branch Code</td><td><asp:TextBox ID="txt_BranchCode" runat="server" MaxLength="50" /></td></tr>
            <tr><td>Branch Name</td><td><asp:TextBox ID="txt_BranchName" runat="server" MaxLength="50" /></td></tr>
            <tr><td>Address</td><td><asp:TextBox ID="txt_Address" runat="server" TextMode="MultiLine" /></td></tr>
            <tr><td>Description</td><td><asp:TextBox ID="txt_Description" runat="server" TextMode="MultiLine" /></td></tr>
            <tr><td>Zone</td><td><asp:DropDownList ID="drp_ZoneCode" runat="server" /></td></tr>
        </table>
        <asp:Button ID="btn_Save" runat="server" Text="Save" OnClick="btn_Save_Click" />
    </form>
</body>
</html>
