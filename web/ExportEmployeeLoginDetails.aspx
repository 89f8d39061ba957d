<%@ Page Language="C#" AutoEventWireup="true" Inherits="ExportEmployeeLoginDetails, Part004" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Export Employee Login Details</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">

    </form>
</body>
</html>
