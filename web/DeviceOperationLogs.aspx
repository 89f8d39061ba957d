<%@ Page Language="C#" AutoEventWireup="true" Inherits="DeviceOperationLogs, Part006" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Device Operation Logs</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <telerik:RadAjaxManager ID="RadAjaxManager1" runat="server" />
        <telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel1" runat="server" />
        <telerik:RadGrid ID="Grid_DeviceOperationLogs" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="50"
            OnNeedDataSource="Grid_DeviceOperationLogs_NeedDataSource">
            <MasterTableView>
                <Columns>
                    <telerik:GridBoundColumn DataField="DeviceSName" UniqueName="DeviceSName" HeaderText="Device" />
                    <telerik:GridBoundColumn DataField="SerialNumber" UniqueName="SerialNumber" HeaderText="Serial Number" />
                    <telerik:GridBoundColumn DataField="DeviceOperationLogCode" UniqueName="DeviceOperationLogCode" HeaderText="Code" />
                    <telerik:GridBoundColumn DataField="OperationLogTypeName" UniqueName="OperationLogTypeName" HeaderText="Operation" />
                    <telerik:GridBoundColumn DataField="SLogDescription" UniqueName="SLogDescription" HeaderText="Description" />
                    <telerik:GridBoundColumn DataField="UserId" UniqueName="UserId" HeaderText="User" />
                    <telerik:GridBoundColumn DataField="EnrollUserId" UniqueName="EnrollUserId" HeaderText="Enrolled User" />
                    <telerik:GridBoundColumn DataField="DeviceOperationLogExecutedOn" UniqueName="DeviceOperationLogExecutedOn" HeaderText="Executed On" DataFormatString="{0:yyyy-MM-dd HH:mm:ss}" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>
