<%@ Page Language="C#" AutoEventWireup="true" Inherits="DisplayParallelLogData, Part004" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Parallel Database Logs</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <telerik:RadGrid ID="Grid_ParallelLogData" runat="server" AutoGenerateColumns="true" AllowPaging="true" PageSize="50"
            OnNeedDataSource="Grid_ParallelLogData_NeedDataSource" />
    </form>
</body>
</html>
