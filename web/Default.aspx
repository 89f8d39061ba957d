<%@ Page Language="C#" AutoEventWireup="true" Async="true" Inherits="_Default, Part005" %>
<%@ Register Assembly="WebFormsCaptcha" Namespace="WebFormsCaptcha" TagPrefix="captcha" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Smart Office Suite - Login</title>
    <link href="~/Styles/Site.css" rel="stylesheet" type="text/css" />
    <%-- from the site's root, so that the route CompanyName/{ClientName} finds them too --%>
    <script src="/Scripts/crypto-js/core.js" type="text/javascript"></script>
    <script src="/Scripts/crypto-js/enc-base64.js" type="text/javascript"></script>
    <script src="/Scripts/crypto-js/cipher-core.js" type="text/javascript"></script>
    <script src="/Scripts/crypto-js/aes.js" type="text/javascript"></script>
    <script src="/Scripts/Login.js" type="text/javascript"></script>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <div id="AntiForgeryDiv" runat="server"></div>
        <div class="login-box">
            <h2>Smart Office Suite</h2>
            <table>
                <tr>
                    <td><label for="txt_Login">Login Name</label></td>
                    <td><asp:TextBox ID="txt_Login" runat="server" ClientIDMode="Static" MaxLength="100" /></td>
                </tr>
                <tr>
                    <td><label for="txt_Password">Password</label></td>
                    <td><asp:TextBox ID="txt_Password" runat="server" ClientIDMode="Static" TextMode="Password" /></td>
                </tr>
                <tr>
                    <td><asp:Label ID="lbl_EnterCaptcha" runat="server" Text="Enter Captcha" /></td>
                    <td><captcha:WebFormsCaptcha ID="WebFormsCaptcha1" runat="server" />
                        <asp:TextBox ID="txt_CaptchaCode" runat="server" ClientIDMode="Static" /></td>
                </tr>
                <tr>
                    <td></td>
                    <td><asp:Button ID="btn_Login" runat="server" ClientIDMode="Static" Text="Login" OnClick="btn_Login_Click" OnClientClick="return EncryptLoginPassword();" /></td>
                </tr>
                <tr>
                    <td></td>
                    <td><asp:HyperLink ID="lnk_DatabaseSettings" runat="server" NavigateUrl="~/DatabaseSettings.aspx" Text="Database Settings" /></td>
                </tr>
            </table>
            <asp:Label ID="lbl_error2" runat="server" ClientIDMode="Static" CssClass="error" />
        </div>
        <asp:HiddenField ID="hdn_BMXDeviceCount" runat="server" />
        <asp:HiddenField ID="hdn_SSLDevCount" runat="server" />
        <asp:HiddenField ID="hdn_GKTechDevCount" runat="server" />
        <asp:HiddenField ID="hdn_AllSerialNumber" runat="server" />
        <asp:HiddenField ID="hdn_BMXDeviceSerialNumber" runat="server" />
        <asp:HiddenField ID="hdn_SSLSerialNumber" runat="server" />
        <asp:HiddenField ID="hdn_GKTechSerialNumber" runat="server" />
        <asp:HiddenField ID="hdn_Activationcode" runat="server" />
        <asp:HiddenField ID="hdn_LiecenceKey" runat="server" />
        <asp:HiddenField ID="hdn_ServerURL" runat="server" />
        <telerik:RadWindow ID="LicenseDialog" runat="server" Title="License" Modal="true" Width="520px" Height="420px">
            <ContentTemplate>
                <p><asp:Label ID="lbl_LicenseMessage" runat="server" ClientIDMode="Static" /></p>
                <table>
                    <tr><td>Activation Code</td><td><asp:TextBox ID="txt_ActivationCode" runat="server" ClientIDMode="Static" ReadOnly="true" /></td></tr>
                    <tr><td>License Key</td><td><asp:TextBox ID="txt_LicenseKey" runat="server" ClientIDMode="Static" TextMode="MultiLine" Rows="3" /></td></tr>
                    <tr><td>Partner Name</td><td><asp:TextBox ID="txt_PartnerName" runat="server" ClientIDMode="Static" /></td></tr>
                    <tr><td>Partner Email Id</td><td><asp:TextBox ID="txt_PartnerEmailId" runat="server" ClientIDMode="Static" /></td></tr>
                    <tr><td>Partner Address</td><td><asp:TextBox ID="txt_PartnerAddress" runat="server" ClientIDMode="Static" /></td></tr>
                    <tr><td>Partner Company Name</td><td><asp:TextBox ID="txt_PartnerCompanyName" runat="server" ClientIDMode="Static" /></td></tr>
                    <tr><td>Mobile Number</td><td><asp:TextBox ID="txt_MobileNumber" runat="server" ClientIDMode="Static" /></td></tr>
                </table>
                <asp:Button ID="btn_EditLicenseKey" runat="server" ClientIDMode="Static" Text="Save" OnClick="btn_EditLicenseKey_OnClick" />
            </ContentTemplate>
        </telerik:RadWindow>
    </form>
</body>
</html>
