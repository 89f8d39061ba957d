<%@ Page Language="C#" AutoEventWireup="true" Inherits="ImportEmployeeSelectedDetails, Part006" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Import Employee Selected Details</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server" enctype="multipart/form-data">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <telerik:RadWindow ID="ImportDialog" runat="server" Title="Import Employee Selected Details" VisibleOnPageLoad="true" Width="600px" Height="400px">
            <ContentTemplate>
                <table>
                    <tr><td>Fields</td><td><asp:ListBox ID="lst_Fields" runat="server" SelectionMode="Multiple" Rows="12" /></td></tr>
                    <tr><td>Status</td><td><asp:DropDownList ID="drp_Status" runat="server" /></td></tr>
                    <tr><td>File (csv)</td><td><telerik:RadAsyncUpload ID="fleup_Path" runat="server" /></td></tr>
                </table>
                <asp:LinkButton ID="lnk_FileFormat" runat="server" Text="File Format" OnClick="lnk_FileFormat_Click" />
                <asp:Button ID="btn_Export" runat="server" Text="Export" OnClick="btn_Export_Click" />
                <asp:Button ID="btn_Import" runat="server" Text="Import" OnClick="btn_Import_OnClick" />
                <asp:Button ID="btn_Close" runat="server" Text="Close" OnClick="btn_Close_OnClick" />
            </ContentTemplate>
        </telerik:RadWindow>
    </form>
</body>
</html>
