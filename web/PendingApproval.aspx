<%@ Page Language="C#" AutoEventWireup="true" Inherits="PendingApproval, Part005" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Pending Approval</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <telerik:RadAjaxManager ID="RadAjaxManager1" runat="server" />
        <telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel1" runat="server" />
        From <telerik:RadDatePicker ID="dtp_FromDate" runat="server" />
        To <telerik:RadDatePicker ID="dtp_ToDate" runat="server" />
        <asp:Label ID="Label3" runat="server" Text="Employee Code" /> <asp:TextBox ID="txt_EmpCode" runat="server" />
        <asp:Label ID="Label4" runat="server" Text="Employee Name" /> <asp:TextBox ID="txt_Name" runat="server" />
        <asp:Label ID="lbl_Company" runat="server" Text="Company" /> <asp:DropDownList ID="drp_Company" runat="server" />
        <asp:Label ID="lbl_Department" runat="server" Text="Department" /> <asp:DropDownList ID="drp_Department" runat="server" />
        <asp:Label ID="Label1" runat="server" Text="Location" /> <asp:DropDownList ID="drp_Location" runat="server" />
        <telerik:RadButton ID="btn_Filter" runat="server" Text="Filter" OnClick="btn_Filter_Click" />
        <telerik:RadButton ID="btn_ExportToExcel" runat="server" Text="Export" OnClick="btn_ExportToExcel_Click" />
        <asp:Button ID="btn_Approve" runat="server" Text="Approve" OnClick="btn_Approve_Click" />
        <asp:Button ID="btn_Decline" runat="server" Text="Decline" OnClick="btn_Decline_Click" />
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
        <telerik:RadGrid ID="Grid_PendingApproval" runat="server" AutoGenerateColumns="false" AllowPaging="true" AllowCustomPaging="true" PageSize="500" AllowMultiRowSelection="true"
            OnNeedDataSource="Grid_PendingApproval_NeedDataSource" OnPageIndexChanged="Grid_PendingApproval_PageIndexChanged">
            <MasterTableView>
                <Columns>
                    <telerik:GridClientSelectColumn UniqueName="ClientSelectColumn" />
                    <telerik:GridBoundColumn DataField="Id" UniqueName="Id" HeaderText="Id" />
                    <telerik:GridBoundColumn DataField="ApplicationType" UniqueName="ApplicationType" HeaderText="ApplicationType" />
                    <telerik:GridBoundColumn DataField="EmployeeId" UniqueName="EmployeeId" HeaderText="EmployeeId" />
                    <telerik:GridBoundColumn DataField="EmployeeCode" UniqueName="EmployeeCode" HeaderText="EmployeeCode" />
                    <telerik:GridBoundColumn DataField="EmployeeName" UniqueName="EmployeeName" HeaderText="EmployeeName" />
                    <telerik:GridBoundColumn DataField="StrFromDate" UniqueName="StrFromDate" HeaderText="StrFromDate" />
                    <telerik:GridBoundColumn DataField="StrToDate" UniqueName="StrToDate" HeaderText="StrToDate" />
                    <telerik:GridBoundColumn DataField="ApplicableSession" UniqueName="ApplicableSession" HeaderText="ApplicableSession" />
                    <telerik:GridBoundColumn DataField="Begintime" UniqueName="Begintime" HeaderText="Begintime" />
                    <telerik:GridBoundColumn DataField="EndTime" UniqueName="EndTime" HeaderText="EndTime" />
                    <telerik:GridBoundColumn DataField="LeaveTypeId" UniqueName="LeaveTypeId" HeaderText="LeaveTypeId" />
                    <telerik:GridBoundColumn DataField="OutDoorType" UniqueName="OutDoorType" HeaderText="OutDoorType" />
                    <telerik:GridBoundColumn DataField="LeaveStatus" UniqueName="LeaveStatus" HeaderText="LeaveStatus" />
                    <telerik:GridBoundColumn DataField="LeaveAppliedBy" UniqueName="LeaveAppliedBy" HeaderText="LeaveAppliedBy" />
                    <telerik:GridBoundColumn DataField="AppliedDate" UniqueName="AppliedDate" HeaderText="AppliedDate" />
                    <telerik:GridBoundColumn DataField="Remarks" UniqueName="Remarks" HeaderText="Remarks" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
