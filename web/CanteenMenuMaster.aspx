<%@ Page Language="C#" AutoEventWireup="true" Inherits="CanteenMenuMaster, Part004" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Canteen Menu Master</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript">
        function ShowEditForm(id, rowIndex) { var w = $find("UserListDialog"); w.setUrl("AddEditCanteenMenu.aspx?CanteenMenuId=" + id); w.show(); return false; }
        function ShowInsertForm() { return ShowEditForm(0, -1); }
        function refreshGrid() { window.location.href = window.location.href; }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server">
            <Windows>
                <telerik:RadWindow ID="UserListDialog" runat="server" ClientIDMode="Static" Title="Canteen Menu" Modal="true" OnClientClose="refreshGrid" Width="700px" Height="500px" />
            </Windows>
        </telerik:RadWindowManager>
        <telerik:RadGrid ID="Grid_CanteenMenu" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="50"
            OnNeedDataSource="Grid_CanteenMenu_NeedDataSource" OnItemCreated="Grid_CanteenMenu_ItemCreated" OnDeleteCommand="Grid_CanteenMenu_DeleteCommand">
            <MasterTableView DataKeyNames="CanteenMenuId" CommandItemDisplay="Top">
                <CommandItemTemplate><asp:LinkButton ID="btnInitInsert" runat="server" Text="Add New Canteen Menu" OnClientClick="return ShowInsertForm();" /></CommandItemTemplate>
                <Columns>
                    <telerik:GridTemplateColumn UniqueName="EditColumn" HeaderText="Edit">
                        <ItemTemplate><asp:HyperLink ID="EditLink" runat="server" Text="Edit" /></ItemTemplate>
                    </telerik:GridTemplateColumn>
                    <telerik:GridBoundColumn DataField="CanteenMenuId" UniqueName="CanteenMenuId" HeaderText="Id" />
                    <telerik:GridBoundColumn DataField="CanteenMenuName" UniqueName="CanteenMenuName" HeaderText="Menu Name" />
                    <telerik:GridBoundColumn DataField="CanteenMenuCode" UniqueName="CanteenMenuCode" HeaderText="Menu Code" />
                    <telerik:GridBoundColumn DataField="EmpContri" UniqueName="EmpContri" HeaderText="Employee Contribution" />
                    <telerik:GridBoundColumn DataField="EmprContri" UniqueName="EmprContri" HeaderText="Employer Contribution" />
                    <telerik:GridBoundColumn DataField="WorkCode" UniqueName="WorkCode" HeaderText="Work Code" />
                    <telerik:GridButtonColumn UniqueName="DeleteColumn" CommandName="Delete" ButtonType="ImageButton" ImageUrl="~/Images/Delete.png" Text="Remove" ConfirmText="Remove this canteen menu?" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>
