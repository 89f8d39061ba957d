<%@ Page Language="C#" AutoEventWireup="true" Inherits="Reports_MonthlyAttendanceReport, Part007" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Monthly Attendance Report</title>
    <link href="../Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <telerik:RadProgressManager ID="RadProgressManager1" runat="server" />
        <telerik:RadWindow ID="MonthlyDialog" runat="server" Title="Monthly Attendance Report" />
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <fieldset>
                    <legend id="legend_MonthlyDialog" runat="server">Monthly Attendance Report</legend>
                    <table>
                        <tr><td>From Date</td><td><telerik:RadDatePicker ID="dtp_FromDate" runat="server" /></td></tr>
                        <tr><td>To Date</td><td><telerik:RadDatePicker ID="dtp_ToDate" runat="server" /></td></tr>
                        <tr><td>Report</td><td><telerik:RadComboBox ID="drp_ReportType" runat="server">
                            <Items>
                                <telerik:RadComboBoxItem Text="Basic Report" Value="Basic Report" />
                                <telerik:RadComboBoxItem Text="Detailed Report" Value="Detailed Report" />
                                <telerik:RadComboBoxItem Text="Summary Report" Value="Summary Report" />
                                <telerik:RadComboBoxItem Text="Monthly Matrix Report" Value="Monthly Matrix Report" />
                                <telerik:RadComboBoxItem Text="CSV Export" Value="CSV Export" />
                            </Items>
                        </telerik:RadComboBox></td></tr>
                        <tr><td>Group By</td><td><asp:DropDownList ID="drp_GroupBy" runat="server" /></td></tr>
                        <tr><td>Prefix</td><td><telerik:RadComboBox ID="drp_Prefix" runat="server" /> <asp:TextBox ID="txt_Prefix" runat="server" /></td></tr>
                        <tr><td>Sort By</td><td><asp:DropDownList ID="drp_SortBy" runat="server">
                            <asp:ListItem Text="Employee Code" Value="Employee Code" />
                            <asp:ListItem Text="Employee Name" Value="Employee Name" />
                        </asp:DropDownList></td></tr>
                        <tr><td colspan="2"><asp:CheckBox ID="chk_FilterEmployee" runat="server" /></td></tr>
                        <tr><td><asp:Label ID="lbl_EmployeeCode" runat="server" /></td><td><asp:TextBox ID="txt_EmployeeCode" runat="server" /> <asp:CheckBox ID="chk_IsExcat" runat="server" Text="Exact" /></td></tr>
                        <tr><td><asp:Label ID="lbl_EmployeeName" runat="server" /></td><td><asp:TextBox ID="txt_EmployeeName" runat="server" /></td></tr>
                        <tr><td><asp:Label ID="lbl_EmployeeCategory" runat="server" /></td><td><asp:DropDownList ID="drp_Category" runat="server" /></td></tr>
                        <tr><td><asp:Label ID="lbl_EmployeeDesignation" runat="server" /></td><td><asp:DropDownList ID="drp_Designation" runat="server" /></td></tr>
                        <tr><td><asp:Label ID="lbl_EmployeeLocation" runat="server" Text="Location" /></td><td><asp:DropDownList ID="drp_Location" runat="server" /></td></tr>
                        <tr><td><asp:Label ID="lbl_EmploymentType" runat="server" /></td><td><telerik:RadComboBox ID="drp_EmploymentType" runat="server" CheckBoxes="true" /></td></tr>
                        <tr><td colspan="2"><asp:CheckBox ID="chk_CustomFilter" runat="server" Text="Custom Filter" /></td></tr>
                        <tr><td><asp:Label ID="lbl_company" runat="server" Text="Company" /></td><td><telerik:RadComboBox ID="lst_company" runat="server" CheckBoxes="true" /></td></tr>
                        <tr><td><asp:Label ID="lbl_Department" runat="server" Text="Department" /></td><td><telerik:RadComboBox ID="lst_Department" runat="server" CheckBoxes="true" /></td></tr>
                        <tr><td><asp:Label ID="lbl_Zone" runat="server" Text="Zone" /></td><td><telerik:RadComboBox ID="lst_Zone" runat="server" CheckBoxes="true" /></td></tr>
                        <tr><td colspan="2"><asp:CheckBox ID="chk_IsRecalculateAttendance" runat="server" Text="Recalculate Attendance" /></td></tr>
                        <tr><td>Format</td><td><asp:RadioButtonList ID="rbtn_ReportFormat" runat="server" RepeatDirection="Horizontal">
                            <asp:ListItem Text="PDF" Value="PDF" Selected="True" />
                            <asp:ListItem Text="Excel" Value="Excel" />
                        </asp:RadioButtonList></td></tr>
                    </table>
                    <asp:Button ID="btn_Generate" runat="server" Text="Generate" OnClick="btn_Generate_OnClick" />
                    <telerik:RadButton ID="btn_Close" runat="server" Text="Close" OnClick="btn_Close_OnClick" />
                    <asp:Label ID="lbl_Message" runat="server" />
                </fieldset>
            </ContentTemplate>
        </asp:UpdatePanel>
        <div id="RadProgess" runat="server">
            <telerik:RadProgressArea ID="RadProgressArea1" runat="server" />
        </div>
    </form>
</body>
</html>
