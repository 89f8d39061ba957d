<%@ Page Language="C#" AutoEventWireup="true" Inherits="Reports_ExportDeviceLogsReport, Part007" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>Export Device Logs</title>
    <link href="../Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <telerik:RadWindow ID="MonthlyDialog" runat="server" Title="Export Device Logs" />
        <asp:HiddenField ID="hdn_Companies" runat="server" />
        <asp:HiddenField ID="hdn_Departments" runat="server" />
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <fieldset>
                    <legend id="legend_MonthlyDialog" runat="server">Export Device Logs</legend>
                    <table>
                        <tr><td>File Name Format</td><td><telerik:RadComboBox ID="drp_FileFormat" runat="server">
                            <Items>
                                <telerik:RadComboBoxItem Text="yyyyMMddHHmmss" Value="yyyyMMddHHmmss" />
                                <telerik:RadComboBoxItem Text="ddMMyyyyHHmmss" Value="ddMMyyyyHHmmss" />
                            </Items>
                        </telerik:RadComboBox></td></tr>
                        <tr><td>File Prefix</td><td><asp:TextBox ID="txt_FilePrefixText" runat="server" Text="DeviceLogs_" /></td></tr>
                        <tr><td>File Extension</td><td><asp:TextBox ID="txt_FileExtension" runat="server" Text="csv" /></td></tr>
                        <tr><td>Field Separator</td><td><telerik:RadComboBox ID="drp_FieldSeprator" runat="server">
                            <Items>
                                <telerik:RadComboBoxItem Text="," Value="," />
                                <telerik:RadComboBoxItem Text="None" Value="None" />
                            </Items>
                        </telerik:RadComboBox></td></tr>
                        <tr><td><asp:Label ID="Literal_EmpCodePrefix" runat="server" Text="Employee Code Prefix" /></td><td><asp:DropDownList ID="drp_Prefix" runat="server">
                            <asp:ListItem Text="0" Value="0" />
                        </asp:DropDownList> <asp:TextBox ID="txt_Prefix" runat="server" /></td></tr>
                        <tr><td>From Date</td><td><telerik:RadDatePicker ID="dtp_FromDate" runat="server" /></td></tr>
                        <tr><td>To Date</td><td><telerik:RadDatePicker ID="dtp_ToDate" runat="server" /></td></tr>
                        <tr><td colspan="2"><asp:CheckBox ID="chk_FilterEmployee" runat="server" Text="Filter Employee" /></td></tr>
                        <tr><td><asp:Label ID="lbl_EmployeeCode" runat="server" Text="Employee Code" /></td><td><asp:TextBox ID="txt_EmployeeCode" runat="server" /> <asp:CheckBox ID="chk_IsExcat" runat="server" Text="Exact" /></td></tr>
                        <tr><td><asp:Label ID="lbl_EmployeeName" runat="server" Text="Employee Name" /></td><td><asp:TextBox ID="txt_EmployeeName" runat="server" /></td></tr>
                        <tr><td><asp:Label ID="lbl_EmployeeCategory" runat="server" Text="Category" /></td><td><asp:DropDownList ID="drp_Category" runat="server" /></td></tr>
                        <tr><td><asp:Label ID="lbl_EmployeeDesignation" runat="server" Text="Designation" /></td><td><asp:DropDownList ID="drp_Designation" runat="server" /></td></tr>
                        <tr><td><asp:Label ID="lbl_EmployeeLocation" runat="server" Text="Location" /></td><td><asp:DropDownList ID="drp_Location" runat="server" /></td></tr>
                        <tr><td><asp:Label ID="lbl_EmploymentType" runat="server" Text="Employment Type" /></td><td><asp:DropDownList ID="drp_EmploymentType" runat="server" /></td></tr>
                        <tr><td colspan="2"><asp:CheckBox ID="chk_IsCustomFilter" runat="server" Text="Custom Filter" /></td></tr>
                        <tr><td><asp:Label ID="lbl_company" runat="server" Text="Company" /></td><td><telerik:RadComboBox ID="lst_company" runat="server" CheckBoxes="true" /></td></tr>
                        <tr><td><asp:Label ID="lbl_Department" runat="server" Text="Department" /></td><td><telerik:RadComboBox ID="lst_Department" runat="server" CheckBoxes="true" /></td></tr>
                    </table>
                    <telerik:RadGrid ID="dg_SelectedFields" runat="server" AutoGenerateColumns="false" AllowMultiRowSelection="true"
                        OnNeedDataSource="dg_SelectedFields_NeedDataSource" OnItemDataBound="dg_SelectedFields_ItemDataBound">
                        <%-- the chosen rows (SelectedItems) are the fields exported: row selection posts them back --%>
                        <ClientSettings><Selecting AllowRowSelect="true" /></ClientSettings>
                        <MasterTableView>
                            <Columns>
                                <telerik:GridTemplateColumn UniqueName="chk_Check" HeaderText="Export"><ItemTemplate><asp:CheckBox ID="chk_Transfer" runat="server" /></ItemTemplate></telerik:GridTemplateColumn>
                                <telerik:GridCheckBoxColumn DataField="chk_Check" UniqueName="chk_SelectField" HeaderText="Saved" />
                                <telerik:GridBoundColumn DataField="ReportValue" UniqueName="ReportValue" HeaderText="Field" />
                                <telerik:GridTemplateColumn UniqueName="ReportHeader" HeaderText="Header"><ItemTemplate> <telerik:RadTextBox ID="txt_ReportHeader" runat="server" Text='<%# Eval("ReportHeader") %>' /></ItemTemplate></telerik:GridTemplateColumn>
                                <telerik:GridTemplateColumn UniqueName="Format" HeaderText="Format"><ItemTemplate> <telerik:RadTextBox ID="txt_Format" runat="server" Text='<%# Eval("Format") %>' /></ItemTemplate></telerik:GridTemplateColumn>
                                <telerik:GridTemplateColumn UniqueName="PrefixText" HeaderText="Prefix"><ItemTemplate> <telerik:RadTextBox ID="txt_PrefixText" runat="server" Text='<%# Eval("PrefixText") %>' /></ItemTemplate></telerik:GridTemplateColumn>
                            </Columns>
                        </MasterTableView>
                    </telerik:RadGrid>
                    <asp:Button ID="btn_Generate" runat="server" Text="Generate" OnClick="btn_Generate_OnClick" />
                    <telerik:RadButton ID="btn_Close" runat="server" Text="Close" OnClick="btn_Close_OnClick" />
                    <asp:Label ID="lbl_Message" runat="server" />
                </fieldset>
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
