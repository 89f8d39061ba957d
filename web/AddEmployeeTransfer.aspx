<%@ Page Language="C#" AutoEventWireup="true" Inherits="AddEmployeeTransfer, Part009" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Employee Transfer</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript">
        function GetRadWindow() { return window.radWindow || (window.frameElement && window.frameElement.radWindow); }
        function CloseAndRebind() { var w = GetRadWindow(); if (w) { w.BrowserWindow.refreshGrid(); w.close(); } }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <table>
            <tr><td>Employee</td><td><telerik:RadComboBox ID="cmb_Employees" runat="server" EnableLoadOnDemand="true" AutoPostBack="true"
                OnItemsRequested="cmb_Employees_ItemsRequested" OnSelectedIndexChanged="cmb_Employees_SelectedIndexChanged" /></td></tr>
            <tr><td>Company</td><td><asp:DropDownList ID="cmb_Company" runat="server" /></td></tr>
            <tr><td>Category</td><td><asp:DropDownList ID="cmb_Category" runat="server" /></td></tr>
            <tr><td>Department</td><td><asp:DropDownList ID="cmb_Department" runat="server" /></td></tr>
            <tr><td>Designation</td><td><asp:DropDownList ID="cmb_Designation" runat="server" /></td></tr>
            <tr><td>Location</td><td><asp:DropDownList ID="cmb_Location" runat="server" /></td></tr>
            <tr><td>Effective From</td><td><telerik:RadDatePicker ID="dtp_RadDatePicker" runat="server" /></td></tr>
        </table>
        <asp:Button ID="btn_Change" runat="server" Text="Transfer" OnClick="btn_Change_Click" />
    </form>
</body>
</html>
