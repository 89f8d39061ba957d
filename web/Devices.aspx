<%@ Page Language="C#" AutoEventWireup="true" Inherits="Devices, Part004" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Devices</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadCodeBlock ID="RadCodeBlock1" runat="server">
            <script type="text/javascript">
                function ShowEditForm(id, rowIndex) { var w = $find("UserListDialog"); w.setUrl("AddEditDeviceDetails.aspx?DeviceId=" + id); w.show(); return false; }
                function ShowInsertForm() { return ShowEditForm(0, -1); }
                function refreshGrid() { window.location.href = window.location.href; }
            </script>
        </telerik:RadCodeBlock>
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server">
            <Windows>
                <telerik:RadWindow ID="UserListDialog" runat="server" ClientIDMode="Static" Title="Device" Modal="true" OnClientClose="refreshGrid" Width="800px" Height="600px" />
            </Windows>
        </telerik:RadWindowManager>
        <asp:Button ID="HiddenButton" runat="server" Style="display:none" OnClick="HiddenButton_Click" />
        <telerik:RadAjaxManager ID="RadAjaxManager1" runat="server" />
        <telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel1" runat="server" />
        <asp:HiddenField ID="hdn_AllDevicesSerialNumber" runat="server" />
        <asp:HiddenField ID="hdn_ActionName" runat="server" />
        <asp:Label ID="lbl_Devices" runat="server" Text="Serial Numbers" /> <asp:TextBox ID="txt_SelectDevices" runat="server" />
        <asp:Button ID="btn_FilterWtiDevice" runat="server" Text="Filter" OnClick="btn_FilterWtiDevice_Click" />
        <telerik:RadGrid ID="Grid_Device" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="50" AllowMultiRowSelection="true"
            OnNeedDataSource="Grid_Device_NeedDataSource" OnItemCreated="Grid_Device_ItemCreated" OnDeleteCommand="Grid_Device_OnDeleteCommand" OnItemCommand="Grid_Device_OnItemCommand">
            <MasterTableView DataKeyNames="DeviceId,SerialNumber,DeviceModel,DeviceSeries" CommandItemDisplay="Top">
                <CommandItemTemplate>
                    <asp:LinkButton ID="btnInitInsert" runat="server" Text="Add New Device" OnClientClick="return ShowInsertForm();" />
                    <asp:LinkButton ID="lnk_Export" runat="server" Text="Export to Excel" CommandName="ExportToExcel" />
                </CommandItemTemplate>
                <Columns>
                    <telerik:GridClientSelectColumn UniqueName="SelectColumn" />
                    <telerik:GridTemplateColumn UniqueName="EditColumn" HeaderText="Edit">
                        <ItemTemplate><asp:HyperLink ID="EditLink" runat="server" Text="Edit" /></ItemTemplate>
                    </telerik:GridTemplateColumn>
                    <telerik:GridBoundColumn DataField="DeviceId" UniqueName="DeviceId" HeaderText="Id" />
                    <telerik:GridBoundColumn DataField="DeviceSName" UniqueName="DeviceSName" HeaderText="Device" />
                    <telerik:GridBoundColumn DataField="SerialNumber" UniqueName="SerialNumber" HeaderText="Serial Number" />
                    <telerik:GridBoundColumn DataField="DeviceDirection" UniqueName="DeviceDirection" HeaderText="Direction" />
                    <telerik:GridBoundColumn DataField="DeviceManufacturer" UniqueName="DeviceManufacturer" HeaderText="Manufacturer" />
                    <telerik:GridBoundColumn DataField="LastPing" UniqueName="LastPing" HeaderText="Last Ping" />
                    <telerik:GridBoundColumn DataField="UserCount" UniqueName="UserCount" HeaderText="Users" />
                    <telerik:GridBoundColumn DataField="AttLogsCount" UniqueName="AttLogsCount" HeaderText="Logs" />
                    <telerik:GridHyperLinkColumn UniqueName="ViewUsersInDevice" Text="View Users" HeaderText="Users" />
                    <telerik:GridButtonColumn UniqueName="DeleteColumn" CommandName="Delete" ButtonType="ImageButton" ImageUrl="~/Images/Delete.png" Text="Remove" ConfirmText="Remove this device?" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
        <telerik:RadContextMenu ID="RadMenu1" runat="server" OnItemClick="RadMenu1_ItemClick">
            <Items>
                <telerik:RadMenuItem Text="Get Device Setting" />
                <telerik:RadMenuItem Text="Set DeviceName" />
                <telerik:RadMenuItem Text="Reboot  Device" />
                <telerik:RadMenuItem Text="Set EncryptionKey" />
                <telerik:RadMenuItem Text="Set Offline Enable" />
                <telerik:RadMenuItem Text="Get All Users" />
                <telerik:RadMenuItem Text="Get Users" />
                <telerik:RadMenuItem Text="Get All LogRecords" />
                <telerik:RadMenuItem Text="Sync Time with Server" />
                <telerik:RadMenuItem Text="Unlock Door" />
                <telerik:RadMenuItem Text="GET All Operation Log" />
                <telerik:RadMenuItem Text="Clear Admin Privilege" />
                <telerik:RadMenuItem Text="CLEAR Att LOG" />
                <telerik:RadMenuItem Text="Get UserId List" />
                <telerik:RadMenuItem Text="Change GateWay" />
                <telerik:RadMenuItem Text="Change IpAddress" />
                <telerik:RadMenuItem Text="Change SubNetMask" />
                <telerik:RadMenuItem Text="Change WebServerURLModel" />
                <telerik:RadMenuItem Text="Change WebServerURL" />
                <telerik:RadMenuItem Text="Change WebServerURLAllDetails" />
                <telerik:RadMenuItem Text="Change WebServerIP" />
                <telerik:RadMenuItem Text="Change WebServerPort" />
                <telerik:RadMenuItem Text="Upload DeviceGroup Users" />
                <telerik:RadMenuItem Text="Change Password SpeedFace" />
            </Items>
        </telerik:RadContextMenu>
        <telerik:RadWindow ID="Wnd_DeviceSetOption" runat="server" Title="Set Option" Modal="true">
            <ContentTemplate>
                <asp:UpdatePanel ID="UpdatePanel2" runat="server"><ContentTemplate>
                    <asp:TextBox ID="txt_Value" runat="server" /> <telerik:RadButton ID="btn_ChangeValue" runat="server" Text="Change" OnClick="btn_ChangeValue_OnClick" />
                </ContentTemplate></asp:UpdatePanel>
            </ContentTemplate>
        </telerik:RadWindow>
        <telerik:RadWindow ID="RadWindow_UploadDeviceGroup" runat="server" Title="Upload Device Group Users" Modal="true">
            <ContentTemplate>
                <asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
                    <asp:DropDownList ID="drp_DeviceGroup" runat="server" /> <telerik:RadButton ID="btn_UploadDeviceGroupUsers" runat="server" Text="Upload" OnClick="btn_UploadDeviceGroupUsers_OnClick" />
                </ContentTemplate></asp:UpdatePanel>
            </ContentTemplate>
        </telerik:RadWindow>
        <telerik:RadWindow ID="RadWindow_ChangePasswordSpeedFace" runat="server" Title="Change Password" Modal="true">
            <ContentTemplate>
                <asp:UpdatePanel ID="UpdatePanel3" runat="server"><ContentTemplate>
                    Old <asp:TextBox ID="txtOldPassword" runat="server" /> New <asp:TextBox ID="txtNewPassword" runat="server" />
                    <telerik:RadButton ID="btn_ChangePasswordSpeedFace" runat="server" Text="Change" OnClick="btn_ChangePasswordSpeedFace_OnClick" />
                </ContentTemplate></asp:UpdatePanel>
            </ContentTemplate>
        </telerik:RadWindow>
    </form>
</body>
</html>
