<%@ Page Language="C#" AutoEventWireup="true" Inherits="eTimeMate.Engine.Admin.Shifts, Part003" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Shift</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript">
        function ShowEditForm(id, rowIndex) { var w = $find("UserListDialog"); w.setUrl("AddEditshiftDetails.aspx?ShiftId=" + id); w.show(); return false; }
        function ShowInsertForm() { return ShowEditForm(0, -1); }
        function refreshGrid() { window.location.href = window.location.href; }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server">
            <Windows>
                <telerik:RadWindow ID="UserListDialog" runat="server" ClientIDMode="Static" Title="Shift" Modal="true" OnClientClose="refreshGrid" Width="700px" Height="500px" />
            </Windows>
        </telerik:RadWindowManager>
        <telerik:RadGrid ID="Grid_Shift" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="50"
            OnNeedDataSource="Grid_Shift_NeedDataSource" OnItemCreated="Grid_Shift_temCreated" OnDeleteCommand="Grid_Shift_OnDeleteCommand">
            <MasterTableView DataKeyNames="ShiftId" CommandItemDisplay="Top">
                <CommandItemTemplate>
                    <asp:LinkButton ID="btnInitInsert" runat="server" Text="Add New Shift" OnClientClick="return ShowInsertForm();" />
                </CommandItemTemplate>
                <Columns>
                    <telerik:GridTemplateColumn UniqueName="EditColumn" HeaderText="Edit">
                        <ItemTemplate><asp:HyperLink ID="EditLink" runat="server" Text="Edit" /></ItemTemplate>
                    </telerik:GridTemplateColumn>
                    <telerik:GridBoundColumn DataField="ShiftCode" UniqueName="ShiftCode" HeaderText="Shift Code" />
                    <telerik:GridBoundColumn DataField="ShiftName" UniqueName="ShiftName" HeaderText="Shift Name" />
                    <telerik:GridBoundColumn DataField="BeginTime" UniqueName="BeginTime" HeaderText="Begin Time" />
                    <telerik:GridBoundColumn DataField="EndTime" UniqueName="EndTime" HeaderText="End Time" />
                    <telerik:GridBoundColumn DataField="ShiftId" UniqueName="ShiftId" HeaderText="Shift Id" />
                    <telerik:GridButtonColumn UniqueName="DeleteColumn" CommandName="Delete" ButtonType="ImageButton" ImageUrl="~/Images/Delete.png" Text="Remove" ConfirmText="Remove this Shift?" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>
