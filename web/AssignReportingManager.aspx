<%@ Page Language="C#" AutoEventWireup="true" Inherits="AssignReportingManager, Part012" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Assign Reporting Manager</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <asp:Label ID="lbl_Employeecods" runat="server" />
        <asp:DropDownList ID="drp_SystemUser" runat="server" Visible="false" />
        <telerik:RadGrid ID="Grid_Employee" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="500" AllowMultiRowSelection="true"
            OnNeedDataSource="Grid_Employee_NeedDataSource" OnItemCreated="RadGrid_ItemCreated">
            <ClientSettings>
                <Selecting AllowRowSelect="true" />
            </ClientSettings>
            <MasterTableView DataKeyNames="EmployeeId" ClientDataKeyNames="EmployeeId">
                <Columns>
                    <telerik:GridClientSelectColumn UniqueName="SelectColumn" />
                    <telerik:GridBoundColumn DataField="EmployeeCode" UniqueName="EmployeeCode" HeaderText="Employee Code" />
                    <telerik:GridBoundColumn DataField="EmployeeName" UniqueName="EmployeeName" HeaderText="Employee Name" />
                    <telerik:GridBoundColumn DataField="DepartmentSName" UniqueName="DepartmentSName" HeaderText="Department" />
                    <telerik:GridBoundColumn DataField="EmployeeId" UniqueName="EmployeeId" HeaderText="Id" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
        <asp:Button ID="btn_AssignReportingManager" runat="server" Text="Assign Reporting Manager" OnClick="btn_AssignReportingManager_OnClick" />
    </form>
</body>
</html>
