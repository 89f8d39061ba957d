<%@ Page Language="C#" AutoEventWireup="true" Inherits="ImportEmployeeAttendanceOverride, Part005" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Import Employee Attendance Override</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server" enctype="multipart/form-data">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <telerik:RadAjaxManager ID="RadAjaxManager1" runat="server" />
        <telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel1" runat="server" />
        <telerik:RadProgressManager ID="RadProgressManager1" runat="server" />
        <telerik:RadWindow ID="ImportDialog" runat="server" Title="Import Employee Attendance Override" VisibleOnPageLoad="true" Width="560px" Height="300px">
            <ContentTemplate>
                <asp:HyperLink ID="lnk_FileFormat" runat="server" Text="File format" />
                <telerik:RadAsyncUpload ID="fleup_Path" runat="server" />
                <asp:Label ID="Label1" runat="server" />
                <telerik:RadButton ID="btn_Import" runat="server" Text="Import" OnClick="btn_Import_OnClick" />
                <telerik:RadButton ID="btn_Close" runat="server" Text="Close" OnClick="btn_Close_OnClick" />
                <div id="RadProgess" runat="server"><telerik:RadProgressArea ID="RadProgressArea1" runat="server" /></div>
            </ContentTemplate>
        </telerik:RadWindow>
    </form>
</body>
</html>
