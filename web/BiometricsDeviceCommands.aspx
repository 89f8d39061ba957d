<%@ Page Language="C#" AutoEventWireup="true" Inherits="BiometricsDeviceCommands, Part009" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Biometrics Device Commands</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        From <telerik:RadDatePicker ID="dtp_FromDate" runat="server" /> To <telerik:RadDatePicker ID="dtp_ToDate" runat="server" />
        <asp:Button ID="btn_Filter" runat="server" Text="Filter" OnClick="btn_Filter_Click" />
        <asp:Button ID="btn_Refresh" runat="server" Text="Refresh" OnClick="RefreshDeviceCommands_click" />
        <asp:Button ID="btn_DeleteSelected" runat="server" Text="Remove Selected" OnClick="DeleteSelectedRecords_click" OnClientClick="return confirm('Remove the selected commands?');" />
        <telerik:RadGrid ID="Grid_DeviceCommand" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="50" AllowMultiRowSelection="true"
            OnNeedDataSource="Grid_DeviceCommand_NeedDataSource" OnItemCreated="RadGrid_ItemCreated" OnDeleteCommand="Grid_DeviceCommand_OnDeleteCommand"
            OnPageIndexChanged="Grid_DeviceCommand_PageIndexChanged">
            <ClientSettings><Selecting AllowRowSelect="true" /></ClientSettings>
            <MasterTableView DataKeyNames="DeviceCommandId">
                <Columns>
                    <telerik:GridClientSelectColumn UniqueName="SelectColumn" />
                    <telerik:GridBoundColumn DataField="DeviceCommandId" UniqueName="DeviceCommandId" HeaderText="Id" />
                    <telerik:GridBoundColumn DataField="Title" UniqueName="Title" HeaderText="Title" />
                    <telerik:GridBoundColumn DataField="DeviceCommand" UniqueName="DeviceCommand" HeaderText="Command" />
                    <telerik:GridBoundColumn DataField="SerialNumber" UniqueName="SerialNumber" HeaderText="Serial Number" />
                    <telerik:GridBoundColumn DataField="Status" UniqueName="Status" HeaderText="Status" />
                    <telerik:GridBoundColumn DataField="CreationDate" UniqueName="CreationDate" HeaderText="Creation Date" DataFormatString="{0:yyyy-MM-dd HH:mm:ss}" />
                    <telerik:GridBoundColumn DataField="ExecutionDate" UniqueName="ExecutionDate" HeaderText="Execution Date" DataFormatString="{0:yyyy-MM-dd HH:mm:ss}" />
                    <telerik:GridButtonColumn UniqueName="DeleteColumn" CommandName="Delete" ButtonType="ImageButton" ImageUrl="~/Images/Delete.png" Text="Remove" ConfirmText="Remove this command?" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>
