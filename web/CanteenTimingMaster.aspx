<%@ Page Language="C#" AutoEventWireup="true" Inherits="CanteenTimingMaster, Part009" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Canteen Timing Master</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript">
        function ShowEditForm(id, rowIndex) { var w = $find("CanteenTimingDialog"); w.setUrl("AddEditCanteenTimingMaster.aspx?CanteenTimingId=" + id); w.show(); return false; }
        function ShowInsertForm() { return ShowEditForm(0, -1); }
        function refreshGrid() { window.location.href = window.location.href; }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server">
            <Windows>
                <telerik:RadWindow ID="CanteenTimingDialog" runat="server" ClientIDMode="Static" Title="Canteen Timing" Modal="true" OnClientClose="refreshGrid" Width="600px" Height="400px" />
            </Windows>
        </telerik:RadWindowManager>
        <telerik:RadGrid ID="Grid_Canteen" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="50"
            OnNeedDataSource="Grid_Canteen_NeedDataSource" OnItemCreated="Grid_Canteen_ItemCreated" OnDeleteCommand="Grid_Canteen_DeleteCommand">
            <MasterTableView DataKeyNames="CanteenTimingId" CommandItemDisplay="Top">
                <CommandItemTemplate>
                    <asp:LinkButton ID="btnInitInsert" runat="server" Text="Add New Canteen Timing" OnClientClick="return ShowInsertForm();" />
                </CommandItemTemplate>
                <Columns>
                    <telerik:GridTemplateColumn UniqueName="EditColumn" HeaderText="Edit">
                        <ItemTemplate><asp:HyperLink ID="EditLink" runat="server" Text="Edit" /></ItemTemplate>
                    </telerik:GridTemplateColumn>
                    <telerik:GridBoundColumn DataField="CanteenTimingId" UniqueName="CanteenTimingId" HeaderText="Id" />
                    <telerik:GridBoundColumn DataField="CanteenTimingName" UniqueName="CanteenTimingName" HeaderText="Timing Name" />
                    <telerik:GridBoundColumn DataField="CanteenTimingShortName" UniqueName="CanteenTimingShortName" HeaderText="Short Name" />
                    <telerik:GridBoundColumn DataField="BeginTime" UniqueName="BeginTime" HeaderText="Begin Time" />
                    <telerik:GridBoundColumn DataField="EndTime" UniqueName="EndTime" HeaderText="End Time" />
                    <telerik:GridBoundColumn DataField="CanteenMenuName" UniqueName="CanteenMenuName" HeaderText="Menu" />
                    <telerik:GridButtonColumn UniqueName="DeleteColumn" CommandName="Delete" ButtonType="ImageButton" ImageUrl="~/Images/Delete.png" Text="Remove" ConfirmText="Remove this canteen timing?" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>
