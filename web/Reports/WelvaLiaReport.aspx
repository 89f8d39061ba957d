<%@ Page Language="C#" AutoEventWireup="true" Inherits="Reports_WelvaLiaReport, Part010" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Welva Lia Report</title>
    <link href="../Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadWindow ID="RandomCheckDialog" runat="server" Title="Welva Lia Report" />
        <table>
            <tr><td>From Date</td><td><telerik:RadDatePicker ID="dtp_FromDate" runat="server" /></td></tr>
            <tr><td>To Date</td><td><telerik:RadDatePicker ID="dtp_ToDate" runat="server" /></td></tr>
            <tr><td colspan="2"><asp:CheckBox ID="chk_FilterEmployee" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_EmployeeCode" runat="server" /></td><td><asp:TextBox ID="txt_EmployeeCode" runat="server" /> <asp:CheckBox ID="chk_IsExcat" runat="server" Text="Exact" /></td></tr>
            <tr><td><asp:Label ID="lbl_EmployeeName" runat="server" /></td><td><asp:TextBox ID="txt_EmployeeName" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_EmployeeCategory" runat="server" /></td><td><asp:DropDownList ID="drp_Category" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_EmployeeDesignation" runat="server" /></td><td><asp:DropDownList ID="drp_Designation" runat="server" /></td></tr>
            <tr><td>Location</td><td><asp:DropDownList ID="drp_Location" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_EmploymentType" runat="server" /></td><td><telerik:RadComboBox ID="drp_EmploymentType" runat="server" CheckBoxes="true" /></td></tr>
            <tr><td colspan="2"><asp:CheckBox ID="chk_IsCustomFilter" runat="server" Text="Custom Filter" /></td></tr>
            <tr><td>Company</td><td><telerik:RadComboBox ID="lst_company" runat="server" CheckBoxes="true" /></td></tr>
            <tr><td>Department</td><td><telerik:RadComboBox ID="lst_Department" runat="server" CheckBoxes="true" /></td></tr>
            <tr><td colspan="2"><asp:CheckBox ID="chk_IsRecalculateAttendance" runat="server" Text="Recalculate Attendance" /></td></tr>
        </table>
        <asp:Button ID="btn_Generate" runat="server" Text="Generate" OnClick="btn_Generate_OnClick" />
        <asp:Button ID="btn_GenerateMaxPunch" runat="server" Text="Generate Max Punch" OnClick="btn_GenerateMaxPunch_OnClick" />
        <asp:Label ID="lbl_Message" runat="server" />
    </form>
</body>
</html>
