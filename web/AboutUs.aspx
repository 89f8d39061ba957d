<%@ Page Language="C#" AutoEventWireup="true" Inherits="AboutUs, Part014" %>
<%@ Register Src="~/Views/About.ascx" TagName="About" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>About Us</title>
    <link href="~/Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <telerik:RadWindow ID="AboutWindow" runat="server" Title="About Us" VisibleOnPageLoad="true" Width="460px" Height="260px">
            <ContentTemplate>
                <uc:About ID="AboutDialog" runat="server" />
            </ContentTemplate>
        </telerik:RadWindow>
    </form>
</body>
</html>
