<%@ Page Language="C#" AutoEventWireup="true" Inherits="Reports_MultiWeekReport, Part010" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Multi Week Report</title>
    <link href="../Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <telerik:RadProgressManager ID="RadProgressManager1" runat="server" />
        <telerik:RadWindow ID="MonthlyDialog" runat="server" Title="Multi Week Report" />
        <asp:HiddenField ID="hdn_Companies" runat="server" />
        <asp:HiddenField ID="hdn_Departments" runat="server" />
        <asp:HiddenField ID="hdn_Zones" runat="server" />
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <fieldset>
                    <legend id="legend_MonthlyDialog" runat="server">Multi Week Report</legend>
                    <table>
                        <tr><td>From Date</td><td><telerik:RadDatePicker ID="dtp_FromDate" runat="server" /></td></tr>
                        <tr><td>To Date</td><td><telerik:RadDatePicker ID="dtp_ToDate" runat="server" /></td></tr>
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
                    </table>
                    <asp:Button ID="btn_Generate" runat="server" Text="Generate" OnClick="btn_Generate_Click" />
                    <telerik:RadButton ID="btn_Close" runat="server" Text="Close" OnClick="btn_Close_Click" />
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
