<%@ Page Language="C#" AutoEventWireup="true" Inherits="Reports_MonthlyReportBuilder, Part007" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Monthly Report Builder</title>
    <link href="../Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadWindow ID="MonthlyDialog" runat="server" Title="Monthly Report Builder" />
        <table>
            <tr><td>Report</td><td><asp:DropDownList ID="drp_CustomizeAttendanceReportName" runat="server" /></td></tr>
            <tr><td>From Date</td><td><telerik:RadDatePicker ID="dtp_FromDate" runat="server" /></td></tr>
            <tr><td>To Date</td><td><telerik:RadDatePicker ID="dtp_ToDate" runat="server" /></td></tr>
            <tr><td colspan="2"><asp:CheckBox ID="chk_CustomFilter" runat="server" Text="Custom Filter" /></td></tr>
            <tr><td>Company</td><td><telerik:RadComboBox ID="lst_company" runat="server" CheckBoxes="true" /></td></tr>
            <tr><td>Department</td><td><telerik:RadComboBox ID="lst_Department" runat="server" CheckBoxes="true" /></td></tr>
            <tr><td>Zone</td><td><telerik:RadComboBox ID="lst_Zone" runat="server" CheckBoxes="true" /></td></tr>
            <tr><td colspan="2"><asp:CheckBox ID="chk_FilterEmployee" runat="server" Text="Filter Employee" /></td></tr>
            <tr><td>Employee Code</td><td><asp:TextBox ID="txt_EmployeeCode" runat="server" /> <asp:CheckBox ID="chk_IsExcat" runat="server" Text="Exact" /></td></tr>
            <tr><td>Employee Name</td><td><asp:TextBox ID="txt_EmployeeName" runat="server" /></td></tr>
            <tr><td>Category</td><td><asp:DropDownList ID="drp_Category" runat="server" /></td></tr>
            <tr><td>Designation</td><td><asp:DropDownList ID="drp_Designation" runat="server" /></td></tr>
            <tr><td>Location</td><td><asp:DropDownList ID="drp_Location" runat="server" /></td></tr>
            <tr><td>Employment Type</td><td><asp:DropDownList ID="drp_EmploymentType" runat="server" /></td></tr>
            <tr><td colspan="2"><asp:CheckBox ID="chk_IsRecalculateAttendance" runat="server" Text="Recalculate Attendance" /></td></tr>
        </table>
        <asp:Button ID="btn_Generate" runat="server" Text="Generate" OnClick="btn_Generate_OnClick" />
        <asp:Button ID="btn_Close" runat="server" Text="Close" OnClick="btn_Close_OnClick" />
        <asp:Label ID="lbl_Message" runat="server" />
    </form>
</body>
</html>
