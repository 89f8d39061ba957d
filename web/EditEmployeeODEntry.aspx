<%@ Page Language="C#" AutoEventWireup="true" Inherits="EditEmployeeODEntry, Part003" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Employee OD Entry</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript">
        function CloseAndRebind() { var w = window.frameElement && window.frameElement.radWindow; if (w) w.close(); else window.close(); }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <table>
            <tr><td>Employee</td><td><asp:TextBox ID="txt_EmployeeName" runat="server" ReadOnly="true" /><asp:Label ID="lbl_EmployeeId" runat="server" style="display:none" /></td></tr>
            <tr><td>From Date</td><td><telerik:RadDatePicker ID="DTP_FromDate" runat="server" /></td></tr>
            <tr><td>To Date</td><td><telerik:RadDatePicker ID="DTP_ToDate" runat="server" /></td></tr>
            <tr><td>Type</td>
                <td><asp:DropDownList ID="drp_OutDoorType" runat="server">
                        <asp:ListItem Text="Official" Value="Official" />
                        <asp:ListItem Text="Out of Station" Value="Out of Station" />
                    </asp:DropDownList></td></tr>
            <tr><td>Session</td>
                <td><asp:DropDownList ID="drp_Session" runat="server">
                        <asp:ListItem Text="Full Day" Value="All" />
                        <asp:ListItem Text="First Half" Value="Session1" />
                        <asp:ListItem Text="Second Half" Value="Session2" />
                    </asp:DropDownList></td></tr>
            <tr><td>Begin Time</td><td><telerik:RadTimePicker ID="dtp_BeginTime" runat="server" /></td></tr>
            <tr><td>End Time</td><td><telerik:RadTimePicker ID="Dtp_EndTime" runat="server" /></td></tr>
            <tr><td>Remarks</td><td><asp:TextBox ID="txt_Remarks" runat="server" /></td></tr>
            <tr><td>Approved</td><td><asp:CheckBox ID="chk_IsApproved" runat="server" /> By <asp:TextBox ID="txt_ApprovedBy" runat="server" /></td></tr>
        </table>
        <asp:HiddenField ID="hdn_OldFromDate" runat="server" />
        <asp:HiddenField ID="hdn_OldToDate" runat="server" />
        <asp:Button ID="btn_Save" runat="server" Text="Save" OnClick="btn_Save_OnClick" />
    </form>
</body>
</html>
