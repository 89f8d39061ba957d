<%@ Page Language="C#" AutoEventWireup="true" Inherits="Reports_ShiftRosterWiseMultiShiftReport, Part007" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Shift Roster Wise Multi Shift Report</title>
    <link href="../Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <telerik:RadWindow ID="MonthlyDialog" runat="server" Title="Shift Roster Wise Multi Shift Report" />
        <fieldset>
            <legend>Shift Roster Wise Multi Shift Report</legend>
            <table>
                <tr><td>From Date</td><td><telerik:RadDatePicker ID="dtp_FromDate" runat="server" /></td></tr>
                <tr><td>To Date</td><td><telerik:RadDatePicker ID="dtp_ToDate" runat="server" /></td></tr>
                <tr><td colspan="2"><asp:CheckBox ID="chk_FilterEmployee" runat="server" Text="Filter Employee" /></td></tr>
                <tr><td><asp:Label ID="lbl_EmployeeCode" runat="server" /></td><td><asp:TextBox ID="txt_EmployeeCode" runat="server" /> <asp:CheckBox ID="chk_IsExcat" runat="server" Text="Exact" /></td></tr>
                <tr><td><asp:Label ID="lbl_EmployeeName" runat="server" /></td><td><asp:TextBox ID="txt_EmployeeName" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lbl_EmployeeCategory" runat="server" /></td><td><asp:DropDownList ID="drp_Category" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lbl_EmployeeDesignation" runat="server" /></td><td><asp:DropDownList ID="drp_Designation" runat="server" /></td></tr>
                <tr><td>Location</td><td><asp:DropDownList ID="drp_Location" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lbl_EmploymentType" runat="server" /></td><td><asp:DropDownList ID="drp_EmploymentType" runat="server" /></td></tr>
                <tr><td><asp:CheckBox ID="chk_IsFilterCompany" runat="server" /></td><td><asp:ListBox ID="lst_company" runat="server" SelectionMode="Multiple" /><asp:HiddenField ID="hdn_Companies" runat="server" /></td></tr>
                <tr><td><asp:CheckBox ID="chk_IsFilterDepartment" runat="server" /></td><td><asp:ListBox ID="lst_Department" runat="server" SelectionMode="Multiple" /><asp:HiddenField ID="hdn_Departments" runat="server" /></td></tr>
                <tr><td><asp:CheckBox ID="chk_PresentPercetage" runat="server" Text="Present % at or below" /></td><td><asp:TextBox ID="txt_PresentPercent" runat="server" /></td></tr>
                <tr><td>SMS Text</td><td><asp:TextBox ID="txt_SMSText" runat="server" TextMode="MultiLine" /></td></tr>
                <tr><td colspan="2"><asp:CheckBox ID="chk_IsRecalculateAttendance" runat="server" Text="Recalculate Attendance" /></td></tr>
                <tr><td>Format</td><td><asp:RadioButtonList ID="rbtn_ReportFormat" runat="server" RepeatDirection="Horizontal"><asp:ListItem Text="PDF" Value="PDF" Selected="True" /><asp:ListItem Text="Excel" Value="Excel" /></asp:RadioButtonList></td></tr>
            </table>
            <asp:Button ID="btn_Generate" runat="server" Text="Generate" OnClick="btn_Generate_OnClick" />
            <telerik:RadButton ID="btn_Close" runat="server" Text="Close" OnClick="btn_Close_OnClick" />
            <asp:Button ID="btn_Send" runat="server" Text="Send SMS" OnClick="btn_Send_OnClick" />
            <asp:Label ID="lbl_Message" runat="server" />
        </fieldset>
        <telerik:RadProgressArea ID="RadProgressArea1" runat="server" />
    </form>
</body>
</html>
