<%@ Page Language="C#" AutoEventWireup="true" Inherits="EditLicenseKey, Part005" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Edit License Key</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <telerik:RadWindow ID="EditLicenseDialog" runat="server" Title="License Key" VisibleOnPageLoad="true" Width="560px" Height="300px">
            <ContentTemplate>
                <table>
                    <tr><td>Activation Code</td><td><asp:TextBox ID="txt_ActivationCode" runat="server" ReadOnly="true" /></td></tr>
                    <tr><td>License Key</td><td><asp:TextBox ID="txt_LicenseKey" runat="server" TextMode="MultiLine" /></td></tr>
                    <tr><td colspan="2"><asp:Label ID="lbl_VendorDeviceCount" runat="server" /></td></tr>
                </table>
                <asp:Button ID="btn_Save" runat="server" Text="Save" OnClick="btn_Save_OnClick" />
                <asp:Button ID="btn_Close" runat="server" Text="Close" OnClick="btn_Close_OnClick" />
            </ContentTemplate>
        </telerik:RadWindow>
    </form>
</body>
</html>
