<%@ Page Language="C#" AutoEventWireup="true" Inherits="AskForSupport, Part006" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Ask For Support</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <table>
            <tr><td>Activation Code</td><td><asp:TextBox ID="txt_ActivationCode" runat="server" ReadOnly="true" /></td></tr>
            <tr><td>License Key</td><td><asp:TextBox ID="txt_LicenseKey" runat="server" ReadOnly="true" TextMode="MultiLine" /></td></tr>
        </table>
        <asp:Button ID="btn_Send" runat="server" Text="Send" OnClick="btn_Send_OnClick" />
    </form>
</body>
</html>
