<%@ Page Language="C#" AutoEventWireup="true" Inherits="ShiftRoster, Part006" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Shift Roster</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript">
        function ShowEditForm(id, rowIndex) { var w = $find("UserListDialog"); w.setUrl("AddEditShiftRoster.aspx?ShiftRotationMasterId=" + id); w.show(); return false; }
        function ShowInsertForm() { return ShowEditForm(0, -1); }
        function refreshGrid() { window.location.href = window.location.href; }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server">
            <Windows>
                <telerik:RadWindow ID="UserListDialog" runat="server" ClientIDMode="Static" Title="Shift Roster" Modal="true" OnClientClose="refreshGrid" Width="900px" Height="600px" />
            </Windows>
        </telerik:RadWindowManager>
        <telerik:RadGrid ID="Grid_EmployeeShiftRoster" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="50"
            OnNeedDataSource="Grid_EmployeeShiftRoster_NeedDataSource" OnItemCreated="Grid_EmployeeShiftRoster_ItemCreated" OnDeleteCommand="Grid_EmployeeShiftRoster_OnDeleteCommand">
            <MasterTableView DataKeyNames="ShiftRotationMasterId" CommandItemDisplay="Top">
                <CommandItemTemplate>
                    <asp:LinkButton ID="btnInitInsert" runat="server" Text="Add New Shift Roster" OnClientClick="return ShowInsertForm();" />
                </CommandItemTemplate>
                <Columns>
                    <telerik:GridTemplateColumn UniqueName="TemplateEditColumn" HeaderText="Edit">
                        <ItemTemplate><asp:HyperLink ID="EditLink" runat="server" Text="Edit" /></ItemTemplate>
                    </telerik:GridTemplateColumn>
                    <telerik:GridBoundColumn DataField="ShiftRotationMasterId" UniqueName="ShiftRotationMasterId" HeaderText="Id" />
                    <telerik:GridBoundColumn DataField="ShiftRotationMasterName" UniqueName="ShiftRotationMasterName" HeaderText="Roster Name" />
                    <telerik:GridBoundColumn DataField="SHIFTROTATIONTYPE" UniqueName="SHIFTROTATIONTYPE" HeaderText="Rotation Type" />
                    <telerik:GridButtonColumn UniqueName="DeleteColumn" CommandName="Delete" ButtonType="ImageButton" ImageUrl="~/Images/Delete.png" Text="Remove" ConfirmText="Remove this Shift Roster?" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>
