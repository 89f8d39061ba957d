<%@ Page Language="C#" AutoEventWireup="true" Inherits="Reports_ExportAttendanceLogsReport, Part010" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Export Attendance Logs</title>
    <link href="../Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <telerik:RadWindow ID="MonthlyDialog" runat="server" Title="Export Attendance Logs" />
        <fieldset>
            <legend>Export Attendance Logs</legend>
            <table>
                <tr><td>From Date</td><td><telerik:RadDatePicker ID="dtp_FromDate" runat="server" /></td></tr>
                <tr><td>To Date</td><td><telerik:RadDatePicker ID="dtp_ToDate" runat="server" /></td></tr>
                <tr><td colspan="2"><asp:CheckBox ID="chk_FilterEmployee" runat="server" Text="Filter Employee" /></td></tr>
                <tr><td>Employee Code</td><td><asp:TextBox ID="txt_EmployeeCode" runat="server" /> <asp:CheckBox ID="chk_IsExcat" runat="server" Text="Exact" /></td></tr>
                <tr><td>Employee Name</td><td><asp:TextBox ID="txt_EmployeeName" runat="server" /></td></tr>
                <tr><td>Category</td><td><asp:DropDownList ID="drp_Category" runat="server" /></td></tr>
                <tr><td>Designation</td><td><asp:DropDownList ID="drp_Designation" runat="server" /></td></tr>
                <tr><td>Location</td><td><asp:DropDownList ID="drp_Location" runat="server" /></td></tr>
                <tr><td>Employment Type</td><td><asp:DropDownList ID="drp_EmploymentType" runat="server" /></td></tr>
                <tr><td colspan="2"><asp:CheckBox ID="chk_IsCustomFilter" runat="server" Text="Custom Filter" /></td></tr>
                <tr><td>Company</td><td><telerik:RadComboBox ID="lst_company" runat="server" CheckBoxes="true" /></td></tr>
                <tr><td>Department</td><td><telerik:RadComboBox ID="lst_Department" runat="server" CheckBoxes="true" /></td></tr>
                <tr><td colspan="2"><asp:CheckBox ID="chk_IsShowHeader" runat="server" Text="Show Header" /> <asp:CheckBox ID="chk_IsRecalculateAttendance" runat="server" Text="Recalculate Attendance" /></td></tr>
                <tr><td>Attendance Date Format</td><td><asp:TextBox ID="txt_AttendanceDate" runat="server" /></td></tr>
                <tr><td>In Date Time Format</td><td><asp:TextBox ID="txt_InDateTimeFormat" runat="server" /></td></tr>
                <tr><td>Out Date Time Format</td><td><asp:TextBox ID="txt_OutDateTimeFormat" runat="server" /></td></tr>
                <tr><td>Sl No Start From</td><td><asp:TextBox ID="txt_SlNoStartFrom" runat="server" /></td></tr>
                <tr><td>File Extension</td><td><asp:TextBox ID="txt_FileExtension" runat="server" /></td></tr>
                <tr><td>Field Separator</td><td><telerik:RadComboBox ID="drp_Seprator" runat="server">
                    <Items>
                        <telerik:RadComboBoxItem Text="Comma" Value="Comma" />
                        <telerik:RadComboBoxItem Text="Tab" Value="Tab" />
                        <telerik:RadComboBoxItem Text="Space" Value="Space" />
                        <telerik:RadComboBoxItem Text="None" Value="None" />
                    </Items>
                </telerik:RadComboBox></td></tr>
            </table>
            <telerik:RadGrid ID="dg_SelectedFields" runat="server" AutoGenerateColumns="false" AllowMultiRowSelection="true"
                OnNeedDataSource="dg_SelectedFields_NeedDataSource" OnItemDataBound="dg_SelectedFields_ItemDataBound">
                <ClientSettings><Selecting AllowRowSelect="true" /></ClientSettings>
                <MasterTableView>
                    <Columns>
                        <telerik:GridTemplateColumn UniqueName="chk_Check" HeaderText="Export"><ItemTemplate><asp:CheckBox ID="chk_Transfer" runat="server" /></ItemTemplate></telerik:GridTemplateColumn>
                        <telerik:GridCheckBoxColumn DataField="chk_Check" UniqueName="chk_SelectField" HeaderText="Saved" />
                        <telerik:GridBoundColumn DataField="SequenceHeader" UniqueName="SequenceHeader" HeaderText="No" />
                        <telerik:GridBoundColumn DataField="ReportValue" UniqueName="ReportValue" HeaderText="Field" />
                        <telerik:GridTemplateColumn UniqueName="ReportHeader" HeaderText="Header"><ItemTemplate><telerik:RadTextBox ID="txt_ReportHeader" runat="server" Text='<%# Eval("ReportHeader") %>' /></ItemTemplate></telerik:GridTemplateColumn>
                    </Columns>
                </MasterTableView>
            </telerik:RadGrid>
            <asp:Button ID="btn_SaveFormat" runat="server" Text="Save Format" OnClick="btn_SaveFormat_Click" />
            <telerik:RadButton ID="btn_Close" runat="server" Text="Close" OnClick="btn_Close_OnClick" />
            <asp:Label ID="lbl_Message" runat="server" />
        </fieldset>
    </form>
</body>
</html>
