<%@ Page Language="C#" AutoEventWireup="true" Inherits="HRMS_EmployeeTimeSheetsHours, Part015" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Time Sheet Hours</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadGrid ID="Grid_EmployeeTimeSheetHour" runat="server" AutoGenerateColumns="false" AllowMultiRowSelection="true"
            OnNeedDataSource="Grid_EmployeeTimeSheetHour_NeedDataSource" OnItemDataBound="Grid_EmployeeTimeSheetHour_ItemDataBound">
            <ClientSettings><Selecting AllowRowSelect="true" /></ClientSettings>
            <MasterTableView>
                <Columns>
                    <telerik:GridClientSelectColumn UniqueName="SelectColumn" />
                    <telerik:GridBoundColumn DataField="ProjectName" UniqueName="ProjectName" HeaderText="Project" />
                    <telerik:GridBoundColumn DataField="ActivityName" UniqueName="ActivityName" HeaderText="Activity" />
                    <telerik:GridBoundColumn DataField="MondayHour" UniqueName="MondayHour" HeaderText="Mon" />
                    <telerik:GridBoundColumn DataField="TuesdayHour" UniqueName="TuesdayHour" HeaderText="Tue" />
                    <telerik:GridBoundColumn DataField="WednesdayHour" UniqueName="WednesdayHour" HeaderText="Wed" />
                    <telerik:GridBoundColumn DataField="ThursdayHour" UniqueName="ThursdayHour" HeaderText="Thu" />
                    <telerik:GridBoundColumn DataField="FridayHour" UniqueName="FridayHour" HeaderText="Fri" />
                    <telerik:GridBoundColumn DataField="SaturdayHour" UniqueName="SaturdayHour" HeaderText="Sat" />
                    <telerik:GridBoundColumn DataField="SundayHour" UniqueName="SundayHour" HeaderText="Sun" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
        <asp:Button ID="btn_AddRow" runat="server" Text="Add Row" OnClick="btn_AddRow_OnClick" />
        <asp:Button ID="btn_RemoveRow" runat="server" Text="Remove Row" OnClick="btn_RemoveRow_OnClick" />
        <asp:Button ID="btn_Save" runat="server" Text="Save" OnClick="btn_Save_OnClick" />
        <asp:Button ID="btn_Reset" runat="server" Text="Reset" OnClick="btn_Reset_OnClick" />
        <asp:Button ID="btn_Cancel" runat="server" Text="Cancel" OnClick="btn_Cancel_OnClick" />
    </form>
</body>
</html>
