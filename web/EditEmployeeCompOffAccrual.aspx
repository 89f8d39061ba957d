<%@ Page Language="C#" AutoEventWireup="true" Inherits="eTimeMate.EditEmployeeCompOffAccrual, Part004" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Employee Comp Off Accrual</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript">
        function CloseAndRebind() { var w = window.frameElement && window.frameElement.radWindow; if (w) w.close(); else window.close(); }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadStyleSheetManager ID="RadStyleSheetManager1" runat="server" />
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <table>
            <tr><td>Employee</td><td><asp:TextBox ID="txt_EmployeeName" runat="server" ReadOnly="true" /> <asp:Label ID="lbl_EmployeeId" runat="server" style="display:none" /></td></tr>
            <tr><td>Worked On</td><td><telerik:RadDatePicker ID="DTP_WOP_HPDate" runat="server" /></td></tr>
            <tr><td>Approved</td><td><asp:CheckBox ID="chk_IsApproved" runat="server" /></td></tr>
            <tr><td>Approved By</td><td><asp:TextBox ID="txt_ApprovedBy" runat="server" ReadOnly="true" /></td></tr>
            <tr><td>Remarks</td><td><asp:TextBox ID="txt_Remarks" runat="server" /></td></tr>
        </table>
        <telerik:RadButton ID="btn_Update" runat="server" Text="Save" OnClick="btn_Save_OnClick" />
    </form>
</body>
</html>
