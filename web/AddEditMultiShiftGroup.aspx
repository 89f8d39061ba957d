<%@ Page Language="C#" AutoEventWireup="true" Inherits="AddEditMultiShiftGroup, Part006" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Multi Shift Group</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <table>
            <tr><td>Group Name</td><td><asp:TextBox ID="txt_MultiShiftGroupFullName" runat="server" MaxLength="50" /></td></tr>
            <tr><td>Group Code</td><td><asp:TextBox ID="txt_MultiShiftGroupCode" runat="server" MaxLength="50" /></td></tr>
        </table>
        <telerik:RadGrid ID="Grid_MultiShift" runat="server" AutoGenerateColumns="false" AllowMultiRowSelection="true"
            OnNeedDataSource="Grid_MultiShift_NeedDataSource">
            <MasterTableView DataKeyNames="MultiShiftId">
                <Columns>
                    <telerik:GridClientSelectColumn UniqueName="SelectColumn" />
                    <telerik:GridBoundColumn DataField="MultiShiftId" UniqueName="MultiShiftId" HeaderText="Id" />
                    <telerik:GridBoundColumn DataField="MultiShiftCode" UniqueName="MultiShiftCode" HeaderText="Code" />
                    <telerik:GridBoundColumn DataField="MultiShiftName" UniqueName="MultiShiftName" HeaderText="Name" />
                    <telerik:GridBoundColumn DataField="MultiShiftBeginTime" UniqueName="MultiShiftBeginTime" HeaderText="Begin" />
                    <telerik:GridBoundColumn DataField="MultiShiftEndTime" UniqueName="MultiShiftEndTime" HeaderText="End" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
        <asp:Button ID="btn_Save" runat="server" Text="Save" OnClick="btn_Save_OnClick" />
    </form>
</body>
</html>
