<%@ Page Language="C#" AutoEventWireup="true" Inherits="EmployeesLeaveEntry, Part006" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Employees Leave Entries</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadStyleSheetManager ID="RadStyleSheetManager1" runat="server" />
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadCodeBlock ID="RadCodeBlock1" runat="server">
            <script type="text/javascript">
                function ShowEditForm(id, rowIndex) { var w = $find("EditLeaveEntryDetailDialog"); w.show(); return false; }
                function ShowInsertForm() { var w = $find("AssignEmployeeLeaveEntry"); w.show(); return false; }
                function refreshGrid() { window.location.href = window.location.href; }
            </script>
        </telerik:RadCodeBlock>
        <telerik:RadAjaxManager ID="RadAjaxManager1" runat="server" />
        <telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server">
            <Windows>
                <telerik:RadWindow ID="AssignEmployeeLeaveEntry" runat="server" ClientIDMode="Static" Title="Assign Employee Leave Entry" Modal="true" OnClientClose="refreshGrid" />
                <telerik:RadWindow ID="EditLeaveEntryDetailDialog" runat="server" ClientIDMode="Static" Title="Edit Employee Leave Entry" Modal="true" OnClientClose="refreshGrid" />
            </Windows>
        </telerik:RadWindowManager>
        Month <asp:DropDownList ID="drp_Month" runat="server" /> Year <asp:DropDownList ID="drp_Year" runat="server" />
        <telerik:RadButton ID="btn_Filter" runat="server" Text="Filter" OnClick="btn_Filter_Click" />
        <telerik:RadGrid ID="Grid_EmployeeLeaveEntry" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="50"
            OnNeedDataSource="Grid_EmployeeLeaveEntry_NeedDataSource" OnItemCommand="Grid_EmployeeDeviceLogs_OnItemCommand"
            OnDeleteCommand="Grid_EmployeeLeaveEntry_OnDeleteCommand" OnPreRender="RadGrid_PreRender" OnItemCreated="RadGrid_ItemCreated">
            <MasterTableView DataKeyNames="EmployeeLeaveEntryId" CommandItemDisplay="Top">
                <CommandItemTemplate>
                    <asp:LinkButton ID="btnInitInsert" runat="server" Text="Assign Employee Leave Entry" OnClientClick="return ShowInsertForm();" />
                    <asp:LinkButton ID="ExportToExcelButton" runat="server" Text="Export to Excel" CommandName="ExportToExcel" />
                </CommandItemTemplate>
                <Columns>
                    <telerik:GridTemplateColumn UniqueName="EditColumn" HeaderText="Edit">
                        <ItemTemplate><asp:HyperLink ID="EditLink" runat="server" Text="Edit" /></ItemTemplate>
                    </telerik:GridTemplateColumn>
                    <telerik:GridBoundColumn DataField="EmployeeLeaveEntryId" UniqueName="EmployeeLeaveEntryId" HeaderText="Id" />
                    <telerik:GridBoundColumn DataField="EmployeeCode" UniqueName="EmployeeCode" HeaderText="Employee Code" />
                    <telerik:GridBoundColumn DataField="EmployeeName" UniqueName="EmployeeName" HeaderText="Employee Name" />
                    <telerik:GridBoundColumn DataField="LeaveTypeName" UniqueName="LeaveTypeName" HeaderText="Leave Type" />
                    <telerik:GridBoundColumn DataField="LeaveDate" UniqueName="LeaveDate" HeaderText="From" DataFormatString="{0:yyyy-MM-dd}" />
                    <telerik:GridBoundColumn DataField="ToDate" UniqueName="ToDate" HeaderText="To" DataFormatString="{0:yyyy-MM-dd}" />
                    <telerik:GridBoundColumn DataField="TotalLeaveDays" UniqueName="TotalLeaveDays" HeaderText="Days" />
                    <telerik:GridBoundColumn DataField="IsApprovedFormated" UniqueName="IsApprovedFormated" HeaderText="Approved" />
                    <telerik:GridBoundColumn DataField="Remarks" UniqueName="Remarks" HeaderText="Remarks" />
                    <telerik:GridBoundColumn DataField="EmployeeCodeInDevice" UniqueName="EmployeeCodeInDevice" Display="false" />
                    <telerik:GridBoundColumn DataField="IsAutoDeduct" UniqueName="IsAutoDeduct" Display="false" />
                    <telerik:GridButtonColumn UniqueName="DeleteColumn" CommandName="Delete" ButtonType="ImageButton" ImageUrl="~/Images/Delete.png" Text="Remove" ConfirmText="Remove this leave entry?" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>
