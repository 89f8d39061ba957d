<%@ Page Language="C#" AutoEventWireup="true" Inherits="AssignEmployeesDeviceLogs, Part004" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Assign Employees Device Logs</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <table>
            <tr><td>Device</td><td><asp:DropDownList ID="drp_Device" runat="server" /></td></tr>
            <tr><td>Direction</td><td><asp:DropDownList ID="drp_Direction" runat="server"><asp:ListItem Text="in" /><asp:ListItem Text="out" /></asp:DropDownList></td></tr>
            <tr><td>From</td><td><telerik:RadDatePicker ID="dtp_FromDate" runat="server" /></td></tr>
            <tr><td>To</td><td><telerik:RadDatePicker ID="dtp_ToDate" runat="server" /></td></tr>
            <tr><td>Time</td><td><telerik:RadTimePicker ID="dtp_Time" runat="server" /></td></tr>
            <tr><td>Work Code</td><td><asp:TextBox ID="mtxt_Workcode" runat="server" Text="0" /></td></tr>
            <tr><td>Remarks</td><td><asp:TextBox ID="txt_Remarks" runat="server" /></td></tr>
        </table>
        <asp:Button ID="btn_AssignEmployeeManualEntry" runat="server" Text="Assign Employee Manual Entry" OnClick="btn_AssignEmployeeManualEntry_OnClick" />
        <telerik:RadGrid ID="Grid_Employee" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="500" AllowSorting="true" AllowCustomPaging="true"
            AllowMultiRowSelection="true" OnNeedDataSource="Grid_Employee_NeedDataSource" OnSortCommand="Grid_Employee_SortCommand">
            <MasterTableView DataKeyNames="EmployeeId,EmployeeCodeInDevice">
                <Columns>
                    <telerik:GridClientSelectColumn UniqueName="SelectColumn" />
                    <telerik:GridBoundColumn DataField="EmployeeId" UniqueName="EmployeeId" HeaderText="Id" />
                    <telerik:GridBoundColumn DataField="EmployeeCode" UniqueName="EmployeeCode" HeaderText="Employee Code" />
                    <telerik:GridBoundColumn DataField="EmployeeCodeInDevice" UniqueName="EmployeeCodeInDevice" HeaderText="Code In Device" />
                    <telerik:GridBoundColumn DataField="EmployeeName" UniqueName="EmployeeName" HeaderText="Employee Name" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>
