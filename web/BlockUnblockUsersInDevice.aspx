<%@ Page Language="C#" AutoEventWireup="true" Inherits="BlockUnblockUsersInDevice, Part005" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Block Unblock Users In Device</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <telerik:RadAjaxManager ID="RadAjaxManager1" runat="server" />
        <telerik:RadAjaxLoadingPanel ID="ralp" runat="server" />
        <asp:CheckBox ID="chk_ShowBlockUser" runat="server" Text="Show Blocked Users" AutoPostBack="true" OnCheckedChanged="chk_ShowBlockUser_CheckedChanged" />
        <telerik:RadButton ID="btn_Block" runat="server" Text="Block" OnClick="btn_Block_OnClick" />
        <telerik:RadButton ID="btn_UnBlock" runat="server" Text="Un Block" OnClick="btn_UnBlock_OnClick" />
        <telerik:RadSplitter ID="RadSplitter1" runat="server">
            <telerik:RadPane ID="LeftPane" runat="server">
                <telerik:RadGrid ID="Grid_Device" runat="server" AutoGenerateColumns="false" AllowMultiRowSelection="true" OnNeedDataSource="Grid_Device_NeedDataSource" OnItemCreated="RadGrid_ItemCreated">
                    <MasterTableView DataKeyNames="DeviceId">
                        <Columns>
                            <telerik:GridClientSelectColumn UniqueName="ClientSelectColumn" />
                    <telerik:GridBoundColumn DataField="DeviceId" UniqueName="DeviceId" HeaderText="DeviceId" />
                    <telerik:GridBoundColumn DataField="DeviceFName" UniqueName="DeviceFName" HeaderText="DeviceFName" />
                    <telerik:GridBoundColumn DataField="SerialNumber" UniqueName="SerialNumber" HeaderText="SerialNumber" />
                    <telerik:GridBoundColumn DataField="DeviceModel" UniqueName="DeviceModel" HeaderText="DeviceModel" />
                        </Columns>
                    </MasterTableView>
                </telerik:RadGrid>
            </telerik:RadPane>
            <telerik:RadSplitBar ID="RadSplitBar1" runat="server" />
            <telerik:RadPane ID="MiddlePane" runat="server">
                <asp:Label ID="lbl_EmployeeDeviceCodes" runat="server" Text="Employee Device Codes (one a line)" />
                <asp:TextBox ID="txt_EmployeeDeviceCodes" runat="server" TextMode="MultiLine" />
                <telerik:RadGrid ID="Grid_Users" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="500" AllowMultiRowSelection="true" OnNeedDataSource="Grid_Users_NeedDataSource" OnItemCreated="Grid_UIsers_ItemCreated">
                    <MasterTableView DataKeyNames="EmployeeCodeInDevice">
                        <Columns>
                            <telerik:GridClientSelectColumn UniqueName="ClientSelectColumn" />
                    <telerik:GridBoundColumn DataField="EmployeeCodeInDevice" UniqueName="EmployeeCodeInDevice" HeaderText="EmployeeCodeInDevice" />
                    <telerik:GridBoundColumn DataField="EmployeeCode" UniqueName="EmployeeCode" HeaderText="EmployeeCode" />
                    <telerik:GridBoundColumn DataField="EmployeeName" UniqueName="EmployeeName" HeaderText="EmployeeName" />
                        </Columns>
                    </MasterTableView>
                </telerik:RadGrid>
            </telerik:RadPane>
        </telerik:RadSplitter>
    </form>
</body>
</html>
