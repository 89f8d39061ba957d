<%@ Page Language="C#" AutoEventWireup="true" Inherits="DropAttendanceLogsDeviceLogs, Part004" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Drop Attendance Logs and Device Logs</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        From <telerik:RadDatePicker ID="dtp_FromDate" runat="server" /> To <telerik:RadDatePicker ID="dtp_ToDate" runat="server" />
        <asp:Button ID="btn_Drop" runat="server" Text="Remove Tables" OnClick="btn_Drop_OnClick" OnClientClick="return confirm('Drop the monthly tables of this period?');" />
        <asp:Label ID="lbl_Message" runat="server" />
    </form>
</body>
</html>
