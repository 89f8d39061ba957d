<%@ Page Language="C#" AutoEventWireup="true" Inherits="ExcellCellFormate, Part006" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Excel Cell Format</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadStyleSheetManager ID="RadStyleSheetManager1" runat="server" />
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadCodeBlock ID="RadCodeBlock1" runat="server">
            <script type="text/javascript">
                function ShowEditForm(id, rowIndex) { var w = $find("UserListDialog"); w.setUrl("AddEditExcellCellFormate.aspx?AttendanceCustomizeReportId=" + id); w.show(); return false; }
                function ShowInsertForm() { return ShowEditForm(0, -1); }
                function refreshGrid() { window.location.href = window.location.href; }
            </script>
        </telerik:RadCodeBlock>
        <telerik:RadAjaxManager ID="RadAjaxManager1" runat="server" />
        <telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server">
            <Windows>
                <telerik:RadWindow ID="UserListDialog" runat="server" ClientIDMode="Static" Title="Excel Cell Format" Modal="true" OnClientClose="refreshGrid" Width="700px" Height="600px" />
            </Windows>
        </telerik:RadWindowManager>
        <telerik:RadGrid ID="Grid_ExcellCellFormate" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="50"
            OnNeedDataSource="Grid_ExcellCellFormate_NeedDataSource" OnItemCreated="Grid_ExcellCellFormate_ItemCreated" OnDeleteCommand="Grid_ExcellCellFormate_OnDeleteCommand">
            <MasterTableView DataKeyNames="AttendanceCustomizeReportId" CommandItemDisplay="Top">
                <CommandItemTemplate>
                    <asp:LinkButton ID="btnInitInsert" runat="server" Text="Add New Cell Format" OnClientClick="return ShowInsertForm();" />
                </CommandItemTemplate>
                <Columns>
                    <telerik:GridTemplateColumn UniqueName="EditColumn" HeaderText="Edit">
                        <ItemTemplate><asp:HyperLink ID="EditLink" runat="server" Text="Edit" /></ItemTemplate>
                    </telerik:GridTemplateColumn>
                    <telerik:GridBoundColumn DataField="AttendanceCustomizeReportId" UniqueName="AttendanceCustomizeReportId" HeaderText="Id" />
                    <telerik:GridBoundColumn DataField="Header" UniqueName="Header" HeaderText="Header / Footer" />
                    <telerik:GridBoundColumn DataField="RowNumber" UniqueName="RowNumber" HeaderText="Row" />
                    <telerik:GridBoundColumn DataField="CellNumber" UniqueName="CellNumber" HeaderText="Cell" />
                    <telerik:GridBoundColumn DataField="CellValue" UniqueName="CellValue" HeaderText="Value" />
                    <telerik:GridButtonColumn UniqueName="DeleteColumn" CommandName="Delete" ButtonType="ImageButton" ImageUrl="~/Images/Delete.png" Text="Remove" ConfirmText="Remove this cell format?" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>
