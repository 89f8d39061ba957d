<%@ Page Language="C#" AutoEventWireup="true" Inherits="AddEditCanteenMenu, Part009" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Canteen Menu</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript">
        function GetRadWindow() { return window.radWindow || (window.frameElement && window.frameElement.radWindow); }
        function CloseAndRebind() { var w = GetRadWindow(); if (w) { w.BrowserWindow.refreshGrid(); w.close(); } }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <table>
            <tr><td>Menu Name</td><td><asp:TextBox ID="txt_Name" runat="server" /></td></tr>
            <tr><td>Menu Code</td><td><asp:TextBox ID="txt_Code" runat="server" /></td></tr>
            <tr><td>Employee Contribution</td><td><asp:TextBox ID="txt_EmpContri" runat="server" /></td></tr>
            <tr><td>Employer Contribution</td><td><asp:TextBox ID="txt_EmprContri" runat="server" /></td></tr>
            <tr><td>Work Code</td><td><asp:TextBox ID="txt_WorkCode" runat="server" /></td></tr>
        </table>
        <asp:Button ID="btn_Save" runat="server" Text="Save" OnClick="btn_Save_OnClick" />
    </form>
</body>
</html>
