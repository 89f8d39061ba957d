<%@ Page Language="C#" AutoEventWireup="true" Inherits="OverrideEmployeeLeaveBalance, Part004" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Override Employee Leave Balance</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <telerik:RadGrid ID="Grid_OverrideLeaveBalance" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="50"
            OnNeedDataSource="Grid_OverrideLeaveBalance_NeedDataSource" OnItemDataBound="Grid_OverrideLeaveBalance_ItemDataBound"
            OnUpdateCommand="Grid_OverrideLeaveBalance_UpdateCommand" OnDeleteCommand="Grid_OverrideLeaveBalance_OnDeleteCommand">
            <MasterTableView DataKeyNames="OveEmpLeavesBalanceId" CommandItemDisplay="Top">
                <CommandItemSettings AddNewRecordText="Add New Leave Balance" />
                <Columns>
                    <telerik:GridEditCommandColumn UniqueName="EditColumn" />
                    <telerik:GridBoundColumn DataField="OveEmpLeavesBalanceId" UniqueName="OveEmpLeavesBalanceId" HeaderText="Id" />
                    <telerik:GridBoundColumn DataField="EmployeeCode" UniqueName="EmployeeCode" HeaderText="Employee Code" />
                    <telerik:GridBoundColumn DataField="EmployeeName" UniqueName="EmployeeName" HeaderText="Employee Name" />
                    <telerik:GridBoundColumn DataField="LeaveTypeName" UniqueName="LeaveTypeName" HeaderText="Leave Type" />
                    <telerik:GridBoundColumn DataField="LeaveBalance" UniqueName="LeaveBalance" HeaderText="Leave Balance" />
                    <telerik:GridBoundColumn DataField="CreditedCycle" UniqueName="CreditedCycle" HeaderText="Credited Cycle" DataFormatString="{0:yyyy-MM}" />
                    <telerik:GridBoundColumn DataField="Remarks" UniqueName="Remarks" HeaderText="Remarks" />
                    <telerik:GridButtonColumn UniqueName="DeleteColumn" CommandName="Delete" ButtonType="ImageButton" ImageUrl="~/Images/Delete.png" Text="Remove" ConfirmText="Remove this leave balance?" />
                </Columns>
                <EditFormSettings EditFormType="Template">
                    <FormTemplate>
                        <table>
                            <tr><td>Employee</td><td><telerik:RadComboBox ID="drp_EmployeeDeviceCode" runat="server" /></td></tr>
                            <tr><td>Leave Type</td><td><asp:DropDownList ID="drp_LeaveType" runat="server" /></td></tr>
                            <tr><td>Leave Balance</td><td><telerik:RadNumericTextBox ID="txt_LeaveBalance" runat="server" /></td></tr>
                            <tr><td>Credited Cycle</td><td><telerik:RadMonthYearPicker ID="dtp_CreditedCycle" runat="server" /></td></tr>
                            <tr><td>Remarks</td><td><asp:TextBox ID="txt_Remarks" runat="server" /></td></tr>
                        </table>
                        <asp:Button ID="btn_Save" runat="server" Text="Save" CommandName="Update" />
                        <asp:Button ID="btn_Cancel" runat="server" Text="Cancel" CommandName="Cancel" CausesValidation="false" />
                    </FormTemplate>
                </EditFormSettings>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>
