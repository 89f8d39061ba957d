<%@ Page Language="C#" AutoEventWireup="true" Inherits="AddEditLocationGroup, Part004" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Location Group</title>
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
            <tr><td>Name</td><td><asp:TextBox ID="txt_Name" runat="server" /></td></tr>
            <tr><td>Short Name</td><td><asp:TextBox ID="txt_ShortName" runat="server" /></td></tr>
            <tr><td>Description</td><td><asp:TextBox ID="txt_Description" runat="server" /></td></tr>
            <tr><td>Available Locations</td><td><asp:ListBox ID="lst_AvailableLocation" runat="server" SelectionMode="Multiple" /></td></tr>
            <tr><td>Allowed Locations</td><td><asp:ListBox ID="lst_AllowedLocation" runat="server" SelectionMode="Multiple" /></td></tr>
        </table>
        <asp:HiddenField ID="Hdn_ExportValueName" runat="server" />
        <asp:Button ID="btn_Save" runat="server" Text="Save" OnClick="btn_Save_OnClick" />
    </form>
</body>
</html>
