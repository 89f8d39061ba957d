<%@ Page Language="C#" AutoEventWireup="true" Inherits="DatabaseSettings, Part003" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Database Settings</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <div id="AntiForgeryDiv" runat="server"></div>
        <table>
            <tr><td>Database</td>
                <td><asp:RadioButton ID="chk_SQLServer" runat="server" GroupName="DatabaseType" Text="SQL Server" />
                    <asp:RadioButton ID="chk_Oracle" runat="server" GroupName="DatabaseType" Text="Oracle" /></td></tr>
            <tr><td colspan="2"><b>SQL Server</b></td></tr>
            <tr><td>Database Server</td><td><asp:TextBox ID="txt_DatabaseServer" runat="server" /></td></tr>
            <tr><td>Database Name</td><td><asp:TextBox ID="txt_DatabaseName" runat="server" /></td></tr>
            <tr><td>Authentication</td>
                <td><asp:DropDownList ID="drp_AuthenTication" runat="server">
                        <asp:ListItem Text="SQL Server Authentication" Value="SQL Server Authentication" />
                        <asp:ListItem Text="Windows Authentication" Value="Windows Authentication" />
                    </asp:DropDownList></td></tr>
            <tr><td>User Name</td><td><asp:TextBox ID="txt_SQLUser" runat="server" /></td></tr>
            <tr><td>Password</td><td><asp:TextBox ID="txt_SQLPass" runat="server" /></td></tr>
            <tr><td colspan="2"><asp:CheckBox ID="chk_IsSQLClientApp" runat="server" Text="Connect through SqlClient" /></td></tr>
            <tr><td colspan="2"><b>Oracle</b></td></tr>
            <tr><td>Server</td><td><asp:TextBox ID="txt_OracleDatabaseServer" runat="server" /></td></tr>
            <tr><td>Port</td><td><asp:TextBox ID="txt_Port" runat="server" /></td></tr>
            <tr><td>Service Name / SID</td><td><asp:TextBox ID="txt_ServiceName" runat="server" /></td></tr>
            <tr><td>User Name</td><td><asp:TextBox ID="txt_OracleUserName" runat="server" /></td></tr>
            <tr><td>Password</td><td><asp:TextBox ID="txt_OraclePassword" runat="server" /></td></tr>
        </table>
        <asp:Button ID="btn_TestConnection" runat="server" Text="Test Connection" OnClick="btn_TestConnection_OnClick" />
        <asp:Button ID="btn_Save" runat="server" Text="Save" OnClick="btn_Save_OnClick" />
        <asp:Button ID="btn_Close" runat="server" Text="Close" OnClick="btn_Close_OnClick" />
        <asp:Label ID="lbl_Error" runat="server" />
    </form>
</body>
</html>
