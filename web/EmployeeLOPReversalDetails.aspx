<%@ Page Language="C#" AutoEventWireup="true" Inherits="EmployeeLOPReversalDetails, Part004" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Employee LOP Reversal Details</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        From <telerik:RadDatePicker ID="dtp_FromDate" runat="server" /> To <telerik:RadDatePicker ID="dtp_ToDate" runat="server" />
        <asp:Button ID="btn_Filter" runat="server" Text="Filter" OnClick="btn_Filter_OnClick" />
        <asp:Button ID="btn_RemoveSelected" runat="server" Text="Remove Selected" OnClick="DeleteSelectedemployees_click" OnClientClick="return confirm('Remove the selected entries?');" />
        <telerik:RadGrid ID="Grid_EmployeeLOPReversalDetails" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="50"
            AllowMultiRowSelection="true" OnNeedDataSource="Grid_EmployeeLOPReversalDetails_NeedDataSource" OnItemCreated="RadGrid_ItemCreated"
            OnItemCommand="Grid_EmployeeAttRegularize_OnItemCommand" OnDeleteCommand="Grid_EmployeeAttRegularize_OnDeleteCommand">
            <MasterTableView DataKeyNames="EmployeeLOPReversalId" CommandItemDisplay="Top">
                <CommandItemSettings ShowAddNewRecordButton="false" ShowExportToExcelButton="true" />
                <Columns>
                    <telerik:GridClientSelectColumn UniqueName="SelectColumn" />
                    <telerik:GridBoundColumn DataField="EmployeeLOPReversalId" UniqueName="EmployeeLOPReversalId" HeaderText="Id" />
                    <telerik:GridBoundColumn DataField="EmployeeCode" UniqueName="EmployeeCode" HeaderText="Employee Code" />
                    <telerik:GridBoundColumn DataField="EmployeeName" UniqueName="EmployeeName" HeaderText="Employee Name" />
                    <telerik:GridBoundColumn DataField="AttendanceDate" UniqueName="AttendanceDate" HeaderText="Attendance Date" />
                    <telerik:GridButtonColumn UniqueName="DeleteColumn" CommandName="Delete" ButtonType="ImageButton" ImageUrl="~/Images/Delete.png" Text="Remove" ConfirmText="Remove this entry?" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>
