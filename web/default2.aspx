<%@ Page Language="C#" AutoEventWireup="true" Inherits="Default2, Part009" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Default2</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server"></form>
</body>
</html>
