<%@ Page Language="C#" AutoEventWireup="true" Inherits="FetchControllerLogsPage, Part003" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Fetch Controller Logs</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindow ID="ParallelDatabaseExportDialog" runat="server" Title="Fetch Controller Logs" VisibleOnPageLoad="true" Width="600px" Height="520px">
            <ContentTemplate>
                <table>
                    <tr><td>Database Type</td>
                        <td><asp:DropDownList ID="drp_DatabaseType" runat="server">
                                <asp:ListItem Text="SQL Server" Value="SQL Server" />
                                <asp:ListItem Text="Oracle" Value="Oracle" />
                            </asp:DropDownList></td></tr>
                    <tr><td>Authentication</td>
                        <td><asp:DropDownList ID="drp_AuthenticationType" runat="server">
                                <asp:ListItem Text="SQL Server Authentication" Value="SQL Server Authentication" />
                                <asp:ListItem Text="Windows Authentication" Value="Windows Authentication" />
                            </asp:DropDownList></td></tr>
                    <tr><td>Database Server</td><td><asp:TextBox ID="txt_DatabaseServer" runat="server" ClientIDMode="Static" /></td></tr>
                    <tr><td>Port Number</td><td><asp:TextBox ID="txt_PortNumber" runat="server" ClientIDMode="Static" /></td></tr>
                    <tr><td>Service Name</td><td><asp:TextBox ID="txt_ServiceName" runat="server" ClientIDMode="Static" /></td></tr>
                    <tr><td>Database Name</td><td><asp:TextBox ID="txt_DatabaseName" runat="server" ClientIDMode="Static" /></td></tr>
                    <tr><td>User Name</td><td><asp:TextBox ID="txt_UserName" runat="server" ClientIDMode="Static" /></td></tr>
                    <tr><td>Password</td><td><asp:TextBox ID="txt_Password" runat="server" ClientIDMode="Static" /></td></tr>
                    <tr><td colspan="2"><asp:CheckBox ID="chk_IsAutoFetchLogs" runat="server" ClientIDMode="Static" Text="Fetch logs automatically" /></td></tr>
                    <tr><td>From Date</td><td><telerik:RadDatePicker ID="dtp_FromDate" runat="server" ClientIDMode="Static" /></td></tr>
                    <tr><td>To Date</td><td><telerik:RadDatePicker ID="dtp_ToDate" runat="server" ClientIDMode="Static" /></td></tr>
                </table>
                <asp:Button ID="btn_TestConnection" runat="server" ClientIDMode="Static" Text="Test Connection" OnClick="btn_TestConnection_OnClick" />
                <asp:Button ID="btn_Save" runat="server" ClientIDMode="Static" Text="Save" OnClick="btn_Save_OnClick" />
                <asp:Button ID="btn_Fetch" runat="server" ClientIDMode="Static" Text="Get Logs" OnClick="btn_Fetch_Click" />
                <asp:Button ID="btn_Close" runat="server" ClientIDMode="Static" Text="Close" OnClick="btn_Close_OnClick" />
                <br /><asp:Label ID="lbl_Message" runat="server" ClientIDMode="Static" />
            </ContentTemplate>
        </telerik:RadWindow>
    </form>
</body>
</html>
