<%@ Page Language="C#" AutoEventWireup="true" Inherits="EmployeeESSLoginHistory, Part004" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Employee ESS Login History</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <telerik:RadGrid ID="Grid_EmployeeLoginHistory" runat="server" AutoGenerateColumns="true" AllowPaging="true" PageSize="50"
            OnNeedDataSource="Grid_EmployeeLoginHistory_NeedDataSource" OnItemCreated="RadGrid_ItemCreated">
            <MasterTableView />
        </telerik:RadGrid>
    </form>
</body>
</html>
