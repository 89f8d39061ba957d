<%@ Page Language="C#" AutoEventWireup="true" Inherits="ImportEmployeeDetails, Part006" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Import Employee Details</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server" enctype="multipart/form-data">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <telerik:RadWindow ID="ImportDialog" runat="server" Title="Import Employee Details" VisibleOnPageLoad="true" Width="600px" Height="400px">
            <ContentTemplate>
                <telerik:RadAjaxPanel ID="RadAjaxPanel1" runat="server">
                    <table>
                        <tr><td>File</td><td><telerik:RadAsyncUpload ID="fleup_Path" runat="server" /></td></tr>
                        <tr><td></td><td><asp:HyperLink ID="lnk_FileFormat" runat="server" Text="File Format" /></td></tr>
                    </table>
                    <asp:Button ID="btn_Import" runat="server" Text="Import" OnClick="btn_Import_OnClick" />
                    <asp:Button ID="btn_ImportDetailsInXls" runat="server" Text="Import (xls)" OnClick="btn_ImportDetailsInXls_OnClick" />
                    <asp:Button ID="btn_ImportEmployeesSelectedDetails" runat="server" Text="Import Selected Details" OnClick="btn_ImportEmployeesSelectedDetails_OnClick" />
                    <asp:Button ID="btn_ExportProfileDetails" runat="server" Text="Export Profile Details" OnClick="btn_ExportProfileDetails_OnClick" />
                </telerik:RadAjaxPanel>
                <asp:Button ID="btn_Close" runat="server" Text="Close" OnClick="btn_Close_OnClick" />
            </ContentTemplate>
        </telerik:RadWindow>
    </form>
</body>
</html>
