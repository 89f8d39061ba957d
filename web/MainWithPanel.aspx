<%@ Page Language="C#" AutoEventWireup="true" Inherits="MainWithPanel, Part004" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Smart Office Suite</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <iframe name="contentFrame" class="content"></iframe>
    </form>
</body>
</html>
