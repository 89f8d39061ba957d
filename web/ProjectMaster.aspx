<%@ Page Language="C#" AutoEventWireup="true" Inherits="ProjectMaster, Part005" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Projects</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript">
        function ShowEditForm(id, rowIndex) { var w = $find("UserListDialog"); w.setUrl("AddEditProject.aspx?ProjectId=" + id); w.show(); return false; }
        function ShowInsertForm() { return ShowEditForm(0, -1); }
        function refreshGrid() { window.location.href = window.location.href; }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadCodeBlock ID="RadCodeBlock1" runat="server" />
        <telerik:RadAjaxManager ID="RadAjaxManager1" runat="server" />
        <telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server">
            <Windows>
                <telerik:RadWindow ID="UserListDialog" runat="server" ClientIDMode="Static" Title="Project" Modal="true" OnClientClose="refreshGrid" Width="600px" Height="400px" />
            </Windows>
        </telerik:RadWindowManager>
        <telerik:RadGrid ID="Grid_ProjectMaster" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="50"
            OnNeedDataSource="Grid_ProjectMaster_NeedDataSource" OnPreRender="Grid_ProjectMaster_PreRender" OnItemCreated="Grid_ProjectMaster_ItemCreated" OnDeleteCommand="Grid_ProjectMaster_DeleteCommand">
            <MasterTableView DataKeyNames="ProjectId" CommandItemDisplay="Top">
                <CommandItemTemplate>
                    <asp:LinkButton ID="btnInitInsert" runat="server" Text="Add New Project" OnClientClick="return ShowInsertForm();" />
                </CommandItemTemplate>
                <Columns>
                    <telerik:GridTemplateColumn UniqueName="EditColumn" HeaderText="Edit">
                        <ItemTemplate><asp:HyperLink ID="EditLink" runat="server" Text="Edit" /></ItemTemplate>
                    </telerik:GridTemplateColumn>
                    <telerik:GridBoundColumn DataField="ProjectId" UniqueName="ProjectId" HeaderText="Id" />
                    <telerik:GridBoundColumn DataField="ProjectCode" UniqueName="ProjectCode" HeaderText="Project Code" />
                    <telerik:GridBoundColumn DataField="ProjectName" UniqueName="ProjectName" HeaderText="Project Name" />
                    <telerik:GridBoundColumn DataField="ProjectDescription" UniqueName="ProjectDescription" HeaderText="Description" />
                    <telerik:GridButtonColumn UniqueName="DeleteColumn" CommandName="Delete" ButtonType="ImageButton" ImageUrl="~/Images/Delete.png" Text="Remove" ConfirmText="Remove this Project?" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>
