<%@ Page Language="C#" AutoEventWireup="true" Inherits="eTimeMate.ShiftGroup, Part004" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Shift Group</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript">
        function ShowEditForm(id, rowIndex) { var w = $find("UserListDialog"); w.setUrl("AddEditShiftGroupDetails.aspx?ShiftGroupId=" + id); w.show(); return false; }
        function ShowInsertForm() { return ShowEditForm(0, -1); }
        function refreshGrid() { window.location.href = window.location.href; }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadAjaxManager ID="RadAjaxManager1" runat="server" />
        <telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel1" runat="server" />
        <telerik:RadCodeBlock ID="RadCodeBlock1" runat="server"></telerik:RadCodeBlock>
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server">
            <Windows>
                <telerik:RadWindow ID="UserListDialog" runat="server" ClientIDMode="Static" Title="Shift Group" Modal="true" OnClientClose="refreshGrid" Width="700px" Height="500px" />
            </Windows>
        </telerik:RadWindowManager>
        <telerik:RadGrid ID="Grid_ShiftGroup" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="50"
            OnNeedDataSource="Grid_ShiftGroup_NeedDataSource" OnItemCreated="Grid_ShiftGroup_Created" OnDeleteCommand="Grid_ShiftGroup_OnDeleteCommand">
            <MasterTableView DataKeyNames="ShiftGroupId" CommandItemDisplay="Top">
                <CommandItemTemplate>
                    <asp:LinkButton ID="btnInitInsert" runat="server" Text="Add New Shift Group" OnClientClick="return ShowInsertForm();" />
                </CommandItemTemplate>
                <Columns>
                    <telerik:GridTemplateColumn UniqueName="EditColumn" HeaderText="Edit">
                        <ItemTemplate><asp:HyperLink ID="EditLink" runat="server" Text="Edit" /></ItemTemplate>
                    </telerik:GridTemplateColumn>
                    <telerik:GridBoundColumn DataField="ShiftGroupId" UniqueName="ShiftGroupId" HeaderText="Id" />
                    <telerik:GridBoundColumn DataField="ShiftGroupName" UniqueName="ShiftGroupName" HeaderText="Shift Group Name" />
                    <telerik:GridBoundColumn DataField="ShiftGroupSName" UniqueName="ShiftGroupSName" HeaderText="Short Name" />
                    <telerik:GridButtonColumn UniqueName="DeleteColumn" CommandName="Delete" ButtonType="ImageButton" ImageUrl="~/Images/Delete.png" Text="Remove" ConfirmText="Remove this Shift Group?" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>
