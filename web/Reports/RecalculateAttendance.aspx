<%@ Page Language="C#" AutoEventWireup="true" Inherits="Reports_RecalculateAttendance, Part010" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Recalculate Attendance</title>
    <link href="../Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadWindow ID="ReCalculateAttendanceDialog" runat="server" Title="Recalculate Attendance" VisibleOnPageLoad="false" />
        <table>
            <tr><td>Company</td><td><telerik:RadComboBox ID="lst_company" runat="server" CheckBoxes="true" /></td></tr>
            <tr><td>Department</td><td><telerik:RadComboBox ID="lst_Department" runat="server" CheckBoxes="true" /></td></tr>
            <tr><td>From Date</td><td><telerik:RadDatePicker ID="dtp_FromDate" runat="server" /></td></tr>
            <tr><td>To Date</td><td><telerik:RadDatePicker ID="dtp_ToDate" runat="server" /></td></tr>
        </table>
        <asp:Button ID="btn_Calculate" runat="server" Text="Calculate" OnClick="btn_Calculate_OnClick" />
        <asp:Button ID="btn_CalculateAsync" runat="server" Text="Calculate in background" OnClick="btn_CalculateAsync_OnClick" />
        <asp:Button ID="btn_Close" runat="server" Text="Close" OnClick="btn_Close_OnClick" />
        <asp:Label ID="lbl_Message" runat="server" />
    </form>
</body>
</html>
