<%@ Page Language="C#" AutoEventWireup="true" Inherits="ImportDeviceLogs, Part004" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Import Device Logs</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server" enctype="multipart/form-data">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <telerik:RadWindow ID="ImportDialog" runat="server" Title="Import Device Logs" VisibleOnPageLoad="true" Width="560px" Height="300px">
            <ContentTemplate>
                <table>
                    <tr><td>Device</td><td><asp:DropDownList ID="drp_Device" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drp_Device_SelectedIndexChanged" /></td></tr>
                    <tr><td>Device Type</td><td><asp:DropDownList ID="drp_DeviceType" runat="server" /></td></tr>
                    <tr><td>File</td><td><telerik:RadAsyncUpload ID="fleup_Path" runat="server" /></td></tr>
                    <tr><td>Encrypted File</td><td><asp:CheckBox ID="chk_EncryptedFile" runat="server" /></td></tr>
                    <tr><td>Create Employee</td><td><asp:CheckBox ID="chk_IsCreateEmployee" runat="server" /></td></tr>
                </table>
                <asp:Button ID="btn_Import" runat="server" Text="Import" OnClick="btn_Import_OnClick" />
                <asp:Button ID="btn_Close" runat="server" Text="Close" OnClick="btn_Close_OnClick" />
            </ContentTemplate>
        </telerik:RadWindow>
    </form>
</body>
</html>
