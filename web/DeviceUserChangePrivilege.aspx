<%@ Page Language="C#" AutoEventWireup="true" Inherits="DeviceUserChangePrivilege, Part004" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Device User Change Privilege</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadGrid ID="Grid_DeviceUserChangePrivilege" runat="server" AutoGenerateColumns="true" AllowPaging="true" PageSize="50"
            OnNeedDataSource="Grid_DeviceUserChangePrivilege_NeedDataSource" OnInsertCommand="Grid_DeviceUserChangePrivilege_InsertCommand">
            <MasterTableView CommandItemDisplay="Top">
                <CommandItemSettings ShowAddNewRecordButton="false" ShowExportToExcelButton="true" />
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>
