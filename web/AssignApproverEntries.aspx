<%@ Page Language="C#" AutoEventWireup="true" Inherits="AssignApproverEntries, Part004" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Assign Approver Entries</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <table>
            <tr><td>Work Flow Name</td><td><asp:TextBox ID="txt_WorkFlowName" runat="server" /></td></tr>
            <tr><td>Entity Type</td><td><asp:DropDownList ID="drp_EntityType" runat="server">
                <asp:ListItem Text="Leave" Value="Leave" /><asp:ListItem Text="Att Regularize" Value="AttRegularize" /><asp:ListItem Text="Out Door" Value="OD" /><asp:ListItem Text="Comp Off" Value="CompOff" />
            </asp:DropDownList></td></tr>
            <tr><td><asp:Label ID="lbl_Company" runat="server" Text="Company" /></td><td><asp:DropDownList ID="drp_Company" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lbl_Department" runat="server" Text="Department" /></td><td><asp:DropDownList ID="drp_Department" runat="server" /></td></tr>
            <tr><td>Location</td><td><asp:DropDownList ID="drp_Location" runat="server" /></td></tr>
        </table>
        <asp:Button ID="btn_AssignEmployeeShift" runat="server" Text="Assign" OnClick="btn_AssignEmployeeShift_OnClick" />
        <telerik:RadGrid ID="Grid_Employee" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="500" AllowSorting="true"
            AllowMultiRowSelection="true" OnNeedDataSource="Grid_Employee_NeedDataSource" OnSortCommand="Grid_Employee_SortCommand" OnItemCreated="RadGrid_ItemCreated">
            <MasterTableView DataKeyNames="EmployeeId">
                <Columns>
                    <telerik:GridClientSelectColumn UniqueName="SelectColumn" />
                    <telerik:GridBoundColumn DataField="EmployeeId" UniqueName="EmployeeId" HeaderText="Id" />
                    <telerik:GridBoundColumn DataField="EmployeeCode" UniqueName="EmployeeCode" HeaderText="Employee Code" />
                    <telerik:GridBoundColumn DataField="EmployeeName" UniqueName="EmployeeName" HeaderText="Employee Name" />
                    <telerik:GridBoundColumn DataField="CompanySName" UniqueName="CompanySName" HeaderText="Company" />
                    <telerik:GridBoundColumn DataField="DepartmentSName" UniqueName="DepartmentSName" HeaderText="Department" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>
