<%@ Page Language="C#" AutoEventWireup="true" Inherits="EmployeeDeviceLogsDashBoard, Part012" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Employee Device Logs Dash Board</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <asp:Timer ID="Timer1" runat="server" Interval="30000" Enabled="false" OnTick="Timer1_Tick" />
        <div class="card">Today's punches: <asp:Label ID="spn_TotalTodayPunch" runat="server" ClientIDMode="Static" /></div>
        <div class="card">Today's high-temperature punches: <asp:Label ID="spn_TotalTodayHighTempPunch" runat="server" ClientIDMode="Static" /></div>
        <asp:CheckBox ID="chk_ShowOnlyHighTemperature" runat="server" Text="Show only high temperature" AutoPostBack="true" OnCheckedChanged="Timer1_Tick" />
        <telerik:RadGrid ID="Grid_EmployeeDeviceLogs" runat="server" AutoGenerateColumns="false" OnNeedDataSource="Grid_EmployeeDeviceLogs_NeedDataSource">
            <MasterTableView>
                <Columns>
                    <telerik:GridTemplateColumn UniqueName="Photo" HeaderText="Photo">
                        <ItemTemplate><img src='<%# Eval("LogDateWithUserId") %>' height="40" alt="" /></ItemTemplate>
                    </telerik:GridTemplateColumn>
                    <telerik:GridBoundColumn DataField="EmployeeCodeInDevice" UniqueName="EmployeeCodeInDevice" HeaderText="Employee Code" />
                    <telerik:GridBoundColumn DataField="EmployeeName" UniqueName="EmployeeName" HeaderText="Employee Name" />
                    <telerik:GridBoundColumn DataField="LogDate" UniqueName="LogDate" HeaderText="Log Date" />
                    <telerik:GridBoundColumn DataField="Direction" UniqueName="Direction" HeaderText="Direction" />
                    <telerik:GridBoundColumn DataField="Temperature" UniqueName="Temperature" HeaderText="Temperature" />
                    <telerik:GridBoundColumn DataField="DeviceSName" UniqueName="DeviceSName" HeaderText="Device" />
                    <telerik:GridBoundColumn DataField="SerialNumber" UniqueName="SerialNumber" HeaderText="Serial Number" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>
