<%@ Page Language="C#" AutoEventWireup="true" Inherits="Reports_MonthlyAttendanceReportWithBranchZone, Part010" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Monthly Attendance Report With Branch and Zone</title>
    <link href="../Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <telerik:RadWindow ID="MonthlyDialog" runat="server" Title="Monthly Attendance Report" />
        <%-- the ids chosen in the lists below, comma separated --%>
        <asp:HiddenField ID="hdn_Companies" runat="server" />
        <asp:HiddenField ID="hdn_Departments" runat="server" />
        <asp:HiddenField ID="hdn_Branch" runat="server" />
        <asp:HiddenField ID="hdn_Zone" runat="server" />
                <fieldset>
                    <legend>Monthly Attendance Report With Branch and Zone</legend>
                    <table>
                        <tr><td>From Date</td><td><telerik:RadDatePicker ID="dtp_FromDate" runat="server" /></td></tr>
                        <tr><td>To Date</td><td><telerik:RadDatePicker ID="dtp_ToDate" runat="server" /></td></tr>
                        <tr><td>Group By</td><td><asp:DropDownList ID="drp_GroupBy" runat="server" /></td></tr>
                        <tr><td>Sort By</td><td><asp:DropDownList ID="drp_SortBy" runat="server">
                            <asp:ListItem Text="Employee Code" Value="Employee Code" />
                            <asp:ListItem Text="Employee Name" Value="Employee Name" />
                        </asp:DropDownList></td></tr>
                        <tr><td colspan="2"><asp:CheckBox ID="chk_FilterEmployee" runat="server" /> <asp:LinkButton ID="lnk_SelectMultipleEmployee" runat="server" Text="Select Employees" OnClick="lnk_SelectMultipleEmployee_OnClick" /></td></tr>
                        <tr><td><asp:Label ID="lbl_EmployeeCode" runat="server" /></td><td><asp:TextBox ID="txt_EmployeeCode" runat="server" /> <asp:CheckBox ID="chk_IsExcat" runat="server" Text="Exact" /></td></tr>
                        <tr><td><asp:Label ID="lbl_EmployeeName" runat="server" /></td><td><asp:TextBox ID="txt_EmployeeName" runat="server" /></td></tr>
                        <tr><td><asp:Label ID="lbl_EmployeeCategory" runat="server" /></td><td><asp:DropDownList ID="drp_Category" runat="server" /></td></tr>
                        <tr><td><asp:Label ID="lbl_EmployeeDesignation" runat="server" /></td><td><asp:DropDownList ID="drp_Designation" runat="server" /></td></tr>
                        <tr><td>Location</td><td><asp:DropDownList ID="drp_Location" runat="server" /></td></tr>
                        <tr><td><asp:Label ID="lbl_EmploymentType" runat="server" /></td><td><asp:DropDownList ID="drp_EmploymentType" runat="server" /></td></tr>
                        <tr><td><asp:CheckBox ID="chk_IsFilterCompany" runat="server" /></td><td><asp:ListBox ID="lst_company" runat="server" SelectionMode="Multiple" onchange="document.getElementById('hdn_Companies').value=Array.from(this.selectedOptions).map(function(o){return o.value+',';}).join('');" /></td></tr>
                        <tr><td><asp:CheckBox ID="chk_IsFilterDepartment" runat="server" /></td><td><asp:ListBox ID="lst_Department" runat="server" SelectionMode="Multiple" onchange="document.getElementById('hdn_Departments').value=Array.from(this.selectedOptions).map(function(o){return o.value+',';}).join('');" /></td></tr>
                        <tr><td><asp:CheckBox ID="chk_IsFilterBranch" runat="server" Text="Filter Branch" /></td><td><asp:ListBox ID="lst_Branch" runat="server" SelectionMode="Multiple" onchange="document.getElementById('hdn_Branch').value=Array.from(this.selectedOptions).map(function(o){return o.value+',';}).join('');" /></td></tr>
                        <tr><td><asp:CheckBox ID="chk_IsFilterZones" runat="server" Text="Filter Zone" /></td><td><asp:ListBox ID="lst_Zones" runat="server" SelectionMode="Multiple" onchange="document.getElementById('hdn_Zone').value=Array.from(this.selectedOptions).map(function(o){return o.value+',';}).join('');" /></td></tr>
                        <tr><td colspan="2"><asp:CheckBox ID="chk_IsRecalculateAttendance" runat="server" Text="Recalculate Attendance" /></td></tr>
                        <tr><td>Format</td><td><asp:RadioButtonList ID="rbtn_ReportFormat" runat="server" RepeatDirection="Horizontal">
                            <asp:ListItem Text="PDF" Value="PDF" Selected="True" />
                            <asp:ListItem Text="Excel" Value="Excel" />
                        </asp:RadioButtonList></td></tr>
                    </table>
                    <asp:Button ID="btn_Generate" runat="server" Text="Generate" OnClick="btn_Generate_OnClick" />
                    <asp:Button ID="btn_Close" runat="server" Text="Close" OnClick="btn_Close_OnClick" />
                    <asp:Label ID="lbl_Message" runat="server" />
                </fieldset>
        <telerik:RadProgressArea ID="RadProgressArea1" runat="server" />
    </form>
</body>
</html>
