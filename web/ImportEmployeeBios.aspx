<%@ Page Language="C#" AutoEventWireup="true" Inherits="ImportEmployeeBios, Part005" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Import Employee Bios</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server" enctype="multipart/form-data">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <telerik:RadWindow ID="ImportDialog" runat="server" Title="Import Employee Bios" VisibleOnPageLoad="true" Width="560px" Height="300px">
            <ContentTemplate>
                File <telerik:RadAsyncUpload ID="fleup_Path" runat="server" />
                <asp:Button ID="btn_Import" runat="server" Text="Import" OnClick="btn_Import_Click" />
                <asp:Button ID="btn_Export" runat="server" Text="Export" OnClick="btn_Export_Click" />
                <asp:Button ID="btn_Close" runat="server" Text="Close" OnClick="btn_Close_Click" />
            </ContentTemplate>
        </telerik:RadWindow>
    </form>
</body>
</html>
