<%@ Page Language="C#" AutoEventWireup="true" Inherits="ParallelDatabaseExportDetails, Part004" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Parallel Database Export</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
    <telerik:RadCodeBlock ID="RadCodeBlock1" runat="server"></telerik:RadCodeBlock>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <telerik:RadWindow ID="ParallelDatabaseExportDialog" runat="server" Title="Parallel Database Export" VisibleOnPageLoad="true" Width="900px" Height="640px">
            <ContentTemplate>
                <asp:UpdatePanel ID="UpdatePanel1" runat="server">
                    <ContentTemplate>
                        <table>
                        <tr><td>Parallel Database Export</td><td><asp:CheckBox ID="chk_IsParallelDatabaseExport" runat="server" /></td></tr>
                        <tr><td>Database Type</td><td><asp:DropDownList ID="drp_DatabaseType" runat="server">
                                <asp:ListItem Text="SQL Server" Value="SQL Server" />
                                <asp:ListItem Text="MY SQL" Value="MY SQL" />
                                <asp:ListItem Text="PostgreSQL" Value="PostgreSQL" />
                                <asp:ListItem Text="Oracle" Value="Oracle" />
                            </asp:DropDownList></td></tr>
                        <tr><td>Authentication</td><td><asp:DropDownList ID="drp_AuthenticationType" runat="server">
                                <asp:ListItem Text="SQL Server Authentication" Value="SQL Server Authentication" />
                                <asp:ListItem Text="Windows Authentication" Value="Windows Authentication" />
                            </asp:DropDownList></td></tr>
                        <tr><td>Server</td><td><asp:TextBox ID="txt_DatabaseServer" runat="server" /></td></tr>
                        <tr><td>Database</td><td><asp:TextBox ID="txt_DatabaseName" runat="server" /></td></tr>
                        <tr><td>User Name</td><td><asp:TextBox ID="txt_UserName" runat="server" /></td></tr>
                        <tr><td>Password</td><td><asp:TextBox ID="txt_Password" runat="server" /></td></tr>
                        <tr><td>Service Name</td><td><asp:TextBox ID="txt_ServiceName" runat="server" /></td></tr>
                        <tr><td>Port</td><td><asp:TextBox ID="txt_PortNumber" runat="server" /></td></tr>
                        <tr><td>Table</td><td><asp:TextBox ID="txt_TableName" runat="server" /></td></tr>
                        <tr><td>Employee Code In Device</td><td><asp:TextBox ID="txt_EmployeeCodeInDevice" runat="server" /> Unique <asp:CheckBox ID="chk_IsEmpDeviceCodeUnique" runat="server" /> Prefix <asp:CheckBox ID="chk_EmployeeCodeInDevicePrefixText" runat="server" /> Length <telerik:RadNumericTextBox ID="txt_EmployeeCodeInDeviceLength" runat="server" /> Text <asp:TextBox ID="txt_EmployeeCodeInDevicePrefixText" runat="server" /></td></tr>
                        <tr><td>Employee Code</td><td><asp:TextBox ID="txt_EmployeeCode" runat="server" /> Unique <asp:CheckBox ID="chk_IsEmpCodeUnique" runat="server" /> Prefix <asp:CheckBox ID="chk_EmployeeCodePrefixText" runat="server" /> Length <telerik:RadNumericTextBox ID="txt_EmployeeCodePrefixLength" runat="server" /> Text <asp:TextBox ID="txt_EmployeeCodePrefixText" runat="server" /></td></tr>
                        <tr><td>Log Date</td><td><asp:TextBox ID="txt_LogDate" runat="server" /> Unique <asp:CheckBox ID="chk_IsLogDateUnique" runat="server" /> Format <asp:TextBox ID="txt_LogDateFormat" runat="server" /></td></tr>
                        <tr><td>Log Time</td><td><asp:TextBox ID="txt_LogTime" runat="server" /> Unique <asp:CheckBox ID="chk_IsLogTimeUnique" runat="server" /> Format <asp:TextBox ID="txt_LogTimeFormat" runat="server" /></td></tr>
                        <tr><td>Log Date Time</td><td><asp:TextBox ID="txt_LogDateTime" runat="server" /> Unique <asp:CheckBox ID="chk_IsLogDateTimeUnique" runat="server" /> Format <asp:TextBox ID="txt_LogDateTimeFormat" runat="server" /></td></tr>
                        <tr><td>RFID</td><td><asp:TextBox ID="txt_RFID" runat="server" /> Unique <asp:CheckBox ID="chk_IsRFIDUnique" runat="server" /></td></tr>
                        <tr><td>RFID No With Issue No</td><td><asp:TextBox ID="txt_RFIDNoWithIssueNoMappedField" runat="server" /> Unique <asp:CheckBox ID="chk_IsRFIDNoWithIssueNoUnique" runat="server" /></td></tr>
                        <tr><td>RFID Issue No</td><td><asp:TextBox ID="txt_RFIDIssueNoMappedField" runat="server" /></td></tr>
                        <tr><td>Device Name</td><td><asp:TextBox ID="txt_DeviceName" runat="server" /></td></tr>
                        <tr><td>Device Id</td><td><asp:TextBox ID="txt_DeviceId" runat="server" /> Prefix Length <telerik:RadNumericTextBox ID="txt_DeviceIdPrefixLength" runat="server" /> Text <asp:TextBox ID="txt_DeviceIdPrefixText" runat="server" /></td></tr>
                        <tr><td>Serial Number</td><td><asp:TextBox ID="txt_SerialNumber" runat="server" /></td></tr>
                        <tr><td>Device Full Name</td><td><asp:TextBox ID="txt_DeviceFName" runat="server" /></td></tr>
                        <tr><td>Machine Id</td><td><asp:TextBox ID="txt_MachineId" runat="server" /></td></tr>
                        <tr><td>Verify Mode</td><td><asp:TextBox ID="txt_VerifyMode" runat="server" /></td></tr>
                        <tr><td>Employee Name</td><td><asp:TextBox ID="txt_EmployeeNameMappedField" runat="server" /></td></tr>
                        <tr><td>Branch Name</td><td><asp:TextBox ID="txt_BranchNameMappedField" runat="server" /></td></tr>
                        <tr><td>Work Code</td><td><asp:TextBox ID="txt_WorkCode" runat="server" /></td></tr>
                        <tr><td>Punch Direction</td><td><asp:TextBox ID="txt_PunchDirection" runat="server" /> In <asp:TextBox ID="txt_In" runat="server" /> Out <asp:TextBox ID="txt_Out" runat="server" /></td></tr>
                        <tr><td>Download Date</td><td><asp:TextBox ID="txt_DownloadDate" runat="server" /> Format <asp:TextBox ID="txt_DownloadDateFormat" runat="server" /></td></tr>
                        <tr><td>Temperature</td><td><asp:TextBox ID="txt_TemperatureMappedFiled" runat="server" /></td></tr>
                        <tr><td>Reserved Field 1</td><td><asp:TextBox ID="txt_ReservedField1" runat="server" /> Value <asp:TextBox ID="txt_ReservedField1Value" runat="server" /></td></tr>
                        <tr><td>Reserved Field 2</td><td><asp:TextBox ID="txt_ReservedField2" runat="server" /> Value <asp:TextBox ID="txt_ReservedField2Value" runat="server" /></td></tr>
                        <tr><td>Reserved Field 3</td><td><asp:TextBox ID="txt_ReservedField3" runat="server" /> Value <asp:TextBox ID="txt_ReservedField3Value" runat="server" /></td></tr>
                        </table>
                        <telerik:RadButton ID="btn_TestConnection" runat="server" Text="Test Connection" OnClick="btn_TestConnection_OnClick" />
                        <telerik:RadButton ID="btn_CreateIndex" runat="server" Text="Add Index" OnClick="btn_CreateIndex_OnClick" />
                        <telerik:RadButton ID="btn_Save" runat="server" Text="Save" OnClick="btn_Save_OnClick" />
                        <telerik:RadButton ID="btn_Close" runat="server" Text="Close" OnClick="btn_Close_OnClick" />
                        <asp:Button ID="btn_ShowData" runat="server" Text="Show Data" OnClick="btn_ShowData_Click" />
                    </ContentTemplate>
                </asp:UpdatePanel>
            </ContentTemplate>
        </telerik:RadWindow>
    </form>
</body>
</html>
