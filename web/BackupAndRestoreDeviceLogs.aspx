<%@ Page Language="C#" AutoEventWireup="true" Inherits="BackupAndRestoreDeviceLogs, Part012" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Backup Device Logs</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <telerik:RadWindow ID="ImportDialog" runat="server" Title="Backup Device Logs" VisibleOnPageLoad="true" Width="500px" Height="260px">
            <ContentTemplate>
                <table>
                    <tr><td>From Date</td><td><telerik:RadDatePicker ID="dtp_FromDate" runat="server" ClientIDMode="Static" /></td></tr>
                    <tr><td>To Date</td><td><telerik:RadDatePicker ID="dtp_ToDate" runat="server" ClientIDMode="Static" /></td></tr>
                    <tr><td colspan="2"><asp:CheckBox ID="chk_ClearLogRecords" runat="server" ClientIDMode="Static" Text="Delete the exported punches" /></td></tr>
                </table>
                <asp:Button ID="btn_Export" runat="server" ClientIDMode="Static" Text="Export" OnClick="btn_Export_OnClick" />
                <asp:Button ID="btn_Close" runat="server" ClientIDMode="Static" Text="Close" OnClick="btn_Close_OnClick" />
            </ContentTemplate>
        </telerik:RadWindow>
    </form>
</body>
</html>
