<%@ Page Language="C#" AutoEventWireup="true" Inherits="ZoneMaster, Part006" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Zones</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript">
        function ShowEditForm(id, rowIndex) { var w = $find("UserListDialog"); w.setUrl("AddEditZoneDetails.aspx?ZoneId=" + id); w.show(); return false; }
        function ShowInsertForm() { return ShowEditForm(0, -1); }
        function refreshGrid() { window.location.href = window.location.href; }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server">
            <Windows>
                <telerik:RadWindow ID="UserListDialog" runat="server" ClientIDMode="Static" Title="Zone" Modal="true" OnClientClose="refreshGrid" Width="600px" Height="400px" />
            </Windows>
        </telerik:RadWindowManager>
        <telerik:RadGrid ID="Grid_Zone" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="50"
            OnNeedDataSource="Grid_Zone_NeedDataSource" OnItemCreated="Grid_Zone_ItemCreated" OnDeleteCommand="Grid_Zone_DeleteCommand">
            <MasterTableView DataKeyNames="ZoneId" CommandItemDisplay="Top">
                <CommandItemTemplate>
                    <asp:LinkButton ID="btnInitInsert" runat="server" Text="Add New Zone" OnClientClick="return ShowInsertForm();" />
                </CommandItemTemplate>
                <Columns>
                    <telerik:GridTemplateColumn UniqueName="EditColumn" HeaderText="Edit">
                        <ItemTemplate><asp:HyperLink ID="EditLink" runat="server" Text="Edit" /></ItemTemplate>
                    </telerik:GridTemplateColumn>
                    <telerik:GridBoundColumn DataField="ZoneId" UniqueName="ZoneId" HeaderText="Id" />
                    <telerik:GridBoundColumn DataField="ZoneCode" UniqueName="ZoneCode" HeaderText="Zone Code" />
                    <telerik:GridBoundColumn DataField="ZoneName" UniqueName="ZoneName" HeaderText="Zone Name" />
                    <telerik:GridBoundColumn DataField="ZoneDescription" UniqueName="ZoneDescription" HeaderText="Description" />
                    <telerik:GridButtonColumn UniqueName="DeleteColumn" CommandName="Delete" ButtonType="ImageButton" ImageUrl="~/Images/Delete.png" Text="Remove" ConfirmText="Remove this Zone?" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>
