<%@ Page Language="C#" AutoEventWireup="true" Inherits="Reports_ClientCustomiseDailyAttendanceReport, Part010" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Client Customise Daily Attendance Report</title>
    <link href="../Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadProgressManager ID="RadProgressManager1" runat="server" />
        <telerik:RadWindow ID="DailyDialog" runat="server" />
        <asp:HiddenField ID="hdn_Companies" runat="server" />
        <asp:HiddenField ID="hdn_Departments" runat="server" />
        <fieldset>
            <legend id="legend_DailyDialog" runat="server">Daily Indiviual Attendance</legend>
            <table>
                <tr><td>From Date</td><td><telerik:RadDatePicker ID="dtp_FromDate" runat="server" /></td></tr>
                <tr><td>To Date</td><td><telerik:RadDatePicker ID="dtp_ToDate" runat="server" /></td></tr>
                <tr><td>Report</td><td><asp:DropDownList ID="drp_ReportType" runat="server">
                    <asp:ListItem Text="Daily Indiviual Attendance" Value="Daily Indiviual Attendance" />
                </asp:DropDownList></td></tr>
                <tr><td colspan="2"><asp:CheckBox ID="chk_FilterEmployee" runat="server" /> <asp:LinkButton ID="lnk_SelectMultipleEmployee" runat="server" Text="Select Employees" OnClick="lnk_SelectMultipleEmployee_OnClick" /></td></tr>
                <tr><td><asp:Label ID="lbl_EmployeeCode" runat="server" /></td><td><asp:TextBox ID="txt_EmployeeCode" runat="server" /> <asp:CheckBox ID="chk_IsExcat" runat="server" Text="Exact" /></td></tr>
                <tr><td><asp:Label ID="lbl_EmployeeName" runat="server" /></td><td><asp:TextBox ID="txt_EmployeeName" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lbl_EmployeeCategory" runat="server" /></td><td><asp:DropDownList ID="drp_Category" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lbl_EmployeeDesignation" runat="server" /></td><td><asp:DropDownList ID="drp_Designation" runat="server" /></td></tr>
                <tr><td>Location</td><td><asp:DropDownList ID="drp_Location" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lbl_EmploymentType" runat="server" /></td><td><asp:DropDownList ID="drp_EmploymentType" runat="server" /></td></tr>
                <tr><td><asp:CheckBox ID="chk_IsFilterCompany" runat="server" /></td><td><asp:ListBox ID="lst_company" runat="server" SelectionMode="Multiple" onchange="pick(this,'hdn_Companies')" /></td></tr>
                <tr><td><asp:CheckBox ID="chk_IsFilterDepartment" runat="server" /></td><td><asp:ListBox ID="lst_Department" runat="server" SelectionMode="Multiple" onchange="pick(this,'hdn_Departments')" /></td></tr>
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
        <telerik:RadProgressArea ID="RadProgressArea1" runat="server" />
        <script type="text/javascript">
            // The chosen companies/departments go to the hidden field as "id,id," (the list the code reads).
            function pick(list, field) {
                var ids = "";
                for (var i = 0; i < list.options.length; i++) if (list.options[i].selected) ids += list.options[i].value + ",";
                document.getElementById(field).value = ids;
            }
        </script>
    </form>
</body>
</html>
