<%@ Page Language="C#" AutoEventWireup="true" Inherits="AssignEmployeeMultiShift, Part005" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Assign Employee Multi Shift</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        From <telerik:RadDatePicker ID="dtp_FromDate" runat="server" />
        To <telerik:RadDatePicker ID="dtp_ToDate" runat="server" />
        <table><tr>
            <td>Shift 1<br /><asp:DropDownList ID="drp_Shift1" runat="server" /></td>
            <td>Shift 2<br /><asp:DropDownList ID="drp_Shift2" runat="server" /></td>
            <td>Shift 3<br /><asp:DropDownList ID="drp_Shift3" runat="server" /></td>
            <td>Shift 4<br /><asp:DropDownList ID="drp_Shift4" runat="server" /></td>
            <td>Shift 5<br /><asp:DropDownList ID="drp_Shift5" runat="server" /></td>
            <td>Shift 6<br /><asp:DropDownList ID="drp_Shift6" runat="server" /></td>
            <td>Shift 7<br /><asp:DropDownList ID="drp_Shift7" runat="server" /></td>
            <td>Shift 8<br /><asp:DropDownList ID="drp_Shift8" runat="server" /></td>
            <td>Shift 9<br /><asp:DropDownList ID="drp_Shift9" runat="server" /></td>
        </tr></table>
        <asp:Button ID="btn_AssignEmployeeShift" runat="server" Text="Assign" OnClick="btn_AssignEmployeeShift_OnClick" />
        <telerik:RadGrid ID="Grid_Employee" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="500" AllowMultiRowSelection="true"
            OnNeedDataSource="Grid_Employee_NeedDataSource" OnItemCreated="RadGrid_ItemCreated" OnSortCommand="Grid_Employee_SortCommand">
            <MasterTableView DataKeyNames="EmployeeId">
                <Columns>
                    <telerik:GridClientSelectColumn UniqueName="ClientSelectColumn" />
                    <telerik:GridBoundColumn DataField="EmployeeCode" UniqueName="EmployeeCode" HeaderText="Employee Code" />
                    <telerik:GridBoundColumn DataField="EmployeeName" UniqueName="EmployeeName" HeaderText="Employee Name" />
                    <telerik:GridBoundColumn DataField="CompanySName" UniqueName="CompanySName" HeaderText="Company" />
                    <telerik:GridBoundColumn DataField="DepartmentSName" UniqueName="DepartmentSName" HeaderText="Department" />
                    <telerik:GridBoundColumn DataField="CategorySName" UniqueName="CategorySName" HeaderText="Category" />
                    <telerik:GridBoundColumn DataField="Designation" UniqueName="Designation" HeaderText="Designation" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>
