<%@ Page Language="C#" AutoEventWireup="true" Inherits="DownloadAttLogsByEmployeeCode, Part004" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Download Att Logs</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        From <telerik:RadDatePicker ID="dtp_FromDate" runat="server" /> To <telerik:RadDatePicker ID="dtp_ToDate" runat="server" />
        <asp:Button ID="btn_DownloadLogs" runat="server" Text="Download Logs" OnClick="btn_DownloadLogs_OnClick" />
        <telerik:RadGrid ID="Grid_Device" runat="server" AutoGenerateColumns="false" AllowMultiRowSelection="true"
            OnNeedDataSource="Grid_Device_NeedDataSource">
            <MasterTableView DataKeyNames="DeviceId">
                <Columns>
                    <telerik:GridClientSelectColumn UniqueName="SelectColumn" />
                    <telerik:GridBoundColumn DataField="DeviceId" UniqueName="DeviceId" HeaderText="Id" />
                    <telerik:GridBoundColumn DataField="DeviceSName" UniqueName="DeviceSName" HeaderText="Device" />
                    <telerik:GridBoundColumn DataField="SerialNumber" UniqueName="SerialNumber" HeaderText="Serial Number" />
                    <telerik:GridBoundColumn DataField="DeviceDirection" UniqueName="DeviceDirection" HeaderText="Direction" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>
