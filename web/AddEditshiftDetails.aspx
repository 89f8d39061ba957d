<%@ Page Language="C#" AutoEventWireup="true" Inherits="AddEditshiftDetails, Part004" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Shift Details</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript">
        function GetRadWindow() { return window.radWindow || (window.frameElement && window.frameElement.radWindow) || null; }
        function CloseAndRebind() { var w = GetRadWindow(); if (w) w.close(); }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <table>
            <tr><td>Shift Name</td><td><asp:TextBox ID="txt_ShiftName" runat="server" /></td></tr>
            <tr><td>Shift Code</td><td><asp:TextBox ID="txt_ShiftCode" runat="server" /></td></tr>
            <tr><td>Company</td><td><asp:DropDownList ID="drp_Company" runat="server" /></td></tr>
            <tr><td>Schedule</td><td><asp:RadioButton ID="rbtn_ShiftScheduleStatic" runat="server" GroupName="Schedule" Text="Static" Checked="true" /> <asp:RadioButton ID="rbtn_ShiftScheduleFlexible" runat="server" GroupName="Schedule" Text="Flexible" /></td></tr>
            <tr><td>Begin Time</td><td><telerik:RadTimePicker ID="dtp_BeginTime" runat="server" /></td></tr>
            <tr><td>End Time</td><td><telerik:RadTimePicker ID="Dtp_EndTime" runat="server" /></td></tr>
            <tr><td>Shift Duration (min)</td><td><asp:TextBox ID="txt_Shiftduration" runat="server" /></td></tr>
            <tr><td>Break Duration (min)</td><td><asp:TextBox ID="txt_BreakDuration" runat="server" /></td></tr>
            <tr><td>Break 1</td><td><asp:CheckBox ID="chk_IsBreak1" runat="server" /></td></tr>
            <tr><td>Break 1 Begin</td><td><telerik:RadTimePicker ID="dtp_Break1BeginTime" runat="server" /></td></tr>
            <tr><td>Break 1 End</td><td><telerik:RadTimePicker ID="dtp_Break1EndTime" runat="server" /></td></tr>
            <tr><td>Min Break 1 Duration</td><td><asp:TextBox ID="txt_MinBreak1Duration" runat="server" /></td></tr>
            <tr><td>Break 1 Punch Begin Before</td><td><asp:TextBox ID="txt_Break1PunchBeginBefore" runat="server" /></td></tr>
            <tr><td>Break 1 Punch End After</td><td><asp:TextBox ID="txt_Break1PunchEndAfter" runat="server" /></td></tr>
            <tr><td>Break 2</td><td><asp:CheckBox ID="chk_IsBreak2" runat="server" /></td></tr>
            <tr><td>Break 2 Begin</td><td><telerik:RadTimePicker ID="dtp_Break2BeginTime" runat="server" /></td></tr>
            <tr><td>Break 2 End</td><td><telerik:RadTimePicker ID="dtp_Break2EndTime" runat="server" /></td></tr>
            <tr><td>Punch Begin Before</td><td><asp:CheckBox ID="chk_PunchBeginBefore" runat="server" /> <asp:TextBox ID="mtxt_PunchBeginBefore" runat="server" Text="0" /></td></tr>
            <tr><td>Punch End After</td><td><asp:CheckBox ID="chk_PunchEndAfter" runat="server" /> <asp:TextBox ID="mtxt_PunchEndAfter" runat="server" Text="0" /></td></tr>
            <tr><td>Grace Time</td><td><asp:CheckBox ID="chk_GraceTime" runat="server" /> <asp:TextBox ID="mtxt_GraceTime" runat="server" Text="0" /></td></tr>
            <tr><td>Partial Day On</td><td><asp:CheckBox ID="chk_PartialDayOn" runat="server" /> <asp:DropDownList ID="drp_PartialDayOn" runat="server"><asp:ListItem Text="Sunday" /><asp:ListItem Text="Monday" /><asp:ListItem Text="Tuesday" /><asp:ListItem Text="Wednesday" /><asp:ListItem Text="Thursday" /><asp:ListItem Text="Friday" /><asp:ListItem Text="Saturday" /></asp:DropDownList></td></tr>
            <tr><td>Partial Day Begin</td><td><telerik:RadTimePicker ID="dtp_PartialDayBeginTime" runat="server" /></td></tr>
            <tr><td>Partial Day End</td><td><telerik:RadTimePicker ID="dtp_PartialDayEndTime" runat="server" /></td></tr>
            <tr><td>Half Day weeks</td><td><asp:CheckBox ID="chk_IsHalfDay_1" runat="server" Text="1" /> <asp:CheckBox ID="chk_IsHalfDay_2" runat="server" Text="2" /> <asp:CheckBox ID="chk_IsHalfDay_3" runat="server" Text="3" /> <asp:CheckBox ID="chk_IsHalfDay_4" runat="server" Text="4" /> <asp:CheckBox ID="chk_IsHalfDay_5" runat="server" Text="5" /></td></tr>
            <tr><td>Partial Day 2 On</td><td><asp:CheckBox ID="chk_PartialDay2On" runat="server" /> <asp:DropDownList ID="drp_PartialDay2On" runat="server"><asp:ListItem Text="Sunday" /><asp:ListItem Text="Monday" /><asp:ListItem Text="Tuesday" /><asp:ListItem Text="Wednesday" /><asp:ListItem Text="Thursday" /><asp:ListItem Text="Friday" /><asp:ListItem Text="Saturday" /></asp:DropDownList></td></tr>
            <tr><td>Half Day 2 weeks</td><td><asp:CheckBox ID="chk_IsHalfDay2_1" runat="server" Text="1" /> <asp:CheckBox ID="chk_IsHalfDay2_2" runat="server" Text="2" /> <asp:CheckBox ID="chk_IsHalfDay2_3" runat="server" Text="3" /> <asp:CheckBox ID="chk_IsHalfDay2_4" runat="server" Text="4" /> <asp:CheckBox ID="chk_IsHalfDay2_5" runat="server" Text="5" /></td></tr>
            <tr><td>Mark Half Day If Late By</td><td><asp:CheckBox ID="chk_IsMarkHalfDayTime" runat="server" /></td></tr>
            <tr><td>Half Day Late Time</td><td><telerik:RadTimePicker ID="dtp_MarkHalfDayTime" runat="server" /></td></tr>
            <tr><td>Mark Half Day If Early By</td><td><asp:CheckBox ID="chk_IsMarkHalfEarlyBy" runat="server" /></td></tr>
            <tr><td>Half Day Early Time</td><td><telerik:RadTimePicker ID="dtp_MarkHalfEarlyTime" runat="server" /></td></tr>
            <tr><td>Mark 3/4 Day If Early By</td><td><asp:CheckBox ID="chk_IsThirdFourthEarlyBy" runat="server" /></td></tr>
            <tr><td>3/4 Day Early Time</td><td><telerik:RadTimePicker ID="dtp_MarkhirdFourthEarlyByDayTime" runat="server" /></td></tr>
            <tr><td>Flexi Shift Ends Next Day</td><td><asp:CheckBox ID="chk_IsFlexiShiftEndNextDay" runat="server" /></td></tr>
            <tr><td>Flexi Next Day End</td><td><telerik:RadTimePicker ID="dtp_FlexiShiftNextDayEndTime" runat="server" /></td></tr>
            <tr><td>Half Day Starts From</td><td><telerik:RadTimePicker ID="dtp_HalfDayStartFrom" runat="server" /></td></tr>
            <tr><td>Half Day Grace Time</td><td><asp:TextBox ID="txt_HalfDayGraceTime" runat="server" /></td></tr>
        </table>
        <asp:Button ID="btn_Save" runat="server" Text="Save" OnClick="btn_Save_OnClick" />
    </form>
</body>
</html>
