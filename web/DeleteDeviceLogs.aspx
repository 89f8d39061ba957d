<%@ Page Language="C#" AutoEventWireup="true" Inherits="DeleteDeviceLogs, Part004" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Delete Device Logs</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        Company <asp:DropDownList ID="drp_Company" runat="server" />
        From <telerik:RadDatePicker ID="dtp_FromDate" runat="server" /> To <telerik:RadDatePicker ID="dtp_ToDate" runat="server" />
        <asp:Button ID="btn_Generate" runat="server" Text="Remove Logs" OnClick="btn_Generate_OnClick" OnClientClick="return confirm('Delete the device logs of this period?');" />
        <asp:Label ID="lbl_Message" runat="server" />
    </form>
</body>
</html>
