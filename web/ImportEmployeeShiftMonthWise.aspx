<%@ Page Language="C#" AutoEventWireup="true" Inherits="ImportEmployeeShiftMonthWise, Part006" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Import Employee Shift Month Wise</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server" enctype="multipart/form-data">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadAjaxManager ID="RadAjaxManager1" runat="server" />
        <telerik:RadAjaxLoadingPanel ID="ralp" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <telerik:RadWindow ID="ImportDialog" runat="server" Title="Import Employee Shift Month Wise" VisibleOnPageLoad="true" Width="600px" Height="400px">
            <ContentTemplate>
                <telerik:RadAjaxPanel ID="RadAjaxPanel1" runat="server">
                    Month <asp:DropDownList ID="drp_Month" runat="server" /> Year <asp:DropDownList ID="drp_Year" runat="server" />
                    <telerik:RadButton ID="btn_Export" runat="server" Text="Export Template" OnClick="btn_Export_OnClick" />
                    <asp:LinkButton ID="lnk_FileFormat" runat="server" Text="File Format" OnClick="lnk_FileFormat_Click" />
                </telerik:RadAjaxPanel>
                <asp:Label ID="Label1" runat="server" Text="Monthly Shift File (csv)" />
                <telerik:RadAsyncUpload ID="fleup_Path" runat="server" />
                <telerik:RadButton ID="btn_Import" runat="server" Text="Import" OnClick="btn_Import_OnClick" />
                <telerik:RadButton ID="btn_Close" runat="server" Text="Close" OnClick="btn_Close_OnClick" />
            </ContentTemplate>
        </telerik:RadWindow>
    </form>
</body>
</html>
