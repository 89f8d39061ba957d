<%@ Page Language="C#" AutoEventWireup="true" Inherits="DeviceUsersWithAttPhoto, Part008" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Device Users</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        Command status: <asp:Label ID="lbl_CommandStatus" runat="server" />
        <asp:CheckBox ID="chk_ShowBlockUser" runat="server" Text="Show Blocked Users" Visible="false" AutoPostBack="true" OnCheckedChanged="chk_ShowBlockUser_CheckedChanged" />
        <telerik:RadGrid ID="Grid_Users" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="50" AllowMultiRowSelection="true" AllowFilteringByColumn="true"
            OnNeedDataSource="Grid_Users_NeedDataSource" OnItemCreated="Grid_UIsers_ItemCreated" OnItemDataBound="Grid_User_ItemDataBound"
            OnUpdateCommand="Grid_User_UpdateCommand" OnDeleteCommand="Grid_User_OnDeleteCommand" OnItemCommand="Grid_Users_ItemCommand" OnPreRender="Grid_Users_PreRender">
            <ClientSettings><Selecting AllowRowSelect="true" /></ClientSettings>
            <MasterTableView DataKeyNames="EmployeeCodeInDevice,EmployeeName,Privilege,EmployeeDeviceName,BioPassword,CardNumber,SerialNumber" CommandItemDisplay="Top">
                <CommandItemTemplate>
                    <asp:LinkButton ID="lnk_Delete" runat="server" Text="Delete Selected Users" CommandName="Delete" OnClientClick="return confirm('Delete the selected users from the device?');" />
                    <asp:LinkButton ID="lnk_BlockUsers" runat="server" Text="Block Users" Visible="false" OnClick="lnk_BlockUsers_OnClick" />
                    <asp:LinkButton ID="lnk_UnBlockUsers" runat="server" Text="Unblock Users" Visible="false" OnClick="lnk_UnBlockUsers_OnClick" />
                    <asp:LinkButton ID="lnk_Export" runat="server" Text="Export to Excel" CommandName="ExportToExcel" />
                </CommandItemTemplate>
                <Columns>
                    <telerik:GridClientSelectColumn UniqueName="rowselect" />
                    <telerik:GridEditCommandColumn UniqueName="EditColumn" />
                    <telerik:GridBoundColumn DataField="EmployeeCodeInDevice" UniqueName="EmployeeCodeInDevice" HeaderText="User Id" />
                    <telerik:GridBoundColumn DataField="EmployeeCode" UniqueName="EmployeeCode" HeaderText="Employee Code" />
                    <telerik:GridBoundColumn DataField="EmployeeName" UniqueName="EmployeeName" HeaderText="Employee Name" />
                    <telerik:GridBoundColumn DataField="EmployeeDeviceName" UniqueName="EmployeeDeviceName" HeaderText="Name In Device" />
                    <telerik:GridBoundColumn DataField="Company" UniqueName="Company" HeaderText="Company" />
                    <telerik:GridBoundColumn DataField="Department" UniqueName="Department" HeaderText="Department" />
                    <telerik:GridBoundColumn DataField="DetailedPrivilege" UniqueName="DetailedPrivilege" HeaderText="Privilege" />
                    <telerik:GridBoundColumn DataField="FPCount" UniqueName="FPCount" HeaderText="FP Count" />
                    <telerik:GridBoundColumn DataField="IsPassword" UniqueName="IsPassword" HeaderText="Password" />
                    <telerik:GridBoundColumn DataField="CardNumber" UniqueName="CardNumber" HeaderText="Card Number" />
                    <telerik:GridBoundColumn DataField="SerialNumber" UniqueName="SerialNumber" HeaderText="Serial Number" />
                    <telerik:GridTemplateColumn UniqueName="SerialNumberWithUserId" Display="false"><ItemTemplate></ItemTemplate></telerik:GridTemplateColumn>
                </Columns>
                <EditFormSettings EditFormType="Template">
                    <FormTemplate>
                        <table>
                            <tr><td>Device</td><td><asp:Label ID="lbl_SeriaNumber" runat="server" /></td></tr>
                            <tr><td>Employee Name</td><td><asp:TextBox ID="txt_Name" runat="server" ReadOnly="true" /></td></tr>
                            <tr><td>User Id</td><td><asp:TextBox ID="txt_EmployeeCodeInDevice" runat="server" ReadOnly="true" /></td></tr>
                            <tr><td>Name In Device</td><td><asp:TextBox ID="txt_EmployeeDeviceName" runat="server" /></td></tr>
                            <tr><td>Privilege</td><td><asp:DropDownList ID="drp_Privilege" runat="server">
                                <asp:ListItem Text="User" Value="0" /><asp:ListItem Text="Administrator" Value="1" /></asp:DropDownList></td></tr>
                            <tr><td>Password</td><td><asp:TextBox ID="txt_Password" runat="server" /></td></tr>
                            <tr><td>Card Number</td><td><asp:TextBox ID="txt_CardNumber" runat="server" /></td></tr>
                        </table>
                        <asp:Button ID="btn_Save" runat="server" Text="Save" CommandName="Update" />
                        <asp:Button ID="btn_Cancel" runat="server" Text="Cancel" CommandName="Cancel" CausesValidation="false" />
                    </FormTemplate>
                </EditFormSettings>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>
