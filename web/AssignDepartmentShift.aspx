<%@ Page Language="C#" AutoEventWireup="true" Inherits="eTimeMate.Engine.Admin.AssignDepartmentShift, Part003" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Assign Department Shift</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <h3>Assign Department Shift</h3>
    </form>
</body>
</html>
