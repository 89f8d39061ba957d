<%@ Page Language="C#" AutoEventWireup="true" Inherits="MainPage, Part006" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>SmartOffice</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
    </form>
</body>
</html>
