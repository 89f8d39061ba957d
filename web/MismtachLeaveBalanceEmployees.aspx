<%@ Page Language="C#" AutoEventWireup="true" Inherits="MismtachLeaveBalanceEmployees, Part006" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Mismatch Leave Balance Employees</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        Leave Type <asp:DropDownList ID="drp_LeaveType" runat="server" /> Year <asp:DropDownList ID="drp_Year" runat="server" />
        <asp:Button ID="btn_Fetch" runat="server" Text="Show" OnClick="btn_Fetch_Click" />
        <asp:Button ID="btn_UpdateSelectedEmpLeaveBalance" runat="server" Text="Recalculate Selected" OnClick="btn_UpdateSelectedEmpLeaveBalance_Click" />
        <telerik:RadGrid ID="Grid_DeviceCommand" runat="server" AutoGenerateColumns="false" AllowMultiRowSelection="true"
            OnNeedDataSource="Grid_DeviceCommand_NeedDataSource">
            <MasterTableView DataKeyNames="EmployeeId">
                <Columns>
                    <telerik:GridClientSelectColumn UniqueName="SelectColumn" />
                    <telerik:GridBoundColumn DataField="EmployeeId" UniqueName="EmployeeId" HeaderText="Id" />
                    <telerik:GridBoundColumn DataField="EmployeeCode" UniqueName="EmployeeCode" HeaderText="Employee Code" />
                    <telerik:GridBoundColumn DataField="EmployeeName" UniqueName="EmployeeName" HeaderText="Employee Name" />
                    <telerik:GridBoundColumn DataField="LeaveTypeCode" UniqueName="LeaveTypeCode" HeaderText="Leave Type" />
                    <telerik:GridBoundColumn DataField="CurrentBalance" UniqueName="CurrentBalance" HeaderText="Current Balance" />
                    <telerik:GridBoundColumn DataField="BalanceAsperPolicy" UniqueName="BalanceAsperPolicy" HeaderText="Balance As Per Policy" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>
