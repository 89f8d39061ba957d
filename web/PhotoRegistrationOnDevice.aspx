<%@ Page Language="C#" AutoEventWireup="true" Inherits="PhotoRegistrationOnDevice, Part016" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Photo Registration On Device</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <table>
        <tr><td valign="top">
        <telerik:RadGrid ID="Grid_Device" runat="server" AutoGenerateColumns="false" AllowMultiRowSelection="true"
            OnNeedDataSource="Grid_Device_NeedDataSource" OnItemCreated="Grid_Device_ItemCreated">
            <ClientSettings><Selecting AllowRowSelect="true" /></ClientSettings>
            <MasterTableView DataKeyNames="DeviceId">
                <Columns>
                    <telerik:GridClientSelectColumn UniqueName="SelectColumn" />
                    <telerik:GridBoundColumn DataField="DeviceId" UniqueName="DeviceId" HeaderText="Device Id" />
                    <telerik:GridBoundColumn DataField="DeviceFName" UniqueName="DeviceFName" HeaderText="Device Name" />
                    <telerik:GridBoundColumn DataField="SerialNumber" UniqueName="SerialNumber" HeaderText="Serial Number" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
        </td><td valign="top">
        <telerik:RadGrid ID="Grid_Users" runat="server" AutoGenerateColumns="false" AllowMultiRowSelection="true" AllowPaging="true" PageSize="50" AllowFilteringByColumn="true"
            OnNeedDataSource="Grid_Users_NeedDataSource" OnItemCreated="Grid_Users_ItemCreated" OnPageIndexChanged="Grid_Users_PageIndexChanged">
            <ClientSettings><Selecting AllowRowSelect="true" /></ClientSettings>
            <MasterTableView DataKeyNames="EmployeeCode">
                <Columns>
                    <telerik:GridClientSelectColumn UniqueName="SelectColumn" />
                    <telerik:GridBoundColumn DataField="EmployeeCode" UniqueName="EmployeeCode" HeaderText="Employee Code" />
                    <telerik:GridBoundColumn DataField="EmployeeName" UniqueName="EmployeeName" HeaderText="Employee Name" />
                    <telerik:GridBoundColumn DataField="EmployeeCodeInDevice" UniqueName="EmployeeCodeInDevice" HeaderText="Employee Code In Device" />
                    <telerik:GridBoundColumn DataField="CardNumber" UniqueName="CardNumber" HeaderText="Card Number" />
                    <telerik:GridBoundColumn DataField="QRCode" UniqueName="QRCode" HeaderText="QR Code" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
        </td></tr>
        </table>
        <asp:Button ID="btn_Upload" runat="server" Text="Upload Photos To Devices" OnClick="btn_Upload_Click" />
    </form>
</body>
</html>
