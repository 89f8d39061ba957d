<%@ Page Language="C#" AutoEventWireup="true" Inherits="MailSettings, Part009" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Mail Settings</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server">
            <Windows>
                <telerik:RadWindow ID="MailSettingsDialog" runat="server" Title="eMail Settings" />
                <telerik:RadWindow ID="TestMailDialog" runat="server" Title="Send Test Mail" />
            </Windows>
        </telerik:RadWindowManager>
        <table>
            <tr><td>SMTP Server</td><td><asp:TextBox ID="txt_SMTPServer" runat="server" /></td></tr>
            <tr><td>SMTP Port</td><td><asp:TextBox ID="txt_SMTPort" runat="server" /></td></tr>
            <tr><td>Enable SSL</td><td><asp:CheckBox ID="chk_EnableSSL" runat="server" /></td></tr>
            <tr><td>User Name</td><td><asp:TextBox ID="txt_UserName" runat="server" /></td></tr>
            <tr><td>Password</td><td><asp:TextBox ID="txt_Password" runat="server" TextMode="Password" /></td></tr>
            <tr><td>From eMail Id</td><td><asp:TextBox ID="txt_FromMailId" runat="server" /></td></tr>
            <tr><td>Display Name</td><td><asp:TextBox ID="txt_DisplayName" runat="server" /></td></tr>
        </table>
        <asp:Button ID="btn_Save" runat="server" Text="Save" OnClick="btn_Save_OnClick" />
        <asp:Button ID="btn_SendTestMail" runat="server" Text="Send Test Mail" OnClick="btn_SendTestMail_OnClick" />
        <asp:Button ID="btn_Close" runat="server" Text="Close" OnClick="btn_Close_OnClick" />
        <fieldset>
            <legend>Test mail</legend>
            To eMail Id <asp:TextBox ID="txt_ToeMailId" runat="server" />
            <asp:Button ID="btn_Send" runat="server" Text="Send" OnClick="btn_Send_OnClick" />
            <asp:Button ID="btn_SendClose" runat="server" Text="Close" OnClick="btn_SendClose_OnClick" />
        </fieldset>
    </form>
</body>
</html>
