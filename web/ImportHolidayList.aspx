<%@ Page Language="C#" AutoEventWireup="true" Inherits="ImportHolidayList, Part006" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Import Holiday List</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server" enctype="multipart/form-data">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <telerik:RadWindow ID="ImportDialog" runat="server" Title="Import Holiday List" VisibleOnPageLoad="true" Width="600px" Height="400px">
            <ContentTemplate>
                <table>
                    <tr><td>Holiday File (csv)</td><td><telerik:RadAsyncUpload ID="fleup_Path" runat="server" /></td></tr>
                </table>
                <asp:Button ID="btn_Import" runat="server" Text="Import" OnClick="btn_Import_OnClick" />
                <asp:Button ID="btn_Close" runat="server" Text="Close" OnClick="btn_Close_OnClick" />
            </ContentTemplate>
        </telerik:RadWindow>
    </form>
</body>
</html>
