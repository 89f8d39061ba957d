<%@ Page Language="C#" AutoEventWireup="true" Inherits="TakeDatabaseBakcup, Part004" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Database Backup</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <asp:HiddenField ID="hdn_DateFieldName" runat="server" />
        Password <asp:TextBox ID="txt_Password" runat="server" TextMode="Password" />
        <asp:Button ID="btn_TakeBackup" runat="server" Text="Take Backup" OnClick="btn_TakeBackup_Click" />
        <div><asp:Label ID="lbl_Message" runat="server" /></div>
    </form>
</body>
</html>
