<%@ Page Language="C#" AutoEventWireup="true" Inherits="DailyDetailReportforManager, Part007" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Daily Detail Report For Manager</title>
    <link href="../Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <telerik:RadAjaxManager ID="RadAjaxManager1" runat="server" />
        <telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel1" runat="server" />
        <telerik:RadWindow ID="DailyDialog" runat="server" Title="Daily Detail Report For Manager" />
        <asp:Panel ID="RadAjaxPanel1" runat="server">
            <fieldset>
                <legend id="legend_DailyDialog" runat="server">Daily Detail Report For Manager</legend>
                <table>
                    <tr><td>From Date</td><td><telerik:RadDatePicker ID="dtp_FromDate" runat="server" /></td></tr>
                    <tr><td>To Date</td><td><telerik:RadDatePicker ID="dtp_ToDate" runat="server" /></td></tr>
                    <tr><td colspan="2"><asp:CheckBox ID="chk_FilterEmployee" runat="server" Text="Filter Employee" /></td></tr>
                    <tr><td><asp:Label ID="lbl_EmployeeCode" runat="server" /></td><td><asp:TextBox ID="txt_EmployeeCode" runat="server" /> <asp:CheckBox ID="chk_IsExcat" runat="server" Text="Exact" /></td></tr>
                    <tr><td><asp:Label ID="lbl_EmployeeName" runat="server" /></td><td><asp:TextBox ID="txt_EmployeeName" runat="server" /></td></tr>
                    <tr><td colspan="2"><asp:CheckBox ID="chk_IsRecalculateAttendance" runat="server" Text="Recalculate Attendance" /></td></tr>
                </table>
                <asp:Button ID="btn_Generate" runat="server" Text="Generate" OnClick="btn_Generate_Click" />
                <telerik:RadButton ID="btn_Close" runat="server" Text="Close" />
                <asp:Label ID="lbl_Message" runat="server" />
            </fieldset>
        </asp:Panel>
    </form>
</body>
</html>
