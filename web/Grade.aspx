<%@ Page Language="C#" AutoEventWireup="true" Inherits="Grade, Part004" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Grade</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript">
        function ShowEditForm(id, rowIndex) { var w = $find("UserListDialog"); w.setUrl("_AddEditGrade.aspx?GradeId=" + id); w.show(); return false; }
        function ShowInsertForm() { return ShowEditForm(0, -1); }
        function refreshGrid() { window.location.href = window.location.href; }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server">
            <Windows>
                <telerik:RadWindow ID="UserListDialog" runat="server" ClientIDMode="Static" Title="Grade" Modal="true" OnClientClose="refreshGrid" Width="700px" Height="500px" />
            </Windows>
        </telerik:RadWindowManager>
        <telerik:RadGrid ID="Grid_Grade" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="50"
            OnNeedDataSource="Grid_Grade_NeedDataSource" OnItemCreated="Grid_Grade_ItemCreated" OnDeleteCommand="Grid_Grade_DeleteCommand">
            <MasterTableView DataKeyNames="GradeId" CommandItemDisplay="Top">
                <CommandItemTemplate>
                    <asp:LinkButton ID="btnInitInsert" runat="server" Text="Add New Grade" OnClientClick="return ShowInsertForm();" />
                </CommandItemTemplate>
                <Columns>
                    <telerik:GridTemplateColumn UniqueName="EditColumn" HeaderText="Edit">
                        <ItemTemplate><asp:HyperLink ID="EditLink" runat="server" Text="Edit" /></ItemTemplate>
                    </telerik:GridTemplateColumn>
                    <telerik:GridBoundColumn DataField="GradeId" UniqueName="GradeId" HeaderText="Id" />
                    <telerik:GridBoundColumn DataField="GradeName" UniqueName="GradeName" HeaderText="Grade Name" />
                    <telerik:GridBoundColumn DataField="GradeCode" UniqueName="GradeCode" HeaderText="Grade Code" />
                    <telerik:GridButtonColumn UniqueName="DeleteColumn" CommandName="Delete" ButtonType="ImageButton" ImageUrl="~/Images/Delete.png" Text="Remove" ConfirmText="Remove this Grade?" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>
