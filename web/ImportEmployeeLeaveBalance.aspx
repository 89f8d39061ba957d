<%@ Page Language="C#" AutoEventWireup="true" Inherits="ImportEmployeeLeaveBalance, Part016" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Import Employee Leave Balance</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <telerik:RadWindow ID="RadWindow_ImportLeaves" runat="server" Title="Import Employee Leave Balance" />
        <telerik:RadAjaxPanel ID="RadAjaxPanel1" runat="server">
            <table>
                <tr><td>Year</td><td><asp:DropDownList ID="drp_Year" runat="server" /></td></tr>
                <tr><td>File (.csv: EmployeeCode,EmployeeName,&lt;leave type codes&gt;)</td><td><telerik:RadAsyncUpload ID="fleup_Path" runat="server" MaxFileInputsCount="1" /></td></tr>
                <tr><td></td><td><asp:CheckBox ID="chk_IsOverride" runat="server" Text="Override the balance" /></td></tr>
                <tr><td></td><td><asp:CheckBox ID="chk_IsUploadFull" runat="server" Text="File holds the full year's balance (leaves taken are subtracted)" /></td></tr>
            </table>
            <asp:Button ID="btn_Import" runat="server" Text="Import" OnClick="btn_Import_OnClick" />
            <asp:Button ID="btn_Export" runat="server" Text="Export" OnClick="btn_Export_Click" />
            <asp:Button ID="btn_Close" runat="server" Text="Close" OnClick="btn_Close_OnClick" />
            <br /><asp:Label ID="lbl_msg" runat="server" />
        </telerik:RadAjaxPanel>
    </form>
</body>
</html>
