<%@ Page Language="C#" AutoEventWireup="true" Inherits="EmployeesDeviceLogs, Part004" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Employee Device Logs</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript">
        function ShowEditForm(userId, logDate, biometricId, markingType, rowIndex) { return false; }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server">
            <Windows>
                <telerik:RadWindow ID="AssignEmployeesDeviceLogs" runat="server" ClientIDMode="Static" Title="Assign Employee Device Logs" Modal="true" Width="900px" Height="600px" NavigateUrl="AssignEmployeesDeviceLogs.aspx" />
            </Windows>
        </telerik:RadWindowManager>
        <asp:HiddenField ID="hdn_IsAllowUpdateDeviceLogs" runat="server" />
        Month <asp:DropDownList ID="drp_Month" runat="server" /> Year <asp:DropDownList ID="drp_Year" runat="server" />
        Verify Mode <asp:DropDownList ID="drp_VerifyMode" runat="server" AppendDataBoundItems="true"><asp:ListItem Text="All" Value="1000" /></asp:DropDownList>
        <asp:Button ID="btn_Go" runat="server" Text="Go" OnClick="btn_Go_OnClick" />
        <telerik:RadGrid ID="Grid_EmployeeDeviceLogs" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="50" AllowCustomPaging="true"
            OnNeedDataSource="Grid_EmployeeDeviceLogs_NeedDataSource" OnItemCommand="Grid_EmployeeDeviceLogs_OnItemCommand"
            OnDeleteCommand="Grid_EmployeeDeviceLogs_OnDeleteCommand" OnItemCreated="RadGrid_ItemCreated">
            <MasterTableView DataKeyNames="BiometricLogId,EmployeeCodeInDevice,SwipeDateTime,BiometricId,AttenndanceMarkingType" CommandItemDisplay="Top">
                <CommandItemTemplate>
                    <asp:LinkButton ID="btnInitInsert" runat="server" Text="Add Manual Entry" OnClientClick="$find('AssignEmployeesDeviceLogs').show(); return false;" />
                    <asp:LinkButton ID="lnk_Refresh" runat="server" Text="Refresh" CommandName="Rebind" />
                    <asp:LinkButton ID="lnk_Export" runat="server" Text="Export to Excel" CommandName="ExportToExcel" />
                </CommandItemTemplate>
                <Columns>
                    <telerik:GridTemplateColumn UniqueName="EditColumn" HeaderText="Edit">
                        <ItemTemplate><asp:HyperLink ID="EditLink" runat="server" Text="Edit" /></ItemTemplate>
                    </telerik:GridTemplateColumn>
                    <telerik:GridBoundColumn DataField="BiometricLogId" UniqueName="DeviceLogId" HeaderText="Id" />
                    <telerik:GridBoundColumn DataField="BiometricId" UniqueName="BiometricId" Display="false" />
                    <telerik:GridBoundColumn DataField="AttenndanceMarkingType" UniqueName="AttenndanceMarkingType" HeaderText="Marking" />
                    <telerik:GridBoundColumn DataField="EmployeeCodeInDevice" UniqueName="UserId" HeaderText="User Id" />
                    <telerik:GridBoundColumn DataField="EmployeeCode" UniqueName="EmployeeCode" HeaderText="Employee Code" />
                    <telerik:GridBoundColumn DataField="EmployeeName" UniqueName="EmployeeName" HeaderText="Employee Name" />
                    <telerik:GridBoundColumn DataField="SwipeDateTime" UniqueName="LogDate" HeaderText="Log Date" DataFormatString="{0:yyyy-MM-dd HH:mm:ss}" />
                    <telerik:GridBoundColumn DataField="PunchAttDirection" UniqueName="AttDirection" HeaderText="Direction" />
                    <telerik:GridBoundColumn DataField="DeviceSName" UniqueName="DeviceSName" HeaderText="Device" />
                    <telerik:GridBoundColumn DataField="SerialNumber" UniqueName="SerialNumber" HeaderText="Serial Number" />
                    <telerik:GridBoundColumn DataField="VerificationMode" UniqueName="VerificationMode" HeaderText="Verify Mode" />
                    <telerik:GridBoundColumn DataField="LogRecordLocation" UniqueName="LogRecordLocation" HeaderText="Location" />
                    <telerik:GridBoundColumn DataField="Lattitude" UniqueName="Lattitude" HeaderText="Lattitude" />
                    <telerik:GridBoundColumn DataField="IsApproved" UniqueName="IsApproved" HeaderText="Approved" />
                    <telerik:GridBoundColumn DataField="IsApproved" UniqueName="IsApprovedGridFormat" HeaderText="Approved" />
                    <telerik:GridBoundColumn DataField="ApprovedBy" UniqueName="ApprovedBy" HeaderText="Approved By" />
                    <telerik:GridBoundColumn DataField="ManagerId" UniqueName="ManagerId" HeaderText="Manager" />
                    <telerik:GridBoundColumn DataField="Remarks" UniqueName="Remarks" HeaderText="Remarks" />
                    <telerik:GridBoundColumn DataField="ManagerRemarks" UniqueName="ManagerRemarks" HeaderText="Manager Remarks" />
                    <telerik:GridBoundColumn DataField="LogsApproveDeclineDateTime" UniqueName="LogsApproveDeclineDateTime" HeaderText="Approved On" />
                    <telerik:GridBoundColumn DataField="IsSuccessAPI" UniqueName="IsSuccessAPI" HeaderText="API" />
                    <telerik:GridBoundColumn DataField="APIResponseText" UniqueName="APIResponseText" HeaderText="API Response" />
                    <telerik:GridBoundColumn DataField="IsFTPUpload" UniqueName="IsFTPUpload" HeaderText="FTP" />
                    <telerik:GridBoundColumn DataField="FTPUploadOn" UniqueName="FTPUploadOn" HeaderText="FTP Upload On" />
                    <telerik:GridButtonColumn UniqueName="DeleteColumn" CommandName="Delete" ButtonType="ImageButton" ImageUrl="~/Images/Delete.png" Text="Remove" ConfirmText="Remove this manual entry?" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>
