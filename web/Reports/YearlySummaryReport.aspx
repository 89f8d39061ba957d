<%@ Page Language="C#" AutoEventWireup="true" Inherits="Reports_YearlySummaryReport, Part010" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>Yearly Summary Report</title>
    <link href="../Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <telerik:RadFormDecorator ID="FormDecorator1" runat="server" />
        <telerik:RadScriptBlock ID="RadScriptBlock1" runat="server" />
        <telerik:RadProgressManager ID="RadProgressManager1" runat="server" />
        <telerik:RadWindow ID="LeaveOutDoorDialog" runat="server" Title="Yearly Summary Report" />
        <asp:HiddenField ID="hdn_Companies" runat="server" />
        <asp:HiddenField ID="hdn_Departments" runat="server" />
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <table>
                    <tr><td>From</td><td><asp:DropDownList ID="drp_FromMonth" runat="server" /> <asp:DropDownList ID="drp_FromYear" runat="server" /></td></tr>
                    <tr><td>To</td><td><asp:DropDownList ID="drp_Month" runat="server" /> <asp:DropDownList ID="drp_Year" runat="server" /></td></tr>
                    <tr><td>Group By</td><td><asp:DropDownList ID="drp_GroupBy" runat="server">
                        <asp:ListItem Text="Employee Wise" Value="Employee Wise" />
                        <asp:ListItem Text="Department Wise" Value="Department Wise" />
                        <asp:ListItem Text="Company Wise" Value="Company Wise" />
                    </asp:DropDownList></td></tr>
                    <tr><td colspan="2"><asp:CheckBox ID="chk_FilterEmployee" runat="server" /></td></tr>
                    <tr><td><asp:Label ID="lbl_EmployeeCode" runat="server" /></td><td><asp:TextBox ID="txt_EmployeeCode" runat="server" /> <asp:CheckBox ID="chk_IsExcat" runat="server" Text="Exact" /></td></tr>
                    <tr><td><asp:Label ID="lbl_EmployeeName" runat="server" /></td><td><asp:TextBox ID="txt_EmployeeName" runat="server" /></td></tr>
                    <tr><td><asp:Label ID="lbl_EmployeeCategory" runat="server" /></td><td><asp:DropDownList ID="drp_Category" runat="server" /></td></tr>
                    <tr><td><asp:Label ID="lbl_EmployeeDesignation" runat="server" /></td><td><asp:DropDownList ID="drp_Designation" runat="server" /></td></tr>
                    <tr><td><asp:Label ID="lbl_EmployeeLocation" runat="server" Text="Location" /></td><td><asp:DropDownList ID="drp_Location" runat="server" /></td></tr>
                    <tr><td><asp:Label ID="lbl_EmploymentType" runat="server" /></td><td><asp:DropDownList ID="drp_EmploymentType" runat="server" /></td></tr>
                    <tr><td colspan="2"><asp:CheckBox ID="chk_IsCustomFilter" runat="server" Text="Custom Filter" /></td></tr>
                    <tr><td><asp:Label ID="lbl_company" runat="server" Text="Company" /></td><td><telerik:RadComboBox ID="lst_company" runat="server" CheckBoxes="true" /></td></tr>
                    <tr><td><asp:Label ID="lbl_Department" runat="server" Text="Department" /></td><td><telerik:RadComboBox ID="lst_Department" runat="server" CheckBoxes="true" /></td></tr>
                </table>
                <asp:Button ID="btn_Generate" runat="server" Text="Generate" OnClick="btn_Generate_OnClick" />
                <telerik:RadButton ID="btn_Close" runat="server" Text="Close" OnClick="btn_Close_OnClick" />
                <asp:Label ID="lbl_Message" runat="server" />
            </ContentTemplate>
        </asp:UpdatePanel>
        <div id="RadProgess" runat="server">
            <telerik:RadProgressArea ID="RadProgressArea1" runat="server" />
        </div>
    </form>
</body>
</html>
