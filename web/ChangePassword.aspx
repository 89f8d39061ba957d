<%@ Page Language="C#" AutoEventWireup="true" Inherits="ChangePassword, Part003" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Change Password</title>
    <link href="~/Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <telerik:RadWindow ID="ChangePasswordDialog" runat="server" Title="Change Password" VisibleOnPageLoad="true" Width="460px" Height="300px">
            <ContentTemplate>
                <table>
                    <tr><td><label for="txt_OldPassword">Old Password</label></td>
                        <td><asp:TextBox ID="txt_OldPassword" runat="server" ClientIDMode="Static" TextMode="Password" /></td></tr>
                    <tr><td><label for="txt_NewPassword">New Password</label></td>
                        <td><asp:TextBox ID="txt_NewPassword" runat="server" ClientIDMode="Static" TextMode="Password" /></td></tr>
                    <tr><td><label for="txt_ConfirmPassword">Confirm Password</label></td>
                        <td><asp:TextBox ID="txt_ConfirmPassword" runat="server" ClientIDMode="Static" TextMode="Password" /></td></tr>
                    <tr><td colspan="2" id="td_StrongPasswordPolicy" runat="server">
                        The password must hold upper- and lower-case letters, a digit and a special character.
                        Password age: <asp:Label ID="lbl_PasswordAge" runat="server" ClientIDMode="Static" /> days.</td></tr>
                </table>
                <asp:Button ID="btn_Save" runat="server" ClientIDMode="Static" Text="Save" OnClick="btn_Save_OnClick" />
                <asp:Button ID="btn_Close" runat="server" ClientIDMode="Static" Text="Close" OnClick="btn_Close_OnClick" />
            </ContentTemplate>
        </telerik:RadWindow>
    </form>
</body>
</html>
