<%@ Page Language="C#" AutoEventWireup="true" Inherits="EmployeesCompOffAccural, Part005" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Employees Comp Off Accrual</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript">
        function ShowEditForm(id, rowIndex) { var w = $find("EditLeaveEntryDetailDialog"); w.setUrl("EditEmployeeCompOffAccrual.aspx?EmployeeCompOffRequestId=" + id); w.show(); return false; }
        function ShowInsertForm() { var w = $find("AssignEmployeeCompOffAccrual"); w.setUrl("EditEmployeeCompOffAccrual.aspx?EmployeeCompOffRequestId=0"); w.show(); return false; }
        function refreshGrid() { window.location.href = window.location.href; }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadStyleSheetManager ID="RadStyleSheetManager2" runat="server" />
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadCodeBlock ID="RadCodeBlock1" runat="server" />
        <telerik:RadAjaxManager ID="RadAjaxManager1" runat="server" />
        <telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server">
            <Windows>
                <telerik:RadWindow ID="AssignEmployeeCompOffAccrual" runat="server" ClientIDMode="Static" Title="Comp Off Accrual" Modal="true" OnClientClose="refreshGrid" Width="700px" Height="500px" />
                <telerik:RadWindow ID="EditLeaveEntryDetailDialog" runat="server" ClientIDMode="Static" Title="Comp Off Accrual" Modal="true" OnClientClose="refreshGrid" Width="700px" Height="500px" />
            </Windows>
        </telerik:RadWindowManager>
        <telerik:RadGrid ID="Grid_EmployeeCompOffAccrual" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="50"
            OnNeedDataSource="Grid_EmployeeCompOffAccrual_NeedDataSource" OnPreRender="RadGrid_PreRender" OnItemCreated="RadGrid_ItemCreated"
            OnItemCommand="Grid_EmployeeCompOffAccrual_OnItemCommand" OnDeleteCommand="Grid_EmployeeCompOffAccrual_OnDeleteCommand">
            <MasterTableView DataKeyNames="EmployeeCompOffRequestId" CommandItemDisplay="Top">
                <CommandItemTemplate>
                    <asp:LinkButton ID="btnInitInsert" runat="server" Text="Add Employee Comp Off Accrual" OnClientClick="return ShowInsertForm();" />
                </CommandItemTemplate>
                <Columns>
                    <telerik:GridTemplateColumn UniqueName="EditColumn" HeaderText="Edit">
                        <ItemTemplate><asp:HyperLink ID="EditLink" runat="server" Text="Edit" /></ItemTemplate>
                    </telerik:GridTemplateColumn>
                    <telerik:GridBoundColumn DataField="EmployeeCompOffRequestId" UniqueName="EmployeeCompOffRequestId" HeaderText="EmployeeCompOffRequestId" />
                    <telerik:GridBoundColumn DataField="EmployeeCode" UniqueName="EmployeeCode" HeaderText="EmployeeCode" />
                    <telerik:GridBoundColumn DataField="EmployeeName" UniqueName="EmployeeName" HeaderText="EmployeeName" />
                    <telerik:GridBoundColumn DataField="WOP_HPDate" UniqueName="WOP_HPDate" HeaderText="WOP_HPDate" />
                    <telerik:GridBoundColumn DataField="Reason" UniqueName="Reason" HeaderText="Reason" />
                    <telerik:GridBoundColumn DataField="IsApproved" UniqueName="IsApproved" HeaderText="IsApproved" />
                    <%-- read by the delete command; the accrual view (vw_EmployeeCompOffAccrual) has no such fields --%>
                    <telerik:GridTemplateColumn UniqueName="EmployeeCodeInDevice" Display="false" />
                    <telerik:GridTemplateColumn UniqueName="LeaveDate" Display="false" />
                    <telerik:GridTemplateColumn UniqueName="IsAutoDeduct" Display="false" />
                    <telerik:GridButtonColumn UniqueName="DeleteColumn" CommandName="Delete" ButtonType="ImageButton" ImageUrl="~/Images/Delete.png" Text="Remove" ConfirmText="Remove this entry?" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>
