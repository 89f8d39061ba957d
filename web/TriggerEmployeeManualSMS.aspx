<%@ Page Language="C#" AutoEventWireup="true" Inherits="TriggerEmployeeManualSMS, Part009" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Trigger Employee Manual SMS</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadAjaxManager ID="RadAjaxManager1" runat="server" />
        <telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        From <telerik:RadDatePicker ID="dtp_FromDate" runat="server" /> To <telerik:RadDatePicker ID="dtp_ToDate" runat="server" /><br />
        <asp:CheckBox ID="chk_FirstIn" runat="server" Text="First In" />
        <asp:CheckBox ID="chk_LastOut" runat="server" Text="Last Out" />
        <asp:CheckBox ID="chk_AllInOut" runat="server" Text="All In Out" />
        <asp:CheckBox ID="chk_NoPunch" runat="server" Text="No Punch" />
        <asp:CheckBox ID="chk_Present" runat="server" Text="Present" />
        <asp:CheckBox ID="chk_Absent" runat="server" Text="Absent" />
        <asp:CheckBox ID="chk_Manual" runat="server" Text="Manual" /><br />
        Manual SMS <asp:TextBox ID="txt_ManualSMS" runat="server" TextMode="MultiLine" />
        <asp:TextBox ID="Tex_Note" runat="server" ReadOnly="true" />
        <asp:Button ID="btn_SendSMS" runat="server" Text="Send SMS" OnClick="btn_SendSMS_OnClick" />
        <telerik:RadGrid ID="Grid_Employee" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="500" AllowMultiRowSelection="true"
            OnNeedDataSource="Grid_Employee_NeedDataSource" OnItemCreated="RadGrid_ItemCreated">
            <ClientSettings><Selecting AllowRowSelect="true" /></ClientSettings>
            <MasterTableView DataKeyNames="EmployeeId">
                <Columns>
                    <telerik:GridClientSelectColumn UniqueName="SelectColumn" />
                    <telerik:GridBoundColumn DataField="EmployeeId" UniqueName="EmployeeId" HeaderText="Id" />
                    <telerik:GridBoundColumn DataField="EmployeeCode" UniqueName="EmployeeCode" HeaderText="Employee Code" />
                    <telerik:GridBoundColumn DataField="EmployeeName" UniqueName="EmployeeName" HeaderText="Employee Name" />
                    <telerik:GridBoundColumn DataField="CompanySName" UniqueName="CompanySName" HeaderText="Company" />
                    <telerik:GridBoundColumn DataField="DepartmentSName" UniqueName="DepartmentSName" HeaderText="Department" />
                    <telerik:GridBoundColumn DataField="ContactNo" UniqueName="ContactNo" HeaderText="Contact No" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>
