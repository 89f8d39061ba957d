<%@ Page Language="C#" AutoEventWireup="true" Inherits="ImportEmployeeLeaveEntries, Part006" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Import Employee Leave Entries</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server" enctype="multipart/form-data">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadAjaxManager ID="RadAjaxManager1" runat="server" />
        <telerik:RadAjaxLoadingPanel ID="ralp" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <telerik:RadWindow ID="ImportDialog" runat="server" Title="Import Employee Leave Entries" VisibleOnPageLoad="true" Width="600px" Height="400px">
            <ContentTemplate>
                <asp:Panel ID="Panel1" runat="server">
                    <asp:Label ID="Label1" runat="server" Text="Leave Entries File (csv)" />
                    <telerik:RadAsyncUpload ID="fleup_Path" runat="server" />
                    <asp:HyperLink ID="lnk_FileFormat" runat="server" Text="File Format" NavigateUrl="~/CSV File Formats/EmployeeLeaveEntries.csv" />
                </asp:Panel>
                <telerik:RadButton ID="btn_Import" runat="server" Text="Import" OnClick="btn_Import_OnClick" />
                <telerik:RadButton ID="btn_Close" runat="server" Text="Close" OnClick="btn_Close_OnClick" />
            </ContentTemplate>
        </telerik:RadWindow>
    </form>
</body>
</html>
