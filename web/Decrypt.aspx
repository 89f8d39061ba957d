<%@ Page Language="C#" AutoEventWireup="true" Inherits="Decrypt, Part005" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Decrypt</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript">
        function CloseAndRebind() { var w = window.frameElement && window.frameElement.radWindow; if (w) w.close(); else window.close(); }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <table>
            <tr><td>Password</td><td><asp:TextBox ID="txt_Password" runat="server" TextMode="Password" /></td></tr>
            <tr><td>Text</td><td><asp:TextBox ID="txt_DecryptText" runat="server" TextMode="MultiLine" /></td></tr>
        </table>
        <asp:Button ID="btn_Decrypt" runat="server" Text="Decrypt" OnClick="btn_Decrypt_Click" />
        <asp:Button ID="btn_Encrypt" runat="server" Text="Encrypt" OnClick="btn_Encrypt_Click" />
        <asp:Button ID="btn_ConvertByteToBase64" runat="server" Text="Bytes To Base64" OnClick="btn_ConvertByteToBase64_Click" />
        <asp:Label ID="lbl_Message" runat="server" />
    </form>
</body>
</html>
