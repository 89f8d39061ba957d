<%@ Page Language="C#" AutoEventWireup="true" Inherits="EmployeesRestrictedHolidayEntry, Part006" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Employees Restricted Holiday Entry</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript">
        function ShowInsertForm() { var w = $find("AssignEmployeeRestrictedHoliday"); w.show(); return false; }
        function refreshGrid() { window.location.href = window.location.href; }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server">
            <Windows>
                <telerik:RadWindow ID="AssignEmployeeRestrictedHoliday" runat="server" ClientIDMode="Static" Title="Assign Employee Restricted Holiday" Modal="true" OnClientClose="refreshGrid" />
            </Windows>
        </telerik:RadWindowManager>
        <telerik:RadGrid ID="Grid_EmployeeLeaveEntry" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="50"
            OnNeedDataSource="Grid_EmployeeLeaveEntry_NeedDataSource" OnItemDataBound="Grid_EmployeeLeaveEntry_ItemDataBound"
            OnUpdateCommand="Grid_EmployeeLeaveEntry_UpdateCommand" OnDeleteCommand="Grid_EmployeeLeaveEntry_OnDeleteCommand" OnItemCreated="RadGrid_ItemCreated">
            <MasterTableView DataKeyNames="EmployeeLeaveEntryId" CommandItemDisplay="Top">
                <CommandItemTemplate>
                    <asp:LinkButton ID="btnInitInsert" runat="server" Text="Assign Employee Restricted Holiday" OnClientClick="return ShowInsertForm();" />
                </CommandItemTemplate>
                <Columns>
                    <telerik:GridEditCommandColumn UniqueName="EditColumn" />
                    <telerik:GridBoundColumn DataField="EmployeeLeaveEntryId" UniqueName="EmployeeLeaveEntryId" HeaderText="Id" />
                    <telerik:GridBoundColumn DataField="EmployeeCode" UniqueName="EmployeeCode" HeaderText="Employee Code" />
                    <telerik:GridBoundColumn DataField="EmployeeName" UniqueName="EmployeeName" HeaderText="Employee Name" />
                    <telerik:GridBoundColumn DataField="LeaveDate" UniqueName="LeaveDate" HeaderText="Holiday Date" DataFormatString="{0:yyyy-MM-dd}" />
                    <telerik:GridBoundColumn DataField="Remarks" UniqueName="Remarks" HeaderText="Remarks" />
                    <telerik:GridButtonColumn UniqueName="DeleteColumn" CommandName="Delete" ButtonType="ImageButton" ImageUrl="~/Images/Delete.png" Text="Remove" ConfirmText="Remove this restricted holiday entry?" />
                </Columns>
                <EditFormSettings EditFormType="Template">
                    <FormTemplate>
                        <fieldset>
                            <legend id="legend_title" runat="server">Employee Restricted Holiday</legend>
                            <table>
                                <tr><td>Employee</td><td><asp:TextBox ID="txt_EmployeeName" runat="server" ReadOnly="true" /> <asp:Label ID="lbl_EmployeeId" runat="server" style="display:none" /></td></tr>
                                <tr><td>Holiday</td><td><asp:DropDownList ID="drp_Holiday" runat="server" /></td></tr>
                                <tr><td>Approved</td><td><asp:CheckBox ID="chk_IsApproved" runat="server" /></td></tr>
                                <tr><td>Approved By</td><td><asp:TextBox ID="txt_ApprovedBy" runat="server" /></td></tr>
                                <tr><td>Remarks</td><td><asp:TextBox ID="txt_Remarks" runat="server" /></td></tr>
                            </table>
                        </fieldset>
                        <asp:Button ID="btn_Save" runat="server" Text="Save" CommandName="Update" />
                        <asp:Button ID="btn_Cancel" runat="server" Text="Cancel" CommandName="Cancel" CausesValidation="false" />
                    </FormTemplate>
                </EditFormSettings>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>
