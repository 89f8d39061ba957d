<%@ Page Language="C#" AutoEventWireup="true" Inherits="EmployeeBioDetails, Part004" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Employee Bio Details</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <table>
            <tr><td>Name</td><td><asp:TextBox ID="txt_Name" runat="server" ReadOnly="true" /></td></tr>
            <tr><td>Employee Code In Device</td><td><asp:TextBox ID="txt_EmployeeCodeInDevice" runat="server" ReadOnly="true" /></td></tr>
            <tr><td>Device Name</td><td><asp:TextBox ID="txt_EmployeeDeviceName" runat="server" /></td></tr>
            <tr><td>Card Number</td><td><asp:TextBox ID="txt_CardNumber" runat="server" /></td></tr>
            <tr><td>Device Password</td><td><asp:TextBox ID="txt_Password" runat="server" /></td></tr>
            <tr><td>QR Code</td><td><asp:TextBox ID="txt_QRCode" runat="server" /></td></tr>
        </table>
        <asp:Button ID="btn_Save" runat="server" Text="Save" OnClick="btn_Save_OnClick" />
        <asp:Label ID="lbl_Error" runat="server" />
    </form>
</body>
</html>
