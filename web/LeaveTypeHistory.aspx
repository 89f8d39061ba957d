<%@ Page Language="C#" AutoEventWireup="true" Inherits="LeaveTypeHistory, Part005" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Leave Type History</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <telerik:RadGrid ID="Grid_LeaveTypeHistory" runat="server" AutoGenerateColumns="true" AllowPaging="true" PageSize="50" OnNeedDataSource="Grid_LeaveTypeHistory_NeedDataSource" />
    </form>
</body>
</html>
