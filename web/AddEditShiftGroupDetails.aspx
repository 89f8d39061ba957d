<%@ Page Language="C#" AutoEventWireup="true" Inherits="AddEditShiftGroupDetails, Part005" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Shift Group Details</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript">
        function CloseAndRebind() { var w = window.frameElement && window.frameElement.radWindow; if (w) w.close(); else window.close(); }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <table>
            <tr><td>Name</td><td><asp:TextBox ID="txt_Name" runat="server" /></td></tr>
            <tr><td>Short Name</td><td><asp:TextBox ID="txt_ShortName" runat="server" /></td></tr>
            <tr><td>Description</td><td><asp:TextBox ID="txt_Description" runat="server" /></td></tr>
            <tr><td>Available Shifts<br /><asp:ListBox ID="lst_AvailableShift" runat="server" SelectionMode="Multiple" Rows="8" /></td>
                <td>Allowed Shifts<br /><asp:ListBox ID="lst_AllowedShift" runat="server" SelectionMode="Multiple" Rows="8" /></td></tr>
        </table>
        <%-- the allowed shift ids, comma separated, set by the page script when shifts are moved --%>
        <asp:HiddenField ID="Hdn_ExportValueName" runat="server" />
        <asp:Button ID="btn_Save" runat="server" Text="Save" OnClick="btn_Save_OnClick" />
    </form>
</body>
</html>
