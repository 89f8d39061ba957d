<%@ Page Language="C#" AutoEventWireup="true" Inherits="AppChangeLogs, Part009" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>App Change Logs</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        From <telerik:RadDatePicker ID="dtp_FromDate" runat="server" />
        To <telerik:RadDatePicker ID="dtp_ToDate" runat="server" />
        <asp:Button ID="btn_Filter" runat="server" Text="Filter" OnClick="btn_Filter_Click" />
        <telerik:RadGrid ID="Grid_AppChangeLog" runat="server" AutoGenerateColumns="true" AllowPaging="true" PageSize="50"
            OnNeedDataSource="Grid_AppChangeLog_NeedDataSource">
        </telerik:RadGrid>
    </form>
</body>
</html>
