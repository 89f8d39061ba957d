<%@ Page Language="C#" AutoEventWireup="true" Inherits="MultiShiftShiftGroup, Part009" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Multi Shift Groups</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript">
        function ShowEditForm(id, rowIndex) { var w = $find("MultiShiftGroupDialog"); w.setUrl("AddEditMultiShiftGroup.aspx?MultiShiftGroupId=" + id); w.show(); return false; }
        function ShowInsertForm() { return ShowEditForm(0, -1); }
        function refreshGrid() { window.location.href = window.location.href; }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server">
            <Windows>
                <telerik:RadWindow ID="MultiShiftGroupDialog" runat="server" ClientIDMode="Static" Title="Multi Shift Group" Modal="true" OnClientClose="refreshGrid" Width="700px" Height="500px" />
            </Windows>
        </telerik:RadWindowManager>
        <telerik:RadGrid ID="Grid_EmployeeShiftGroup" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="50"
            OnNeedDataSource="Grid_EmployeeShiftGroup_NeedDataSource" OnItemCreated="Grid_EmployeeShiftGroup_ItemCreated" OnDeleteCommand="Grid_EmployeeShiftGroup_OnDeleteCommand">
            <MasterTableView DataKeyNames="MultiShiftGroupId" CommandItemDisplay="Top">
                <CommandItemTemplate>
                    <asp:LinkButton ID="btnInitInsert" runat="server" Text="Add New Multi Shift Group" OnClientClick="return ShowInsertForm();" />
                </CommandItemTemplate>
                <Columns>
                    <telerik:GridTemplateColumn UniqueName="EditColumn" HeaderText="Edit">
                        <ItemTemplate><asp:HyperLink ID="EditLink" runat="server" Text="Edit" /></ItemTemplate>
                    </telerik:GridTemplateColumn>
                    <telerik:GridBoundColumn DataField="MultiShiftGroupId" UniqueName="MultiShiftGroupId" HeaderText="Id" />
                    <telerik:GridBoundColumn DataField="MultiShiftGroupSName" UniqueName="MultiShiftGroupSName" HeaderText="Short Name" />
                    <telerik:GridBoundColumn DataField="MultiShiftGroupFName" UniqueName="MultiShiftGroupFName" HeaderText="Name" />
                    <telerik:GridButtonColumn UniqueName="DeleteColumn" CommandName="Delete" ButtonType="ImageButton" ImageUrl="~/Images/Delete.png" Text="Remove" ConfirmText="Remove this group?" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>
