<%@ Page Language="C#" AutoEventWireup="true" Inherits="eTimeMate.DefineWorkFlow, Part004" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Define Work Flow</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript">
        function ShowEditForm(id, rowIndex) { var w = $find("UserListDialog"); w.setUrl("AddEditDefineWorkFlow.aspx?ApprovalWorkFlowId=" + id); w.show(); return false; }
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
                <telerik:RadWindow ID="UserListDialog" runat="server" ClientIDMode="Static" Title="Define Work Flow" Modal="true" OnClientClose="refreshGrid" Width="700px" Height="500px" />
            </Windows>
        </telerik:RadWindowManager>
        <telerik:RadGrid ID="Grid_DefineWorkFlow" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="50"
            OnNeedDataSource="Grid_DefineWorkFlow_NeedDataSource" OnItemCreated="Grid_DefineWorkFlow_ItemCreated" OnDeleteCommand="Grid_DefineWorkFlow_OnDeleteCommand">
            <MasterTableView DataKeyNames="ApprovalWorkFlowId" CommandItemDisplay="Top">
                <CommandItemTemplate>
                    <asp:LinkButton ID="btnInitInsert" runat="server" Text="Add New Work Flow" OnClientClick="return ShowInsertForm();" />
                </CommandItemTemplate>
                <Columns>
                    <telerik:GridTemplateColumn UniqueName="EditColumn" HeaderText="Edit">
                        <ItemTemplate><asp:HyperLink ID="EditLink" runat="server" Text="Edit" /></ItemTemplate>
                    </telerik:GridTemplateColumn>
                    <telerik:GridBoundColumn DataField="ApprovalWorkFlowId" UniqueName="ApprovalWorkFlowId" HeaderText="Id" />
                    <telerik:GridBoundColumn DataField="WorkFlowName" UniqueName="WorkFlowName" HeaderText="Work Flow Name" />
                    <telerik:GridBoundColumn DataField="WorkFlowDescription" UniqueName="WorkFlowDescription" HeaderText="Description" />
                    <telerik:GridButtonColumn UniqueName="DeleteColumn" CommandName="Delete" ButtonType="ImageButton" ImageUrl="~/Images/Delete.png" Text="Remove" ConfirmText="Remove this Work Flow?" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>
