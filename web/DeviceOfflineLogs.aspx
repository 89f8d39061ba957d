<%@ Page Language="C#" AutoEventWireup="true" Inherits="DeviceOfflineLogs, Part006" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Device Offline Logs</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadGrid ID="Grid_DeviceOfflineLogs" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="50"
            OnNeedDataSource="Grid_DeviceOfflineLogs_NeedDataSource" OnItemCommand="Grid_DeviceOfflineLogs_ItemCommand">
            <MasterTableView CommandItemDisplay="Top">
                <CommandItemSettings ShowExportToExcelButton="true" ShowAddNewRecordButton="false" />
                <Columns>
                    <telerik:GridBoundColumn DataField="DeviceSName" UniqueName="DeviceSName" HeaderText="Device" />
                    <telerik:GridBoundColumn DataField="SerialNumber" UniqueName="SerialNumber" HeaderText="Serial Number" />
                    <telerik:GridBoundColumn DataField="LocationCode" UniqueName="LocationCode" HeaderText="Location" />
                    <telerik:GridBoundColumn DataField="PreviousOnline" UniqueName="PreviousOnline" HeaderText="Went Offline" DataFormatString="{0:yyyy-MM-dd HH:mm}" />
                    <telerik:GridBoundColumn DataField="CurrentOnline" UniqueName="CurrentOnline" HeaderText="Back Online" DataFormatString="{0:yyyy-MM-dd HH:mm}" />
                    <telerik:GridBoundColumn DataField="OfflineTime" UniqueName="OfflineTime" HeaderText="Offline (hh:mm)" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>
