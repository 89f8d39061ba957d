<%@ Page Language="C#" AutoEventWireup="true" Inherits="AddEditCompanyDetails, Part012" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Company Details</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript">
        function CloseAndRebind() { var w = window.frameElement && window.frameElement.radWindow; if (w) w.close(); else window.close(); }
    </script>
</head>
<body>
    <form id="form1" runat="server" enctype="multipart/form-data">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <table>
            <tr><td>Company Name</td><td><asp:TextBox ID="txt_CompanyName" runat="server" /></td></tr>
            <tr><td>Short Name</td><td><asp:TextBox ID="txt_ShortName" runat="server" /></td></tr>
            <tr><td>Address</td><td><asp:TextBox ID="txt_Address" runat="server" TextMode="MultiLine" /></td></tr>
            <tr><td>eMail</td><td><asp:TextBox ID="txt_eMail" runat="server" /></td></tr>
            <tr><td>Web Site</td><td><asp:TextBox ID="txt_WebSite" runat="server" /></td></tr>
            <tr><td>Zone</td><td><asp:DropDownList ID="drp_Zone" runat="server" /></td></tr>
            <tr><td colspan="2"><asp:CheckBox ID="chk_CompanyIsVisible" runat="server" Text="Visible" /></td></tr>
            <tr id="tr_AutoGenerateEmployeecode" runat="server">
                <td><asp:CheckBox ID="chk_IsAutoGenerateEmpCode" runat="server" Text="Auto Generate Employee Code" /></td>
                <td>Employee Code Prefix <asp:TextBox ID="txt_EmpCodePrefix" runat="server" />
                    Prefix <asp:TextBox ID="txt_Prefix" runat="server" />
                    Length <asp:TextBox ID="txt_Length" runat="server" /></td></tr>
            <tr><td>Logo</td><td><telerik:RadAsyncUpload ID="dlFileName" runat="server" /><asp:Image ID="Img_Company" runat="server" Height="60px" /></td></tr>
        </table>
        <asp:HiddenField ID="hdn_oldCompanySNme" runat="server" />
        <asp:Button ID="btn_Save" runat="server" Text="Save" OnClick="btn_Save_OnClick" />
    </form>
</body>
</html>
