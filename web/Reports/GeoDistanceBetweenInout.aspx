<%@ Page Language="C#" AutoEventWireup="true" Inherits="GeoDistanceBetweenInout, Part010" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Geo Distance Between In and Out</title>
    <link href="../Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
                <fieldset>
                    <legend>Geo Distance Between In and Out Punches (km)</legend>
                    <table>
                        <tr><td>From Date</td><td><telerik:RadDatePicker ID="dtp_FromDate" runat="server" /></td></tr>
                        <tr><td>To Date</td><td><telerik:RadDatePicker ID="dtp_ToDate" runat="server" /></td></tr>
                        <tr><td colspan="2"><asp:CheckBox ID="chk_FilterEmployee" runat="server" Text="Filter Employee" /></td></tr>
                        <tr><td>Employee Code</td><td><asp:TextBox ID="txt_EmployeeCode" runat="server" /> <asp:CheckBox ID="chk_IsExcat" runat="server" Text="Exact" /></td></tr>
                        <tr><td>Employee Name</td><td><asp:TextBox ID="txt_EmployeeName" runat="server" /></td></tr>
                        <tr><td>Company</td><td><asp:DropDownList ID="drp_Company" runat="server" /></td></tr>
                        <tr><td>Department</td><td><asp:DropDownList ID="drp_Department" runat="server" /></td></tr>
                    </table>
                    <asp:Button ID="btn_Generate" runat="server" Text="Generate" OnClick="btn_Generate_OnClick" />
                    <asp:Label ID="lbl_Message" runat="server" />
                </fieldset>
        <telerik:RadProgressArea ID="RadProgressArea1" runat="server" />
    </form>
</body>
</html>
