<%@ Page Language="C#" AutoEventWireup="true" Inherits="ReportingManagerReminder, Part009" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Reporting Manager Reminder</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <table>
            <tr><td>Subject</td><td><asp:TextBox ID="txt_ReminderSubject" runat="server" /></td></tr>
            <tr><td>Body</td><td><asp:TextBox ID="txt_ReminderBody" runat="server" TextMode="MultiLine" /></td></tr>
            <tr><td>Signature</td><td><asp:TextBox ID="txt_ReminderSignature" runat="server" TextMode="MultiLine" /></td></tr>
        </table>
        <asp:Button ID="btn_Save" runat="server" Text="Save" OnClick="btn_Save_Click" />
    </form>
</body>
</html>
