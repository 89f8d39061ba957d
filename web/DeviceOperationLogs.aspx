<%@ Page Language="C#" AutoEventWireup="true" Inherits="DeviceOperationLogs, Part006" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Device Operation Logs</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadAjaxManager ID="RadAjaxManager1" runat="server" />
        <telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <telerik:RadGrid ID="Grid_DeviceOperationLogs" runat="server" AutoGenerateColumns="true" AllowPaging="true" PageSize="50"
            OnNeedDataSource="Grid_DeviceOperationLogs_NeedDataSource">
        </telerik:RadGrid>
    </form>
</body>
</html>
