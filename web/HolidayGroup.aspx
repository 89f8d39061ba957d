<%@ Page Language="C#" AutoEventWireup="true" Inherits="HolidayGroup, Part003" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Holiday Group</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript">
        function ShowEditForm(id, rowIndex) { var w = $find("UserListDialog"); w.setUrl("AddEditHolidayGroupDetails.aspx?HolidayGroupId=" + id); w.show(); return false; }
        function ShowInsertForm() { return ShowEditForm(0, -1); }
        function refreshGrid() { window.location.href = window.location.href; }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server">
            <Windows>
                <telerik:RadWindow ID="UserListDialog" runat="server" ClientIDMode="Static" Title="Holiday Group" Modal="true" OnClientClose="refreshGrid" Width="700px" Height="500px" />
            </Windows>
        </telerik:RadWindowManager>
        <telerik:RadGrid ID="Grid_HolidayGroup" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="50"
            OnNeedDataSource="Grid_HolidayGroup_NeedDataSource" OnItemCreated="Grid_HolidayGroup_Created" OnDeleteCommand="Grid_HolidayGroup_OnDeleteCommand">
            <MasterTableView DataKeyNames="HolidayGroupId" CommandItemDisplay="Top">
                <CommandItemTemplate>
                    <asp:LinkButton ID="btnInitInsert" runat="server" Text="Add New Holiday Group" OnClientClick="return ShowInsertForm();" />
                </CommandItemTemplate>
                <Columns>
                    <telerik:GridTemplateColumn UniqueName="EditColumn" HeaderText="Edit">
                        <ItemTemplate><asp:HyperLink ID="EditLink" runat="server" Text="Edit" /></ItemTemplate>
                    </telerik:GridTemplateColumn>
                    <telerik:GridBoundColumn DataField="HolidayGroupCode" UniqueName="HolidayGroupCode" HeaderText="Holiday Group Code" />
                    <telerik:GridBoundColumn DataField="HolidayGroupName" UniqueName="HolidayGroupName" HeaderText="Holiday Group Name" />
                    <telerik:GridBoundColumn DataField="Description" UniqueName="Description" HeaderText="Description" />
                    <telerik:GridBoundColumn DataField="HolidayGroupId" UniqueName="HolidayGroupId" HeaderText="Holiday Group Id" />
                    <telerik:GridButtonColumn UniqueName="DeleteColumn" CommandName="Delete" ButtonType="ImageButton" ImageUrl="~/Images/Delete.png" Text="Remove" ConfirmText="Remove this Holiday Group?" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>
