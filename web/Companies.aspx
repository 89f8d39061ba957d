<%@ Page Language="C#" AutoEventWireup="true" Inherits="eTimeMate.Companies, Part004" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Company</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript">
        function ShowEditForm(id, rowIndex) { var w = $find("UserListDialog"); w.setUrl("AddEditCompanyDetails.aspx?CompanyId=" + id); w.show(); return false; }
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
                <telerik:RadWindow ID="UserListDialog" runat="server" ClientIDMode="Static" Title="Company" Modal="true" OnClientClose="refreshGrid" Width="700px" Height="500px" />
            </Windows>
        </telerik:RadWindowManager>
        <telerik:RadGrid ID="Grid_Company" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="50"
            OnNeedDataSource="Grid_Company_NeedDataSource" OnItemCreated="Grid_Company_ItemCreated" OnDeleteCommand="Grid_Company_OnDeleteCommand">
            <MasterTableView DataKeyNames="CompanyId" CommandItemDisplay="Top">
                <CommandItemTemplate>
                    <asp:LinkButton ID="btnInitInsert" runat="server" Text="Add New Company" OnClientClick="return ShowInsertForm();" />
                </CommandItemTemplate>
                <Columns>
                    <telerik:GridTemplateColumn UniqueName="EditColumn" HeaderText="Edit">
                        <ItemTemplate><asp:HyperLink ID="EditLink" runat="server" Text="Edit" /></ItemTemplate>
                    </telerik:GridTemplateColumn>
                    <telerik:GridBoundColumn DataField="CompanyFName" UniqueName="CompanyFName" HeaderText="Company Name" />
                    <telerik:GridBoundColumn DataField="CompanySName" UniqueName="CompanySName" HeaderText="Short Name" />
                    <telerik:GridBoundColumn DataField="CompanyAddress" UniqueName="CompanyAddress" HeaderText="Address" />
                    <telerik:GridBoundColumn DataField="CompanyId" UniqueName="CompanyId" HeaderText="Company Id" />
                    <telerik:GridButtonColumn UniqueName="DeleteColumn" CommandName="Delete" ButtonType="ImageButton" ImageUrl="~/Images/Delete.png" Text="Remove" ConfirmText="Remove this Company?" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>
