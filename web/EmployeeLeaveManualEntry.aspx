<%@ Page Language="C#" AutoEventWireup="true" Inherits="eTimeMate_Library.ML_Movement.EmployeeLeaveManualEntry, Part004" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Employee Leave Manual Entry</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        From <telerik:RadDatePicker ID="dtp_FromDate" runat="server" /> To <telerik:RadDatePicker ID="dtp_ToDate" runat="server" />
        <asp:Label ID="lbl_EmployeeCode" runat="server" AssociatedControlID="txt_EmployeeCode" /> <asp:TextBox ID="txt_EmployeeCode" runat="server" />
        <asp:Label ID="lbl_EmployeeName" runat="server" AssociatedControlID="txt_EmployeeName" /> <asp:TextBox ID="txt_EmployeeName" runat="server" />
        <asp:Button ID="btn_Filter" runat="server" Text="Filter" OnClick="btn_Filter_OnClick" />
        <asp:Button ID="btn_RemoveSelected" runat="server" Text="Remove Selected" OnClick="DeleteSelectedemployees_click" OnClientClick="return confirm('Remove the selected entries?');" />
        <telerik:RadGrid ID="Grid_EmployeeLeaveManualEntry" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="50"
            AllowMultiRowSelection="true" OnNeedDataSource="Grid_EmployeeLeaveManualEntry_NeedDataSource" OnItemCreated="RadGrid_ItemCreated">
            <MasterTableView DataKeyNames="EmployeeLeaveManualEntryId">
                <Columns>
                    <telerik:GridClientSelectColumn UniqueName="SelectColumn" />
                    <telerik:GridBoundColumn DataField="EmployeeLeaveManualEntryId" UniqueName="EmployeeLeaveManualEntryId" HeaderText="Id" />
                    <telerik:GridBoundColumn DataField="EmployeeCode" UniqueName="EmployeeCode" HeaderText="Employee Code" />
                    <telerik:GridBoundColumn DataField="EmployeeName" UniqueName="EmployeeName" HeaderText="Employee Name" />
                    <telerik:GridBoundColumn DataField="LeaveTypeName" UniqueName="LeaveTypeName" HeaderText="Leave Type" />
                    <telerik:GridBoundColumn DataField="Credited" UniqueName="Credited" HeaderText="Credited" />
                    <telerik:GridBoundColumn DataField="CreditedDate" UniqueName="CreditedDate" HeaderText="Credited Date" DataFormatString="{0:yyyy-MM-dd HH:mm}" />
                    <telerik:GridBoundColumn DataField="Remarks" UniqueName="Remarks" HeaderText="Remarks" />
                    <telerik:GridBoundColumn DataField="EmployeeId" UniqueName="EmployeeId" Display="false" />
                    <telerik:GridBoundColumn DataField="LeaveTypeId" UniqueName="LeaveTypeId" Display="false" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>
