<%@ Page Language="C#" AutoEventWireup="true" Inherits="Departments, Part005" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Departments</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript">
        function ShowEditForm(id, rowIndex) { var w = $find("UserListDialog"); w.setUrl("AddEditDepartmentDetails.aspx?DepartmentId=" + id); w.show(); return false; }
        function ShowInsertForm() { return ShowEditForm(0, -1); }
        function refreshGrid() { window.location.href = window.location.href; }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server">
            <Windows>
                <telerik:RadWindow ID="UserListDialog" runat="server" ClientIDMode="Static" Title="Department" Modal="true" OnClientClose="refreshGrid" Width="600px" Height="400px" />
            </Windows>
        </telerik:RadWindowManager>
        <telerik:RadGrid ID="Grid_Department" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="50"
            OnNeedDataSource="Grid_Department_NeedDataSource" OnItemCreated="Grid_Department_ItemCreated" OnDeleteCommand="Grid_Department_OnDeleteCommand">
            <MasterTableView DataKeyNames="DepartmentId" CommandItemDisplay="Top">
                <CommandItemTemplate>
                    <asp:LinkButton ID="btnInitInsert" runat="server" Text="Add New Department" OnClientClick="return ShowInsertForm();" />
                </CommandItemTemplate>
                <Columns>
                    <telerik:GridTemplateColumn UniqueName="EditColumn" HeaderText="Edit">
                        <ItemTemplate><asp:HyperLink ID="EditLink" runat="server" Text="Edit" /></ItemTemplate>
                    </telerik:GridTemplateColumn>
                    <telerik:GridBoundColumn DataField="DepartmentFName" UniqueName="DepartmentFName" HeaderText="Department Name" />
                    <telerik:GridBoundColumn DataField="DepartmentSName" UniqueName="DepartmentSName" HeaderText="Department Short Name" />
                    <telerik:GridBoundColumn DataField="DepartmenteMail" UniqueName="DepartmenteMail" HeaderText="eMail" />
                    <telerik:GridBoundColumn DataField="DepartmentId" UniqueName="DepartmentId" HeaderText="Id" />
                    <telerik:GridButtonColumn UniqueName="DeleteColumn" CommandName="Delete" ButtonType="ImageButton" ImageUrl="~/Images/Delete.png" Text="Remove" ConfirmText="Remove this Department?" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>
