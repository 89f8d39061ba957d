<%@ Page Language="C#" AutoEventWireup="true" Inherits="DeviceLogsWithBlacklistedPhoto, Part004" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Device Logs With Blacklisted Photo</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        Month <asp:DropDownList ID="drp_Month" runat="server" /> Year <asp:DropDownList ID="drp_Year" runat="server" />
        <asp:Button ID="btn_Go" runat="server" Text="Go" OnClick="btn_Go_Click" />
        <telerik:RadGrid ID="Grid_EmployeeBlackListedPhoto" runat="server" AutoGenerateColumns="true" AllowPaging="true" PageSize="50"
            OnNeedDataSource="Grid_EmployeeBlackListedPhoto_NeedDataSource">
            <MasterTableView />
        </telerik:RadGrid>
    </form>
</body>
</html>
