<%@ Page Language="C#" AutoEventWireup="true" Inherits="AddEditShiftRoster, Part014" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Shift Roster</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <table>
            <tr><td>Rotation Name</td><td><asp:TextBox ID="txt_RotationName" runat="server" /></td></tr>
            <tr><td>Begin Day</td><td><telerik:RadDatePicker ID="dtp_BeginDay" runat="server" /></td></tr>
            <tr><td>End Day</td><td><telerik:RadDatePicker ID="dtp_EndDay" runat="server" /></td></tr>
            <tr><td>Weekly Off 1</td><td><asp:CheckBox ID="chk_WeeklyOff1" runat="server" /> <asp:DropDownList ID="drp_WeeklyOff1" runat="server"><asp:ListItem Text="Sunday" Value="Sunday" /><asp:ListItem Text="Monday" Value="Monday" /><asp:ListItem Text="Tuesday" Value="Tuesday" /><asp:ListItem Text="Wednesday" Value="Wednesday" /><asp:ListItem Text="Thursday" Value="Thursday" /><asp:ListItem Text="Friday" Value="Friday" /><asp:ListItem Text="Saturday" Value="Saturday" /></asp:DropDownList></td></tr>
            <tr><td>Weekly Off 2</td><td><asp:CheckBox ID="chk_WeeklyOff2" runat="server" /> <asp:DropDownList ID="drp_WeeklyOff2" runat="server"><asp:ListItem Text="Sunday" Value="Sunday" /><asp:ListItem Text="Monday" Value="Monday" /><asp:ListItem Text="Tuesday" Value="Tuesday" /><asp:ListItem Text="Wednesday" Value="Wednesday" /><asp:ListItem Text="Thursday" Value="Thursday" /><asp:ListItem Text="Friday" Value="Friday" /><asp:ListItem Text="Saturday" Value="Saturday" /></asp:DropDownList>
                <asp:DropDownList ID="drp_WeeklyOff2Occurence" runat="server"><asp:ListItem Text="Every" Value="Every" /><asp:ListItem Text="Alt(2,4)" Value="Alt(2,4)" /><asp:ListItem Text="Alt(1,3,5)" Value="Alt(1,3,5)" /><asp:ListItem Text="1st" Value="1st" /><asp:ListItem Text="2nd" Value="2nd" /><asp:ListItem Text="3rd" Value="3rd" /><asp:ListItem Text="4th" Value="4th" /><asp:ListItem Text="5th" Value="5th" /></asp:DropDownList></td></tr>
            <tr><td>Rotation Type</td><td>
                <asp:RadioButton ID="rbtn_Weekly" runat="server" GroupName="RotationType" Text="Weekly" Checked="true" />
                <asp:RadioButton ID="rbtn_Monthly" runat="server" GroupName="RotationType" Text="Monthly" />
                <asp:RadioButton ID="rbtn_RecursionShift" runat="server" GroupName="RotationType" Text="Recursion Shift" /></td></tr>
        </table>
        <fieldset><legend>Weekly</legend>
            <table>
                <tr><td>Monday</td><td><asp:DropDownList ID="drp_Monday" runat="server" /></td></tr>
                <tr><td>Tuesday</td><td><asp:DropDownList ID="drp_Tuesday" runat="server" /></td></tr>
                <tr><td>Wednesday</td><td><asp:DropDownList ID="drp_Wednesday" runat="server" /></td></tr>
                <tr><td>Thursday</td><td><asp:DropDownList ID="drp_Thursday" runat="server" /></td></tr>
                <tr><td>Friday</td><td><asp:DropDownList ID="drp_Friday" runat="server" /></td></tr>
                <tr><td>Saturday</td><td><asp:DropDownList ID="drp_Saturday" runat="server" /></td></tr>
                <tr><td>Sunday</td><td><asp:DropDownList ID="drp_Sunday" runat="server" /></td></tr>
            </table>
        </fieldset>
        <fieldset><legend>Monthly (select days, then right-click to pick a shift)</legend>
            <telerik:RadContextMenu ID="RadContextMenu_Shift" runat="server" OnItemClick="RadContextMenu_Shift_OnItemClick" />
            <telerik:RadGrid ID="dg_Monthly" runat="server" AutoGenerateColumns="false" OnNeedDataSource="Grid_Monthly_NeedDataSource">
                <ClientSettings><Selecting CellSelectionMode="MultiCell" /></ClientSettings>
                <MasterTableView>
                    <Columns>
                    <telerik:GridBoundColumn DataField="Mon" UniqueName="Mon" HeaderText="Mon" />
                    <telerik:GridBoundColumn DataField="Tue" UniqueName="Tue" HeaderText="Tue" />
                    <telerik:GridBoundColumn DataField="Wed" UniqueName="Wed" HeaderText="Wed" />
                    <telerik:GridBoundColumn DataField="Thu" UniqueName="Thu" HeaderText="Thu" />
                    <telerik:GridBoundColumn DataField="Fri" UniqueName="Fri" HeaderText="Fri" />
                    <telerik:GridBoundColumn DataField="Sat" UniqueName="Sat" HeaderText="Sat" />
                    <telerik:GridBoundColumn DataField="Sun" UniqueName="Sun" HeaderText="Sun" />
                    </Columns>
                </MasterTableView>
            </telerik:RadGrid>
        </fieldset>
        <fieldset><legend>Recursion Shift</legend>
            <table>
                <tr><td>Shift Interval</td><td><asp:TextBox ID="txt_RecursionShiftInterval" runat="server" /> <asp:CheckBox ID="chk_IsMonthly" runat="server" Text="Monthly" /></td></tr>
                <tr><td>Shift 1</td><td><asp:DropDownList ID="drp_RecursionShift1" runat="server" /></td></tr>
                <tr><td>Shift 2</td><td><asp:DropDownList ID="drp_RecursionShift2" runat="server" /></td></tr>
                <tr><td>Shift 3</td><td><asp:DropDownList ID="drp_RecursionShift3" runat="server" /></td></tr>
                <tr><td>Shift 4</td><td><asp:DropDownList ID="drp_RecursionShift4" runat="server" /></td></tr>
                <tr><td>Shift 5</td><td><asp:DropDownList ID="drp_RecursionShift5" runat="server" /></td></tr>
            </table>
        </fieldset>
        <asp:Button ID="btn_Save" runat="server" Text="Save" OnClick="btn_Save_OnClick" />
        <asp:Button ID="btn_Close" runat="server" Text="Close" OnClick="btn_Close_OnClick" OnClientClick="window.close(); return false;" />
        <br /><asp:Label ID="lbl_Error" runat="server" ForeColor="Red" />
    </form>
</body>
</html>
