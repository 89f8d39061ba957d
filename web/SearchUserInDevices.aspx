<%@ Page Language="C#" AutoEventWireup="true" Inherits="SearchUserInDevices, Part006" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Search User In Devices</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        Employee <asp:DropDownList ID="drp_EmployeeDeviceCode" runat="server" />
        <asp:Button ID="btn_Filter" runat="server" Text="Search" OnClick="btn_Filter_OnClick" />
        <telerik:RadGrid ID="Grid_Device" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="50"
            OnNeedDataSource="Grid_Device_NeedDataSource">
            <MasterTableView DataKeyNames="DeviceId">
                <Columns>
                    <telerik:GridBoundColumn DataField="DeviceId" UniqueName="DeviceId" HeaderText="Id" />
                    <telerik:GridBoundColumn DataField="DeviceFName" UniqueName="DeviceFName" HeaderText="Device" />
                    <telerik:GridBoundColumn DataField="SerialNumber" UniqueName="SerialNumber" HeaderText="Serial Number" />
                    <telerik:GridBoundColumn DataField="DeviceDirection" UniqueName="DeviceDirection" HeaderText="Direction" />
                    <telerik:GridBoundColumn DataField="LastPing" UniqueName="LastPing" HeaderText="Last Ping" DataFormatString="{0:yyyy-MM-dd HH:mm}" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>
