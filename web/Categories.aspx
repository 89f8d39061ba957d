<%@ Page Language="C#" AutoEventWireup="true" Inherits="Categories, Part004" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Category</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript">
        function ShowEditForm(id, rowIndex) { var w = $find("UserListDialog"); w.setUrl("AddEditCategoryDetails.aspx?CategoryId=" + id); w.show(); return false; }
        function ShowInsertForm() { return ShowEditForm(0, -1); }
        function refreshGrid() { window.location.href = window.location.href; }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server">
            <Windows>
                <telerik:RadWindow ID="UserListDialog" runat="server" ClientIDMode="Static" Title="Category" Modal="true" OnClientClose="refreshGrid" Width="700px" Height="500px" />
            </Windows>
        </telerik:RadWindowManager>
        <telerik:RadGrid ID="Grid_Category" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="50"
            OnNeedDataSource="Grid_Category_NeedDataSource" OnItemCreated="Grid_Category_ItemCreated" OnDeleteCommand="Grid_Category_OnDeleteCommand">
            <MasterTableView DataKeyNames="CategoryId" CommandItemDisplay="Top">
                <CommandItemTemplate><asp:LinkButton ID="btnInitInsert" runat="server" Text="Add New Category" OnClientClick="return ShowInsertForm();" /></CommandItemTemplate>
                <Columns>
                    <telerik:GridTemplateColumn UniqueName="EditColumn" HeaderText="Edit">
                        <ItemTemplate><asp:HyperLink ID="EditLink" runat="server" Text="Edit" /></ItemTemplate>
                    </telerik:GridTemplateColumn>
                    <telerik:GridBoundColumn DataField="CategoryId" UniqueName="CategoryId" HeaderText="Id" />
                    <telerik:GridBoundColumn DataField="CategoryName" UniqueName="CategoryName" HeaderText="Category Name" />
                    <telerik:GridBoundColumn DataField="CategorySName" UniqueName="CategorySName" HeaderText="Short Name" />
                    <telerik:GridButtonColumn UniqueName="DeleteColumn" CommandName="Delete" ButtonType="ImageButton" ImageUrl="~/Images/Delete.png" Text="Remove" ConfirmText="Remove this category?" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>
