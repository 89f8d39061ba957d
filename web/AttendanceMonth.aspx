<%@ Page Language="C#" AutoEventWireup="true" Inherits="AttendanceMonth, Part012" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>AttMonth</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript">
        function ShowEditForm(id, rowIndex) { var w = $find("UserListDialog"); w.setUrl("AddEditAttMonth.aspx?PayrollMonthId=" + id); w.show(); return false; }
        function ShowInsertForm() { return ShowEditForm(0, -1); }
        function refreshGrid() { window.location.href = window.location.href; }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server">
            <Windows>
                <telerik:RadWindow ID="UserListDialog" runat="server" ClientIDMode="Static" Title="AttMonth" Modal="true" OnClientClose="refreshGrid" Width="700px" Height="500px" />
            </Windows>
        </telerik:RadWindowManager>
        <telerik:RadGrid ID="Grid_AttMonth" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="50"
            OnNeedDataSource="Grid_AttMonth_NeedDataSource" OnItemCreated="Grid_AttMonth_ItemCreated" OnDeleteCommand="Grid_AttMonth_OnDeleteCommand">
            <MasterTableView DataKeyNames="PayrollMonthId" CommandItemDisplay="Top">
                <CommandItemTemplate>
                    <asp:LinkButton ID="btnInitInsert" runat="server" Text="Add New AttMonth" OnClientClick="return ShowInsertForm();" />
                </CommandItemTemplate>
                <Columns>
                    <telerik:GridTemplateColumn UniqueName="EditColumn" HeaderText="Edit">
                        <ItemTemplate><asp:HyperLink ID="EditLink" runat="server" Text="Edit" /></ItemTemplate>
                    </telerik:GridTemplateColumn>
                    <telerik:GridBoundColumn DataField="PayrollMonth" UniqueName="PayrollMonth" HeaderText="AttMonth" />
                    <telerik:GridBoundColumn DataField="PayrollBeginDate" UniqueName="PayrollBeginDate" HeaderText="AttMonth Begin Date" />
                    <telerik:GridBoundColumn DataField="PayrollEndDate" UniqueName="PayrollEndDate" HeaderText="End Date" />
                    <telerik:GridBoundColumn DataField="IsAttendanceLocked" UniqueName="IsAttendanceLocked" HeaderText="Locked" />
                    <telerik:GridBoundColumn DataField="PayrollMonthId" UniqueName="PayrollMonthId" HeaderText="Id" />
                    <telerik:GridButtonColumn UniqueName="DeleteColumn" CommandName="Delete" ButtonType="ImageButton" ImageUrl="~/Images/Delete.png" Text="Remove" ConfirmText="Remove this AttMonth?" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>
