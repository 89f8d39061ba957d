<%@ Page Language="C#" AutoEventWireup="true" Inherits="Reports_DailyAttendanceReport, Part007" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>Daily Attendance Report</title>
    <link href="../Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel1" runat="server" />
        <telerik:RadProgressManager ID="RadProgressManager1" runat="server" />
        <telerik:RadWindow ID="DailyDialog" runat="server" />
        <asp:HiddenField ID="hdn_Companies" runat="server" />
        <asp:HiddenField ID="hdn_Departments" runat="server" />
        <asp:HiddenField ID="hdn_Shifts" runat="server" />
        <asp:HiddenField ID="hdn_Status" runat="server" />
        <asp:HiddenField ID="hdn_Zone" runat="server" />
        <fieldset>
            <legend id="legend_DailyDialog" runat="server">Daily Attendance Report</legend>
            <table>
                <tr><td>From Date</td><td><telerik:RadDatePicker ID="dtp_FromDate" runat="server" /></td></tr>
                <tr><td>To Date</td><td><telerik:RadDatePicker ID="dtp_ToDate" runat="server" /></td></tr>
                <tr><td>Report</td><td><asp:DropDownList ID="drp_ReportType" runat="server" /></td></tr>
                <tr><td>Group By</td><td><asp:DropDownList ID="drp_GroupBy" runat="server" /> <asp:DropDownList ID="drp_GroupBy2" runat="server"><asp:ListItem Text="Group Wise" Value="Group Wise" /><asp:ListItem Text="Employee Wise" Value="Employee Wise" /></asp:DropDownList></td></tr>
                <tr><td>Sort By</td><td><asp:DropDownList ID="drp_SortBy" runat="server">
                    <asp:ListItem Text="Employee Code" Value="Employee Code" />
                    <asp:ListItem Text="Employee Name" Value="Employee Name" />
                </asp:DropDownList></td></tr>
                <tr><td colspan="2"><asp:CheckBox ID="chk_FilterEmployee" runat="server" /> <asp:LinkButton ID="lnk_SelectMultipleEmployee" runat="server" Text="Select Employees" OnClick="lnk_SelectMultipleEmployee_OnClick" /></td></tr>
                <tr><td><asp:Label ID="lbl_EmployeeCode" runat="server" /></td><td><asp:TextBox ID="txt_EmployeeCode" runat="server" /> <asp:CheckBox ID="chk_IsExcat" runat="server" Text="Exact" /></td></tr>
                <tr><td><asp:Label ID="lbl_EmployeeName" runat="server" /></td><td><asp:TextBox ID="txt_EmployeeName" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lbl_EmployeeCategory" runat="server" /></td><td><asp:DropDownList ID="drp_Category" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lbl_EmployeeDesignation" runat="server" /></td><td><asp:DropDownList ID="drp_Designation" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lbl_EmployeeLocation" runat="server" Text="Location" /></td><td><asp:DropDownList ID="drp_Location" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lbl_EmploymentType" runat="server" /></td><td><asp:DropDownList ID="drp_EmploymentType" runat="server" /></td></tr>
                <tr><td colspan="2"><asp:CheckBox ID="chk_CustomFilter" runat="server" Text="Custom Filter" /></td></tr>
                <tr><td><asp:Label ID="Label1" runat="server" Text="Status" /></td><td><telerik:RadComboBox ID="lst_Status" runat="server" CheckBoxes="true" /></td></tr>
                <tr><td><asp:Label ID="lbl_company" runat="server" Text="Company" /></td><td><telerik:RadComboBox ID="lst_company" runat="server" CheckBoxes="true" /></td></tr>
                <tr><td><asp:Label ID="lbl_Department" runat="server" Text="Department" /></td><td><telerik:RadComboBox ID="lst_Department" runat="server" CheckBoxes="true" /></td></tr>
                <tr><td><asp:Label ID="lbl_Shift" runat="server" Text="Shift" /></td><td><telerik:RadComboBox ID="lst_Shift" runat="server" CheckBoxes="true" /></td></tr>
                <tr><td><asp:Label ID="lbl_Zone" runat="server" Text="Zone" /></td><td><telerik:RadComboBox ID="lst_Zone" runat="server" CheckBoxes="true" /></td></tr>
                <tr><td>Times</td><td><telerik:RadTextBox ID="mtxt_Time1" runat="server" /> <telerik:RadTextBox ID="mtxt_Time2" runat="server" /> <telerik:RadTextBox ID="mtxt_Time3" runat="server" /></td></tr>
                <tr><td>Format</td><td><asp:RadioButtonList ID="rbtn_ReportFormat" runat="server" RepeatDirection="Horizontal">
                    <asp:ListItem Text="PDF" Value="PDF" Selected="True" />
                    <asp:ListItem Text="Excel" Value="Excel" />
                </asp:RadioButtonList></td></tr>
                <tr><td colspan="2"><asp:CheckBox ID="chk_IsRecalculateAttendance" runat="server" Text="Recalculate Attendance" /></td></tr>
            </table>
            <asp:Button ID="btn_Generate" runat="server" Text="Generate" OnClick="btn_Generate_OnClick" />
            <telerik:RadButton ID="btn_Close" runat="server" Text="Close" OnClick="btn_Close_OnClick" />
            <asp:Label ID="lbl_Message" runat="server" />
        </fieldset>
        <div id="RadProgess" runat="server">
            <telerik:RadProgressArea ID="RadProgressArea1" runat="server" />
        </div>
        <telerik:RadScriptBlock ID="RadScriptBlock1" runat="server" />
    </form>
</body>
</html>
