<%@ Page Language="C#" AutoEventWireup="true" Inherits="FooterDetails, Part009" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Vendor Details</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server">
            <Windows>
                <telerik:RadWindow ID="VendorDetailsDialog" runat="server" Title="Vendor Details" />
            </Windows>
        </telerik:RadWindowManager>
        <table>
            <tr><td>Company Name</td><td><asp:TextBox ID="txt_CompanyName" runat="server" /></td></tr>
            <tr><td>Address</td><td><asp:TextBox ID="txt_Address" runat="server" TextMode="MultiLine" /></td></tr>
            <tr><td>Website</td><td><asp:TextBox ID="txt_CompanyWebsite" runat="server" /></td></tr>
            <tr><td>Contact Us</td><td><asp:TextBox ID="txt_CompanyContactUs" runat="server" /></td></tr>
        </table>
        <asp:Button ID="btn_Save" runat="server" Text="Save" OnClick="btn_Save_OnClick" />
        <asp:Button ID="btn_Close" runat="server" Text="Close" OnClick="btn_Close_OnClick" />
    </form>
</body>
</html>
