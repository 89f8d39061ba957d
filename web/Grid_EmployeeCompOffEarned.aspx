<%@ Page Language="C#" AutoEventWireup="true" Inherits="EmployeesEarnedCompOff, Part004" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Employees Earned Comp Off</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        From <asp:DropDownList ID="drp_FromMonth" runat="server" /> <asp:DropDownList ID="drp_FromYear" runat="server" />
        To <asp:DropDownList ID="drp_Month" runat="server" /> <asp:DropDownList ID="drp_Year" runat="server" />
        <asp:Button ID="btn_Filter" runat="server" Text="Filter" OnClick="btn_Filter_Click" />
        <asp:Button ID="btn_RemoveSelected" runat="server" Text="Remove Selected" OnClick="DeleteSelectedemployees_click" OnClientClick="return confirm('Remove the selected entries?');" />
        <telerik:RadGrid ID="Grid_EmployeeCompOffEarned" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="50"
            AllowMultiRowSelection="true" OnNeedDataSource="Grid_EmployeeCompOffEarned_NeedDataSource">
            <MasterTableView DataKeyNames="EmployeeCompOffRequestId">
                <Columns>
                    <telerik:GridClientSelectColumn UniqueName="SelectColumn" />
                    <telerik:GridBoundColumn DataField="EmployeeCompOffRequestId" UniqueName="EmployeeCompOffRequestId" HeaderText="Id" />
                    <telerik:GridBoundColumn DataField="EmployeeCode" UniqueName="EmployeeCode" HeaderText="Employee Code" />
                    <telerik:GridBoundColumn DataField="EmployeeName" UniqueName="EmployeeName" HeaderText="Employee Name" />
                    <telerik:GridBoundColumn DataField="WOP_HPDate" UniqueName="WOP_HPDate" HeaderText="Worked On" DataFormatString="{0:yyyy-MM-dd}" />
                    <telerik:GridBoundColumn DataField="LeaveStatus" UniqueName="LeaveStatus" HeaderText="Comp Off" />
                    <telerik:GridBoundColumn DataField="IsApproved" UniqueName="IsApproved" HeaderText="Approved" />
                    <telerik:GridBoundColumn DataField="Reason" UniqueName="Reason" HeaderText="Reason" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>
